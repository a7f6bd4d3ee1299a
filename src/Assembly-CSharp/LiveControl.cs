using UnityEngine;

public class LiveControl : MonoBehaviour {
	private float	fScreenLimit = 999.0f;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Removes the object once it falls below y = -999.
		if(transform.position.y<-fScreenLimit){
			Destroy(gameObject);
		}
	}
}
