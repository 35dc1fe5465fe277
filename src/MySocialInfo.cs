/*
 * Runs the share-to-social buttons. Each button hides gameplay UI, calls a native screenshot post
 * for Facebook, Twitter or Instagram, and then restores the UI. The first share on each network is
 * stored in a PlayerPrefs key and arms a coin reward. That reward is paid when the app next
 * resumes from pause. OnEnable hides the reward badge for any network that has already been
 * shared.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class MySocialInfo : MonoBehaviour
{
	public PopUpMenu myMenus;
	public List<GameObject> hideThese;
	public GameObject displayEvent;
	public List<GameObject> activateThese;

	public GameObject fbReward;
	public GameObject twitReward;
	public GameObject instaReward;

	public float rewardAmount;

	public Text textFbReward;
	public Text textTwitReward;
	public Text textInstaReward;

	public bool isToReward;

	public GameObject lvlCanvas;

	/// <summary>
	/// All three reward labels show the same rewardAmount formatted with "n0" before it passes
	/// through ConvertStr; for example, 2500 becomes "2,500" in an English culture.
	/// </summary>
	private void OnEnable()
	{
		textFbReward.text = GameUi.singletonInstance.ConvertStr(rewardAmount.ToString("n0"));
		textTwitReward.text = GameUi.singletonInstance.ConvertStr(rewardAmount.ToString("n0"));
		textInstaReward.text = GameUi.singletonInstance.ConvertStr(rewardAmount.ToString("n0"));

		if(PlayerPrefs.HasKey("shaFb"))
		{
			fbReward.SetActive(false);
		}

		if(PlayerPrefs.HasKey("shaTw"))
		{
			twitReward.SetActive(false);
		}

		if(PlayerPrefs.HasKey("shaInstah"))
		{
			instaReward.SetActive(false);
		}
	}

	private void OnApplicationPause(bool pauseStatus)
	{
		if(pauseStatus == true)
		{
		}
		else
		{
			// The first resume after an armed share pays out once. Clearing the flag stops a later
			// pause/resume cycle from paying again.
			if(isToReward == true)
			{
				GiveCoins();
				isToReward = false;
			}
		}
	}

	public void FacebookScreenshot()
	{
		twitterUI.showTwitter = false;
		InstaUI.showInsta = false;
		StartCoroutine(PostScreenshot("fb"));

		// The key is checked before it is written just below, so only the first Facebook share
		// arms the reward. Later shares still post but pay nothing.
		if(!PlayerPrefs.HasKey("shaFb"))
		{
			RewardCoins();
		}
		PlayerPrefs.SetInt("shaFb",1);
	}

	public void RewardCoins()
	{
		isToReward = true;
	}

	public void GiveCoins()
	{
		string convertedStr = GameUi.singletonInstance.ConvertStr(rewardAmount.ToString("n0"));
		GameController.singletonInstance.UpdateCoin(rewardAmount);
		RewardNotification.singletonInstance.UpdateNotification("Rewarded "+convertedStr+" coins!",NotiRewardType.coin);
	}

	public void TwitterScreenshot()
	{
		FacebookUI.showFacebook = false;
		InstaUI.showInsta = false;
		StartCoroutine(PostScreenshot("tw"));

		if(!PlayerPrefs.HasKey("shaTw"))
		{
			RewardCoins();
		}
		PlayerPrefs.SetInt("shaTw",1);
	}

	public void InstaScreenshot()
	{
		FacebookUI.showFacebook = false;
		twitterUI.showTwitter = false;
		StartCoroutine(PostScreenshot("ist"));

		if(!PlayerPrefs.HasKey("shaInstah"))
		{
			RewardCoins();
		}
		PlayerPrefs.SetInt("shaInstah",1);
	}

	/// <summary>
	/// Two 0.3 second waits frame the post. The first lets the hidden and shown objects and the
	/// moved canvas render before the share call runs. The second keeps that layout until after the
	/// call, and then every change is undone.
	/// </summary>
	IEnumerator PostScreenshot(string type)
	{
		myMenus.popUpBool = false;
		myMenus.myMenuIs = MenuTypes.none;
		GameUi.singletonInstance.screenshotSplash.SetActive(true);
		lvlCanvas.transform.localPosition = new Vector3(0f,400f,0f);
		for(int i = 0;i<hideThese.Count;i++)
		{
			hideThese[i].SetActive(false);
		}
		for(int i = 0;i<activateThese.Count;i++)
		{
			activateThese[i].SetActive(true);
		}
		if(PlayerStats.singletonInstance.level >= 31)
		{
			displayEvent.SetActive(false);
		}

		yield return new WaitForSeconds (0.3f);
		if(type == "fb")
		{
			MSPFacebookUseExample.singletonInstance.PostNativeScreenshot();
		}

		if(type == "tw")
		{
			MSPTwitterUseExample.singletonInstance.PostNativeScreenshot();
		}

		if(type == "ist")
		{
			MSPMoreActionsExample.singletonInstance.PostInsta();
		}

		yield return new WaitForSeconds (0.3f);

		for(int i = 0;i<hideThese.Count;i++)
		{
			hideThese[i].SetActive(true);
		}
		for(int i = 0;i<activateThese.Count;i++)
		{
			activateThese[i].SetActive(false);
		}
		if(PlayerStats.singletonInstance.level >= 31)
		{
			displayEvent.SetActive(true);
		}
		lvlCanvas.transform.localPosition = new Vector3(0f,595.555f,0f);
	}
}
