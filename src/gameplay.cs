/*
 * gplay stores the chosen level in pins.lord and starts sliding the "epo" object down at 50 units
 * per second; once its |y| reaches |magn| it snaps there and loads scene 1.
 */
using UnityEngine;


public class gameplay : MonoBehaviour {
	public float magn=-75;
	bool movever;
	public float itp;
	public GameObject ep;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		if (movever) {
			ep.transform.Translate(new Vector3(0,-50*Time.deltaTime,0));
			if (Mathf.Abs(ep.transform.position.y) >= Mathf.Abs( magn)){
				movever = false;
				ep.transform.position=new Vector3(ep.transform.position.x,magn,0);
				Application.LoadLevel(1);
			}
			
		}
	}
	public void gplay(int ln){
		ep = GameObject.Find("epo");
		itp = ep.transform.position.y;
		Debug.Log (itp);
		pins.lord = ln;
		movever = true;

	}
}
