/*
 * Handles the end of a level: other scripts raise the static lfail or lec flags, and Update,
 * polling each frame, runs the failure or clear path once and lowers the flag. Both paths report
 * achievement progress through OnFcl and show a panel; failure also spends one of the level's
 * attempts stored in PlayerPrefs and pauses the game. Counts of levels cleared on the first,
 * second and third try, and of levels cleared net of skipped ones, are kept in PlayerPrefs and
 * sent to leaderboards through Unity's Social API. Achievement rewards reach malltbuttons through
 * the r, b and sg flags.
 */
using UnityEngine;

public class levfail : MonoBehaviour {
    public static bool lec = false;
    public  GameObject lf;
	public GameObject  lc;
    public  GameObject rew;
	/// <summary>
	/// Counts of levels cleared on the first, second and third try, loaded from keys lfir, lse and
	/// lth in Start.
	/// </summary>
	public static int lfirst;
	public static int lsec;
	public static int lthr;
	public   UnityEngine.UI.Text rt;
    public static bool lfail=false;
    /// <summary>
    /// Set to 1 in OnFcl's callbacks for a red, blue or small green mallet; malltbuttons.Awake
    /// gives the item and resets the flag to 0.
    /// </summary>
    public static int r;
    public static int b;
    public static int p;
    public static int sg;
    public static int sp;

    // Use this for initialization
    void Start () {
		// Missing keys read as 0, so a new player reports zeros.
		lfirst = PlayerPrefs.GetInt ("lfir", 0);
		lsec = PlayerPrefs.GetInt ("lse", 0);
		lthr = PlayerPrefs.GetInt ("lth", 0);
		Social.ReportScore (lfirst, "LEADERBOARD_FIRST_TRY_ID", (bool success) => {
		});
		Social.ReportScore (lsec, "LEADERBOARD_SECOND_TRY_ID", (bool success) => {
		});
		Social.ReportScore (lthr, "LEADERBOARD_THIRD_TRY_ID", (bool success) => {
		});
		// Levels cleared is the best level reached (lclr) minus levels skipped (ncl); for example
		// lclr 12 and ncl 2 reports 10.
		Social.ReportScore (PlayerPrefs.GetInt ("lclr", 0) - PlayerPrefs.GetInt ("ncl", 0), "LEADERBOARD_LEVELS_CLEARED_ID", (bool success) => {
		});
	}
	
