/*
 * Each frame this camera behaviour measures frame rate, projects the pointer into the scene, moves
 * the camera and handles pause-menu clicks and the Escape key. It reads and writes shared state in
 * the static LoadVars and Main classes: game state, scene borders, level and location numbers and
 * sound settings. During play it eases toward followObject, and in "Pause" it follows a mouse
 * drag. Both moves are clamped to the scene borders. Start caches the ActiveControl references and
 * orthoRatio that Update later relies on.
 */
using UnityEngine;

public class CameraMain : MonoBehaviour
{
	/// <summary>
	/// Length in real seconds of the window over which frames are counted before fps is recomputed.
	/// </summary>
	private const float UpdateInterval = 1.0f;
	
	public GameObject followObject;
	public float followSpeed = 0.5f;
	
	public float orthographicSize;
	/// <summary>
	/// World units per screen pixel, used by the border clamps; for example an orthographic size of
	/// 150 on a 300-pixel-high view gives 0.5.
	/// </summary>
	public float orthoRatio;
	
	private ActiveControl acSoundOn;
	private ActiveControl acSoundOff;
	private ActiveControl acLoading;

	private double _lastInterval;
	/// <summary>
	/// Frames counted since _lastInterval, the real-time start of the current measuring window.
	/// </summary>
	private float _frames = 0.0f;
	
	private float timeNow;
	private float fps;
	private float ms;
	
	/// <summary>
	/// Point one unit along the pointer ray, relative to the camera position; static so other
	/// scripts can read it.
	/// </summary>
	public static Vector3 MousePosition;
	
	private float LastButtonTime;
	private double LastFollowingMouse;
	private bool LastButtonClick;
	private bool LastButtonEsc;
	
	/// <summary>
	/// Scaled drag offset added to MouseClickStartPos, the camera position at press;
	/// MouseClickStart is the pointer position at press.
	/// </summary>
	private Vector3 MouseClick;
	private Vector3 MouseClickStart;
	private Vector3 MouseClickStartPos;
	

	void Start()
	{
		_lastInterval = Time.realtimeSinceStartup;
		_frames = 0;

		orthoRatio = camera.orthographicSize / camera.pixelHeight;

		acLoading = GameObject.Find("Camera/Loading").GetComponent<ActiveControl>();
		acLoading.DeActivate();

		LoadVars.pixelWidth = camera.pixelWidth;
		LoadVars.pixelHeight = camera.pixelHeight;
		LoadVars.orthographicSize = camera.orthographicSize;
		LoadVars.orthoRatio = orthoRatio;
		acSoundOn = GameObject.Find("Menu/Pause/Button:Sound:On").GetComponent<ActiveControl>();
		acSoundOff = GameObject.Find("Menu/Pause/Button:Sound:Off").GetComponent<ActiveControl>();

		// The sound button shows its "off" state only when both sound and music are disabled.
		if(!Main.bSettingSound && !Main.bSettingMusic) 
		{
			acSoundOn.DeActivate();
			acSoundOff.Activate();
		}
		else 
		{
			acSoundOn.Activate();
			acSoundOff.DeActivate();
		}

		if(Main.urlMarketType == "free") 
		{
			ALCloud.AdGet("Fullscreen");
		}
	}
	
