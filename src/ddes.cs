/*
 * Keeps the object across scene loads unless Audioset.mus is 0, which destroys it.
 */
using UnityEngine;


public class ddes : MonoBehaviour {
	public void Awake (){
		if (Audioset.mus==0){
			Destroy(gameObject);
		}
	}
	void Start () {
		if (Audioset.mus==0){
			Destroy(gameObject);
		}else{
		DontDestroyOnLoad(gameObject);
		}
	}
}
