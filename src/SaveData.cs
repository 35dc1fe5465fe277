/*
 * Stores the player's progress in Unity PlayerPrefs and packs it into one delimited string that
 * can be sent as a cloud snapshot and unpacked again. GenerateStrToSaveForRestoration joins
 * sixteen fields with strSepCore: gem, coins, level, rep, dpc and dps, then the item, equipment,
 * heroes, cosmetic and skin prefs, then five more prefs. RestoreFunction splits
 * GPGSEventListener.stringLoaded in the same order, writes the values back to PlayerPrefs and the
 * shared singletons, and passes item and skin entries to Load(false) through the temp lists. Prefs
 * are keyed by list position or by type and id in the four scroll containers, so those lists must
 * keep their order between saving and restoring.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using System;
using System.Text;
using Prime31;


/// <summary>
/// Kept alive across scenes through singletonInstance. The snapshot that the restore methods read
/// is the static GPGSEventListener.stringLoaded, not a field of this class.
/// </summary>
public class SaveData : MonoBehaviour {

    /// <summary>
    /// RestoreFunction uses it to recheck locks and reset active options. Awake calls its LoadData
    /// before this instance registers.
    /// </summary>
    public CharacterSettingController charSetControl ;

    /// <summary>
    /// Holds strForMeToSave, the text a snapshot save sends, and issues the snapshot save and load
    /// calls.
    /// </summary>
    public PlayGameServicesUI playGS;
    public GPGSEventListener gpsEListener;

    /// <summary>
    /// Set by Awake for the first instance or lazily by singletonInstance. A second SaveData that
    /// wakes later destroys its own GameObject.
    /// </summary>
    public static SaveData _instance;//singleton

    /// <summary>
    /// Index i in this list is part of each shop item's pref key (i + itemName) and the position of
    /// its entry in field 6 of the snapshot.
    /// </summary>
    public ScrollArea itemScrollContainer;
    /// <summary>
    /// Same index-plus-itemName keying as itemScrollContainer. Field 10 of the snapshot follows
    /// this order.
    /// </summary>
    public ScrollArea skinScrollContainer ;
    /// <summary>
    /// Entries are keyed by equipType + equiptId, but field 7 is still matched back to this list by
    /// position.
    /// </summary>
    public ScrollArea equipScrollContainer;
    public ScrollArea heroesScrollContainer;
    /// <summary>
    /// Cosmetics use the same type-plus-id keys as equipment. Field 9 of the snapshot follows this
    /// list's order.
    /// </summary>
    public ScrollArea cosScrollContainer;

    //restoration
    public List<string> prefInfoItemListTemp;    
    /// <summary>
    /// Split entries of snapshot field 7. RestoreFunction fills it and applies the equipment
    /// directly.
    /// </summary>
    public List<string> prefInfoEquipListTemp;
    /// <summary>
    /// Split entries of field 10, including the trailing empty entry. Load(false) reads them by
    /// skin index.
    /// </summary>
    public List<string> prefInfoSkinListTemp;

    /// <summary>
    /// RestoreFunction moves this tutorial to stack index 4 for restored levels of 4 and up, then
    /// refreshes it.
    /// </summary>
    public tutorial tut ;

    /// <summary>
    /// Separates the parts inside a single item or skin pref. Load splits on it with empty parts
    /// removed, so the text must never occur inside a part.
    /// </summary>
    public string stringSeperator = "*removed*";
    /// <summary>
    /// Top-level field separator of the snapshot string. One is written after every field, so a
    /// split gives one empty part after field 15.
    /// </summary>
    public string strSepCore = "*^t*";
    /// <summary>
    /// Separates entries inside a list field. It also follows the last entry, so a list of n items
    /// splits into n + 1 entries.
    /// </summary>
    public string strSepItem = "*^it*";

    public string hSaveStrings;

    /// <summary>
    /// Set only when a restored level is 4 or more.
    /// </summary>
    public bool hasRestored;

    /// <summary>
    /// Fills the snapshot text once at startup, so playGS has a value before any save button is
    /// pressed.
    /// </summary>
    void Start(){
        // Runs before the delayed equipment pass, using whatever PlayerPrefs and singleton values
        // exist when Start runs.
        playGS.strForMeToSave = GenerateStrToSaveForRestoration();
        StartCoroutine(LoadEquippedEquipmentLater());
    }

    /// <summary>
    /// Waits one second of scaled game time, then marks the equipped items and hides the coinSpot
    /// of purchased equipment.
    /// </summary>
    IEnumerator LoadEquippedEquipmentLater(){
        yield return new WaitForSeconds(1);
        LoadEquippedEquipment();
    }

    /// <summary>
    /// Does nothing unless the player is signed in. Copies the new string into
    /// GPGSEventListener.stringLoaded as well, so a restore in the same session sees the just-saved
    /// data without a fresh load.
    /// </summary>
    public void ButtonSaveSnap(){        
        if(PlayGameServices.isSignedIn()){
        playGS.strForMeToSave = GenerateStrToSaveForRestoration() ;
            if(playGS.strForMeToSave != string.Empty){
                GPGSEventListener.stringLoaded = playGS.strForMeToSave;
            playGS.ButtonSaveSnapShot();
            }
        }
    }

    /// <summary>
    /// Builds the text that RestoreFunction parses. The field order here is the index order there:
    /// 0 gem, 1 coins, 2 level, 3 rep, 4 dpc, 5 dps, 6 items, 7 equipment, 8 heroes, 9 cosmetics,
    /// 10 skins, 11 to 15 the single prefs. Missing string prefs read as empty strings and missing
    /// int prefs as 0.
    /// </summary>
    public string GenerateStrToSaveForRestoration(){

        string strToSave = string.Empty;
        // Values go through ToString or string concatenation with the current culture, and
        // RestoreFunction parses them back with float.Parse and int.Parse.
        strToSave += GameController.singletonInstance.gem.ToString() ;
        strToSave += strSepCore;
        strToSave += GameController.singletonInstance.coins.ToString() ;
        strToSave += strSepCore;
        strToSave += PlayerStats.singletonInstance.level;
        strToSave += strSepCore;
        strToSave += PlayerGameStatus.singletonInstance.curRep;
        strToSave += strSepCore;
        strToSave += PlayerStats.singletonInstance.dpc;
        strToSave += strSepCore;
        strToSave += PlayerStats.singletonInstance.dps;
        strToSave += strSepCore;

        // Shop item prefs are keyed by list index plus itemName, so reordering
        // itemScrollContainer.itemList changes the keys. An item with no pref adds an empty entry,
        // which the restore split keeps in place.
        for (int i = 0; i < itemScrollContainer.itemList.Count; i++)
        {           
            Items item = itemScrollContainer.itemList[i].GetComponent<Items>();
            string itemName = item.itemName ;
            string itemId = i.ToString();

            // An item index 2 with itemName X is read from key "2X", the same key SaveItem writes.
            string itemPref = PlayerPrefs.GetString(itemId + itemName);
            strToSave += itemPref;
            strToSave += strSepItem;
        }

        // This strSepCore follows the list's trailing strSepItem, so the list field always ends
        // with an empty entry.
        strToSave += strSepCore;

        for (int i = 0; i < equipScrollContainer.itemList.Count; i++)
        {   
                Items item = equipScrollContainer.itemList[i].GetComponent<Items>();
                string itemType = item.equipType.ToString();
                string itemId = item.equiptId.ToString();    

                // Key is equipType name followed by equiptId, and the value is "True" or "False"
                // as written by SaveEquipment.
                string itemPref = PlayerPrefs.GetString(itemType+itemId);
                strToSave += itemPref;
                strToSave += strSepItem;
        }

        strToSave += strSepCore;

		// The heroes field is one pref copied whole, and it is not split here.
		string getHeroesPref = PlayerPrefs.GetString(HeroesManager.singletonInstance.heroesPref);
        strToSave += getHeroesPref ;
		// The marker keeps field 8 non-empty. RestoreFunction treats it and an empty field the
		// same and loads no heroes.
		if(getHeroesPref == string.Empty){
			strToSave += "noheroesdata";
		}

        strToSave += strSepCore;

        for (int i = 0; i < cosScrollContainer.itemList.Count; i++)
        {   
            Items item = cosScrollContainer.itemList[i].GetComponent<Items>();
            string itemType = item.equipType.ToString();
            string itemId = item.equiptId.ToString();    

            string itemPref = PlayerPrefs.GetString(itemType+itemId);
            strToSave += itemPref;
            strToSave += strSepItem;
        }

        strToSave += strSepCore;

        for (int i = 0; i < skinScrollContainer.itemList.Count; i++)
        {          
            Items item = skinScrollContainer.itemList[i].GetComponent<Items>();
            string itemName = item.itemName ;
            string itemId = i.ToString();

            // Skin entries hold the three-part lock, purchase and level text written by Save.
            string itemPref = PlayerPrefs.GetString(itemId + itemName);
            strToSave += itemPref;
            strToSave += strSepItem;
        }

        strToSave += strSepCore;

        // Fields 11 to 15 are copied as plain pref values, two ints and three strings, and
        // RestoreFunction writes each one back under the same key.
        strToSave += PlayerPrefs.GetInt("heroCapLvl").ToString() ;
        strToSave += strSepCore;
        strToSave += PlayerPrefs.GetString("hatksd");
        strToSave += strSepCore;
        strToSave += PlayerPrefs.GetString("h");
        strToSave += strSepCore;
        strToSave += PlayerPrefs.GetString("ecbstet");
        strToSave += strSepCore;
        strToSave += PlayerPrefs.GetInt("critsav").ToString() ;
        strToSave += strSepCore;

        return strToSave;
    }

    /// <summary>
    /// Builds fields 0 to 10 the same way as GenerateStrToSaveForRestoration, printing each entry
    /// and the whole string. It neither returns nor stores the result, and it has no fields 11 to
    /// 15.
    /// </summary>
    public void SaveRestorationFile(){

        string strToSave = string.Empty;
        strToSave += GameController.singletonInstance.gem.ToString() ;
        strToSave += strSepCore;
        strToSave += GameController.singletonInstance.coins.ToString() ;
        strToSave += strSepCore;
        strToSave += PlayerStats.singletonInstance.level;
        strToSave += strSepCore;
        strToSave += PlayerGameStatus.singletonInstance.curRep;
        strToSave += strSepCore;
        strToSave += PlayerStats.singletonInstance.dpc;
        strToSave += strSepCore;
        strToSave += PlayerStats.singletonInstance.dps;
        strToSave += strSepCore;

        for (int i = 0; i < itemScrollContainer.itemList.Count; i++)
        {           
            Items item = itemScrollContainer.itemList[i].GetComponent<Items>();
            string itemName = item.itemName ;
            string itemId = i.ToString();

            string itemPref = PlayerPrefs.GetString(itemId + itemName);
            print("ITEM " + item.itemName + itemPref);
            strToSave += itemPref;
            strToSave += strSepItem;
        }

        strToSave += strSepCore;

        for (int i = 0; i < equipScrollContainer.itemList.Count; i++)
        {   
            Items item = equipScrollContainer.itemList[i].GetComponent<Items>();
            string itemType = item.equipType.ToString();
            string itemId = item.equiptId.ToString();    

            string itemPref = PlayerPrefs.GetString(itemType+itemId);
            print (item.itemName + " " + item.purchased);
            strToSave += itemPref;
            strToSave += strSepItem;
        }

        strToSave += strSepCore;

        string getHeroesPref = PlayerPrefs.GetString(HeroesManager.singletonInstance.heroesPref);
        strToSave += getHeroesPref ;
        if(getHeroesPref == string.Empty){
            strToSave += "noheroesdata";
        }
        strToSave += strSepCore;

        for (int i = 0; i < cosScrollContainer.itemList.Count; i++)
        {   
            Items item = cosScrollContainer.itemList[i].GetComponent<Items>();
            string itemType = item.equipType.ToString();
            string itemId = item.equiptId.ToString();    

            string itemPref = PlayerPrefs.GetString(itemType+itemId);
            print("Cos " + item.itemName + " " + item.purchased);
            strToSave += itemPref;
            strToSave += strSepItem;
        }

        strToSave += strSepCore;

        for (int i = 0; i < skinScrollContainer.itemList.Count; i++)
        {          
            Items item = skinScrollContainer.itemList[i].GetComponent<Items>();
            string itemName = item.itemName ;
            string itemId = i.ToString();

            string itemPref = PlayerPrefs.GetString(itemId + itemName);
            print("Character " + item.itemName + " " + item.purchased);
            strToSave += itemPref;
            strToSave += strSepItem;
        }

        strToSave += strSepCore;

        print ("WHOLE STRING TO SAVE: "+ strToSave);



    }

    void LoadTestPc(){
        RestoreFunction();
    }

    void Update(){
        // Pressing L runs a restore from whatever snapshot text is currently cached.
        if(Input.GetKeyDown(KeyCode.L)){
            LoadTestPc();
        }
    }

    /// <summary>
    /// Reads field 2, the level, from the cached snapshot without applying anything. With nothing
    /// cached it returns 0, so RestoreWarning keeps waiting quietly.
    /// </summary>
    public int GetGoogleLevel(){
        // The level written at index 2 is parsed here. For fields gem 50, coins 900, level 7, the
        // split gives "7" at index 2 and the method returns 7.
        int lvl = 0;

        string strLoaded = GPGSEventListener.stringLoaded;
        if(strLoaded.Length <= 0){
            return lvl;
        }

        var CoreInfoSep = new string [] { strSepCore };
        string[] restoredStr = strLoaded.Split(CoreInfoSep,StringSplitOptions.None);

        lvl = int.Parse(restoredStr[2]);

        return lvl;
    }

    /// <summary>
    /// Applies the cached snapshot in field order. After the loop it persists the core stats, runs
    /// Load(false) for items and skins, and then refreshes the UI, tutorial, skills, heroes and
    /// stats. Reads that come later see the prefs written inside the loop.
    /// </summary>
    public void RestoreFunction(){

        string strLoaded = GPGSEventListener.stringLoaded;
        // With nothing cached the method stops before any state changes and only shows a notice.
        if(strLoaded.Length <= 0){
            RewardNotification.singletonInstance.UpdateNotification("No Data Cached, please try again",NotiRewardType.none);
            return;
        }

        Debug.Log("Compressed string "+ strLoaded);

        var CoreInfoSep = new string [] { strSepCore };
        // Empty fields are kept, so each index stays matched to the field written at the same
        // position.
        string[] restoredStr = strLoaded.Split(CoreInfoSep,StringSplitOptions.None);

        print("CORE INFO LENGTH : " + restoredStr.Length);
        // Only the fields present are visited. A string from an older layout with fewer fields
        // applies just those fields, but field 8 is still read after the loop.
        for (int i = 0; i < restoredStr.Length; i++)
        {
            if(i == 0){
                // Uses the current culture, matching how GenerateStrToSaveForRestoration turned
                // the numbers into text.
                GameController.singletonInstance.gem = float.Parse(restoredStr[0]) ;
                print("Gem : ");
            }
            if(i == 1){
                print("Coin : ");
                GameController.singletonInstance.coins = float.Parse(restoredStr[1]) ;
            }
            if(i == 2){
                print("Level : ");
                PlayerStats.singletonInstance.level = int.Parse(restoredStr[2]) ;
                // Thresholds on the restored level: 3 changes nothing here, 4 marks the tutorial
                // and several one-time prefs as done and shows the gem store, and 25 also runs the
                // level-22 block below.
                if(PlayerStats.singletonInstance.level >= 4){

                    if(!PlayerPrefs.HasKey("tut1")){
                        PlayerPrefs.SetString("tut1","done");
                    }

                    tut.stackIndex = 4 ;
                    PlayerPrefs.SetInt("tutstack",4);
                    hasRestored = true ;
                    GameController.singletonInstance.beltIntroDone = true ;
                    PlayerPrefs.SetInt("abshu",1);
                    PlayerPrefs.SetInt("ghbus0",1);

                    GameController.singletonInstance.gemStoreObject.SetActive(true);

                    PlayerPrefs.SetInt("hasDied",1);

                    PlayerPrefs.SetInt("sssunlocked",2);
                }
                if(PlayerStats.singletonInstance.level >= 22){
                    PlayerPrefs.SetInt("becsg",1);
                    GameController.singletonInstance.haveRewardCoins = true ;
                }

                // Locks are rechecked for the new level before every active option and the four
                // static flags are cleared. CheckAndSetSprites then runs with everything turned
                // off.
                charSetControl.CheckAndSetLocks();

                for (int p = 0; p < charSetControl.activeOnes.Length; p++)
                {
                    charSetControl.activeOnes[p] = false ;
                }
                       
                CharacterSettingController.isSkipLegDay = false ;
                CharacterSettingController.isBigHead = false ;
                CharacterSettingController.isBabyArms = false ;
                CharacterSettingController.isJacked = false ;

                charSetControl.CheckAndSetSprites();

            }
            if(i == 3){
                print("Cur Rep : ");
                PlayerGameStatus.singletonInstance.curRep = int.Parse(restoredStr[3]) ;
            }
            if(i == 4){                
                PlayerStats.singletonInstance.dpc = float.Parse(restoredStr[4] );
                print("Dpc : ");
            }
            if(i == 5){
                PlayerStats.singletonInstance.dps = float.Parse(restoredStr[5]) ;
                print("Dps : ");
            }
            if(i == 6){
                print("items : ");
                string curItems = restoredStr[6];
                var ItemInfoSep = new string [] { strSepItem };
                // Empty entries are kept, so entry m stays with item m. Load(false) applies them by
                // list index.
                string[] restoredPrefInfo = curItems.Split(ItemInfoSep,System.StringSplitOptions.None);
                // Cleared first so that entries from an earlier restore can't leak into
                // Load(false).
                prefInfoItemListTemp.Clear();
                for (int m = 0; m < restoredPrefInfo.Length; m++)
                {
                    print ("Individual Items " + m + " : " + restoredPrefInfo[m]);

                    prefInfoItemListTemp.Add(restoredPrefInfo[m]); 
                }
            }
            if(i == 7){
                string curEquip = restoredStr[i];
                var EquipInfoSep = new string [] { strSepItem };
                // j is used both as the entry index and as the index into
                // equipScrollContainer.itemList. The two orders must match, and a non-empty entry
                // past the end of the list would go out of range.
                string[] restoredPrefInfo = curEquip.Split(EquipInfoSep,System.StringSplitOptions.None);
                prefInfoEquipListTemp.Clear();
                for (int j = 0; j < restoredPrefInfo.Length; j++)
                {
                    print ("Individual Equipment " + j + " : " + restoredPrefInfo[j]);

                    prefInfoEquipListTemp.Add(restoredPrefInfo[j]); 
                    // An empty entry is equipment with no pref, or the end of the list.
                    if(restoredPrefInfo[j] == string.Empty) continue;

                    // Equipment with a restored value gets its pref overwritten. Equipment with an
                    // empty entry keeps its current pref, unlike cosmetics, whose prefs are
                    // deleted.
                    Items itemInstance = equipScrollContainer.itemList[j].GetComponent<Items>();


                    string itemType = itemInstance.equipType.ToString();
                    string itemId = itemInstance.equiptId.ToString(); 

                    PlayerPrefs.SetString(itemType+itemId, restoredPrefInfo[j]);
                    // Each call applies one item right away, re-adding stats if the item was
                    // equipped.
                    LoadEquipment(itemInstance);
                }
                print("equipments : ");
            }

            if(i == 8){
                //heroes here
                string restoredHeroesStr = restoredStr[i];
                print("IS IT THIS? 0 ");
                // Heroes are loaded here and again after the loop. The second load comes after
                // LoadHeroCapLevel.
                if(restoredHeroesStr != string.Empty && restoredHeroesStr != "noheroesdata" ){
                    print("restored Heroes Info: " + restoredHeroesStr);
                    HeroesManager.singletonInstance.LoadHeroes(true,restoredHeroesStr);
                }else{
                    print("no heroes info to load");
                }
            
            }
            if(i == 9){                
                string curCosEquip = restoredStr[i];
                var CosInfoSep = new string [] { strSepItem };
                string[] restoredPrefInfo = curCosEquip.Split(CosInfoSep,StringSplitOptions.None);
                print("comestics : ");

                print(restoredStr [i]);

                // Walks every cosmetic, not only the restored entries. Items with no restored
                // entry lose their pref, and LoadEquipment then marks them unpurchased and
                // unequips them.
                for (int j = 0; j < cosScrollContainer.itemList.Count; j++)
                {

                    Items itemInstance = cosScrollContainer.itemList[j].GetComponent<Items>();

                    string itemType = itemInstance.equipType.ToString();
                    string itemId = itemInstance.equiptId.ToString(); 
                    string itemStr = itemType+itemId;

                    // With three cosmetics and entries "True", "" and the trailing "", cosmetic 0
                    // is set to "True", and cosmetics 1 and 2 lose their pref and are unequipped
                    // if they were equipped.
                    if(restoredPrefInfo.Length > j && restoredPrefInfo[j] != string.Empty){
                       PlayerPrefs.SetString(itemStr, restoredPrefInfo[j]);
                        LoadEquipment(itemInstance);
                    }else{
                        PlayerPrefs.DeleteKey(itemStr);
                        LoadEquipment(itemInstance);
                    }
                }
            }
            if(i == 10){                
                print("characters : ");
                string curSkin = restoredStr[i];

                var SkinInfoSep = new string [] { strSepItem };
                string[] restoredPrefInfo = curSkin.Split(SkinInfoSep,StringSplitOptions.None);
                // Kept here until Load(false) runs after the loop, because skins are applied there
                // and not in this pass.
                prefInfoSkinListTemp.Clear();
                for (int k = 0; k < restoredPrefInfo.Length; k++)
                {
                        print ("Individual Skins " + k + " : " + restoredPrefInfo[k]);

                        prefInfoSkinListTemp.Add(restoredPrefInfo[k]);  
                }

            }
            // Prints every field, including the trailing empty part after the last separator.
            print("Core Info " +i.ToString()+ " :: " +restoredStr[i]);

            if(i ==11){
                string restoredPrefInfo = restoredStr [i];                

                // Ints are parsed before they are written, so a non-numeric field 11 or 15 throws
                // here. Fields 12 to 14 are stored as raw text.
                PlayerPrefs.SetInt("heroCapLvl",int.Parse(restoredStr[i]));

                print("Load Cap Level "+ restoredPrefInfo);
            }
            if(i == 12){
                string restoredPrefInfo = restoredStr [i];        
                PlayerPrefs.SetString("hatksd",restoredStr[i]);

                print("Load Atk Speed Level "+ restoredPrefInfo);
            }
            if(i == 13){
                string restoredPrefInfo = restoredStr [i];      

                PlayerPrefs.SetString("h",restoredStr[i]);

                print("Load Heroes Skill Level "+ restoredPrefInfo);
            }
            if(i == 14){
                string restoredPrefInfo = restoredStr [i];         

                //Combined part

                PlayerPrefs.SetString("ecbstet",restoredStr[i]);

                print("Load Equipment Combined Level "+ restoredPrefInfo);
            }
            if(i == 15){
                string restoredPrefInfo = restoredStr [i];   
                PlayerPrefs.SetInt("critsav",int.Parse(restoredStr[i]));
                //Crit Chance
                print("Load Crit Level "+ restoredPrefInfo);
            }
        }

        // Writes the restored core stats into the same PlayerPrefs keys that LoadPlayerGameStatus
        // reads at the next start.
        SavePlayerGameStatus();

        // false makes Load take item and skin data from the temp lists filled above and write it
        // into PlayerPrefs.
        Load(false);
        tut.UpdateScript();
        GameUi.singletonInstance.MyUpdate();
        GameController.singletonInstance.UpdateCoin(0);
        GameController.singletonInstance.AddGem(0);

        tut.CheckTutorialSection();

        SkillManager.singletonInstance.CheckToUnlockSkills();

        // Runs after the loop wrote heroCapLvl, and before the heroes are loaded a second time
        // below.
        HeroesManager.singletonInstance.LoadHeroCapLevel();

        // Reads index 8 directly, so the snapshot must have at least nine fields.
        string heroesStr = restoredStr [8];        


        if(heroesStr != string.Empty && heroesStr != "noheroesdata" ){
            print("restored Heroes Info: " + heroesStr);
            HeroesManager.singletonInstance.LoadHeroes(true,heroesStr);
        }else{
            print("no heroes info to load");
        }

        print("IS IT THIS? 3");

        // These four calls run only after fields 12 to 15 have been written to their prefs.
        HeroesManager.singletonInstance.LoadAtkSpeedLvl();

        HeroesManager.singletonInstance.LoadSkillLvl();

        PlayerStats.singletonInstance.LoadCombinedInfo();

        PlayerStats.singletonInstance.LoadCritInfo();

        // Always true at this point, because an empty string returned earlier.
        if(strLoaded.Length > 0){
            RewardNotification.singletonInstance.UpdateNotification("Data loaded",NotiRewardType.none);
        
        }

        
    }

    /// <summary>
    /// When signed in, play stays paused and the loop yields one frame at a time until stringLoaded
    /// has text. If it already holds text, for example from ButtonSaveSnap, the restore runs at
    /// once with that text.
    /// </summary>
    IEnumerator LoadFilesFromRestoration(){

        if(PlayGameServices.isSignedIn()){
            GameController.singletonInstance.pausePlay = true ;
            while(GPGSEventListener.stringLoaded.Length == 0 )
            yield return null;
            RestoreFunction();
            GameController.singletonInstance.pausePlay = false ;
        }else{
            Debug.Log("Authentication Via Save Data");
            PlayGameServices.authenticate();
            GameController.singletonInstance.aUnlockManager.SlowCheck();
        }

    }

    /// <summary>
    /// The snapshot load is requested before the coroutine starts polling for its text.
    /// </summary>
    public void LoadFromRestoration(){
        playGS.LoadSnapShot();
        StartCoroutine(LoadFilesFromRestoration());
    }

    /// <summary>
    /// true reads every item and skin from PlayerPrefs. false takes each entry from the restore
    /// temp lists when one exists, writes it back to PlayerPrefs, and then applies it the same way.
    /// </summary>
    public void Load(bool fromPlayerPrefs)
    {

        for (int i = 0; i < itemScrollContainer.itemList.Count; i++)
        {           
            Items item = itemScrollContainer.itemList[i].GetComponent<Items>();
            string itemName = item.itemName ;
            string itemId = i.ToString();

            string itemPref = PlayerPrefs.GetString(itemId + itemName);

                // Items past the end of the temp list keep the value read from PlayerPrefs.
                if (fromPlayerPrefs == false && prefInfoItemListTemp.Count > i)
                {

                    itemPref = prefInfoItemListTemp[i] ;
                    print("item loaded from Restoration: " + itemPref);
                }

                var saveInfoSep = new string[] { stringSeperator };
                // Empty parts are dropped, so an empty pref gives no parts and the item only gets
                // MyUpdate.
                string[] getStr = itemPref.Split(saveInfoSep,System.StringSplitOptions.RemoveEmptyEntries);

                if (getStr.Length > 0)
                {
                    string lockInfo = getStr[0];
                    string myLevel = getStr[1];

                    if (fromPlayerPrefs == false)
                    {
                        // Restored items are written back in the same two-part form that SaveItem
                        // uses.
                        PlayerPrefs.SetString(itemId + itemName, lockInfo + stringSeperator + myLevel);
                    }

                    if (PlayerPrefs.HasKey(itemId + itemName))
                    {
                        // Only the exact text "True" sets purchased. Any other value leaves the
                        // current purchased state alone.
                        if ("True" ==(lockInfo))
                        {
                            item.purchased = true;
                        }

                        int n;
                        // A level that isn't numeric leaves itemLevel unchanged.
                        if (int.TryParse(myLevel, out n))
                        {
                            //skill level data
                            item.itemLevel = int.Parse(myLevel);
                        }
                        


                    }
                    else
                    {
                        if (fromPlayerPrefs == false)
                        {
                            item.purchased = false;
                            item.itemLevel = 1;
                        }

                    }                   
                    

                }
                item.MyUpdate();
            

        }

        for (int i = 0; i < skinScrollContainer.itemList.Count; i++)
        {   
            Items item = skinScrollContainer.itemList[i].GetComponent<Items>();
            string itemName = item.itemName ;
            string itemId = i.ToString();
            string itemPref = PlayerPrefs.GetString(itemId+itemName);

                // Skins past the end of the restored list are reset to unlocked and unpurchased
                // and end up with no pref. The list's last part, after the final strSepItem, is
                // no entry.
                if (fromPlayerPrefs == false)
                {
                    // The temp list holds one trailing empty entry, so with entries for 3 skins
                    // Count is 4 and only i 0 to 2 take restored data.
                    if(prefInfoSkinListTemp.Count - 1 > i){
                        Debug.Log("Restored " + itemName);
                        itemPref = prefInfoSkinListTemp[i];
                        
                    }else{
                        //It doesn't exist here, must be false, just delete
                        Debug.Log("Delete " + itemName);
                        item.lockState = LockState.unlocked ;
                        item.purchased = false;
                        PlayerPrefs.SetString(itemId+itemName, "il" + stringSeperator + "ip" + stringSeperator + "mil");
                        PlayerPrefs.DeleteKey(itemId+itemName);
                        itemPref = string.Empty;
                    }

                }

                var saveInfoSep = new string[] { stringSeperator };
                string[] getStr = itemPref.Split(saveInfoSep,System.StringSplitOptions.RemoveEmptyEntries);

                // Skins with a non-empty pref are expected to split into exactly three parts:
                // lock, purchase and level.
                if (getStr.Length > 0)
                {
                    string lockInfo = getStr[0];
                    string purchasableInfo = getStr[1];
                    string maxLvl = getStr[2];

                    if (fromPlayerPrefs == false)
                    {
                        PlayerPrefs.SetString(itemId + itemName, lockInfo + stringSeperator + purchasableInfo + stringSeperator + maxLvl);
                    }

                    if (PlayerPrefs.HasKey(itemId + itemName))
                    {
                        // Only "il" sets the skin to unlocked and only "ip" marks it purchased.
                        // Other values, such as "np" from Save, leave the current state.
                        if ("il" == (lockInfo))
                        {
                            item.lockState = LockState.unlocked ;
                        }


                        if ("ip" ==(purchasableInfo))
                        {
                            item.purchased = true;
                        }


                    }

                }

        }
    }


    /// <summary>
    /// bool.ToString gives "True" or "False", which bool.Parse in LoadEquipment reads back.
    /// </summary>
    public void SaveEquipment(Items myItemEquip){

        string itemType = myItemEquip.equipType.ToString();
        string itemId = myItemEquip.equiptId.ToString(); 
        string itemPurchased = myItemEquip.purchased.ToString();
            print("PRINT STR VALUE ;" + itemPurchased);
        PlayerPrefs.SetString(itemType+itemId, itemPurchased);

    }

    /// <summary>
    /// If the key holds "True", the item is marked purchased and re-equipped when wasEquipped is
    /// set. If it holds "False", nothing changes. If the key is missing, the item is unequipped and
    /// its stats removed, then it is marked unpurchased.
    /// </summary>
    public void LoadEquipment(Items myItemEquip){

        string itemType = myItemEquip.equipType.ToString();
        string itemId = myItemEquip.equiptId.ToString(); 

        if(PlayerPrefs.HasKey(itemType+itemId)){
            //purchased
            bool itemPurchased = bool.Parse(PlayerPrefs.GetString(itemType+itemId));
            if(itemPurchased){
                myItemEquip.purchased = true;
                myItemEquip.DisableNew();
                if(myItemEquip.wasEquipped){
                    print("equip this item" + myItemEquip.itemName);
                    // Re-adds the item's boost. For the four accessory types the matching
                    // AccessoryManager flag is also set, while other types only get the stats.
                    myItemEquip.AddEquipStats(myItemEquip.equipType,myItemEquip.equipBoost,true);
                    if(myItemEquip.equipType == EquipmentType.wasit){
                        AccessoryManager.singletonInstance.accessoryWasitOn = true ;
                    }
                    if(myItemEquip.equipType == EquipmentType.head){
                        AccessoryManager.singletonInstance.accessoryHeadOn = true ;
                    }
                    if(myItemEquip.equipType == EquipmentType.gloves){
                        AccessoryManager.singletonInstance.accessoryGlovesOn = true ;
                    }
                    if(myItemEquip.equipType == EquipmentType.eyes){
                        AccessoryManager.singletonInstance.accessoryEyesOn = true ;
                    }
                }
                    myItemEquip.MyUpdate();
                myItemEquip.coinSpot.SetActive(false);
            }
            
        }else{            
            if(myItemEquip.wasEquipped ){
                myItemEquip.wasEquipped = false ;
                // Passing false removes the boost that was added when the item was equipped. The
                // accessory flag for its type is then cleared.
                myItemEquip.AddEquipStats(myItemEquip.equipType,myItemEquip.equipBoost,false);
                myItemEquip.StartCoroutine("EnableOutlineInfo");
                myItemEquip.FindCurrentlyEquipped();
                if(myItemEquip.equipType == EquipmentType.wasit){
                    AccessoryManager.singletonInstance.accessoryWasitOn = false ;
                }
                if(myItemEquip.equipType == EquipmentType.head){
                    AccessoryManager.singletonInstance.accessoryHeadOn = false ;
                }
                if(myItemEquip.equipType == EquipmentType.gloves){
                    AccessoryManager.singletonInstance.accessoryGlovesOn = false ;
                }
                if(myItemEquip.equipType == EquipmentType.eyes){
                    AccessoryManager.singletonInstance.accessoryEyesOn = false ;
                }
            }
            myItemEquip.purchased = false;
            myItemEquip.MyUpdate();
            // The coinSpot is shown again for every item whose key is missing, whether it was
            // equipped or not.
            myItemEquip.coinSpot.SetActive(true);
            
        }
    }

    public void LoadEquippedEquipment(){
        // Takes no part in the snapshot. It marks the equipped items and hides the coinSpot of
        // purchased equipment.
        for (int i = 0; i < equipScrollContainer.itemList.Count; i++)
        {
            equipScrollContainer.itemList[i].GetComponent<Items>().FindCurrentlyEquipped();
            
            if(equipScrollContainer.itemList[i].GetComponent<Items>().purchased == true){
                equipScrollContainer.itemList[i].GetComponent<Items>().coinSpot.SetActive(false);
            }
        }
    }



    //save ps store info
    public void SaveItem(string msgItemName){

        // Writes only items whose name matches and whose expoBool is set, each under its own index
        // key. Two items with the same name both get written.
        for (int i = 0; i < itemScrollContainer.itemList.Count; i++)
        {           
            Items item = itemScrollContainer.itemList[i].GetComponent<Items>();
            string itemName = item.itemName ;
            string itemId = i.ToString();

            if(itemName == msgItemName && item.expoBool){
                // The value is purchased ("True" or "False") then stringSeperator then itemLevel,
                // the two-part form that Load expects.
                PlayerPrefs.SetString(itemId + itemName, item.purchased + stringSeperator + item.itemLevel );
            }
        }      
    }


    /// <summary>
    /// Updates the pref of only the skin at index msgId. A locked, unpurchased skin gets no write,
    /// and an index out of range writes nothing, but prefs are still flushed to disk.
    /// </summary>
    public void Save(int msgId)
    {
        for (int i = 0; i < skinScrollContainer.itemList.Count; i++)
        {   
            Items item = skinScrollContainer.itemList[i].GetComponent<Items>();
            string itemName = item.itemName ;
            string itemId = i.ToString();           
            
            if(msgId == i){
                if(item.purchased){
                    print("saved" + itemName);
                    // Purchased skins are stored as unlocked and purchased. Load maps "il" to
                    // unlocked and "ip" to purchased.
                    PlayerPrefs.SetString(itemId+itemName, "il" + stringSeperator + "ip" + stringSeperator + "mil");
                }
                if(!item.purchased){
                    if(item.lockState == LockState.unlocked){
                        PlayerPrefs.SetString(itemId + itemName, "il" + stringSeperator + "np" + stringSeperator + "mil");
                    }
                }
                
            }

        }
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Applies each stored stat only if its key exists, so missing keys keep the values the
    /// singletons already hold.
    /// </summary>
    void LoadPlayerGameStatus()
    {
        if (PlayerPrefs.HasKey("tl"))
        {
            PlayerStats.singletonInstance.level = PlayerPrefs.GetInt("tl");
        }
        // "cl" is read after "tl", so it wins when both are present. Only this key is clamped to
        // at least 1.
        if (PlayerPrefs.HasKey("cl"))
        {
            PlayerStats.singletonInstance.level = PlayerPrefs.GetInt("cl");
            if(PlayerStats.singletonInstance.level <= 0 ){
                PlayerStats.singletonInstance.level = 1 ;
            }
        }
        if (PlayerPrefs.HasKey("cr"))
        {
            PlayerGameStatus.singletonInstance.curRep = PlayerPrefs.GetInt("cr");
        }

        // Rep is capped at 10 and boss fights are enabled, even when the 10 came from the current
        // value and not a stored one.
        if(PlayerGameStatus.singletonInstance.curRep >= 10){
            PlayerGameStatus.singletonInstance.curRep = 10 ;
            PlayerGameStatus.singletonInstance.canFightBoss = true ;
        }

        if (PlayerPrefs.HasKey("c"))
        {
            GameController.singletonInstance.coins = PlayerPrefs.GetFloat("c");
        }
        if (PlayerPrefs.HasKey("b"))
        {
            GameController.singletonInstance.coinsBillion = PlayerPrefs.GetInt("b");
        }
        if (PlayerPrefs.HasKey("cs"))
        {
            GameController.singletonInstance.coinsSpent = PlayerPrefs.GetInt("cs");
        }
        if (PlayerPrefs.HasKey("rd"))
        {
            GameController.singletonInstance.repDone = PlayerPrefs.GetInt("rd");
        }
        if (PlayerPrefs.HasKey("dpc"))
        {
            PlayerStats.singletonInstance.dpc = PlayerPrefs.GetFloat("dpc");
        }
        if (PlayerPrefs.HasKey("dps"))
        {
            PlayerStats.singletonInstance.dps = PlayerPrefs.GetFloat("dps");
        }
        if (PlayerPrefs.HasKey("dpsi"))
        {
            PlayerStats.singletonInstance.dpsTimerMax = PlayerPrefs.GetFloat("dpsi");
        }
        if (PlayerPrefs.HasKey("gemsav"))
        {
            GameController.singletonInstance.gem = PlayerPrefs.GetFloat("gemsav");
        }

        GemStoreManager.singletonInstance.UpdateGemInfo();
    }

    public void LogInAppUsed(){

        //ALL PURCHASES
        if(!PlayerPrefs.HasKey("inapp")){
            PlayerPrefs.SetString("inapp","True");
        }

        UnityAdControl.singletonInstance.GetComponent<AdMobBannerInterstitial>().noAd = true ;
    }

    /// <summary>
    /// Only the key's presence counts, and its value is never read.
    /// </summary>
    public bool CheckInAppUsed(){
       
            if(PlayerPrefs.HasKey("inapp")){
                return true ;
            }

        return false;
    }

    /// <summary>
    /// Writes the same keys LoadPlayerGameStatus reads. Level goes to both "tl" and "cl" so they
    /// can't disagree.
    /// </summary>
    public void SavePlayerGameStatus()
    {
        PlayerPrefs.SetInt("tl", PlayerStats.singletonInstance.level);
        PlayerPrefs.SetInt("cl", PlayerStats.singletonInstance.level);
        PlayerPrefs.SetFloat("c", GameController.singletonInstance.coins);
        PlayerPrefs.SetInt("b", GameController.singletonInstance.coinsBillion);
        PlayerPrefs.SetInt("cs", GameController.singletonInstance.coinsSpent);
        PlayerPrefs.SetInt("cr", PlayerGameStatus.singletonInstance.curRep);
        PlayerPrefs.SetFloat("dpc", PlayerStats.singletonInstance.dpc);
        PlayerPrefs.SetFloat("dps", PlayerStats.singletonInstance.dps);
        PlayerPrefs.SetFloat("dpsi", PlayerStats.singletonInstance.dpsTimerMax);
        PlayerPrefs.SetFloat("gemsav", GameController.singletonInstance.gem);
    }



   

    public static SaveData singletonInstance
    {
        get
        {
            // Lazy lookup for callers that run before Awake. The found object is also kept across
            // scene loads.
            if (_instance == null)
            {
                _instance = FindObjectOfType<SaveData>();
                DontDestroyOnLoad(_instance.gameObject);
            }
            return _instance;
        }
    }    

    /// <summary>
    /// Loading runs only when _instance is still null here. If singletonInstance already set it,
    /// this object skips LoadData and LoadPlayerGameStatus.
    /// </summary>
    void Awake()
    {
        if (_instance == null)
        {
            // Character data and the stored stats are loaded before this instance is published as
            // the singleton.
            charSetControl.LoadData();
            LoadPlayerGameStatus();

            _instance = this;
            DontDestroyOnLoad(this);
        }
        else
        {
            if (this != _instance)
            {
                // Destroys the whole duplicate GameObject, not just this component.
                Destroy(this.gameObject);
            }
        }
    }

}
