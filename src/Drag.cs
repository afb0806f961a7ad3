/*
 * Keeps this joint object pinned to the object named greenpaddle and drags it with the first
 * touch. It preserves the screen offset between finger and object, captured while the touch begins
 * or rests. Start caps the paddle's height at upd and places both objects there.
 */
using UnityEngine;

public class Drag : MonoBehaviour {

	public GameObject gp;

	public Vector3 dp;

	public float upd = 20f;

	public Vector3 t = new Vector3();

	Vector3 touchDeltaPosition;

        Vector3 fp;
        Vector3 pdif;
        
	Touch mytouch;

	// Use this for initialization
	void Start () {
		name = "padjoint";

		gameObject.transform.DetachChildren ();
		gameObject.GetComponent<FixedJoint> ().connectedBody=GameObject.Find ("greenpaddle").GetComponent<Rigidbody>();
	        gp=GameObject.Find ("greenpaddle");

		if(gp.transform.position.y>upd)
		{
			t=gp.transform.position;
			t.y=upd;
			gameObject.transform.position=t;
			gp.transform.position=t;
			gameObject.transform.position=t;
		}
	}

	// Update is called once per frame
	void Update () 
	{
		dp = gameObject.transform.position - gp.transform.position;

		// Snaps back onto the paddle once they drift more than 0.05 units apart.
		if (dp.magnitude > 0.05) 
		{
			gameObject.transform.position=gp.transform.position;
		}

		if (Input.touchCount > 0)
			mytouch = Input.GetTouch (0);
		
		if(mytouch.phase==TouchPhase.Began || mytouch.phase==TouchPhase.Stationary)
		{
			pdif=mytouch.position-(Vector2)Camera.main.WorldToScreenPoint(gameObject.transform.position);
		}
		
		if(mytouch.phase==TouchPhase.Moved && Input.touchCount>0)
		{
                        fp=Camera.main.ScreenToWorldPoint(mytouch.position-(Vector2)pdif);
			fp.z=0;

			// Moves only while attached, or when the finger moves against the separation dp, so
			// dragging never pulls it further from the paddle.
			if(dp.magnitude<=0.05 || Vector3.Dot(mytouch.deltaPosition,dp)<=0)
                	gameObject.transform.position=fp;
		}
	}
}
