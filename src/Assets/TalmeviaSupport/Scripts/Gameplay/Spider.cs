/*
 * Walks the object back and forth along x, up to 20 units either side of its start, at 1 unit per
 * second, mirroring it at each turn. Die, which Stone sends by message, switches it to a falling,
 * spinning state and destroys it after a delay.
 */
using UnityEngine;

public class Spider : MonoBehaviour {

	private Vector3 vMax;
	private Vector3 vMin;
	private Vector3 vVec = new Vector3(1, 0, 0);
	private Vector3 vLim = new Vector3(20, 0, 0);
	private int iDir = 1;
	
	bool bDieTime = false;
	private Vector3 vDieRotation = new Vector3(0, 0, 50);
	private Vector3 vDieDown = new Vector3(0, -20, 0);
	
	void Start () {
		vMax = transform.position + vLim;
		vMin = transform.position - vLim;
	}
	
	void Update () {
		
		// если умер
		if(bDieTime) {
			// While falling, z is forced to -10, and only the z rotation is kept.
			transform.position = new Vector3(transform.position.x, transform.position.y, -10);
			transform.localEulerAngles += vDieRotation * Time.deltaTime;
			transform.localEulerAngles = new Vector3(0, 0, transform.localEulerAngles.z);
			transform.position += vDieDown * Time.deltaTime;
			
		} else {
			
			// Also checking iDir makes each turn happen once per crossing, so the object doesn't
			// flip every frame while it is still past the limit.
			if(transform.position.x > vMax.x && iDir > 0) {
				iDir = iDir* -1;
				transform.localScale = new Vector3(transform.localScale.x * -1, transform.localScale.y, transform.localScale.z);
			} else if(transform.position.x < vMin.x && iDir < 0) {
				iDir = iDir* -1;
				transform.localScale = new Vector3(transform.localScale.x * -1, transform.localScale.y, transform.localScale.z);
			}
			
			transform.position += vVec * iDir * Time.deltaTime;
			
		}
	}
	
	public void Die() {
		bDieTime = true;
		Destroy(gameObject, 5 * Time.timeScale);
	}
	
}
