/*
 * Drives the settings and sharing panels that open over the menu. Start caches hover highlights
 * for the two back buttons and the seven checkbox marks, then hides both panels. SettingsActive
 * and SharingActive remember Main.MenuState before switching it, and the matching DeActive methods
 * restore it. Each frame Update raycasts from the mouse and reacts to a released left button on
 * back buttons, sharing buttons and checkboxes by flipping static flags in Main. While settings
 * are shown, it then mirrors those flags onto the checkbox marks, PlayerPrefs and background
 * music.
 */
using UnityEngine;
using System.Collections;



public class MenuUniversal : MonoBehaviour
{
		/// <summary>
		/// Keys are the exact collider object names, so Update can look up the highlight for
		/// whichever back button the ray hits.
		/// </summary>
		private Hashtable objLevelHover = new Hashtable();
		/// <summary>
		/// Checkbox marks keyed "1" to "7", matching the number in each checkbox object's name.
		/// </summary>
		private Hashtable objSettingsCheckbox = new Hashtable();
		private ActiveControl acMenuSettings;
		private ActiveControl acMenuSharing;
		/// <summary>
		/// State to return to when a panel closes; it is overwritten each time either panel opens.
		/// </summary>
		private string lastMainMenuState;

		void Start ()
		{
			objLevelHover["Button:BackSettings"] = GameObject.Find("Camera:Settings/Menu:Settings/Button:BackSettings/hover").GetComponent<ActiveControl>();
			((ActiveControl)objLevelHover["Button:BackSettings"]).DeActivate();
			objLevelHover["Button:BackSharing"] = GameObject.Find("Camera:Sharing/Menu:Sharing/Button:BackSharing/hover").GetComponent<ActiveControl>();
			((ActiveControl)objLevelHover["Button:BackSharing"]).DeActivate();
			objSettingsCheckbox["1"] = GameObject.Find("Camera:Settings/Menu:Settings/Checkbox.1/Active").GetComponent<ActiveControl>();
			objSettingsCheckbox["2"] = GameObject.Find("Camera:Settings/Menu:Settings/Checkbox.2/Active").GetComponent<ActiveControl>();
			objSettingsCheckbox["3"] = GameObject.Find("Camera:Settings/Menu:Settings/Checkbox.3/Active").GetComponent<ActiveControl>();
			objSettingsCheckbox["4"] = GameObject.Find("Camera:Settings/Menu:Settings/Checkbox.4/Active").GetComponent<ActiveControl>();
			objSettingsCheckbox["5"] = GameObject.Find("Camera:Settings/Menu:Settings/Checkbox.5/Active").GetComponent<ActiveControl>();
			objSettingsCheckbox["6"] = GameObject.Find("Camera:Settings/Menu:Settings/Checkbox.6/Active").GetComponent<ActiveControl>();
			objSettingsCheckbox["7"] = GameObject.Find("Camera:Settings/Menu:Settings/Checkbox.7/Active").GetComponent<ActiveControl>();
			// Both panels start hidden; the Activate methods reveal them.
			acMenuSettings = GameObject.Find("Camera:Settings/Menu:Settings").GetComponent<ActiveControl>();acMenuSettings.DeActivate();
			acMenuSharing = GameObject.Find("Camera:Sharing/Menu:Sharing").GetComponent<ActiveControl>();acMenuSharing.DeActivate();
		}

		public void SettingsActive ()
		{
			// Saved before Main.SceneOther runs so the closing method can tell which scene to go
			// back to.
			lastMainMenuState = Main.MenuState;
			Main.SceneOther();
			acMenuSettings.Activate();
			Main.MenuState = "Scene:Settings";
		}
		
		public void SettingsDeActive ()
		{
			acMenuSettings.DeActivate();
			// Only "Scene:Main" and "Scene:Levels" trigger a scene switch; any other saved state
			// is restored without one.
			Main.MenuState = lastMainMenuState;
			if (Main.MenuState == "Scene:Main")
			{
				Main.SceneMain();
			}
			else if (Main.MenuState == "Scene:Levels")
			{
				Main.SceneLevels();
			}
		}
		
