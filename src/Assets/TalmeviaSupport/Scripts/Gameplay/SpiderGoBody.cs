/*
 * Sways the object left and right by one world unit around its start, at one unit per second,
 * reversing at each end.
 */
using UnityEngine;

public class SpiderGoBody : MonoBehaviour {

	private Vector3 vMax;
	private Vector3 vMin;
	private Vector3 vVec = new Vector3(1, 0, 0);
	private int iDir = 1;
	
	void Start () {
		vMax = transform.position + vVec;
		vMin = transform.position - vVec;
	}

	void Update () {
		
		if(transform.position.x > vMax.x) { iDir = -1; }
		else if(transform.position.x < vMin.x) { iDir = 1; }
		transform.position += vVec * iDir * Time.deltaTime;
	}
}
