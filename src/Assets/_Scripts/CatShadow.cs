/*
 * Keeps this object at the followed object's position plus this object's own starting position,
 * keeping its own z; it moves only on frames when the target has moved.
 */
using UnityEngine;

public class CatShadow : MonoBehaviour {
	public GameObject followObj;
	private Vector3 diffPositionVector3;
	private Vector3 lastObjVector3;
	private float moveSpeed = 0.06f;
	
	void Start () {
	 	diffPositionVector3 = transform.position;
	}
	
	void Update () {
		if(lastObjVector3 != followObj.transform.position) {
			Vector3 vNextPoint	= followObj.transform.position + diffPositionVector3;
			vNextPoint.z		= transform.position.z;
			transform.position 	= vNextPoint;
			
			lastObjVector3		= followObj.transform.position;
		}
	}
}
