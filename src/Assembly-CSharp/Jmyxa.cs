/*
 * Makes an object wander in a box around its start, bouncing off the edges. Every 5 to 10 seconds
 * it picks a new box half-size and speed.
 */
using UnityEngine;

public class Jmyxa : MonoBehaviour {
	private Vector3 vStart;
	private Vector3 vLim = new Vector3(50,50,0), vVec = new Vector3(3,2,0);
	private int iDir = 1;
	private Vector3 vMax, vMin;
	private float nextChangeTime = 0.0f;
	
	// Use this for initialization
	void Start () {
		vStart = transform.position;
		vMax = vStart + vLim;
		vMin = vStart - vLim;
	}
	
	// Update is called once per frame
	void Update () {
		// Setting the sign with Abs, not negating it, keeps the velocity pointing inward, so an
		// object still outside does not flip back and forth.
		if(transform.position.x>vMax.x){
			vVec.x=-Mathf.Abs(vVec.x);
		}else if(transform.position.x<vMin.x){
			vVec.x=Mathf.Abs(vVec.x);
		}
		if(transform.position.y>vMax.y){
			vVec.y=-Mathf.Abs(vVec.y);	
		}else if(transform.position.y<vMin.y){
			vVec.y=Mathf.Abs(vVec.y);
		}
		transform.position += vVec*Time.deltaTime;
		
		// The new speed is always positive on both axes, so motion heads toward +x and +y until a
		// bound check turns it.
		if(Time.realtimeSinceStartup>nextChangeTime){
			vLim = new Vector3(Random.Range(50.0f,100.0f),Random.Range(50.0f,100.0f),0);
			vVec = new Vector3(Random.Range(1.0f,4.0f),Random.Range(1.0f,4.0f),0);
			vMax = vStart + vLim;
			vMin = vStart - vLim;
			nextChangeTime = Time.realtimeSinceStartup + Random.Range(5.0f, 10.0f);
		
		}
	}
}
