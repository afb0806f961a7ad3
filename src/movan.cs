/*
 * Moves this object to a short single tap, mapped from pixels to world units around screen centre.
 */
using UnityEngine;

public class movan : MonoBehaviour {
    public static Vector2 tp, rtp;
    private static float beganTime;
    public static float sf = 0.04f;
    // Use this for initialization
    void Start () {
		// A 480 px width gives 0.04; 960 gives 0.02.
		sf = 0.04f * 480 / Screen.width;
        
    }
	
	// Update is called once per frame
	void Update () {
		if (Input.touchCount == 0)
			return;
		Touch touch=Input.GetTouch(0);

		if (touch.phase == TouchPhase.Began)
        {
            beganTime = Time.time;

        }
		if (touch.phase == TouchPhase.Ended)
        {
			if (touch.tapCount == 1 && Time.time - beganTime < 0.5f)
            {
                tp = touch.position;
                // The negations cancel, leaving y minus half the height; on 480x800, a tap at
                // (240, 300) gives (0, -100), scaled to (0, -4), so the object moves.
                tp.y = -tp.y + Screen.height / 2;
                tp.x = tp.x - Screen.width / 2;
                tp.y = -tp.y;

                rtp = tp * sf;
                if (rtp.y < 0.3)
                {
                    gameObject.transform.position = rtp;
                }

            }
        }
    
	}
}
