using UnityEngine;
using Soomla.Store;

namespace Soomla.Store.IAP{
/// <summary>
/// One-time reward of two of each paddle once "vidup" reaches 20; "rewgiv" stops repeats.
/// </summary>
public class incentive : MonoBehaviour {
	int v;
	int rg;
	public GameObject offer;
	public GameObject reward;
	// Use this for initialization
	void Start () {
		v = PlayerPrefs.GetInt("vidup",0);
		rg =PlayerPrefs.GetInt("rewgiv",0);
		if (v >= 20 && rg == 0) {
						this.reward.SetActive (true);
						StoreInventory.GiveItem  ("redmallet", 2);
						StoreInventory.GiveItem ("bluemallet", 2);
						StoreInventory.GiveItem ("purplemallet", 2);
						StoreInventory.GiveItem ("smgmallet", 2);
						StoreInventory.GiveItem ("sprmallet", 2);
						PlayerPrefs.SetInt ("rewgiv",1);
				}
	}
	}
}
