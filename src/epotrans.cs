using UnityEngine;

/// <summary>
/// Slides this object horizontally by a given distance at 60 units per second.
/// </summary>
public class epotrans : MonoBehaviour {
	bool sliding;
	float distance;
	float startX;
	int sign;
	// Use this for initialization
	void Start () {
		if (Application.loadedLevel == 2) {
			gameObject.SetActive(false);
		}else {
			gameObject.SetActive(true);
		}
	}
	void Update () {
		if (sliding) {
			gameObject.transform.Translate(new Vector3(sign*60*Time.deltaTime,0,0));
			// Overshoot is caught by distance travelled, then the position snaps to exactly
			// startX+distance with y and z reset to 0.
			if (Mathf.Abs(startX-gameObject.transform.position.x) >= Mathf.Abs(distance)){
				sliding = false;
				gameObject.transform.position= new Vector3(startX+distance,0,0);
			}

		}
	
	}
	public void eptr(float mag){
		startX = gameObject.transform.position.x;
		distance = mag;
		sliding = true;
		if (mag > 0) {
			sign = 1;
		}else {
			sign = -1;
		}
	}
}
