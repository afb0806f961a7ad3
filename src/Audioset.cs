/*
 * Keeps music and sound on/off flags as static ints that other scripts can read, loads them from
 * PlayerPrefs on Awake, and flips and saves them from UI button handlers. Turning music off
 * destroys the spawned music object; turning it on spawns a fresh copy from the prefab.
 */
using UnityEngine;

public class Audioset : MonoBehaviour
{
	public GameObject audpan;
	public GameObject mainaud;

        public static int mus=1;
        public static int sou=1;

        void Awake()
        {
                // Both flags default to 1 (on) when nothing has been saved yet.
                mus = PlayerPrefs.GetInt("music",1);
                sou = PlayerPrefs.GetInt("sound",1);
        }

        public void Onaudioset()
	{
		audpan.SetActive (true);
	}

        public void OnMusicbut()
        {
                if (mus == 1)
                {
                        mus = 0;
                        // Matches only an instance created by Instantiate, since Unity appends
                        // "(Clone)" to its name.
                        Destroy (GameObject.Find ("mainaudio(Clone)"));
                }
                else
                {
                        mus=1;
                        Instantiate (mainaud,mainaud.transform.position,Quaternion.identity);
                }
                PlayerPrefs.SetInt ("music", mus);
        }

        public void OnSoundbut()
        {
                if (sou == 1)
                {
                        sou = 0;
                }
                else
                {
                        sou=1;
                }
                PlayerPrefs.SetInt ("sound", sou);
        }



}
