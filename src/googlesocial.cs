/*
 * Activates Play Games and keeps the sign-in state in signedin and "sgn": 1 means signed in, 0
 * means not signed in, and -1 means the user signed out.
 */
#pragma warning disable 0618
using UnityEngine;
using GooglePlayGames;
using UnityEngine.UI;

public class googlesocial : MonoBehaviour {
	public Text stext;
	public static int signedin;
	// Use this for initialization
	void Start () {
		PlayGamesPlatform.Activate();
		signedin = PlayerPrefs.GetInt("sgn", 0);
		// Silent sign-in at start is skipped after a manual sign-out (-1) or before "dataent" is
		// set.
		if ( signedin != -1 &&PlayerPrefs.GetInt("dataent",0)==1){
		Social.localUser.Authenticate ((bool success) => {
			if (success) {
				signedin = 1;
				PlayerPrefs.SetInt("sgn",1);
				stext.text = "Sign Out";			
			} else {
				PlayerPrefs.SetInt("sgn",0);
			}
		});
		}
	}
	public void OnSignIn(){
		// Any value below 1, including -1, starts a sign-in; otherwise this signs out.
		if (signedin < 1) {
						Social.localUser.Authenticate ((bool success) => {
				if (success) {
					signedin = 1;
					PlayerPrefs.SetInt ("sgn", 1);
					stext.text = "Sign Out";
				}
			});
		}else {
			PlayGamesPlatform.Instance.SignOut();
			signedin = 0;
			PlayerPrefs.SetInt ("sgn", -1);
			stext.text = "Sign In";
		}
	}
	public void OnShowAchieve(){
		Social.ShowAchievementsUI ();
	}
	public void OnShowleaderboard(){
		Social.ShowLeaderboardUI ();
	}
	public void OnSignOut(){
		PlayGamesPlatform.Instance.SignOut();
	}

}
