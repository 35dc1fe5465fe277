/*
 * Drives a horizontally scrolling character picker. Awake collects every grandchild of
 * characterSet into characters and gives each one its list index as its id. Each frame, Update
 * takes the character nearest world x = 0 as myIndex, enlarges and animates it, shrinks the rest,
 * and snaps the scroll when a drag ends. UpdateInfo, BuyCharacter and UseCharacter index cList by
 * that same myIndex, so MakeCList must run first and its order must match characters. OnEnable and
 * OnDisable pause and unpause play and swap the hideThese and enableThese objects.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class CharacterSelectionManager : MonoBehaviour
{
	public RectTransform myScroll;
	public ScrollRect myScrollRect;
	public float centerSpace = 300;
	public Text textCharacterName;
	public Text textCost;

	public List<GameObject> characters;
	public List<GameObject> charactersParents;

	public int myIndex;
	public int lastIndex;

	public List<Items> cList;

	public GameObject buttonBuy;
	public Text textButtonBuy;
	public GameObject buttonOk;

	// keep track of things that are turned on and we need to turn off when we turn off the character select page
	// then turn those on when we deactivate (we keep track of the current state when turning off)
	public List<GameObject> hideThese;
	public List<GameObject> enableThese;
	public bool isTurningOff;

	public Transform characterSet;
	public List<GameObject> charactersList;

	/// <summary>
	/// Walks two levels down, so characters end up grouped by parent, and each parent is recorded
	/// once per child in charactersParents at the same index.
	/// </summary>
	void Awake ()
	{
		foreach (Transform child in characterSet)
		{
			foreach (Transform childInchild in child)
			{
				characters.Add(childInchild.gameObject);
			}
		}
		for (int i = 0; i < characters.Count; i++)
		{
			characters[i].GetComponent<CharacterSelectionInfo>().id = i;
			charactersParents.Add(characters[i].transform.parent.gameObject);
		}

	}

	public void HideThese()
	{
		foreach (GameObject thisOne in hideThese)
		{
			thisOne.SetActive(false);
		}
	}

	public void ShowThese()
	{
		foreach (GameObject thisOne in hideThese)
		{
			thisOne.SetActive(true);
		}
	}

	// on enabling we want to show things like boss button, prestige button incase player leaves setting on, then goes back
	// we dont want buttons gone.
	void OnEnable()
	{
		// Stores the worn id in myIndex and places the scroll at it: id 2 gives posX = 2 * 150 +
		// 220 = 520, so the content sits at x = -520.
		GameController.singletonInstance.pausePlay = true;

		foreach (GameObject thisOne in hideThese)
		{
			thisOne.SetActive(false);
		}

		foreach (GameObject thisOne in enableThese)
		{
			thisOne.SetActive(true);
		}

		// showing which character we are wearing rn
		float posX = GameController.singletonInstance.curCharacterId * 150 + 220;

		myScroll.transform.localPosition = new Vector3(-posX,
		                                               myScroll.transform.localPosition.y,
		                                               myScroll.transform.localPosition.z);
		myIndex = GameController.singletonInstance.curCharacterId;
	}

	void OnDisable()
	{
		// When the app quits, the singleton may already be destroyed, so the exception is caught
		// and only logged.
		try
		{
			GameController.singletonInstance.pausePlay = false;
		}
		catch
		{
			print("no game controller, since game is closed");
		}

		foreach (GameObject thisOne in hideThese)
		{
			if (thisOne.gameObject != null)
			{
				// An object with a StateReader is turned back on only if isOn was set. Objects
				// without one are always turned back on.
				if (thisOne.GetComponent<StateReader>())
				{
					if (thisOne.GetComponent<StateReader>().isOn)
					{
						thisOne.SetActive(true);
					}
				}
				else
				{
					thisOne.SetActive(true);
				}
			}
		}

		foreach (GameObject thisOne in enableThese)
		{
			if (thisOne.gameObject != null)
			{
				thisOne.SetActive(false);
			}
		}
	}

	void Start()
	{
		for (int i = 0; i < TouchInput.singletonInstance.scrollChar.GetComponent<ScrollArea>().itemList.Count; i++)
		{
		}
	}

	/// <summary>
	/// Appends one Items per entry of the character ScrollArea's itemList in that order, so
	/// cList[i] is taken to be the same character as characters[i]. Calling it twice appends the
	/// items again.
	/// </summary>
	public void MakeCList()
	{
		for (int i = 0; i < TouchInput.singletonInstance.scrollChar.GetComponent<ScrollArea>().itemList.Count; i++)
		{
			cList.Add(TouchInput.singletonInstance.scrollChar.GetComponent<ScrollArea>().itemList[i].GetComponent<Items>());
		} 
		myIndex = GameController.singletonInstance.curCharacterId;
	}

	public void UpdateBuff()
	{
		cList[myIndex].GenerateCharBuff();
	}

	/// <summary>
	/// isTurningOff blocks buying, using and going back while the four-second selection animation
	/// runs.
	/// </summary>
	public void BuyCharacter()
	{
		if (isTurningOff)
		{
			return;
		}
		cList[myIndex].UseItem();
		UpdateInfo();
	}

	public void UseCharacter()
	{
		print("use character");

		if (isTurningOff)
		{
			return;
		}

		cList[myIndex].GenerateCharBuff();

		// player will only turn off character selection, and use character if its different from currentID
		if (GameController.singletonInstance.curCharacterId != myIndex)
		{
			isTurningOff = true;

			GameController.singletonInstance.isSelectingCharacter = true;
			characters[myIndex].GetComponent<Animator>().SetBool("isSelected", true);

			cList[myIndex].UseItem();
			UpdateInfo();
			StartCoroutine(TurnOff());

			// A character flagged noVoice sets isChick on the player animation. Any other
			// character clears it.
			if (characters[myIndex].GetComponent<characterBodyParts>().noVoice)
			{
				PlayerAnimation.singletonInstance.isChick = true;
			}
			else
			{
				PlayerAnimation.singletonInstance.isChick = false;
			}
		}
		else
		{
			// no use selecting since it is already currently ongoing
			Back();
		}
	}

	/// <summary>
	/// After four seconds it clears the lock and the animation flag, then deactivates this page.
	/// This sets off OnDisable, which restores the hidden objects and unpauses play.
	/// </summary>
	IEnumerator TurnOff()
	{
		yield return new WaitForSeconds(4f);

		isTurningOff = false;
		characters[myIndex].GetComponent<Animator>().SetBool("isSelected", false);

		gameObject.SetActive(false);
		GameController.singletonInstance.isSelectingCharacter = false;
	}

	public void Back()
	{
		if (isTurningOff)
		{
			return;
		}
		gameObject.SetActive(false);
	}

	/// <summary>
	/// Shows the name of the character at myIndex. An unbought one gets the Buy button, its cost in
	/// "n0" format and a gem or coin icon, each at its own x offset. A bought one gets Ok and
	/// "Purchased", with the icon hidden.
	/// </summary>
	public void UpdateInfo()
	{

		characters[myIndex].GetComponent<AddAccessory>().active = true;

		textCharacterName.text = cList[myIndex].itemName;

		if (cList[myIndex].purchased == false)
		{
			buttonBuy.SetActive(true);
			buttonOk.SetActive(false);
			textButtonBuy.text = "Buy";
			textCost.text = GameUi.singletonInstance.ConvertStr(cList[myIndex].cost.ToString("n0"));
			valueIcon.enabled = true;
			if (cList[myIndex].iCostGem == true)
			{
				valueGroup.transform.localPosition = new Vector3(0, -216, 0);
				valueIcon.sprite = spriteGem;
			}
			else
			{
				valueGroup.transform.localPosition = new Vector3(-56.1f, -216, 0);
				valueIcon.sprite = spriteCoin;
			}

		}
		else
		{
			valueGroup.transform.localPosition = new Vector3(-125.7f, -216, 0);
			valueIcon.enabled = false;
			buttonBuy.SetActive(false);
			buttonOk.SetActive(true);
			textButtonBuy.text = "Ok";
			textCost.text = "Purchased";
		}
	}

	public Image valueIcon;
	public Sprite spriteCoin;
	public Sprite spriteGem;
	public GameObject valueGroup;

	void Update()
	{

		// A character counts as centred when its world x is strictly between -15 and 15, and the
		// last one in the list wins. Every other character is reset to scale 2 with its animator
		// and accessory off, and the info panel is redrawn for each of them.
		for (int i = 0; i < characters.Count; i++)
		{

			if (characters[i].transform.position.x < 15)
			{
				if (characters[i].transform.position.x > -15)
				{
					myIndex = i;
					continue;
				}
			}

			characters[i].transform.localScale = new Vector3(2, 2, 2);
			characters[i].GetComponent<AddAccessory>().active = false;
			characters[i].GetComponent<Animator>().enabled = false;

			UpdateInfo();
		}

		// Snaps only when the mouse is up and the horizontal speed is within ±20, and never for
		// the first or last index.
		if (Input.GetMouseButton(0) == false)
		{
			if (myScrollRect.velocity.x <= 20)
			{
				if (myScrollRect.velocity.x >= -20)
				{
					if (myIndex != characters.Count - 1)
					{
						if (myIndex != 0)
						{
							// we are making 150 the space between the characters, we are changing this for 300, since we are showing two chars at once
							float posX = myIndex * 150 + centerSpace;

							myScroll.transform.localPosition = new Vector3(-posX, 
							                                               myScroll.transform.localPosition.y,
							                                               myScroll.transform.localPosition.z);
							// Zeroing the velocity stops the ScrollRect from carrying the content
							// past the snap point.
							myScrollRect.velocity = Vector3.zero;
						}
					}
				}
			}
		}

		// The centred character is set to scale 4 with its animator on after the loop, which
		// undoes the reset above.
		characters[myIndex].transform.localScale = new Vector3(4, 4, 4);
		characters[myIndex].GetComponent<Animator>().enabled = true;
	}
}
