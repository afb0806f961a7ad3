using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// dtext is exposed for the inspector; no logic runs here.
/// </summary>
public class drman : MonoBehaviour {
	public Text dtext;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
