/*
 * Drives a frog sprite made of child objects found by path under its own renamed root. In Start it
 * calls DeActivate on body2 and eyes 1 to 3, leaving body1 and eye4 as the initial pose. Update
 * picks one eye to activate every 1 to 3 seconds. Crack swaps body1 for body2 for two seconds, and
 * eye changes pause until Update swaps them back.
 */
using UnityEngine;

public class Frog : MonoBehaviour {
	private ActiveControl acBody1;
	private ActiveControl acEye1;
	private ActiveControl acEye2;
	private ActiveControl acEye3;
	private ActiveControl acEye4;
	private ActiveControl acBody2;
	private ActiveControl acFly;
	
	
	private bool bCrack = false;
	private float nextChangeTime = 0f;
	private float nextEyesTime = 0f;
	
	// Use this for initialization
	void Start () {
		// The name is set to include the instance id before any lookup, so the Find paths below
		// resolve to this frog's children and not another frog's.
		name = "Frog" + GetInstanceID();		
		acBody1 = GameObject.Find(name+"/body1").GetComponent<ActiveControl>();
		acEye1 = GameObject.Find(name+"/body1/eye1").GetComponent<ActiveControl>();
		acEye2 = GameObject.Find(name+"/body1/eye2").GetComponent<ActiveControl>();
		acEye3 = GameObject.Find(name+"/body1/eye3").GetComponent<ActiveControl>();
		acEye4 = GameObject.Find(name+"/body1/eye4").GetComponent<ActiveControl>();
		acBody2 = GameObject.Find(name+"/body2").GetComponent<ActiveControl>();
		
		acBody2.DeActivate();
		acEye1.DeActivate();
		acEye2.DeActivate();
		acEye3.DeActivate();
	}
	
	public void Crack(){
		bCrack = true;
		acBody1.DeActivate();
		acBody2.Activate();
		// Real time is used, so the two-second crack ignores Time.timeScale.
		nextChangeTime = Time.realtimeSinceStartup + 2.0f;
	}
	
	// Update is called once per frame
	void Update () {
		if(bCrack && Time.realtimeSinceStartup>nextChangeTime){
			acBody1.Activate();
			acBody2.DeActivate();
			bCrack = false;
		}
		// nextEyesTime starts at 0, so the first frame that is not cracked picks an eye straight
		// away.
		if(!bCrack && Time.realtimeSinceStartup>nextEyesTime){
			// The integer Range excludes its max, so iChange is 1 to 4 and one branch always runs:
			// 1 picks eye2, 2 eye3, 3 eye4 and 4 eye1.
			int iChange = Random.Range(1,5);
			nextEyesTime = Time.realtimeSinceStartup + Random.Range(1.0f, 3.0f);
			if(iChange == 1){
				acEye1.DeActivate();
				acEye2.Activate();
				acEye3.DeActivate();
				acEye4.DeActivate();
			}else 
			if(iChange == 2){
				acEye1.DeActivate();
				acEye2.DeActivate();
				acEye3.Activate();
				acEye4.DeActivate();
			}else 
			if(iChange == 3){
				acEye1.DeActivate();
				acEye2.DeActivate();
				acEye3.DeActivate();
				acEye4.Activate();
			}else 
			if(iChange == 4){
				acEye1.Activate();
				acEye2.DeActivate();
				acEye3.DeActivate();
				acEye4.DeActivate();
			}
		}
	}
}
