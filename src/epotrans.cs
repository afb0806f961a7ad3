using UnityEngine;

/// <summary>
/// Slides this object horizontally by a given distance at 60 units per second.
/// </summary>
public class epotrans : MonoBehaviour {
	bool tr;
	float mmag;
	float fp;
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
		if (tr) {
			gameObject.transform.Translate(new Vector3(sign*60*Time.deltaTime,0,0));
			// Overshoot is caught by distance travelled, then the position snaps to exactly
			// fp+mmag with y and z reset to 0.
			if (Mathf.Abs(fp-gameObject.transform.position.x) >= Mathf.Abs(mmag)){
				tr = false;
				gameObject.transform.position= new Vector3(fp+mmag,0,0);
			}

		}
	
	}
	public void eptr(float mag){
		fp = gameObject.transform.position.x;
		mmag = mag;
		tr = true;
		if (mag > 0) {
			sign = 1;
		}else {
			sign = -1;
		}
	}
}
