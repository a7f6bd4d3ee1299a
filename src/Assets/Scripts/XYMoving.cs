/*
 * Moves the object back and forth between xy0 and xy1 at speedMove units per second, starting at
 * xy0's x and y. A kinematic Rigidbody is added if missing, so the body follows the transform
 * instead of forces. The script also runs in edit mode.
 */
using UnityEngine;

[ExecuteInEditMode]
public class XYMoving : MonoBehaviour {

    [SerializeField] private Vector3 xy0 = Vector3.zero, xy1 = Vector3.zero;
    [SerializeField] private Vector3 positionTo = Vector3.zero;
    [SerializeField] private float speedMove = 10;
	
	// Use this for initialization
	void Start () 
    {
        transform.position = new Vector3(xy0.x, xy0.y, transform.position.z);
        // add rigidbody and set him Kinematic property
        if (!rigidbody)
        {
            gameObject.AddComponent<Rigidbody>();
        }
        rigidbody.isKinematic = true;
	}
	
	// Update is called once per frame
	void Update () 
    {
        // Only x and y are compared. Reaching one endpoint targets the other, and between
        // endpoints the current target is kept.
        if (transform.position.x == xy0.x && transform.position.y == xy0.y)
        {
            positionTo = xy1;
        }
        else if (transform.position.x == xy1.x && transform.position.y == xy1.y)
        {
            positionTo = xy0;
        }

        transform.position = Vector3.MoveTowards(transform.position, positionTo, Time.deltaTime * speedMove);
	}
}
