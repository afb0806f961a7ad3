using UnityEngine;

/// <summary>
/// Detects level completion when popped bubbles equal the children count.
/// </summary>
public class levclear : MonoBehaviour {
	public static int bcl;
	public int tbcl=5;
	// Use this for initialization
	void Start () {
		bcl = 0;
		tbcl = transform.childCount;
		
	}
	
	// Update is called once per frame
	void Update () {
		// bcl is incremented right after, so this block runs once per level.
		if (bcl==tbcl) {
			// Progress is saved only when finishing a level beyond the best cleared.
			if (pins.lord>buttext.lcl){
				buttext.lcl++;
				PlayerPrefs.SetInt("lclr",buttext.lcl);
			}
			// Pausing time freezes play until the next scene resets timeScale.
			Time.timeScale = 0;
			bcl++;
			pins.lord++;
			GameObject.Find("greenpaddle").transform.DetachChildren();
			levfail.lec=true;
		}
	
	}
}
