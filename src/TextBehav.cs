/*
 * Shows a text and, once its alpha fades to zero, hides both it and this object. PopUpText
 * restarts the pop-up animation from the beginning.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextBehav : MonoBehaviour {
	public Text myText;

	void OnEnable () {
		myText.gameObject.SetActive (true);
	}
	
	void FixedUpdate () {
		if(myText.color.a <= 0)
		{
			myText.gameObject.SetActive (false);
			gameObject.SetActive (false);
		}
	}

	public void PopUpText () {
		GetComponent<Animator>().Play ("Text_PopUp", -1, 0f);
	}
}
