/*
 * Drives a hedgehog that alternates, every 3 to 6 seconds, between patrolling and standing. While
 * patrolling it walks along x within ±20 of its start and bobs ±0.4 on y, flipping its x scale at
 * each turn. While standing it toggles its Stay and Go children twice a second. Die switches to
 * the Fly child and a falling, spinning state, then schedules destruction.
 */
using UnityEngine;

public class Hedgehog : MonoBehaviour {
	
	/// <summary>
	/// vVec walks 1 unit per second along x, and vLim bounds the patrol to 20 units either side of
	/// the start.
	/// </summary>
	private Vector3 vVec = new Vector3(1,0,0), vLim = new Vector3(20,0,0);
	private int iDir = 1;
	private Vector3 vMax, vMin;
	private Vector3 vSVec = new Vector3(0.050f,0,0), vSLim = new Vector3(0.05f,0,0);
	private int iSDir = 1;
	private Vector3 vSMax, vSMin;
	private Vector3 vYVec = new Vector3(0.0f,0.4f,0), vYLim = new Vector3(0,0.4f,0);
	private int iYDir = 1;
	private Vector3 vYMax, vYMin;
	private float animationFPS = 2.0f;
	
	private bool bGo = true;
	private bool bDieTime = false;
	private Vector3	vDieRotation = new Vector3(0.0f, 0.0f, 50.0f);
	private Vector3	vDieDown		= new Vector3(0.0f, -20.0f, 0.0f);
	private ActiveControl	acStay;
	private ActiveControl	acFly;
	private ActiveControl	acGo;
	private float nextAnimateTime = 0.0f;
	private float nextChangeTime = 0.0f;
	 
	
	// Use this for initialization
	void Start () {
		// Bounds are fixed at the starting position and never recomputed.
		vMax = transform.position + vLim;
		vMin = transform.position - vLim;
		vYMax = transform.position + vYLim;
		vYMin = transform.position - vYLim;
		vSMax = transform.localScale + vSLim;
		vSMin = transform.localScale - vSLim;
		
		acStay = GameObject.Find("/"+name+"/Stay").GetComponent<ActiveControl>();
		acFly = GameObject.Find("/"+name+"/Fly").GetComponent<ActiveControl>();
		acGo = GameObject.Find("/"+name+"/Go").GetComponent<ActiveControl>();
		
		acFly.DeActivate();
		acGo.DeActivate();
	}
	
	// Update is called once per frame
	void Update () {
		// Once dying, patrol and state changes stop: the object is pinned at z = -10, turns 50
		// degrees per second about z and sinks 20 units per second.
		if(bDieTime){
			transform.position = new Vector3(transform.position.x, transform.position.y, -10.0f);
			transform.localEulerAngles += vDieRotation * Time.deltaTime;
			transform.localEulerAngles = new Vector3(0.0f, 0.0f, transform.localEulerAngles.z);
			transform.position += vDieDown * Time.deltaTime;
			return;
		}
		if(bGo){
			// The iDir test flips only while moving outward, so a hedgehog still past the bound
			// after turning is not flipped again every frame.
			if(transform.position.x>vMax.x && iDir>0){
				iDir *=-1;
				transform.localScale = new Vector3(transform.localScale.x*(-1),
																	transform.localScale.y,
																	transform.localScale.z);
			}else
			if(transform.position.x<vMin.x && iDir<0){
				iDir *=-1;
				transform.localScale = new Vector3(transform.localScale.x*(-1),
																	transform.localScale.y,
																	transform.localScale.z);
			}
			transform.position += vVec*iDir*Time.deltaTime;
			
			if(transform.position.y>vYMax.y){
				iYDir = -1;
			}else if(transform.position.y<vYMin.y){
				iYDir = 1;
			}
		transform.position += vYVec*iYDir*Time.deltaTime;			
		}else{
			// With animationFPS 2, the toggle runs every 0.5 seconds.
			if(Time.realtimeSinceStartup>nextAnimateTime){
				acStay.ChangeActive();
				acGo.ChangeActive();
				nextAnimateTime = Time.realtimeSinceStartup + 1.0f/animationFPS;
			}
		}
		// Random.Range(0,2) returns 0 or 1, so walking and standing are equally likely, and each
		// switch resets the pose to Stay.
		if(Time.realtimeSinceStartup>nextChangeTime){
			if(Random.Range(0,2) == 1){
				bGo = true;
			}else{
				bGo = false;
			}
			acStay.Activate();
			acFly.DeActivate();
			acGo.DeActivate();
			nextChangeTime = Time.realtimeSinceStartup + Random.Range(3.0f, 6.0f);
		}
	}
	
	public void Die(){
		acGo.DeActivate();
		acStay.DeActivate();
		acFly.Activate();
		
		bDieTime = true;
		// The delay scales with timeScale, for example 5 seconds at timeScale 1.
		Destroy(gameObject,5.0f * Time.timeScale);
	}
}
