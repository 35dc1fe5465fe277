/*
 * Gives a one-shot audio object a random pitch between 0.7 and 1.3 on each enable unless
 * linearPitch is set, and deactivates the object once playback stops.
 */
using UnityEngine;

public class soundListener : MonoBehaviour
{

    public bool linearPitch;
    public AudioSource aClip;

    void OnEnable()
    {
        aClip = GetComponent<AudioSource>();

        if (linearPitch) { return; }

        aClip.pitch = UnityEngine.Random.Range(0.7f, 1.3f);
    }

    void Update()
    {
        if (!aClip.isPlaying)
        {
            gameObject.SetActive(false);
        }
    }
}
