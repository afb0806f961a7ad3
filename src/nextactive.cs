using UnityEngine;

public class nextactive : MonoBehaviour {
public int k;
    // Use this for initialization
	void Awake () {
		// Runs in Awake so the object is hidden before its first frame unless level k has been
		// cleared.
		if (PlayerPrefs.GetInt ("lclr", 0) < k) {

						gameObject.SetActive (false);
				}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
