/*
 * Checks every frame whether to turn its object off. It does so when equipOff is set and the first
 * equip item is purchased, or when save data was restored.
 */
using UnityEngine;


public class OffIfRestored : MonoBehaviour
{
	public bool equipOff = false;

	// Update is called once per frame
	void Update ()
	{

		if(equipOff == true)
		{
			if(SaveData.singletonInstance.equipScrollContainer.itemList[0].GetComponent<Items>().purchased)
			{
				SetEquipDone();
				gameObject.SetActive(false);
			}
		}

		if(SaveData.singletonInstance.hasRestored == true)
		{
			if(equipOff == true)
			{
				SetEquipDone();
			}
			gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Marks the belt intro done, stores the PlayerPrefs key "abshu" as 1 and unpauses play.
	/// </summary>
	public void SetEquipDone()
	{
		GameController.singletonInstance.beltIntroDone = true;
		PlayerPrefs.SetInt("abshu",1);
		GameController.singletonInstance.pausePlay = false;
	}
}