	// Update is called once per frame
	void Update () {
		if (lfail==true) {
			OnFcl ();
			// Attempts are stored under "atm" plus pins.lord and read as 3 when absent, so the
			// first failure stores 2 and later ones keep going down past 0.
			PlayerPrefs.SetInt ("atm" + pins.lord, PlayerPrefs.GetInt ("atm" + pins.lord, 3) - 1);
			lfail = false;
			lf.SetActive (true);
			// timeScale 0 pauses the game; malltbuttons handlers refuse to swap mallets while it
			// is 0.
			Time.timeScale = 0;
			GameObject.Find ("greenpaddle").transform.DetachChildren ();
			// Recording buttons are removed when Everyplay cannot record on this device or
			// endirec.recenabled is 0.
			if (Everyplay.IsRecordingSupported () == false || endirec.recenabled == 0) {
				
				Destroy (GameObject.Find ("share"));
				Destroy (GameObject.Find ("view"));
				Destroy (GameObject.Find ("lleft"));
				Destroy (GameObject.Find ("lright"));
				Destroy (GameObject.Find ("replay"));
			}
		}

		if (lec == true) {
			OnFcl ();
			ap.k = 1;
			// The clear path reads the attempt key of pins.lord - 1. Each branch writes the value
			// the next test accepts, so the checks cascade: a stored 3 (or a missing key) raises
			// all three counters, 2 raises the second and third, 1 only the third, and 0 or below
			// none; once any fire, the key holds 0.
			if (PlayerPrefs.GetInt ("atm" + (pins.lord - 1), 3) == 3) {

				lfirst++;
				PlayerPrefs.SetInt ("lfir", lfirst);
				PlayerPrefs.SetInt ("atm" + (pins.lord - 1), 2);
				Social.ReportScore (lfirst, "LEADERBOARD_FIRST_TRY_ID", (bool success) => {
				});
			}
			if (PlayerPrefs.GetInt ("atm" + (pins.lord - 1), 2) >= 2) {
				lsec++;
				PlayerPrefs.SetInt ("lse", lsec);
				PlayerPrefs.SetInt ("atm" + (pins.lord - 1), 1);
				Social.ReportScore (lsec, "LEADERBOARD_SECOND_TRY_ID", (bool success) => {
				});
			}
			if (PlayerPrefs.GetInt ("atm" + (pins.lord - 1), 1) >= 1) {
				lthr++;
				PlayerPrefs.SetInt ("lth", lthr);
				PlayerPrefs.SetInt ("atm" + (pins.lord - 1), 0);	
				Social.ReportScore (lthr, "LEADERBOARD_THIRD_TRY_ID", (bool success) => {
				});
			}
			lec = false;
			lc.SetActive (true);

			// An nc flag of 1 marks a level skipped through lfshift.nexlev; clearing it removes
			// the mark and takes one off the ncl skip count, so the level counts as cleared.
			if (PlayerPrefs.GetInt ("nc" + (pins.lord - 1), 0) == 1) {
				PlayerPrefs.SetInt ("nc" + (pins.lord - 1), 0);
				PlayerPrefs.SetInt ("ncl", PlayerPrefs.GetInt ("ncl", 0) - 1);
			}
			if (Everyplay.IsRecordingSupported () == false || endirec.recenabled == 0) {
				Destroy (GameObject.Find ("share"));
				Destroy (GameObject.Find ("view"));
				Destroy (GameObject.Find ("lleft"));
				Destroy (GameObject.Find ("lright"));
				Destroy (GameObject.Find ("replay"));
			}
		
			Social.ReportScore (PlayerPrefs.GetInt ("lclr", 0) - PlayerPrefs.GetInt ("ncl", 0), "LEADERBOARD_LEVELS_CLEARED_ID", (bool success) => {
			});
		}
	

	}
    /// <summary>
    /// Reports 100 percent progress for each achievement whose counter in achivement (bb, rb, ob,
    /// pb) has reached its threshold, on every call, not only on first reaching it.
    /// </summary>
    void OnFcl()
    {
		if (achivement.bb >= 10)
        {
            // Threshold-10 achievements carry no reward; higher thresholds grant a mallet in their
            // callbacks.
            Social.ReportProgress("ACHIEVEMENT_BB10_ID", 100, (bool success) =>
            {
            });
        }
        if (achivement.rb >= 10)
        {
            Social.ReportProgress("ACHIEVEMENT_RB10_ID", 100, (bool success) =>
            {
            });
        }
        if(achivement.rb>=50)
        {
            Social.ReportProgress("ACHIEVEMENT_RB50_ID", 100, (bool success) =>
            {
                // A reward is granted only when the report succeeds and its PlayerPrefs key (here
                // rb50) is still 0; setting the key to 1 makes each reward one-time.
                if (success && PlayerPrefs.GetInt("rb50", 0) == 0)
                {
                    // rew is the reward panel and rt its message; a later reward in the same call
                    // overwrites the message.
                    rew.SetActive(true);
                    rt.text = "You have been rewarded with one Small Green Mallet for unlocking an achievement. Unlock more to earn more rewards.";
                    sg = 1;
                    PlayerPrefs.SetInt("rb50", 1);
                }
            });
        }
        if (achivement.bb >= 50)
        {
            Social.ReportProgress("ACHIEVEMENT_BB50_ID", 100, (bool success) =>
            {
                if (success && PlayerPrefs.GetInt("bb50", 0) == 0)
                {
                    rew.SetActive(true);
                    rt.text = "You have been rewarded with one Small Green Mallet for unlocking an achievement. Unlock more to earn more rewards.";
                    sg = 1;
                    PlayerPrefs.SetInt("bb50", 1);
                }
            });
        }
        // Rewards: rb50, bb50, ob25 and pb50 give a small green mallet; rb100, bb200, ob50 and
        // pb200 a blue one; bb100, rb200, ob100 and pb100 a red one.
        if (achivement.rb >= 100)
        {
            Social.ReportProgress("ACHIEVEMENT_RB100_ID", 100, (bool success) =>
            {
                if (success && PlayerPrefs.GetInt("rb100", 0) == 0)
                {
                    rew.SetActive(true);
                    rt.text = "You have been rewarded with one Blue Mallet for unlocking an achievement. Unlock more to earn more rewards.";
                    b = 1;
                    PlayerPrefs.SetInt("rb100", 1);
                }
            });
        }
        if (achivement.bb >= 100)
        {
            Social.ReportProgress("ACHIEVEMENT_BB100_ID", 100, (bool success) =>
            {
                if (success && PlayerPrefs.GetInt("bb100", 0) == 0)
                {
                    rew.SetActive(true);
                    rt.text = "You have been rewarded with one Red Mallet for unlocking an achievement. Unlock more to earn more rewards.";
                    r = 1;
                    PlayerPrefs.SetInt("bb100", 1);
                }
            });
        }
        if (achivement.rb >= 200)
        {
            Social.ReportProgress("ACHIEVEMENT_RB200_ID", 100, (bool success) =>
            {
                if (success && PlayerPrefs.GetInt("rb200", 0) == 0)
                {
                    rew.SetActive(true);
                    rt.text = "You have been rewarded with one Red Mallet for unlocking an achievement. Unlock more to earn more rewards.";
                    r = 1;
                    PlayerPrefs.SetInt("rb200", 1);
                }
            });
        }
        if (achivement.bb >= 200)
        {
            Social.ReportProgress("ACHIEVEMENT_BB200_ID", 100, (bool success) =>
            {
                if (success && PlayerPrefs.GetInt("bb200", 0) == 0)
                {
                    rew.SetActive(true);
                    rt.text = "You have been rewarded with one Blue Mallet for unlocking an achievement. Unlock more to earn more rewards.";
                    b = 1;
                    PlayerPrefs.SetInt("bb200", 1);
                }
            });
        }
        if (achivement.ob >= 10)
        {
            Social.ReportProgress ("ACHIEVEMENT_OB10_ID", 100, (bool success) => {
            });
        }
        if (achivement.ob >=25)
        {
            Social.ReportProgress ("ACHIEVEMENT_OB25_ID", 100, (bool success) => {
                if (success && PlayerPrefs.GetInt("ob25", 0) == 0)
                {
                    rew.SetActive(true);
                    rt.text = "You have been rewarded with one Small Green Mallet for unlocking an achievement. Unlock more to earn more rewards.";
                    sg = 1;
                    PlayerPrefs.SetInt("ob25", 1);
    }
            });
        }
        if(achivement.ob>=50)
        {
            Social.ReportProgress ("ACHIEVEMENT_OB50_ID", 100, (bool success) => {
                if (success && PlayerPrefs.GetInt("ob50", 0) == 0)
                {
                    rew.SetActive(true);
                    rt.text = "You have been rewarded with one Blue Mallet for unlocking an achievement. Unlock more to earn rewards.";
                    b = 1;
                    PlayerPrefs.SetInt("ob50", 1);
                }
            });
        }
        if(achivement.ob>=100)
        {
            Social.ReportProgress ("ACHIEVEMENT_OB100_ID", 100, (bool success) => {
                if (success && PlayerPrefs.GetInt("ob100", 0) == 0)
                {
                    rew.SetActive(true);
                    rt.text = "You have been rewarded with one Red Mallet for unlocking an achievement. Unlock more to earn more rewards.";
                    r = 1;
                    PlayerPrefs.SetInt("ob100", 1);
                }
            });
        }
        if (achivement.pb >= 10)
        {
            Social.ReportProgress ("ACHIEVEMENT_PB10_ID", 100, (bool success) => {
            });
        }
        if (achivement.pb >= 50)
        {
            Social.ReportProgress ("ACHIEVEMENT_PB50_ID", 100, (bool success) => {
                if (success && PlayerPrefs.GetInt("pb50", 0) == 0)
                {
                    rew.SetActive(true);
                    rt.text = "You have been rewarded with one Small Green Mallet for unlocking an achievement. Unlock more to earn more rewards.";
                    sg = 1;
                    PlayerPrefs.SetInt("pb50", 1);
                }
            });
        }
        if (achivement.pb >= 100)
        {
            Social.ReportProgress ("ACHIEVEMENT_PB100_ID", 100, (bool success) => {
                if (success && PlayerPrefs.GetInt("pb100", 0) == 0)
                {
                    rew.SetActive(true);
                    rt.text = "You have been rewarded with one Red Mallet for unlocking an achievement. Unlock more to earn more rewards.";
                    r = 1;
                    PlayerPrefs.SetInt("pb100", 1);
                }
            });
        }
        if (achivement.pb >= 200)
        {
            Social.ReportProgress ("ACHIEVEMENT_PB200_ID", 100, (bool success) => {
                if (success && PlayerPrefs.GetInt("pb200", 0) == 0)
                {
                    rew.SetActive(true);
                    rt.text = "You have been rewarded with one Blue Mallet for unlocking an achievement.";
                    b = 1;
                    PlayerPrefs.SetInt("pb200", 1);
                }
            });
        }
    }
}
