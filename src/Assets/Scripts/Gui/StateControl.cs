/*
 * Controls the in-level pause, win and lose overlays. Start finds every panel by its Menu path,
 * hides the panels, sets the starting scale and position of the animated pieces, and stores the
 * game's time scale. PauseStart, PauseEnd, WinStart and LoseStart switch LoadVars.GameState and
 * the panels. Update reads that state each frame to ease the win or lose background, stars and
 * text toward their final look. WinStart and LoseStart also call ClearLevel to destroy the level's
 * objects, and WinStart records the star result in Main.iSave.
 */
using UnityEngine;

public class StateControl : MonoBehaviour {

	private ActiveControl objStateMenuLose;
	private ActiveControl objStateMenuPause;
	private ActiveControl objStateMenuPauseButton;
	
	/// <summary>
	/// Start overwrites any value set in the Inspector with the object found at its scene path.
	/// </summary>
	public ActiveControl objStateMenuPauseButtonHover;
	public ActiveControl objStateMenuPauseButtonLevelsHover;
	public ActiveControl objStateMenuPauseButtonReplayHover;
	/// <summary>
	/// Despite the group name, Start fills this field with the Next button's hover inside the Win
	/// panel.
	/// </summary>
	public ActiveControl objStateMenuPauseButtonNextHover;
	
	private ActiveControl objStateMenuWin;
	private ActiveControl objStateMenuWinStar1;
	private ActiveControl objStateMenuWinStar2;
	private ActiveControl objStateMenuWinStar3;
	
	private ActiveControl objStateMenuWinTextStar1;
	private ActiveControl objStateMenuWinTextStar2;
	private ActiveControl objStateMenuWinTextStar3;
	
	GameObject objStateMenuLoseBG;			// меняется масштабом и альфа
	private ActiveControl objStateMenuWinBG;			// меняется альфа
	private ActiveControl objStateMenuWinBGLight;		// меняется альфа
	
	GameObject objStateMenuLoseblack1px;	// меняется масштабом
	GameObject objStateMenuWinblack1px;	// меняется масштабом
	GameObject objStateMenuWinTextsStars;	// меняется позицией
	
	GameObject objStateMenuLoseText;		// меняется позицией
	
	/// <summary>
	/// Time scale read in Start and restored by PauseEnd after PauseStart has set it to 0.
	/// </summary>
	float timeScaleGame;
	/// <summary>
	/// timeLast and hueColor drive the win background's hue drift, with a new random target hue
	/// chosen every 3 to 6 realtime seconds.
	/// </summary>
	float timeLast;
	float hueColor;
	
