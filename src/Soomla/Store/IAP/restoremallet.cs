using UnityEngine;

namespace Soomla.Store.IAP
{
/// <summary>
/// wm is the mallet in use; malltbuttons sets it to 1 at the start of a level.
/// </summary>
public class restoremallet : MonoBehaviour {
	public static int wm;
}
}
