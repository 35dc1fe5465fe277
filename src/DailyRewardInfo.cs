/*
 * One slot of the daily reward panel. On Awake it dims itself, and if its cosmetic or character is
 * already owned it marks itself claimed and shows at full opacity. When pressed, if it is not
 * blocked and no wait is left, it copies its reward into the DailyRewardManager, prepares
 * GiftManager's preset gift, opens the gift and saves the claim by id.
 */
using UnityEngine;
using UnityEngine.UI;

public class DailyRewardInfo : MonoBehaviour
{
	public int id;
	public DailyRewardManager dailyManager;
	public Image thisImage;
	public Sprite spriteAvailable;
	public Sprite spriteUnavailable;
	public Text textTimeLeft;

	public float secondsToWait = 5;
	public float permanentSecondsToWait = 5;

	// method
	public int index;
	public VendTypes typeOfItem;
	public float amount;

	public bool cannotUse;

	public bool isPurcahsed;

	public PopUpMenu pM;

	void Awake()
	{
		// The slot is dimmed first, and owned items are brightened again below, so only unclaimed
		// slots stay at half alpha.
		SetUnavailable();

		if (typeOfItem == VendTypes.cosmetics)
		{
			if (GiftManager.singletonInstance.cosmeticList[index].GetComponent<Items>().purchased)
			{
				isPurcahsed = true;
				cannotUse = true;
				textTimeLeft.text = "Claimed";
				SetAvailable();
			}
		}

		if (typeOfItem == VendTypes.characters)
		{
			if (GiftManager.singletonInstance.charList[index].GetComponent<Items>().purchased)
			{
				isPurcahsed = true;
				cannotUse = true;
				textTimeLeft.text = "Claimed";
				SetAvailable();
			}
		}
	}

	void Start()
	{
		if (typeOfItem == VendTypes.coins)
		{
		}
		if (typeOfItem == VendTypes.gems)
		{
		}
		if (typeOfItem == VendTypes.characters)
		{
		}
		if (typeOfItem == VendTypes.cosmetics)
		{
		}
	}

	public void SetAvailable()
	{
		// Only alpha changes, so the RGB tint already on the image is kept.
		thisImage.color = new Color(thisImage.color.r, thisImage.color.g, thisImage.color.b, 1);
	}

	public void SetUnavailable()
	{
		thisImage.color = new Color(thisImage.color.r, thisImage.color.g, thisImage.color.b, 0.5f);
	}

	public void ButtonUsed()
	{
		if (cannotUse)
		{
			return;
		}
		// Any positive wait left blocks the claim. Zero or below lets it through.
		if (secondsToWait > 0)
		{
			return;
		}

		dailyManager.index = index;
		dailyManager.typeOfItem = typeOfItem;
		dailyManager.amount = amount;

		GiftManager.singletonInstance.isPresetGift = true;

		// Only character prizes hide the text image and show the character model at this slot's
		// index.
		if (dailyManager.typeOfItem == VendTypes.characters)
		{
			GiftManager.singletonInstance.textRewardImage.enabled = false;
			GiftManager.singletonInstance.visualCharList[index].SetActive(true);
			GiftManager.singletonInstance.lastCharUsed = index;

		}

		dailyManager.giftToBeOpened.SetActive(true);
		dailyManager.objectToBeOpened.SetActive(false);
		dailyManager.SaveClaimedItem(id);
		dailyManager.CloseBox();
	}
}
