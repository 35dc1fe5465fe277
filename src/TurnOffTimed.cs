/*
 * Hides its object delay seconds after each enable. With equipOff, it also records the belt intro
 * as done in GameController and PlayerPrefs, and hides early once the first equipment item is
 * purchased.
 */
using UnityEngine;
using System.Collections;

public class TurnOffTimed : MonoBehaviour {
	public bool equipOff;
	public float delay = 15f;

	void OnEnable () {
		if (equipOff) {
			GameController.singletonInstance.beltIntroDone = true;
			PlayerPrefs.SetInt ("abshu", 1);
		}
		StartCoroutine (TurnOffAfterTime());
	}

	void Update(){
		if (equipOff && SaveData.singletonInstance.equipScrollContainer.itemList[0].GetComponent<Items>().purchased) {
			GameController.singletonInstance.beltIntroDone = true;
			PlayerPrefs.SetInt ("abshu", 1);
			gameObject.SetActive (false);
		}
	}

	IEnumerator TurnOffAfterTime () {
		yield return new WaitForSeconds (delay);
		gameObject.SetActive (false);
	}

}
