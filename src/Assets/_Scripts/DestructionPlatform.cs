/*
 * Once DestroyRack is sent to it, the platform bobs within one unit above and below its start at
 * two units per second. Three seconds after the last such call, it sends Destroy to its Rack child
 * and stops for good.
 */
using UnityEngine;

public class DestructionPlatform : MonoBehaviour {
	private Vector3 vMax;
	private Vector3 vMin;
	private ActiveControl Rack;
	private RackCollider RackCollider1;
	private RackCollider RackCollider2;
	private RackCollider RackCollider3;
	private RackCollider RackCollider4;
	private RackCollider RackCollider5;
	private bool bStartAction = false;
	private float nextChangeTime = 0;
	private Vector3 vVec = new Vector3(0, 2, 0);
	private Vector3 vLim = new Vector3(0, 1, 0);
	private int iDir = 1;
	private bool bNotEndAction = true;
	void Start () {
		// The unique name lets the root-anchored paths below find this platform's own children
		// when several platforms share a scene; this needs the platform to be a root object.
		gameObject.name	= "DestructionPlatform"+GetInstanceID();
	 	vMax		= transform.position+vLim;
		vMin		= transform.position-vLim;
		Rack		= GameObject.Find("/"+gameObject.name+"/Rack").GetComponent<ActiveControl>();
		RackCollider1= GameObject.Find("/"+gameObject.name+"/Rack/Collider1").GetComponent<RackCollider>();
		RackCollider2= GameObject.Find("/"+gameObject.name+"/Rack/Collider2").GetComponent<RackCollider>();
		RackCollider3= GameObject.Find("/"+gameObject.name+"/Rack/Collider3").GetComponent<RackCollider>();
		RackCollider4= GameObject.Find("/"+gameObject.name+"/Rack/Collider4").GetComponent<RackCollider>();
		RackCollider5= GameObject.Find("/"+gameObject.name+"/Rack/Collider5").GetComponent<RackCollider>();
	}
	
	void Update () {
		if(bStartAction && bNotEndAction) {
			if(transform.position.y > vMax.y) {
				iDir = -1;
			} else if (transform.position.y < vMin.y) {
				iDir = 1;
			}
			transform.position += vVec*iDir*Time.deltaTime;

			if(Time.realtimeSinceStartup > nextChangeTime) {
				Rack.SendMessage("Destroy");
				bStartAction = false;
				bNotEndAction = false;
			}
		}
	}
	
	/// <summary>
	/// Each call before the end flags the five rack colliders and moves the deadline to three
	/// seconds from now; once the action has ended, calls do nothing.
	/// </summary>
	public void DestroyRack() {
		if(bNotEndAction) {
			bStartAction = true;
			RackCollider1.bStartAction = true;
			RackCollider2.bStartAction = true;
			RackCollider3.bStartAction = true;
			RackCollider4.bStartAction = true;
			RackCollider5.bStartAction = true;
			
			nextChangeTime = Time.realtimeSinceStartup+3;
		}
	}
}
