/*
 * Opens character selection from a button. Below player level 5 it shows a locked notice;
 * otherwise it hides the listed objects, shows the pointer and calls the menu's drop tab.
 */
using UnityEngine;

public class CharacterSelButton : MonoBehaviour {
    public GameObject characterPointer;
    public PopUpMenu popMenu;
    public GameObject newCharacter;
    public GameObject[] hideThese;
    public void UseButton()
    {
        if(PlayerStats.singletonInstance.level < 5){
            RewardNotification.singletonInstance.UpdateNotification("Character Selection unlocked at level 5", NotiRewardType.locked);
        }else{
            foreach(GameObject obj in hideThese){
                obj.SetActive(false);
            }
            characterPointer.SetActive(true);
            popMenu.CosSoDropTab();
            newCharacter.SetActive(false);
        }
    }
}
