/*
 * Runs the level-select menu as a camera that slides horizontally between six location pages
 * spaced one view width apart, with Main.thisLocations as the 1-based current page. Start counts
 * stars from Main.iSave, builds a 4x4 grid of level buttons for each open location or a locked
 * sign naming the stars needed, and caches every hover highlight in objLevelHover. Update, only
 * while Main.MenuState is "Scene:Levels", eases the camera toward vCameraFollow, fades page
 * backdrops, turns drags into page swipes and raycasts the cursor for hover and clicks.
 */
using UnityEngine;
using System.Collections;

public class SceneLevels : MonoBehaviour {

	/// <summary>
	/// Reference aspect: toRealAspect is the screen ratio divided by 4/3, so a 4:3 screen gives 1
	/// and leaves the camera's local x unchanged in Start.
	/// </summary>
	private Vector2		vDefaultAspect				= new Vector2(4, 3);

	private float		toRealAspect;
	private float		orthoRatio;

	private Vector3		vCameraFollow			= Vector3.zero;

	private float		followSpeed				= 0.5f;

	private float		fTimeLastClick			= 0.0f;

	private GameObject	objLevel;
	private GameObject	objTmp;

	private Hashtable	objLevelHover			= new Hashtable();

	/// <summary>
	/// Page 6 holds no levels: the star count and the grid skip it, and the ComingSoon group is
	/// moved onto it.
	/// </summary>
	private int			LocationsCount			= 6;
	private int			LevelsCount				= 16;

	private float		toRealResolution;
	private ActiveControl[]	acNaviPage;

	private ActiveControl	acButtonSharing;

	public static Vector3	MousePosition;

	private Vector3		MouseClick;
	private Vector3		MouseClickStart;
	private Vector3		MouseClickStartPos;
	private MenuUniversal	muSettings;


	private GameObject	goLocationLocked;

	private ActiveControl	objTmpLevelStar1;
	private ActiveControl	objTmpLevelStar2;
	private ActiveControl	objTmpLevelStar3;
	private ActiveControl	objTmpLevelClose;
	private ActiveControl	objTmpLevelHover;

	private ActiveControl[]	goaBacks			= new ActiveControl[7];	// Если локаций будет больше 6
	private bool[]			bOpenLocations		= new bool[7];			// Если локаций будет больше 6

	private ActiveControl	acLoading;

	private int				iStars				= 0;
	private int				iStarsMax			= 0;

