/*
 * Slides a panel in from 2000 units above its placed position, holds it for half a second, then
 * slides it back up and deactivates it. Update advances lerpValue by deltaTime only while
 * popUpBool is set, so each slide lasts about one second. TurnBackAfterDelay swaps the endpoints
 * and counts finished slides, turning the object off after the second.
 */
using UnityEngine;
using System.Collections;

public class menuPop : MonoBehaviour
{

    public bool active = true;

    public Vector3 startPos;
    public Transform startParent;
    public Vector3 lerpToPosition;
    public Vector3 lerpFromPosition;
    float lerpValue = 0;
    public bool popUpBool;

    public int count;

    // Use this for initialization
    void Start()
    {
        startParent = transform.parent;
        startPos = transform.localPosition;

        lerpToPosition = startPos;
        // The hidden point is 2000 units above the placed position. For example, a placed Y of 100
        // starts the slide from 2100.
        lerpFromPosition = startPos + new Vector3(0, 2000, 0);

        transform.localPosition = lerpFromPosition;
    }

    void OnEnable()
    {
        count = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if (popUpBool)
        {
            if (lerpValue >= 1)
            {
                // active keeps TurnBackAfterDelay from starting every frame while the lerp sits at 1.
                if (active)
                {
                    StartCoroutine(TurnBackAfterDelay());
                }
                active = false;
            }
            else
            {                
                lerpValue += Time.deltaTime;
                transform.localPosition = Vector3.Lerp(lerpFromPosition, lerpToPosition, lerpValue);
            }


        }


    }

    IEnumerator TurnBackAfterDelay()
    {
        yield return new WaitForSeconds(0.5f);
        Vector3 oldFrom = lerpFromPosition;
        Vector3 oldTo = lerpToPosition;

        lerpToPosition = oldFrom;
        lerpFromPosition = oldTo;

        lerpValue = 0;
        active = true;
        count++;

        // Two swaps restore the original direction, and lerpValue is already reset to 0, so the
        // next enable slides in from above again.
        if (count >= 2)
        {
            count = 0;
            gameObject.SetActive(false);
        }
    }




}
