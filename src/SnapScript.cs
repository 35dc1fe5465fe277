/*
 * Clamps this object's local Y between -120 and 310 every frame, and zeroes the linked scroll
 * rect's velocity whenever a limit is hit so the scroll stops at either end.
 */
using UnityEngine;
using UnityEngine.UI;

public class SnapScript : MonoBehaviour
{

    public ScrollRect sR;

    void Start()
    {
        transform.localPosition = new Vector3(0, -120, 0);
    }

    void Update()
    {
        if (transform.localPosition.y >= 310)
        {
            transform.localPosition = new Vector3(0, 310, 0);
            sR.velocity = Vector2.zero;
        }

        if (transform.localPosition.y <= -120)
        {
            transform.localPosition = new Vector3(0, -120, 0);
            sR.velocity = Vector2.zero;
        }

    }
}
