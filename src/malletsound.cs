/*
 * Makes its object the active paddle, named greenpaddle, with mainaudio(Clone) attached; it
 * respawns at padjoint if its x becomes NaN and plays a hit sound scaled by ball impact speed.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class malletsound : MonoBehaviour {
    public AudioClip m1;
	private float scf=0.4f;
	public GameObject pd;
	private Vector3 t;
	public float upp=20;

	void Awake()
	{
		gameObject.name = "greenpaddle";
		GameObject.Find ("mainaudio(Clone)").transform.position = gameObject.transform.position;
		GameObject.Find ("mainaudio(Clone)").transform.parent=gameObject.transform;
	}
	void Update()
	{
		if (float.IsNaN (gameObject.transform.position.x)) {
			// Renaming first means the clone, renamed greenpaddle by its own Awake during
			// Instantiate, is the one Find returns.
			gameObject.name="dead";
			pd =GameObject.Find ("padjoint");
			Instantiate (gameObject, pd.transform.position, Quaternion.identity);
			pd.GetComponent<FixedJoint> ().connectedBody = GameObject.Find ("greenpaddle").GetComponent<Rigidbody> ();
			Destroy (gameObject);
		}
	}
	void OnTriggerEnter(Collider coll)
	{
		if (!coll.isTrigger) {
			if (coll.gameObject.name == "purpleball" || coll.gameObject.name == "redball") {
            if(Audioset.sou==1)
            {
				// Volume is relative speed^0.25 × 0.4, so a relative speed of 16 gives 0.8.
				GetComponent<AudioSource> ().PlayOneShot (m1, Mathf.Pow((coll.GetComponent<Rigidbody> ().velocity - GetComponent<Rigidbody> ().velocity).magnitude, 0.25f) * scf);
            }
			}
		}
	}
}
