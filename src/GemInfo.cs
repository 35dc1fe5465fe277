/*
 * One entry in the gem store: it shows an upgrade's state and, when its button is used, charges
 * gems and applies that upgrade. gemUpgradeType selects which branch of SetUI and UseButton runs;
 * the branches read PlayerStats, HeroesManager or GameController, and the hero branches index
 * their arrays with heroIndex. UseButton checks that the upgrade is not already owned or maxed,
 * then calls HaveEnoughGems, applies the effect and only then ApplyGemCost, and finishes with
 * SetUI. While enabled, the entry slides in from below after its delay and sets
 * GameController.pausePlay.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GemInfo : MonoBehaviour
{
    public GemUpgradeType gemUpgradeType;
    public Image imageMain;
    public Text textTitle;
    public Text textDescription;
    public Text textNextLevel;
    public Image imageGem;
    public Text textCost;
    /// <summary>
    /// Gems charged per purchase; for the gems type, Start leaves textCost as set on the object
    /// instead of showing this number.
    /// </summary>
    public int gemCost;
    /// <summary>
    /// Gems credited by RewardGems.
    /// </summary>
    public int gemAmount;
    /// <summary>
    /// Selects the hero for the hero branches of SetUI and UseButton, so it must be a valid index
    /// into the HeroesManager arrays; skill descriptions exist for 0 to 3.
    /// </summary>
    public int heroIndex;
    public string productId = "coin01";
    public Sprite spriteTick;
    public GameObject star;
    public bool isGemTutItem;
    public Image bar;
    public bool ignored;

    /// <summary>
    /// Resting local position captured in Awake; LerpToStart slides back to it.
    /// </summary>
    public Vector3 startPos;

    /// <summary>
    /// Seconds LerpToStart waits before sliding in; GemStoreManager sets it from the entry's place
    /// in the store list.
    /// </summary>
    public float delay = 0;

    public bool turnOff;

    /// <summary>
    /// Captures the layout position before any slide-in moves the entry, then forces the
    /// description's font size, width and overflow and the main image's position and size to fixed
    /// values.
    /// </summary>
    void Awake()
    {
        startPos = transform.localPosition;
        textDescription.fontSize = 14;
        textDescription.GetComponent<RectTransform>().sizeDelta = new Vector2(400, textDescription.GetComponent<RectTransform>().sizeDelta.y);
        textDescription.verticalOverflow = VerticalWrapMode.Overflow;
        imageMain.transform.localPosition = new Vector3(-220, imageMain.transform.localPosition.y, 0);
        imageMain.GetComponent<RectTransform>().sizeDelta = new Vector2(100, 100);

    }

    /// <summary>
    /// The entry leaves its layout group while it animates, is placed 2000 units below, and after
    /// delay moves toward startPos in steps of 0.1 of the distance, one step per short wait.
    /// Vector3.Lerp clamps its factor at 1 and Unity's Vector3 comparison is approximate, so the
    /// loop ends after about ten steps. Restoring ignoreLayout afterwards hands the entry back to
    /// the layout.
    /// </summary>
    IEnumerator LerpToStart()
    {
        GetComponent<LayoutElement>().ignoreLayout = true;
        transform.localPosition = new Vector3(0, -2000, 0);
        yield return new WaitForSeconds(delay);
        Vector3 nPos = transform.localPosition;
        float mover = 0;
        while (transform.localPosition != startPos)
        {
            transform.localPosition = Vector3.Lerp(nPos, startPos, mover);
            yield return new WaitForSeconds(.005f);
            mover += .1f;
        }
        GetComponent<LayoutElement>().ignoreLayout = false;
    }
    // Use this for initialization

    void Start()
    {
        // Gem packs keep the cost text set on the object; other types show their gem cost.
        if (gemUpgradeType != GemUpgradeType.gems)
        {
            textCost.text = gemCost.ToString();
        }

        // SetUI runs now and again two seconds later, so values that change during those first
        // seconds are picked up once more.
        SetUI();
        StartCoroutine(SetInfoAtStart());
    }

    IEnumerator SetInfoAtStart()
    {
        yield return new WaitForSeconds(2f);
        SetUI();
    }

    void OnEnable()
    {
        if (turnOff)
        {
            gameObject.SetActive(true);
        }

        // Every enable replays the slide-in and sets the shared pausePlay flag; it is a single
        // bool, so disabling any one entry clears it even if others stay enabled.
        StartCoroutine(LerpToStart());
        GameController.singletonInstance.pausePlay = true;
        SetUI();
    }

    void OnDisable()
    {
        // Checking the singleton first means disabling does not dereference a missing
        // GameController.
        if (GameController.singletonInstance != null)
        {
            GameController.singletonInstance.pausePlay = false;
        }
    }

    /// <summary>
    /// Marks the entry as owned or maxed: the gem icon and price are hidden and the star is shown.
    /// </summary>
    public void ItemDone()
    {
        imageGem.enabled = false;
        textCost.enabled = false;
        star.SetActive(true);
    }

    /// <summary>
    /// Reverses ItemDone so the price is visible again; the star is optional here.
    /// </summary>
    public void ItemNotDone()
    {
        imageGem.enabled = true;
        textCost.enabled = true;
        if (star != null)
        {
            star.SetActive(false);
        }
    }

    /// <summary>
    /// Only the branch matching gemUpgradeType runs. Types with no branch here, such as
    /// refreshSkillTimer and gems, keep their texts.
    /// </summary>
    public void SetUI()
    {

        
        // The earn-while-away entry is only switched to done once haveRewardCoins is set; until
        // then its texts are left as they are.
        if (gemUpgradeType == GemUpgradeType.earnWhileAway)
        {
            if (GameController.singletonInstance.haveRewardCoins)
            {
                ItemDone();
                textDescription.text = "Your heroes and spotter will earn you coins while you are away!";
            }
        }



        if (gemUpgradeType == GemUpgradeType.crit)
        {
            // Crit levels below critMaxLvl can still be bought. The bar shows levels bought beyond
            // the first, e.g. critLevel 3 of max 10 fills (3 - 1) / 10 = 0.2; the cast to float
            // avoids integer division.
            if (PlayerStats.singletonInstance.critLevel < PlayerStats.singletonInstance.critMaxLvl)
            {
                string currCr = PlayerStats.singletonInstance.GetCritChanceAtLevel(PlayerStats.singletonInstance.critLevel).ToString();
                string nextCr = PlayerStats.singletonInstance.GetCritChanceAtLevel(PlayerStats.singletonInstance.critLevel + 1).ToString();
                textNextLevel.text = "Critical Chance " + currCr + "% > " + nextCr + "%";
                ItemNotDone();
                print(PlayerStats.singletonInstance.critLevel);
                bar.fillAmount = (float)((PlayerStats.singletonInstance.critLevel - 1)) / PlayerStats.singletonInstance.critMaxLvl;
                textDescription.text = "Increase critical chance!";
            }
            else
            {
                textNextLevel.text = "Critical Chance MAXED : " + PlayerStats.singletonInstance.criticalChance + "%";
                ItemDone();
                textDescription.text = string.Empty;
                bar.fillAmount = 1;
            }
        }

        if (gemUpgradeType == GemUpgradeType.unlockHeroLevelCap)
        {
            // Same pattern for the hero level cap: when maxed it shows the current cap with a full
            // bar; otherwise the label previews heroMaxLevel plus capMutiplier, e.g. 100 > 125
            // when the multiplier is 25, and the bar fills (heroCapLevel - 1) / heroCapLevelMax.
            if (HeroesManager.singletonInstance.heroCapLevel >= HeroesManager.singletonInstance.heroCapLevelMax)
            {
                textDescription.text = string.Empty;
                textNextLevel.text = "MAXED Cap Lvl :" + (HeroesManager.singletonInstance.heroMaxLevel).ToString();

                ItemDone();
                bar.fillAmount = 1;
            }
            else
            {
                textNextLevel.text = "Cap LVL :" + (HeroesManager.singletonInstance.heroMaxLevel).ToString() + " > " + (HeroesManager.singletonInstance.heroMaxLevel + HeroesManager.singletonInstance.capMutiplier);
                textDescription.text = "Forever bulking!\nUnlock level cap on heroes";
                ItemNotDone();
                bar.fillAmount = (float)((HeroesManager.singletonInstance.heroCapLevel - 1)) / HeroesManager.singletonInstance.heroCapLevelMax;
            }

        }

        if (gemUpgradeType == GemUpgradeType.upgradeHeroSpeedCrit)
        {
            // heroesAttackSpeed is treated as seconds between attacks, so 1 divided by it gives
            // attacks per second. The preview assumes the next level cuts the interval by 0.1, so
            // an interval of 0.5 shows "2.0 Per sec > 2.5 Per sec". The bar fills level over max,
            // e.g. 3 of 10 gives 0.3.
            if (HeroesManager.singletonInstance.heroesAtkSpdLvl[heroIndex] >= HeroesManager.singletonInstance.maxAttackSpeedLvl)
            {
                string currSpd = (1 / HeroesManager.singletonInstance.heroesAttackSpeed[heroIndex]).ToString("F1");
                textNextLevel.text = "MAXED Atk spd: " + currSpd + " Per sec";
                ItemDone();
                bar.fillAmount = 1;
            }
            else
            {
                ItemNotDone();
                string currSpd = (1 / HeroesManager.singletonInstance.heroesAttackSpeed[heroIndex]).ToString("F1");
                string nextSpd = (1 / (HeroesManager.singletonInstance.heroesAttackSpeed[heroIndex] - .1f)).ToString("F1");
                textNextLevel.text = "Atk spd: " + currSpd + " Per sec > " + nextSpd + " Per sec";
                bar.fillAmount = (float)HeroesManager.singletonInstance.heroesAtkSpdLvl[heroIndex] / HeroesManager.singletonInstance.maxAttackSpeedLvl;
            }
        }

        if (gemUpgradeType == GemUpgradeType.unlockHeroSkill)
        {
            // A skill level of 0 means the skill is not unlocked yet, so the text invites the
            // purchase; any other level shows the skill's effect and marks the entry done. Hero
            // indexes outside 0 to 3 keep their existing description.
            if (HeroesManager.singletonInstance.heroesSkillLvl[heroIndex] == 0)
            {
                if (heroIndex == 0)
                {
                    textDescription.text = "Tap Dmg x2\nUnlock the hero's skill!\nTap hero to activate!";
                }
                if (heroIndex == 1)
                {
                    textDescription.text = "Critical Chance x2\nUnlock the hero's skill!\nTap hero to activate!";
                }
                if (heroIndex == 2)
                {
                    textDescription.text = "Cast a protective spell against the boss!\nUnlock the hero's skill!\nTap hero to activate!";
                }
                if (heroIndex == 3)
                {
                    textDescription.text = "Attack Spd x2\nUnlock the hero's skill!\nTap hero to activate!";
                }
                ItemNotDone();
            }
            else
            {
                if (heroIndex == 0)
                {
                    textDescription.text = "Tap Dmg X2\nTap hero to activate!";
                }
                if (heroIndex == 1)
                {
                    textDescription.text = "Crit Chance X2\nTap hero to activate!";
                }
                if (heroIndex == 2)
                {
                    textDescription.text = "Immune to the boss's magic\nTap hero to activate!";
                }
                if (heroIndex == 3)
                {
                    textDescription.text = "Atk Spd X2\nTap hero to activate!";
                }
                ItemDone();
            }



        }
        // The four combine entries follow one pattern: once PlayerStats reports the slot combined
        // the entry is done; otherwise it shows its pitch and price.
        if (gemUpgradeType == GemUpgradeType.combineBelts)
        {
            if (PlayerStats.singletonInstance.waistCombined)
            {
                textDescription.text = "All belts combined!";

                ItemDone();


            }
            else
            {
                textDescription.text = "One belt to rule them all.\nCombine all purchased belts\nto one big stat!\nWear your favorite belt!";
                ItemNotDone();
            }

        }
        if (gemUpgradeType == GemUpgradeType.combineGloves)
        {
            if (PlayerStats.singletonInstance.gloveCombined)
            {
                textDescription.text = "All gloves combined!";

                ItemDone();


            }
            else
            {
                textDescription.text = "Protect your right hand mostly\nCombine all purchased capes to\none big stat!\nWear your favorite gloves!";
                ItemNotDone();
            }

        }
        if (gemUpgradeType == GemUpgradeType.combineShakes)
        {
            if (PlayerStats.singletonInstance.shakesCombined)
            {
                textDescription.text = "All shakes combined!";

                ItemDone();

            }
            else
            {
                ItemNotDone();
                textDescription.text = "Protein liquid diet ftw.\nCombine all purchased shakes\ninto one big stat! Equip your\nfavorite protein shake!";

            }
        }
        if (gemUpgradeType == GemUpgradeType.combineCape)
        {
            if (PlayerStats.singletonInstance.capeCombined)
            {
                textDescription.text = "All cape combined!";

                ItemDone();

            }
            else
            {
                ItemNotDone();
                textDescription.text = "..Please let me into the gym?\nCombine all purchased capes to\none big stat!\nWear your favorite cape!";

            }
        }
    }

    /// <summary>
    /// Returns true when the balance covers gemCost, equality included; otherwise it opens the
    /// not-enough-gems box and returns false, so callers only need to stop.
    /// </summary>
    public bool HaveEnoughGems()
    {
        if (GameController.singletonInstance.gem >= gemCost)
        {
            return true;
        }
        else
        {
            GameController.singletonInstance.NotEnoughGemBox.SetActive(true);
            return false;
        }

    }




    /// <summary>
    /// Deducts gemCost by adding its negative. UseButton only calls it after HaveEnoughGems has
    /// passed, so on that path the balance cannot go below zero; with a balance of zero nothing is
    /// deducted.
    /// </summary>
    public void ApplyGemCost()
    {
        if (GameController.singletonInstance.gem > 0)
        {
            print("gem minus " + gemCost);
            GameController.singletonInstance.AddGem(-gemCost);

        }


    }

    /// <summary>
    /// The menu sound plays on every press, before any check. Each type first skips silently if
    /// already owned or maxed, then stops early if gems are short; otherwise it applies the upgrade
    /// and charges gems afterwards. An early return also skips the closing SetUI, while the
    /// not-enough box stays open.
    /// </summary>
    public void UseButton()
    {
        SoundManager.singletonInstance.soundMenu();
        if (gemUpgradeType == GemUpgradeType.earnWhileAway)
        {
            if (!GameController.singletonInstance.haveRewardCoins)
            {
                if (!HaveEnoughGems())
                {
                    return;
                }
                // Besides setting haveRewardCoins, the purchase is stored in PlayerPrefs, and the
                // game is unfrozen after the charge.
                RewardNotification.singletonInstance.UpdateNotification(
                    "Next time you return to the game, you can collect coins!", NotiRewardType.coin);
                GameController.singletonInstance.haveRewardCoins = true;
                PlayerPrefs.SetInt("becsg", 1);
                ApplyGemCost();
                GameController.singletonInstance.UnFreezeGame();
            }
        }
        if (gemUpgradeType == GemUpgradeType.crit)
        {
            if (PlayerStats.singletonInstance.critLevel < PlayerStats.singletonInstance.critMaxLvl)
            {
                if (!HaveEnoughGems())
                {
                    return;
                }
                PlayerStats.singletonInstance.IncreaseCritLevel();
                ApplyGemCost();
            }
        }


        // The skill-timer refresh has no owned or maxed state, so it can be bought repeatedly.
        if (gemUpgradeType == GemUpgradeType.refreshSkillTimer)
        {
            if (!HaveEnoughGems())
            {
                return;
            }
            SkillManager.singletonInstance.RefreshAllSkill();
            RewardNotification.singletonInstance.UpdateNotification("All active skills has been reseted!", NotiRewardType.none);
            ApplyGemCost();
        }

        if (gemUpgradeType == GemUpgradeType.unlockHeroLevelCap)
        {
            if (HeroesManager.singletonInstance.heroCapLevel < HeroesManager.singletonInstance.heroCapLevelMax)
            {


                if (!HaveEnoughGems())
                {
                    return;
                }
                HeroesManager.singletonInstance.IncreaseHeroLevelCap(1);
                ApplyGemCost();
            }
        }

        if (gemUpgradeType == GemUpgradeType.upgradeHeroSpeedCrit)
        {
            // A hero must be both below the attack speed cap and purchased; an unpurchased hero
            // only gets a notification, and a maxed one gets nothing.
            if (HeroesManager.singletonInstance.heroesAtkSpdLvl[heroIndex] < HeroesManager.singletonInstance.maxAttackSpeedLvl)
            {
                if (HeroesManager.singletonInstance.heroesPurchaseState[heroIndex])
                {

                    if (!HaveEnoughGems())
                    {
                        return;
                    }
                    HeroesManager.singletonInstance.IncreaseHeroesAttackSpeed(heroIndex);
                    ApplyGemCost();

                }
                else
                {
                    RewardNotification.singletonInstance.UpdateNotification("You have not purchased this hero",
                        NotiRewardType.locked);
                }
            }
        }

        if (gemUpgradeType == GemUpgradeType.unlockHeroSkill)
        {
            // The skill branch checks purchase before level; a skill already at level 1 or above
            // is not sold again.
            if (HeroesManager.singletonInstance.heroesPurchaseState[heroIndex])
            {
                if (HeroesManager.singletonInstance.heroesSkillLvl[heroIndex] <= 0)
                {

                    if (!HaveEnoughGems())
                    {
                        return;
                    }
                    HeroesManager.singletonInstance.IncreaseSkillLevel(heroIndex);
                    ApplyGemCost();

                }
            }
            else
            {
                RewardNotification.singletonInstance.UpdateNotification("You have not purchased this hero",
                        NotiRewardType.locked);
            }
        }

        // Each combine purchase happens once: after the PlayerStats flag is set, further presses
        // skip it without charging.
        if (gemUpgradeType == GemUpgradeType.combineShakes)
        {
            if (!PlayerStats.singletonInstance.shakesCombined)
            {
                if (!HaveEnoughGems())
                {
                    return;
                }
                PlayerStats.singletonInstance.CombineShakes();
                ApplyGemCost();
            }
        }
        if (gemUpgradeType == GemUpgradeType.combineBelts)
        {
            if (!PlayerStats.singletonInstance.waistCombined)
            {
                if (!HaveEnoughGems())
                {
                    return;
                }
                PlayerStats.singletonInstance.CombineWaist();
                ApplyGemCost();
            }
        }
        if (gemUpgradeType == GemUpgradeType.combineCape)
        {
            if (!PlayerStats.singletonInstance.capeCombined)
            {
                if (!HaveEnoughGems())
                {
                    return;
                }
                PlayerStats.singletonInstance.CombineCapes();
                ApplyGemCost();
            }
        }
        if (gemUpgradeType == GemUpgradeType.combineGloves)
        {
            if (!PlayerStats.singletonInstance.gloveCombined)
            {
                if (!HaveEnoughGems())
                {
                    return;
                }
                PlayerStats.singletonInstance.CombineGlove();
                ApplyGemCost();
            }
        }      

        if (gemUpgradeType == GemUpgradeType.gems)
        {
            // Gem packs are not paid in gems; the purchase is passed to the in-app store with this
            // entry's productId and the entry itself.
            inAppUi.singletonInstance.buyGem(productId, GetComponent<GemInfo>());

        }
        // Rebuilds the texts so an upgrade bought above shows its new level or done state at once.
        SetUI();
    }

    /// <summary>
    /// Credits gemAmount, logs the in-app purchase through SaveData and hides the AdMob banner if
    /// the mobile ad plugin has been initialised.
    /// </summary>
    public void RewardGems()
    {
        GameController.singletonInstance.AddGem(gemAmount);
        //add analytics value
        SaveData.singletonInstance.LogInAppUsed();
        
        if (GoogleMobileAd.IsInited)
        {
        	UnityAdControl.singletonInstance.GetComponent<AdMobBanner>().HideBanner();
        }
    }
}
