/*
 * A bubble that restyles itself on start and is pushed up by Ballscript.speed. It fails the level
 * if it falls below downc. On any collision it adds to levclear.bcl and the "orange" tally, then
 * destroys itself.
 */
#pragma warning disable 0618
using UnityEngine;
using Soomla;
using Soomla.Store.IAP;

public class destroy : MonoBehaviour {
	public UnityEngine.AudioClip pop;
	public GameObject gp;
	public SpriteRenderer rend;
	float upc=21.45f;
	float downc=-17.73f;

	void Start () {
		gameObject.name="bluebubble";
		pop= Resources.Load<UnityEngine.AudioClip>("bubblepop");
		gameObject.GetComponent<SpriteRenderer>().sprite= Resources.Load<Sprite>("orange face");
		gameObject.GetComponent<SphereCollider>().radius=0.52f;
		if (gameObject.transform.localScale.x<3){
			gameObject.transform.localScale= new Vector3(1.784367f,1.784367f,1.784367f);
		}else {
			gameObject.transform.localScale= new Vector3(3.192863f,3.192863f,3.192863f);
		}
		rend= gameObject.GetComponent<SpriteRenderer>();
		rend.color+= new Color (0,0,0,-.2f);
		GetComponent<Rigidbody>().AddForce(0, Ballscript.speed ,0);
		// This runs after rescaling, so only the small size (about 1.78) takes these tighter
		// bounds, while the large size keeps 21.45 and -17.73.
		if (gameObject.transform.localScale.x<2){
			upc=20.69f;
			downc=-17;
		}
	}
	void Update () {
	
		if (gameObject.transform.position.y < downc) {
			levfail.lfail=true;
			Destroy (gameObject);
			
		}
		// Above upc the collider is off, so the bubble passes through anything there without
		// popping.
		if ( gameObject.transform.position.y > upc){
			GetComponent<SphereCollider>().enabled=false;
		}else {
			GetComponent<SphereCollider>().enabled=true;
		}
		
		
	}
	void OnCollisionEnter(Collision col){
			achivement.ob++;
			PlayerPrefs.SetInt("orange",achivement.ob);
		
			levclear.bcl++;
			gp=GameObject.Find("greenpaddle");
			Debug.Log(col.relativeVelocity);
			if (Audioset.sou==1){
				gp.GetComponent<AudioSource>().PlayOneShot(pop,1f);
			}
			Destroy(this.gameObject);
			}
	
		
}
