using UnityEngine;
using UnityEngine.UI;

public class OnValueChangeCoupon : MonoBehaviour
{
	public InputField textToChange;

	// called on change of textfield
	public void ChangeToUpper()
	{
		textToChange.text = textToChange.text.ToUpper();
	}
}
