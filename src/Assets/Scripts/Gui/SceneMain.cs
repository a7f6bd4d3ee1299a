/*
 * Runs the main menu. For a short intro period it only lets a click skip the comic. After that it
 * randomly swaps which of three eye sprites under CatEeys is shown. Each frame it also casts a ray
 * from the mouse, lights the hover overlay of the button under the cursor and performs that
 * button's action on mouse release. Start must run before Update, because it fills objLevelHover
 * and the eye references from fixed scene paths. A path that matches nothing makes GetComponent
 * fail on a null object. Button actions only run while Main.MenuState is "Scene:Main".
 */
using UnityEngine;
using System.Collections;

public class SceneMain : MonoBehaviour {
	
	private Vector2 vDefaultAspect = new Vector2(4 ,3);
	
	private float toRealAspect;
	private float orthoRatio;
	private float fTimeLastClick = 0;
	private float toRealResolution;
	
	/// <summary>
	/// Maps each button collider's name to the ActiveControl of its hover overlay. Update looks
	/// entries up by the hit collider's name, so a scene object's name must match its key exactly.
	/// A button only gets highlighted if it has both an entry here and a branch in Update.
	/// </summary>
	private Hashtable objLevelHover = new Hashtable();
	
	private MenuUniversal muSettings;
	
	/// <summary>
	/// The three eye states. Start and Update keep exactly one of them active at a time.
	/// </summary>
	private ActiveControl objStateStandEyesOpen1;
	private ActiveControl objStateStandEyesOpen2;
	private ActiveControl objStateStandEyesOpen3;
	
	/// <summary>
	/// Realtime second after which Update picks a new eye state. Starting at 0 makes the first pick
	/// happen on the first frame after the comic gate.
	/// </summary>
	private float lastEyesTime = 0;
	
	void Start() {
        toRealAspect = ((camera.pixelWidth / camera.pixelHeight) / (vDefaultAspect.x / vDefaultAspect.y));
        toRealResolution = (2 * camera.orthographicSize) / camera.pixelHeight;
        orthoRatio = (camera.orthographicSize / camera.pixelHeight);
		
		// Each hover overlay is hidden at startup, so no button looks highlighted before the
		// cursor reaches it.
		objLevelHover["Button:Levels"] = GameObject.Find("Camera/Button:Levels/hover").GetComponent<ActiveControl>();
		((ActiveControl)objLevelHover["Button:Levels"]).DeActivate();
		
		objLevelHover["Button:Quit"] = GameObject.Find("Camera/Button:Quit/hover").GetComponent<ActiveControl>();
		((ActiveControl)objLevelHover["Button:Quit"]).DeActivate();
		
		objLevelHover["Button:Settings"] = GameObject.Find("Camera/Button:Settings/hover").GetComponent<ActiveControl>();
		((ActiveControl)objLevelHover["Button:Settings"]).DeActivate();
		
		objLevelHover["Button:Sharing"] = GameObject.Find("Camera/Button:Sharing/hover").GetComponent<ActiveControl>();
		((ActiveControl)objLevelHover["Button:Sharing"]).DeActivate();
		
		objLevelHover["Button:Rate"] = GameObject.Find("Camera/Button:Rate/hover").GetComponent<ActiveControl>();
		((ActiveControl)objLevelHover["Button:Rate"]).DeActivate();
		
		
		// Eye 1 starts shown, so an eye is visible before Update's first random pick.
		objStateStandEyesOpen1 = GameObject.Find("Camera/CatEeys/1").GetComponent<ActiveControl>();
		objStateStandEyesOpen2 = GameObject.Find("Camera/CatEeys/2").GetComponent<ActiveControl>();
		objStateStandEyesOpen3 = GameObject.Find("Camera/CatEeys/3").GetComponent<ActiveControl>();
		
		objStateStandEyesOpen1.Activate();
		objStateStandEyesOpen2.DeActivate();
		objStateStandEyesOpen3.DeActivate();
		// Menu whose SettingsActive and SharingActive are called by the Settings and Sharing
		// buttons.
		muSettings = GameObject.Find("Camera:Settings").GetComponent<MenuUniversal>();
		
		
		// These overlays are found by a path that begins at Scene:Main, unlike the ones above, so
		// they also depend on that root object's name.
		objLevelHover["Button:Facebook"] = GameObject.Find("Scene:Main/Camera/Button:Facebook/hover").GetComponent<ActiveControl>();
		((ActiveControl)objLevelHover["Button:Facebook"]).DeActivate();
		
		objLevelHover["Button:Twitter"] = GameObject.Find("Scene:Main/Camera/Button:Twitter/hover").GetComponent<ActiveControl>();
		((ActiveControl)objLevelHover["Button:Twitter"]).DeActivate();
		
		objLevelHover["Button:Vkontakte"] = GameObject.Find("Scene:Main/Camera/Button:Vkontakte/hover").GetComponent<ActiveControl>();
		((ActiveControl)objLevelHover["Button:Vkontakte"]).DeActivate();
		
		objLevelHover["Button:WelreRio"] = GameObject.Find("Scene:Main/Camera/Button:WelreRio/hover").GetComponent<ActiveControl>();
		((ActiveControl)objLevelHover["Button:WelreRio"]).DeActivate();
		
	}
	
