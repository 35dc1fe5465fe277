/*
 * Each frame, moves the accessory slots owned by AccessoryManager onto this character's body parts
 * when their "On" flags are set, or back under the manager's container when they are not, setting
 * local position, rotation and scale for each. While a head or eye accessory is worn, the
 * character's own hat or glasses is hidden. In splash mode it also hangs the manager's gym bar on
 * the right forearm and places it according to the arm and torso flags of
 * CharacterSettingController. The slots are shared objects, so when several instances run, the
 * last one to update in a frame decides where they sit.
 */
using UnityEngine;

public class AddAccessory : MonoBehaviour 
{
    public static bool isBigArm = false;

	public characterBodyParts charBody;

    /// <summary>
    /// Used as the local position of both the eye slot (before its x and y are replaced) and the
    /// waist slot.
    /// </summary>
    public Vector3 wasitPos = new Vector3(1.5f, 0, -5);
    /// <summary>
    /// Base waist scale, enlarged when skip-leg-day is set; at 1.2 it becomes (43.2, 9.6, 19.2).
    /// </summary>
    public Vector3 waistScale = new Vector3(36f, 8f, 16f);
    private Vector3 womenWaistPos = new Vector3(1.5f, 2.3f, -5);

    public bool isSplash, isCharacterSelection, active, isFemale, noBelt, godAdjusts;
    /// <summary>
    /// The body parts must be on this same object, because Update reads its head, forearms, lower
    /// body, hat and glasses every frame.
    /// </summary>
    void Awake()
    {
        charBody = GetComponent<characterBodyParts>();

        if(isFemale)
        {
        }
    }

    /// <summary>
    /// Sets this object's own layer: 12 on the character-selection copy and 0 otherwise.
    /// </summary>
    public void SetLayer(GameObject g)
    {
        if(isCharacterSelection)
        {
            gameObject.layer = 12;
        }
        else
        {
            gameObject.layer = 0;
        }
    }

