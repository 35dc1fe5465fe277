/*
 * Two lock states; unlocked is 0, so a default value reads unlocked.
 */
using UnityEngine;

public enum LockState{
	unlocked,locked
};
