/*
 * A pickup that launches upward with a random force each time it is enabled, stops shortly after
 * touching ground tagged "CoinGround", and is used up by openBag. Gems add one gem, and the first
 * gem ever also opens a tutorial and freezes the game. Plain coins credit amount and show it on a
 * free coin text. Other item types copy this pickup's settings into the shared Items object, work
 * out a percentage-based stat value and pass both to the bar manager and market. The pickup
 * deactivates itself when used, and OnEnable restores the pose saved in Awake.
 */
using UnityEngine;
using System.Collections;
using System;

public class coinBag : MonoBehaviour
{
    public bool isGem;
    public BarManager barManager;
    public ItemTypes itemType;
    public float value;
    public Vector3 startPos;
    public Rigidbody rBody;
    public float amount;
    public TextMesh textMesh;

    public Vector3 startAngle;
    public bool contactedGround;
    // shop
    public bool purchased = false;

    public Items iScript;

    public float timerDuration = 60f;
    public BoostType boostType = BoostType.linear;

    public float forceY;
    public float forceX;
    public float forceZ;

    float sendValue;

    void Awake()
    {
        // The placed pose is captured only once, so every later OnEnable puts the bag back at its
        // spawn point.
        startAngle = transform.eulerAngles;
        startPos = transform.position;
    }

    void OnEnable()
    {
        rBody.useGravity = true;
        contactedGround = false;
        transform.position = startPos;
        transform.eulerAngles = startAngle;

        // Random.Range with int arguments excludes the upper bound, so forceY is 400 to 499,
        // forceX is -50 to 49 and forceZ is -30 to -1.
        forceY = UnityEngine.Random.Range(400, 500);
        forceX = UnityEngine.Random.Range(-50, 50);
        forceZ = UnityEngine.Random.Range(-30, 0);

        // Clearing velocity first stops speed left over from an earlier launch from adding to the
        // new one.
        rBody.velocity = Vector3.zero;
        rBody.velocity += new Vector3(forceX,forceY,forceZ);
    }

    public void openBag()
    {
        if (itemType == ItemTypes.itemCoins)
        {
            if (isGem)
            {
                GameController.singletonInstance.AddGem(1);

                // The key is written straight after, so the tutorial and freeze happen only on the
                // first gem.
                if (!PlayerPrefs.HasKey("ghbus0"))
                {
                    // Open it
                    PlayerGameStatus.singletonInstance.gemTutorial.SetActive(true);
                    GameController.singletonInstance.FreezeGame();

                    PlayerPrefs.SetInt("ghbus0", 1);
                }

                gameObject.SetActive(false);
            }
            else
            {
                // The loop bound comes from coinBagsList but indexes uICoinText, so uICoinText
                // needs at least that many entries. If every text is already active, no coins are
                // credited and the bag stays active.
                for (int i = 0; i < PlayerGameStatus.singletonInstance.coinBagsList.Count; i++)
                {
                    if (!PlayerGameStatus.singletonInstance.uICoinText[i].gameObject.activeInHierarchy)
                    {
                        PlayerGameStatus.singletonInstance.uICoinText[i].text = GameUi.singletonInstance.ConvertStr(amount.ToString("n0"));
                        GameController.singletonInstance.UpdateCoin(amount);
                        PlayerGameStatus.singletonInstance.uICoinText[i].gameObject.SetActive(true);
                        PlayerGameStatus.singletonInstance.uICoinText[i].transform.localPosition = new Vector3(UnityEngine.Random.Range(-40,40), -220,0);
                        // Each slot is raised 30 units per index above the base of -220, so slot 2
                        // appears at -160, plus the random X.
                        PlayerGameStatus.singletonInstance.uICoinText[i].transform.localPosition = PlayerGameStatus.singletonInstance.uICoinText[i].transform.localPosition + new Vector3(0,i * 30,0);
                        gameObject.SetActive(false);
                        break;
                    }
                }
            }
        }
        else
        {
            // Create Coin Item Class based on the itemType
            // and give initial Variables.
            iScript.purchased = purchased;
            iScript.cost = 0;
            // Boosts are marked timed and dpc or dps-value items permanent. Any other type keeps
            // whatever permanant value iScript already holds.
            if (itemType == ItemTypes.itemBoostDpc || itemType == ItemTypes.itemBoostDps)
            {
                iScript.permanant = false;
            }

            if (itemType == ItemTypes.itemDpc || itemType == ItemTypes.itemDpsValue)
            {
                iScript.permanant = true;
            }

            iScript.value = value;

            iScript.timerDuration = timerDuration;
            iScript.boostType = boostType;

            iScript.imageItem = this.GetComponent<SpriteRenderer>().sprite;

            // value is read as a percentage of dpc plus the equipment and hero totals. For
            // example, value 10 with dpc 50 and totals of 30 gives 5 + 3 = 8.
            sendValue = (value / 100) * PlayerStats.singletonInstance.dpc;
            sendValue += (value / 100) * (PlayerStats.singletonInstance.equipmentDpcTotal + PlayerStats.singletonInstance.heroesDpcTotal);

            barManager.DeactivateStats(timerDuration, sendValue, itemType);
            MarketScript.singletonInstance.BuyItem(0, value, itemType, iScript);

            gameObject.SetActive(false);
        }


    }


    void Update()
    {
        
    }

    void OnCollisionEnter(Collision col)
    {
        // contactedGround makes the sound and coroutine run once per launch, and OnEnable clears
        // it.
        if (contactedGround) { return; }
        if (col.transform.tag == "CoinGround")
        {
            StartCoroutine(stopPhysics());
            SoundManager.singletonInstance.soundCoinHitGround();
            contactedGround = true;
            
        }
    }

    IEnumerator stopPhysics()
    {
        // The bag keeps moving for half a second after landing before velocity and gravity are
        // switched off.
        yield return new WaitForSeconds(0.5f);
        rBody.velocity = Vector3.zero;
        rBody.useGravity = false;
    }



}
