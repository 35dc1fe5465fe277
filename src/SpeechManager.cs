/*
 * Once the game has started, shows a speech bubble with a quote from QuestManager at random
 * intervals. After each bubble the next wait is drawn between timerMin and highestTimer. The
 * bubble image is resized to fit the text's preferred height and moved so that its top edge stays
 * where it started.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpeechManager : MonoBehaviour
{
    public QuestManager questManager;
    public float timer;

    /// <summary>
    /// The first wait; after each bubble randomTime replaces it.
    /// </summary>
    public float timerMax = 20f;
    public float highestTimer = 20f;
    public float timerMin = 10f;

    public GameObject Speech;

    public Text bubbleText;
    public float preferredH;
    public float preferredW;
    public Image myImage;

    public Vector3 startPos;
    public float startH;


    void Start()
    {
        questManager = GetComponent<QuestManager>();

        startPos = myImage.transform.localPosition;
        // Half the original height, used to hold the top edge in place when the height changes.
        startH = myImage.GetComponent<RectTransform>().sizeDelta.y / 2;
    }

    void randomTime()
    {
        // Float Range includes both ends, so waits fall between 10 and 20 seconds by default.
        timerMax = UnityEngine.Random.Range(timerMin, highestTimer);
    }

    void FixedUpdate()
    {
        if (!PlayerAnimation.singletonInstance.gameStarted)
        {
            return;
        }

        // Inside FixedUpdate, deltaTime returns the fixed step, so the timer advances by that step
        // on each call.
        timer += Time.deltaTime;
        if(timer > timerMax)
        {
            ActivateSpeech();
            randomTime();
            timer = 0;
        }
    }

    void ActivateSpeech()
    {
        bubbleText.text = questManager.GetQuote();

        preferredH = bubbleText.preferredHeight;

        // Adds 35 units of padding around the text height.
        myImage.GetComponent<RectTransform>().sizeDelta = new Vector2(myImage.GetComponent<RectTransform>().sizeDelta.x, preferredH + 35);

        // With a centred pivot this keeps the top edge fixed: original height 100 gives startH 50,
        // and a new height 135 places the centre 17.5 units below startPos, leaving the top at
        // startPos plus 50.
        myImage.transform.localPosition = (startPos - new Vector3(0, myImage.GetComponent<RectTransform>().sizeDelta.y/2, 0)) + new Vector3(0, startH, 0);

        bubbleText.transform.localPosition = myImage.transform.localPosition;


        Speech.SetActive(true);
    }
}
