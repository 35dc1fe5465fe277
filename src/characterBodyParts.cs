/*
 * Sizes a character's body from the player's level and the shared CharacterSettingController
 * flags. Awake caches the biceps and AddAccessory and sets the leg offset. Each Update then
 * applies the arm, torso and head sizes before choosing the leg size and torso flags for the
 * level, so a torso change shows on the frame after its tier is picked. Torso choices are also
 * written to static flags and to PlayerAnimation's bar size.
 */
using UnityEngine;

public class characterBodyParts : MonoBehaviour 
{
	public AddAccessory addAcc;
	public GameObject head;
	public GameObject forearmRight;
	public GameObject forearmLeft;
	public GameObject groundPivot;
	public GameObject upperBody1;
	public GameObject upperBody2Pivot;
	public GameObject upperBody3;
	public GameObject lowerBody;
	public Transform feet;
	public Vector3 eyePosition;
	public GameObject hat;
	public GameObject glasses;
	public bool isSkinnyLeg;
	public GameObject bicepRight;
	public GameObject bicepLeft;
	public bool isChick;
	public bool isCharacter;
	public bool smallTorso;
	public bool medTorso;
	public bool largeTorso;
	public bool isGrow;
	public bool noVoice;

	void Awake () 
	{
		addAcc = GetComponent<AddAccessory>();
		// Each bicep is its forearm's grandparent in the rig.
		bicepLeft = forearmLeft.transform.parent.transform.parent.gameObject;
		bicepRight = forearmRight.transform.parent.transform.parent.gameObject;

		// GetComponentsInChildren includes this transform, so every active part, the root
		// included, gets a RememberPositions.
		Transform[] allTransforms = GetComponentsInChildren<Transform>();

		foreach (Transform trans in allTransforms)
		{
			trans.gameObject.AddComponent<RememberPositions>();
		}

		if (!isChick)
		{
			lowerBody.transform.localPosition = new Vector3(1.15f,lowerBody.transform.localPosition.y, lowerBody.transform.localPosition.z);
			// Only the player's own character publishes isChick to PlayerAnimation.
			if (isCharacter)
			{
				PlayerAnimation.singletonInstance.isChick = false;
			}
		}
		if (isChick)
		{
			lowerBody.transform.localPosition = new Vector3(1.2f,lowerBody.transform.localPosition.y, lowerBody.transform.localPosition.z);
			if (isCharacter)
			{
				PlayerAnimation.singletonInstance.isChick = true;
			}
		}
	}

