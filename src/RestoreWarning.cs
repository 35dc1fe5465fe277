/*
 * Offers to restore progress once per run when the player is signed in to Play Games, is at level
 * 20 or below, and the Google-saved level is above 2 and differs from the local one.
 */
using UnityEngine;


using UnityEngine.UI;

public class RestoreWarning : MonoBehaviour
{

	public GameObject restoreBox;


	public string strToDisplay = "";
	public RestoreChoice restoreChoice;
	public Text textInfo;

	private string startStr;
	public GameObject confirmationBox;
	public GameObject mainBox;
	void Start ()
	{
		// Saved so that choosing no can bring back the original prompt text.
		startStr = textInfo.text;
	}
	/// <summary>
	/// Static, so the prompt shows at most once per run.
	/// </summary>
	public static bool checkedIt=false;

	void Update()
	{
		if (Prime31.PlayGameServices.isSignedIn () && !checkedIt) {
			if (PlayerStats.singletonInstance.level <= 20) {
				try {
					// If a lookup throws, checkedIt stays false and the check runs again next
					// frame.
					if (SaveData.singletonInstance.GetGoogleLevel () > 2 && PlayerStats.singletonInstance.level != SaveData.singletonInstance.GetGoogleLevel()) {
						restoreBox.SetActive (true);
						checkedIt = true;
					}
				} catch {

				}
				
			}
		}
	}

	/// <summary>
	/// Indices 0, 1 and 3 pick restore, new file or no. Index 2 confirms, loads the restoration
	/// only when restore was picked, and hides the prompt.
	/// </summary>
	public void ChooseType(int i)
	{
		if (i == 0) {
			restoreChoice = RestoreChoice.restore;
		}

		if (i == 1) {
			restoreChoice = RestoreChoice.newFile;
		}
		if (i == 3) {
			restoreChoice = RestoreChoice.no;

		}
		if (i == 2) {
			if (restoreChoice == RestoreChoice.restore) {
				SaveData.singletonInstance.LoadFromRestoration ();
			}
			if (restoreChoice == RestoreChoice.newFile) {
				
			}
			restoreBox.SetActive (false);

		}
		DisplayConfirmation ();
	}

	public void DisplayConfirmation()
	{
		if (restoreChoice == RestoreChoice.restore) {
			strToDisplay = "Are you sure?";
			confirmationBox.SetActive (true);
		}
		if (restoreChoice == RestoreChoice.newFile) {
			strToDisplay = "THIS WILL OVERWRITE THE DATA \n ARE YOU SURE?";
			confirmationBox.SetActive (true);
		}
		if (restoreChoice == RestoreChoice.no) {
			strToDisplay = startStr;
			confirmationBox.SetActive (false);
		}

		textInfo.text = strToDisplay;
	
	}
}
