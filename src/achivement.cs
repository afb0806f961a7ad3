using UnityEngine;

/// <summary>
/// Clear counts that levfail reports as achievements; red and orange are read back from the keys
/// Ballscript and destroy save them under.
/// </summary>
public class achivement : MonoBehaviour {
	public static int rb;
	public static int bb;
	public static int ob;
	public static int pb;

	void Awake () {
		rb = PlayerPrefs.GetInt("red", 0);
		ob = PlayerPrefs.GetInt("orange", 0);
	}
}
