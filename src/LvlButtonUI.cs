/*
 * Writes the player's current level into the selected-state label and shrinks the font as the
 * number gains digits.
 */
using UnityEngine;
using UnityEngine.UI;

public class LvlButtonUI : MonoBehaviour {

	public Text levelNormal;
	public Text levelSelected;
	public GameObject selectedSection;
	public GameObject normalSection;

	public void UpdateMyText () {
	
		levelSelected.text = PlayerStats.singletonInstance.level.ToString ();

		// Sizes step from 40 for one digit down to 15 for five; six or more digits keep whatever
		// size was set before.
		if (PlayerStats.singletonInstance.level.ToString ().Length == 1) {
			levelSelected.fontSize = 40;
		}
		if (PlayerStats.singletonInstance.level.ToString ().Length == 2) {
			levelSelected.fontSize = 34;
		}
		if (PlayerStats.singletonInstance.level.ToString ().Length == 3) {
			levelSelected.fontSize = 28;
		}
		if (PlayerStats.singletonInstance.level.ToString ().Length == 4) {
			levelSelected.fontSize = 20;
		}
		if (PlayerStats.singletonInstance.level.ToString ().Length == 5) {
			levelSelected.fontSize = 15;
		}
	
	}

}
