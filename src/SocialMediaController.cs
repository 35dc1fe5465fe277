using UnityEngine;

public class SocialMediaController : MonoBehaviour
{

    private static SocialMediaController _instance; //singleton


    public GameObject socialSection;

    /// <summary>
    /// Falls back to a scene search when read before Awake runs; needs an instance in the loaded
    /// scene.
    /// </summary>
    public static SocialMediaController singletonInstance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<SocialMediaController>();
                DontDestroyOnLoad(_instance.gameObject);
            }

            return _instance;
        }
    }

    private void Awake()
    {
        //Singleton only one susally on game manager
        if (_instance == null)
        {
            //if theres no singleton
            //then this is the static version of this script
            _instance = this;
            // Called on the component, but Unity keeps the whole GameObject across scene loads.
            DontDestroyOnLoad(this);
        }
        else if (this != _instance) //if its not already there diestroy yourser instead of 
        {

            // Copies from later scene loads destroy themselves, so the first instance stays.
            Destroy(gameObject);
        }
        //end of singleton code
    }
}
