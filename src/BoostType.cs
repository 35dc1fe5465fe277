/*
 * Boost kinds; none is 0, so a default-initialized field reads none.
 */
using UnityEngine;

public enum BoostType{
	none,percentage,linear
};
