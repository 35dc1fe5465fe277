/*
 * Six list selectors numbered 0 to 5; UseCharacterList is the default.
 */
using UnityEngine;

public enum EnumItems {
	UseCharacterList
	, UseWeightList
	,UseItemList
	,UseEquipList
	, UseHeroesList
	,UseComesticList
}
