using UnityEngine;

/// <summary>
/// Added to each ball by Ballscript; no logic runs here.
/// </summary>
public class adballscr : MonoBehaviour {
}
