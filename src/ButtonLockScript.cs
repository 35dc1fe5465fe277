/*
 * Holds only an inspector-set unlock level, 3 by default; no code here reads it.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonLockScript : MonoBehaviour {
    public int unlockLevel = 3;
}
