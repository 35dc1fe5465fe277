/*
 * A singleton that plays one-shot sounds. Each method switches a child object off and then on,
 * which restarts whatever that object does when enabled. The saved PlayerPrefs key "sinfo" stores
 * the mute state: 1 means off and 0 means on. While muted the whole manager object is inactive, so
 * its child sounds are inactive in the hierarchy even when a method switches them on.
 * toggleSoundOnOff flips the state and saves it; Awake applies the saved state at start.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    private static SoundManager _instance; //singleton

    public GameObject repClearedSound;
    public GameObject bossStartSound;
    public GameObject failBossSound;
    public GameObject menuSound;
    public GameObject levelChangeSound;
    public GameObject leaveBossSound;
    public GameObject useItemSound;
    public GameObject cantUseItemSound;

    public GameObject changeCharacterSound;

    public GameObject weightChangeSound;
    public GameObject pickUpWeightSound;
    public GameObject bossDefeatedSound;

    public GameObject allSounds;
    public GameObject soundCoinLanded;
    public GameObject iconSound;
    public GameObject skillSound;


    /// <summary>
    /// Indexed by soundPlatePressed; the index passed must lie within this array.
    /// </summary>
    public GameObject[] plateClickSounds;

    public GameObject soundGiftBoxOpen;

    public GameObject soundShufflingObj;

    public GameObject soundVendingDispenseObj;

    public GameObject soundBeatBigBoss;

    public GameObject soundHappyFeeling;


    /// <summary>
    /// Turning the object off first lets a sound that is still playing start again from the
    /// beginning.
    /// </summary>
    public void soundBeatBigBossF() //soundBeatBigBoss
    {
        soundBeatBigBoss.SetActive(false);
        soundBeatBigBoss.SetActive(true);
    }

    public void SoundHappyFeeling()
    {
        soundHappyFeeling.SetActive(false);
        soundHappyFeeling.SetActive(true);
    }

    /// <summary>
    /// Picks one plate sound by index, using the same off-then-on restart.
    /// </summary>
    public void soundPlatePressed(int i)
    {
        plateClickSounds[i].SetActive(false);
        plateClickSounds[i].SetActive(true);
    }

    public void soundGiftOpens()
    {
        soundGiftBoxOpen.SetActive(false);
        soundGiftBoxOpen.SetActive(true);
    }

    public void soundShuffling()
    {
        soundShufflingObj.SetActive(false);
        soundShufflingObj.SetActive(true);
    }


    public void soundVenderDispense()
    {
        soundVendingDispenseObj.SetActive(false);
        soundVendingDispenseObj.SetActive(true);
    }

    /// <summary>
    /// Falls back to a scene search when no instance is stored yet. FindObjectOfType skips inactive
    /// objects, so a muted manager is only reachable through the instance Awake stored.
    /// </summary>
    public static SoundManager singletonInstance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<SoundManager>();
                DontDestroyOnLoad(_instance.gameObject);
            }

            return _instance;
        }
    }

    private void Awake() {

        // A missing key leaves sound on.
        if (PlayerPrefs.HasKey("sinfo"))
        {

            if (PlayerPrefs.GetInt("sinfo") == 1)
            {

               

                print("is off");
                // Awake still runs to its end after this, so the singleton assignment below still
                // happens for a muted manager.
                gameObject.SetActive(false);
                // Updates the sound toggle icon to match the muted state loaded here.
                iconSound.GetComponent<sound>().setIcon();



            }
        }
            //Singleton only one susally on game manager
            if (_instance == null)
        {
            //if theres no singleton
            //then this is the static version of this script
            _instance = this;
            // Keeps the first instance across scene loads; later copies destroy their own object
            // below.
            DontDestroyOnLoad(this);
        }
        else if (this != _instance) //if its not already there diestroy yourser instead of 
        {

            Destroy(gameObject);
        }
        //end of singleton code
    }


    public void soundRepCleared()
    {
        // The deadlift style plays no rep-cleared sound.
        if(PlayerAnimation.singletonInstance.myLiftStyles == liftStyles.deadlift)
        {
            return;
        }
        repClearedSound.SetActive(false);
        repClearedSound.SetActive(true);
    }

    public void soundBossStart()
    {
        bossStartSound.SetActive(false);
        bossStartSound.SetActive(true);
    }

    public void soundFailBoss()
    {
        failBossSound.SetActive(false);
        failBossSound.SetActive(true);
    }

    public void soundMenu()
    {
        menuSound.SetActive(false);
        menuSound.SetActive(true);
    }

    public void soundLevelChange()
    {
        levelChangeSound.SetActive(false);
        levelChangeSound.SetActive(true);
        
    }

    public void soundLeaveBoss()
    {
        leaveBossSound.SetActive(false);
        leaveBossSound.SetActive(true);
    }

    public void soundUseItem()
    {
        useItemSound.SetActive(false);
        useItemSound.SetActive(true);
    }

    public void soundCantUseItem()
    {
        cantUseItemSound.SetActive(false);
        cantUseItemSound.SetActive(true);
    }

    public void soundChangeCharacter()
    {
        changeCharacterSound.SetActive(false);
        changeCharacterSound.SetActive(true);
    }

    public void soundWeightChange()
    {
        weightChangeSound.SetActive(false);
        weightChangeSound.SetActive(true);
    }

    public void soundPickUpWeight()
    {
        // Unlike the other methods, this one only switches the object on, so a call while it is
        // still active does not restart it.
        if(PlayerAnimation.singletonInstance.isChick == false) { 

        pickUpWeightSound.SetActive(true);
        }
    }

    public void soundBossDefeated()
    {
        bossDefeatedSound.SetActive(false);
        bossDefeatedSound.SetActive(true);
    }
    public void soundCoinHitGround()
    {
        soundCoinLanded.SetActive(false);
        soundCoinLanded.SetActive(true);
    }

    public void toggleSoundOnOff()
    {
        // Flipping the manager object mutes or unmutes every child sound at once.
        gameObject.SetActive(!gameObject.activeInHierarchy);
        if (gameObject.activeInHierarchy)
        {
            print("is on");
            // 0 is read back by Awake as sound on; 1 below means off.
            PlayerPrefs.SetInt("sinfo", 0);
        }
        else
        {
            print("is off");
            PlayerPrefs.SetInt("sinfo", 1);
        }
    }


}
