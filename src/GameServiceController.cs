/*
 * Wraps Prime31 Play Game Services calls for achievements, a leaderboard and score submission.
 * When the player isn't signed in it starts sign-in before showing a view, and it runs the
 * achievement manager's SlowCheck around achievement and leaderboard views.
 */
using UnityEngine;
using Prime31;

public class GameServiceController : MonoBehaviour
{


    public AchievementUnlockManager aUnlockManager;
    public void ShowAchievements()
    {
        if (PlayGameServices.isSignedIn())
        {
            PlayGameServices.showAchievements();
            GameController.singletonInstance.aUnlockManager.SlowCheck();
        }
        else
        {
            PlayGameServices.authenticate();
            GameController.singletonInstance.aUnlockManager.SlowCheck();
            PlayGameServices.showAchievements();

        }
    }

    public void UnlockAchievements(AchievementType achieveType)
    {


        string achievementID = string.Empty;

        // achievement_dude is the only type given an ID here.
        if (achieveType == AchievementType.achievement_dude)
        { achievementID = "YOUR_ACHIEVEMENT_ID"; }

        PlayGameServices.unlockAchievement(achievementID, true);


    }


    public void ShowLeaderboard()
    {
        if (PlayGameServices.isSignedIn())
        {
            PlayGameServices.showLeaderboard("YOUR_LEADERBOARD_ID");
        }
        else
        {
            PlayGameServices.authenticate();
            PlayGameServices.showLeaderboard("YOUR_LEADERBOARD_ID");
            GameController.singletonInstance.aUnlockManager.SlowCheck();
        }
    }

 public void SubmitScore()
    {
        // Submits the player's level as the score, and only when already signed in.
        if (PlayGameServices.isSignedIn())
        { PlayGameServices.submitScore("YOUR_LEADERBOARD_ID", PlayerStats.singletonInstance.level, string.Empty); }
       
    }
}
