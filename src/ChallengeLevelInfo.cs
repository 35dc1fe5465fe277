/*
 * Drives one challenge-stage button. Start fills the stage, level-requirement and reward labels.
 * OnEnable compares the manager's challenge level and the player's level with this stage to show
 * it as cleared, hide the requirement, and lock or unlock the button. UseButton copies this
 * stage's settings and the component itself into ChallengeManager, then starts the level.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChallengeLevelInfo : MonoBehaviour {

    public ChallengeRewardType rewardType;
    public int rewardAmount = 1;
    public Image imageLock;
    public float lvlReq;
    public float weight;
    public string stageText;
    public int stageNumber;
    public Text textStage, textReqLvl;

    public float timeLimit = 30;
    public int repNeeded = 20;
    
    public Button myButton;
    public ChallengeManager challengeManager;
    public Image imageReward;
    public Sprite spriteCoin, spriteGem;
    public Text textReward;

    public bool isLocked, isRightLevel, isLevelCleared;

	public Image buttonImage;

	public Sprite spriteButtonLocked, spriteButtonUnlocked;

    public GameObject gameObjectReward;

    public Text textCleared;

    public RectTransform buttonBackground;

    public string myRank = string.Empty;
    public Text textRank;

    public int bgIndex;

    // Use this for initialization
    void Start()
    {
        textStage.text = "STAGE " + stageNumber.ToString();

        textReqLvl.text = "LVL REQ: " + lvlReq.ToString();

        if(rewardType == ChallengeRewardType.coin)
        {
            imageReward.sprite = spriteCoin;
            // Only the coin icon is resized; the gem keeps its layout size.
            imageReward.GetComponent<RectTransform>().sizeDelta = new Vector2(15, 15);
        }
        else
        {
            imageReward.sprite = spriteGem;
        }

        int substrValue = returnSubstringValue(rewardAmount);

        // Larger rewards are formatted with thousands separators and passed through
        // GameUi.ConvertStr. The result is cut to its first substrValue characters plus its final
        // character.
        if (rewardAmount > 999)
        {
            textReward.text = GameUi.singletonInstance.ConvertStr(rewardAmount.ToString("n0"));
            textReward.text = textReward.text.Substring(0, substrValue) + textReward.text[textReward.text.Length - 1];
        }
        else
        {
            textReward.text = rewardAmount.ToString();
        }
    }

    void OnEnable()
    {
        textRank.text = myRank;

        // isRightLevel is only ever set true here, so once a stage has been reachable it stays
        // reachable while this object lives.
        if(challengeManager.challengeLevel >= stageNumber)
        {
            isRightLevel = true;
        }

        // Stages below the current challenge level show as cleared instead of showing the
        // requirement and reward.
        if (challengeManager.challengeLevel > stageNumber)
        {
            textReqLvl.gameObject.SetActive(false);

            gameObjectReward.SetActive(false);

            textCleared.gameObject.SetActive(true);

            buttonBackground.sizeDelta = new Vector2(150, 47.4f);
        }

        // Meeting the level requirement hides its label and moves the reward to a fixed spot: x
        // -15 for gems and -28.39 for coins.
        if (PlayerStats.singletonInstance.level >= lvlReq)
        {
            textReqLvl.gameObject.SetActive(false);

            buttonBackground.sizeDelta = new Vector2(150, 47.4f);

            if (rewardType == ChallengeRewardType.gem)
            {
                gameObjectReward.transform.localPosition = new Vector3(-15f, -17.91f, 0f);
            }
            else
            {
                gameObjectReward.transform.localPosition = new Vector3(-28.39f, -17.91f, 0f);
            }
        }

        // The two tests are exact opposites, so isLocked is reassigned on every enable.
        if(PlayerStats.singletonInstance.level < lvlReq || !isRightLevel)
        {
            isLocked = true;
        }

        if (PlayerStats.singletonInstance.level >= lvlReq && isRightLevel)
        {
            isLocked = false;
        }

        if(isLocked)
        {
            // Locking disables the Button component and swaps only the sprite; the button stays
            // visible.
            myButton.enabled = false;
			buttonImage.sprite = spriteButtonLocked;
        }
        else
        {
            myButton.enabled = true;

			buttonImage.sprite = spriteButtonUnlocked;
        }
    }

	public void UseButton()
	{
		challengeManager.repMax = repNeeded;
		challengeManager.levelTimerMax = timeLimit;
        challengeManager.bgToSetIndex = bgIndex;
        // Passes this component so the manager can refer back to the stage it started; every value
        // is assigned before StartChallengeLevel runs.
        challengeManager.thisLevelInfo = GetComponent<ChallengeLevelInfo>();

        challengeManager.weight = weight;
        challengeManager.stageInProcess = stageNumber;

        challengeManager.StartChallengeLevel();
	}

    /// <summary>
    /// Thresholds are checked in ascending order and the last one met wins, so the result depends
    /// on the digit count: 2 for 5, 8, 11, 14 or 17 digits and 3 otherwise. For example, 25,000
    /// gives 2 and 150,000 gives 3.
    /// </summary>
    public int returnSubstringValue(float valueToMeasure)
    {
        int valueToSubString = 3;

        if (valueToMeasure >= 1000)
        {
            valueToSubString = 3;
        }
        

        if (valueToMeasure >= 10000)
        {
            valueToSubString = 2;
        }

        if (valueToMeasure >= 100000)
        {
            valueToSubString = 3;
        }

        if (valueToMeasure >= 1000000)
        {
            valueToSubString = 3;
        }

        if (valueToMeasure >= 10000000)
        {
            valueToSubString = 2;
        }

        if (valueToMeasure >= 100000000)
        {
            valueToSubString = 3;
        }

        if (valueToMeasure >= 1000000000)
        {
            valueToSubString = 3;
        }
        
        if (valueToMeasure >= 10000000000)
        {
            valueToSubString = 2;
        }

        if (valueToMeasure >= 100000000000)
        {
            valueToSubString = 3;
        }

        if (valueToMeasure >= 1000000000000)
        {
            valueToSubString = 3;
        }
        
        if (valueToMeasure >= 10000000000000)
        {
            valueToSubString = 2;
        }

        if (valueToMeasure >= 100000000000000)
        {
            valueToSubString = 3;
        }

        if (valueToMeasure >= 1000000000000000)
        {
            valueToSubString = 3;
        }
     
        if (valueToMeasure >= 10000000000000000)
        {
            valueToSubString = 2;
        }

        if (valueToMeasure >= 100000000000000000)
        {
            valueToSubString = 3;
        }

        return valueToSubString;
    }
}
