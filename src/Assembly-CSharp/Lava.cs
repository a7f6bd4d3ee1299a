using UnityEngine;

public class Lava : MonoBehaviour {
	float moveDirection = 0.33f;
	float maxPosition = 50;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Drifts 0.33 units per second and reverses once x goes past 50 either way.
		if (transform.position.x < -maxPosition || transform.position.x > maxPosition)
			moveDirection *= -1;
		
		transform.position += new Vector3(Time.deltaTime * moveDirection, 0,0);
	}
}
