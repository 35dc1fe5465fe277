/*
 * Holds a numeric id, and on Start records the object's scale and a target scale 1.5 larger on
 * each axis.
 */
using UnityEngine;

public class CharacterSelectionInfo : MonoBehaviour {
    public int id;
    private Vector3 sizeUpTo;
    private Vector3 sizeNormal;
    private Coroutine sizeUpRoutine;
    private Coroutine sizeNormalRoutine;

    void Start(){
        sizeNormal = transform.localScale;
        sizeUpTo = transform.localScale + new Vector3(1.5f,1.5f,1.5f);
    }
}
