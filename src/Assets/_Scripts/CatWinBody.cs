/*
 * Sways vertices 1 and 2 of the SiSprite mesh sideways at fSpeed per second, reversing when vertex
 * 1 moves past its starting x plus or minus fLim. Each frame hands the previously edited array to
 * MeshChangeVert before adjusting it.
 */
using UnityEngine;

public class CatWinBody : MonoBehaviour {
	SiSprite siObj;
	Vector3[] vStartVert;
	Vector3[] vNowVert;
	private float fSpeedNow;
	public float fLim 		= 0.03f;
	public float fSpeed 	= 0.03f;
	private float fMax;
	private float fMin;
	
	void Start () {
	 	siObj			= gameObject.GetComponent<SiSprite>();
		vStartVert		= siObj.MeshChangeVert();
		vNowVert		= vStartVert;
		fSpeedNow		= fSpeed;
		fMax			= vStartVert[1].x+fLim;
		fMin			= vStartVert[1].x-fLim;
	}
	
	void Update () {
		vNowVert = siObj.MeshChangeVert(vNowVert);
		vNowVert[1].x += fSpeedNow*Time.deltaTime;
		vNowVert[2].x += fSpeedNow*Time.deltaTime;
		if(vNowVert[1].x > fMax) {
			fSpeedNow		= -fSpeed;
		} else if (vNowVert[1].x < fMin) {
			fSpeedNow		= fSpeed;
		}
		
	}
}
