/*
 * Initialises the store once per process through the static init counter. On the first run, marked
 * by "stg", it grants two of each of five mallet items, and it buys items by id.
 */
using UnityEngine;
using Soomla.Store;
using System;

namespace Soomla.Store.IAP{
public class buyma : MonoBehaviour {
	public static int init;
	// Use this for initialization
	void Start () {
			if (init==0) {
				SoomlaStore.Initialize(new JalvizoAssets());
				init++;
			}
			if (PlayerPrefs.GetInt("stg",0)==0){
				StoreInventory.GiveItem("redmallet", 2);
				StoreInventory.GiveItem("bluemallet", 2);
				StoreInventory.GiveItem("purplemallet", 2);
				StoreInventory.GiveItem("smgmallet", 2);
				StoreInventory.GiveItem("sprmallet", 2);
				PlayerPrefs.SetInt("stg",1);
			}
			
	}
	public void Onmalletsbuy(string itid){
		try {
			StoreInventory.BuyItem(itid);
		} catch (Exception e) {
			// A failed purchase is only logged, so the caller gets no signal.
			Debug.Log ("Soomla/Unity: " + e);
			
		}
		
	}

}
}
