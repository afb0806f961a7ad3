using UnityEngine;

/// <summary>
/// lord is the level being played: gameplay sets it, levclear and levfail move it on.
/// </summary>
public class pins : MonoBehaviour {
	public static int lord;
}
