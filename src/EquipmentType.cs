/*
 * Six equipment kinds numbered 0 to 5; head is the default value.
 */
using UnityEngine;

public enum EquipmentType {
	head
	,wasit
	,gloves
	,eyes
	,shakes, cape
};
