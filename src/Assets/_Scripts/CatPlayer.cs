/*
 * Drives the player cat: a mouse drag from press to release sets its launch velocity, and each
 * frame it picks which state child (stand, aim, fly, water, die) is shown, blinks the eyes, and
 * eases the colour and dark overlays toward targets that rise with each collected score. Update
 * first checks for a win (LoadVars.intScoreLvl at 0) or a loss (outside the scene borders, or
 * gameFail set by a hazard trigger). Either case hands off to LoadVars.StateControl after five
 * seconds. Trigger and collision callbacks set the water, sand and wind flags that Update reads to
 * damp the drag, and they apply those zones' forces.
 */
using UnityEngine;
using System.Collections;

public class CatPlayer : MonoBehaviour {
	/// <summary>
	/// Found by the "Vector" tag in Start; Update passes it the scaled drag each frame the button
	/// is held and deactivates it on release.
	/// </summary>
	public Vector ObjectVector;
	private bool bSettingLayerColor = true;
	private bool bSettingLayerDark = true;
	private bool bSettingHardBack = true;
	private Vector3 vVelocity = new Vector3(0, 0, 0);
	/// <summary>
	/// Turns drag distance into velocity: a 40-unit drag gives 20 units per second.
	/// </summary>
	private float velocityScale = 0.5f;

	private ActiveControl objStateFly;
	private ActiveControl objStateStand;
	private ActiveControl objStateWater;
	private ActiveControl objStateAim;
	private ActiveControl objStateStandEyesClose;
	private ActiveControl objStateStandEyesOpen1;
	private ActiveControl objStateStandEyesOpen2;
	GameObject objStateAimPupil;
	private ActiveControl objStateDie;
	private ActiveControl objStateStandEyesOpen3;

	/// <summary>
	/// Counts launches faster than 10 units per second; fewer launches earn more stars in the win
	/// branch of Update.
	/// </summary>
	public int iRateActionCount = 0;
	public int iRateActionStars = 0;
	/// <summary>
	/// Speed for the win and die animations, raised by 3 each frame they run; because it is an int,
	/// iAngWinSpd/10 truncates, so 33/10 gives a rise of 3 units per second.
	/// </summary>
	int iAngWinSpd = 33;

	/// <summary>
	/// The ColorizeColorAlpha and ColorizeDarkSize fields hold the step added per score, and the
	/// to- fields hold the targets that Update eases toward.
	/// </summary>
	private float ColorizeColorAlpha;
	private float toColorizeColorAlpha;
	private GameObject ColorizeColorObj;
	private float ColorizeDarkSize;
	private float toColorizeDarkSize;
	private GameObject ColorizeDarkObj;
	private int ColorizeScoreCount;

