/*
 * Toggles a recording setting saved under "ren" and mirrors it in the button text and in the
 * static recenabled flag, which lcshift reads; the object is destroyed where Everyplay cannot
 * record.
 */
#pragma warning disable 0618
using UnityEngine;
using Soomla;
using Soomla.Store.IAP;
using UnityEngine.UI;

public class endirec : MonoBehaviour {
	public Text rt;
	public static int recenabled=1;
	// Use this for initialization
	void Start () {
		recenabled = PlayerPrefs.GetInt ("ren", 1);
		if (recenabled == 1) {
			rt.text="Disable Recording";
		}else {
			rt.text="Enable Recording";
		}
		if (!Everyplay.IsRecordingSupported()){
			Destroy (gameObject);
		}

	}
	
	public void OnDis(){
		if (recenabled == 1) {
			rt.text = "Enable Recording";
			recenabled =0;
			PlayerPrefs.SetInt ("ren", 0);
		} else {
			rt.text = "Disable Recording";
			recenabled =1;
			PlayerPrefs.SetInt ("ren", 1);
		}
	}

}
