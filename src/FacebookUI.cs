/*
 * On each physics step, it shows or hides facebookContainer from the static showFacebook flag.
 * handleShowFacebook clears that flag for every instance.
 */
using UnityEngine;

public class FacebookUI : MonoBehaviour
{

    public static bool showFacebook;

    public GameObject facebookContainer;

    void FixedUpdate()
    {
        if (!showFacebook)
        {
            facebookContainer.SetActive(false);
        }
        else
        {
            facebookContainer.SetActive(true);
        }

    }

    public void handleShowFacebook()
    {
        showFacebook = false;
    }

}
