/*
 * Four platform states; isUpFully is 0, so a default value reads isUpFully.
 */
using UnityEngine;

public enum HeroPlatformState{
	isUpFully,isGoingUp,isGoingDown,isDownFully
}
