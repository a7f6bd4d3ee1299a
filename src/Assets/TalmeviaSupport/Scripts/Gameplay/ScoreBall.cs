/*
 * Makes the object drift randomly near where it started. Every 0.3 realtime seconds, a new target
 * is picked within ±toRandCoord of the current position, and the object eases toward it. If it
 * leaves the box of ±toRandCoord around its start, the target snaps back to the start.
 */
using UnityEngine;

public class ScoreBall : MonoBehaviour {
	
	Vector3 vecStartPos;
	Vector3 vecRandMove;
	
	Vector2 vecMaxMove;
	Vector2 vecMinMove;
	
	float lastDirTime = 0;
	
	public float toRandCoord = 0.01f;
	
	void Start () {
        vecStartPos = transform.position;
        vecRandMove = transform.position;
		
        vecMaxMove = new Vector2(toRandCoord,toRandCoord);
        vecMinMove = new Vector2(-toRandCoord,-toRandCoord);
		
        vecMaxMove.x += vecStartPos.x;
        vecMaxMove.y += vecStartPos.y;
		
		vecMinMove.x += vecStartPos.x;
		vecMinMove.y += vecStartPos.y;
	}
	
	void Update () {
		
		if(Time.realtimeSinceStartup > lastDirTime) {
	        vecRandMove = transform.position + new Vector3(Random.Range(-toRandCoord, toRandCoord), Random.Range(-toRandCoord, toRandCoord), 0);
	        vecRandMove.z = transform.position.z;
	        lastDirTime = Time.realtimeSinceStartup + 0.3f;
		}
		
        // For example, a start of (5, 2) with 0.01 gives a box of x 4.99–5.01 and y 1.99–2.01.
        if(transform.position.x > vecMaxMove.x || transform.position.y > vecMaxMove.y || transform.position.x < vecMinMove.x || transform.position.y < vecMinMove.y) { vecRandMove = vecStartPos; }
		
        transform.position = Vector3.Lerp(transform.position, vecRandMove, Time.smoothDeltaTime * 0.1f);
	}
}
