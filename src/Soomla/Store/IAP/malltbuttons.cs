/*
 * Swaps the player's paddle for a consumable mallet from the store inventory when a mallet button
 * is pressed, and keeps each button's count label and enabled state in step with the inventory.
 * Awake first credits mallets that level-end achievement rewards flagged in levfail's static
 * fields, then disables buttons whose balance is zero; Start fills the labels. Each handler spends
 * one item, destroys the current paddle object named greenpaddle, spawns the chosen prefab in its
 * place and records which mallet is active in restoremallet.wm, which Start resets to 1.
 */
using UnityEngine;
using UnityEngine.UI;
using Prime31;
namespace Soomla.Store.IAP
{
public class malltbuttons : MonoBehaviour {
	/// <summary>
	/// Prefabs the handlers instantiate in place of the current paddle; yelmal spawns lgm for the
	/// sprmallet item.
	/// </summary>
	public Transform redm;
	public Transform greenm;
	public Transform bluem;
	public Transform lgm;
	public Transform purplem;
	public Transform sgm;
	public Transform gp;
	/// <summary>
	/// Balance is read before an item is taken, and labels show balance - 1, so a balance of 1
	/// leaves 0 and disables the button.
	/// </summary>
	private int balance;
	/// <summary>
	/// Holding the paddle position in a Vector2 drops z, so the new mallet spawns at the old x and
	/// y with z = 0.
	/// </summary>
	private Vector2 posi;
	public Text redt;
	public Text bluet;
	public Text purt;
	public Text smgt;
	public Text smprt;
	public Button redb;
	public Button blb;
	public Button pub;
	public Button sgb;
	public Button spb;
	public GameObject box;
	/// <summary>
	/// Cached in Start; each handler changes only y (4.77 for red and smg, 22.31 for the others)
	/// and writes it back.
	/// </summary>
	private Vector3 boxPosition;

	void Awake()
	{
		// Mallets that levfail's achievement rewards announced.
		if (levfail.r == 1) {
			StoreInventory.GiveItem ("redmallet", 1);
			levfail.r = 0;
		}
		if (levfail.b == 1) {
			StoreInventory.GiveItem ("bluemallet", 1);
			levfail.b = 0;
		}
		if (levfail.sg == 1) {
			StoreInventory.GiveItem ("smgmallet", 1);
			levfail.sg = 0;
		}
		if (StoreInventory.GetItemBalance ("redmallet") == 0) {
			redb.interactable=false;
		}
		if (StoreInventory.GetItemBalance ("bluemallet") == 0) {
			blb.interactable=false;
		}
		if (StoreInventory.GetItemBalance ("purplemallet") == 0) {
			pub.interactable=false;
		}
		if (StoreInventory.GetItemBalance ("smgmallet") == 0) {
			sgb.interactable=false;
		}
		if (StoreInventory.GetItemBalance ("sprmallet") == 0) {
			spb.interactable=false;
		}
	}
	// Use this for initialization
	void Start () {
		// wm codes the active mallet: 2 red, 3 blue, 4 spr, 5 purple, 6 smg, each set by its
		// handler after a swap.
		restoremallet.wm = 1;
		redt.text = StoreInventory.GetItemBalance ("redmallet").ToString ();
		bluet.text = StoreInventory.GetItemBalance ("bluemallet").ToString ();
		purt.text = StoreInventory.GetItemBalance ("purplemallet").ToString ();
		smgt.text = StoreInventory.GetItemBalance ("smgmallet").ToString ();
		smprt.text = StoreInventory.GetItemBalance ("sprmallet").ToString ();
		boxPosition=box.transform.position;
	}
	
	public void redmal()
	{
		// Does nothing while paused (timeScale 0), with no items left, or when this mallet is
		// already active, so pressing twice spends one item.
		if (Time.timeScale != 0 && StoreInventory.GetItemBalance ("redmallet") > 0 && restoremallet.wm!=2) {
			balance = StoreInventory.GetItemBalance ("redmallet");
			StoreInventory.TakeItem ("redmallet", 1);
			if(GameObject.Find("padjoint")!=null)
			{
				Destroy (GameObject.Find ("padjoint"));
			}
			gp = GameObject.Find ("greenpaddle").transform;
			// Detaching keeps the paddle's children alive when it is destroyed below.
			gp.transform.DetachChildren ();
			posi = gp.transform.position;
			// DestroyImmediate removes the old paddle at once rather than at end of frame, so a
			// later GameObject.Find("greenpaddle") cannot return it instead of the new mallet.
			DestroyImmediate (GameObject.Find ("greenpaddle"));
			Instantiate (redm, posi, Quaternion.identity);
			redt.text = (balance - 1).ToString ();
			if (balance == 1) {
				redb.interactable=false;
			}
			boxPosition.y=4.77f;
			box.transform.position=boxPosition;
			restoremallet.wm=2;
		}
	}
	
