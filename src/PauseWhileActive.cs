/*
 * Pauses play while its object is active. For grow animations, it also swaps the normal canvases
 * and coin display for the grow character and a blue background.
 */
using UnityEngine;


public class PauseWhileActive : MonoBehaviour
{
	public bool isGrowAnimation;
	public Canvas canvas2D;
	public Canvas canvas3D1;
	public Canvas canvas3D2;
	public GameObject coinsInfo;
	public GameObject blueBg;
	public bool isEquipCrap;

	void OnEnable ()
	{
		GameController.singletonInstance.pausePlay = true;
		if(isGrowAnimation == true)
		{
			// The grow character is picked by the PlayerPrefs index "sc", which reads as 0 when
			// the key is missing.
			GameController.singletonInstance.growChars[PlayerPrefs.GetInt("sc")].SetActive(true);
			blueBg.SetActive(true);
			canvas2D.enabled = false;
			canvas3D1.enabled = false;
			canvas3D2.enabled = false;
			coinsInfo.SetActive(false);
		}
	}

	void OnDisable ()
	{

		if(isGrowAnimation == true)
		{
			if(GameController.singletonInstance != null)
			{
				GameController.singletonInstance.growChars[PlayerPrefs.GetInt("sc")].SetActive(false);
			}
			blueBg.SetActive(false);
			canvas2D.enabled = true;
			canvas3D1.enabled = true;
			canvas3D2.enabled = true;
			coinsInfo.SetActive(true);
		}

		// OnDisable can run during scene teardown, when GameController may already be destroyed;
		// that is why both accesses are null-checked.
		if(GameController.singletonInstance != null)
		{
			GameController.singletonInstance.pausePlay = false;
		}
	}
}