	/// <summary>
	/// Caches each state child by scene path, so every named object must exist or GetComponent is
	/// called on null; the cat starts standing, showing the first open-eyes sprite.
	/// </summary>
	void Start() {
		bSettingHardBack	= Main.bSettingFullBack;
		bSettingLayerColor	= Main.bSettingColors;
		bSettingLayerDark	= Main.bSettingDark;
		objStateAimPupil	= GameObject.Find("StateAim/Pupil");
		
		objStateFly			= GameObject.Find("StateFly").GetComponent<ActiveControl>();
		objStateStand		= GameObject.Find("StateStand").GetComponent<ActiveControl>();
		objStateWater		= GameObject.Find("StateWater").GetComponent<ActiveControl>();
		objStateAim			= GameObject.Find("StateAim").GetComponent<ActiveControl>();
		objStateStand.Activate();
		objStateFly.DeActivate();
		objStateWater.DeActivate();
		objStateAim.DeActivate();

		objStateDie = GameObject.Find("StateDie").GetComponent<ActiveControl>();
		objStateDie.DeActivate();

		objStateStandEyesClose		= GameObject.Find("StateStand/eyes-close").GetComponent<ActiveControl>();
		objStateStandEyesOpen1		= GameObject.Find("StateStand/eyes-open-1").GetComponent<ActiveControl>();
		objStateStandEyesOpen2		= GameObject.Find("StateStand/eyes-open-2").GetComponent<ActiveControl>();
		objStateStandEyesOpen3		= GameObject.Find("StateStand/eyes-open-3").GetComponent<ActiveControl>();
		objStateStandEyesClose.DeActivate();
		objStateStandEyesOpen1.Activate();
		objStateStandEyesOpen2.DeActivate();
		objStateStandEyesOpen3.DeActivate();
		
		// With the full background, layers 1 to 3 stay and layer 4 is hidden; otherwise only layer
		// 4 stays.
		if(bSettingHardBack) {
			ActiveControl BG4Control = GameObject.Find("16:9/4").GetComponent<ActiveControl>();
			BG4Control.DeActivate();
		} else {
			ActiveControl BG1Control = GameObject.Find("16:9/1").GetComponent<ActiveControl>();
			ActiveControl BG2Control = GameObject.Find("16:9/2").GetComponent<ActiveControl>();
			ActiveControl BG3Control = GameObject.Find("16:9/3").GetComponent<ActiveControl>();
			BG1Control.DeActivate();
			BG2Control.DeActivate();
			BG3Control.DeActivate();
		}
		
		// The number of scores present at start sets the step sizes, so collecting all of them
		// brings both overlays to their end values.
		ColorizeScoreCount =  GameObject.FindGameObjectsWithTag("Score").Length;
		if(bSettingLayerColor) {
			ColorizeColorObj			= GameObject.Find("Colors");
			toColorizeColorAlpha		= 0.2f;
			ColorizeColorObj.renderer.material.color = new Color(1,1,1,toColorizeColorAlpha);
			// Alpha starts at 0.2 and each score adds 0.8/N, so with N = 4 it climbs 0.4, 0.6,
			// 0.8, 1.0.
			ColorizeColorAlpha			= 0.8f/ColorizeScoreCount;
		} else {
			ActiveControl ColorizeColor = GameObject.Find("Colors").GetComponent<ActiveControl>();
			ColorizeColor.DeActivate();
		}
		
		if(bSettingLayerDark) {
			ColorizeDarkObj		= GameObject.Find("Player/Dark");
			toColorizeDarkSize	= ColorizeDarkObj.transform.localScale.x;
			// The dark target starts at the current x scale, and each score adds half of that
			// scale divided by N, so a scale of 1000 with 4 scores grows by 125 per score and ends
			// at 1500.
			ColorizeDarkSize	= (ColorizeDarkObj.transform.localScale.x/2)/ColorizeScoreCount;
		} else {
			ActiveControl ColorizeColor = GameObject.Find("Player/Dark").GetComponent<ActiveControl>();
			ColorizeColor.DeActivate();
		}
		
		
		ObjectVector = GameObject.FindGameObjectWithTag("Vector").GetComponent<Vector>();
		// Wind sound stays paused until the cat is inside a wind zone.
		LoadVars.AudioWind.Pause();
	}
	
	private bool gameFail		= false;

	/// <summary>
	/// Shows the fly pose, waits five seconds of scaled time, then reports the star rating; Update
	/// starts it only once, guarded by bWinStarted.
	/// </summary>
	private IEnumerator StartWin() {
		objStateStand.DeActivate();
		objStateWater.DeActivate();
		objStateAim.DeActivate();
		objStateDie.DeActivate();
		objStateFly.Activate();
		yield return new WaitForSeconds(5);
		LoadVars.StateControl.WinStart(iRateActionStars);
	}
	
	/// <summary>
	/// Started once through bLoseStarted; the five-second wait lets the fall or drift play before
	/// LoseStart.
	/// </summary>
	private IEnumerator StartLose() {
		yield return new WaitForSeconds(5);
		LoadVars.StateControl.LoseStart();
	}

