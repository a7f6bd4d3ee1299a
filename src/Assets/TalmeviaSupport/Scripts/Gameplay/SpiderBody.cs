/*
 * Bobs the object along vVec in local space around its starting local position, reversing whenever
 * its y passes either end.
 */
using UnityEngine;

public class SpiderBody : MonoBehaviour {

	private Vector3 vMax;
	private Vector3 vMin;
	public Vector3 vVec = new Vector3(0, 1, 0);
	private int iDir = 1;
	
	void Start () {
		vMax = transform.localPosition + vVec;
		vMin = transform.localPosition - vVec;
	}
	
	void Update () {
		
		if(transform.localPosition.y > vMax.y) { iDir = -1; }
		else if(transform.localPosition.y < vMin.y) { iDir = 1; }
		transform.localPosition += vVec * iDir * Time.deltaTime;
	}
}
