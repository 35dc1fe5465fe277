/*
 * Tracks which achievements are unlocked as a bool array, stored in PlayerPrefs under "achrem" as
 * '/'-separated "1" or "0" flags; for example, [true, false, true] is saved as "1/0/1". Start
 * loads the flags. Each Unlock method sets its own index once and then saves, and every save also
 * pushes the unlocked entries to Google Play Games through Prime31 when the player is signed in.
 * SlowCheck repeats that push 3 seconds after it is called and again 8 seconds after it is called.
 */
using UnityEngine;
using System.Collections;

public class AchievementUnlockManager : MonoBehaviour {
	
	public bool [] hasBeenUnlocked;
	public bool syncedAchievements;

	public void SlowCheck()
	{
		StartCoroutine(this.SlowCheckI());
	}	
	
	IEnumerator SlowCheckI()
	{
		yield return new WaitForSeconds(3);
		CheckForUpdate();
		yield return new WaitForSeconds(5);
		CheckForUpdate();
	}

	public void CheckForUpdate()
	{
		if(Prime31.PlayGameServices.isSignedIn())
			CheckAndUpdateGooglePlayUnlocks();
	}

	void Start () 
	{
		print(transform.name);
		LoadAchievementsData();
	}

	/// <summary>
	/// Entries map to array positions in order, after empty pieces are dropped. Only "1" sets a
	/// flag; anything else leaves the flag as it was. The array must be at least as long as the
	/// saved list.
	/// </summary>
	public void LoadAchievementsData()
	{
		if(PlayerPrefs.HasKey("achrem"))
		{
				string [] strResults;
			string strtosplit = PlayerPrefs.GetString("achrem");
			
				char [] delimiters = { '/' };
				strResults = strtosplit.Split(delimiters, System.StringSplitOptions.RemoveEmptyEntries);

			for(int i = 0; i < strResults.Length; i++)
			{
					
				if(strResults[i] == "1")
				{
					hasBeenUnlocked[i] = true;
				}
			}
		}
	}
	
	public void SaveAllAchievements()
	{
		string strToSave = string.Empty;

		for (int i = 0; i < hasBeenUnlocked.Length; i++)
		{
			
			if(hasBeenUnlocked[i])
			{
				strToSave += "1";
			}
			else
			{
				strToSave += "0";
			}
			
			if(i < hasBeenUnlocked.Length - 1)
				strToSave += "/";
		}
		
		
		PlayerPrefs.SetString("achrem", strToSave);
		if(Prime31.PlayGameServices.isSignedIn())
			CheckAndUpdateGooglePlayUnlocks();
	}
	
	/// <summary>
	/// On each pass of the loop, indices 0 and 1 can be unlocked from their own PlayerPrefs
	/// markers. That unlock saves and, when the player is signed in, re-enters this method; the
	/// nested pass does not save again because the flag is already set. Index i is sent with the ID
	/// ending in i, for i from 0 to 9 only.
	/// </summary>
	public void CheckAndUpdateGooglePlayUnlocks()
	{
		for(int i = 0; i < hasBeenUnlocked.Length; i++)
		{
			if(PlayerPrefs.HasKey("isCountDnT"))
			{
				UnlockTapXSeconds();	
			}
			
			if(PlayerPrefs.HasKey("is9000O"))
			{
				UnlockOver9000();	
			}

			if(hasBeenUnlocked[i])
			{
				if(i == 0)
					Prime31.PlayGameServices.unlockAchievement("ACHIEVEMENT_ID_0", true);
				if(i == 1)
					Prime31.PlayGameServices.unlockAchievement("ACHIEVEMENT_ID_1", true);
				if(i == 2)
					Prime31.PlayGameServices.unlockAchievement("ACHIEVEMENT_ID_2", true);
				if(i == 3)
					Prime31.PlayGameServices.unlockAchievement("ACHIEVEMENT_ID_3", true);
				if(i == 4)
					Prime31.PlayGameServices.unlockAchievement("ACHIEVEMENT_ID_4", true);
				if(i == 5)
					Prime31.PlayGameServices.unlockAchievement("ACHIEVEMENT_ID_5", true);
				if(i == 6)
					Prime31.PlayGameServices.unlockAchievement("ACHIEVEMENT_ID_6", true);
				if(i == 7)
					Prime31.PlayGameServices.unlockAchievement("ACHIEVEMENT_ID_7", true);
				if(i == 8)
					Prime31.PlayGameServices.unlockAchievement("ACHIEVEMENT_ID_8", true);
				if(i == 9)
					Prime31.PlayGameServices.unlockAchievement("ACHIEVEMENT_ID_9", true);

			}
		}
	}

	/// <summary>
	/// Each Unlock method guards one fixed index (0 here, then 1 through 9 in order below), so
	/// repeated calls save only once; the array needs at least ten entries.
	/// </summary>
	public void UnlockTapXSeconds()
	{
		if(hasBeenUnlocked[0])
		{
			return;
		}

		hasBeenUnlocked[0] = true;
		SaveAllAchievements();
	}

	public void UnlockOver9000()
	{
		if(hasBeenUnlocked[1])
		{
			return;
		}

		hasBeenUnlocked[1] = true;
		SaveAllAchievements();
	}

	public void Unlock100PoundsAchievement()
	{
		if(hasBeenUnlocked[2])
		{
			return;
		}
		
		hasBeenUnlocked[2] = true;
		SaveAllAchievements();
	}
	
	public void Unlock500PoundsAchievement()
	{
		if(hasBeenUnlocked[3])
		{
			return;
		}
		
		hasBeenUnlocked[3] = true;
		SaveAllAchievements();
	}
	
	public void Unlock1000PoundsAchievement()
	{
		if(hasBeenUnlocked[4])
		{
			return;
		}
		
		hasBeenUnlocked[4] = true;
		SaveAllAchievements();
	}
	
	public void UnlockMillionaire()
	{
		if(hasBeenUnlocked[5])
		{
			return;
		}
		
		
		hasBeenUnlocked[5] = true;
		SaveAllAchievements();
	}
	
	public void Unlock1Bill()
	{
		if(hasBeenUnlocked[6])
		{
			return;
		}
		
		hasBeenUnlocked[6] = true;
		SaveAllAchievements();
	}
	
	public void Unlock1Trill()
	{
		if(hasBeenUnlocked[7])
		{
			return;
		}
		
		hasBeenUnlocked[7] = true;
		SaveAllAchievements();
	}
	
	public void UnlockBigHead()
	{
		if(hasBeenUnlocked[8])
		{
			return;
		}
		
		hasBeenUnlocked[8] = true;
		SaveAllAchievements();
	}
	
	public void UnlockSkipLeg()
	{
		if(hasBeenUnlocked[9])
		{
			return;
		}
		
		hasBeenUnlocked[9] = true;
		SaveAllAchievements();
	}
	
}
