/*
 * Equipment boost kinds; none is 0, so default-initialized values read none.
 */
using UnityEngine;

public enum EquipmentBoost {
	none, dpc, dps , crit
}
