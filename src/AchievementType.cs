/*
 * Three achievement identifiers, numbered 0 to 2 in declaration order.
 */
using UnityEngine;

public enum AchievementType{
	first,second,achievement_dude
}
