/*
 * Reverts a temporary boost after a delay. DeactivateStats starts a coroutine that waits timer
 * seconds. For a dpc boost it then subtracts value from PlayerStats.dpcTemp, and for a dps boost
 * it clamps dpsTemp at zero.
 */
using UnityEngine;
using System.Collections;

public class BarManager : MonoBehaviour {

	public float additionValues;

    public void DeactivateStats(float timer, float value, ItemTypes itemType)
    {
        StartCoroutine(DeactivateStatsTimer(timer, value, itemType));
    }

    IEnumerator DeactivateStatsTimer(float timer, float value, ItemTypes itemType)
    {
        yield return new WaitForSeconds(timer);

        if(itemType == ItemTypes.itemBoostDpc)
        {
            PlayerStats.singletonInstance.dpcTemp -= value;

            // A result below zero is clamped; for example, 5 minus 8 gives 0, not -3.
            if(PlayerStats.singletonInstance.dpcTemp <= 0)
            {
                PlayerStats.singletonInstance.dpcTemp = 0;
            }
        }

        if(itemType == ItemTypes.itemBoostDps)
        {
            if(PlayerStats.singletonInstance.dpsTemp <= 0)
            {
                PlayerStats.singletonInstance.dpsTemp = 0;
            }
        }

    }
}
