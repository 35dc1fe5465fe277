/*
 * isOn becomes true on enable, and nothing in this class clears it.
 */
using UnityEngine;

public class StateReader : MonoBehaviour
{
	public bool isOn;

	void OnEnable()
	{
		isOn = true;
	}
}
