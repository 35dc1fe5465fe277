/*
 * Three gift item kinds: equip is 0, skins 1, coins 2.
 */
using UnityEngine;

public enum GiftTypesItems {
	equip
	, skins
	, coins
};
