/*
 * Moves the object up and down, 20 units either side of its start, at 2 units per second. It
 * starts downward and mirrors its y scale at each turn. The iDir checks make each turn happen once
 * per crossing.
 */
using UnityEngine;

public class SpiderGo : MonoBehaviour {

	private Vector3 vMax;
	private Vector3 vMin;
	private Vector3 vVec = new Vector3(0, 2, 0);
	private Vector3 vLim = new Vector3(0, 20, 0);
	private int iDir = -1;
	
	void Start () {
		vMax = transform.position + vLim;
		vMin = transform.position - vLim;
	}

	void Update () {
		
		if(transform.position.y > vMax.y && iDir > 0) {
			iDir = iDir* -1;
			transform.localScale = new Vector3(transform.localScale.x, transform.localScale.y * -1, transform.localScale.z);
		} else if(transform.position.y < vMin.y && iDir < 0) {
			iDir = iDir* -1;
			transform.localScale = new Vector3(transform.localScale.x, transform.localScale.y * -1, transform.localScale.z);
		}
		
		transform.position += vVec * iDir * Time.deltaTime;
	}
}
