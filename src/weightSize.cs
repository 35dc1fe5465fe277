/*
 * Sets this object's X scale every frame from the monster state and player level: 7 during a boss,
 * otherwise 2 below level 11 and 5 from level 11 on. Y and Z stay at 1.
 */
using UnityEngine;

public class weightSize : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // The boss width is the same in both branches, so only the non-boss width depends on
        // level.
        if (PlayerStats.singletonInstance.level < 11)
        {
            if (PlayerGameStatus.singletonInstance.monsterRepState == MonsterRepState.BossRep)
            {
                transform.localScale = new Vector3(7, 1, 1);
            }
            else
            {
                transform.localScale = new Vector3(2, 1, 1);
            }
        }
        else
        {
            if (PlayerGameStatus.singletonInstance.monsterRepState == MonsterRepState.BossRep)
            {
                transform.localScale = new Vector3(7, 1, 1);
            }
            else
            {
                transform.localScale = new Vector3(5, 1, 1);
            }
        }
    }
}
