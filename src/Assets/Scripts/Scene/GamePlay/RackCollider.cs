using UnityEngine;

public class RackCollider : MonoBehaviour {


	public bool bStartAction	= false;

	#region Get-Set
	#endregion
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// Once started, x shrinks by 4 units per second, and the object is destroyed at zero.
		if(bStartAction){
			transform.localScale -= new Vector3(4, 0, 0) * Time.deltaTime;
			
			if(transform.localScale.x <= 0){
				Destroy(this.gameObject);
			}
		}
	}
}
