/*
 * Holds inspector references to the character model objects and gives them out through a singleton
 * that persists across scene loads. Awake keeps the first instance and destroys the GameObject of
 * any later one. The getter falls back to finding one in the scene when none is set yet.
 */
using UnityEngine;

public class CharacterModelManager : MonoBehaviour
{
    /// <summary>
    /// One field per character model, each assigned in the inspector.
    /// </summary>
    public GameObject robotcopModel;
    public GameObject gokuModel;
    public GameObject riffRaffModel;
    public GameObject kaiGreeneModel;
    public GameObject richPianaModel;
    public GameObject bruceleeModel;
    public GameObject genericModel;
    public GameObject chrisJones;
    public GameObject elliotHulse;
    public GameObject hulkHogan;
    public GameObject kaliMuscle;
    public GameObject leePreist;
    public GameObject ronnieColeMan;
    public GameObject arnold;
    public GameObject theRock;
    public GameObject zyzz;
    public GameObject lumimarco;
    public GameObject phillHeath;
    public GameObject ctFletcher;
    public GameObject hanSolo;
    public GameObject hodge1;
    public GameObject frankYang;
    public GameObject demon;
    public GameObject maxMan;
    public GameObject chuck;
    public GameObject zombie;
    public GameObject hotDawg;
    public GameObject merica;
    public GameObject gladi;
    public GameObject waldo;
    public GameObject warrior;
    public GameObject yolo;
    public GameObject maxMan2;
    public GameObject girl01;
    public GameObject girlLisa;
    public GameObject goldenBoy;
    public GameObject iron;
    public GameObject tusk;
    public GameObject hades;
    public GameObject zeus;
    public GameObject ares;
    public GameObject atlas;
    public GameObject retro;
    public GameObject capt;

    public static CharacterModelManager _instance;
    /// <summary>
    /// Returns the kept instance, or searches the scene for one and marks it to survive scene
    /// loads.
    /// </summary>
    public static CharacterModelManager singletonInstance {
        get {
            if (_instance == null) {
                _instance = FindObjectOfType(typeof(CharacterModelManager)) as CharacterModelManager;
                DontDestroyOnLoad(_instance.gameObject);
            }
            return _instance;
        }
    }

    /// <summary>
    /// The first instance registers itself, and a later duplicate destroys its own GameObject, so
    /// one manager remains.
    /// </summary>
    void Awake()
    {
        if(_instance == null) {
            _instance = this;
            DontDestroyOnLoad(this);
        }else if(this != _instance) {
            Destroy(this.gameObject);
        }
    }

}