	// Use this for initialization
	void Start () {

		toRealAspect					= (camera.pixelWidth / camera.pixelHeight) / (vDefaultAspect.x / vDefaultAspect.y);
		// World units per screen pixel; multiplied by pixelWidth it gives the view width, which is
		// the spacing between pages. For example, orthographicSize 240 on a 640x480 screen gives
		// 1, so page 3 starts at x 1280.
		toRealResolution				= 2.0f * camera.orthographicSize / camera.pixelHeight;

		orthoRatio						= camera.orthographicSize / camera.pixelHeight;

		acLoading						= GameObject.Find ("Scene:Levels/Camera/Loading").GetComponent<ActiveControl>();
		acLoading.DeActivate();

		// World x of the last page, shared through Main.
		Main.fComingSoonX				= (camera.pixelWidth * toRealResolution * (LocationsCount-1));
		
		// Jumps straight to the last page; vCameraFollow is still set from Main.thisLocations
		// below, so Following then eases toward that page.
		if(Main.ShowEndComix){
			transform.position	= new Vector3(Main.fComingSoonX, transform.position.y, transform.position.z);
		}


		objLevelHover["Button:Settings"]= GameObject.Find("Scene:Levels/Camera/Button:Settings/hover").GetComponent<ActiveControl>();
		((ActiveControl)objLevelHover["Button:Settings"]).DeActivate();
		
		objLevelHover["Button:Facebook"]= GameObject.Find("Scene:Levels/ComingSoon/Button:Facebook/hover").GetComponent<ActiveControl>();
		((ActiveControl)objLevelHover["Button:Facebook"]).DeActivate();
		
		objLevelHover["Button:Twitter"]		= GameObject.Find("Scene:Levels/ComingSoon/Button:Twitter/hover").GetComponent<ActiveControl>();
		((ActiveControl)objLevelHover["Button:Twitter"]).DeActivate();
		
		objLevelHover["Button:Vkontakte"]	= GameObject.Find("Scene:Levels/ComingSoon/Button:Vkontakte/hover").GetComponent<ActiveControl>();
		((ActiveControl)objLevelHover["Button:Vkontakte"]).DeActivate();
		
		objLevelHover["Button:WelreRio"]	= GameObject.Find("Scene:Levels/ComingSoon/Button:WelreRio/hover").GetComponent<ActiveControl>();
		((ActiveControl)objLevelHover["Button:WelreRio"]).DeActivate();

		objLevelHover["Button:Sharing"]	= GameObject.Find("Scene:Levels/ComingSoon/Button:Sharing/hover").GetComponent<ActiveControl>();
		((ActiveControl)objLevelHover["Button:Sharing"]).DeActivate();

		objLevelHover["Button:Rate"]	= GameObject.Find("Scene:Levels/ComingSoon/Button:Rate/hover").GetComponent<ActiveControl>();
		((ActiveControl)objLevelHover["Button:Rate"]).DeActivate();


		acButtonSharing					= GameObject.Find("Scene:Levels/ComingSoon/Button:Sharing").GetComponent<ActiveControl>();

		muSettings						= GameObject.Find("Camera:Settings").GetComponent<MenuUniversal>();

		goLocationLocked				= GameObject.Find("Scene:Levels/Locked");

		goaBacks[1]						= GameObject.Find("Camera/Backs/1").GetComponent<ActiveControl>();
		goaBacks[2]						= GameObject.Find("Camera/Backs/2").GetComponent<ActiveControl>();
		goaBacks[3]						= GameObject.Find("Camera/Backs/3").GetComponent<ActiveControl>();
		goaBacks[4]						= GameObject.Find("Camera/Backs/4").GetComponent<ActiveControl>();
		goaBacks[5]						= GameObject.Find("Camera/Backs/5").GetComponent<ActiveControl>();
		goaBacks[6]						= GameObject.Find("Camera/Backs/6").GetComponent<ActiveControl>();
		// Index 0 is not used. Only the current location's backdrop starts opaque and the rest
		// start fully transparent; NaviState fades them from there.
		for(int i = 1; i < goaBacks.Length; i++){
			if(Main.thisLocations == i)
				goaBacks[i].renderer.material.color = new Color(1, 1, 1, 1);
			else
				goaBacks[i].renderer.material.color = new Color(1, 1, 1, 0);
		}

		GameObject tmp		= GameObject.Find("Scene:Levels/ComingSoon");
		tmp.transform.position = new Vector3((camera.pixelWidth * toRealResolution * (LocationsCount-1)), tmp.transform.position.y, tmp.transform.position.z);

		// Starts the eased target on the current page; only x is ever set, so the camera's y also
		// eases toward 0.
		vCameraFollow.x		= (camera.pixelWidth * toRealResolution * (Main.thisLocations-1));

		acNaviPage			= new ActiveControl[LocationsCount+1];
		for(int i = 1; i <= LocationsCount; i++){
			acNaviPage[i]	= GameObject.Find("Navigation/page"+i+"/active").GetComponent<ActiveControl>();
		}

		transform.localPosition			= new Vector3( transform.localPosition.x * toRealAspect, transform.localPosition.y, transform.localPosition.z);

		objLevel							= GameObject.Find("Scene:Levels/Level");

		// Three stars for each of 16 levels on the five level pages, which is 240.
		iStarsMax							= LevelsCount * (LocationsCount-1) * 3;

		float		fDeltaVerti				= 50;
		float		fDeltaHoriz				= 50;
		float		fDeltaLoc				= (camera.pixelWidth * toRealResolution);
		for(int i = 1; i <= LocationsCount; i++){
			for(int j = 1; j <= LevelsCount; j++){
				if( j > 16)
					continue;
				if( i == 6)
					continue;

				// Saved values 3, 4 and 5 stand for one, two and three stars; any other value adds
				// none.
				if( Main.iSave[i,j] == 3 )
					iStars	+= 1;
				else if( Main.iSave[i,j] == 4 )
					iStars	+= 2;
				else if( Main.iSave[i,j] == 5 )
					iStars	+= 3;
			}
		}

		for(int i = 1; i <= LocationsCount; i++){
			
			Vector3		vTmpOrigin		= new Vector3(-74 + (fDeltaLoc * (i-1)), 75, 0);
			Vector3		vTmpNext		= vTmpOrigin;

			// The first and last pages are always open; any other page i needs (i-1)*16 stars,
			// e.g. page 3 opens at 32.
			if(i == 1
			   || i == LocationsCount
			   || (iStars >= (i-1) * 16 && i < LocationsCount)){
				
				bOpenLocations[i]		= true;

				for(int j = 1; j <= LevelsCount; j++){
					if( j > 16)
						continue;
					if( i == 6)
						continue;
					
					// Level objects are named Level.i-j; the same name keys the hover table and is
					// later passed to Application.LoadLevel as the scene to load.
					objTmp			= (GameObject)Instantiate(objLevel, vTmpNext, transform.rotation);
					objTmp.name		= "Level."+i+"-"+j;
					objTmp.transform.parent = GameObject.Find("Scene:Levels").transform;
					
					GameObject.Find(objTmp.name+"/level_open/Text:Level").GetComponent<TextMesh>().text = ""+j;
					
					objTmpLevelClose		= GameObject.Find(objTmp.name+"/level_close").GetComponent<ActiveControl>();
					objTmpLevelClose.DeActivate();
					
					objTmpLevelStar1		= GameObject.Find(objTmp.name+"/level_open/star:1/star").GetComponent<ActiveControl>();
					objTmpLevelStar2		= GameObject.Find(objTmp.name+"/level_open/star:2/star").GetComponent<ActiveControl>();
					objTmpLevelStar3		= GameObject.Find(objTmp.name+"/level_open/star:3/star").GetComponent<ActiveControl>();
					
					// Turns off the stars beyond the saved count; values outside 3 to 5 show the
					// level with no stars.
					if(Main.iSave[i,j] == 3){
						objTmpLevelStar2.DeActivate();
						objTmpLevelStar3.DeActivate();
					}else if(Main.iSave[i,j] == 4){
						objTmpLevelStar3.DeActivate();
					}else if(Main.iSave[i,j] == 5){
					}else{
						objTmpLevelStar1.DeActivate();
						objTmpLevelStar2.DeActivate();
						objTmpLevelStar3.DeActivate();
					}
					
					objLevelHover[objTmp.name] = GameObject.Find(objTmp.name+"/level_open/hover").GetComponent<ActiveControl>();
					((ActiveControl)objLevelHover[objTmp.name]).DeActivate();
					
					// Four levels per row, 50 apart: after levels 4, 8 and 12 the next one goes
					// back to the row start, 50 lower, so level 5 sits at origin y minus 50.
					if(j == 4){
						vTmpNext	= vTmpOrigin;
						vTmpNext.y	-= fDeltaVerti * 1;
					}else if(j == 8){
						vTmpNext	= vTmpOrigin;
						vTmpNext.y	-= fDeltaVerti * 2;
					}else if(j == 12){
						vTmpNext	= vTmpOrigin;
						vTmpNext.y	-= fDeltaVerti * 3;
					}else if(j == 16){
						vTmpNext	= vTmpOrigin;
						vTmpNext.y	-= fDeltaVerti * 4;
					}else{
						vTmpNext.x	+= fDeltaHoriz;
					}
				}
			}else{
				// Location is Lock
				bOpenLocations[i]		= false;

				goLocationLocked				= (GameObject)Instantiate(goLocationLocked, new Vector3(camera.pixelWidth * toRealResolution * (i-1), 20, goLocationLocked.transform.position.z), goLocationLocked.transform.rotation);
				goLocationLocked.name			= "Locked."+i;
				// The sign shows the same threshold the unlock test uses, e.g. "Need 48+ Stars" on
				// page 4.
				GameObject.Find("Locked."+i+"/Text:Need").GetComponent<TextMesh>().text = "Need "+((i-1)*16)+"+ Stars";
			}
		}
		
		GameObject.Find("/Scene:Levels/Camera/Text:Progress").GetComponent<TextMesh>().text = ""+iStars+"/"+iStarsMax;
		objLevelHover["Button:Back"]	= GameObject.Find("Camera/Button:Back/hover").GetComponent<ActiveControl>();
		((ActiveControl)objLevelHover["Button:Back"]).DeActivate();
		objLevelHover["prev"]			= GameObject.Find("Camera/Navigation/prev/hover").GetComponent<ActiveControl>();
		((ActiveControl)objLevelHover["prev"]).DeActivate();
		objLevelHover["next"]			= GameObject.Find("Camera/Navigation/next/hover").GetComponent<ActiveControl>();
		((ActiveControl)objLevelHover["next"]).DeActivate();
	}
	
