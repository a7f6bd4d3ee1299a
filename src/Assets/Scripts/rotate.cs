using UnityEngine;

public class rotate : MonoBehaviour {

    public Vector3 vRotation = new Vector3(0, 0, 10);
    
	// Use this for initialization
	void Start ()
    {
	}
	
	// Update is called once per frame
	void Update () 
    {
        // Degrees per second, independent of frame rate; the default is 10° per second around z.
        transform.Rotate(vRotation * Time.deltaTime);
	}
}
