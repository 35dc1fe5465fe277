/*
 * Four game states; WaitingState is 0, so a default value reads WaitingState.
 */
using UnityEngine;

public enum GameState{
	WaitingState, PickingUpState, RepState, Pause
}
