using UnityEngine;

/// <summary>
/// Singleton that survives scene loads and stores one text value per prefEnum key.
/// </summary>
public class SaveInfo : MonoBehaviour {

    static SaveInfo _instance;//singleton

    //Singleton
    public static SaveInfo singletonInstance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<SaveInfo>();
                DontDestroyOnLoad(_instance.gameObject);
            }
            return _instance;
        }
    }

    void Awake()
    {
        if (_instance == null)
        {
            //If I am the first instance, make me the Singleton
            _instance = this;
            DontDestroyOnLoad(this);
        }
        else
        {

            //If a Singleton already exists and you find
            //another reference in scene, destroy it!
            if (this != _instance)
            {
                Destroy(this.gameObject);
            }
        }
    }

    /// <summary>
    /// Each prefEnum value is stored with the enum name as its key.
    /// </summary>
    public void SaveMyInfo(prefEnum myPrefEnum, string myPrefString)
    {
        print("Saved: " + myPrefString + " // to : " + myPrefEnum.ToString());

        PlayerPrefs.SetString(myPrefEnum.ToString(), myPrefString);

    }

    /// <summary>
    /// Returns an empty string when nothing has been stored.
    /// </summary>
    public string GetMyInfo(prefEnum myPrefEnum){

        print("Load from " + myPrefEnum.ToString());
        string myLoadedInfo = string.Empty ;

        myLoadedInfo = PlayerPrefs.GetString(myPrefEnum.ToString());

        return myLoadedInfo ;
    }
}
