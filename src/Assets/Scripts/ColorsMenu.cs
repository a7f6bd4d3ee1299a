/*
 * Makes a white overlay flicker and rock. Each frame its alpha eases toward a random target, and a
 * new target and speed are drawn once that target is reached. Its z rotation swings back and forth
 * within about iLimit degrees of zero. The object stays active only if Main.bSettingColors is true
 * when Start runs.
 */
using UnityEngine;

public class ColorsMenu : MonoBehaviour
{
    private Vector3 vRotation;
    public float vRotationZ = 1;
    private int iDirection = 1; // 1 -- right, -1 -- left
    public float iLimit = 1;

    private float fNextAlpha, fNextSpeed;

	// Use this for initialization
	void Start ()
    {
        vRotation = new Vector3(0, 0, vRotationZ);

        fNextAlpha = Random.Range(0f, 0.6f);
        fNextSpeed = Random.Range(0.01f, 0.03f);
        renderer.material.color = new Color(1, 1, 1, 0);

        gameObject.active = Main.bSettingColors;
	}
	
	// Update is called once per frame
	void Update ()
    {
        // animation alpha
        renderer.material.color = new Color(1, 1, 1, Mathf.MoveTowards(renderer.material.color.a, fNextAlpha, fNextSpeed * Time.deltaTime));
        // MoveTowards returns the target exactly once it is within one step, which is what lets
        // this equality test fire.
        if (renderer.material.color.a == fNextAlpha)
        {
            fNextAlpha = Random.Range(0f, 0.6f);
            fNextSpeed = Random.Range(0.02f, 0.04f);
        }

        // animation rotation
        if (transform.eulerAngles.z < 360 - iLimit)
        {
            // eulerAngles.z always reads 0..360, so a small tilt below zero shows up as 358 or so;
            // with iLimit 1, any angle from 180 to 359 sends the swing back toward positive.
            if (transform.eulerAngles.z > 180) iDirection = 1;
        }
        if (transform.eulerAngles.z > iLimit)
        {
            if (transform.eulerAngles.z < 180) iDirection = -1;
        }
        transform.localEulerAngles += vRotation * iDirection * Time.deltaTime;
        // Zeroes x and y so that only the z rotation is left.
        transform.localEulerAngles = new Vector3(0, 0, transform.localEulerAngles.z);
	}
}
