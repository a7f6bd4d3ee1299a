/*
 * Keeps the game's global state in static fields and runs one persistent MonoBehaviour that
 * survives scene loads. On the first Awake it starts analytics and loads the 6×17 progress grid
 * from PlayerPrefs, replacing it with the cloud copy when that copy is newer. OnLoad then reads
 * the settings, caches the menu objects of the current scene and shows the menu named by
 * MenuState. SceneMain, SceneLevels and SceneOther each save progress locally and upload it at
 * most once per minute. Later copies created by a scene load reapply OnLoad to the new scene and
 * destroy themselves.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using MiniJSON;

public class Main : MonoBehaviour
{
	public static string urlMarket;
	public static string urlMarketType;
	public static string urlCloud = "http://game.example/Catorize/Cloud"; 
	public static string urlFacebook = "http://www.facebook.com/Catorize";
	public static string urlTwitter = "http://twitter.com/WelreRio";
	public static string urlVkontakte = "http://vk.com/catorize";
	public static string urlSite = "http://studio.example/Catorize";
	/// <summary>
	/// Index 0 is empty. Static field initializers run in textual order, so the URL fields declared
	/// above already hold their values when these strings are concatenated; moving this array above
	/// them would build the links from nulls.
	/// </summary>
	public static string[] urlSharing = new string[]
	{
		string.Empty
		,
		"http://www.facebook.com/sharer/sharer.php?u=" + urlFacebook,
		"http://twitter.com/intent/tweet?button_hashtag=Catorize&text=I%20playing%20Catorize!%20@WelreRio",
		"http://plus.google.com/share?url=" + urlSite,
		"http://www.reddit.com/submit?url=" + urlSite,
		"mailto:?subject=Catorize&body=" + urlSite,
		"http://www.livejournal.com/update.bml?subject=Catorize&event=" + urlSite,
		"http://digg.com/submit?phase=2&title=Catorize&bodytext=&url=" + urlSite,
		"http://www.linkedin.com/shareArticle?mini=true&title=Catorize&url=" + urlSite,
		"http://friendfeed.com/?title=Catorize&url=" + urlSite,
		"http://buzz.yahoo.com/buzz?targetUrl=" + urlSite,
		"http://vk.com/share.php?url=" + urlVkontakte + "&title=Catorize%20-%20%D0%BE%D1%84%D0%B8%D1%86%D0%B8%D0%B0%D0%BB%D1%8C%D0%BD%D0%B0%D1%8F%20%D0%B3%D1%80%D1%83%D0%BF%D0%BF%D0%B0%20%D0%B8%D0%B3%D1%80%D1%8B"
	};

	/// <summary>
	/// Holds "Scene:Main", "Scene:Levels" or "Scene:Other". Because it is static it outlives scene
	/// loads, and OnLoad uses it to choose which menu to show in the freshly loaded scene.
	/// </summary>
	public static string MenuState = "Scene:Main";
	public static int thisLocations = 1;
	public static int thisLevel = 1;

	public static bool bSettingFullBack = false;
	public static bool bSettingColors = false;
	public static bool bSettingDark = false;
	public    static bool bSettingWinScreen = false;
	public    static bool bSettingSound = true;
	public static bool bSettingMusic = true;
	public    static bool bSettingDebug = false;

	/// <summary>
	/// Progress grid persisted as one unit. SaveProgress and OpenProgress walk all 6×17 = 102 cells
	/// in the same row-major order.
	/// </summary>
	public static int[,] iSave = new int[6, 17];
    public static bool SkipComix = false;
	public static bool ShowEndComix = false;

    /// <summary>
    /// Indexed [location, level, k] and filled by SettingLevelStars for locations 1–5, levels 1–16
    /// and k 1–3; index 0 of each dimension is never written and stays 0.
    /// </summary>
    public static int[,,] a3SettingLevelStars = new int[6, 17, 4];

	/// <summary>
	/// These references point at objects in the current scene, so OnLoad looks them up again after
	/// every load.
	/// </summary>
	public static ActiveControl acMusicBackground;
	public static AudioSource acMusicBackgroundAS;
	static ActiveControl acSceneMain;
	static ActiveControl acSceneLevels;

	public static float fComingSoonX = 0f;

	private void Awake()
	{
		// OnLoad can only switch these four flags to true, never back to false, so they are
		// cleared first and the saved preferences alone decide them.
		bSettingFullBack = false; bSettingColors = false; bSettingDark = false; bSettingWinScreen = false;

		// urlMarketType decides below, and in ShowAd, whether interstitial ads are prepared and
		// shown.
		urlMarket = "market://details?id=com.WelreRio.Catorize"; urlMarketType = "paid";
		if (Application.systemLanguage == SystemLanguage.Russian) { urlMarket = "market://details?id=com.WelreRio.Catorize.Free"; urlMarketType = "free"; }
		urlMarket = "market://details?id=com.WelreRio.Catorize.Free"; urlMarketType = "free";
	
		// A surviving Instance means this object came with a newly loaded scene. It reapplies
		// settings to that scene's objects, forces the levels menu and removes itself, so only the
		// first object stays alive.
		if (Instance) { OnLoad(); SceneLevels(); DestroyImmediate(this.gameObject); }
		else
		{
			MenuState = "Scene:Main";
			DontDestroyOnLoad(this.gameObject);
			// Instance must be set before OpenProgress and OnLoad. Their menu switch calls
			// SaveProgress, whose cloud upload starts a coroutine on Instance.
			Instance = this;
			
			// The agent component is created before AnalyticsStart because every static analytics
			// method goes through this field.
			FlurryAgent = gameObject.AddComponent<FlurryAgent>();
			AnalyticsStart();
			OpenProgress();
			OnLoad();
			if (urlMarketType == "free")
			{
				BurstlyAds.createInterstitialPlacement("Catorize_InterstitialZone", "YOUR_BURSTLY_PUBLISHER_ID", "YOUR_BURSTLY_ZONE_ID");
				BurstlyAds.cacheAd("Catorize_InterstitialZone");
				ChartBoostAndroid.init("YOUR_CHARTBOOST_APP_ID", "YOUR_CHARTBOOST_APP_SIGNATURE");
				ChartBoostAndroid.cacheInterstitial("default");
			}	
		}
	}

	static FlurryAgent FlurryAgent;
	private static string FLURRY_API = "YOUR_FLURRY_API_KEY";	

	 private void OnApplicationQuit()
	{
		AnalyticsEnd();
	}
	
	private void OnDestroy()
	{
		AnalyticsEnd();
	}

	/// <summary>
	/// Starts a GET request to url and yields until it completes; the response is not read.
	/// </summary>
	private System.Collections.IEnumerator AsyncSend(string url)
	{
		var www = new WWW(url);
		yield return www;
	}
	
	public static void AnalyticsStart()
	{
		FlurryAgent.StartSession(FLURRY_API);
	}
	
	/// <summary>
	/// Closes the current analytics session and opens a new one straight away.
	/// </summary>
	public static void AnalyticsEnd()
	{
	 	FlurryAgent.EndSession();

		FlurryAgent.StartSession(FLURRY_API);
	}
		public static void AnalyticsScene()
		{
			FlurryAgent.LogEvent(Application.loadedLevelName, false);
		}
		
		/// <summary>
		/// The same event goes to two sinks. The second takes only string values, so for stars = 3
		/// it receives {"Win": "3"} while the first receives the integer 3.
		/// </summary>
		public static void AnalyticsLevelWin(int stars)
		{
			ALCloud.Event(Application.loadedLevelName, new Dictionary<string, object>{ { "Win", stars } });
			FlurryAgent.LogEvent(Application.loadedLevelName, new Dictionary<string, string>{ { "Win", stars.ToString() } }, false);
		}
		public static void AnalyticsLevelLose()
		{
			ALCloud.Event(Application.loadedLevelName, new Dictionary<string, object>{ { "Lose", string.Empty } });
			FlurryAgent.LogEvent(Application.loadedLevelName, new Dictionary<string, string>{ { "Lose", string.Empty } }, false);
		}
		public static void AnalyticsGotoSharing(string whereSharing)
		{
			ALCloud.Event("GotoSharing", new Dictionary<string, object>{ { whereSharing, string.Empty } });
			FlurryAgent.LogEvent("GotoSharing", new Dictionary<string, string>{ { whereSharing, string.Empty } }, false);
		}
		public static void AnalyticsGotoSocial(string whereSocial)
		{
			ALCloud.Event("GotoSocial", new Dictionary<string, object>{ { whereSocial, string.Empty } });
			FlurryAgent.LogEvent("GotoSocial", new Dictionary<string, string>{ { whereSocial, string.Empty } }, false);
		}
		public static void AnalyticsGotoMarket()
		{
			ALCloud.Event("GotoMarket", new Dictionary<string, object>{ { "GotoMarket", string.Empty } });
			FlurryAgent.LogEvent("GotoMarket", new Dictionary<string, string>{ { "GotoMarket", string.Empty } }, false);
		}

	public static void ShowAd()
	{
		// fAdLastShow holds the earliest real time at which the next ad may appear, not the time
		// of the last one.
		if (urlMarketType == "free" && Time.realtimeSinceStartup > ALCloud.fAdLastShow)
		{
			// Random.Range(0, 100) with ints returns 0–99, so iAdPriority works as a percentage.
			// At 30 the cases 0–29 pick the cloud ad, about 30% of the time; 0 never picks it and
			// 100 always does.
			if (ALCloud.iAdPriority > UnityEngine.Random.Range(0, 100))
			{
				ALCloud.AdShow();
			}
			else
			{
				// The first network is preferred when it has an interstitial ready, and the second
				// is tried only otherwise. Both are asked to cache a fresh ad afterwards, whether
				// or not either one was shown.
				if (ChartBoostAndroid.hasCachedInterstitial("default"))
				{
					bChartBoostShowing = true;
					ChartBoostAndroid.showInterstitial("default");
				}
				else
				if (BurstlyAds.isAdCached("Catorize_InterstitialZone"))
					BurstlyAds.showAd("Catorize_InterstitialZone");
				ChartBoostAndroid.cacheInterstitial("default");
				BurstlyAds.cacheAd("Catorize_InterstitialZone");
			}
			// The wait is pushed forward even when neither network had an ad cached. Example: at
			// 120 s with fAdTimeLimit 60, no ad is shown before 180 s.
			ALCloud.fAdLastShow = Time.realtimeSinceStartup + ALCloud.fAdTimeLimit;
		}
	}

	/// <summary>
	/// Needs objects named "Audio/Background", "Scene:Main" and "Scene:Levels" in the loaded scene;
	/// a missing one makes GetComponent fail on a null reference.
	/// </summary>
	public void OnLoad()
	{		
		AnalyticsStart();
		SettingLevelStars();

		acMusicBackground = GameObject.Find("Audio/Background").GetComponent<ActiveControl>();
		acMusicBackgroundAS = acMusicBackground.GetComponent<AudioSource>();
		acSceneMain = GameObject.Find("Scene:Main").GetComponent<ActiveControl>();
		acSceneLevels = GameObject.Find("Scene:Levels").GetComponent<ActiveControl>();

		// Settings are stored as the strings "true"/"false". A missing key matches neither, so the
		// field keeps its current value.
		if (PlayerPrefs.GetString("bSettingFullBack")	== "true") { bSettingFullBack	= true; }
		if (PlayerPrefs.GetString("bSettingColors")		== "true") { bSettingColors	= true; }
		if (PlayerPrefs.GetString("bSettingDark")		== "true") { bSettingDark		= true; }
		if (PlayerPrefs.GetString("bSettingWinScreen")	== "true") { bSettingWinScreen = true; }
		if (PlayerPrefs.GetString("bSettingSound")		== "false") { bSettingSound		= false; }
		// Music is stopped when disabled and otherwise started only if not already playing, so a
		// scene reload does not restart the track.
		if (PlayerPrefs.GetString("bSettingMusic")		== "false") { bSettingMusic		= false; acMusicBackgroundAS.Stop(); } else if (!acMusicBackgroundAS.isPlaying) acMusicBackgroundAS.Play();
		if (PlayerPrefs.GetString("bSettingDebug")		== "true") { bSettingDebug		= true; }
		// On first launch Awake sets MenuState to "Scene:Main". Any other state, including
		// "Scene:Other", falls through to the levels menu.
		if (MenuState == "Scene:Main") { SceneMain(); AnalyticsScene(); } else SceneLevels();
	}

	/// <summary>
	/// Unix seconds of the last cloud upload; 0 lets the first upload through.
	/// </summary>
	public static int itSaveSettingInCloud = 0;

	/// <summary>
	/// Saves before switching, so each menu change writes progress locally. Relies on OnLoad having
	/// cached acSceneMain and acSceneLevels.
	/// </summary>
	public static void SceneMain()
	{
		SaveProgress();
		MenuState = "Scene:Main";
		acSceneMain.Activate();
		acSceneLevels.DeActivate();
	}
	
	public static void SceneLevels()
	{
		SaveProgress();
		MenuState = "Scene:Levels";
		acSceneMain.DeActivate();
		acSceneLevels.Activate();
	}

	/// <summary>
	/// Hides both menus, leaving neither active.
	/// </summary>
	public static void SceneOther()
	{
		SaveProgress();
		MenuState = "Scene:Other";
		acSceneMain.DeActivate();
		acSceneLevels.DeActivate();
	}

	public static void SaveProgress()
	{		
		// Flattens row-major, e.g. iSave[1,2] goes to index 1*17+2 = 19, then joins with ';'.
		// OpenProgress splits and indexes the string the same way.
		string[] values = new string[6 * 17];
		for (int x=0; x<6; x++) for (int y=0; y<17; y++) values[x * 17 + y] = iSave[x, y].ToString();
		string str = string.Join(";", values);
		PlayerPrefs.SetString("iSave", str);
		// This local timestamp is what OpenProgress compares against the cloud copy's timestamp to
		// decide which one wins.
		PlayerPrefs.SetInt("timestampSave", GetCurrentUnixTimestampSeconds());
		PlayerPrefs.Save();
		
		SaveSettingInCloud(iSave);
	}



	public static void SaveSettingInCloud(int[,] iSave)
	{ if (itSaveSettingInCloud + 60 > GetCurrentUnixTimestampSeconds()) return;
		WWWForm form = new WWWForm();
		form.AddField("id", SystemInfo.deviceUniqueIdentifier);
		Dictionary<string, object> dict = new Dictionary<string, object>();
		dict["timestamp"] = GetCurrentUnixTimestampSeconds(); itSaveSettingInCloud = (int)dict["timestamp"];
		// Each cell becomes its own JSON key "x, y", e.g. "1, 2", which OpenProgress reads back by
		// the same format.
		for(int x=0; x<6; x++) for(int y=0; y<17; y++) dict[x+", "+y] = iSave[x, y];
	    string data = Json.Serialize(dict);
		form.AddField ("data", data);
		WWW www = new WWW(urlCloud+"/Save", form);
		// Being static, this needs Instance to run the coroutine that carries the request to
		// completion.
		Instance.StartCoroutine(Instance.SaveSettingInCloudWait(www));
	}

	/// <summary>
	/// Only holds the request until it finishes; the server's reply is ignored.
	/// </summary>
	private IEnumerator SaveSettingInCloudWait(WWW www) { yield return www; }



	public static void OpenProgress()
	{
		// Loads local progress first, then lets a newer cloud copy overwrite it. Any exception is
		// logged, and cells already filled keep their values.
		try
		{
			string str = PlayerPrefs.GetString("iSave");
			if (!string.IsNullOrEmpty(str))
			{
				string[] values = str.Split(';');
				// A saved string without exactly 102 entries is ignored entirely. A single entry
				// that fails to parse leaves only that cell unchanged.
				if (values.Length == 6 * 17)
				{
					for (int x=0; x<6; x++) for (int y=0; y<17; y++)
					{
						int value;
						if (int.TryParse(values[x * 17 + y], out value)) iSave[x, y] = value;
					}
				}
			}
			str = OpenSettingInCloud();
			if (!string.IsNullOrEmpty(str))
			{
				Dictionary<string,object> dict = Json.Deserialize(str) as Dictionary<string, object>;
				// The JSON parser returns numbers as long, hence the casts. A missing local
				// timestamp reads as 0, so any cloud copy wins. A missing key or a value beyond
				// int range throws and is caught below, possibly after some cells were replaced.
				if (System.Convert.ToInt32((long)dict["timestamp"]) > PlayerPrefs.GetInt("timestampSave"))
				{
					Debug.Log ("Cloud Fresh... Save to Local");
					for (int x=0; x<6; x++) for (int y=0; y<17; y++)
						iSave[x, y] = System.Convert.ToInt32((long)dict[x+", "+y]);
				}
			}
		}
		catch (Exception ex) { Debug.Log(ex); }
	}


	
	public static string OpenSettingInCloud()
	{
		WWWForm form = new WWWForm();
		form.AddField("id", SystemInfo.deviceUniqueIdentifier);
		// Blocks the calling thread in a loop until the request finishes, then returns the body
		// text.
		WWW www = new WWW(urlCloud+"/Open", form); while (!www.isDone) { }
		return www.text;
	}

	static readonly DateTime UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
 
	// Milliseconds
	public static long GetCurrentUnixTimestampMillis()
	{
		return (long)(DateTime.UtcNow - UnixEpoch).TotalMilliseconds;
	}
	
	public static DateTime DateTimeFromUnixTimestampMillis(long millis)
	{
		return UnixEpoch.AddMilliseconds(millis);
	}

	// Seconds
	public static int GetCurrentUnixTimestampSeconds()
	{
		// Whole seconds since the Unix epoch, truncated to int; this is the clock used for the
		// save timestamps and the upload throttle.
		return (int)(DateTime.UtcNow - UnixEpoch).TotalSeconds;
	}

	public static DateTime DateTimeFromUnixTimestampSeconds(int seconds)
	{
		return UnixEpoch.AddSeconds(seconds);
	}

	public static bool bChartBoostShowing = false;

	void Update()
	{
		// Freezes game time while the event listener reports an interstitial on screen. Otherwise,
		// unless the game is paused, game time runs at five times real time.
		if (ChartBoostAndroidEventListener.bChartBoostShowing)
			Time.timeScale = 0;
		else
			if (LoadVars.GameState != "Pause") Time.timeScale = 5;
	}

	/// <summary>
	/// Rewrites the same constant table on every OnLoad. In every entry k = 3 is one less than k =
	/// 2. Where k = 1 is set above zero it is one more than k = 2, e.g. [1,5,*] = 7, 6, 5.
	/// Locations 3 and 5, and location 4 apart from level 1, have k = 1 set to 0.
	/// </summary>
	public static void SettingLevelStars()
	{
		#region Location 1
		a3SettingLevelStars[1,1,1] = 3;
			a3SettingLevelStars[1,1,2] = 2;
			a3SettingLevelStars[1,1,3] = 1;
		a3SettingLevelStars[1,2,1] = 4;
			a3SettingLevelStars[1,2,2] = 3;
			a3SettingLevelStars[1,2,3] = 2;
		a3SettingLevelStars[1,3,1] = 5;
			a3SettingLevelStars[1,3,2] = 4;
			a3SettingLevelStars[1,3,3] = 3;
		a3SettingLevelStars[1,4,1] = 4;
			a3SettingLevelStars[1,4,2] = 3;
			a3SettingLevelStars[1,4,3] = 2;
		a3SettingLevelStars[1,5,1] = 7;
			a3SettingLevelStars[1,5,2] = 6;
			a3SettingLevelStars[1,5,3] = 5;
		a3SettingLevelStars[1,6,1] = 6;
			a3SettingLevelStars[1,6,2] = 5;
			a3SettingLevelStars[1,6,3] = 4;
		a3SettingLevelStars[1,7,1] = 5;
			a3SettingLevelStars[1,7,2] = 4;
			a3SettingLevelStars[1,7,3] = 3;
		a3SettingLevelStars[1,8,1] = 5;
			a3SettingLevelStars[1,8,2] = 4;
			a3SettingLevelStars[1,8,3] = 3;
		a3SettingLevelStars[1,9,1] = 5;
			a3SettingLevelStars[1,9,2] = 4;
			a3SettingLevelStars[1,9,3] = 3;
		a3SettingLevelStars[1,10,1] = 5;
			a3SettingLevelStars[1,10,2] = 4;
			a3SettingLevelStars[1,10,3] = 3;
		a3SettingLevelStars[1,11,1] = 5;
			a3SettingLevelStars[1,11,2] = 4;
			a3SettingLevelStars[1,11,3] = 3;
		a3SettingLevelStars[1,12,1] = 6;
			a3SettingLevelStars[1,12,2] = 5;
			a3SettingLevelStars[1,12,3] = 4;
		a3SettingLevelStars[1,13,1] = 4;
			a3SettingLevelStars[1,13,2] = 3;
			a3SettingLevelStars[1,13,3] = 2;
		a3SettingLevelStars[1,14,1] = 6;
			a3SettingLevelStars[1,14,2] = 5;
			a3SettingLevelStars[1,14,3] = 4;
		a3SettingLevelStars[1,15,1] = 6;
			a3SettingLevelStars[1,15,2] = 5;
			a3SettingLevelStars[1,15,3] = 4;
		a3SettingLevelStars[1,16,1] = 6;
			a3SettingLevelStars[1,16,2] = 5;
			a3SettingLevelStars[1,16,3] = 4;
		#endregion
		#region Location 2
		a3SettingLevelStars[2,1,1] = 9;
			a3SettingLevelStars[2,1,2] = 8;
			a3SettingLevelStars[2,1,3] = 7;
		a3SettingLevelStars[2,2,1] = 7;
			a3SettingLevelStars[2,2,2] = 6;
			a3SettingLevelStars[2,2,3] = 5;
		a3SettingLevelStars[2,3,1] = 7;
			a3SettingLevelStars[2,3,2] = 6;
			a3SettingLevelStars[2,3,3] = 5;
		a3SettingLevelStars[2,4,1] = 7;
			a3SettingLevelStars[2,4,2] = 6;
			a3SettingLevelStars[2,4,3] = 5;
		a3SettingLevelStars[2,5,1] = 7;
			a3SettingLevelStars[2,5,2] = 6;
			a3SettingLevelStars[2,5,3] = 5;
		a3SettingLevelStars[2,6,1] = 8;
			a3SettingLevelStars[2,6,2] = 7;
			a3SettingLevelStars[2,6,3] = 6;
		a3SettingLevelStars[2,7,1] = 6;
			a3SettingLevelStars[2,7,2] = 5;
			a3SettingLevelStars[2,7,3] = 4;
		a3SettingLevelStars[2,8,1] = 7;
			a3SettingLevelStars[2,8,2] = 6;
			a3SettingLevelStars[2,8,3] = 5;
		a3SettingLevelStars[2,9,1] = 5;
			a3SettingLevelStars[2,9,2] = 4;
			a3SettingLevelStars[2,9,3] = 3;
		a3SettingLevelStars[2,10,1] = 5;
			a3SettingLevelStars[2,10,2] = 4;
			a3SettingLevelStars[2,10,3] = 3;
		a3SettingLevelStars[2,11,1] = 7;
			a3SettingLevelStars[2,11,2] = 6;
			a3SettingLevelStars[2,11,3] = 5;
		a3SettingLevelStars[2,12,1] = 6;
			a3SettingLevelStars[2,12,2] = 5;
			a3SettingLevelStars[2,12,3] = 4;
		a3SettingLevelStars[2,13,1] = 5;
			a3SettingLevelStars[2,13,2] = 4;
			a3SettingLevelStars[2,13,3] = 3;
		a3SettingLevelStars[2,14,1] = 8;
			a3SettingLevelStars[2,14,2] = 7;
			a3SettingLevelStars[2,14,3] = 6;
		a3SettingLevelStars[2,15,1] = 7;
			a3SettingLevelStars[2,15,2] = 6;
			a3SettingLevelStars[2,15,3] = 5;
		a3SettingLevelStars[2,16,1] = 10;
			a3SettingLevelStars[2,16,2] = 9;
			a3SettingLevelStars[2,16,3] = 8;
		#endregion
		#region Location 3
		a3SettingLevelStars[3,1,1] = 0;
			a3SettingLevelStars[3,1,2] = 4;
			a3SettingLevelStars[3,1,3] = 3;
		a3SettingLevelStars[3,2,1] = 0;
			a3SettingLevelStars[3,2,2] = 6;
			a3SettingLevelStars[3,2,3] = 5;
		a3SettingLevelStars[3,3,1] = 0;
			a3SettingLevelStars[3,3,2] = 5;
			a3SettingLevelStars[3,3,3] = 4;
		a3SettingLevelStars[3,4,1] = 0;
			a3SettingLevelStars[3,4,2] = 5;
			a3SettingLevelStars[3,4,3] = 4;
		a3SettingLevelStars[3,5,1] = 0;
			a3SettingLevelStars[3,5,2] = 3;
			a3SettingLevelStars[3,5,3] = 2;
		a3SettingLevelStars[3,6,1] = 0;
			a3SettingLevelStars[3,6,2] = 4;
			a3SettingLevelStars[3,6,3] = 3;
		a3SettingLevelStars[3,7,1] = 0;
			a3SettingLevelStars[3,7,2] = 6;
			a3SettingLevelStars[3,7,3] = 5;
		a3SettingLevelStars[3,8,1] = 0;
			a3SettingLevelStars[3,8,2] = 5;
			a3SettingLevelStars[3,8,3] = 4;
		a3SettingLevelStars[3,9,1] = 0;
			a3SettingLevelStars[3,9,2] = 5;
			a3SettingLevelStars[3,9,3] = 4;
		a3SettingLevelStars[3,10,1] = 0;
			a3SettingLevelStars[3,10,2] = 5;
			a3SettingLevelStars[3,10,3] = 4;
		a3SettingLevelStars[3,11,1] = 0;
			a3SettingLevelStars[3,11,2] = 5;
			a3SettingLevelStars[3,11,3] = 4;
		a3SettingLevelStars[3,12,1] = 0;
			a3SettingLevelStars[3,12,2] = 4;
			a3SettingLevelStars[3,12,3] = 3;
		a3SettingLevelStars[3,13,1] = 0;
			a3SettingLevelStars[3,13,2] = 5;
			a3SettingLevelStars[3,13,3] = 4;
		a3SettingLevelStars[3,14,1] = 0;
			a3SettingLevelStars[3,14,2] = 4;
			a3SettingLevelStars[3,14,3] = 3;
		a3SettingLevelStars[3,15,1] = 0;
			a3SettingLevelStars[3,15,2] = 3;
			a3SettingLevelStars[3,15,3] = 2;
		a3SettingLevelStars[3,16,1] = 0;
			a3SettingLevelStars[3,16,2] = 5;
			a3SettingLevelStars[3,16,3] = 4;
		#endregion
		#region Location 4
		a3SettingLevelStars[4,1,1] = 9;
			a3SettingLevelStars[4,1,2] = 8;
			a3SettingLevelStars[4,1,3] = 7;
		a3SettingLevelStars[4,2,1] = 0;
			a3SettingLevelStars[4,2,2] = 3;
			a3SettingLevelStars[4,2,3] = 2;
		a3SettingLevelStars[4,3,1] = 0;
			a3SettingLevelStars[4,3,2] = 4;
			a3SettingLevelStars[4,3,3] = 3;
		a3SettingLevelStars[4,4,1] = 0;
			a3SettingLevelStars[4,4,2] = 3;
			a3SettingLevelStars[4,4,3] = 2;
		a3SettingLevelStars[4,5,1] = 0;
			a3SettingLevelStars[4,5,2] = 5;
			a3SettingLevelStars[4,5,3] = 4;
		a3SettingLevelStars[4,6,1] = 0;
			a3SettingLevelStars[4,6,2] = 4;
			a3SettingLevelStars[4,6,3] = 3;
		a3SettingLevelStars[4,7,1] = 0;
			a3SettingLevelStars[4,7,2] = 4;
			a3SettingLevelStars[4,7,3] = 3;
		a3SettingLevelStars[4,8,1] = 0;
			a3SettingLevelStars[4,8,2] = 5;
			a3SettingLevelStars[4,8,3] = 4;
		a3SettingLevelStars[4,9,1] = 0;
			a3SettingLevelStars[4,9,2] = 5;
			a3SettingLevelStars[4,9,3] = 4;
		a3SettingLevelStars[4,10,1] = 0;
			a3SettingLevelStars[4,10,2] = 6;
			a3SettingLevelStars[4,10,3] = 5;
		a3SettingLevelStars[4,11,1] = 0;
			a3SettingLevelStars[4,11,2] = 4;
			a3SettingLevelStars[4,11,3] = 3;
		a3SettingLevelStars[4,12,1] = 0;
			a3SettingLevelStars[4,12,2] = 9;
			a3SettingLevelStars[4,12,3] = 8;
		a3SettingLevelStars[4,13,1] = 0;
			a3SettingLevelStars[4,13,2] = 4;
			a3SettingLevelStars[4,13,3] = 3;
		a3SettingLevelStars[4,14,1] = 0;
			a3SettingLevelStars[4,14,2] = 3;
			a3SettingLevelStars[4,14,3] = 2;
		a3SettingLevelStars[4,15,1] = 0;
			a3SettingLevelStars[4,15,2] = 6;
			a3SettingLevelStars[4,15,3] = 5;
		a3SettingLevelStars[4,16,1] = 0;
			a3SettingLevelStars[4,16,2] = 6;
			a3SettingLevelStars[4,16,3] = 5;
		#endregion
		#region Location 5
		a3SettingLevelStars[5,1,1] = 0;
			a3SettingLevelStars[5,1,2] = 5;
			a3SettingLevelStars[5,1,3] = 4;
		a3SettingLevelStars[5,2,1] = 0;
			a3SettingLevelStars[5,2,2] = 5;
			a3SettingLevelStars[5,2,3] = 4;
		a3SettingLevelStars[5,3,1] = 0;
			a3SettingLevelStars[5,3,2] = 4;
			a3SettingLevelStars[5,3,3] = 3;
		a3SettingLevelStars[5,4,1] = 0;
			a3SettingLevelStars[5,4,2] = 5;
			a3SettingLevelStars[5,4,3] = 4;
		a3SettingLevelStars[5,5,1] = 0;
			a3SettingLevelStars[5,5,2] = 5;
			a3SettingLevelStars[5,5,3] = 4;
		a3SettingLevelStars[5,6,1] = 0;
			a3SettingLevelStars[5,6,2] = 4;
			a3SettingLevelStars[5,6,3] = 3;
		a3SettingLevelStars[5,7,1] = 0;
			a3SettingLevelStars[5,7,2] = 4;
			a3SettingLevelStars[5,7,3] = 3;
		a3SettingLevelStars[5,8,1] = 0;
			a3SettingLevelStars[5,8,2] = 5;
			a3SettingLevelStars[5,8,3] = 4;
		a3SettingLevelStars[5,9,1] = 0;
			a3SettingLevelStars[5,9,2] = 6;
			a3SettingLevelStars[5,9,3] = 5;
		a3SettingLevelStars[5,10,1] = 0;
			a3SettingLevelStars[5,10,2] = 4;
			a3SettingLevelStars[5,10,3] = 3;
		a3SettingLevelStars[5,11,1] = 0;
			a3SettingLevelStars[5,11,2] = 3;
			a3SettingLevelStars[5,11,3] = 2;
		a3SettingLevelStars[5,12,1] = 0;
			a3SettingLevelStars[5,12,2] = 4;
			a3SettingLevelStars[5,12,3] = 3;
		a3SettingLevelStars[5,13,1] = 0;
			a3SettingLevelStars[5,13,2] = 5;
			a3SettingLevelStars[5,13,3] = 4;
		a3SettingLevelStars[5,14,1] = 0;
			a3SettingLevelStars[5,14,2] = 5;
			a3SettingLevelStars[5,14,3] = 4;
		a3SettingLevelStars[5,15,1] = 0;
			a3SettingLevelStars[5,15,2] = 4;
			a3SettingLevelStars[5,15,3] = 3;
		a3SettingLevelStars[5,16,1] = 0;
			a3SettingLevelStars[5,16,2] = 5;
			a3SettingLevelStars[5,16,3] = 4;
		#endregion
	}
	
	/// <summary>
	/// The one object that survives scene loads. Awake uses it to detect duplicates, and the static
	/// cloud upload uses it to start coroutines.
	/// </summary>
	public static Main Instance;
}
