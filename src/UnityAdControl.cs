/*
 * Manages the rewarded Unity ad button. A coroutine runs MyUpdate every 0.1 s, which counts
 * timerBeforeAvail down and shows it as m:ss on two dimmed buttons until it reaches zero, then
 * enables them with the current coin reward. A button call sets isCoin or isGem and shows an ad.
 * HandleShowResult grants the matching reward, restarts the cooldown and shortens the AdMob timer.
 * One instance persists across scenes.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class UnityAdControl : MonoBehaviour
{

	public static UnityAdControl _instance;
	bool isUnityAd = false;
	bool adShowing = false;
	public float rewardCoin;
	/// <summary>
	/// Multiplier on the player's coin gain; with a gain of 200, the default 1.5 gives a 300-coin
	/// reward.
	/// </summary>
	public float rewardExpo = 1.5f;
	/// <summary>
	/// Seconds left before the ad button unlocks; timerBeforeAvailSetting is the length each
	/// cooldown restarts from.
	/// </summary>
	public float timerBeforeAvail = 0;
	public float timer = 10;
	public float timerMax = 10;
	public float timerBeforeAvailSetting = 10;
	public Image imageUnityBox;
	public Text textTimeBeforeAvail;
	public Image imageUnityBox2;
	public Text textTimeBeforeAvail2;
	public bool adByTimer;
	public bool dontShowAd = false;
	public Text earnCoinText;

	public AdMobBannerInterstitial adMobbb;

	public MainMenu mM;

	public static UnityAdControl singletonInstance
	{
		get
		{
			// Lazy lookup for callers that run before Awake has registered an instance.
			if (_instance == null)
			{
				_instance = FindObjectOfType<UnityAdControl>();
				DontDestroyOnLoad(_instance.gameObject);
			}

			return _instance;
		}
	}

	void Awake()
	{
		if (_instance == null)
		{
			_instance = this;
			DontDestroyOnLoad(this);
		}
		else if (this != _instance)
		{
			Destroy(gameObject); //This is the actual Singleton bit.
		}
	}

	void Start ()
	{
		// Starting at zero makes the button ready on the first MyUpdate tick.
		timerBeforeAvail = 0;
		timer = timerMax;

		// A purchase made in an earlier session keeps the interstitials off.
		if (SaveData.singletonInstance.CheckInAppUsed())
		{
			GetComponent<AdMobBannerInterstitial>().noAd = true;
		}

		if (Advertisement.isSupported)
		{ // If the platform (device) of the user is officially supported...
			Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");                       // Initialize Unity Ads
		}
		// SlowUpdate starts itself again after each run, which gives a 0.1-second loop for as long
		// as this object stays active.
		StartCoroutine(SlowUpdate());
	}

	IEnumerator InitMe()
	{
		while (!mM.gameStarted)
		{
			yield return null;
		}
	}

	IEnumerator SlowUpdate()
	{
		yield return new WaitForSeconds(0.1f);
		MyUpdate();
		StartCoroutine(SlowUpdate());
	}

	public void MyUpdate ()
	{
		// While dontShowAd is set, the buttons and the countdown are left as they are.
		if (dontShowAd)
		{
			return;
		}

		if (isReadyToUse)
		{
			GenerateRewardCoin();
			StartCoroutine(StartPulsing());
			GenerateRewardCoin();

			imageUnityBox.GetComponent<Button>().enabled = true;
			imageUnityBox.color = new Color(imageUnityBox.color.r, imageUnityBox.color.g, imageUnityBox.color.b, 1);

			imageUnityBox2.GetComponent<Button>().enabled = true;
			imageUnityBox2.color = new Color(imageUnityBox2.color.r, imageUnityBox2.color.g, imageUnityBox2.color.b, 1);

			textTimeBeforeAvail.text = GameUi.singletonInstance.ConvertStr(GetRewardedCoin().ToString("n0"));
			textTimeBeforeAvail.fontSize = 13;
			textTimeBeforeAvail2.enabled = false;

		}else
		{
			// For example, 75.3 s gives minutes 1 and seconds 15, shown as 1:15; 65 s gives 1:05
			// through the zero pad.
			minutes = Mathf.FloorToInt(timerBeforeAvail / 60F);
			seconds = Mathf.FloorToInt(timerBeforeAvail - minutes * 60);
			if (seconds <= 9)
			{
				niceTime = minutes.ToString() + ":0" + seconds.ToString();
			}
			else
			{
				niceTime = minutes.ToString() + ":" + seconds.ToString();
			}
			textTimeBeforeAvail.text = niceTime;
			textTimeBeforeAvail2.text = niceTime;


			// Only an exact zero unlocks the button, and the 0.1 steps rarely land on it, so the
			// clamp below sets 0 and the next tick takes this branch.
			if (timerBeforeAvail == 0)
			{
				GenerateRewardCoin();

				imageUnityBox.GetComponent<Button>().enabled = true;
				imageUnityBox.color = new Color(imageUnityBox.color.r, imageUnityBox.color.g, imageUnityBox.color.b, 1);

				imageUnityBox2.GetComponent<Button>().enabled = true;
				imageUnityBox2.color = new Color(imageUnityBox2.color.r, imageUnityBox2.color.g, imageUnityBox2.color.b, 1);

				textTimeBeforeAvail.text = GameUi.singletonInstance.ConvertStr(GetRewardedCoin().ToString("n0"));
				textTimeBeforeAvail.fontSize = 13;
				textTimeBeforeAvail2.enabled = false;

				isReadyToUse = true;

			}else
			{
				imageUnityBox.GetComponent<Button>().enabled = false;
				imageUnityBox.color = new Color(imageUnityBox.color.r, imageUnityBox.color.g, imageUnityBox.color.b, 0.3f);

				imageUnityBox2.GetComponent<Button>().enabled = false;
				imageUnityBox2.color = new Color(imageUnityBox2.color.r, imageUnityBox2.color.g, imageUnityBox2.color.b, 0.3f);

				textTimeBeforeAvail.enabled = true;
				textTimeBeforeAvail2.enabled = true;
				textTimeBeforeAvail.fontSize = 18;
			}

			if (timerBeforeAvail <= 0)
			{
				StartCoroutine(StartPulsing());
				timerBeforeAvail = 0;
			}else
			{
				// Matches the 0.1-second SlowUpdate period, so the countdown runs in roughly real
				// seconds.
				timerBeforeAvail -= 0.1f;
			}
			GenerateRewardCoin();
		}

	}

	public bool isReadyToUse;
	public int minutes;
	public int seconds;
	public string niceTime = string.Empty;

	public void GenerateRewardCoin ()
	{
		rewardCoin = PlayerGameStatus.singletonInstance.GetCoinGain() * rewardExpo;
		earnCoinText.text = "Earn " + GameUi.singletonInstance.ConvertStr(rewardCoin.ToString("n0"));
	}

	/// <summary>
	/// Recomputes first so that the amount follows the current coin gain.
	/// </summary>
	public float GetRewardedCoin ()
	{
		GenerateRewardCoin();
		return rewardCoin;
	}


	public void DisableUnityAds ()
	{
		timerBeforeAvail = timerBeforeAvailSetting;
	}

	public void ShowAddPopUp ()
	{
		
	}


	IEnumerator StartPulsing ()
	{
		// PulseScript runs for only 0.03 s per call; MyUpdate restarts this on every tick while
		// ready, so the pulse repeats.
		imageUnityBox.gameObject.GetComponent<PulseScript>().enabled = true;
		yield return new WaitForSeconds(0.03f);
		imageUnityBox.gameObject.GetComponent<PulseScript>().enabled = false;
	}

	public bool isGem;
	public bool isCoin;

	public void ShowGemUnityAd ()
	{
		isCoin = false;
		isGem = true;

		// Without a ready ad, nothing is shown and the reward flags stay set for the next try.
		if (Advertisement.isReady())
		{
			ShowAd();
			timer = timerMax;
		}else
		{
			print("not ready");
		}
	}

	public void ShowUnityAds ()
	{
		isCoin = true;
		isGem = false;
		if (Advertisement.isReady())
		{
			ShowAd();
			timer = timerMax;
		}else
		{
			print("not ready");
		}
	}

	public void ShowAd (string zone = null, bool pauseGameDuringAd = true)
	{
		// An empty zone is passed on as null, so both cases mean no zone.
		if (string.IsNullOrEmpty(zone))
		{
			zone = null;
		}

		var options = new ShowOptions
		{
			pause = pauseGameDuringAd,
			resultCallback = HandleShowResult
		};

		Advertisement.Show(zone, options);
	}

	IEnumerator pauseGoogleAdMob ()
	{
		GetComponent<AdMobBannerInterstitial>().noAd = true;
		yield return new WaitForSeconds(2 * 60);
		GetComponent<AdMobBannerInterstitial>().noAd = false;
	}

	public void HandleShowResult(ShowResult result)
	{
		switch (result)
		{
			// Only a finished view gives a reward; it also restarts the cooldown, locks the button
			// and resets the death-screen ad count.
			case ShowResult.Finished:
				timerBeforeAvail = timerBeforeAvailSetting;
				isReadyToUse = false;
				timerBeforeAvail = timerBeforeAvailSetting;

				DeathScreenAd.deathAdcount = 0;

				if (isGem)
				{
					GameController.singletonInstance.AddGem(1);
					RewardNotification.singletonInstance.UpdateNotification("Rewarded 1 gem!", NotiRewardType.none);
				}
					
				if (isCoin)
				{
					string formatCoin = GameUi.singletonInstance.ConvertStr(UnityAdControl.singletonInstance.rewardCoin.ToString("n0"));
					GameController.singletonInstance.UpdateCoin(singletonInstance.rewardCoin);
					
					RewardNotification.singletonInstance.UpdateNotification("Rewarded " + formatCoin + " coins!", NotiRewardType.coin);
				}

				// Reduces the AdMob timer by minTimeAfterUnityAd, clamped at zero.
				adMobbb.Timer -= adMobbb.minTimeAfterUnityAd;
				if (adMobbb.Timer <= 0)
				{
					adMobbb.Timer = 0;
				}
					
				// DisableUnityAds repeats the cooldown reset above; adByTimer is cleared after
				// every finished or skipped view.
				if (!adByTimer)
				{
					DisableUnityAds();
				}

				adByTimer = false;

				break;
			case ShowResult.Skipped:
				Debug.Log("The ad was skipped before reaching the end.");
				adByTimer = false;

				break;
			// A failure grants nothing and leaves adByTimer and the cooldown unchanged.
			case ShowResult.Failed:
				Debug.LogError("The ad failed to be shown.");
				break;
		}
	}
}