	void Start () {
		
		timeScaleGame = Time.timeScale;
		
		objStateMenuLose = GameObject.Find("Menu/Lose").GetComponent<ActiveControl>();
		objStateMenuLoseBG = GameObject.Find("Menu/Lose/BG");
		objStateMenuLoseText = GameObject.Find("Menu/Lose/TextLoose");
		objStateMenuLoseblack1px = GameObject.Find("Menu/Lose/black1px");
		
		objStateMenuPause = GameObject.Find("Menu/Pause").GetComponent<ActiveControl>();
		objStateMenuPauseButton = GameObject.Find("Menu/Button:Pause").GetComponent<ActiveControl>();
		objStateMenuPauseButtonHover = GameObject.Find("Menu/Button:Pause/hover").GetComponent<ActiveControl>();
		objStateMenuPauseButtonLevelsHover = GameObject.Find("Menu/Pause/Button:Levels/hover").GetComponent<ActiveControl>();
		objStateMenuPauseButtonReplayHover = GameObject.Find("Menu/Pause/Button:Replay/hover").GetComponent<ActiveControl>();
		objStateMenuPauseButtonNextHover = GameObject.Find("Menu/Win/Button:Next/hover").GetComponent<ActiveControl>();
		
		objStateMenuWin = GameObject.Find("Menu/Win").GetComponent<ActiveControl>();
		objStateMenuWinStar1 = GameObject.Find("Menu/Win/Star.1/active").GetComponent<ActiveControl>();
		objStateMenuWinStar2 = GameObject.Find("Menu/Win/Star.2/active").GetComponent<ActiveControl>();
		objStateMenuWinStar3 = GameObject.Find("Menu/Win/Star.3/active").GetComponent<ActiveControl>();
		objStateMenuWinTextStar1 = GameObject.Find("Menu/Win/TextsStars/Textstar:1").GetComponent<ActiveControl>();
		objStateMenuWinTextStar2 = GameObject.Find("Menu/Win/TextsStars/Textstar:2").GetComponent<ActiveControl>();
		objStateMenuWinTextStar3 = GameObject.Find("Menu/Win/TextsStars/Textstar:3").GetComponent<ActiveControl>();
		objStateMenuWinBG = GameObject.Find("Menu/Win/BG").GetComponent<ActiveControl>();
		objStateMenuWinBGLight = GameObject.Find("Menu/Win/BGLight").GetComponent<ActiveControl>();
		objStateMenuWinblack1px = GameObject.Find("Menu/Win/black1px");
		objStateMenuWinTextsStars = GameObject.Find("Menu/Win/TextsStars");
		
		objStateMenuPause.DeActivate();
		objStateMenuPauseButtonHover.DeActivate();
		objStateMenuPauseButtonLevelsHover.DeActivate();
		objStateMenuPauseButtonReplayHover.DeActivate();
		objStateMenuPauseButtonNextHover.DeActivate();
		
		objStateMenuLose.DeActivate();
		objStateMenuWin.DeActivate();
		
		// Main.bSettingWinScreen selects one of two win backgrounds: BG, shown at alpha 0.2 with a
		// random hue, or BGLight. The other one is deactivated, and Update animates only the
		// chosen one. Both start at scale 250, so Update can grow them toward 1000, as it also
		// does for the lose background.
		if(Main.bSettingWinScreen) {
			objStateMenuWinBG.transform.localScale = new Vector3(250, 250, 250);
			objStateMenuWinBG.renderer.material.color = new Color(1, 1, 1, 0.2f);
			objStateMenuWinBG.renderer.material.SetFloat("_Hue", Random.Range(0f, 1f));
			
			objStateMenuWinBGLight.DeActivate();
		} else {
			objStateMenuWinBGLight.transform.localScale = new Vector3(250, 250, 250);
			objStateMenuWinBG.DeActivate();
		}
		
		objStateMenuLoseBG.transform.localScale = new Vector3(250, 250, 250);
		
		// Stars start at zero width and height, so Update can grow them to full size one after
		// another.
		objStateMenuWinStar1.transform.localScale = new Vector3(0, 0, 1);
		objStateMenuWinStar2.transform.localScale = new Vector3(0, 0, 1);
		objStateMenuWinStar3.transform.localScale = new Vector3(0, 0, 1);
		
		// Win and lose texts start at y 215, and Update slides them down to y 115 and y 85.
		objStateMenuWinTextsStars.transform.localPosition = new Vector3(0, 215, 10);
		objStateMenuLoseText.transform.localPosition = new Vector3(0, 215, 10);
	}
	
