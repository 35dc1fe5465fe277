/*
 * Each frame, shows only the first few plates of plateList based on the rep state and the jacked
 * setting.
 */
using UnityEngine;
using System.Collections.Generic;


public class PlateAI : MonoBehaviour
{
	public List<GameObject> plateList;
	public int numOfPlates = 1;

	/// <summary>
	/// numOfPlates is recomputed every frame: 2 normally, 4 in a boss rep or when jacked. For
	/// example, with five plates and a normal rep, entries 0 and 1 are shown and entries 2 to 4 are
	/// hidden.
	/// </summary>
	void Update ()
	{
	
		if(PlayerGameStatus.singletonInstance.monsterRepState == MonsterRepState.BossRep)
		{
			numOfPlates = 4;
		}
		else
		{
			numOfPlates = 2;
		}

		if(CharacterSettingController.isJacked == true)
		{
			numOfPlates = 4;
		}

		for(int i = 0;i<plateList.Count;i++)
		{
			if(i < numOfPlates)
			{
				foreach(Transform child in plateList[i].transform)
				{
					foreach(Transform grandChild in child)
					{
					
					}
				}
				plateList[i].SetActive(true);
			}
			else
			{
				plateList[i].SetActive(false);
			}
		}
	}
}