	void Update() {
		
		// запуск комикса
		if(Time.realtimeSinceStartup <= 9 && !Main.SkipComix) {
			// после 3 сек клик пропускает комикс
			if(Time.realtimeSinceStartup >= 3 && Input.GetMouseButtonUp(0)) { Main.SkipComix = true; }
			return;
		}
		
		// Every 1 to 3 realtime seconds, one of the three eye states is picked. The integer
		// Random.Range excludes its upper bound, so iEyesDraw is 1, 2 or 3. Realtime keeps this
		// timer independent of Time.timeScale.
		if(Time.realtimeSinceStartup > lastEyesTime) {
			int iEyesDraw = Random.Range(1, 4);
			lastEyesTime = Time.realtimeSinceStartup + Random.Range(1f, 3f);
			
			if(iEyesDraw == 1) {
				objStateStandEyesOpen1.Activate();
				objStateStandEyesOpen2.DeActivate();
				objStateStandEyesOpen3.DeActivate();
			} else if(iEyesDraw == 2) {
				objStateStandEyesOpen1.DeActivate();
				objStateStandEyesOpen2.Activate();
				objStateStandEyesOpen3.DeActivate();
			} else if(iEyesDraw == 3) {
				objStateStandEyesOpen1.DeActivate();
				objStateStandEyesOpen2.DeActivate();
				objStateStandEyesOpen3.Activate();
			}
		}
		
        // Clearing all overlays before the raycast means only the button under the cursor in this
        // frame stays lit. Moving off a button unlights it on the next frame.
        Ray ray = camera.ScreenPointToRay(Input.mousePosition);
        
		// взятие предметов по лучу
        UnHoverAll();
		RaycastHit hit;
		// Hits farther than 100 units from the camera are ignored. Actions fire on mouse-button
		// release, not press, so pressing on one button and releasing over another triggers the
		// second one.
		if (Physics.Raycast(ray, out hit, 100f)) {
			// идет меню
	        if(Main.MenuState == "Scene:Main") {
				
				if(hit.collider.gameObject.name == "Button:Levels") {
					((ActiveControl)objLevelHover[hit.collider.gameObject.name]).Activate();
					if(Input.GetMouseButtonUp(0)) { Main.SceneLevels(); }
					
				} else if(hit.collider.gameObject.name == "Button:Quit") {
					((ActiveControl)objLevelHover[hit.collider.gameObject.name]).Activate();
					if(Input.GetMouseButtonUp(0)) { Application.Quit(); }
					
				} else if(hit.collider.gameObject.name == "Button:Settings") {
					((ActiveControl)objLevelHover[hit.collider.gameObject.name]).Activate();
					if(Input.GetMouseButtonUp(0)) { muSettings.SettingsActive(); }
					
				} else if(hit.collider.gameObject.name == "Button:Facebook") {
					((ActiveControl)objLevelHover[hit.collider.gameObject.name]).Activate();
					// Each link button logs the visit under its own label before opening its page,
					// so the analytics label and the opened URL must be kept in step when a button
					// is added or changed.
					if(Input.GetMouseButtonUp(0)) {
						Main.AnalyticsGotoSocial("Facebook");
						Application.OpenURL(Main.urlFacebook);
					}
					
				} else if(hit.collider.gameObject.name == "Button:Twitter") {
					((ActiveControl)objLevelHover[hit.collider.gameObject.name]).Activate();
					if(Input.GetMouseButtonUp(0)) {
						Main.AnalyticsGotoSocial("Twitter");
						Application.OpenURL(Main.urlTwitter);
					}
					
				} else if(hit.collider.gameObject.name == "Button:Vkontakte") {
					((ActiveControl)objLevelHover[hit.collider.gameObject.name]).Activate();
					if(Input.GetMouseButtonUp(0)) {
						Main.AnalyticsGotoSocial("Vkontakte");
						Application.OpenURL(Main.urlVkontakte);
					}
					
				} else if(hit.collider.gameObject.name == "Button:WelreRio") {
					((ActiveControl)objLevelHover[hit.collider.gameObject.name]).Activate();
					if(Input.GetMouseButtonUp(0)) {
						Main.AnalyticsGotoSocial("WelreRio");
						Application.OpenURL(Main.urlSite);
					}
					
				} else if(hit.collider.gameObject.name == "Button:Sharing") {
					((ActiveControl)objLevelHover[hit.collider.gameObject.name]).Activate();
					if(Input.GetMouseButtonUp(0)) { muSettings.SharingActive(); }
					
				} else if(hit.collider.gameObject.name == "Button:Rate") {
					((ActiveControl)objLevelHover[hit.collider.gameObject.name]).Activate();
					if(Input.GetMouseButtonUp(0)) {
						// The rate button uses its own analytics call and the market URL instead
						// of AnalyticsGotoSocial.
						Main.AnalyticsGotoMarket();
						Application.OpenURL(Main.urlMarket);
					}
				}
			}
			
			fTimeLastClick = 0;
		}
	}
	
	/// <summary>
	/// Iterates the Hashtable's values in no set order. That is harmless, because every entry gets
	/// the same DeActivate call.
	/// </summary>
	void UnHoverAll() {
		foreach(DictionaryEntry objLevelButton in objLevelHover) { 
			((ActiveControl)objLevelButton.Value).DeActivate();
		}
	}
}
