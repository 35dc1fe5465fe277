/*
 * Shows the Google Play Games sign-in state on a button and toggles it, using Prime31's
 * PlayGameServices.
 */
using UnityEngine;
using UnityEngine.UI;
using Prime31;

public class GoogleServiceSignButtonUI : MonoBehaviour {

    public static bool SignedOut = false;
    public Text textSign;
    public Text textInfo;
    public void SetSignInfo() {
        if (PlayGameServices.isSignedIn()) {
            textSign.text = "SIGN OUT";
            textInfo.text = ("YOU ARE\nSIGNED IN GOOGLE");
        } else {
            textSign.text = "SIGN IN";
            textInfo.text = ("You are\nSIGNED OUT OF GOOGLE");
        }
    }

    public AchievementUnlockManager aUnlockManager;

    /// <summary>
    /// Refreshes both labels every frame, so they follow the current sign-in state whatever changed
    /// it.
    /// </summary>
    void Update() {
        SetSignInfo();
    }

    public void UseButton() {
        if (PlayGameServices.isSignedIn()) {
            SignOut();
        } else {
            SignIn();
        }
    }

    /// <summary>
    /// Calls SlowCheck on GameController's own aUnlockManager, not on this class's field, right
    /// after starting authentication.
    /// </summary>
    public void SignIn() {
        PlayGameServices.authenticate();
        GameController.singletonInstance.aUnlockManager.SlowCheck();
        SignedOut = false;
    }

    /// <summary>
    /// Sets the static SignedOut flag and resets RestoreWarning.checkedIt to false.
    /// </summary>
    public void SignOut() {
        PlayGameServices.signOut();
        SignedOut = true;
        //restore check
        RestoreWarning.checkedIt = false;


    }
}
