using UnityEngine;
using System.Collections;

/// <summary>
/// Holds the player's glow effects: hand effects attached to the forearms, and a foot particle
/// burst that keeps looping while boosts keep arriving.
/// </summary>
public class PlayerEffects : MonoBehaviour
{

    private static PlayerEffects _instance;

    /// <summary>
    /// Falls back to a scene search when read before Awake runs. A PlayerEffects must exist in the
    /// scene, or the DontDestroyOnLoad call fails on null.
    /// </summary>
    public static PlayerEffects singletonInstance
    {
        get
        {
            if (_instance == null)
            {
                _instance = GameObject.FindObjectOfType<PlayerEffects>();
                DontDestroyOnLoad(_instance.gameObject);
            }

            return _instance;
        }
    }

    /// <summary>
    /// The first instance survives scene loads. Any later copy destroys its whole GameObject, so
    /// only one remains.
    /// </summary>
    void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
            DontDestroyOnLoad(this);
        }
        else
        {
            if (this != _instance)
            {
                Destroy(this.gameObject);
            }
        }
    }

    public HeroesManager heroesManager;

    public AccessoryManager accessoryManager;

    public PlayerAnimation playerAnimation;

    public Vector3 spawnPos;

    public characterBodyParts charBody;

    public Transform feet;

    //HAND STAT EFFECTS
    public GameObject StatHandR;
    public GameObject StatHandL;
    public GameObject StatFeet;

    public ParticleSystem feetParticleSystem;
    public bool feetActive;

    public Coroutine playerFeetCoroutine;

    // Use this for initialization
    void Start()
    {
        heroesManager = HeroesManager.singletonInstance;
        accessoryManager = AccessoryManager.singletonInstance;

        MoveEffectsToPlayersHands();

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.P)) { UsePlayerStatEffect(); }

    }

    /// <summary>
    /// Parents each hand effect to its forearm and zeroes its local position, so the effect sits on
    /// the forearm pivot and follows the arm animation.
    /// </summary>
    public void MoveEffectsToPlayersHands()
    {
        //Effect for left hand
        StatHandL.transform.SetParent(charBody.GetComponent<characterBodyParts>().forearmLeft.transform);
        StatHandL.transform.localPosition = Vector3.zero;

        //Effect for right hand
        StatHandR.transform.SetParent(charBody.GetComponent<characterBodyParts>().forearmRight.transform);
        StatHandR.transform.localPosition = Vector3.zero;

    }

    /// <summary>
    /// Also triggered by the P key in Update. This class turns the hand effects on but never turns
    /// them off.
    /// </summary>
    public void UsePlayerStatEffect()
    {
        //stop current coroutiene if it exists.
        if (playerFeetCoroutine != null){ StopCoroutine(playerFeetCoroutine); }
        //If the feet isn't active then toggle off incase its on.
        if (!feetActive) { StatFeet.SetActive(false); }
        //Set this to true to look like we have a contineous particle, then we turn it off manually
        feetParticleSystem.loop = true;
        //Toggle the effect on.
        StatFeet.SetActive(true);

        // Restarted on every call, so the 0.3 second window counts from the latest boost and an
        // older timer cannot end the loop early. While feetActive is true, StatFeet is left on and
        // the running burst continues.
        playerFeetCoroutine = StartCoroutine(TurnFeetOff());

        //Toggle on hand effects.
        StatHandL.SetActive(true);
        StatHandR.SetActive(true);

    }

    /// <summary>
    /// After 0.3 seconds looping is turned off, so the particle system finishes its current cycle
    /// and stops on its own instead of being cut off.
    /// </summary>
    IEnumerator TurnFeetOff()
    {
        //Toggle Feet effect to set on.
        feetActive = true;

        //Wait for second.
        yield return new WaitForSeconds(0.3f);

        //Set is to setoff to turn off effect.
        feetActive = false;

        //Turn off the loop. 
        feetParticleSystem.loop = false;
    }

    public void UseHeroesStatEffect(int heroesIndex)
    {
        
    }




    public void UseSpecialEffect(ItemTypes myItemType, int heroesIndex)
    {
        //Special effect on player
        if (myItemType == ItemTypes.none) { }

        if (myItemType == ItemTypes.itemDpsValue)
        {   }

        if (myItemType == ItemTypes.itemBoostDpc)
        { }

        if (myItemType == ItemTypes.itemBoostDpc)
        { }

        //Special effects on heroes
        if (myItemType == ItemTypes.heroes)
        {
            print("Index of : " + heroesIndex);
        }
    }


}
