/*
 * Singleton HUD that keeps the level, rep count, tap and idle damage, stamina bars and boss
 * controls in step with the game's other singletons. Start launches a coroutine that calls
 * MyUpdate every 0.1 seconds. MyUpdate sums damage from PlayerStats and HeroesManager, shortens it
 * with ConvertStr, then refreshes the bars and the boss or minion controls. ConvertStr turns a
 * grouped whole-number string into a short label with a magnitude suffix and is also used by the
 * gem store. simplifiedMyCurrency is a static variant that divides the number instead of cutting
 * its text. ConvertStr keeps its work in instance fields, so calls share that scratch state.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GameUi : MonoBehaviour
{

    public Text textLevel;
    public Text textSet;
    public Text textDpc;
    public Text textDps;
    public Text textCoin;
    public Text textDpsTimer;
    public GameObject bossTimer;
    public GameObject buttonEnterBoss;
    public GameObject buttonLeaveBoss;
    public Text bossTimeLimit;

    public Image staBarImage;
    public Image fillBar;
    public Color lvlOutlineColor;
    public Color lvlTextColor;
    public GameObject adWarningBox;

    public GameObject screenshotSplash;

    /// <summary>
    /// Damage totals from the last MyUpdate pass, rebuilt from scratch each time rather than
    /// accumulated.
    /// </summary>
    float totalDpc;
    float totalDps;


    public GameObject hintTinyBoss;
    public GameObject hintMiniBoss;
    public GameObject hintBoss;

    public Text textBossHp;
    public GameObject helpObject;

    private static GameUi _instance;

    /// <summary>
    /// Scratch state for ConvertStr: strValueDisplay holds the text being shortened, value the
    /// parsed number, charToAdd the chosen suffix and valueString the float's own text when the
    /// exponent path runs. MyUpdate also writes strValueDisplay, so these hold whatever the last
    /// call left.
    /// </summary>
    string strValueDisplay = string.Empty;
    public string valueString = string.Empty;
    float value;
    string charToAdd = string.Empty;
    /// <summary>
    /// ConvertStr resets this to 5 on each call, so a value set in the Inspector does not reach the
    /// output.
    /// </summary>
    public int limitChar = 5;

    /// <summary>
    /// Lazy accessor: when nothing is cached it searches the scene and marks the result to survive
    /// scene loads; Awake normally fills the cache first.
    /// </summary>
    public static GameUi singletonInstance
    {
        get
        {

            if (_instance == null)
            {
                _instance = FindObjectOfType<GameUi>();
                DontDestroyOnLoad(_instance.gameObject);
            }


            return _instance;
        }
    }

    /// <summary>
    /// The first GameUi to wake becomes the shared instance and persists across scene loads; any
    /// later copy destroys its own GameObject so only one HUD keeps updating.
    /// </summary>
    void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
            DontDestroyOnLoad(this);
        }
        else if (this != _instance)
        {
            Destroy(this.gameObject);
        }
    }








    void Start()
    {

        // The coin label is set once here; afterwards it only changes through UpdateTextCoin.
        StartCoroutine(SlowUpdate());
        singletonInstance.UpdateTextCoin(singletonInstance.ConvertStr((GameController.singletonInstance.coins.ToString("n0"))));

        // Fills every label immediately instead of leaving them blank until SlowUpdate's first
        // tick 0.1 seconds later.
        MyUpdate();
    }



    IEnumerator SlowUpdate()
    {
        // The flag never changes, so this refreshes the HUD ten times a second until the coroutine
        // is stopped along with the component or its object.
        bool alwaysUpdate = true;
        while (alwaysUpdate)
        {
            yield return new WaitForSeconds(0.1f);
            MyUpdate();
        }

    }

    public void MyUpdate()
    {
        textLevel.text = "Total Level: " + PlayerStats.singletonInstance.level;
        textSet.text = "" + PlayerGameStatus.singletonInstance.curRep + " / " + PlayerGameStatus.singletonInstance.maxRep;
        // The current timer is shown with two decimals, so 3.5 reads as 3.50.
        textDpsTimer.text = "Dps Time: " + PlayerGameStatus.singletonInstance.dpsTimer.ToString("F2") + " / " + PlayerStats.singletonInstance.dpsTimerMax;

        // Both branches compute the same total tap damage; they differ only in that, when dpcTemp
        // is zero or below and base dpc is under 1000, " TAP" is appended to the label.
        if (PlayerStats.singletonInstance.dpcTemp > 0)
        {
            totalDpc = (PlayerStats.singletonInstance.dpc + PlayerStats.singletonInstance.equipmentDpcTotal + PlayerStats.singletonInstance.heroesDpcTotal + PlayerStats.singletonInstance.skillDpcTotal);
            strValueDisplay = string.Empty;
            strValueDisplay = ConvertStr((totalDpc.ToString("n0")));
            textDpc.text = strValueDisplay;
        }
        else
        {
            totalDpc = (PlayerStats.singletonInstance.dpc + PlayerStats.singletonInstance.equipmentDpcTotal + PlayerStats.singletonInstance.heroesDpcTotal + PlayerStats.singletonInstance.skillDpcTotal);
            strValueDisplay = string.Empty;
            strValueDisplay = ConvertStr((totalDpc.ToString("n0")));
            textDpc.text = strValueDisplay;
            if (PlayerStats.singletonInstance.dpc < 1000f)
            {
                textDpc.text += " TAP";
            }
        }


        if (PlayerStats.singletonInstance.dpsTemp > 0)
        {
            // Adds base and equipment DPS, each of four heroes' DPS plus its boost (indices 0 to
            // 3, so both HeroesManager lists need at least four entries) and skill DPS. As with
            // tap damage, the else branch differs only by appending " AUTO TAP" when dpsTemp is
            // zero or below and base dps is under 1000.
            totalDps = (PlayerStats.singletonInstance.dps + PlayerStats.singletonInstance.equipmentDpsTotal + HeroesManager.singletonInstance.heroesDpsValue[0] + HeroesManager.singletonInstance.heroBoostedDpsList[0] + HeroesManager.singletonInstance.heroesDpsValue[1] + HeroesManager.singletonInstance.heroBoostedDpsList[1] + HeroesManager.singletonInstance.heroesDpsValue[2] + HeroesManager.singletonInstance.heroBoostedDpsList[2] + HeroesManager.singletonInstance.heroesDpsValue[3] + HeroesManager.singletonInstance.heroBoostedDpsList[3] + PlayerStats.singletonInstance.skillDpsTotal);
            strValueDisplay = string.Empty;
            strValueDisplay = ConvertStr((totalDps.ToString("n0")));
            textDps.text = strValueDisplay;


        }
        else
        {

            totalDps = (PlayerStats.singletonInstance.dps + PlayerStats.singletonInstance.equipmentDpsTotal + HeroesManager.singletonInstance.heroesDpsValue[0] + HeroesManager.singletonInstance.heroBoostedDpsList[0] + HeroesManager.singletonInstance.heroesDpsValue[1] + HeroesManager.singletonInstance.heroBoostedDpsList[1] + HeroesManager.singletonInstance.heroesDpsValue[2] + HeroesManager.singletonInstance.heroBoostedDpsList[2] + HeroesManager.singletonInstance.heroesDpsValue[3] + HeroesManager.singletonInstance.heroBoostedDpsList[3] + PlayerStats.singletonInstance.skillDpsTotal);
            strValueDisplay = string.Empty;
            strValueDisplay = ConvertStr((totalDps.ToString("n0")));
            textDps.text = strValueDisplay;
            if (PlayerStats.singletonInstance.dps < 1000f)
            {
                textDps.text += " AUTO TAP";
            }

        }

        // Runs on every refresh so the bars and boss controls follow the game state at the same
        // 0.1 second rate as the texts.
        UpdateStaminiaGUI();

        UpdateBossOrMinionUI();
    }

    /// <summary>
    /// Shows the rep counter when no boss is available; otherwise toggles the enter and leave
    /// buttons and the timer by state.
    /// </summary>
    public void UpdateBossOrMinionUI()
    {
        if (!PlayerGameStatus.singletonInstance.canFightBoss)
        {
            buttonEnterBoss.SetActive(false);
            buttonLeaveBoss.SetActive(false);
            bossTimer.SetActive(false);
            textSet.gameObject.SetActive(true);
        }
        else
        {

            // States other than MinionRep and BossRep fall through the switch and leave the
            // buttons, timer and rep text as they were.
            switch (PlayerGameStatus.singletonInstance.monsterRepState)
            {
                case MonsterRepState.MinionRep:
                    buttonLeaveBoss.SetActive(false);
                    bossTimer.SetActive(false);
                    buttonEnterBoss.SetActive(true);
                    textSet.gameObject.SetActive(false);

                    break;
                case MonsterRepState.BossRep:
                    textSet.gameObject.SetActive(false);
                    buttonEnterBoss.SetActive(false);
                    bossTimer.SetActive(true);
                    buttonLeaveBoss.SetActive(true);
                    break;

            }

        }
    }



    /// <summary>
    /// Takes already formatted text; callers normally pass a ConvertStr result.
    /// </summary>
    public void UpdateTextCoin(string strCoin)
    {
        textCoin.text = strCoin;
    }



    /// <summary>
    /// Expects a whole-number string with group separators, as produced by ToString("n0"). The
    /// suffix comes from the parsed value, but the digits come from the text: it keeps the first
    /// five characters and turns commas into dots. Example: "1,234,567" parses to 1234567, in the
    /// million range, so the text is cut to "1,234" and returned as "1.234M"; "12,345" becomes
    /// "12.34K"; "999" is shorter than five characters and returns "999".
    /// </summary>
    public string ConvertStr(string strToConv)
    {
        value = float.Parse(strToConv);
        strValueDisplay = strToConv;
        charToAdd = string.Empty;
        // The ranges are disjoint, so at most one of these checks sets the suffix; negative values
        // match none and get no suffix.
        if (value >= 0 && value < 1000)
        {
            charToAdd = string.Empty;
        }
        if (value >= 1000 && value < Mathf.Pow(10, 6))
        {
            charToAdd = "K";
        }
        if (value >= Mathf.Pow(10, 6) && value < Mathf.Pow(10, 9))
        {
            charToAdd = "M";
        }
        if (value >= Mathf.Pow(10, 9) && value < Mathf.Pow(10, 12))
        {
            charToAdd = "B";
        }
        if (value >= Mathf.Pow(10, 12) && value < Mathf.Pow(10, 15))
        {
            charToAdd = "T";
        }
        if (value >= Mathf.Pow(10, 15) && value < Mathf.Pow(10, 18))
        {
            charToAdd = "Q";
        }
        if (value >= Mathf.Pow(10, 18))
        {
            // At 1e18 and above, float's default text is in exponent form such as "1E+18", so its
            // last two characters are read as the power of ten: 18 to 20 gives "QQ", 21 to 23 "R",
            // 24 to 26 "S", 27 to 29 "SS", and above 29 the method returns "2 much" with no
            // digits.
            valueString = value.ToString();
            char tensDigit = valueString[valueString.Length - 2];
            char onesDigit = valueString[valueString.Length - 1];
            string exponentText = tensDigit + "" + onesDigit;
            int exponent = int.Parse(exponentText);
            if (exponent <= 20)
            {
                charToAdd = "QQ";
            }
            if (exponent > 20)
            {
                charToAdd = "R";
            }
            if (exponent > 23)
            {
                charToAdd = "S";
            }
            if (exponent > 26)
            {
                charToAdd = "SS";
            }
            if (exponent > 29)
            {
                return "2 much";
            }
        }
        limitChar = 5;
        // Cutting at five characters keeps labels short, e.g. "123,456,789" becomes "123,4" and,
        // after the replace below, "123.4M".
        if (strValueDisplay.Length >= 5)
        {
            strValueDisplay = strValueDisplay.Substring(0, limitChar);
        }

        // Group commas become decimal points, so the kept digits read as a scaled number such as
        // 1.234 rather than 1,234.
        strValueDisplay = strValueDisplay.Replace(",", ".");

        return strValueDisplay + charToAdd;
    }

    private void UpdateStaminiaGUI()
    {
        // The boss bar shows remaining time as a fraction of the maximum, so 15 of 30 seconds
        // fills half; the label truncates toward zero, so 12.7 seconds reads "12".
        staBarImage.fillAmount = GameController.singletonInstance.bossTimer / GameController.singletonInstance.bossTimerMax;
        bossTimeLimit.text = ((int)GameController.singletonInstance.bossTimer).ToString();

        // Dividing by 1 leaves mover unchanged; Unity clamps fillAmount to the 0 to 1 range.
        fillBar.fillAmount = PlayerAnimation.singletonInstance.mover / 1;
    }



    /// <summary>
    /// Unlike ConvertStr, this parses a plain number, drops the fraction and divides by the power
    /// of a thousand chosen from the digit count, keeping five characters of the quotient. Example:
    /// "12345.6" truncates to "12345", five digits select K, and 12345 / 1000 = 12.345 is cut to
    /// "12.34", giving "12.34K".
    /// </summary>
    public static string simplifiedMyCurrency(string strSimplified)
    {
        float convValue = float.Parse(strSimplified);
        // F0 on the truncated value gives plain digits with no separators, so the string length
        // equals the digit count the checks below test.
        strSimplified = System.Math.Truncate(convValue).ToString("F0");
        //add K char
        if (strSimplified.Length >= 4 && strSimplified.Length < 7)
        {
            // Each suffixed result is at most six characters, so once a branch runs none of the
            // later length checks can match; values under four digits, like "999", pass through
            // unchanged.
            strSimplified = (double.Parse(strSimplified) / (1000)).ToString();
            if (strSimplified.Length >= 5)
            {
                strSimplified = strSimplified.Substring(0, 5);
            }
            strSimplified += "K";
        }
        //add M char
        if (strSimplified.Length >= 7 && strSimplified.Length < 10)
        {
            strSimplified = (double.Parse(strSimplified) / (1000000)).ToString();
            if (strSimplified.Length >= 5)
            {
                strSimplified = strSimplified.Substring(0, 5);
            }
            strSimplified += "M";
        }
        //add B char
        if (strSimplified.Length >= 10 && strSimplified.Length < 13)
        {
            strSimplified = (double.Parse(strSimplified) / (1000000000)).ToString();
            if (strSimplified.Length >= 5)
            {
                strSimplified = strSimplified.Substring(0, 5);
            }
            strSimplified += "B";
        }
        //add T char
        if (strSimplified.Length >= 13 && strSimplified.Length < 16)
        {
            strSimplified = (double.Parse(strSimplified) / (1000000000000)).ToString();
            if (strSimplified.Length >= 5)
            {
                strSimplified = strSimplified.Substring(0, 5);
            }
            strSimplified += "T";
        }
        //add Q char
        if (strSimplified.Length >= 16 && strSimplified.Length < 19)
        {
            strSimplified = (double.Parse(strSimplified) / (1000000000000000)).ToString();
            if (strSimplified.Length >= 5)
            {
                strSimplified = strSimplified.Substring(0, 5);
            }
            strSimplified += "Q";
        }
        //add S char
        if (strSimplified.Length >= 19 && strSimplified.Length < 22)
        {
            strSimplified = (double.Parse(strSimplified) / (1000000000000000000)).ToString();
            if (strSimplified.Length >= 5)
            {
                strSimplified = strSimplified.Substring(0, 5);
            }
            strSimplified += "S";
        }

        // Numbers of 22 digits or more match no branch and come back as the full digit string.
        return strSimplified;
    }
}
