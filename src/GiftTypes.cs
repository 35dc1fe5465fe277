/*
 * Four gift kinds; manual is 0 and the default value.
 */
using UnityEngine;

public enum GiftTypes{
	manual
	,random
	,returnGift
	,dailyReward
}
