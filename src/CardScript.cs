/*
 * A single vending card. Each time it is enabled it asks GiftManager to assign it a gift, and on
 * disable it clears its text and type. VendingController drives its flip and slide coroutines,
 * which are paced by the controller's rate. Clicked reports the pick back to both the controller
 * and GiftManager.
 */
using UnityEngine;
using System.Collections;

public class CardScript : MonoBehaviour 
{
	public VendingController vControl;
	public Vector3 startPos;
	public Vector3 startScale;
	public SpriteRenderer spriteFront;
	public SpriteRenderer spriteBack;
	public TextMesh textName;
	public TextMesh textValue;
	public VendTypes vendTypes;
	public float value;
	public bool started;
	public int index;

	void OnEnable ()
	{
		textName.gameObject.SetActive(false);
		textValue.gameObject.SetActive(false);

		// Start runs after the first OnEnable, so startPos is only valid from the second enable
		// on; started skips the reset that first time.
		if (started)
		{
			transform.localPosition = startPos;
		}
		started = true;
		GiftManager.singletonInstance.GenerateAGift(GetComponent<CardScript>());
	}

	void OnDisable ()
	{
		textName.text = string.Empty;
		textValue.text = string.Empty;
		vendTypes = VendTypes.unassigned;
		spriteFront.transform.localScale = new Vector3(1,1,1);
	}

	void Start () 
	{
		startPos = transform.localPosition;
		startScale = transform.localScale;
	}

	public void FlipCard (float angle)
	{
		StartCoroutine(FlipCardI(angle));
	}

	IEnumerator FlipCardI (float angle)
	{
		Vector3 startLocalEuler = transform.localEulerAngles;
		float mover = 0;
		// mover runs 0, 0.1, and so on up to about 1.0, one step every vControl.rate seconds; Lerp
		// clamps any t above 1 to the target.
		while (mover < 1.1f)
		{
			yield return new WaitForSeconds(vControl.rate);
			transform.localEulerAngles = Vector3.Lerp(startLocalEuler, new Vector3(0,angle,0), mover);
			mover += 0.1f;
		}
	}

	public void SortTo (Vector3 fromPos, Vector3 toPos, bool all)
	{
		StartCoroutine(SortToI(fromPos,toPos, all));
	}

	IEnumerator SortToI (Vector3 fromPos, Vector3 toPos, bool all)
	{

		float mover = 0;
		// With all false, toPos keeps the card's current x, so only y and z travel.
		if (!all)
		{
			toPos.x = transform.localPosition.x;
		}
		while (mover < 1.1f)
		{
			yield return new WaitForSeconds(vControl.rate);
			transform.localPosition = Vector3.Lerp(fromPos, toPos, mover);
			mover += 0.1f;
		}
	}

	public void Clicked ()
	{
		FlipCard(0);
		vControl.ChooseCard(GetComponent<CardScript>());
		if (vendTypes == VendTypes.characters)
		{


			GiftManager.singletonInstance.SetMyChar(GetComponent<CardScript>());
		}

		GiftManager.singletonInstance.GiveVendReward(GetComponent<CardScript>());
	}

}
