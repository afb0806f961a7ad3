using UnityEngine;
using UnityEngine.UI;
namespace Soomla.Store.IAP
{
public class nummal : MonoBehaviour {
	public string gitid;

	// Use this for initialization
	void Start () {
			// Shows the balance once, at start only. The object must carry a Text component.
			Debug.Log("attached");
			gameObject.GetComponent<Text>().text = StoreInventory.GetItemBalance(gitid).ToString();
	}
	
	// Update is called once per frame
	void Update () {
				

	}
}
}
