/*
 * Slowly shifts this object's material _Hue toward a new random target every 1 to 4 seconds, and
 * DestroyScore removes the object when called.
 */
using UnityEngine;

public class Score : MonoBehaviour {
	
	float timeLast;
	float hueColor;
	
	void Start () {
	}

	void Update () {
		
		if(Time.realtimeSinceStartup > timeLast) {
			hueColor = Random.Range(0f, 1f);
			timeLast = Time.realtimeSinceStartup + Random.Range(1f, 4f);
		}
		
		renderer.material.SetFloat("_Hue", Mathf.Lerp(renderer.material.GetFloat("_Hue"), hueColor, Time.smoothDeltaTime * 0.2f));
		
	}
	
	public void DestroyScore(Collider other) {
		Destroy(gameObject);
	}
}
