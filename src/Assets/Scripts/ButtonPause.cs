/*
 * Stretches the object's local x position by how much wider the screen is than 4:3, using screen
 * values from LoadVars, e.g. 1280x720 gives 1.78/1.33 ≈ 1.33.
 */
using UnityEngine;



public class ButtonPause : MonoBehaviour
{
		private float toRealAspect;
		private float toRealResolution;
		private Vector2 vDefaultAspect = new Vector2(4, 3);
		
		void Start ()
		{
			toRealAspect = (LoadVars.pixelWidth/LoadVars.pixelHeight)/(vDefaultAspect.x/vDefaultAspect.y);
			toRealResolution = ((LoadVars.orthographicSize*2)/LoadVars.pixelHeight);
			transform.localPosition = new Vector3(transform.localPosition.x * toRealAspect, transform.localPosition.y, transform.localPosition.z);
		}
			
		void Update ()
		{

		}

	}
