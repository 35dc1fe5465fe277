/*
 * A singleton that reads input every frame: it refreshes five scroll areas, opens the settings
 * menu on Escape and handles one to three touches. A starting touch runs the tap effect, the
 * player tap, the vending-card raycast and the tap counters for achievements. A moving touch adds
 * to that finger's swipe timer and opens coin bags under it. A coroutine counts taps in 15-second
 * windows for another achievement. PlayerPrefs flags record achievements that are already earned
 * so their counting stays off later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TouchInput : MonoBehaviour
{


    //Singleton
    private static TouchInput _instance; //singleton

    /// <summary>
    /// Horizontal distance, in screen pixels, a finger must travel before its swipe timer grows.
    /// </summary>
    public float minSwipeDistX; //the min with... To get input lock

    /// <summary>
    /// One shared start point, so with several fingers the distance is measured from whichever
    /// touch began last.
    /// </summary>
    private Vector2 startPos; // Used to swipe.. For freelook

    public LayerMask UILayer;

    public LayerMask UIEventButton;

    public LayerMask specialEffectsLayer;

    public LayerMask layerCoin;
    public LayerMask layerCard;

    public GameObject scrollItem;
    public GameObject scrollChar;
    public GameObject scrollEquip;
    public GameObject scrollHeroes;
    public ScrollArea scrollCos;

   

    public float timerCount;

    /// <summary>
    /// Taps counted in the current 15-second window of CountTapPerSecond.
    /// </summary>
    public int click;
    public int clickThisMinute;

    public float clickPerSec; //hold so we dont have to calculate click by minute
    public Text textClickPerSec;
    public Text textClickPerMin;
    public Text textLastMinuteClick;

    public GameObject menuSetting;
    public GameObject achievementPage;
    public GameObject buttonSetting;

    /// <summary>
    /// Indexed by touch number, so it needs at least as many entries as touches handled (up to
    /// three).
    /// </summary>
    public List<float> myTouchTimer;
    public bool startTouchTimer;
    public float touchTimer;

    public effectsManager effectManager;
    public GameObject[] effectUp;

    public GameObject soundWhooshParent;
    public List<GameObject> soundWhoosh;

    public GameObject soundGroundParent;
    public List<GameObject> soundGroundClank;

    public GameObject canvasSetting;
    public PopUpMenu popCanvasSetting;


    public PulseScript pulseItem1;
    public bool canTouch = true;

    public bool isCountClick;
    public Coroutine tapCoroutine;
    public VendingController vendController;

    public AchievementUnlockManager aUnlockManager;
    /// <summary>
    /// Counts starting touches towards the 9000-tap achievement while is9000Count is true.
    /// </summary>
    public int TotalClicks;

    public bool is9000Count;


    private void Start()
    {

        // The saved key means the 9000-tap achievement is already earned, so counting stays off.
        if (PlayerPrefs.HasKey("is9000O"))
        {
            is9000Count = false;
        }
        else
        {
            is9000Count = true;
        }

            // Appends every child to the pool lists that playerTap draws from.
            foreach(Transform soundNode in soundWhooshParent.transform)
        {
            soundWhoosh.Add(soundNode.gameObject);
        }

        foreach (Transform soundNode in soundGroundParent.transform)
        {
            soundGroundClank.Add(soundNode.gameObject);
        }

        isCountClick = true;
        StartCoroutine(CountTapPerSecond());
    }

    public void StopTapCounter()
    {
        if (tapCoroutine != null)
        {
            StopCoroutine(tapCoroutine);
        }
    }
    /// <summary>
    /// Each loop clears the count, waits 15 seconds and then checks for at least 150 taps (10 a
    /// second on average). The saved key stops later runs; if it is already set, the current window
    /// still runs once before the loop ends.
    /// </summary>
    IEnumerator CountTapPerSecond()
    {
        while (isCountClick)
        {
            if (PlayerPrefs.HasKey("isCountDnT"))
            {
                isCountClick = false;
            }

            click = 0;
            yield return new WaitForSeconds(15);

            if (click >= 150)
            {
                GameController.singletonInstance.aUnlockManager.UnlockTapXSeconds();
                isCountClick = false;
                // Saved so the check at the top of the loop ends counting in later sessions.
                PlayerPrefs.SetInt("isCountDnT", 1);
            }
        }
    }
    // Update is called once per frame
    void Update()
    {
        

	    if (is9000Count)
        {
        }

        // Runs before the pause check, so the scroll areas keep working while paused.
        scrollItem.GetComponent<ScrollArea>().UpdateScrollArea();

        scrollChar.GetComponent<ScrollArea>().UpdateScrollArea();

        scrollEquip.GetComponent<ScrollArea>().UpdateScrollArea();

        scrollHeroes.GetComponent<ScrollArea>().UpdateScrollArea();

        scrollCos.UpdateScrollArea();

        if (GameController.singletonInstance.pausePlay)
        {
            return;
        }


        // Opens the settings popup and clears the achievement page's popup flag.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            menuSetting.SetActive(true);
            menuSetting.GetComponent<PopUpMenu>().HandlePopBool();
            achievementPage.GetComponent<PopUpMenu>().popUpBool = false;
            buttonSetting.gameObject.SetActive(true);

        }

        int touchCount = Input.touchCount;

        if (startTouchTimer)
        {
            // Decays at a quarter of real time: a value of 1 takes 4 seconds to reach 0.
            myTouchTimer[0] -= Time.deltaTime/4;
            if (myTouchTimer[0] <= 0)
            {
                myTouchTimer[0] = 0;
                startTouchTimer = false;
            }
        }


        // If your using touch
            if (Input.touchCount > 0 && Input.touchCount < 4)
            {

                // Four or more touches are ignored in full.
                for (int i = 0; i < touchCount; i++)
                {
                    Touch touch = Input.touches[i];

                switch (touch.phase)
                {
                    case TouchPhase.Began:

                    // These RaycastHit values are placeholders; each called method overwrites its
                    // copy with the out parameter before reading it.
                    RaycastHit beginHit = new RaycastHit();
                    Ray beginRay = Camera.main.ScreenPointToRay(Input.touches[i].position);

                    Sfx(beginHit, beginRay);

                        playerTap(beginHit, beginRay);
                        startTouchTimer = false;
                        myTouchTimer[i] = 0;
                        startPos = touch.position;

                        vendTouches(beginHit, beginRay);

                        // Counts every starting touch, even ones that playerTap rejects.
                        click++;
                        if (is9000Count)
                        {
                            TotalClicks++;
                            // Fires once: the flag and the saved key below stop further counting.
                            if (TotalClicks >= 9000)
                            {
                                aUnlockManager.UnlockOver9000();
                                PlayerPrefs.SetInt("is9000O", 1);
                                is9000Count = false;
                            }
                        }
                        break;
                    case TouchPhase.Moved:

                        Vector2 touchPos = touch.position;

                        // Only horizontal movement counts towards the swipe distance.
                        Vector3 vectorMag = new Vector3(touchPos.x, 0, 0)
                                    - new Vector3(startPos.x, 0, 0);

                        float horizMagnitude = vectorMag.magnitude;

                        if (horizMagnitude > minSwipeDistX)
                        {
                            myTouchTimer[i] += Time.deltaTime;
                        }



                        RaycastHit moveHit = new RaycastHit();
                        Ray moveRay = Camera.main.ScreenPointToRay(Input.touches[i].position);

                        // Lets a finger dragged over coin bags open them.
                        CoinBagRay(moveHit, moveRay);

                        break;
                    case TouchPhase.Ended:
                        Vector3 vectorMagEnd = new Vector3(touch.position.x, 0, 0)
                                    - new Vector3(startPos.x, 0, 0);

                        float horizMagnitudeEnd = vectorMagEnd.magnitude;

                        if (horizMagnitudeEnd > minSwipeDistX)
                        {
                        }


                        break;
                }
                }
            }
        

    }


    public void vendTouches(RaycastHit hit, Ray ray)
    {
        // Clicks only while the vending controller allows them and its click count has not passed
        // maxClick.
        if (vendController.curClick <= vendController.maxClick && vendController.canClick)
        {
            if (Physics.Raycast(ray, out hit, Mathf.Infinity, layerCard))
            {
                hit.transform.GetComponent<CardScript>().Clicked();
                vendController.curClick++;
            }
        }
    }

    public void CoinBagRay(RaycastHit hit, Ray ray)
    {
        // Coin bags ignore touches while touch is disabled or the game is paused.
        if (!canTouch || GameController.singletonInstance.isPaused || GameController.singletonInstance.pausePlay)
        {
            return;
        }

        if (Physics.Raycast(ray, out hit, Mathf.Infinity, layerCoin))
        {
            hit.transform.gameObject.GetComponent<coinBag>().openBag();
        }
    }

    /// <summary>
    /// The checks run in order; pulseItem1 is enabled once event mode and game start pass, even if
    /// the touch is later rejected.
    /// </summary>
    public void playerTap(RaycastHit hit, Ray ray)
    {
        if (PlayerAnimation.singletonInstance.inEventMode)
        {
            return;
        }

        if (!PlayerAnimation.singletonInstance.gameStarted)
        {
            return;
        }

        pulseItem1.enabled = true;

        if (!canTouch)
        {
            return;
        }

        

        if(PlayerGameStatus.singletonInstance.myGameState != GameState.RepState) {
            return;
        }

        // Touches that hit the UI layer do not count as lifts.
        if (!Physics.Raycast(ray, out hit, Mathf.Infinity, singletonInstance.UILayer))
        {
            // Turns on the first inactive effect in the pool; if every one is busy, no effect
            // plays.
            for(int i = 0; i < effectUp.Length; i++)
            {
                if (!effectUp[i].activeInHierarchy)
                {
                    effectUp[i].SetActive(true);
                    break;
                }
            }

            // Same pooling for the whoosh sounds.
            for (int i = 0; i < soundWhoosh.Count; i++)
            {
                if (!soundWhoosh[i].activeInHierarchy)
                {
                    soundWhoosh[i].SetActive(true);
                    break;
                }
            }

            

         
                PlayerAnimation.singletonInstance.Tap(true, WhoIsLifting.isPlayerTapping);
            
            
            

        }
    }


   

    /// <summary>
    /// Unity ignores this inside the editor.
    /// </summary>
    public void QuitApp()
    {
        Application.Quit();
    }

    private void Sfx(RaycastHit hit, Ray ray)
    {
        //Click to play sound

        if (!Physics.Raycast(ray, out hit, Mathf.Infinity, UILayer))
        {
            if (Physics.Raycast(ray, out hit, Mathf.Infinity, specialEffectsLayer))
            {
                
                int effectNum = 0;
                // Integer Range excludes its upper end, so each axis offset is a whole number from
                // -15 to 14.
                Vector3 randomSpot = new Vector3(Random.Range(-15, 15), Random.Range(-15, 15), Random.Range(-15, 15));
                effectNum = Random.Range(0, effectManager.tapEffects.Length);
                // Off then on restarts an effect that is still playing, now at the new spot.
                effectManager.tapEffects[effectNum].SetActive(false);
                effectManager.tapEffects[effectNum].transform.position = hit.point + randomSpot;
                effectManager.tapEffects[effectNum].SetActive(true);

            }
        }
    }


    /// <summary>
    /// Falls back to a scene search when no instance is stored yet and keeps the found object
    /// across scene loads.
    /// </summary>
    public static TouchInput singletonInstance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<TouchInput>();
                DontDestroyOnLoad(_instance.gameObject);
            }

            return _instance;
        }
    }

    /// <summary>
    /// Keeps the first instance and destroys the object of any later duplicate.
    /// </summary>
    void Awake()
    {
        //Singleton only one susally on game manager
        if (_instance == null)
        {
            //if theres no singleton
            //then this is the static version of this script
            _instance = this;
            DontDestroyOnLoad(this);
        }
        else if (this != _instance) //if its not already there diestroy yourser instead of 
        {

            Destroy(gameObject);
        }
        //end of singleton code
    }
}