	private bool bWinStarted = false;
	private bool bLoseStarted = false;
	private float lastEyesTime = 0;
	
	void Update() {
		
		// All scores are collected. The rating is recomputed every frame while the cat spins
		// upward, so WinStart receives the value current when the wait ends. A count at or under
		// the table's 3-star limit gives 3 stars, at or under the 2-star limit gives 2, and
		// anything else gives 1.
		if(LoadVars.intScoreLvl==0) {
			if(iRateActionCount<=Main.a3SettingLevelStars[Main.thisLocations, Main.thisLevel, 3]) {
				iRateActionStars = 3;
			} else if(iRateActionCount<=Main.a3SettingLevelStars[Main.thisLocations, Main.thisLevel, 2]) {
				iRateActionStars = 2;
			} else {
				iRateActionStars = 1;
			}

			// Removing the collider and making the body kinematic keeps physics and triggers from
			// moving the cat during the scripted rise.
			Destroy(collider);
			rigidbody.isKinematic = true;
			transform.position += new Vector3(0, (iAngWinSpd/10)*Time.deltaTime, 0);
			transform.Rotate(new Vector3(0, 0, iAngWinSpd*Time.deltaTime));
			iAngWinSpd+= 3;
			if(!bWinStarted) {
				StartCoroutine(StartWin());
				bWinStarted = true;
			}
			return;
		} else if (transform.position.x <= LoadVars.sceneBorderLeft || transform.position.x >= LoadVars.sceneBorderRight || transform.position.y >= LoadVars.sceneBorderTop || transform.position.y <= LoadVars.sceneBorderBottom || gameFail) {
			
			Destroy(collider);
			
			// Death by hazard shows the die pose and makes the cat sink and spin at a fifth of the
			// win rate; leaving the border only switches gravity off and eases the velocity toward
			// zero.
			if(gameFail) {
				objStateStand.DeActivate();
				objStateFly.DeActivate();
				objStateWater.DeActivate();
				objStateAim.DeActivate();
				objStateDie.Activate();
				
				rigidbody.isKinematic = true;
				transform.position -= new Vector3(0, (iAngWinSpd/10)*Time.deltaTime, 0);
				transform.Rotate(new Vector3(0, 0, (iAngWinSpd/5)*Time.deltaTime));
				iAngWinSpd+= 3;
			} else {
				rigidbody.useGravity = false;
				rigidbody.velocity = Vector3.Lerp(rigidbody.velocity, Vector3.zero, Time.deltaTime);
			}
			
			if(!bLoseStarted) {
				StartCoroutine(StartLose());
				bLoseStarted = true;
			}
			return;
		}
		
		// Any non-empty game state skips the rest of the frame, including the overlays, the eyes
		// and the input.
		if (LoadVars.GameState != "")
			return;
			
		if(bSettingLayerColor) {
			// A lerp by deltaTime closes a fraction of the remaining gap each frame, so the
			// full-alpha flash on a score fades back to the target.
			if(ColorizeColorObj.renderer.material.color.a != toColorizeColorAlpha) {
				ColorizeColorObj.renderer.material.color = new Color(1,1,1,Mathf.Lerp(ColorizeColorObj.renderer.material.color.a, toColorizeColorAlpha, Time.deltaTime));
			}
		}
		if(bSettingLayerDark) {
			if(ColorizeDarkObj.transform.localScale.x != toColorizeDarkSize) {
				ColorizeDarkObj.transform.localScale = Vector3.Lerp(ColorizeDarkObj.transform.localScale, new Vector3(toColorizeDarkSize, toColorizeDarkSize, ColorizeDarkObj.transform.localScale.z), Time.deltaTime);
				
			}
		}
		
		// Integer Random.Range excludes the maximum, so iEyesDraw is 1 to 4. The three open
		// variants hold for 1 to 3 seconds, and the closed one (4) overrides that with 0.25
		// seconds, which gives a blink.
		if(Time.realtimeSinceStartup > lastEyesTime) {
			int iEyesDraw = Random.Range(1, 5);
			lastEyesTime = Time.realtimeSinceStartup+Random.Range(1.0f, 3.0f);
			if(iEyesDraw == 1) {
				objStateStandEyesClose.DeActivate();
				objStateStandEyesOpen1.Activate();
				objStateStandEyesOpen2.DeActivate();
				objStateStandEyesOpen3.DeActivate();
			} else if(iEyesDraw == 2) {
				objStateStandEyesClose.DeActivate();
				objStateStandEyesOpen1.DeActivate();
				objStateStandEyesOpen2.Activate();
				objStateStandEyesOpen3.DeActivate();
			} else if(iEyesDraw == 3) {
				objStateStandEyesClose.DeActivate();
				objStateStandEyesOpen1.DeActivate();
				objStateStandEyesOpen2.DeActivate();
				objStateStandEyesOpen3.Activate();
			} else if(iEyesDraw == 4) {
				objStateStandEyesClose.Activate();
				objStateStandEyesOpen1.DeActivate();
				objStateStandEyesOpen2.DeActivate();
				objStateStandEyesOpen3.DeActivate();
				lastEyesTime = Time.realtimeSinceStartup + 0.25f;
			}
		}

		// The cat counts as standing when a downward ray of length 11 hits a Ground-tagged
		// collider; with no ground below, the fly pose is shown.
		if(!inWater) {
			RaycastHit hit;
			if(Physics.Raycast(transform.position, new Vector3(0, -1, 0), out hit, 11) && hit.collider.gameObject.tag == "Ground") {
				if(Input.GetMouseButton(0)) {
					if(!objStateAim.Status()) {
						// vTmp is assigned only further down, so this check sees the previous
						// frame's drag; a drag longer than 10 units switches to the aim pose.
						if(vTmp.magnitude > 10) {
							transform.rotation = Quaternion.Euler(0, 0, 0);
							objStateStand.DeActivate();
							objStateFly.DeActivate();
							objStateWater.DeActivate();
							objStateAim.Activate();
						}
					}
				} else {
					if(!objStateStand.Status()) {
						transform.rotation = Quaternion.Euler(0, 0, 0);
						objStateStand.Activate();
						objStateFly.DeActivate();
						objStateWater.DeActivate();
						objStateAim.DeActivate();
					}
				}
			} else {
				if(!objStateFly.Status()) {
					objStateFly.Activate();
					objStateStand.DeActivate();
					objStateWater.DeActivate();
					objStateAim.DeActivate();
				}
			}
		} else {
			transform.rotation = Quaternion.Euler(0, 0, 0);
		}

		// vStart is captured on press. vTmp is vStart minus the current mouse position, which
		// points opposite to the drag and is the launch direction.
		if(Input.GetMouseButtonDown(0)) {
			vStart	= CameraMain.MousePosition;
		}
		
		if(Input.GetMouseButton(0)) {
			vResult	= CameraMain.MousePosition;
			vResult.z = 0;
			vTmp = vStart-vResult;
			// The 1-unit dead zone keeps tiny drags from flipping the cat's facing.
			if(vTmp.x < -1) {
				transform.localScale = new Vector3(-Mathf.Abs(transform.localScale.x), transform.localScale.y, transform.localScale.z);
			} else if(vTmp.x > 1) {
				transform.localScale = new Vector3(Mathf.Abs(transform.localScale.x), transform.localScale.y, transform.localScale.z);
			}
			
			// The arguments are swapped relative to the usual Atan2(y, x), so the angle is
			// measured from the +y axis; the 1.6 offset and the sign flip for rightward drags are
			// applied before conversion to degrees.
			float anglePupil = Mathf.Atan2 (vTmp.x, vTmp.y); // Vector2(x,y) Угол между точками
			
			if(vTmp.x<0) {
				anglePupil += 1.6f;
			} else {
				anglePupil -= 1.6f;
				anglePupil = anglePupil * -1;
			}
			anglePupil = Mathf.Rad2Deg*anglePupil;
			
			objStateAimPupil.transform.rotation = Quaternion.Euler(0,0,anglePupil);

			
			
			// Water halves and sand thirds the preview, matching the damping applied on release.
			if(inWater) vTmp /= 2;
			if(inSand) vTmp /= 3;
			
			// Inside a horizontal wind, a drag whose scaled y is under 20 is zeroed, and a
			// vertical wind applies the same rule to x; a scaled y of 15 shows no path.
			if(inWindX) {
				if((vTmp.y*velocityScale < 20)) {
					vTmp = Vector3.zero;
				}
			}

			if(inWindY) {
				if(vTmp.x*velocityScale < 20) {
					vTmp = Vector3.zero;
				}
			}
			
			ObjectVector.Path(transform.position, vTmp*velocityScale);
		}
		
		// Release recomputes the velocity from vStart and the release position rather than from
		// vTmp, so the wind zeroing above changes only the preview. A drag of (-40, 30) gives a
		// velocity of (20, -15).
		if(Input.GetMouseButtonUp(0)) {
			ObjectVector.DeActivate();
			vResult = CameraMain.MousePosition;
			
			vVelocity.x = (vStart.x-vResult.x)*velocityScale;
            vVelocity.y = (vStart.y-vResult.y)*velocityScale;
			// The spin follows the horizontal launch direction; OnTriggerExit reuses vVelocity.x
			// to restore it after water or sand.
			if(vVelocity.x>0) {
				rigidbody.angularVelocity = new Vector3(0, 0, 0.25f);
			} else {
				rigidbody.angularVelocity = new Vector3(0, 0, -0.25f);
			}
			
			if(inWater) vVelocity = vVelocity / 2;
			if(inSand) vVelocity = vVelocity / 3;

			rigidbody.velocity = vVelocity;
			// Since the velocity is half the drag, only drags longer than 20 units count toward
			// the rating.
			if(vVelocity.magnitude > 10) iRateActionCount++;
			
		}

	
	}

	
	/// <summary>
	/// Holds the earliest time the bump sound may replay; randAudio holds the score sound chosen
	/// last.
	/// </summary>
	private float lastAudioBump		= 0;
	private int randAudio;
	void OnCollisionEnter(Collision collision) {
		if(Main.bSettingSound) {
			if(Time.realtimeSinceStartup > lastAudioBump) {
				// Volume is impact speed over 20, clamped to 0.1 to 1, so a speed of 10 gives 0.5;
				// replays are blocked for 0.25 seconds.
				float volume = rigidbody.velocity.magnitude/20;
				
				if(volume>1) {
					volume = 1;
				} else if(volume<0.1f) {
					volume = 0.1f;
				}
				LoadVars.AudioBump.volume = volume;
				LoadVars.AudioBump.Play();
				lastAudioBump = Time.realtimeSinceStartup + 0.25f;
			}
		}
		// Landing from above on a Ground collider that has a rigidbody stops the cat and parents
		// it to that body, so it rides along; OnCollisionExit removes the parent.
		if((collision.collider.tag == "Ground") && collision.collider.rigidbody) {
			
			if(collision.collider.transform.position.y < transform.position.y) {
				rigidbody.velocity = Vector3.zero;
				transform.parent = collision.collider.transform;
			}
		}

	}
	
