/*
 * Sets up a ball at start by loading its sprite and adding an audio source, sound and helper
 * scripts, and a trigger sphere. Each frame it compares height with two thresholds. Leaving upward
 * past upc counts the ball as cleared, saves the counter and destroys it. Falling below downc
 * flags level failure.
 */
using UnityEngine;

public class Ballscript : MonoBehaviour {

	public static float speed = -133.34f;
        public AudioSource aus;
	public Component bs;
	public Sprite def;
	public AudioClip clipb;
        public SphereCollider trg;

	float upc=21.45f;
	float downc=-17.73f;

	// Use this for initialization
	void Start () 
	{
		def=Resources.Load<Sprite> ("rfdef3");
		gameObject.GetComponent<SpriteRenderer> ().sprite = def;

		// Only balls placed above y 15 get an initial push. Speed is negative, so the force points
		// down, and multiplying by mass makes the resulting acceleration the same for any mass.
		if(gameObject.transform.position.y>15)
		GetComponent<Rigidbody> ().AddForce (0,speed*GetComponent<Rigidbody>().mass,0);

		name = "purpleball";
	        
		aus=gameObject.AddComponent<AudioSource>();
        	GetComponent<AudioSource>().playOnAwake = false;
		GetComponent<AudioSource>().rolloffMode = AudioRolloffMode.Linear;
        	GetComponent<AudioSource>().maxDistance=30;
		bs=gameObject.AddComponent<ballsound>();
		gameObject.AddComponent<adballscr> ();
               	GetComponent<AudioSource>().clip=clipb;

		trg=gameObject.AddComponent<SphereCollider> ();
                trg.isTrigger = true;
		trg.radius = 0.55f;

		// Balls with x scale below 2 use slightly lower exit and fail heights.
		if(gameObject.transform.localScale.x<2)
		{
			upc=20.69f;
			downc=-17f;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		// The upward-velocity check means only a ball travelling up through the top is counted as
		// cleared.
		if(gameObject.transform.position.y>upc && GetComponent<Rigidbody> ().velocity.y>0)
		{
			achivement.rb+=1;
			PlayerPrefs.SetInt("red",achivement.rb);
			levclear.bcl+=1;
			Destroy(gameObject);
		}

		if(gameObject.transform.position.y<downc)
		{
			levfail.lfail=true;
			Destroy(gameObject);
		}

		// The trigger is off above the exit height so the ball no longer triggers anything there.
		if (gameObject.transform.position.y > upc)
			GetComponent<SphereCollider> ().enabled = false;
		else
			GetComponent<SphereCollider> ().enabled = true;
	}
}
