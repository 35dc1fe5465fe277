/*
 * Declares a component that has no members and does nothing.
 */
using UnityEngine;

public class TurnOffWhenAwake : MonoBehaviour {
}
