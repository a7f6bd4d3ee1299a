/*
 * Rocks the object about z between -iLimit and +iLimit degrees at vRotationZ per second;
 * eulerAngles run from 0 to 360, so values above 180 count as negative tilts when the direction is
 * chosen.
 */
using UnityEngine;

public class CatWinFace : MonoBehaviour {
	Vector3 vRotation;
	public float vRotationZ = 1;
	public float iLimit = 1;
	int iDirection = 1;
	void Start () {
		vRotation = new Vector3(0, 0, vRotationZ);
	 	
	}
	
	void Update () {
		if(transform.eulerAngles.z < 360-iLimit) {
			if(transform.eulerAngles.z > 180) {
				iDirection = 1;
			}
		}
		
		if(transform.eulerAngles.z > iLimit) {
			if(transform.eulerAngles.z < 180) {
				iDirection = -1;
			}
		}
		
		transform.localEulerAngles += vRotation*iDirection*Time.deltaTime;

		transform.localEulerAngles = new Vector3(0, 0, transform.localEulerAngles.z);
	}
}
