/*
 * Gift-opening screen that hides parts of the scene while shown and reveals the reward on a timer.
 * OnEnable resets its state and may preload an interstitial ad. FixedUpdate starts ShowReward once
 * a second has passed, and OnDisable restores the hidden objects and may show the ad.
 */
using UnityEngine;
using System.Collections;

public class Gift : MonoBehaviour
{    
    private float timer = 0f;
    public bool active;
    public Animator giftAnim;
    public GameObject rewardGameObject;
    public Animator giftImageAnim;
    public GiftManager giftManager;
    public CharacterSelectionManager charSel;
    public GameObject blueBg3D;

    public GameObject[] HideThese;
    public GameObject[] HideTheseOnce;
    public AdMobBannerInterstitial ads;

    void OnEnable()
    {
        if(!giftManager.tempNoAd)
            ads.NewPreLoadInter();

        foreach (var item in HideThese)
        {
            item.SetActive(false);
        }

        foreach (var item in HideTheseOnce)
        {
            item.SetActive(false);
        }

        blueBg3D.SetActive(true);

        giftManager.currentSeconds = 0;

        active = false;
        timer = 0;
        // Stopping coroutines keeps a reveal left over from an earlier opening from continuing
        // into this one.
        StopAllCoroutines();
    }

    void OnDisable()
    {
        // Only HideThese is restored; HideTheseOnce objects stay hidden after the gift closes.
        foreach (var item in HideThese)
        {
            item.SetActive(true);
        }

        blueBg3D.SetActive(false);

        // tempNoAd suppresses both the preload and the ad for a single opening and is cleared
        // here.
        if (!giftManager.tempNoAd)
            ads.ShowAdFromMob();

        giftManager.tempNoAd = false;
    }

    public void EnableGift()
    {
        print("enable gift");
        gameObject.SetActive(true);
    }

    void FixedUpdate()
    {
        // Inside FixedUpdate, Time.deltaTime returns the fixed step; active limits the reveal to
        // one start per enable.
        timer += Time.deltaTime;
        if (timer >= 1 && active == false)
        {
            StartCoroutine(ShowReward());
            timer = 0;
            active = true;
        }
    }

    /// <summary>
    /// Timeline from its start: after 1 second the gift opens and the reward shows, 1.5 seconds
    /// later the opening sound plays, then 1 second later the happy sound.
    /// </summary>
    IEnumerator ShowReward()
    {
        print("showing reward2");

        yield return new WaitForSeconds(1);
        GiftManager.singletonInstance.OpenGift();
        
        rewardGameObject.SetActive(true);
        yield return new WaitForSeconds(1.5f);
        SoundManager.singletonInstance.soundGiftOpens();
        yield return new WaitForSeconds(1f);
        SoundManager.singletonInstance.SoundHappyFeeling();
    }
}
