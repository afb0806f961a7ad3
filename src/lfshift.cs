/*
 * Once a level's attempt count reaches -7 or lower (ten failures from the default 3), Start moves
 * this panel up 185 units, removes any "reward" object and shows stuc for a skipped or uncleared
 * level, else str when recording is available, not yet shared, and at least 10 levels are cleared.
 */
using UnityEngine;

public class lfshift : MonoBehaviour {
	public GameObject  stuc;
	public GameObject  str;

	// Use this for initialization
	void Start () {
		if(PlayerPrefs.GetInt("atm" + pins.lord, 3)<=-7)
		{
			if(PlayerPrefs.GetInt("nc"+pins.lord,0)==1 || PlayerPrefs.GetInt("lclr",0)<pins.lord)
			{
				gameObject.transform.localPosition+=new Vector3(0,185,0);
				stuc.SetActive (true);
				if(GameObject.Find("reward")!=null)
				{
				Destroy(GameObject.Find("reward"));
				}
			}
			else if(Everyplay.IsRecordingSupported () && endirec.recenabled==1 && PlayerPrefs.GetInt("shared",0)==0 && PlayerPrefs.GetInt("lclr",0)>=10)
			{
				gameObject.transform.localPosition+=new Vector3(0,185,0);
				str.SetActive(true);
				if(GameObject.Find("reward")!=null)
				{
					Destroy(GameObject.Find("reward"));
				}
			}
		}
	}
	public void nexlev()
	{
		// Marking nc lets levfail undo the skip count when this level is later cleared.
		PlayerPrefs.SetInt ("nc" + pins.lord, 1);
		// A level skipped before, or below the best cleared, keeps the saved best and the skip count.
		if (PlayerPrefs.GetInt ("lclr", 0) < pins.lord) {
			PlayerPrefs.SetInt ("lclr", pins.lord);
			buttext.lcl = pins.lord;
			PlayerPrefs.SetInt ("ncl", PlayerPrefs.GetInt ("ncl", 0) + 1);
		}
		pins.lord++;
		Application.LoadLevel (1);
	}
}
