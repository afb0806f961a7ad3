/*
 * Runs only when Everyplay can record and recording is enabled. It raises this object by 140,
 * shows a sharing prompt, and removes any "reward" object. With at least 10 levels in "lclr" and
 * "shared" still 0, it shows a congratulation; otherwise it prompts on levels where pins.lord is a
 * multiple of 15.
 */
#pragma warning disable 0618
using UnityEngine;
using UnityEngine.UI;
using Soomla;
using Soomla.Store.IAP;

public class lcshift : MonoBehaviour {
	public Text pt;
	public GameObject prompt;
	// Use this for initialization
	void Start () {
		if (Everyplay.IsRecordingSupported ()&& endirec.recenabled == 1) {
			if (PlayerPrefs.GetInt ("lclr", 0) >= 10 && PlayerPrefs.GetInt ("shared", 0) == 0) {
				gameObject.transform.localPosition += new Vector3 (0, 140, 0);
				prompt.SetActive (true);
				pt.text = "Well done " + inputstore.plname + "!! Now its time to share to the world about how you accomplished this level and let people follow you. Not only you can share via Everyplay Community, also you can share via the other leading soical networks.";
				if (GameObject.Find ("reward") != null) {
					Destroy (GameObject.Find ("reward"));
				}
			} else if (pins.lord % 15 == 0) {
				gameObject.transform.localPosition += new Vector3 (0, 140, 0);
				prompt.SetActive (true);
				// "!" is the default name inputstore loads when none is stored, so the text leaves
				// the name out.
				if (inputstore.plname != "!") {
					pt.text = "Don't let your awesome game moments go away. Share it with the world and let people know who " + inputstore.plname + " is :)";
				} else {
					pt.text = "Don't let your awesome game moments go away. Share it with the world and let people know who you are.";
				}
				if (GameObject.Find ("reward") != null) {
					Destroy (GameObject.Find ("reward"));
				}
			}
		}
	}

}
