/*
 * Passes Close through to the assigned newPop.
 */
using UnityEngine;

public class GrowAnimationScriptChar : MonoBehaviour {

    public newPop nPop;

    public void Close() {
        nPop.Close();
    }
}
