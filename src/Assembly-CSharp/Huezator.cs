using UnityEngine;

public class Huezator : MonoBehaviour {
	
	private float timeLast = 0.0f;
	private float hueColor = 0.0f;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Time.realtimeSinceStartup>timeLast){
			//setHue
			hueColor = Random.Range(0.0f,1.0f);
			timeLast = Time.realtimeSinceStartup + Random.Range(1.0f,4.0f);
		}
		// Reading _Hue back each frame makes it drift slowly toward the target. Accessing
		// renderer.material gives this renderer its own material.
		renderer.material.SetFloat("_Hue", Mathf.Lerp(renderer.material.GetFloat("_Hue"),hueColor, Time.smoothDeltaTime*0.2f));
	}
}
