/*
 * Holds scene references to a ground-hit effect object and an array of tap effect objects.
 */
using UnityEngine;

public class effectsManager : MonoBehaviour
{

    public GameObject groundHitEffect;
    public GameObject[] tapEffects;

}
