using UnityEngine;

/// <summary>
/// Plays the ball's AudioSource clip when the ball hits something while sound is on.
/// </summary>
public class ballsound : MonoBehaviour {
	void OnCollisionEnter(Collision col){
		if (Audioset.sou==1){
			GetComponent<AudioSource>().PlayOneShot(GetComponent<AudioSource>().clip,1f);
		}
	}
}
