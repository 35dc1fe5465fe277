/*
 * When enabled, hides every bubble and then shows them one by one, 0.1 seconds apart. It hides
 * itself 10 seconds after the last bubble appears, so three bubbles stay up for about 10.3 seconds
 * in all.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SpeechBubble : MonoBehaviour
{
    public List<GameObject> bubbles;

    public GameObject mainBubble;

    public Text textInfo;

    public float preferredH;
    public float preferredW;
    public Image myImage;
    void OnEnable()
    {
        // Hiding first means the sequence always starts from nothing, even when re-enabled
        // part-way through.
        for (int i = 0; i < bubbles.Count; i++)
        {
            bubbles[i].SetActive(false);
        }
        StartCoroutine(ShowBubbles());
           
    }

    IEnumerator ShowBubbles()
    {
        for (int i = 0; i < bubbles.Count; i++)
        {
            bubbles[i].SetActive(true);
            yield return new WaitForSeconds(.1f);
        } 

        yield return new WaitForSeconds(10f);
        // Unity stops this coroutine when the object is disabled, so the next OnEnable starts a
        // fresh run.
        gameObject.SetActive(false);
    }
}
