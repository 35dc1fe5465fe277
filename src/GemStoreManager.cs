/*
 * Singleton for the gem store panel that collects the active store entries, staggers their
 * slide-in delays and refreshes the gem and coin labels. UpdateGemInfo runs on every enable and is
 * also called by the coin-to-gem button, formatting both balances through GameUi.ConvertStr.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GemStoreManager : MonoBehaviour {

    private static GemStoreManager _instance;
    public Text textGem;
    public Text textGemOutside;
    public Text textCoin;

    public float curDelay;

    public List<GameObject> listStoreItems;

    public Transform storeItems;

    public static GemStoreManager singletonInstance
    {
        get
        {

            if (_instance == null)
            {
                _instance = FindObjectOfType<GemStoreManager>();
                DontDestroyOnLoad(_instance.gameObject);
            }


            return _instance;
        }
    }

    void Awake()
    {
        // Runs before the singleton check. Each active child must carry a GemInfo; its delay is
        // its position over 7, so the first entry waits 1/7 second and the seventh waits one
        // second.
        foreach (Transform child in storeItems)
        {
            if (child.gameObject.activeInHierarchy)
            {
                listStoreItems.Add(child.gameObject);
                child.gameObject.GetComponent<GemInfo>().delay = listStoreItems.Count / 7f;
            }
        }


        if (_instance == null)
        {
            _instance = this;
            DontDestroyOnLoad(this);
        }
        else if (this != _instance)
        {
            Destroy(this.gameObject);
        }
    }	

    void OnEnable()
    {
        curDelay = 0;
        UpdateGemInfo();
    }

    public void UpdateGemInfo()
    {
        // Balances under 10000 show as plain whole numbers, e.g. 9999; from 10000 up ConvertStr
        // shortens them, so 10000 becomes "10,000" and then "10.00K".
        if (GameController.singletonInstance.gem < 10000)
        {
            textGem.text = GameController.singletonInstance.gem.ToString("F0");
            textGemOutside.text = GameController.singletonInstance.gem.ToString("F0");

        }
        else
        {
            textGem.text = GameUi.singletonInstance.ConvertStr(GameController.singletonInstance.gem.ToString("N0"));
            textGemOutside.text = GameUi.singletonInstance.ConvertStr(GameController.singletonInstance.gem.ToString("N0"));

        }

        textCoin.text = GameUi.singletonInstance.ConvertStr(GameController.singletonInstance.coins.ToString("N0"));
    }
	
}
