/*
 * Shows the coupon panel until a code has been redeemed, and checks the typed text on submit. The
 * accepted code presets the DailyRewardManager and GiftManager so that the gift box opens with a
 * character prize, then saves a PlayerPrefs flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class CouponController : MonoBehaviour
{
	public string vouncherNumber = "854392";
	public GameObject objectCoupon;
	public InputField vouncherInputField;
	public Text textState;
	public string[] setsOfVounchers;
	public DailyRewardManager dailyManager;
	public CharacterSettingController charSetControl;
	public newPop pop;
	public GameObject objectGift;

	public void RequestCoupon()
	{
		// The flag is saved only after the accepted code is applied, so the panel keeps
		// reappearing until then.
		if (!PlayerPrefs.HasKey("xxvsmt"))
		{
			objectCoupon.SetActive(true);
		}
	}


	public void Submit()
	{
		// The comparisons are exact and case-sensitive, and the three checks are independent ifs.
		if (vouncherInputField.text == "PROMOCODE")
		{
			textState.text = "Vouncher Submitted";
			ApplyVouncher();
			PlayerPrefs.SetInt("xxvsmt", 1);
		}

		// dev's cheat
		if (vouncherInputField.text == "azsxdc")
		{
			GameController.singletonInstance.AddGem(50);
			RewardNotification.singletonInstance.UpdateNotification("All the diamonds in the world!", NotiRewardType.none);
		}
		if (vouncherInputField.text == "zaxscd")
		{
			GameController.singletonInstance.UpdateCoin(10000000000);
			RewardNotification.singletonInstance.UpdateNotification("You're rich Sam", NotiRewardType.none);
		}
	}

	// set the gift
	public void ApplyVouncher()
	{

		// The same index sets the shown character and lastCharUsed, so the box reveals the
		// character it records. It must be within visualCharList.
		dailyManager.index = 2;
		dailyManager.typeOfItem = VendTypes.characters;

		GiftManager.singletonInstance.isPresetGift = true;
		GiftManager.singletonInstance.textRewardImage.enabled = false;
		GiftManager.singletonInstance.visualCharList[dailyManager.index].SetActive(true);
		GiftManager.singletonInstance.lastCharUsed = dailyManager.index;
		dailyManager.giftToBeOpened.SetActive(true);
		GiftManager.singletonInstance.currentSeconds = 0;

	}

}
