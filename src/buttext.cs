/*
 * Colours a level button by the number in its child text: green by default, red for the next level
 * after lcl, and orange when its "nc" key is 1; buttons beyond that next level are hidden.
 */
using UnityEngine;
using UnityEngine.UI;

public class buttext : MonoBehaviour {

	Image image;
	public Sprite spr;
	public int butord;
	public static int lcl;
	public Text num;

	void Awake () {
		image = gameObject.GetComponent<Image>();
		image.sprite= Resources.Load<Sprite>("greenpix small");
		num = gameObject.GetComponentInChildren<Text>();
		// int.Parse throws if the child text is not a whole number.
		butord= int.Parse(num.text);
	}

	void Start () {
		lcl =PlayerPrefs.GetInt("lclr", 0);
		if (butord > lcl+1){
			gameObject.SetActive(false);
		}
		if (butord == lcl+1){
			image.sprite = Resources.Load<Sprite>("redpix");
		}
		if (PlayerPrefs.GetInt("nc" + butord, 0)==1){
			image.sprite= Resources.Load<Sprite>("orange button 1");
		}

	}
	// Update is called once per frame
	void Update () {
	
	}
}
