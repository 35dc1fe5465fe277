/*
 * Resets this object's local position to the origin each time it is enabled.
 */
using UnityEngine;

public class SnapScroll : MonoBehaviour
{


    void OnEnable()
    {
        transform.localPosition = new Vector3(0, 0, 0);
    }
}
