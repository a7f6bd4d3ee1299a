/*
 * On start, records the camera's pixel and orthographic size and, when boolStaticScreen is set,
 * derives the factors SiSprite uses for pixel-perfect sizing.
 */
using UnityEngine;



[ExecuteInEditMode]
public class SiSpriteCamera : MonoBehaviour
{
		public float pixelWidth;
		public float pixelHeight;
		public float orthographicSize;
		[SerializeField]
		public string[] listDpiByScreens;
		public float toRealAspect;
		public float toRealResolution;
		[SerializeField]
		public bool boolStaticScreen = true;
		[SerializeField]
		public Vector2 vDefaultAspect = new Vector2(3, 4);
		public bool boolFollowObject;
		
		void Start ()
		{
			pixelWidth = this.camera.pixelWidth;
			pixelHeight = this.camera.pixelHeight;
			orthographicSize = this.camera.orthographicSize;
			if (boolStaticScreen)
			{
				// Screen aspect over the 3:4 reference, e.g. 1080x1920 gives 0.5625/0.75 = 0.75.
				toRealAspect = ((pixelWidth/pixelHeight)/(vDefaultAspect.x/vDefaultAspect.y));
				toRealResolution = ((orthographicSize*2)/pixelHeight);
			}
		}

	}
