/*
 * Fills static values that other scripts read. In the "Main" scene it records the camera's pixel
 * and orthographic size. In any other scene it resets GameState, raises the frame-rate target,
 * finds audio sources, the menu's StateControl and four border objects, counts "Score" objects,
 * and puts the level number from the scene name into Main.thisLevel. Readers such as ButtonPause
 * depend on this Start having run first.
 */
using UnityEngine;



public class LoadVars : MonoBehaviour
{
		public static string GameState =  string.Empty;
		public static float sceneWidth;
		public static float sceneHeight;
		public static float sceneBorderTop;
		public static float sceneBorderBottom;
		public static float sceneBorderLeft;
		public static float sceneBorderRight;
		public static float pixelWidth;
		public static float pixelHeight;
		public static float orthographicSize;
		public static float orthoRatio;
		public static Vector3 cameraVector3;
		public static int intScoreLvl;
		public static int intLvl;
		public static StateControl StateControl;
		private GameObject ObjectTmp;
		private string StringTmp;
		private string[] StringArrTmp;
		public static AudioSource AudioBump;
		public static AudioSource AudioWind;
		public static AudioSource AudioBump1;
		public static AudioSource AudioBump2;
		public static AudioSource AudioBump3;
		public static AudioSource AudioBump4;
		public static AudioSource AudioScore1;
		public static AudioSource AudioScore2;
		public static AudioSource AudioScore3;
		public static AudioSource AudioScore4;
		public static float fps;

		void Start ()
		{
			if (Application.loadedLevelName == "Main")
			{
				pixelWidth = this.camera.pixelWidth;
				pixelHeight = this.camera.pixelHeight;
				orthographicSize = this.camera.orthographicSize;
				// World units of half the screen height per pixel, e.g. size 5 over 1000 pixels
				// gives 0.005.
				orthoRatio = this.camera.orthographicSize / this.camera.pixelHeight;
			}
			else
			{
				Main.AnalyticsScene();
				GameState = string.Empty;
				Application.targetFrameRate = 500;
				AudioBump = GameObject.Find("Audio/Bump").GetComponent<AudioSource>();
				AudioWind = GameObject.Find("Audio/Wind").GetComponent<AudioSource>();
				AudioScore1 = GameObject.Find("Audio/Score.1").GetComponent<AudioSource>();
				AudioScore2 = GameObject.Find("Audio/Score.2").GetComponent<AudioSource>();
				AudioScore3 = GameObject.Find("Audio/Score.3").GetComponent<AudioSource>();
				AudioScore4 = GameObject.Find("Audio/Score.4").GetComponent<AudioSource>();
				StateControl = GameObject.Find("Menu").GetComponent<StateControl>();
				ObjectTmp = GameObject.Find("Right");
				sceneBorderRight = ObjectTmp.transform.position.x;
				ObjectTmp = GameObject.Find("Left");
				sceneBorderLeft = ObjectTmp.transform.position.x;
				ObjectTmp = GameObject.Find("Top");
				sceneBorderTop = ObjectTmp.transform.position.y;
				ObjectTmp = GameObject.Find("Bottom");
				sceneBorderBottom = ObjectTmp.transform.position.y;
				// Adding absolute values gives the span only when the borders sit on opposite
				// sides of the origin, e.g. left -5 and right 5 give 10.
				sceneWidth = Mathf.Abs(sceneBorderLeft) + Mathf.Abs(sceneBorderRight);
				sceneHeight = Mathf.Abs(sceneBorderTop) + Mathf.Abs(sceneBorderBottom);
				// Number of objects tagged "Score" present when the level starts.
				intScoreLvl = GameObject.FindGameObjectsWithTag("Score").Length;
				StringTmp = Application.loadedLevelName;
				// Takes the text after the first dot, splits it on "-" and parses the second
				// piece, e.g. "Level.1-5" yields 5; a name without these separators throws here.
				StringArrTmp = StringTmp.Split(new string [] {"."},System.StringSplitOptions.None);
				string[] StringArrTmp1 = StringArrTmp[1].Split(new string [] {"-"},System.StringSplitOptions.None);
				Main.thisLevel = int.Parse(StringArrTmp1[1]);
			}
		}

		void Update ()
		{
		}
	}
