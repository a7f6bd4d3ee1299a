using UnityEngine;

public class Water : MonoBehaviour {

    private float moveDirection = 1f, maxPosition = 10;
    
	// Use this for initialization
	void Start () 
    {
	}

	// Update is called once per frame
	void Update () 
    {
        // Ping-pongs along local x at 1 unit per second, reversing once it passes ±maxPosition.
        if (transform.localPosition.x < -maxPosition || transform.localPosition.x > maxPosition) {
            moveDirection *= -1;
        }
        transform.localPosition += new Vector3(Time.deltaTime * moveDirection, 0, 0);
	}
}
