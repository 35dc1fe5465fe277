/*
 * A floating label that fades in its image, and optionally its text, while rising each time it is
 * enabled, then fades out and deactivates. Rising ends when the label passes endPos.y or, if
 * baseOnPosition is off, when the image is fully opaque. turnOff clears goUp after 0.3 seconds and
 * disables the object after another waitTimeBeforeOff. count is set by turnOff so the opacity
 * branch starts it only once per enable.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class coinBagText : MonoBehaviour
{
    public float goUpSpeed = 200;
    public float colorSpeedUp = 5;
    public float colorFadeSpeed = 8;
    public float waitTimeBeforeStop = 0.3f;
    public float waitTimeBeforeOff = 0.5f;

    public TextMesh textMesh;
    public Text thisText;
    public Image imageColor;

    public coinBag cBag;

    Vector3 startPos;
    public bool goUp;

    public float height;

    public Color textColor;

    public bool returnStart;

    public int count;

    public bool baseOnPosition;
    public Vector3 endPos;

    public bool useTextAlpha;
    public Sprite normal;
    public Sprite special;

    void OnEnable()
    {
        count = 0;
        // With returnStart, the label returns to the position recorded on the previous enable. The
        // zero check skips this on the first enable, before any position is recorded.
        if (returnStart)
        {
            if (startPos != Vector3.zero)
            {
                transform.localPosition = startPos;
            }
        }

        startPos = new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z);
        if (useTextAlpha)
        {
            // The text takes the image's RGB rather than its own, with alpha set to zero.
            thisText.color = new Color(imageColor.color.r, imageColor.color.g, imageColor.color.b, 0f);
        }

        imageColor.color = new Color(imageColor.color.r, imageColor.color.g, imageColor.color.b, 0f);
        goUp = true;

        endPos = startPos + new Vector3(UnityEngine.Random.Range(-40,40), height, 0);
    }

    // Update is called once per frame
    void Update()
    {
        if (goUp)
        {
            transform.localPosition += new Vector3(0,goUpSpeed * Time.deltaTime,0);
            // Alpha rises by colorSpeedUp per second, so the default of 5 reaches full opacity in
            // about 0.2 seconds.
            imageColor.color += new Color(0, 0, 0, colorSpeedUp * Time.deltaTime);
            if (useTextAlpha)
            {
                thisText.color += new Color(0, 0, 0, colorSpeedUp * Time.deltaTime);
            }


            if (baseOnPosition)
            {
                // Only the Y of endPos is compared, so its random X offset does not affect when
                // rising stops.
                if (transform.localPosition.y >= endPos.y)
                {
                    StartCoroutine(turnOff());
                }
            }
            else if (imageColor.color.a >= 1 && count == 0)
            {
                StartCoroutine(turnOff());
            }
        }
        else
        {
            if (useTextAlpha)
            {
                thisText.color -= new Color(0, 0, 0, colorFadeSpeed * Time.deltaTime);
            }

            // With the default colorFadeSpeed of 8, a fully opaque image fades out in about 0.125
            // seconds.
            imageColor.color -= new Color(0, 0, 0, colorFadeSpeed * Time.deltaTime);
        }
    }


    IEnumerator turnOff()
    {
        count = 1;
        yield return new WaitForSeconds(0.3f);
        goUp = false;
        yield return new WaitForSeconds(waitTimeBeforeOff);
        gameObject.SetActive(false);
    }
}
