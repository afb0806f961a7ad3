/*
 * Gives two of each of five mallet items when a gift is accepted, sets the ggiven preference to 1,
 * then loads scene 0.
 */
using UnityEngine;




namespace Soomla.Store.IAP
{
    public class Giftaccept : MonoBehaviour {

        // Use this for initialization
        void Start () {
	
        }
	
        // Update is called once per frame
        void Update () {
	
        }


        public void OnGiftAccept()
        {



  StoreInventory.GiveItem ("redmallet", 2);


   StoreInventory.GiveItem ("bluemallet", 2);

   StoreInventory.GiveItem ("purplemallet", 2);

   StoreInventory.GiveItem ("smgmallet", 2);

   StoreInventory.GiveItem ("sprmallet", 2);

            PlayerPrefs.SetInt("ggiven", 1);

            // Index 0 is the first scene in the build settings list.
            Application.LoadLevel(0);



        }


    }


}
