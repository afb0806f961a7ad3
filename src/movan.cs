using UnityEngine;

public class movan : MonoBehaviour {
    public static Vector2 tp, rtp;
    private static float t1, t2;
    public static float sf = 0.04f;
    // Use this for initialization
    void Start () {
		sf = 0.04f * 480 / Screen.width;
        
    }
	
	// Update is called once per frame
	void Update () {
		if (Input.touchCount == 0)
			return;
		Touch th=Input.GetTouch(0);

		if (th.phase == TouchPhase.Began)
        {
            t1 = Time.time;

        }
		if (th.phase == TouchPhase.Ended)
        {
            t2 = Time.time;
			if (th.tapCount == 1 && t2 - t1 < 0.5f)
            {
                tp = th.position;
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
