/*
 * Runs the title screen: it caps the frame rate and shows the saved character, then builds the
 * character selection after a half-second delay. After that, the first click hides the menu, turns
 * on the game camera and starts play.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Security.Cryptography;
using System.Xml.Serialization;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour {


	public static bool gStarted;


	public GameObject target;
	public GameObject gameCamera;
	public GameObject canvasQuest;

	public bool gameStarted;

	public List<GameObject> characters;

	public GameObject allCharactersParent;

	public CharacterSelectionManager charSelMa;
	public DailyRewardManager dManager;

	public void SetTargetFps (int frameRate) {
		Application.targetFrameRate = frameRate;
	}
	
	void Awake () {
		SetTargetFps (40);
		canvasQuest.SetActive (false);

		// PlayerPrefs returns 0 when sc was never saved; only the child at that index is switched
		// on, yet every child joins characters in hierarchy order.
		int pIndex = PlayerPrefs.GetInt ("sc");
		int tIndex = 0;
		foreach (Transform tChar in allCharactersParent.transform) {
			if (tIndex == pIndex) {
				tChar.gameObject.SetActive (true);
			}
			characters.Add (tChar.gameObject);
			tIndex++;
		}
	}

	// Use this for initialization
	void Start ()  {

		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		
		StartCoroutine (StartThisGame());


	}

	IEnumerator StartThisGame () {
		yield return new WaitForSeconds (0.5f);
		
		gameStarted = true;
		
		charSelMa.MakeCList ();
		charSelMa.UpdateBuff  ();
	}
	
	void Update () {
		if (!gameStarted) {
			return;
		}
		if (Input.GetMouseButtonDown(0)) {

			if (GameController.singletonInstance.isBigArms) {
				CharacterSettingController.isBabyArms = true;
			}
			gameStarted = true;
			canvasQuest.SetActive (true);
			target.SetActive (false);
			gameCamera.SetActive (true);
			PlayerAnimation.singletonInstance.StartGame();
			// Deactivating this object stops Update, so this block runs for one click only.
			gameObject.SetActive (false);
			
			gStarted = true;
			
			
		}
	}
}