	void Update ()
	{
		// Y toggles both shared static flags at once, for every character that reads them.
		if (Input.GetKeyDown(KeyCode.Y))
		{
			CharacterSettingController.isBabyArms = !CharacterSettingController.isBabyArms;
			CharacterSettingController.isSkipLegDay = !CharacterSettingController.isSkipLegDay;
		}
		if (CharacterSettingController.isBabyArms)
		{
			bicepRight.transform.localScale = new Vector3(0.75f,0.4107279f,0.4107279f);
			bicepLeft.transform.localScale = new Vector3(0.75f,0.4107279f,0.4107279f);

			// Chick arms also move outward when widened and back in otherwise.
			if (isChick)
			{
				bicepRight.transform.localPosition = new Vector3(15.58f,38.56f,3.49f);

				bicepLeft.transform.localPosition = new Vector3(-14.69f,38.56f,3.49f);
			}

		}else
		{
			bicepRight.transform.localScale = new Vector3(0.4107279f,0.4107279f,0.4107279f);
			bicepLeft.transform.localScale = new Vector3(0.4107279f,0.4107279f,0.4107279f);

			if (isChick)
			{
				bicepRight.transform.localPosition = new Vector3(11.54f,38.56f,3.49f);

				bicepLeft.transform.localPosition = new Vector3(-10.51f,38.56f,3.49f);
			}
		}

		if (smallTorso)
		{
			CharacterSettingController.isSmallTorso = true;
			upperBody3.transform.localScale = new Vector3(1.6f,upperBody3.transform.localScale.y, upperBody3.transform.localScale.z);
			PlayerAnimation.singletonInstance.originalBarSize = new Vector3(1.95f,PlayerAnimation.singletonInstance.originalBarSize.y,PlayerAnimation.singletonInstance.originalBarSize.z);
			// With a big head, only the large torso changes the head size; small and medium leave
			// it as it is.
			if (CharacterSettingController.isBigHead)
			{
			}else
			SetHeadSize(0.625f,0.4107279f);
		}
		else
		{
			CharacterSettingController.isSmallTorso = false;
		}
		if (medTorso)
		{
			CharacterSettingController.isMedTorso = true;
			upperBody3.transform.localScale = new Vector3(2f,upperBody3.transform.localScale.y, upperBody3.transform.localScale.z);
			PlayerAnimation.singletonInstance.originalBarSize = new Vector3(1.5f,PlayerAnimation.singletonInstance.originalBarSize.y,PlayerAnimation.singletonInstance.originalBarSize.z);
			if (CharacterSettingController.isBigHead)
			{
			}else
			SetHeadSize(0.5f,0.4107279f);

		}else
		{
			CharacterSettingController.isMedTorso = false;
		}

		if (largeTorso)
		{
			CharacterSettingController.isLargeTorso = true;
			upperBody3.transform.localScale = new Vector3(2.4f,upperBody3.transform.localScale.y, upperBody3.transform.localScale.z);
			PlayerAnimation.singletonInstance.originalBarSize = new Vector3(1.27f,PlayerAnimation.singletonInstance.originalBarSize.y,PlayerAnimation.singletonInstance.originalBarSize.z);

			if (CharacterSettingController.isBigHead)
			{
				SetHeadSize(0.75f,0.75f);
			}else
			{
				SetHeadSize(0.4166f,0.4107279f);
			}
		}else
		{
			CharacterSettingController.isLargeTorso = false;
		}


		// Tiers: level 20 or less is small, 21 to 50 is medium, and 51 to 100 is large unless
		// isGrow keeps it medium; above 100 the torso is large and isSkipLegDay sets the legs. For
		// example, level 35 sets leg x to 0.75 and medTorso, and on the next frame upperBody3 x
		// becomes 2 and bar x 1.5.
		if (PlayerStats.singletonInstance.level <= 20)
		{
			SetLegSize(0.5f);
			smallTorso = true;
			medTorso = false;
			largeTorso = false;
			if (isChick)
			{
				SetSmallLegEtc();
			}
		}else if (PlayerStats.singletonInstance.level <= 50)
		{
			SetLegSize(0.75f);
			smallTorso = false;
			medTorso = true;
			largeTorso = false;
			if (isChick)
			{
				SetMediumLegEtc();
			}
		}else if (PlayerStats.singletonInstance.level <= 100)
		{
			if (!isGrow)
			{
				smallTorso = false;
				medTorso = false;
				largeTorso = true;
				SetLegSize(1f);
				if (isChick)
				{
					SetLargeLegEtc();
				}
			}else 
			{
				SetLegSize(0.75f);
				smallTorso = false;
				medTorso = true;
				largeTorso = false;
				if (isChick)
				{
					SetMediumLegEtc();
				}
			}
		}else
		{
			if (CharacterSettingController.isSkipLegDay)
			{
				SetLegSize(0.5f);
				if (isChick)
				{
					SetSmallLegEtc();
				}
			}else
			{
				SetLegSize(1f);
				if (isChick)
				{
					SetLargeLegEtc();
				}
				
			}
			smallTorso = false;
			medTorso = false;
			largeTorso = true;
			
		}
	}

	/// <summary>
	/// Across the small, medium and large variants, the leg x offset falls from 1.5 to 1.11 and the
	/// waist scale x from 34.11 to 24.88.
	/// </summary>
	public void SetSmallLegEtc ()
	{
		SetLegPos(1.5f,0.1f,-8.7f);

		// AddAccessory may be absent, so waist values are written only when it exists.
		if (addAcc != null)
		{
			addAcc.waistScale = new Vector3(34.11f,5.4f,16);
			addAcc.wasitPos = new Vector3(0.8f,1.97f,-5f);
		}
	}

	public void SetMediumLegEtc ()
	{
		SetLegPos(1.26f,0.1f,-8.7f);
		if (addAcc != null)
		{
			addAcc.wasitPos = new Vector3(0.6f,1.3f,-5f);
			addAcc.waistScale = new Vector3(27.4f,5.4f,16);
		}
	}
	public void SetLargeLegEtc ()
	{
		SetLegPos(1.11f,0.1f,-8.7f);
		if (addAcc != null)
		{
			addAcc.wasitPos = new Vector3(0.51f,1.3f,-5f);
			addAcc.waistScale = new Vector3(24.88f,5.4f,16);
		}
	}

	/// <summary>
	/// Only x scales; y and z stay at 1.
	/// </summary>
	public void SetLegSize (float xSize)
	{
		lowerBody.transform.localScale = new Vector3(xSize,1,1);
	}

	public void SetLegPos (float xPos, float yPos, float zPos)
	{
		lowerBody.transform.localPosition = new Vector3(xPos, yPos, zPos);
	}

	/// <summary>
	/// y and z share one value, so only the width can differ.
	/// </summary>
	public void SetHeadSize (float xSize, float yz)
	{
		head.transform.localScale = new Vector3(xSize,yz,yz);
	}
} 