	// Update is called once per frame
	void Update () {

		// Outside this menu state nothing below runs, so input and backdrop updates pause too.
		if(Main.MenuState == "Scene:Levels"){
			NaviState ();
			Following ();
		}else
			return;

		// Backdrops that NaviState has faded below alpha 0.03 are switched off; the others are on.
		for(int i = 1; i < goaBacks.Length; i++){
			if( goaBacks[i].renderer.material.color.a > 0.03f)
				goaBacks[i].Activate();
			else
				goaBacks[i].DeActivate();
		}
		
		Ray			ray		= camera.ScreenPointToRay(Input.mousePosition);
		RaycastHit	hit;
		Physics.Raycast(ray);
		
		// Point one unit along the cursor ray minus the camera position, giving the cursor
		// relative to the camera.
		MousePosition	= ray.GetPoint(1) - transform.position;
		
		if(Input.GetMouseButtonDown(0)){
			MouseClickStartPos				= transform.position;
			MouseClickStart					= MousePosition;
		}else if(Input.GetMouseButton(0)){
			MouseClick						= MouseClickStart - MousePosition;
			// Scales the drag by its own length over 100: a 50-unit drag becomes 25 long and a
			// 200-unit one 400, while a zero drag stays zero.
			MouseClick						/= 100 / MouseClick.magnitude;
			
			FollowingMouse(Time.smoothDeltaTime);
		}else if (Input.GetMouseButtonUp(0)){
			// After that scaling, 200 means a drag longer than about 141 units; shorter drags
			// leave the page as it is and the camera eases back.
			if( MouseClick.magnitude > 200){
				// MouseClick is start minus current, so a positive x means the cursor moved left,
				// which goes to the next page; it only switches once the camera has moved right of
				// the current page's start.
				if(MouseClick.x > 0 && Main.thisLocations < LocationsCount){
					if( transform.position.x > (camera.pixelWidth * toRealResolution * (Main.thisLocations - 1))){
						vCameraFollow.x 		= (camera.pixelWidth * toRealResolution * (Main.thisLocations));
						Main.thisLocations++;
					}
				}else if(MouseClick.x < 0 && Main.thisLocations > 0){
					if( transform.position.x < (camera.pixelWidth * toRealResolution * (Main.thisLocations))){
						Main.thisLocations--;
						if( Main.thisLocations < 1)
							Main.thisLocations		= 1;
						vCameraFollow.x 			= (camera.pixelWidth * toRealResolution * (Main.thisLocations - 1));
					}
				}
			}
		}
		
		UnHoverAll();
		// Hover and clicks count only for a scaled drag under 10, about 32 units raw, so a swipe
		// released over a button does not press it.
		if(MouseClick.magnitude < 10.0f){

			if(Physics.Raycast(ray, out hit, 100)){
				if(hit.collider.gameObject.name == "Button:Back"){
					((ActiveControl)objLevelHover["Button:Back"]).Activate();

					if(Input.GetMouseButtonUp(0)){
						// Back, prev and next share one timestamp, so after an accepted click all
						// three ignore releases for 0.2 seconds of real time.
						if(fTimeLastClick < Time.realtimeSinceStartup){
							Main.SceneMain();
							fTimeLastClick		= Time.realtimeSinceStartup + 0.2f;
						}
					}
				}else if(hit.collider.gameObject.name == "prev"){

					if(Input.GetMouseButtonUp(0)){
						if(fTimeLastClick < Time.realtimeSinceStartup){
							if( Main.thisLocations > 1){
								// prev targets page thisLocations-1, whose start is
								// (thisLocations-2) view widths, before the counter is
								// decremented.
								vCameraFollow.x 		= (camera.pixelWidth * toRealResolution * (Main.thisLocations - 2));
								Main.thisLocations--;
							}
							fTimeLastClick		= Time.realtimeSinceStartup + 0.2f;
						}
					}

					((ActiveControl)objLevelHover["prev"]).Activate();
				}else if(hit.collider.gameObject.name == "next"){

					if(Input.GetMouseButtonUp(0)){
						if(fTimeLastClick < Time.realtimeSinceStartup){
							if( Main.thisLocations < LocationsCount){
								vCameraFollow.x 		= (camera.pixelWidth * toRealResolution * (Main.thisLocations));
								Main.thisLocations++;
							}
							fTimeLastClick		= Time.realtimeSinceStartup + 0.2f;
						}
					}

					((ActiveControl)objLevelHover["next"]).Activate();
				}else if(hit.collider.gameObject.tag == "Level"){
					((ActiveControl)objLevelHover[hit.collider.gameObject.name]).Activate();

					if(Input.GetMouseButtonUp(0)){
						// The loading overlay is shown before the scene named after the clicked
						// level starts loading.
						acLoading.Activate();
						Application.LoadLevel(hit.collider.gameObject.name);
					}
				}else if(hit.collider.gameObject.name == "Button:Settings"){
					((ActiveControl)objLevelHover[hit.collider.gameObject.name]).Activate();

					if(Input.GetMouseButtonUp(0)){
						muSettings.SettingsActive();
					}
				}else if(hit.collider.gameObject.name == "Button:Facebook"){
					((ActiveControl)objLevelHover[hit.collider.gameObject.name]).Activate();

					if(Input.GetMouseButtonUp(0)){
						Main.AnalyticsGotoSocial("Facebook");
						Application.OpenURL(Main.urlFacebook);
					}
				}else if(hit.collider.gameObject.name == "Button:Twitter"){
					((ActiveControl)objLevelHover[hit.collider.gameObject.name]).Activate();
					
					if(Input.GetMouseButtonUp(0)){
						Main.AnalyticsGotoSocial("Twitter");
						Application.OpenURL(Main.urlTwitter);
					}
				}else if(hit.collider.gameObject.name == "Button:Vkontakte"){
					((ActiveControl)objLevelHover[hit.collider.gameObject.name]).Activate();
					
					if(Input.GetMouseButtonUp(0)){
						Main.AnalyticsGotoSocial("Vkontakte");
						Application.OpenURL(Main.urlVkontakte);
					}
				}else if(hit.collider.gameObject.name == "Button:WelreRio"){
					((ActiveControl)objLevelHover[hit.collider.gameObject.name]).Activate();

					if(Input.GetMouseButtonUp(0)){
						Main.AnalyticsGotoSocial("WelreRio");
						Application.OpenURL(Main.urlSite);
					}
				}else if(hit.collider.gameObject.name == "Button:Rate"){
					((ActiveControl)objLevelHover[hit.collider.gameObject.name]).Activate();
					
					if(Input.GetMouseButtonUp(0)){
						Main.AnalyticsGotoMarket();
						Application.OpenURL(Main.urlMarket);
					}
				}else if(hit.collider.gameObject.name == "Button:Sharing"){
					((ActiveControl)objLevelHover[hit.collider.gameObject.name]).Activate();
					
					if(Input.GetMouseButtonUp(0)){
						muSettings.SharingActive();
					}
				}
			}
		}

		// Keeps the camera between the first page at x 0 and the last page's x.
		if( transform.position.x < 0){
			transform.position = new Vector3(0, transform.position.y, transform.position.z);
		}

		if( transform.position.x > (camera.pixelWidth * toRealResolution * (LocationsCount-1))){
			transform.position = new Vector3(camera.pixelWidth * toRealResolution * (LocationsCount-1), transform.position.y, transform.position.z);
		}

		// Cleared only after the swipe and click checks above have read this frame's drag.
		if(Input.GetMouseButtonUp(0)){
			MouseClick			= Vector3.zero;
		}
	}

