/*
 * Keeps one scene-persistent set of five accessory slots (head, waist, left glove, right glove,
 * eyes), each a parent object whose children are the wearable pieces. Awake gathers every slot's
 * children into its list and restores saved indices from PlayerPrefs before settling the
 * singleton. Each frame, Update turns on only the child at the stored index in each list, and one
 * index drives both glove lists. Other code reaches the slots and the "On" flags through
 * singletonInstance.
 */
using UnityEngine;
using System.Collections.Generic;

public class AccessoryManager : MonoBehaviour 
{
    private static AccessoryManager _instance = null;

    /// <summary>
    /// Finds an instance in the loaded scene when none is registered yet, and marks its object to
    /// survive scene loads.
    /// </summary>
    public static AccessoryManager singletonInstance {
        get {
            if(_instance == null)
            {
                _instance = FindObjectOfType<AccessoryManager>();
                DontDestroyOnLoad(_instance.gameObject);
            }
            return AccessoryManager._instance;
        }
    }

    public GameObject accessoryContainer;

    /// <summary>
    /// Children are appended in transform order, so list index i is the slot's i-th child only if
    /// the list starts empty in the inspector.
    /// </summary>
    public List<GameObject> accessoryHeadPiece;
    public List<GameObject> accessoryWaistPiece;
    public List<GameObject> accessoryGlovePieceL;
    public List<GameObject> accessoryGlovePieceR;
    public List<GameObject> accessoryEyes;

    public GameObject accHeadSlot;
    public GameObject accWaistSlot;
    public GameObject accGloveLSlot;
    public GameObject accGloveRSlot;
    public GameObject accEyeSlot;

    /// <summary>
    /// Set true by LoadInfos when the matching key is saved; otherwise they keep their inspector
    /// values.
    /// </summary>
    public bool accessoryHeadOn;
    public bool accessoryWasitOn = false;
    public bool accessoryGlovesOn;
    public bool accessoryEyesOn;

    public int accHeadIndex;
    public int accWasitIndex;
    public int accGlovesIndex;
    public int accEyesIndex;

    public GameObject splashGymBar;

    private void Awake()
    {
        // Lists and saved indices load before the duplicate check, so this also runs on an
        // instance that is about to be destroyed.
        AddListOfEquipments();
        LoadInfos();

        if(_instance == null)
        {
            _instance = this;
            DontDestroyOnLoad(this);
        }
        else if(this != _instance) {
            Destroy (this.gameObject);
        }
    }

    public void AddListOfEquipments () 
    {
        foreach (Transform child in accHeadSlot.transform) 
        {
            accessoryHeadPiece.Add(child.gameObject);
        }

        foreach (Transform child in accWaistSlot.transform) 
        {
            accessoryWaistPiece.Add(child.gameObject);
        }

        foreach (Transform child in accGloveLSlot.transform) 
        {
            accessoryGlovePieceL.Add(child.gameObject);
        }

        foreach (Transform child in accGloveRSlot.transform) 
        {
            accessoryGlovePieceR.Add(child.gameObject);
        }

        foreach (Transform child in accEyeSlot.transform) 
        {
            accessoryEyes.Add(child.gameObject);
        }
    }

    void Update () 
    {
        UpdateEquipments();
    }
   
    public void UpdateEquipments () 
    {
        SetPieces(accessoryHeadPiece, accHeadIndex);
        SetPieces(accessoryWaistPiece, accWasitIndex);
        SetPieces(accessoryEyes, accEyesIndex);
        SetGloves(accessoryGlovePieceL, accessoryGlovePieceR, accGlovesIndex);
    }
        
    /// <summary>
    /// Enables only the piece at index and disables the rest; an index outside 0..Count-1, such as
    /// -1, disables every piece. With 3 pieces and index 1, pieces 0 and 2 go off and piece 1 comes
    /// on.
    /// </summary>
    public void SetPieces (List<GameObject> listToActivate, int index) 
    {
        for(int i = 0; i < listToActivate.Count; i++)
        {
            if(i != index)
            {
                listToActivate[i].SetActive(false);
            }
            else
            {
                listToActivate[i].SetActive(true);
            }
        }
    }

    /// <summary>
    /// Loops over the first list's count and reads the second list at the same positions, so the
    /// second list needs at least as many entries.
    /// </summary>
    public void SetGloves (List<GameObject> listToActivate1, List<GameObject> listToActivate2, int index) 
    {
        for(int i = 0; i < listToActivate1.Count; i++)
        {
            if(i != index)
            {
                listToActivate1[i].SetActive(false);
                listToActivate2[i].SetActive(false);
            }
            else
            {
                listToActivate1[i].SetActive(true);
                listToActivate2[i].SetActive(true);
            }
        }
    }

    public void LoadInfos()
    {
        if(PlayerPrefs.HasKey("hes"))
        {
            accHeadIndex = PlayerPrefs.GetInt("hes");
            accessoryHeadOn = true;
        }

        if(PlayerPrefs.HasKey("wes"))
        {
            accWasitIndex = PlayerPrefs.GetInt("wes");
            accessoryWasitOn = true;
        }

        if(PlayerPrefs.HasKey("gles"))
        {
            accGlovesIndex = PlayerPrefs.GetInt("gles");
            accessoryGlovesOn = true;
        }

        if(PlayerPrefs.HasKey("eyes"))
        {
            accEyesIndex = PlayerPrefs.GetInt("eyes");
            accessoryEyesOn = true;
        }
    }

    /// <summary>
    /// The caller supplies the key; LoadInfos reads back only "hes", "wes", "gles" and "eyes".
    /// </summary>
    public void RememberWhoWasEquipped(string strToSave, int id)
    {
        PlayerPrefs.SetInt(strToSave, id);
    }

    public void ClearEquipped(string strToDel)
    {
        PlayerPrefs.DeleteKey(strToDel);
    }
}
