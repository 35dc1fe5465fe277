/*
 * Each time this is enabled, it shows a random entry of deathComments.
 */
using UnityEngine;
using UnityEngine.UI;

public class DeathCommentRandom : MonoBehaviour
{

	public string[] deathComments;
	public Text thisText;

	void OnEnable()
	{
		thisText.text = deathComments[UnityEngine.Random.Range(0, deathComments.Length)];
	}
}
