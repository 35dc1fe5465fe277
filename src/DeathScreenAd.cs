/*
 * Counts death screens in a static counter shared by all instances. From the third one, opening
 * preloads an interstitial and closing shows it and resets the count.
 */
using UnityEngine;

public class DeathScreenAd : MonoBehaviour
{
	public static int deathAdcount;

	void OnEnable()
	{
		deathAdcount += 1;
		if (deathAdcount >= 3)
		{
			UnityAdControl.singletonInstance.adMobbb.NewPreLoadInter();
		}
	}

	void OnDisable()
	{
		if (deathAdcount >= 3)
		{
			print("show ad");
			UnityAdControl.singletonInstance.adMobbb.ShowAdFromMob();
			deathAdcount = 0;
		}
	}
}
