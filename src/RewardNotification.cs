/*
 * Shows a reward popup with text and a type-specific icon through a persistent singleton. A repeat
 * of the last type starts a coolDown-second window, and further repeats of that type inside the
 * window are dropped. A different type always shows at once.
 */
using UnityEngine;
using System.Collections;


using UnityEngine.UI;

public class RewardNotification : MonoBehaviour
{

	public Text textReward;
	public GameObject notificationBoxParent;
	public Image imageReward;
	public Sprite spriteCoin,spriteTapStr,spriteSpotStr,spriteLocked;
	public Color32 normalIconColor,blackIconColor;
	static RewardNotification _instance;

	public float coolDown=2;
	public NotiRewardType lastRewardType;


	public bool isInAction=false;

	IEnumerator ReEnableNoti()	{
		isInAction = true;
		yield return new WaitForSeconds (coolDown);
		isInAction = false;
	}
	public void UpdateNotification(string tReward,NotiRewardType spriteRewardType)
	{
		if (lastRewardType == spriteRewardType) {
			if(!isInAction){
				StartCoroutine (ReEnableNoti ());
			}else{
				return;
			}
		}



		lastRewardType = spriteRewardType;
		// The box is switched off and back on around the updates, so it is re-enabled for each new
		// reward.
		notificationBoxParent.SetActive (false);
		imageReward.enabled = true;
		if (spriteRewardType == NotiRewardType.coin) {
			imageReward.sprite = spriteCoin;
			imageReward.color = normalIconColor;
		}
		if (spriteRewardType == NotiRewardType.tapStr) {
			imageReward.sprite = spriteTapStr;
			imageReward.color = blackIconColor;
		}
		if (spriteRewardType == NotiRewardType.spotStr) {
			imageReward.sprite = spriteSpotStr;
			imageReward.color = blackIconColor;
		}
		if (spriteRewardType == NotiRewardType.locked) {
			imageReward.sprite = spriteLocked;
			imageReward.color = normalIconColor;
		}
		// The none type hides the icon and leaves only the text.
		if (spriteRewardType == NotiRewardType.none) {
			imageReward.enabled = false;
			imageReward.color = normalIconColor;
		}
		textReward.text = tReward;
		notificationBoxParent.SetActive (true);
	}
	/// <summary>
	/// Searches the scene if Awake has not set the instance yet, and keeps the found object across
	/// scene loads.
	/// </summary>
	public static RewardNotification singletonInstance
	{
		get
		{
			if (_instance == null) {
				_instance = GameObject.FindObjectOfType<RewardNotification>();
				GameObject.DontDestroyOnLoad(_instance.gameObject);
			}
			return _instance;
		}
	}
	
	void Awake()
	{
		
		if (_instance == null) {
			
			_instance = this;
			GameObject.DontDestroyOnLoad(this);
		} else {
			// A second copy, such as one from a reloaded scene, destroys its whole GameObject, so
			// only one instance remains.
			if (this != _instance)
				Destroy(this.gameObject);
		}
		
	}
}