	public void bluemal()
	{
		if (Time.timeScale != 0 && StoreInventory.GetItemBalance ("bluemallet") > 0 && restoremallet.wm!=3) {
			balance = StoreInventory.GetItemBalance ("bluemallet");
			StoreInventory.TakeItem ("bluemallet", 1);
			gp = GameObject.Find ("greenpaddle").transform;
			if(GameObject.Find("padjoint")!=null)
			{
				Destroy (GameObject.Find ("padjoint"));
			}
			gp.transform.DetachChildren ();
			posi = gp.transform.position;
			DestroyImmediate (GameObject.Find ("greenpaddle"));
			Instantiate (bluem, posi, Quaternion.identity);
			bluet.text = (balance - 1).ToString ();
			if (balance == 1) {
				blb.interactable=false;
			}
			boxPosition.y=22.31f;
			box.transform.position=boxPosition;
			restoremallet.wm=3;
		}
	}
	public void yelmal()
	{
		if (Time.timeScale != 0 && StoreInventory.GetItemBalance ("sprmallet") > 0 && restoremallet.wm!=4) {
			balance = StoreInventory.GetItemBalance ("sprmallet");
			StoreInventory.TakeItem ("sprmallet", 1);
			gp = GameObject.Find ("greenpaddle").transform;
			if(GameObject.Find("padjoint")!=null)
			{
				Destroy (GameObject.Find ("padjoint"));
			}
			gp.transform.DetachChildren ();
			posi = gp.transform.position;
			DestroyImmediate (GameObject.Find ("greenpaddle"));
			Instantiate (lgm, posi, Quaternion.identity);
			smprt.text = (balance - 1).ToString ();
			if (balance == 1) {
				spb.interactable=false;
			}
			boxPosition.y=22.31f;
			box.transform.position=boxPosition;
			restoremallet.wm=4;
		}
	}
	public void purmal()
	{
		if (Time.timeScale != 0 && StoreInventory.GetItemBalance ("purplemallet") > 0 && restoremallet.wm!=5) {
			balance = StoreInventory.GetItemBalance ("purplemallet");
			gp = GameObject.Find ("greenpaddle").transform;
			if(GameObject.Find("padjoint")!=null)
			{
				Destroy (GameObject.Find ("padjoint"));
			}
			gp.transform.DetachChildren ();
			posi = gp.transform.position;
			DestroyImmediate (GameObject.Find ("greenpaddle"));
			Instantiate (purplem, posi, Quaternion.identity);
			StoreInventory.TakeItem ("purplemallet", 1);
			purt.text = (balance - 1).ToString ();
			if (balance == 1) {
				pub.interactable=false;
			}
			boxPosition.y=22.31f;
			box.transform.position=boxPosition;
			restoremallet.wm=5;
		}
	}
	public void sgmal()
	{
		if (Time.timeScale != 0 && StoreInventory.GetItemBalance ("smgmallet") > 0 && restoremallet.wm!=6) {
			gp = GameObject.Find ("greenpaddle").transform;
			balance = StoreInventory.GetItemBalance ("smgmallet");
			if(GameObject.Find("padjoint")!=null)
			{
				Destroy (GameObject.Find ("padjoint"));
			}
			gp.transform.DetachChildren ();
			posi = gp.transform.position;
			DestroyImmediate (GameObject.Find ("greenpaddle"));
			Instantiate (sgm, posi, Quaternion.identity);
			StoreInventory.TakeItem ("smgmallet", 1);
			smgt.text = (balance - 1).ToString ();
			if (balance ==1) {
				sgb.interactable=false;
			}
			boxPosition.y=4.77f;
			box.transform.position=boxPosition;
			restoremallet.wm=6;
		}
	}
}
}
