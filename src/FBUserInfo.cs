/*
 * Holds one leaderboard row's picture, name and score, filled by FBbGameManager.LoadEntries.
 */
using UnityEngine;
using UnityEngine.UI;
public class FBUserInfo : MonoBehaviour {
	public Image imageProfile;
	public Text textName,textScore;
}
