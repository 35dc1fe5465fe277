/*
 * Sets this object's Image to the sound-on or sound-off sprite according to whether allSound is
 * active in the hierarchy. setIcon runs once in Awake and is public so it can be run again.
 */
using UnityEngine;
using UnityEngine.UI;

public class sound : MonoBehaviour
{

    public GameObject allSound;
    public Sprite iconSoundOn;
    public Sprite iconSoundOff;



    void Awake()
    {
        setIcon();
    }

    public void setIcon()
    {

    if (allSound.activeInHierarchy)
    {
            GetComponent<Image>().sprite = iconSoundOn;
    }
    else
    {
            GetComponent<Image>().sprite = iconSoundOff;
    }




    }


}
