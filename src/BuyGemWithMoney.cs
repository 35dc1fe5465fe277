/*
 * Button handler that spends cost coins on value gems through GameController, then refreshes the
 * store's balance labels.
 */
using UnityEngine;

public class BuyGemWithMoney : MonoBehaviour {
    public GemStoreManager gemStoreManager;
    public float value = 1;
    public float cost = 100000000000;


    public void BuyGem()
    {
        GameController.singletonInstance.BuyGemWithCoins(cost, value);
        gemStoreManager.UpdateGemInfo();
    }
}
