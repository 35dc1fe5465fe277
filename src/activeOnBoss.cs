/*
 * Each frame, shows barEffect only while the monster rep state is BossRep.
 */
using UnityEngine;

public class activeOnBoss : MonoBehaviour {
	public GameObject barEffect;

	void Update () 
	{

		if (PlayerGameStatus.singletonInstance.monsterRepState == MonsterRepState.BossRep)
		{
			barEffect.SetActive(true);

		}else
		{
			barEffect.SetActive(false);
		}
	}
}