	/// <summary>
	/// Hides every cached hover highlight each frame; the branch for the hit object then turns its
	/// own highlight back on.
	/// </summary>
	void UnHoverAll(){
		foreach (DictionaryEntry objTmp in objLevelHover) {
			((ActiveControl)objTmp.Value).DeActivate();
		}
	}


	/// <summary>
	/// Lights the page indicator for Main.thisLocations and eases its backdrop alpha toward 1, or
	/// toward 0.3 if the page is locked. The other backdrops fade toward 0, each with a step of 0.4
	/// times the frame time.
	/// </summary>
	void NaviState(){
		for(int i=1; i <= LocationsCount; i++){
			if(i == Main.thisLocations){
				acNaviPage[i].Activate();

				if( bOpenLocations[i] ){
					goaBacks[i].renderer.material.color = new Color(1, 1, 1, Mathf.Lerp(goaBacks[i].renderer.material.color.a, 1, 0.4f*Time.deltaTime));
				}else{
					goaBacks[i].renderer.material.color = new Color(1, 1, 1, Mathf.Lerp(goaBacks[i].renderer.material.color.a, 0.3f, 0.4f*Time.deltaTime));
				}
			}else{
				acNaviPage[i].DeActivate();
				goaBacks[i].renderer.material.color = new Color(1, 1, 1, Mathf.Lerp(goaBacks[i].renderer.material.color.a, 0f, 0.4f*Time.deltaTime));	
			}
		}
	}
	
	void Following(){
		// Moves x and y a fraction smoothDeltaTime*0.5 of the remaining distance to vCameraFollow
		// each frame, keeping z.
		Vector3	tmpFollow		= Vector3.Lerp(transform.position, vCameraFollow, Time.smoothDeltaTime * followSpeed);
		transform.position		= new Vector3( tmpFollow.x, tmpFollow.y, transform.position.z);
	}

	void FollowingMouse(float fps){
		// Eases only x toward the drag start position plus the scaled drag, using the frame time
		// as the step.
		Vector3	tmpFollow		= Vector3.Lerp(transform.position, MouseClickStartPos + MouseClick, fps);
		transform.position		= new Vector3( tmpFollow.x, transform.position.y, transform.position.z);
	}
}
