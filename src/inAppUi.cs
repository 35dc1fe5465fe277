/*
 * Wraps Prime31's IAP calls as a persistent singleton. Start initializes the plugin, waits three
 * seconds, then fetches prices for three products into the myInAppItem price labels. The buy
 * methods start purchases that reward the player on success or show a connection notice on
 * failure.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Prime31;


public class inAppUi : MonoBehaviour {

	public List<GemInfo> myInAppItem;
	
	public static inAppUi _instance;
	public bool dataReceived;


	void Start () {
		inAppInit ();
		
		StartCoroutine (RequestData());
	}

	void inAppInit () {
		string key = "your public key from the Android developer portal here";
		key = @"YOUR_GOOGLE_PLAY_LICENSE_KEY";
		
		IAP.init (key);
	}

	IEnumerator RequestData () {
		yield return new WaitForSeconds (3f);
		requestData();
	}
	
	public void requestData() {
		// Once one price response has arrived, further requests are skipped.
		if (dataReceived)
			return;

		string[] productArray = new string[3];
		productArray[0] =  "coin01";
		productArray[1] =  "coin02";
		productArray[2] =  "coin03";
		
		string[] productArrayEarly = new string[3];
		productArrayEarly[0] =  "coin01";
		productArrayEarly[1] =  "coin02";
		productArrayEarly[2] =  "coin03";
		
		// The same three ids go in both product arrays. Each result is matched by id to slots 0, 1
		// and 2 of myInAppItem, so that list must hold at least three entries when those ids come
		// back.
		IAP.requestProductData( productArrayEarly, productArray, productList =>
		                       {
			for (int i = 0; i < productList.Count; i++)
			{
				if (productList[i].productId == "coin01"){
					myInAppItem[0].textCost.text = productList[i].price;
				}
				if (productList[i].productId == "coin02"){
					myInAppItem[1].textCost.text = productList[i].price;
				}
				if (productList[i].productId == "coin03"){
					myInAppItem[2].textCost.text = productList[i].price;
				}

			}

			dataReceived = true;
	
			Utils.logObject( productList );
		});

	}

	public void buyGem (string productId, GemInfo gemInfo) {
		IAP.purchaseConsumableProduct( productId, ( didSucceed, error ) => 
		           {
			if (didSucceed){
				gemInfo.RewardGems ();
			}
			
			if (!didSucceed){
				RewardNotification.singletonInstance.UpdateNotification ("Please check your internet connection", NotiRewardType.none);
			}
		});
	}


	/// <summary>
	/// Consumable and non-consumable purchases share the same callback: on success, the item
	/// applies itself via IAPUseItem.
	/// </summary>
	public void buyProduct (string productId, bool isConsumable, Items myItem) {
		if (isConsumable) {
		IAP.purchaseConsumableProduct( productId, ( didSucceed, error ) => 
		           {
			if (didSucceed){
				myItem.IAPUseItem ();
			}
			
			if (!didSucceed){
				RewardNotification.singletonInstance.UpdateNotification ("Please check your internet connection", NotiRewardType.none);
			}
		});
		}else{
			IAP.purchaseNonconsumableProduct( productId, ( didSucceed, error ) => 
			                                 {
				if (didSucceed){
					myItem.IAPUseItem ();
				}
				
				if (!didSucceed){
					RewardNotification.singletonInstance.UpdateNotification ("Please check your internet connection", NotiRewardType.none);
				}
			});
		}
	}

	
	public static inAppUi singletonInstance {
		get {
			// Lazily finds the scene instance and keeps it across scene loads.
			if (_instance == null) {
				
				_instance = FindObjectOfType(typeof(inAppUi)) as inAppUi;
				
				DontDestroyOnLoad (_instance.gameObject);
			}
			
			return _instance;
		}
	}
	
	void Awake () {
		// The first instance to wake claims the singleton; any later copy destroys its whole game
		// object.
		if (_instance == null) {
			_instance = this;
			DontDestroyOnLoad (this);
		} else if (this != _instance) {
			Destroy (this.gameObject);
		}
	}
}