	void OnCollisionExit(Collision collision) {
		
		if((collision.collider.tag == "Ground") && collision.collider.rigidbody) {
			transform.parent = null;
		}
	}

	void OnTriggerEnter(Collider other) {
		if(other.tag == "DestructionPlatform") {//Destruction platform
			other.SendMessage("DestroyRack");
		}
		
		if(other.tag == "Frog") {
			other.SendMessage("Crack");
		}
		
		// A score instantly shrinks the dark overlay by 250 while raising its target, and flashes
		// the colour layer to full alpha; both then ease toward the new target. Decrementing
		// intScoreLvl is what eventually triggers the win branch.
		if(other.tag == "Score") {
			if(bSettingLayerDark) {
				toColorizeDarkSize			+= ColorizeDarkSize;
				ColorizeDarkObj.transform.localScale = new Vector3(ColorizeDarkObj.transform.localScale.x - 250,ColorizeDarkObj.transform.localScale.y - 250,ColorizeDarkObj.transform.localScale.z);
			}
			
			if(bSettingLayerColor) {
				toColorizeColorAlpha		+= ColorizeColorAlpha;
				ColorizeColorObj.renderer.material.color = new Color(1,1,1,1);
			}
			other.SendMessage("DestroyScore", other);

			LoadVars.intScoreLvl--;
			
			if(Main.bSettingSound) {
				// Range(1, 5) picks one of the four score sounds with equal chance.
				randAudio = Random.Range(1, 5);
				if(randAudio==1) {
					LoadVars.AudioScore1.Play();
				} else if (randAudio==2) {
					LoadVars.AudioScore2.Play();
				} else if (randAudio==3) {
					LoadVars.AudioScore3.Play();
				} else if (randAudio==4) {
					LoadVars.AudioScore4.Play();
				}
			}
		}
		
		// gameFail is only ever set to true here and in OnTriggerStay, so once it is set Update
		// stays in the lose branch.
		if(other.tag == "Spike" || other.tag == "Spider" || other.tag == "Hedgehog") {
			gameFail = true;
		}
		
		// Entering sand stops the cat's motion and spin at once.
		if(other.tag == "Sand") {
			rigidbody.angularVelocity = new Vector3(0, 0, 0);
			rigidbody.velocity = new Vector3(0, 0, 0);
		}

	}
	