    void Update()
    {
        // Nothing is moved while GameController reports that a character is being selected.
        if(GameController.singletonInstance.isSelectingCharacter)
        {
            return;
        }

        if(isCharacterSelection)
        {
            // An inactive selection-screen copy leaves the shared slots wherever another instance
            // put them.
            if(!active)
                return;
            // The selection copy uses smaller head and eye slot scales (15 and 0.7) than in play
            // (19 and 1).
            AccessoryManager.singletonInstance.accHeadSlot.transform.localScale = new Vector3(15, 15, 15);
            AccessoryManager.singletonInstance.accEyeSlot.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
        }
        else
        {
            AccessoryManager.singletonInstance.accHeadSlot.transform.localScale = new Vector3(19, 19, 19);
            AccessoryManager.singletonInstance.accEyeSlot.transform.localScale = new Vector3(1, 1, 1);
        }

        // Both gloves share one flag, and each gets the same offset, zero rotation and scale 11 on
        // its forearm.
        if(AccessoryManager.singletonInstance.accessoryGlovesOn )
        {
            AccessoryManager.singletonInstance.accGloveLSlot.SetActive(true);

            AccessoryManager.singletonInstance.accGloveLSlot.transform.SetParent(charBody.forearmLeft.transform);
            AccessoryManager.singletonInstance.accGloveLSlot.transform.localPosition = new Vector3(0, -12.5f, 5);
            AccessoryManager.singletonInstance.accGloveLSlot.transform.localEulerAngles = new Vector3(0, 0, 0);
            AccessoryManager.singletonInstance.accGloveLSlot.transform.localScale = new Vector3(11f, 11f, 11f);

            AccessoryManager.singletonInstance.accGloveRSlot.SetActive(true);
            
            AccessoryManager.singletonInstance.accGloveRSlot.transform.SetParent(charBody.forearmRight.transform);
            AccessoryManager.singletonInstance.accGloveRSlot.transform.localPosition = new Vector3(0, -12.5f, 5);
            AccessoryManager.singletonInstance.accGloveRSlot.transform.localEulerAngles = new Vector3(0, 0, 0);
            AccessoryManager.singletonInstance.accGloveRSlot.transform.localScale = new Vector3(11f, 11f, 11f);
        }
        else
        {

            // Gloves that are off return to the container origin but keep their current active
            // state.
            AccessoryManager.singletonInstance.accGloveLSlot.transform.SetParent(AccessoryManager.singletonInstance.accessoryContainer.transform);
            AccessoryManager.singletonInstance.accGloveLSlot.transform.localPosition = Vector3.zero;

            AccessoryManager.singletonInstance.accGloveRSlot.transform.SetParent(AccessoryManager.singletonInstance.accessoryContainer.transform);
            AccessoryManager.singletonInstance.accGloveRSlot.transform.localPosition = Vector3.zero;
        }

        if(AccessoryManager.singletonInstance.accessoryHeadOn)
        {
            if(charBody.hat  != null)
            {
                charBody.hat.SetActive(false);
            }
            
            AccessoryManager.singletonInstance.accHeadSlot.SetActive(true);
            AccessoryManager.singletonInstance.accHeadSlot.transform.SetParent(charBody.head.transform);
            AccessoryManager.singletonInstance.accHeadSlot.transform.localPosition = new Vector3(-0.4f, 23f, -6f);
       
            // Both branches set the same 90-degree x rotation.
            if(isSplash)
            {
                AccessoryManager.singletonInstance.accHeadSlot.transform.localEulerAngles = new Vector3(90, 0, 0);
            }
            else
            {
                AccessoryManager.singletonInstance.accHeadSlot.transform.localEulerAngles = new Vector3(90, 0, 0);
            }
        }
        else
        {
            if(charBody.hat  != null)
            {
                charBody.hat.SetActive(true);
            }
            AccessoryManager.singletonInstance.accHeadSlot.transform.SetParent(AccessoryManager.singletonInstance.accessoryContainer.transform);
            AccessoryManager.singletonInstance.accHeadSlot.transform.localPosition = Vector3.zero;
        }

        if(AccessoryManager.singletonInstance.accessoryEyesOn)
        {
            if(charBody.glasses != null)
            {
                charBody.glasses.SetActive(false);
            }

            AccessoryManager.singletonInstance.accEyeSlot.SetActive(true);
            AccessoryManager.singletonInstance.accEyeSlot.transform.SetParent(charBody.head.transform);
            // The eye slot is parented to the head at wasitPos, then either branch replaces x and
            // y. The default (1.5, 0, -5) ends as (0, -5, -5), with z kept from wasitPos.
            AccessoryManager.singletonInstance.accEyeSlot.transform.localPosition = wasitPos;
            AccessoryManager.singletonInstance.accEyeSlot.transform.localEulerAngles = new Vector3(0, 0, 0);

            if(isSplash)
            {
                AccessoryManager.singletonInstance.accEyeSlot.transform.localPosition = new Vector3(0, -2 - 3, AccessoryManager.singletonInstance.accEyeSlot.transform.localPosition.z);
            }
            else
            {
                AccessoryManager.singletonInstance.accEyeSlot.transform.localPosition = new Vector3( 0,  - 2 - 3, AccessoryManager.singletonInstance.accEyeSlot.transform.localPosition.z);
            }
            // This waist scale lasts only while the waist is off, because the waist branch below
            // overwrites the scale when it is on.
            AccessoryManager.singletonInstance.accWaistSlot.transform.localScale = new Vector3( 36f, 7f, 16f);
        }
        else
        {
            // When the hat and glasses are the same object, skipping it here keeps the head
            // branch's choice for that object.
            if(charBody.glasses != null && charBody.glasses != charBody.hat)
            {
                charBody.glasses.SetActive(true);
            }

            AccessoryManager.singletonInstance.accEyeSlot.transform.SetParent(AccessoryManager.singletonInstance.accessoryContainer.transform);
            AccessoryManager.singletonInstance.accEyeSlot.transform.localPosition = Vector3.zero;
        }

        if(AccessoryManager.singletonInstance.accessoryWasitOn)
        {
            // The waist slot is still parented and scaled while hidden on the selection screen.
            if(!isCharacterSelection)
            {
                AccessoryManager.singletonInstance.accWaistSlot.SetActive(true);
            }
            else
            {
                AccessoryManager.singletonInstance.accWaistSlot.SetActive(false);
            }

            AccessoryManager.singletonInstance.accWaistSlot.transform.SetParent(charBody.lowerBody.transform);
            AccessoryManager.singletonInstance.accWaistSlot.transform.localPosition = wasitPos;

            if(isSplash)
            {
                AccessoryManager.singletonInstance.accWaistSlot.transform.localEulerAngles = new Vector3(90, 0, 0);
            }
            else
            {
                AccessoryManager.singletonInstance.accWaistSlot.transform.localEulerAngles = new Vector3(0, 0, 0);
            }

            // Female characters get 1.3 times waistScale and others 1.2 times.
            if(CharacterSettingController.isSkipLegDay)
            {
                if(isFemale)
                {
                    AccessoryManager.singletonInstance.accWaistSlot.transform.localScale = waistScale * 1.3f;
                }
                else
                {
                    AccessoryManager.singletonInstance.accWaistSlot.transform.localScale = waistScale * 1.2f;
                }
            }
            else
            {
                AccessoryManager.singletonInstance.accWaistSlot.transform.localScale = waistScale;
            }
        }
        else
        {
            AccessoryManager.singletonInstance.accWaistSlot.transform.SetParent(AccessoryManager.singletonInstance.accessoryContainer.transform);
            AccessoryManager.singletonInstance.accWaistSlot.transform.localPosition = Vector3.zero;
        }

        if(isSplash)
        {
            // Read before SetParent, which keeps world position and so changes localPosition.
            // After the first frame the bar is already under the forearm, so this value is
            // forearm-relative and the writes below hold steady from frame to frame.
            Vector3 v3ogPos = AccessoryManager.singletonInstance.splashGymBar.transform.localPosition;
            AccessoryManager.singletonInstance.splashGymBar.SetActive(true);
            AccessoryManager.singletonInstance.splashGymBar.transform.SetParent(charBody.forearmRight.transform);

            // With baby arms, a large torso sets x to 17.64 and x scale to 0.8, and godAdjusts
            // then also fixes y and z. A chick body replaces x with 22.21 last. With neither flag,
            // the bar keeps the position SetParent left.
            if(CharacterSettingController.isBabyArms)
            {
                if(CharacterSettingController.isLargeTorso)
                {
                    AccessoryManager.singletonInstance.splashGymBar.transform.localPosition = new Vector3(17.64f, v3ogPos.y, v3ogPos.z);
               
                    if(godAdjusts)
                    {
                        AccessoryManager.singletonInstance.splashGymBar.transform.localPosition = new Vector3(17.64f, -9.42f, 0.4f);
                    }

                    AccessoryManager.singletonInstance.splashGymBar.transform.localScale = new Vector3( 0.8f, AccessoryManager.singletonInstance.splashGymBar.transform.localScale.y, AccessoryManager.singletonInstance.splashGymBar.transform.localScale.z);
                }

                if(GetComponent<characterBodyParts>().isChick)
                {
                    AccessoryManager.singletonInstance.splashGymBar.transform.localPosition = new Vector3(22.21f, v3ogPos.y, v3ogPos.z);
                }
            }
            else
            {
                // The bar starts at its saved position; a torso size below moves only its x.
                AccessoryManager.singletonInstance.splashGymBar.transform.localPosition = v3ogPos;

                // The torso checks run in order and each rewrites the x scale, so the last match
                // wins: small 1.84, medium 1.35, large 1.1, each with x at 17.64.
                if(GetComponent<characterBodyParts>().smallTorso)
                {
                    AccessoryManager.singletonInstance.splashGymBar.transform.localPosition = new Vector3(17.64f, v3ogPos.y, v3ogPos.z);
                    AccessoryManager.singletonInstance.splashGymBar.transform.localScale = new Vector3( 1.84f, AccessoryManager.singletonInstance.splashGymBar.transform.localScale.y, AccessoryManager.singletonInstance.splashGymBar.transform.localScale.z);
                }

                if(CharacterSettingController.isMedTorso)
                {
                    AccessoryManager.singletonInstance.splashGymBar.transform.localPosition = new Vector3(17.64f, v3ogPos.y, v3ogPos.z);
                    AccessoryManager.singletonInstance.splashGymBar.transform.localScale = new Vector3(1.35f, AccessoryManager.singletonInstance.splashGymBar.transform.localScale.y, AccessoryManager.singletonInstance.splashGymBar.transform.localScale.z);
                }

                if(CharacterSettingController.isLargeTorso)
                {
                    AccessoryManager.singletonInstance.splashGymBar.transform.localPosition = new Vector3(17.64f, v3ogPos.y, v3ogPos.z);
                    AccessoryManager.singletonInstance.splashGymBar.transform.localScale = new Vector3( 1.1f, AccessoryManager.singletonInstance.splashGymBar.transform.localScale.y, AccessoryManager.singletonInstance.splashGymBar.transform.localScale.z);
                }
            }
        }
    }
}