		public void SharingActive ()
		{
			lastMainMenuState = Main.MenuState;
			Main.SceneOther();
			acMenuSharing.Activate();
			Main.MenuState = "Scene:Sharing";
		}
		
		public void SharingDeActive ()
		{
			acMenuSharing.DeActivate();
			Main.MenuState = lastMainMenuState;
			if (Main.MenuState == "Scene:Main")
			{
				Main.SceneMain();
			}
			else if (Main.MenuState == "Scene:Levels")
			{
				Main.SceneLevels();
			}
		}
		
		void Update ()
		{
			// While an ad is showing, no hover or click is handled and settings are neither
			// displayed nor saved.
			if (ALCloud.bAdShowing) return;
			// All highlights are cleared every frame and only the one under the pointer is lit
			// again below, so a highlight never lingers after the pointer leaves.
			UnHoverAll();
			var ray = camera.ScreenPointToRay(Input.mousePosition);
   			RaycastHit hit;
			// Only colliders within 100 units of the camera are hit.
			if (Physics.Raycast(ray, out hit, 100))
			{
				if ((hit.collider.gameObject.name == "Button:BackSettings") || (hit.collider.gameObject.name == "Button:BackSharing"))
				{
					((ActiveControl)objLevelHover[hit.collider.gameObject.name]).Activate();
					if (Input.GetMouseButtonUp(0))
					{
						// The back buttons share one action, which closes whichever panel the
						// current state names.
						if (Main.MenuState == "Scene:Settings")
						{
							SettingsDeActive();
						}
						else if (Main.MenuState == "Scene:Sharing")
						{
							SharingDeActive();
						}
					}
				}
				if ((acMenuSharing.Status()))
				{
					// Sharing buttons are named "Button:1" upward; slot 0 of Main.urlSharing is
					// never opened, so an array of length 4 serves buttons 1 to 3.
					for (int i = 1; i < Main.urlSharing.Length; i++)
					{
						if ((hit.collider.gameObject.name == "Button:" + i) && (Input.GetMouseButtonUp(0)))
						{
							Main.AnalyticsGotoSharing(i.ToString());
							Application.OpenURL(Main.urlSharing[i]);
							break;
						}
					}
				}
				if ((acMenuSettings.Status()))
				{
					// Each checkbox flips its flag only when the left button is released, so
					// holding it down toggles once.
					if (hit.collider.gameObject.name == "Checkbox.1")
					{
						if (Input.GetMouseButtonUp(0))
						{
							if (Main.bSettingFullBack)
							{
								Main.bSettingFullBack = false;
							}
							else
							{
								Main.bSettingFullBack = true;
							}
						}
					}
					else if (hit.collider.gameObject.name == "Checkbox.2")
					{
						if (Input.GetMouseButtonUp(0))
						{
							if (Main.bSettingColors)
							{
								Main.bSettingColors = false;
							}
							else
							{
								Main.bSettingColors = true;
							}
						}
					}
					else if (hit.collider.gameObject.name == "Checkbox.3")
					{
						if (Input.GetMouseButtonUp(0))
						{
							if (Main.bSettingDark)
							{
								Main.bSettingDark = false;
							}
							else
							{
								Main.bSettingDark = true;
							}
						}
					}
					else if (hit.collider.gameObject.name == "Checkbox.4")
					{
						if (Input.GetMouseButtonUp(0))
						{
							if (Main.bSettingWinScreen)
							{
								Main.bSettingWinScreen = false;
							}
							else
							{
								Main.bSettingWinScreen = true;
							}
						}
					}
					else if (hit.collider.gameObject.name == "Checkbox.5")
					{
						if (Input.GetMouseButtonUp(0))
						{
							if (Main.bSettingMusic)
							{
								Main.bSettingMusic = false;
							}
							else
							{
								Main.bSettingMusic = true;
							}
						}
					}
					else if (hit.collider.gameObject.name == "Checkbox.6")
					{
						if (Input.GetMouseButtonUp(0))
						{
							if (Main.bSettingSound)
							{
								Main.bSettingSound = false;
							}
							else
							{
								Main.bSettingSound = true;
							}
						}
					}
					else if (hit.collider.gameObject.name == "Checkbox.7")
					{
						if (Input.GetMouseButtonUp(0))
						{
							if (Main.bSettingDebug)
							{
								Main.bSettingDebug = false;
							}
							else
							{
								Main.bSettingDebug = true;
							}
						}
					}				
				}
			}
			// Runs every frame the settings panel is visible, not only after a click: marks follow
			// the flags, each flag is written to PlayerPrefs as the string "true" or "false", and
			// music is started or stopped to match.
			if (acMenuSettings.Status()) 
			{
				if (Main.bSettingFullBack)
				{
					((ActiveControl)objSettingsCheckbox["1"]).Activate();
					PlayerPrefs.SetString("bSettingFullBack", "true");
				}
				else
				{
					((ActiveControl)objSettingsCheckbox["1"]).DeActivate();
					PlayerPrefs.SetString("bSettingFullBack", "false");
				}
				if (Main.bSettingColors)
				{
					((ActiveControl)objSettingsCheckbox["2"]).Activate();
					PlayerPrefs.SetString("bSettingColors", "true");
				}
				else
				{
					((ActiveControl)objSettingsCheckbox["2"]).DeActivate();
					PlayerPrefs.SetString("bSettingColors", "false");
				}
				if (Main.bSettingDark)
				{
					((ActiveControl)objSettingsCheckbox["3"]).Activate();
					PlayerPrefs.SetString("bSettingDark", "true");
				}
				else
				{
					((ActiveControl)objSettingsCheckbox["3"]).DeActivate();
					PlayerPrefs.SetString("bSettingDark", "false");
				}
				if (Main.bSettingWinScreen)
				{
					((ActiveControl)objSettingsCheckbox["4"]).Activate();
					PlayerPrefs.SetString("bSettingWinScreen", "true");
				}
				else
				{
					((ActiveControl)objSettingsCheckbox["4"]).DeActivate();
					PlayerPrefs.SetString("bSettingWinScreen", "false");
				}
				if (Main.bSettingMusic)
				{
					((ActiveControl)objSettingsCheckbox["5"]).Activate();
					PlayerPrefs.SetString("bSettingMusic", "true");
					// The isPlaying checks keep the track from restarting each frame while the
					// setting stays on.
					if (!Main.acMusicBackgroundAS.isPlaying)
					{
						Main.acMusicBackgroundAS.Play();
					}
				}
				else 
				{
					((ActiveControl)objSettingsCheckbox["5"]).DeActivate();
					PlayerPrefs.SetString("bSettingMusic", "false");
					if (Main.acMusicBackgroundAS.isPlaying)
					{
						Main.acMusicBackgroundAS.Stop();
					}
				}
				if (Main.bSettingSound)
				{
					((ActiveControl)objSettingsCheckbox["6"]).Activate();
					PlayerPrefs.SetString("bSettingSound", "true");
				}
				else
				{
					((ActiveControl)objSettingsCheckbox["6"]).DeActivate();
					PlayerPrefs.SetString("bSettingSound", "false");
				}
				if (Main.bSettingDebug)
				{
					((ActiveControl)objSettingsCheckbox["7"]).Activate();
					PlayerPrefs.SetString("bSettingDebug", "true");
				}
				else
				{
					((ActiveControl)objSettingsCheckbox["7"]).DeActivate();
					PlayerPrefs.SetString("bSettingDebug", "false");
				}
			}
		}

		/// <summary>
		/// Hides every cached back-button highlight; checkbox marks are not touched.
		/// </summary>
		private void UnHoverAll ()
		{
			foreach (DictionaryEntry entry in objLevelHover) 
			{
				((ActiveControl)entry.Value).DeActivate();
			}
		}

}
