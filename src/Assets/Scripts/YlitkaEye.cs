/*
 * At start, picks a random z rotation rate between 1 and 2 and an integer limit from 5 to 9.
 */
using UnityEngine;

public class YlitkaEye : MonoBehaviour {

    private Vector3 vRotation;
    private int iDirection = 1, iLimit;

	// Use this for initialization
	void Start () 
    {
        vRotation = new Vector3(0, 0, Random.Range(1f, 2f));
        iLimit = Random.Range(5, 10);
	}
}
