using UnityEngine;

/// <summary>
/// Spins about the view axis by a fixed step per frame, so the speed depends on frame rate.
/// </summary>
public class rotate : MonoBehaviour
{

    public float rotateSpeed = 0.4f;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        transform.Rotate(-Vector3.forward * rotateSpeed);
    }
}
