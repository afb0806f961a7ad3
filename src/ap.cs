using UnityEngine;

/// <summary>
/// k is set to 1 by levfail when a level is cleared.
/// </summary>
public class ap : MonoBehaviour {
	public static int k;
}
