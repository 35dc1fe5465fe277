/*
 * Holds only a public reference to a parent GameObject.
 */
using UnityEngine;

public class DefineParent : MonoBehaviour
{
	public GameObject parent;
}
