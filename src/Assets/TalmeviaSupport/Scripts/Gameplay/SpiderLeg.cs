/*
 * Swings the object's z rotation back and forth at a random speed of 1 to 3 degrees per second.
 */
using UnityEngine;

public class SpiderLeg : MonoBehaviour {
	
	Vector3 vRotation;
	int iLimit;
	int iDirection = 1;
	
	// Use this for initialization
	void Start () {
		vRotation = new Vector3(0, 0, Random.Range(1f, 3f));
		// The integer Random.Range excludes 6, so iLimit is 2 to 5.
		iLimit = Random.Range(2,6);
	}
	
	// Update is called once per frame
	void Update () {
		
		// eulerAngles.z lies in 0–360, so a slightly negative angle reads near 360. With iLimit 3,
		// above 3 degrees the leg turns back, and just below 0 (for example 359) it turns forward,
		// so it swings between about 0 and 3 degrees.
		if(transform.eulerAngles.z > iLimit) {
			if(transform.eulerAngles.z > 360-iLimit) {
				iDirection = 1;
			} else if(transform.eulerAngles.z < 360-iLimit) {
				iDirection = -1;
			}
		}
		
		transform.localEulerAngles += vRotation * iDirection * Time.deltaTime;
		transform.localEulerAngles = new Vector3(0, 0, transform.localEulerAngles.z);
		
	}
}
