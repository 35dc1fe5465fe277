/*
 * Hides the listed objects while this object is active. Disabling shows them again and also
 * switches on the optional sfx objects, which enabling never turns off.
 */
using UnityEngine;

public class OnActiveHideObjects : MonoBehaviour
{
	public GameObject[] hideThese;
	public GameObject sfx;
	public GameObject sfxEnergy;

	private void OnEnable()
	{
		for(int i = 0;i<hideThese.Length;i++)
		{
			if(hideThese[i] != null)
			{
				hideThese[i].SetActive(false);
			}
		}
	}
	
	private void OnDisable()
	{
		for(int i = 0;i<hideThese.Length;i++)
		{
			if(hideThese[i] != null)
			{
				hideThese[i].SetActive(true);
			}
		}

		if(sfx != null)
		{
			sfx.SetActive(true);
		}

		if(sfxEnergy != null)
		{
			sfxEnergy.SetActive(true);
		}

	}
}
