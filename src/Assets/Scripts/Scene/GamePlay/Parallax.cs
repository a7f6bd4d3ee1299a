/*
 * Positions a mesh layer from the camera position shared in LoadVars: its start offset plus a
 * depth-scaled parallax shift, then clamped toward the edges of the camera view. Start sets the
 * layer's scale from the screen aspect and stores its scaled size for Update, which recomputes the
 * position only when LoadVars.cameraVector3 has changed since its last run.
 */
using UnityEngine;

public class Parallax : MonoBehaviour {

	public float		moveSpeed		= 0.06f;

	private Vector3		diffPositionVector3;
	private Vector3		lastCameraVector3;
	private float 		thisZC;

	public bool			verticalParallax		= false;

	private Vector3 	thisRealSize;

	#region Scene Optimization Vars

	private Vector2		vDefaultAspect;

	private float		toRealAspect;
	private float		toRealResolution;

	private Vector3		tmpVector3;
	private Vector3 	tp;
	
	private float		txMin;
	private float		txMax;
	private float		cxMin;
	private float		cxMax;
	private float		tyMin;
	private float		tyMax;
	private float		cyMin;
	private float		cyMax;
	#endregion

	// Use this for initialization
	void Start () {

		if( gameObject.tag == "4:3")
			gameObject.SetActive(false);
		
		// Ratios at or above this value use the 16:9 reference, lower ones the 4:3 reference.
		if( (LoadVars.pixelWidth / LoadVars.pixelHeight ) >= 1.4777777f)
			vDefaultAspect = new Vector2(16, 9);
		else
			vDefaultAspect = new Vector2(4, 3);

		Mesh 	mesh    = GetComponent<MeshFilter>().mesh;

		diffPositionVector3				= transform.position;
		// The layer lands at (1 + thisZC) times the camera offset plus its start position, so z 40
		// follows the camera exactly and z 50 with the default speed moves 1.6 times as far.
		thisZC			= (transform.position.z - 40) * moveSpeed;

		// A ratio of 1.6 against 16:9 gives 0.9, shrinking the layer's x and y to 0.9;
		// thisRealSize is taken after this so it matches the new scale.
		toRealAspect					= (LoadVars.pixelWidth / LoadVars.pixelHeight) / (vDefaultAspect.x / vDefaultAspect.y);
		toRealResolution				= 2.0f * LoadVars.orthographicSize / LoadVars.pixelHeight;
		transform.localScale			= new Vector3( transform.localScale.x * toRealAspect, transform.localScale.y * toRealAspect, transform.localScale.z);

		thisRealSize					= new Vector3(mesh.bounds.size.x * transform.localScale.x,
		                                              mesh.bounds.size.y * transform.localScale.y,
		                                              mesh.bounds.size.z * transform.localScale.z);
	}
	
	// Update is called once per frame
	void Update () {
		
		tp		= transform.position;

		if( lastCameraVector3 != LoadVars.cameraVector3){
		
			tmpVector3			= LoadVars.cameraVector3 + diffPositionVector3;
			tmpVector3.z		= tp.z;

			if( verticalParallax)
				tmpVector3		+= new Vector3( thisZC * LoadVars.cameraVector3.x, thisZC * LoadVars.cameraVector3.y, 0);
			else
				tmpVector3		+= new Vector3( thisZC * LoadVars.cameraVector3.x, 0, 0);

			txMin				= tmpVector3.x - thisRealSize.x / 2;
			txMax				= tmpVector3.x + thisRealSize.x / 2;

			cxMin				= LoadVars.cameraVector3.x - (LoadVars.pixelWidth * LoadVars.orthoRatio);
			cxMax				= LoadVars.cameraVector3.x + (LoadVars.pixelWidth * LoadVars.orthoRatio);

			tyMin				= tmpVector3.y - thisRealSize.y / 2;
			tyMax				= tmpVector3.y + thisRealSize.y / 2;

			cyMin				= LoadVars.cameraVector3.y - (LoadVars.pixelHeight * LoadVars.orthoRatio);
			cyMax				= LoadVars.cameraVector3.y + (LoadVars.pixelHeight * LoadVars.orthoRatio);

				
			// If the right edge lies inside the view, align it with the view's right bound; else,
			// if the left edge does, align that edge instead. The y axis follows the same rule.
			if(txMax <= cxMax){
				tmpVector3.x	= cxMax - thisRealSize.x / 2;
			}else if(txMin >= cxMin){
				tmpVector3.x	= cxMin + thisRealSize.x / 2;
			}
			
			if(tyMax <= cyMax){
				tmpVector3.y	= cyMax - thisRealSize.y / 2;
			}else if(tyMin >= cyMin){
				tmpVector3.y	= cyMin + thisRealSize.y / 2;
			}
			
			transform.position	= tmpVector3;

			lastCameraVector3	= LoadVars.cameraVector3;
		}
	}
}
