/*
 * At random every 3 to 6 seconds, the fish either swims or stays. Swimming shows the Go child and
 * paces up to 20 units each side of the start at 1 unit per second. Staying shows the Stay child
 * and bobs within 0.4 units vertically.
 */
using UnityEngine;

public class Fish : MonoBehaviour {

	private Vector3 vMax;
	private Vector3 vMin;
	private Vector3 vYMax;
	private Vector3 vYMin;
	private ActiveControl acStay;
	private ActiveControl acGo;
	
	private float nextChangeTime = 0;
	private Vector3 vVec = new Vector3(1, 0, 0);
	private Vector3 vLim = new Vector3(20, 0, 0);
	private int iDir = 1;
	
	private Vector3 vYVec = new Vector3(0, 0.4f, 0);
	private Vector3 vYLim = new Vector3(0, 0.4f, 0);
	private int iYDir = 1;

	private bool bGo = true;
	void Start () {
	 	vMax	= transform.position+vLim;
		vMin	= transform.position-vLim;

		vYMax	= transform.position+vYLim;
		vYMin	= transform.position-vYLim;
		// The root-anchored path requires the fish to be a root object with a unique name.
		acStay	= GameObject.Find("/"+gameObject.name+"/Stay").GetComponent<ActiveControl>();
		acGo	= GameObject.Find("/"+gameObject.name+"/Go").GetComponent<ActiveControl>();
		acGo.DeActivate();
	}
	
	void Update () {
		if(bGo) {
			if(transform.position.x > vMax.x) {
				// The direction and mirror flip only while iDir still points outward, so each edge
				// causes exactly one turn.
				if(iDir > 0) {
					iDir *= -1;
					transform.localScale = new Vector3(transform.localScale.x*-1, transform.localScale.y, transform.localScale.z);
				}
			} else if (transform.position.x < vMin.x) {
				if(iDir < 0) {
					iDir *= -1;
					transform.localScale = new Vector3(transform.localScale.x*-1, transform.localScale.y, transform.localScale.z);
				}
			}
			transform.position += vVec*iDir*Time.deltaTime;
		} else {
		
			if(transform.position.y > vYMax.y) {
				iYDir = -1;
			} else if (transform.position.y < vYMin.y) {
				iYDir = 1;
			}
			transform.position += vYVec*iYDir*Time.deltaTime;	
		}
		
		// nextChangeTime starts at 0, so the first frame already makes a pick; Range(0, 2) returns
		// 0 or 1, an even split.
		if(Time.realtimeSinceStartup > nextChangeTime) {
			int iRand = Random.Range(0, 2);
			if(iRand == 1) {
				bGo = true;
				acStay.DeActivate();
				acGo.Activate();
			} else {
				bGo = false;
				acStay.Activate();
				acGo.DeActivate();
			}
			
			nextChangeTime = Time.realtimeSinceStartup+Random.Range(3.0f, 6.0f);
		}
	}
}