	void Update () {
		
		// Each ease uses Lerp with a fraction of deltaTime, so every frame closes a fixed share of
		// the remaining gap. For example, at 60 fps the alpha and scale close about 0.17% per
		// frame (0.1 × 0.0167), approaching the target slowly without exactly reaching it. With
		// timeScale at 0, deltaTime is 0 and nothing moves.
		if(LoadVars.GameState == "Win") {
			
			if(Time.realtimeSinceStartup > timeLast) {
				hueColor = Random.Range(0f, 1f);
				timeLast = Time.realtimeSinceStartup + Random.Range(3f, 6f);
			}
			
			if(Main.bSettingWinScreen) {
				objStateMenuWinBG.renderer.material.color = new Color(1, 1, 1, Mathf.Lerp(objStateMenuWinBG.renderer.material.color.a, 1, 0.1f * Time.deltaTime));
				objStateMenuWinBG.transform.localScale = Vector3.Lerp(objStateMenuWinBG.transform.localScale, new Vector3(1000, 1000, 1), 0.1f * Time.deltaTime);
				
				// The hue eases toward hueColor using smoothDeltaTime, so a newly picked target
				// makes the tint drift instead of jump.
				objStateMenuWinBG.renderer.material.SetFloat("_Hue", Mathf.Lerp(objStateMenuWinBG.renderer.material.GetFloat("_Hue"), hueColor, Time.smoothDeltaTime * 0.2f));
				
			} else {
				objStateMenuWinBGLight.renderer.material.color = new Color(1, 1, 1, Mathf.Lerp(objStateMenuWinBGLight.renderer.material.color.a, 1, 0.1f * Time.deltaTime));
				objStateMenuWinBGLight.transform.localScale = Vector3.Lerp(objStateMenuWinBGLight.transform.localScale, new Vector3(1000, 1000, 1), 0.1f * Time.deltaTime);
			}
			
			// Stars appear in sequence: star 2 only starts growing once star 1 compares equal to
			// Vector3.one, and star 3 waits for star 2. Unity's Vector3 equality allows a gap of
			// about 1e-5. With t = 3 × deltaTime at 60 fps (0.05), the x and y gaps shrink by 5%
			// per frame, so star 1 counts as full after roughly 230 frames, nearly 4 s.
			objStateMenuWinStar1.transform.localScale = Vector3.Lerp(objStateMenuWinStar1.transform.localScale, Vector3.one, 3f * Time.deltaTime);
			if(objStateMenuWinStar1.transform.localScale == Vector3.one) {
				objStateMenuWinStar2.transform.localScale = Vector3.Lerp(objStateMenuWinStar2.transform.localScale, Vector3.one, 3f * Time.deltaTime);
			}
			
			if(objStateMenuWinStar2.transform.localScale == Vector3.one) {
				objStateMenuWinStar3.transform.localScale = Vector3.Lerp(objStateMenuWinStar3.transform.localScale, Vector3.one, 3f * Time.deltaTime);
			}
			
			objStateMenuWinTextsStars.transform.localPosition = Vector3.Lerp(objStateMenuWinTextsStars.transform.localPosition, new Vector3(0, 115, 10), 0.5f * Time.deltaTime);
			
			
		} else if(LoadVars.GameState == "Lose") {
			
			// Only the lose background's alpha and scale and the lose text's position change here.
			// This screen has no stars and no hue.
			objStateMenuLoseBG.renderer.material.color = new Color(1, 1, 1, Mathf.Lerp(objStateMenuLoseBG.renderer.material.color.a, 1, 0.1f * Time.deltaTime));
			objStateMenuLoseBG.transform.localScale = Vector3.Lerp(objStateMenuLoseBG.transform.localScale, new Vector3(1000, 1000, 1), 0.1f * Time.deltaTime);
			objStateMenuLoseText.transform.localPosition = Vector3.Lerp(objStateMenuLoseText.transform.localPosition, new Vector3(0, 85, 10), 0.5f * Time.deltaTime);
			
		}
	}
	
	/// <summary>
	/// Pauses the start.
	/// </summary>
	public void PauseStart() {
		// Setting timeScale to 0 freezes physics and every deltaTime-based motion, including the
		// eases in Update, until PauseEnd restores timeScaleGame.
		LoadVars.GameState = "Pause";
		objStateMenuPause.Activate();
		Time.timeScale = 0.0f;
	}
	
	/// <summary>
	/// Pauses the end.
	/// </summary>
	public void PauseEnd() {
		// The pause panel is only hidden when leaving an actual pause, because the win and lose
		// screens also activate it and must keep it. GameState is cleared in every case, which
		// also stops Update's win or lose animation.
		if(LoadVars.GameState == "Pause") { objStateMenuPause.DeActivate(); }
		LoadVars.GameState = string.Empty;
		Time.timeScale = timeScaleGame;
	}
	