	void Update()
	{
		// While an ad shows, frames are not counted but real time still passes, so the first fps
		// reading afterwards divides by the whole elapsed span.
		if(ALCloud.bAdShowing)
			return;

		_frames++;
		timeNow = Time.realtimeSinceStartup;
		if (timeNow > _lastInterval + UpdateInterval) 
		{
			// For example, 45 frames over 1.02 s gives about 44.1 fps; the Max guard keeps the ms
			// division away from zero.
			fps = LoadVars.fps = (float)(_frames / (timeNow - _lastInterval));
			ms = 1000.0f / Mathf.Max(LoadVars.fps, 0.00001f);
			_frames = 0;
			_lastInterval = timeNow;
		}

		Ray ray = camera.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit;
		Physics.Raycast(ray);
		MousePosition = ray.GetPoint(1) - this.transform.position;
		
		if(LoadVars.GameState == string.Empty && followObject != null) 
		{
			Following();
		}
		else if(LoadVars.GameState == "Pause") 
		{
			FollowingMouse(fps);
			if(Input.GetMouseButtonDown(0)) 
			{
				MouseClickStartPos = this.transform.position;
				MouseClickStart = MousePosition;
			}
			else if(Input.GetMouseButton(0)) 
			{
				MouseClick = MouseClickStart - MousePosition;
				// Dividing by 100/magnitude multiplies by magnitude/100, so a 20-unit drag becomes
				// 20*20/100 = 4 units; a zero drag gives 100/0 = infinity and a zero vector.
				MouseClick = MouseClick / (100 / MouseClick.magnitude);
			}
		}
		LoadVars.cameraVector3 = this.transform.position;
				
		if(LoadVars.GameState == string.Empty || LoadVars.GameState == "Pause" || LoadVars.GameState == "Win" || LoadVars.GameState == "Lose") // пауза
		{
			// A release counts as a click only when the scaled drag is under 10, which is a raw
			// drag under about 31.6 units.
			if(MouseClick.magnitude < 10 && Input.GetMouseButtonUp(0)) 
			{
				LastButtonClick = true;
			}
			if(Input.GetKeyDown(KeyCode.Escape)) 
			{
				LastButtonEsc = true;
			}
			// Escape enters the block even with no hit, and the first branch also accepts it, so
			// the later branches that read hit.collider are not reached on Escape.
			if(Physics.Raycast(ray, out hit, 100) || LastButtonEsc)
			{
				// The pause button toggles the pause. From play it starts the pause, and from any
				// other state here it ends it, including Escape in Win or Lose.
				if(((LoadVars.GameState == string.Empty || LoadVars.GameState == "Pause") && hit.collider != null && hit.collider.gameObject.name == "Button:Pause") || LastButtonEsc)
				{
					LoadVars.StateControl.objStateMenuPauseButtonHover.Activate();
					if(LastButtonClick || LastButtonEsc) 
					{
						if(LoadVars.GameState == string.Empty) 
						{
							LoadVars.StateControl.PauseStart();
						}
						else 
						{
							LoadVars.StateControl.PauseEnd();
							// After the pause ends, game time runs at five times real time.
							Time.timeScale = 5;
							MouseClick = Vector3.zero;
						}
						LastButtonTime = Time.realtimeSinceStartup;

						UnhoverAll();
					}
					LastButtonClick = false;
					LastButtonEsc = false;
					// Returning skips the trailing flag reset and the second FollowingMouse call.
					return;
				}
				else if(hit.collider.gameObject.name == "Button:Levels") 
				{
					LoadVars.StateControl.objStateMenuPauseButtonLevelsHover.Activate();
					if(LastButtonClick) 
					{
						acLoading.Activate();

						Main.MenuState = string.Empty;
						LoadVars.StateControl.PauseEnd();
						Time.timeScale = 5;
						Main.ShowAd();
						Application.LoadLevel("Main");
					}
					LastButtonClick = false;
					LastButtonEsc = false;
					return;
				}
				else if(hit.collider.gameObject.name == "Button:Replay") 
				{
					LoadVars.StateControl.objStateMenuPauseButtonReplayHover.Activate();
					if(LastButtonClick) 
					{
						acLoading.Activate();

						LoadVars.StateControl.PauseEnd();
						Time.timeScale = 5;
						
						LastButtonTime = Time.realtimeSinceStartup;
						
						Main.ShowAd();
						Application.LoadLevel(Application.loadedLevelName);
					}
					LastButtonClick = false;
					LastButtonEsc = false;
					return;
				}
				else if(hit.collider.gameObject.name == "Button:Next") 
				{
					LoadVars.StateControl.objStateMenuPauseButtonNextHover.Activate();
					if(LastButtonClick) 
					{
						acLoading.Activate();

						LoadVars.StateControl.PauseEnd();
						Time.timeScale = 5;
						
						LastButtonTime = Time.realtimeSinceStartup;

						// Levels wrap after 16 into the next location. For example, level 16 of
						// location 2 loads "Level.3-1", while leaving location 5 sets ShowEndComix
						// and returns to "Main".
						int i = Main.thisLevel + 1;
						if(i > 16) 
						{
							i = 1;
							Main.thisLocations++;
						}

						if(Main.thisLocations > 5) 
						{
							Main.ShowEndComix = true;

							Main.ShowAd();
							Application.LoadLevel("Main");

						}
						else 
						{
						
							Main.ShowAd();
							Application.LoadLevel("Level."+Main.thisLocations+"-"+i);
						}
						
					}
					LastButtonClick = false;
					LastButtonEsc = false;
					return;
				}
				else 
				{
					// Any other hit clears highlights. The sound buttons switch sound and music
					// together and store "true" or "false" in PlayerPrefs.
					UnhoverAll();
					
					if(hit.collider.gameObject.name == "Button:Sound:On" && LastButtonClick) 
					{
						Main.bSettingSound = false;
						Main.bSettingMusic = false;
						PlayerPrefs.SetString("bSettingSound", "false");
						PlayerPrefs.SetString("bSettingMusic", "false");
						acSoundOn.DeActivate();
						acSoundOff.Activate();
						
						if(Main.acMusicBackgroundAS.isPlaying)
							Main.acMusicBackgroundAS.Stop();
						
						LastButtonTime = Time.realtimeSinceStartup;
						
						LastButtonClick = false;
						LastButtonEsc = false;
						return;
					}
					else if(hit.collider.gameObject.name == "Button:Sound:Off" && LastButtonClick) 
					{
						Main.bSettingSound = true;
						Main.bSettingMusic = true;
						PlayerPrefs.SetString("bSettingSound", "true");
						PlayerPrefs.SetString("bSettingMusic", "true");
						acSoundOn.Activate();
						acSoundOff.DeActivate();
						
						if(!Main.acMusicBackgroundAS.isPlaying)
							Main.acMusicBackgroundAS.Play();

						LastButtonTime = Time.realtimeSinceStartup;
						
						LastButtonClick = false;
						LastButtonEsc = false;
						return;
					}
				}
			}
			else 
			{
				UnhoverAll();
			}
			LastButtonClick = false;
			LastButtonEsc = false;
			// Without an early return, the paused camera eases toward its drag target twice in one
			// frame.
			if(LoadVars.GameState == "Pause") 
				FollowingMouse(fps);
		}

	}
	
