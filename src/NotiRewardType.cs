/*
 * Five reward kinds with none last at 4, so a default zero is coin.
 */
using UnityEngine;

public enum NotiRewardType{
	coin,tapStr,spotStr,locked,none
}
