using UnityEngine;
using UnityEngine.UI;
namespace Soomla.Store.IAP
{
public class nummal : MonoBehaviour {
	public string gitid;
	private int tempgitid;

	// Use this for initialization
	void Start () {
			Debug.Log("attached");
			tempgitid = StoreInventory.GetItemBalance(gitid);
			gameObject.GetComponent<Text>().text = tempgitid.ToString();
	}
	
	// Update is called once per frame
	void Update () {
				

	}
}
}
