using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows only the character picked by the saved "sc" index for screenshots, hiding the game camera
/// and quest canvas while enabled.
/// </summary>
public class ScreenShotUIController : MonoBehaviour {

	public MainMenu mainMenu;
	public List < GameObject > characters;
	public GameObject allCharactersParent;

    void OnEnable () {
		mainMenu.gameCamera.SetActive (false);
		mainMenu.canvasQuest.SetActive (false);
		// With no saved key GetInt returns 0, so the first child is shown. Other children are
		// hidden, and characters grows on every enable.
		int ind = PlayerPrefs.GetInt ("sc");
		int i = 0;
		foreach (Transform character in allCharactersParent.transform) {
			if (i == ind) {
				character.gameObject.SetActive (true);
			} else {
				character.gameObject.SetActive (false);
			}
			characters.Add (character.gameObject);
			i++;
		}
	}

	void OnDisable(){
		mainMenu.gameCamera.SetActive (true);
		mainMenu.canvasQuest.SetActive (true);
	}
}
