/*
 * Runs a link button. On enable, it hides the rate button below a level threshold and hides social
 * buttons that were already used. Its methods open store or social pages through
 * Application.OpenURL, and the social ones write a PlayerPrefs key so the button stays hidden
 * afterwards.
 */
using UnityEngine;
using UnityEngine.UI;
public class GoToLink : MonoBehaviour {

    public Text textRate;
    public bool isRate;

    public Button rateButton;

    public bool isFacebookLike;
    public bool isTwitterLike;
    public bool isInstaLike;

    public int levelUnlock = 30;

    void OnEnable() {
        // The rate button, its image and its label show only once the player's level reaches
        // levelUnlock. With the default of 30, level 29 hides all three.
        if(isRate) {
            if(PlayerStats.singletonInstance.level < levelUnlock) {
                rateButton.enabled = false;
                rateButton.image.enabled = false;
                textRate.enabled = false;
            }
            else {
                rateButton.enabled = true;
                rateButton.image.enabled = true;
                textRate.enabled = true;
            }
        }

        // Each social button hides itself once its PlayerPrefs key exists. Only the key's presence
        // matters, and its value is never read.
        if(isFacebookLike) {
            if(PlayerPrefs.HasKey("fbliked")) {


                this.gameObject.SetActive(false);
            }
        }

        if(isTwitterLike) {
            if(PlayerPrefs.HasKey("tlik")) {
                this.gameObject.SetActive(false);
            }
        }

        if(isInstaLike ) {
            print("insta on ");
            if(PlayerPrefs.HasKey("ilik")) {
                this.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Opens whatever address is passed in.
    /// </summary>
    public void GoToUrl(string url) {
        Application.OpenURL(url);
    }

    public void GoToApplePage() {
        Application.OpenURL("https://appstore.example/app/sample-game");
    }

    public void GoToGooglePage() {
        Application.OpenURL("https://playstore.example/app/sample-game");
    }

    /// <summary>
    /// Only the Facebook button gives a reward. It writes its key, grants one gem, shows a
    /// notification and hides itself, so OnEnable keeps it hidden while that key is saved.
    /// </summary>
    public void GoToFacebookPage() {
        Application.OpenURL("fb://page/000000000000000");
        PlayerPrefs.SetInt("fbliked",1);
        GameController.singletonInstance.AddGem(1f);
        RewardNotification.singletonInstance.UpdateNotification("Thank you for liking our page, Rewarded 1 gem!", NotiRewardType.none);
        this.gameObject.SetActive(false);
    }
    public void GoToTwitterPage() {
        Application.OpenURL("https://social.example/samplestudio");
        PlayerPrefs.SetInt("tlik", 1);
        this.gameObject.SetActive(false);
    }
    public void GoToInstaPage() {
        Application.OpenURL("https://photos.example/samplestudio");
        PlayerPrefs.SetInt("ilik", 1);
        this.gameObject.SetActive(false);
    }
}
