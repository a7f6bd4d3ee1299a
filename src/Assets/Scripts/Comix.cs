/*
 * Runs two timed comic sequences by switching ActiveControl panels found under the Comix object,
 * all of which Start hides. After launch, thresholds on real time since startup show the first
 * start panel and backdrop at 3 s, swap to the second panel at 6 s, and clear everything at 9 s or
 * as soon as Main.SkipComix is set. Whenever Main.ShowEndComix is raised, LateUpdate instead steps
 * through three end panels, one every 3 real seconds. It then clears the flag and resets its
 * counters so the end sequence can run again.
 */
using UnityEngine;

public class Comix : MonoBehaviour
{
    ActiveControl acComixBlackBack, acComixStart1, acComixStart2, acComixEnd1, acComixEnd2, acComixEnd3, acSceneMain;
    /// <summary>
    /// Latches for the start sequence. Once bSkipped3 is set, the start panels are never touched
    /// again.
    /// </summary>
    bool bSkipped1 = false, bSkipped2 = false, bSkipped3 = false;
    /// <summary>
    /// Real time at which the next end frame may show. Its starting value of 0 lets the first check
    /// pass at once.
    /// </summary>
    float fEndStartTime = 0;
    /// <summary>
    /// End-sequence step: 1 to 3 each show a panel, and 4 hides everything and resets.
    /// </summary>
    int iFrame = 0;

	// Use this for initialization
	void Start ()
    {
        acComixBlackBack = GameObject.Find("Comix/BlackBack").GetComponent<ActiveControl>();
        acComixBlackBack.DeActivate();
        
        acComixStart1 = GameObject.Find("Comix/ComixStart1").GetComponent<ActiveControl>();
        acComixStart1.DeActivate();
        acComixStart2 = GameObject.Find("Comix/ComixStart2").GetComponent<ActiveControl>();
        acComixStart2.DeActivate();

        acComixEnd1 = GameObject.Find("Comix/ComixEnd1").GetComponent<ActiveControl>();
        acComixEnd1.DeActivate();
        acComixEnd2 = GameObject.Find("Comix/ComixEnd2").GetComponent<ActiveControl>();
        acComixEnd2.DeActivate();
        acComixEnd3 = GameObject.Find("Comix/ComixEnd3").GetComponent<ActiveControl>();
        acComixEnd3.DeActivate();
	}

    void LateUpdate()
    {

        // end comix
        if (Main.ShowEndComix)
        {
            // realtimeSinceStartup ignores Time.timeScale, so the panels keep advancing even while
            // game time is scaled or paused.
            if (fEndStartTime < Time.realtimeSinceStartup)
            {
                fEndStartTime = Time.realtimeSinceStartup + 3;
                iFrame++;
                if (iFrame == 1)
                {
                    LoadVars.AudioWind.Pause();
                    // Only the first frame moves the backdrop and the three end panels to x =
                    // Main.fComingSoonX, keeping their y and z; later frames reuse that placement.
                    acComixBlackBack.transform.position = new Vector3(Main.fComingSoonX, acComixBlackBack.transform.position.y, acComixBlackBack.transform.position.z);
                    acComixEnd1.transform.position = new Vector3(Main.fComingSoonX, acComixEnd1.transform.position.y, acComixEnd1.transform.position.z);
                    acComixEnd2.transform.position = new Vector3(Main.fComingSoonX, acComixEnd2.transform.position.y, acComixEnd2.transform.position.z);
                    acComixEnd3.transform.position = new Vector3(Main.fComingSoonX, acComixEnd3.transform.position.y, acComixEnd3.transform.position.z);
                    acComixBlackBack.Activate();
                    acComixEnd1.Activate();
                }
                else if (iFrame == 2)
                {
                    acComixEnd1.DeActivate();
                    acComixEnd2.Activate();
                }
                else if (iFrame == 3)
                {
                    acComixEnd2.DeActivate();
                    acComixEnd3.Activate();
                }
                else if (iFrame == 4)
                {
                    acComixEnd3.DeActivate();
                    acComixBlackBack.DeActivate();
                    Main.ShowEndComix = false;
                    fEndStartTime = 0;
                    iFrame = 0;
                }
            }
        }

        else if (!bSkipped3)
        {
            // Branches are tested from the latest threshold down, and each fires at most once
            // because of its latch. For example, if the first check happens at 7 s, the 6 s branch
            // shows ComixStart2 straight away.
            if (Main.SkipComix || Time.realtimeSinceStartup >= 9)
            {
                acComixBlackBack.DeActivate();
                acComixStart2.DeActivate();
                acComixStart1.DeActivate();
                bSkipped3 = true;
            }
            else if (!bSkipped2 && Time.realtimeSinceStartup >= 6)
            {
                acComixStart1.DeActivate();
                acComixStart2.Activate();
                bSkipped2 = true;
            }
            else if (!bSkipped1 && Time.realtimeSinceStartup >= 3)
            {
                acComixStart1.Activate();
                acComixBlackBack.Activate();
                bSkipped1 = true;
            }
        }
    }
}
