/*
 * Makes an object drift around in its own plane: every 1 to 3 seconds it picks a random target
 * within toRandCoord on x and y, then eases toward it each frame.
 */
using UnityEngine;

public class GlowWorm : MonoBehaviour {
	public float toRandCoord = 1000.0f;
	public float 	speedMove = 10.0f;
	private float		lastDirTime = 0.0f;
	private Vector3	vectorRandMove;
	
	// Use this for initialization
	void Start () {
		vectorRandMove = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		if(Time.realtimeSinceStartup>lastDirTime){
			vectorRandMove = transform.position + new Vector3(Random.Range(-toRandCoord, toRandCoord), 
											Random.Range(-toRandCoord, toRandCoord),
											0.0f);
			vectorRandMove.z = transform.position.z;
			lastDirTime = Time.realtimeSinceStartup + Random.Range(1.0f, 3.0f);
		}	
		// The Lerp moves a fixed share of the remaining distance each frame, for example 0.0167 *
		// 10, or about 17%, at 60 fps.
		transform.position = Vector3.Lerp(transform.position, vectorRandMove, Time.smoothDeltaTime * speedMove);
	}
}
