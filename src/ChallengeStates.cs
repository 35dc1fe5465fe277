/*
 * Three challenge progress states; notStarted is 0 and the default value.
 */
using UnityEngine;

public enum ChallengeStates{
	notStarted,started,inLevel
}
