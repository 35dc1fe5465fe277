/*
 * Passes the use-button press to rPrompt, then hides this prompt.
 */
using UnityEngine;
using UnityEngine.UI;

public class PromptManager : MonoBehaviour {
    public RestorePrompt rPrompt;

    public void UseButton() {
        rPrompt.UseButton();
        print("use");
        gameObject.SetActive(false);
    }

}
