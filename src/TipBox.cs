/*
 * Each time it is enabled, shows the next tip in order and wraps back to the first after the last.
 * It hides itself after 7 seconds. With three tips the order runs 0, 1, 2, 0.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TipBox : MonoBehaviour
{
    public GameObject ad;
    public Text textTipInfo;
    public string[] tipInfoStrings;

    public int curTipNum;

    private void OnEnable()
    {
        
        int rand = Random.Range(0, tipInfoStrings.Length);
        // The array needs at least one tip, or this index is out of range.
        textTipInfo.text = tipInfoStrings[curTipNum];
        
        curTipNum++;
        if(curTipNum >= tipInfoStrings.Length)
        {
            curTipNum = 0;
        }
        StartCoroutine(TurnOff());
    }

    IEnumerator TurnOff()
    {
        // Disabling the object stops this coroutine, so each enable starts its own 7-second wait.
        yield return new WaitForSeconds(7f);
        gameObject.SetActive(false);
    }

}