	/// <summary>
	/// Runs every physics step while the cat overlaps a zone, so the forces below are scaled by
	/// deltaTime.
	/// </summary>
	void OnTriggerStay(Collider other) {
		if(other.tag == "Water") {
			objStateStand.DeActivate();
			objStateFly.DeActivate();
			objStateWater.Activate();
			inWater = true;
			rigidbody.angularVelocity = new Vector3(0, 0, 0);
			// Buoyancy adds 9 units per second squared with spin removed, and z is forced to 0 to
			// keep the motion in the plane.
			rigidbody.velocity = new Vector3(rigidbody.velocity.x, rigidbody.velocity.y  + 9.0f*Time.deltaTime, 0);
		}
		

		if(other.tag == "Sand") {
			inSand = true;
			// Sand cancels gravity and spin, so the cat hangs in place until it is launched out.
			rigidbody.useGravity = false;
			rigidbody.angularVelocity = new Vector3(0, 0, 0);
			rigidbody.velocity = new Vector3(rigidbody.velocity.x, rigidbody.velocity.y, 0);
		}

		if(other.tag == "Spike") {
			gameFail = true;
		}

		if(other.tag == "Wind") {
			if(Main.bSettingSound) {
				if(!LoadVars.AudioWind.isPlaying) LoadVars.AudioWind.Play();
			}
			
			// A vertical wind adds 20 units per second squared along y. Sideways speed under 20 is
			// replaced by 0.5 toward the zone's centre x, which pulls the cat in; faster sideways
			// motion decays by 1 each step, so 25 becomes 24.
			if(other.name == "WindToTop") {
				inWindY = true;

				float vt = 0;
				if(Mathf.Abs(rigidbody.velocity.x) < 20) {
					if(transform.position.x < other.transform.position.x) {
						vt = 0.5f;
					} else if(transform.position.x > other.transform.position.x) {
						vt = -0.5f;
					}
				} else {
					if(rigidbody.velocity.x > 0) {
						vt = rigidbody.velocity.x - 1;
					} else {
						vt = rigidbody.velocity.x + 1;
					}

				}
				rigidbody.velocity = new Vector3(vt, rigidbody.velocity.y + 20.0f*Time.deltaTime, 0);
			}
			
			if(other.name == "WindToBottom") {
				inWindY = true;

				float vt = 0;
				if(Mathf.Abs(rigidbody.velocity.x) < 20) {
					if(transform.position.x < other.transform.position.x) {
						vt = 0.5f;
					} else if(transform.position.x > other.transform.position.x) {
						vt = -0.5f;
					}
				} else {
					if(rigidbody.velocity.x > 0) {
						vt = rigidbody.velocity.x - 1;
					} else {
						vt = rigidbody.velocity.x + 1;
					}

				}
				
				rigidbody.velocity = new Vector3(vt, rigidbody.velocity.y - 20.0f*Time.deltaTime, 0);
			}

			// Horizontal winds mirror the vertical ones with the axes swapped.
			if(other.name == "WindToRight") {
				inWindX = true;

				float vt = 0;
				if(Mathf.Abs(rigidbody.velocity.y) < 20) {
					if(transform.position.y < other.transform.position.y) {
						vt = 0.5f;
					} else if(transform.position.y > other.transform.position.y) {
						vt = -0.5f;
					}
				} else {
					if(rigidbody.velocity.y > 0) {
						vt = rigidbody.velocity.y - 1;
					} else {
						vt = rigidbody.velocity.y + 1;
					}

				}
				
				rigidbody.velocity = new Vector3(rigidbody.velocity.x + 20.0f*Time.deltaTime, vt, 0);
			}

			if(other.name == "WindToLeft") {
				inWindX = true;

				float vt = 0;
				if(Mathf.Abs(rigidbody.velocity.y) < 20) {
					if(transform.position.y < other.transform.position.y) {
						vt = 0.5f;
					} else if(transform.position.y > other.transform.position.y) {
						vt = -0.5f;
					}
				} else {
					if(rigidbody.velocity.y > 0) {
						vt = rigidbody.velocity.y - 1;
					} else {
						vt = rigidbody.velocity.y + 1;
					}

				}
				
				rigidbody.velocity = new Vector3(rigidbody.velocity.x - 20.0f*Time.deltaTime, vt, 0);
			}
		}

	}