	/// <summary>
	/// Wins the start.
	/// </summary>
	/// <param name='Stars'>
	/// Stars.
	/// </param>
	public void WinStart(int Stars) {
		// GameState is set before the guard, so a repeated call still leaves it at Win. The guard
		// then returns if the win panel is already active, so analytics, level clearing and saving
		// run only once per win.
		LoadVars.GameState = "Win";
		
		// защита от глюков
		if(objStateMenuWin.Status()) { return; }
		
		Main.AnalyticsLevelWin(Stars);
		
		ClearLevel();
		// The pause panel is shown together with the win panel, and the in-game pause button is
		// hidden while the result is on screen.
		objStateMenuPause.Activate();
		objStateMenuWin.Activate();
		objStateMenuPauseButton.DeActivate();
		
		// The star icons beyond the earned count are hidden, and only the matching caption stays
		// shown. 1 keeps caption 1, 2 keeps caption 2, and 3 or any larger value keeps caption 3
		// with all stars. At 0, all star icons are hidden and the captions are left as they are.
		if(Stars == 0) {
			objStateMenuWinStar1.DeActivate();
			objStateMenuWinStar2.DeActivate();
			objStateMenuWinStar3.DeActivate();
		} else if(Stars == 1) {
			objStateMenuWinStar2.DeActivate();
			objStateMenuWinStar3.DeActivate();
			
			objStateMenuWinTextStar2.DeActivate();
			objStateMenuWinTextStar3.DeActivate();
		} else if(Stars == 2) {
			objStateMenuWinStar3.DeActivate();
			
			objStateMenuWinTextStar1.DeActivate();
			objStateMenuWinTextStar3.DeActivate();
		} else {
			objStateMenuWinTextStar1.DeActivate();
			objStateMenuWinTextStar2.DeActivate();
		}
		
		// Progress is stored as Stars + 2 and is only raised, never lowered. For example, a level
		// saved at 4 (two stars) that is won again with one star gives 3, which is not higher, so
		// nothing is saved.
		if(Stars+2 > Main.iSave[Main.thisLocations, Main.thisLevel]) {
			Main.iSave[Main.thisLocations, Main.thisLevel] = Stars+2;
			Main.SaveProgress();
		}
	}
	
	/// <summary>
	/// Loses the start.
	/// </summary>
	public void LoseStart() {
		// Mirrors WinStart: the state is set first, and the guard on the lose panel keeps
		// analytics and clearing from running twice.
		LoadVars.GameState = "Lose";
		
		// защита от глюков
		if(objStateMenuLose.Status()) { return; }
		
		Main.AnalyticsLevelLose();
		
		ClearLevel();
		objStateMenuPause.Activate();
		objStateMenuLose.Activate();
		objStateMenuPauseButton.DeActivate();
	}
	
	/// <summary>
	/// Очистка уровня
	/// </summary>
	private void ClearLevel() {
		// очистка катящихся шаров
		GameObject[] objsWinds = GameObject.FindGameObjectsWithTag("Wind");		// колеса
		// Every object tagged Wind is destroyed. Destroy takes effect after the current frame's
		// updates, so these objects still exist for the rest of this frame.
		if(objsWinds.Length > 0) {
			foreach(GameObject objWind in objsWinds) { 
				Destroy(objWind.gameObject);
			}
		}
		
		// Each named level root is destroyed only if it is found, since GameObject.Find returns
		// null when no active object has that name.
		GameObject objPrefabs;	// объект
		
		objPrefabs = GameObject.Find("Grounds");
		if(objPrefabs != null) { Destroy(objPrefabs.gameObject); }
		
		objPrefabs = GameObject.Find("4:3");
		if(objPrefabs != null) { Destroy(objPrefabs.gameObject); }
		
		objPrefabs = GameObject.Find("16:9");
		if(objPrefabs != null) { Destroy(objPrefabs.gameObject); }
		
		objPrefabs = GameObject.Find("Colors");
		if(objPrefabs != null) { Destroy(objPrefabs.gameObject); }
		
		objPrefabs = GameObject.Find("Vector");
		if(objPrefabs != null) { Destroy(objPrefabs.gameObject); }
		
		objPrefabs = GameObject.Find("Player");
		if(objPrefabs != null) { Destroy(objPrefabs.gameObject); }
		
	}
}
