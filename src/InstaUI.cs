/*
 * Each physics step, shows or hides a container object to match a static flag shared by all
 * instances.
 */
using UnityEngine;

public class InstaUI : MonoBehaviour
{
  public static bool showInsta;
	public GameObject instaContainer;

	public InstaUI()
	{
	}

	private void FixedUpdate()
	{
		if (!showInsta)
		{
			instaContainer.SetActive(false);
			return;
		}
		instaContainer.SetActive(true);
	}

	public void handleShowInsta()
	{
		// The container hides on the next FixedUpdate.
		showInsta = false;
	}
}
