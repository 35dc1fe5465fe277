/*
 * Shows the character gift list object and logs a line when PlayCharAnimation is called.
 */
using UnityEngine;

public class GiftScriptAnimate : MonoBehaviour {

    public GameObject characterGiftList;

    public void PlayCharAnimation() {
        print("PLAYED");
       characterGiftList.SetActive(true);
    }
   
}
