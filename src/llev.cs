using UnityEngine;

public class llev : MonoBehaviour {


    // Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    public void lolev(int or)

    {
		// Restores a non-zero timeScale, because a failed level leaves the game paused at 0.
		Time.timeScale = 2;
        Application.LoadLevel(or);

    }
}
