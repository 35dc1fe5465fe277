/*
 * Two challenge reward currencies, coin at 0 and gem at 1.
 */
using UnityEngine;

public enum ChallengeRewardType{
	coin
	,gem
}
