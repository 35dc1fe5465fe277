/*
 * Slides a panel between an off-screen point and its placed position. Awake picks the offset: 1500
 * units sideways by default, reversed for fromRight, and 700 vertically for fromBottom or fromTop,
 * with later flags overriding earlier ones. OnEnable resets the panel to the off-screen end, holds
 * movement for delay seconds and can schedule an automatic Close. Update drives mover toward 1 at
 * speed per second, and back toward 0 after Close or FlipBoo. Once mover drops below 0 the object
 * deactivates.
 */
using UnityEngine;
using System.Collections;

public class newPop : MonoBehaviour
{

    public float mover;
    public Vector3 lerpTo;
    public Vector3 lerpFrom;
    public bool lerpForward;

    public float delay;
    public bool canUse;

    Vector3 offset;

    public float speed = 3f;

    public bool fromBottom;
    public bool fromTop;
    public bool fromRight;

    public GameObject activateObject;

    public bool hintBoss;

    public Vector3 aSPos;

    public bool autoLeave;
    public float autoLeaveTime = 7f;

    public bool isCharGrow;
    public GameObject characterGrowScene;

    void Awake()
    {
        offset = new Vector3(1500, 0, 0);

        if (fromRight)
        {
            offset = new Vector3(-1500, 0, 0);
        }

        if (fromBottom)
        {

            offset = new Vector3(0, 700, 0);

        }

        if (fromTop)
        {

            offset = new Vector3(0, -700, 0);

        }

        // The panel starts at its placed position minus the offset. The default of 1500 starts it
        // 1500 units to the left, and fromBottom starts it 700 units below.
        lerpFrom = (transform.localPosition - offset);
        lerpTo = transform.localPosition;

        if(activateObject != null)
        {
            aSPos = activateObject.transform.localPosition;
        }

    }

    void OnEnable()
    {
        canUse = false;
        mover = 0;
        transform.localPosition = lerpFrom;
        lerpForward = true;
        StartCoroutine(StartAction());

        if (activateObject != null)
        {
            activateObject.SetActive(true);
            activateObject.transform.localPosition = aSPos;
        }

        if (autoLeave)
        {
            // The auto-close timer starts at enable, so the delay before movement counts toward
            // autoLeaveTime.
            StartCoroutine(AutoCloseMe());
        }

    }

    IEnumerator AutoCloseMe()
    {
        yield return new WaitForSeconds(autoLeaveTime);
        Close();
    }


    public void FlipBoo()
    {
        // Unlike Close, FlipBoo reverses only once the panel is fully shown.
        if(mover >= 1)
        {
        lerpForward = false;
        }
    }

    IEnumerator StartAction()
    {
        yield return new WaitForSeconds(delay);
        canUse = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (!canUse) { return; }

        transform.localPosition = Vector3.Lerp(lerpFrom, lerpTo, mover);
        if (lerpForward)
        {
            if (mover < 1)
            {
                mover += Time.deltaTime * speed;
            }
        }
        else
        {
            if (mover > 0)
            {
                mover -= Time.deltaTime * speed;
            }
        }

        if (mover >= 1)
        {
            mover = 1;
        }

        // Deactivation needs mover to step past zero, which happens on the frame a retreat
        // overshoots it.
        if (mover < 0)
        {
            mover = 0;
            if (isCharGrow) { characterGrowScene.SetActive(false); }
            gameObject.SetActive(false);
        }

    }

    public void Close()
    {
        lerpForward = false;
    }

}