	/// <summary>
	/// Leaving any wind zone clears both wind flags and pauses the wind sound.
	/// </summary>
	void OnTriggerExit(Collider other) {
		if(other.tag == "Wind") {
			inWindX = false;
			inWindY = false;
			LoadVars.AudioWind.Pause();
		}
		// Water and sand remove spin, so leaving them restores a spin matching the direction of
		// the last launch.
		if(other.tag == "Water") {
			inWater = false;
			if(vVelocity.x > 0) {
				rigidbody.angularVelocity = new Vector3(0, 0, 0.25f);
			} else {
				rigidbody.angularVelocity = new Vector3(0, 0, -0.25f);
			}
			
		}
		if(other.tag == "Sand") {
			inSand = false;
			rigidbody.useGravity = true;
			if(vVelocity.x > 0) {
				rigidbody.angularVelocity = new Vector3(0, 0, 0.25f);
			} else {
				rigidbody.angularVelocity = new Vector3(0, 0, -0.25f);
			}
			
		}
	}

	
	/// <summary>
	/// The zone flags are set by the trigger callbacks and read by Update to damp or gate the drag;
	/// vStart, vResult and vTmp carry the drag between the press, hold and release branches.
	/// </summary>
	private bool inWater = false;
	private bool inSand = false;
	private bool inWindX = false;
	private bool inWindY = false;
	private Vector3 vStart;
	private Vector3 vResult;
	private Vector3 vTmp;
}
