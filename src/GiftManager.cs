/*
 * Hands out gifts in three ways: timed random gifts from OpenGift, preset rewards taken from
 * dManager, and prize cards for a vending screen. Start gathers the character visuals and vend
 * characters, takes the character, item and cosmetic lists from the scroll containers through
 * copyLists, and starts the cooldown in UpdateGiftTime. OpenGift picks coins, a character or a
 * cosmetic and pays it through GiftCoin, GiftGem or GiftPlayer. Each of those ends in SlowTurnOff,
 * which closes the reward display after closeTime, and a random gift then restarts the cooldown
 * from activeMax. For cards, GenerateAGift fills the card, SetMyChar dresses a character card, and
 * GiveVendReward pays out by reading the card's type and value back.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using UnityEngine.UI;
public class GiftManager : MonoBehaviour {

    public AdMobBannerInterstitial ad;
    /// <summary>
    /// Backing field for singletonInstance. Awake sets it to the first GiftManager and uses it to
    /// destroy any later duplicates.
    /// </summary>
    public static GiftManager _instance;
    private float curLevel;
    private float totalLevel;
    public GameObject inGameGiftCanvas;
    public GameObject inGameRewardCanvas;
    public Text textRewardValue;
    public Image textRewardImage;
    /// <summary>
    /// When false, Start hides inGameGiftCanvas.
    /// </summary>
    public bool inGameGiftDisplay;
    /// <summary>
    /// copyLists rebuilds this list from the characters, then the items, then the cosmetics, in
    /// that order.
    /// </summary>
    public List<GameObject> allList = new List<GameObject>();
    public List<GameObject> charList = new List<GameObject>();
    public List<GameObject> itemList = new List<GameObject>();
    public List<GameObject> equipList = new List<GameObject>();
    public List<GameObject> cosmeticList = new List<GameObject>();
    public List<GameObject> coinList = new List<GameObject>();
    public GiftTypes giftType;
    public ScrollArea itemScrollContainer;
    public ScrollArea skinScrollContainer;
    public ScrollArea equipScrollContainer;
    public ScrollArea cosScrollContainer;
    public Items selectedItem;
    /// <summary>
    /// Index of the chosen item in its own list, written by CheckIfThereCanBeAGiftEquip for
    /// equipment and by OpenGift for characters and cosmetics.
    /// </summary>
    public int rewardIndex;
    public int giftLevel = 5;
    /// <summary>
    /// Seconds that SlowTurnOff waits before closing the reward display.
    /// </summary>
    public float closeTime = 3.5f;
    /// <summary>
    /// Remaining gift cooldown in seconds. UpdateGiftTime counts it down, and OpenGift gives a
    /// random gift only when it is exactly 0.
    /// </summary>
    public float currentSeconds;
    /// <summary>
    /// Cooldown length that OpenGift resets currentSeconds to after each random gift.
    /// </summary>
    public float activeMax;
    public Sprite giftOn;
    public Sprite giftOff;
    public Button buttonGift;
    public Button buttonGift2;
    public PulseScript buttonPulse;
    public Image buttonImage;
    public Image buttonImage2;
    public Color32 ColorOn;
    public Color32 ColorOff;
    public Text timeText;
    public Text timeText2;
    private int minutes;
    private int seconds;
    private string strDisplay;
  


    public Sprite coinsSprite;

   
   
   

    public int adCount;
    /// <summary>
    /// When set, the next random OpenGift is forced into the character branch and the flag is
    /// cleared, so it applies to one gift only.
    /// </summary>
    public bool alwaysGiftCharacter;

    public int cccc;
    public GameObject canvas;

    /// <summary>
    /// Waits for the end of the first frame before hiding canvas, so the canvas is still active
    /// while that frame renders.
    /// </summary>
    IEnumerator DisableCanvas() {
        yield return new WaitForEndOfFrame();
        canvas.SetActive(false);
    }
    /// <summary>
    /// OpenGift and GenerateAGift index visualCharList, vendChars, vendCharsCounter and the copied
    /// lists directly, so all of them must be filled here before any gift is opened. Each vend
    /// character starts with a counter of 1, which means it can still be offered on a card.
    /// </summary>
    void Start() {
    

        foreach(Transform t in characterGiftList) {

            visualCharList.Add(t.gameObject);
        }
        foreach(Transform t in vendCharGroup) {
            vendChars.Add(t.gameObject);
            vendCharsCounter.Add(1);
        }
        if(!inGameGiftDisplay) {
            DisableInGameGiftBox();
        }
        copyLists();
        StartCoroutine(DisableCanvas());
        StartCoroutine(UpdateGiftTime(true));
    }

    /// <summary>
    /// Turns both gift buttons off, then counts currentSeconds down once per second. The buttons
    /// come back on once the count is at 0, at once if it starts there.
    /// </summary>
    IEnumerator UpdateGiftTime(bool state) {
        buttonGift.enabled = false;
        buttonGift2.enabled = false;
        buttonPulse.enabled = false;
        buttonImage.color = ColorOff;
        buttonImage2.color = ColorOff;
        timeText.enabled = true;
        yield return new WaitForSeconds(0f);

        while(currentSeconds > 0) {
            yield return new WaitForSeconds(1f);
            currentSeconds--;
            // Example: 125 ticks down to 124, which gives minutes 2 and seconds 4, shown as 2:04
            // on both time labels.
            minutes = Mathf.FloorToInt(currentSeconds / 60F);
            seconds = Mathf.FloorToInt(currentSeconds - minutes * 60);
            strDisplay = string.Format("{0:0}:{1:00}", minutes, seconds);
            timeText.text = strDisplay;
            timeText2.text = strDisplay;
        }
        // Clamping to 0 lets OpenGift's exact check against 0 succeed. With activeMax at 2.5, for
        // example, the count would otherwise end at -0.5.
        if(currentSeconds <= 0) {
            currentSeconds = 0;
            buttonGift.enabled = true;
            buttonGift2.enabled = true;
            buttonPulse.enabled = true;
            timeText.enabled = false;
            buttonImage.color = ColorOn;
            buttonImage2.color = ColorOn;

        }
    }

    public void CopyCos() {

    }

    /// <summary>
    /// Afterwards charList, itemList and cosmeticList refer to the scroll containers' own lists
    /// rather than copies. Only allList is a separate list, and it is refilled from scratch on each
    /// call.
    /// </summary>
    public void copyLists() {

        allList.Clear();
        cosmeticList.Clear();


        charList = skinScrollContainer.itemList;
        itemList = itemScrollContainer.itemList;
        for (int x = 0; x < charList.Count;x++) {
            allList.Add(charList[x]);
        }

        for (int x = 0; x < itemList.Count; x++) {
            allList.Add(itemList[x]);
        }

        cosmeticList = cosScrollContainer.itemList;
        for (int x = 0; x < cosmeticList.Count; x++) {
            allList.Add(cosmeticList[x]);
        }

    }
    /// <summary>
    /// Shows and adds dManager.amount gems. It is called from the preset path of OpenGift.
    /// </summary>
    void GiftGem() {
        textRewardImage.sprite = spriteGemSmall;
        textRewardValue.text = GameUi.singletonInstance.ConvertStr((dManager.amount).ToString("n0"));
        GameController.singletonInstance.AddGem(dManager.amount);
       
        StartCoroutine(SlowTurnOff());
    }
    /// <summary>
    /// A random gift pays half of the rewarded-coin amount, so 3000 becomes 1500. A preset gift
    /// pays dManager.amount unchanged.
    /// </summary>
    void GiftCoin() {
        float gift = 1000f;
        print("want to give you some coins");
        textRewardImage.sprite = coinsSprite;
        if(!isPresetGift) {
            gift = UnityAdControl.singletonInstance.GetRewardedCoin();
            gift *= .5f;
        } else {
            gift = dManager.amount;
        }


        Debug.Log("Gave you :" + GameUi.singletonInstance.ConvertStr(gift.ToString("n0")));
        textRewardValue.text = GameUi.singletonInstance.ConvertStr(gift.ToString("n0"));
        GameController.singletonInstance.UpdateCoin(gift);
        StartCoroutine(SlowTurnOff());
    }

    /// <summary>
    /// Grants the item through MarketScript.ReceiveGift and shows its name and image. It then marks
    /// the item unlocked and purchased and refreshes it, so later fallback searches in OpenGift and
    /// GenerateAGift pass over it.
    /// </summary>
    void GiftPlayer(GameObject myItemObject) {
        Items selected = myItemObject.GetComponent<Items>();
        float value = selected.value;
        ItemTypes type = selected.myItemType;
        MarketScript.singletonInstance.ReceiveGift(value, type, selected);
        string setString = string.Empty;
        if(type == ItemTypes.itemDpc) {
            setString = "Tap STR " + value.ToString();
        }
        if(type == ItemTypes.itemDpsValue) {
            setString = "Auto STR + " + value.ToString();
        }
        if(type == ItemTypes.itemDpsInterval) {
            setString = "Assist Speed" + value.ToString();
        }
        if(type == ItemTypes.itemSkin) {
            setString = selected.itemName;
        }

        textRewardValue.text = selected.itemName;
        textRewardImage.sprite = selected.imageItem;
        selected.lockState = LockState.unlocked;
        selected.purchased = true;
        selected.MyUpdate();
        // The intro character appears only on the first item gift, because the key is written
        // right after it is shown.
        if(!PlayerPrefs.HasKey("cccin")) {
            introCharacter.SetActive(true);
            PlayerPrefs.SetInt("cccin", 0);
        }
        

        StartCoroutine(SlowTurnOff());
    }
   
    /// <summary>
    /// Character visuals indexed the same way as charList. OpenGift shows the one at the gifted
    /// index, and SlowTurnOff hides the one at lastCharUsed.
    /// </summary>
    public List<GameObject> visualCharList;
    /// <summary>
    /// Keeps its previous value after coin and cosmetic gifts, so SlowTurnOff hides that same
    /// visual again.
    /// </summary>
    public int lastCharUsed;

    /// <summary>
    /// Turns textRewardImage back on, since the character path hides it. It also sets the Gift
    /// component on the gift canvas inactive before hiding the canvas.
    /// </summary>
    IEnumerator SlowTurnOff() {
        yield return new WaitForSeconds(closeTime);
        visualCharList[lastCharUsed].SetActive(false);
        mainGiftVisual.gameObject.SetActive(false);
        textRewardImage.enabled = true;
            inGameRewardCanvas.SetActive(false);
        
        
        inGameGiftCanvas.GetComponent<Gift>().active = false;
        inGameGiftCanvas.SetActive(false);

    }


    /// <summary>
    /// Scans equipList in order and stops at the first item that is not purchased once its saved
    /// state is loaded and whose minimum level is at or below the player's level. rewardIndex then
    /// holds that item's index. Returns false for an empty list or when no item qualifies, and
    /// selectedItem is left on the last item checked.
    /// </summary>
    public bool CheckIfThereCanBeAGiftEquip() {
        int curLevel = PlayerStats.singletonInstance.level;
        bool giveRewardEquip = false;
        for(int x = 0; x < equipList.Count; x++) {
            selectedItem = equipList[x].GetComponent<Items>();
            if(selectedItem.itemLvlRangeMin <= curLevel) {
                SaveData.singletonInstance.LoadEquipment(selectedItem);
                if(!selectedItem.purchased) {
                    rewardIndex = x;
                    giveRewardEquip = true;
                    break;
                }
                else {
                    if(x == equipList.Count - 1) {
                        giveRewardEquip = false;
                        break;
                    }
                }
            }
            else {
                if(x == equipList.Count - 1) {
                    giveRewardEquip = false;
                    break;
                }
            }
        }
        return giveRewardEquip;
    }

    /// <summary>
    /// Both death-screen objects are hidden on every call, even when the cooldown blocks the gift.
    /// A preset gift skips the roll and the cooldown check, clears isPresetGift and returns without
    /// restarting the timer.
    /// </summary>
    public void OpenGift() {
        deathScreen.SetActive(false);

        deathGiftBg.SetActive(false);

        if(isPresetGift) {
            tempNoAd = true;
            if(dManager.typeOfItem == VendTypes.coins) {
                GiftCoin();
            }
            if(dManager.typeOfItem == VendTypes.gems) {
                GiftGem();
            }
            if(dManager.typeOfItem == VendTypes.characters) {
                // dManager.index is used as an index into charList, or into cosmeticList for
                // cosmetics.
                GiftPlayer(charList[dManager.index]);
            }
            if(dManager.typeOfItem == VendTypes.cosmetics) {
                GiftPlayer(cosmeticList[dManager.index]);
            }
            isPresetGift = false;
            return;
        }


        // Only giftRoll decides the kind of gift: 90–99 (10%) gives a character, 60–89 (30%) gives
        // a cosmetic and 0–59 (60%) gives coins. The first whatGift value is replaced below in
        // every case.
        int giftRoll = Random.Range(0, 100);
        int whatGift = Random.Range(0, 3);
        if(giftRoll >= 90) {
            whatGift = 1;
        }
        else if(giftRoll >= 60) {
            whatGift = 2;
        }
        else {
            whatGift = 0;
        }

        if(alwaysGiftCharacter) {
            whatGift = 1;
              alwaysGiftCharacter = false;
        }

        print("random item : " + whatGift);
        // While currentSeconds is above 0, the random gift is skipped entirely.
        if(currentSeconds == 0) {

            if(whatGift == 0) {
                GiftCoin();
            }
            bool nevermindgiveacoin = false;

            if(whatGift == 1) {
                bool overrideC = false;
                int charRan = Random.Range(0, charList.Count);

                // Character indices 40 and 41, and any character whose name is in allCharacters,
                // set whatGift to 2, so the cosmetic block below runs in this same call instead.
                if(charRan == 41 || charRan == 40) {
                    whatGift = 2;
                    overrideC = true;
                }


                selectedItem = charList[charRan].GetComponent<Items>();
                for(int x = 0; x < allCharacters.Length; x++) {
                    
                    if(selectedItem.characterNames == allCharacters[x]) {
                        whatGift = 2;
                        overrideC = true;
                        break;
                    }
                }

                if(!overrideC) {

                    // A purchased or locked pick is replaced by the first unpurchased, unlocked
                    // character in list order. If there is none, coins are given instead and the
                    // cosmetic block is skipped.
                    if(selectedItem.purchased || selectedItem.lockState == LockState.locked) {
                        for(int x = 0; x < charList.Count; x++) {
                            if(!charList[x].GetComponent<Items>().purchased && charList[x].GetComponent<Items>().lockState == LockState.unlocked) {
                                selectedItem = charList[x].GetComponent<Items>();
                                charRan = x;
                                break;
                            }
                            else {
                                if(x == charList.Count - 1) {
                                    print("none");
                                    nevermindgiveacoin = true;
                                }
                            }
                        }
                    }
                    if(nevermindgiveacoin) {
                        GiftCoin();
                    }
                    else {
                        rewardIndex = charRan;
                        textRewardImage.enabled = false;
                        GiftPlayer(charList[charRan]);
                        visualCharList[charRan].SetActive(true);
                        lastCharUsed = charRan;

                    }
               }
            }
            // Uses the same fallback search as the character branch. The final index, taken after
            // that search, is then checked against cosIndexToIgnore, and a match also turns the
            // gift into coins.
            if(whatGift == 2) {
                int cosRan = Random.Range(0, cosmeticList.Count);
                selectedItem = cosmeticList[cosRan].GetComponent<Items>();
                if(selectedItem.purchased || selectedItem.lockState == LockState.locked) {
                    for(int x = 0; x < cosmeticList.Count; x++) {
                        if(!cosmeticList[x].GetComponent<Items>().purchased && cosmeticList[x].GetComponent<Items>().lockState == LockState.unlocked) {
                            selectedItem = cosmeticList[x].GetComponent<Items>();
                            cosRan = x;
                            break;
                        }
                        else {
                            if(x == cosmeticList.Count - 1) {
                                print("none");
                                nevermindgiveacoin = true;
                            }
                        }
                    }
                }

                for (int x = 0; x < cosIndexToIgnore.Length; x++) {
                    if (cosIndexToIgnore[x] == cosRan) {
                        nevermindgiveacoin = true;
                        break;
                    }
                }

            

                if(nevermindgiveacoin) {
                    GiftCoin();
                }
                else {
                    rewardIndex = cosRan;
                    GiftPlayer(cosmeticList[cosRan]);
                }
            }

            // Every random gift restarts the cooldown from activeMax, whichever branch paid it.
            currentSeconds = activeMax;
            StartCoroutine(UpdateGiftTime(true));
        }
    }

    /// <summary>
    /// Parent whose children Start copies into visualCharList.
    /// </summary>
    public Transform characterGiftList;
    public List<GameObject> vendChars = new List<GameObject>();
    public Transform mainGiftVisual;
    public Sprite spriteGemSmall;
    public Sprite spriteGemBig;
    /// <summary>
    /// Start adds one counter per child of vendCharGroup, all set to 1. The card code indexes
    /// vendChars and these counters with charList indices, so the group needs at least as many
    /// children as charList has entries.
    /// </summary>
    public List<int> vendCharsCounter = new List<int>();
    public Transform vendCharGroup;
    /// <summary>
    /// Fills a prize card. The roll picks coins, gems, character or cosmetic at 25% each. A
    /// character or cosmetic that can't be offered falls back to coins.
    /// </summary>
    public void GenerateAGift(CardScript card) {
        VendTypes vendType = VendTypes.coins;
        int roll = Random.Range(0, 4);
        float amount = 0;
        Sprite frontSprite = new Sprite();
        if (roll == 0)
        {
            vendType = VendTypes.coins;
            card.vendTypes = vendType;

            // A second roll of 0–10 sets the coin amount. On 0–3 (4 in 11) it is the full
            // rewarded-coin amount, otherwise 20% of it, so 5000 becomes 1000.
            roll = Random.Range(0,11);
                if(roll <= 3) {
                    amount = UnityAdControl.singletonInstance.GetRewardedCoin();
                }
                else {

                    amount = UnityAdControl.singletonInstance.GetRewardedCoin();
                    amount *= 0.2f;
                }

            card.spriteFront.sprite = spriteCoinsSmall;
            card.spriteFront.transform.localScale = new Vector3(.4f, .4f, 1);

            card.textValue.text = string.Empty;
            card.textName.text = GameUi.singletonInstance.ConvertStr((amount).ToString("n0"));
            card.value = amount;
        }
        else
        {
            // For every first roll except coins, the value label is hidden. The coin card keeps
            // the label visible but empty.
            card.textValue.gameObject.SetActive(false);
            if (roll == 1)
            {
                vendType = VendTypes.gems;
                card.vendTypes = VendTypes.gems;
                roll = Random.Range(0, 11);
                card.spriteFront.transform.localScale = new Vector3(.5f, .5f, 1);
                // On 0–3 of 0–10 the card gives 3 gems with the big sprite, otherwise 1 gem with
                // the small sprite. card.value holds the gem count that GiveVendReward adds.
                if (roll <= 3)
                {
                    card.value = 3;
                    card.spriteFront.sprite = spriteGemBig;
                    card.textName.text = card.value.ToString();
                    card.textValue.text = string.Empty;

                }
                else
                {
                    card.value = 1;
                    card.spriteFront.sprite = spriteGemSmall;
                    card.textName.text = card.value.ToString();
                    card.textValue.text = string.Empty;
                }
                // Returns early, so none of the steps below apply to gems.
                return;
            }
            else if (roll == 2)
            {
                vendType = VendTypes.characters;
                bool overrideC = false;
                int charRan = Random.Range(0, charList.Count);

                selectedItem = charList[charRan].GetComponent<Items>();
                if (selectedItem.purchased || selectedItem.lockState == LockState.locked) {
                    for (int x = 0; x < charList.Count; x++) {
                        if (!charList[x].GetComponent<Items>().purchased && charList[x].GetComponent<Items>().lockState == LockState.unlocked) {
                            selectedItem = charList[x].GetComponent<Items>();
                            charRan = x;
                            break;
                        }
                        else {
                            if (x == charList.Count - 1) {
                                overrideC = true;
                            }
                        }
                    }
                }

                // Indices 40 and 20 always become coins on a card. The check runs after the
                // fallback search, so a fallback that lands on them becomes coins too.
                if(charRan == 40 || charRan == 20) {
                    overrideC = true;
                }

                if (overrideC) {
                    vendType = VendTypes.coins;
                    card.vendTypes = vendType;
                    roll = Random.Range(0, 11);
                    if(roll <= 3) {
                        amount = UnityAdControl.singletonInstance.GetRewardedCoin();
                    }
                    else {
                        amount = UnityAdControl.singletonInstance.GetRewardedCoin();
                        amount *= 0.2f;
                    }

                    card.spriteFront.sprite = spriteCoinsSmall;
                    card.spriteFront.transform.localScale = new Vector3(.4f, .4f, 1);

                    card.textValue.text = string.Empty;
                    card.textName.text = GameUi.singletonInstance.ConvertStr((amount).ToString("n0"));
                    card.value = amount;
                } else if(vendCharsCounter[charRan] == 1) {
                    card.textValue.text = string.Empty;
                    card.vendTypes = VendTypes.characters;
                    card.value = charRan;
                    card.spriteFront.sprite = spriteCharUnknown;
                    card.spriteFront.transform.localScale = new Vector3(0.62f,0.62f,1f);
                    card.textName.text = charList[charRan].GetComponent<Items>().textName.text;
                    vendCharsCounter[charRan] = 0;
                }
                else {
                    vendType = VendTypes.coins;
                    card.vendTypes = vendType;
                    roll = Random.Range(0, 11);
                    if(roll <= 3) {
                        amount = UnityAdControl.singletonInstance.GetRewardedCoin();
                    }
                    else {
                        amount = UnityAdControl.singletonInstance.GetRewardedCoin();
                        amount *= 0.2f;
                    }

                    card.spriteFront.sprite = spriteCoinsSmall;
                    card.spriteFront.transform.localScale = new Vector3(.4f, .4f, 1);

                    card.textValue.text = string.Empty;
                    card.textName.text = GameUi.singletonInstance.ConvertStr((amount).ToString("n0"));
                    card.value = amount;
                }
             
            }
            else if (roll == 3)
            {
                bool nevermindgiveacoin = false;
                int cosRan = Random.Range(0, cosmeticList.Count);
                selectedItem = cosmeticList[cosRan].GetComponent<Items>();
                if(selectedItem.purchased || selectedItem.lockState == LockState.locked) {
                    for(int x = 0; x < cosmeticList.Count; x++) {
                        if(!cosmeticList[x].GetComponent<Items>().purchased && cosmeticList[x].GetComponent<Items>().lockState == LockState.unlocked) {
                            selectedItem = cosmeticList[x].GetComponent<Items>();
                            cosRan = x;
                            break;
                        }
                        else {
                            if(x == cosmeticList.Count - 1) {
                                nevermindgiveacoin = true;
                            }
                        }
                    }
                }

                // Cosmetic index 21 always becomes coins on a card, even after the fallback
                // search.
                if(cosRan == 21) {
                    nevermindgiveacoin = true;
                }

                if (nevermindgiveacoin)
                {
                    vendType = VendTypes.coins;
                    card.vendTypes = vendType;
                    roll = Random.Range(0, 11);
                    if(roll <= 3) {
                        amount = UnityAdControl.singletonInstance.GetRewardedCoin();
                    }
                    else {

                        amount = UnityAdControl.singletonInstance.GetRewardedCoin();
                        amount *= 0.2f;
                    }

                    card.spriteFront.sprite = spriteCoinsSmall;
                    card.spriteFront.transform.localScale = new Vector3(.4f, .4f, 1);

                    card.textValue.text = string.Empty;
                    card.textName.text = GameUi.singletonInstance.ConvertStr((amount).ToString("n0"));
                    card.value = amount;
                }
                else
                {
                    card.textValue.text = string.Empty;
                    card.vendTypes = VendTypes.cosmetics;
                    // card.value carries the cosmeticList index, which GiveVendReward reads back.
                    card.value = cosRan;
                    card.spriteFront.transform.localScale = new Vector3(.08f, .08f, .11f);
                    card.spriteFront.sprite = cosmeticList[cosRan].GetComponent<Items>().imageItem;
                    card.textName.text = cosmeticList[cosRan].GetComponent<Items>().textName.text;
                }

            }
        }


    }

    /// <summary>
    /// Expects card.value to be a charList index set by GenerateAGift. It clears the front sprite
    /// and moves the matching vendChars object under it, choosing scale and vertical offset from
    /// CharacterSettingController.isBigHead. The object stays parented to this card afterwards.
    /// </summary>
    public void SetMyChar(CardScript card) {

        card.textValue.text = string.Empty;
        card.spriteFront.sprite = null;
        if (!CharacterSettingController.isBigHead) {
            card.spriteFront.transform.localScale = new Vector3((0.6258521f), (0.6258521f), 1f);
        }
        if (CharacterSettingController.isBigHead) {
            card.spriteFront.transform.localScale = new Vector3((0.53f), (0.53f), 1f);
        }

        card.textName.text = charList[(int)card.value].GetComponent<Items>().textName.text;
        vendChars[(int)card.value].transform.SetParent(card.spriteFront.transform);
        vendChars[(int)card.value].transform.localEulerAngles = new Vector3(0, 0, 0);
        if(!CharacterSettingController.isBigHead) {
            vendChars[(int)card.value].transform.localPosition = new Vector3(0.04f, -2.72f, 0f);
        }
        if(CharacterSettingController.isBigHead) {
            vendChars[(int)card.value].transform.localPosition = new Vector3(0.04f, -3.63f, 0f);
        }
        vendChars[(int)card.value].transform.localScale = new Vector3(.057f, .057f, .049f);
        vendChars[(int)card.value].SetActive(true);



        // Marks this character as used, so GenerateAGift no longer offers it.
        vendCharsCounter[(int)card.value] = 0;
    }

    /// <summary>
    /// Pays out by card type. For coins and gems, card.value is the amount. For characters and
    /// cosmetics, it is cast back to a list index and that item is granted through MarketScript.
    /// </summary>
    public void GiveVendReward(CardScript card) {
        if (card.vendTypes == VendTypes.coins) {
            GameController.singletonInstance.UpdateCoin(card.value);
        }

        if (card.vendTypes == VendTypes.gems) {
            GameController.singletonInstance.AddGem(card.value);
        }

        if (card.vendTypes == VendTypes.characters) {
            Items mySelected = charList[(int)card.value].GetComponent<Items>();
            MarketScript.singletonInstance.ReceiveGift(mySelected.value, mySelected.myItemType, mySelected);
        }

        if (card.vendTypes == VendTypes.cosmetics) {
            Items mySelected = cosmeticList[(int)card.value].GetComponent<Items>();
            MarketScript.singletonInstance.ReceiveGift(mySelected.value, mySelected.myItemType, mySelected);
        }
    }





    void DisableInGameGiftBox() {
        inGameGiftCanvas.SetActive(false);
    }


    public GameObject deathGiftBg;
    public GameObject deathScreen;

    public Sprite spriteCoinsSmall;

    public GameObject introCharacter;

    /// <summary>
    /// When no instance is registered yet, finds a GiftManager in the scene and keeps it across
    /// scene loads.
    /// </summary>
    public static GiftManager singletonInstance
    {
        get
        {
            if(_instance == null)
            {
                _instance = FindObjectOfType(typeof(GiftManager)) as GiftManager;
                DontDestroyOnLoad(_instance.gameObject);
            }
            return _instance;
        }
    }

    /// <summary>
    /// The first instance registers itself and persists across scenes. Any later instance destroys
    /// its own GameObject.
    /// </summary>
    void Awake()
    {
        if(_instance == null)
        {
            _instance = this;
            DontDestroyOnLoad(this.gameObject);
        }
        else if(this != _instance)
        {
            Destroy(this.gameObject);
        }
    }

    /// <summary>
    /// When set, the next OpenGift gives dManager's type, amount or index instead of rolling, then
    /// clears this flag.
    /// </summary>
    public bool isPresetGift;
    public DailyRewardManager dManager;
    public GameObject[] bossHints;

    /// <summary>
    /// Characters that OpenGift never gives. A match redirects that gift to a cosmetic.
    /// </summary>
    public CharacterNames[] allCharacters;

    public Sprite spriteCharUnknown;

    /// <summary>
    /// cosmeticList indices that OpenGift turns into coins.
    /// </summary>
    public int[] cosIndexToIgnore;

    /// <summary>
    /// Set to true whenever a preset gift opens, and never cleared within this class.
    /// </summary>
    public bool tempNoAd;
}