	void UnhoverAll() 
	{
		LoadVars.StateControl.objStateMenuPauseButtonHover.DeActivate();
		LoadVars.StateControl.objStateMenuPauseButtonLevelsHover.DeActivate();
		LoadVars.StateControl.objStateMenuPauseButtonReplayHover.DeActivate();
		LoadVars.StateControl.objStateMenuPauseButtonNextHover.DeActivate();
	}


	/// <summary>
	/// Uses half the pixel height as the orthographic size, capped at 150; nothing in this class
	/// calls it.
	/// </summary>
	void SetOrtho() 
	{
		camera.orthographic = true;
		
		orthographicSize = camera.pixelHeight / 2;
		
		if(orthographicSize > 150) 
			orthographicSize = 150;
			
		if(orthographicSize != camera.orthographicSize)
			camera.orthographicSize = orthographicSize;
	}
	
	void Following() 
	{
		// The fraction is smoothDeltaTime*followSpeed; at 0.02 s and 0.5 the camera covers 1% of
		// the remaining gap per frame.
		Vector3 pos = Vector3.Lerp(this.transform.position, followObject.transform.position,
				Time.smoothDeltaTime*followSpeed);
		
		// The margin pixelHeight*orthoRatio equals the orthographic size from Start while the
		// pixel height is unchanged.
		if(pos.y < LoadVars.sceneBorderBottom + camera.pixelHeight*orthoRatio)
			pos.y = LoadVars.sceneBorderBottom + camera.pixelHeight*orthoRatio;
		if(pos.y > LoadVars.sceneBorderTop - camera.pixelHeight*orthoRatio)
			pos.y = LoadVars.sceneBorderTop - camera.pixelHeight*orthoRatio;
		if(pos.x > LoadVars.sceneBorderRight - camera.pixelWidth*orthoRatio)
			pos.x = LoadVars.sceneBorderRight - camera.pixelWidth*orthoRatio;
		if(pos.x < LoadVars.sceneBorderLeft + camera.pixelWidth*orthoRatio)
			pos.x = LoadVars.sceneBorderLeft + camera.pixelWidth*orthoRatio;


		
		this.transform.position = new Vector3(pos.x,
				pos.y,
				this.transform.position.z);
	}
	void FollowingMouse(float fps) 
	{
		// The fraction 1/fps covers 2% of the gap at 50 fps. Before the first measurement fps is
		// 0, so 1/0 is infinite and Lerp's clamp to 1 jumps straight to the target.
		Vector3 pos = Vector3.Lerp(this.transform.position, MouseClickStartPos + MouseClick,
				1/fps);
		
		if(pos.y < LoadVars.sceneBorderBottom + camera.pixelHeight*orthoRatio)
			pos.y = LoadVars.sceneBorderBottom + camera.pixelHeight*orthoRatio;
		if(pos.y > LoadVars.sceneBorderTop - camera.pixelHeight*orthoRatio)
			pos.y = LoadVars.sceneBorderTop - camera.pixelHeight*orthoRatio;
		if(pos.x > LoadVars.sceneBorderRight - camera.pixelWidth*orthoRatio)
			pos.x = LoadVars.sceneBorderRight - camera.pixelWidth*orthoRatio;
		if(pos.x < LoadVars.sceneBorderLeft + camera.pixelWidth*orthoRatio)
			pos.x = LoadVars.sceneBorderLeft + camera.pixelWidth*orthoRatio;


		// Only x and y change, so the camera keeps its depth.
		this.transform.position = new Vector3(pos.x,
				pos.y,
				this.transform.position.z);
	}



}
