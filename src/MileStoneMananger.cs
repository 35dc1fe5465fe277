/*
 * Drives a milestone panel: while it is enabled, it shows the level just passed, preloads an
 * interstitial ad and pauses the game every frame. Callers mark new character options, show unlock
 * text and may show the ad, and TurnOffTarget unpauses the game and hides the unlock text and
 * target.
 */
using UnityEngine;
using UnityEngine.UI;



public class MileStoneMananger : MonoBehaviour
{

    public CharacterSettingController charSettingController;
    public GameObject target;
    public AdMobBannerInterstitial myAdMob;
    public Text levelText;
    public GameObject unlockObject;
    public Text textUnlockObject;
    public GameObject new1;
    public GameObject new2;
    public GameObject newLeg;
    public GameObject newFace;
    public GameObject newArm;
    public GameObject newPlates;



    void OnEnable()
    {
        
        levelText.text = (PlayerStats.singletonInstance.level - 1).ToString();
        
        myAdMob.NewPreLoadInter();
        
    }
    
    /// <summary>
    /// The pause is repeated on every frame for as long as this component is enabled, not just once
    /// when the panel shows.
    /// </summary>
    void Update()
    {
        GameController.singletonInstance.GlobalPause();
    }



    /// <summary>
    /// The two general new markers always turn on, and at most one part marker is added, matching
    /// the unlock.
    /// </summary>
    public void ShowNewForCharacterSetting(CharacterSpecialUnlocks specialUnlock)
    {
        new1.SetActive(true);
        new2.SetActive(true);

        if (specialUnlock == CharacterSpecialUnlocks.SkipLeg)
        {
            newLeg.SetActive(true);
        }

        if (specialUnlock == CharacterSpecialUnlocks.BabyFace)
        {
            newFace.SetActive(true);
        }

        if (specialUnlock == CharacterSpecialUnlocks.Arms)
        {
            newArm.SetActive(true);
        }

        if (specialUnlock == CharacterSpecialUnlocks.Plates)
        {
            newPlates.SetActive(true);
        }
    }

    public void SetUnlockInfo(string str)
    {
        unlockObject.SetActive(true);
        textUnlockObject.text = str;
    }

    public void StartAdMob()
    {
        // Players at level 15 or below see no ad.
        if(PlayerStats.singletonInstance.level <= 15)
        {
            return;
        }
        
        myAdMob.ShowAdFromMob();
    }


    public void TurnOnTarget()
    {
        target.SetActive(true);
    }

    public void TurnOffTarget()
    {
        GameController.singletonInstance.GlobalUnPaused();
        unlockObject.SetActive(false);
        target.SetActive(false);
    }

}
