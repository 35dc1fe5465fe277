/*
 * Shows or hides the container on every physics step from the static showTwitter flag, which all
 * instances share. handleShowTwitter clears the flag, so every instance hides its container on its
 * next step.
 */
using UnityEngine;

public class twitterUI : MonoBehaviour
{

    public static bool showTwitter;

    public GameObject twitterContainer;

    void FixedUpdate()
    {
        if (!showTwitter)
        {
            twitterContainer.SetActive(false);
        }
        else
        {
            twitterContainer.SetActive(true);
        }

    }

    public void handleShowTwitter()
    {
        showTwitter = false;
    }

}
