/*
 * Runs the card vending sequence. Enabling the object resets every card and plays a timed shuffle,
 * after which one card may be clicked. ChooseCard hides the other cards and showcases the pick in
 * the centre, then the object switches itself off. OnDisable then resets the cards and
 * GiftManager's vend characters, and ExitVending restores the hidden objects and calls
 * sEvent.TerminateEvent. The cards list is indexed up to 8, so it needs at least nine entries.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class VendingController : MonoBehaviour
{
	public List<CardScript> cards;
	public Transform groupCard;
	public int maxClick = 2;
	float backAngle = 180;
	float frontAngle;
	public float rate = 0.01f;
	public int curClick;

	public CardScript selectedCard;
	public CardScript centerCard;
	public bool canClick;

	public GameObject eventModeObject;
	public GameObject gameUI;
	public GameObject resultPage;
	public GameObject[] HideThese;
	public SurpriseEventManager sEvent;
	void OnEnable () 
	{
		curClick = 0;
		canClick = false;
		for (int a = 0; a < cards.Count; a++)
		{
			cards[a].gameObject.SetActive(true);
			cards[a].transform.localPosition = cards[a].startPos;
			cards[a].transform.localScale = cards[a].startScale;
			cards[a].transform.localEulerAngles = new Vector3(0,0,0);
		}
		StartCoroutine(RunAnimation());
	}

	void Start () 
	{
		foreach (Transform card in groupCard)
		{
			// Appends each child's card; the list is not cleared first.
			cards.Add(card.GetComponent<CardScript>());
		}
	}

	/// <summary>
	/// Timeline: wait 2 s, flip all cards face down, wait 0.5 s, gather, wait 1 s, scatter, wait 1
	/// s, then clicks open, 4.5 s after enabling.
	/// </summary>
	IEnumerator RunAnimation ()
	{
		yield return new WaitForSeconds(2);
		toBack();
		yield return new WaitForSeconds(0.5f);
		SoundManager.singletonInstance.soundShuffling();
		moveDown();
		yield return new WaitForSeconds(1);
		SoundManager.singletonInstance.soundVenderDispense();
		moveUp();
		yield return new WaitForSeconds(1);
		canClick = true;
	}

	public void ChooseCard (CardScript sCard)
	{
		selectedCard = sCard;
		canClick = false;
		foreach (CardScript card in cards)
		{
			if (card != selectedCard)
			{
				// Deactivating a card runs its OnDisable, which clears its text and type.
				card.gameObject.SetActive(false);
			}
		}
		StartCoroutine(ShowCaseTheCard());
	}

	public static bool showcasing;
	IEnumerator ShowCaseTheCard ()
	{
		selectedCard.textName.gameObject.SetActive(true);
		// Only coin and gem cards show a value line.
		if (selectedCard.vendTypes == VendTypes.coins || selectedCard.vendTypes == VendTypes.gems)
		{
			selectedCard.textValue.gameObject.SetActive(true);
		}
		yield return new WaitForSeconds(1);
		// all is true here, so x moves too and the card reaches the centre card's start slot.
		selectedCard.SortTo(selectedCard.transform.localPosition, centerCard.startPos,true);
		yield return new WaitForSeconds(1);
		float mover = 0;
		Vector3 curScale = selectedCard.transform.localScale;
		Vector3 endScale = new Vector3(0.55f,0.55f,0.55f);
		while (mover <1.1f)
		{
			selectedCard.transform.localScale = Vector3.Lerp(curScale, endScale, mover);
			mover += 0.1f;
			yield return new WaitForSeconds(rate);
		}

		// A static flag that other code can read during the two-second hold.
		showcasing = true;
		yield return new WaitForSeconds(2);
		showcasing = false;
		ExitVending();
	}

	public void toBack ()
	{
		foreach(CardScript card in cards)
		{
			card.FlipCard(backAngle);
		}
	}

	public void toFront ()
	{
		foreach(CardScript card in cards)
		{
			card.FlipCard(frontAngle);
		}
	}
	public void moveDown ()
	{
		StartCoroutine(DelaySortDown());
	}

	public void moveUp ()
	{
		StartCoroutine(DelaySortUp());
	}

	IEnumerator DelaySortDown ()
	{
		// Cards 0 to 5 drop one by one, 0.1 s apart, to card 8's height while keeping their own x.
		for (int i = 0; i < 6; i++)
		{
			yield return new WaitForSeconds(0.1f);
			cards[i].SortTo(cards[i].transform.localPosition, cards[8].transform.localPosition, false);
			
		}
	}

	IEnumerator DelaySortUp ()
	{
		List<Vector3> pos = new List<Vector3>();
		List<int> posCount = new List<int>();
		for (int i = 0; i < 9; i++)
		{
			pos.Add(cards[i].startPos);
			posCount.Add(1);
		}
		// Deals the nine start positions as a random permutation: each card draws slots until it
		// finds an unused one, so every slot is taken once.
		for (int i = 0; i < 9; i++)
		{
			int rNum = Random.Range(0,9);
			while (posCount[rNum] == 0)
			{
				rNum = Random.Range(0,9);
			}
			if (posCount[rNum] == 1)
			{
				yield return new WaitForSeconds(0.05f);
				cards[i].SortTo(cards[i].transform.localPosition, pos[rNum],true);
				posCount[rNum] = 0;
			}
		}
	}

	public void EnterVendMachine ()
	{
		gameObject.SetActive(true);
		foreach (GameObject thing in HideThese)
		{
			thing.SetActive(false);
		}
	}

	void OnDisable ()
	{
		

		// Returns each vend character to vendCharGroup, hidden and at unit scale, and sets its
		// counter back to 1.
		for (int i = 0; i < GiftManager.singletonInstance.vendCharsCounter.Count; i++)
		{
			GiftManager.singletonInstance.vendCharsCounter[i] = 1;
			GiftManager.singletonInstance.vendChars[i].transform.SetParent(GiftManager.singletonInstance.vendCharGroup);
			GiftManager.singletonInstance.vendChars[i].transform.localScale = new Vector3(1,1,1);
			GiftManager.singletonInstance.vendChars[i].SetActive(false);
		}

		for (int a = 0; a < cards.Count; a++)
		{
			cards[a].transform.localPosition = cards[a].startPos;
			cards[a].transform.localScale = cards[a].startScale;
			cards[a].transform.localEulerAngles = new Vector3(0,0,0);
		}

		// The object is already inactive here, so ExitVending takes its restoring path.
		ExitVending();
	}

	/// <summary>
	/// Called both at the end of the showcase and from OnDisable. From the showcase it only turns
	/// the object off, and OnDisable calls it again to finish once.
	/// </summary>
	public void ExitVending ()
	{
		if (gameObject.activeInHierarchy)
		{
			gameObject.SetActive(false);
			return;
		}
		foreach (GameObject thing in HideThese)
		{
			thing.SetActive(true);
		}
		sEvent.TerminateEvent();
	}
}
