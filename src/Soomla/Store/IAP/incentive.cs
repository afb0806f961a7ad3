/*
 * Once "vidup" reaches 20, shows the reward object and grants two of each mallet item a single
 * time, recorded by setting "rewgiv" to 1.
 */
using UnityEngine;
using Soomla.Store;

namespace Soomla.Store.IAP{
public class incentive : MonoBehaviour {
	public GameObject offer;
	public GameObject reward;
	// Use this for initialization
	void Start () {
		if (PlayerPrefs.GetInt("vidup",0) >= 20 && PlayerPrefs.GetInt("rewgiv",0) == 0) {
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
