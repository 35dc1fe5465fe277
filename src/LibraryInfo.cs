/*
 * Holds the game's prefab catalogs, loaded from six Resources folders in the Awake of the first
 * instance, and hands them out through a static accessor that finds that instance and keeps it
 * across scene loads. The getters return the live lists themselves, not copies, so every caller
 * shares the same catalog. Loading equips and heroes also writes numbering into each prefab's
 * Items component, so copies made from those prefabs later carry the ids.
 */
using System.Collections.Generic;
using UnityEngine;

using System.Security.Cryptography;
using System.Xml.Serialization;






public class LibraryInfo : MonoBehaviour
{

	public GiftManager giftManager;
	/// <summary>
	/// Folder paths under a Resources folder, passed to Resources.LoadAll; each folder fills one
	/// list.
	/// </summary>
	string pathToCosmetic = "Database/Comestic";
	string pathToCharacters = "Database/Characters";
	string pathToWeights = "Database/Weights";
	string pathToItems = "Database/Items";
	string pathToEquip = "Database/Equips";
	string pathToHeroes = "Database/Heroes";

	private static LibraryInfo _instance;

	public List<GameObject> myCosmeticGoList = new List<GameObject> ();
	public List<GameObject> myCharacterGoList = new List<GameObject> ();
	public List<GameObject> myWeightGoList = new List<GameObject> ();
	public List<GameObject> myItemGoList = new List<GameObject> ();
	public List<GameObject> myEquipGoList = new List<GameObject> ();
	public List<GameObject> myHeroGoList = new List<GameObject> ();
	public static LibraryInfo singletonInstance {
		get {
			// Lazy lookup for callers that run before Awake; the object it finds is marked to
			// survive scene loads.
			if (_instance == null) {
				_instance = FindObjectOfType<LibraryInfo> ();
			
			
				DontDestroyOnLoad (_instance.gameObject);
			}
        
			return _instance;
		}
	}

	public List<GameObject> getComesticList () {
		return myCosmeticGoList;
	}
	public List<GameObject> getCharacterList () {
		return myCharacterGoList;
	}
	public List<GameObject> getWeightList () {
		return myWeightGoList;
	}
	public List<GameObject> getItemList () {
		return myItemGoList;
	}
	public List<GameObject> getEquipList () {
		return myEquipGoList;
	}
	public List<GameObject> getHeroList () {
		return myHeroGoList;
	}

	void Awake () {
    
		// The first instance caches every catalog, also when the getter found it before this
		// Awake; any later copy destroys its own object, so lists are loaded once.
		if (_instance == null || _instance == this) {
			_instance = this;
			DontDestroyOnLoad (this);


			// Each cache clears its list before filling it, so running the loads again never
			// leaves duplicates.
			CacheAllCharacters ();
			CacheAllWeights ();
			CacheAllItems ();
			CacheAllEquips ();
			CacheAllHeroes ();
			CacheAllCosmetics ();

		} else {
			if (this != _instance) {
				Destroy (this.gameObject);
			}
		}
    
	}

	void CacheAllCosmetics () {
		Object[] objectData = Resources.LoadAll (pathToCosmetic, typeof(GameObject));
		myCosmeticGoList.Clear ();
		for (int i = 0; i < objectData.Length; i++) {
			GameObject gObj = objectData [i] as GameObject;
			myCosmeticGoList.Add (gObj);
		}
	}
	void CacheAllCharacters () {
		Object[] objectData = Resources.LoadAll (pathToCharacters, typeof(GameObject));
		myCharacterGoList.Clear ();
		for (int i = 0; i < objectData.Length; i++) {
			GameObject gObj = objectData [i] as GameObject;
			myCharacterGoList.Add (gObj);
		}
	}
	void CacheAllWeights () {
		Object[] objectData = Resources.LoadAll (pathToWeights, typeof(GameObject));
		myWeightGoList.Clear ();
		for (int i = 0; i < objectData.Length; i++) {
			GameObject gObj = objectData [i] as GameObject;
			myWeightGoList.Add (gObj);
			
		}
	}
	void CacheAllItems () {
		Object[] objectData = Resources.LoadAll (pathToItems, typeof(GameObject));
		myItemGoList.Clear ();
		for (int i = 0; i < objectData.Length; i++) {
			GameObject gObj = objectData [i] as GameObject;
			myItemGoList.Add (gObj);
			
		}
	}
	void CacheAllEquips () {
		Object[] objectData = Resources.LoadAll (pathToEquip, typeof(GameObject));
		myEquipGoList.Clear ();
		// Separate counters number each slot type from 0 in load order, e.g. head, eyes, head
		// gives ids 0, 0, 1; any other type keeps its existing equiptId.
		int headC = 0;
		int pantsC = 0;
		int glovesC = 0;
		int eyesC = 0;
		for (int i = 0; i < objectData.Length; i++) {
			GameObject gObj = objectData [i] as GameObject;
			// Every prefab in the equip folder needs an Items component, or these lookups throw.
			if (gObj.GetComponent<Items> ().equipType == EquipmentType.head) {
				gObj.GetComponent<Items> ().equiptId = headC;
				headC++;
			}
			if (gObj.GetComponent<Items> ().equipType == EquipmentType.eyes) {
				gObj.GetComponent<Items> ().equiptId = eyesC;
				eyesC++;
			}
			if (gObj.GetComponent<Items> ().equipType == EquipmentType.wasit) {
				gObj.GetComponent<Items> ().equiptId = pantsC;
				pantsC++;
			}
			if (gObj.GetComponent<Items> ().equipType == EquipmentType.gloves) {
				gObj.GetComponent<Items> ().equiptId = glovesC;
				glovesC++;
			}
			
			myEquipGoList.Add (gObj);
		}
	}
	void CacheAllHeroes () {
		Object[] objectData = Resources.LoadAll (pathToHeroes, typeof(GameObject));
		myHeroGoList.Clear ();
		for (int i = 0; i < objectData.Length; i++) {
			GameObject gObj = objectData [i] as GameObject;
			// Each hero takes its load index as myId, so the id matches its position in
			// myHeroGoList.
			gObj.GetComponent<Items> ().myId = i;
			myHeroGoList.Add (gObj);
			
		}
	}


}
