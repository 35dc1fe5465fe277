using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Facebook;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
/// <summary>
/// Fetches friends' scores and pictures and fills the leaderboard rows, as well as the next friend
/// ahead of the player.
/// </summary>
public class FBbGameManager : MonoBehaviour {
	public int score,FBUserscore;
 
    // Cached leaderboard, this is what is actually displayed on the screen
    private List<LeaderboardEntry> mLeaderboard = null;

	private LeaderboardEntry currentNext;
    
	public GameObject ScoreCount;
    public GameObject Leaderboard;
    
	public Image nextPlayer;
	public Text  textNextFriendLevel,textMyLevel;
	
	public ChallengeManager challengeManager;
	public Manager_Leaderboard leaderboardManager;

	public List<Image> imageFriendsHigher;
	public List<Text> textFriendsScoreHigher;
	public List<Image> imageFriendsLower;
	public List<Text> textFriendsScoreLower;
	private int entrycount;
	
	public Transform testImageHolder;
	public bool SortedFriendsAfterLoggedIn;
	public Transform groupOfUsers;
	public List<GameObject> listOfUsers;
	private string scoresError;
    void Start()
    {
		foreach(Transform tr in groupOfUsers){
			listOfUsers.Add(tr.gameObject);
		}
    }
    

    public void Update()
    {
		score=PlayerStats.singletonInstance.level;
		// Runs once per session, on the first frame after login is seen.
		if(!SortedFriendsAfterLoggedIn && FacebookManager.Instance.LoggedIn){
			leaderboardManager.PostScoreToFacebook();
			SortFriends();
			SortedFriendsAfterLoggedIn=true;
		}
    }
    public void RequestFacebookData()
    {
		if(FacebookManager.Instance.LoggedIn) {
			FacebookManager.Instance.RequestScores(
					leaderboard => {
				mLeaderboard = leaderboard;
			},
					error => {
			}   
			);   
		}else{
			HideNextPlayer();
		}
    }
    public void SortFriends(){
		
			
			if (FacebookManager.Instance.LoggedIn) {
				// if person is logged in, request all friends score so challenger can challenge friends instad of random players
				FacebookManager.Instance.RequestScores (
					leaderboard => {
						foreach(LeaderboardEntry entry in leaderboard){
							// entrycount is never reset, so a second sort keeps counting up from
							// the previous ranks.
							entry.RankLoc=entrycount;
							entrycount++;
						}
						mLeaderboard = leaderboard;
						// Now if that succeeds, get their profile pictures for the leaderboard as well
						foreach (LeaderboardEntry entry in mLeaderboard) {
							// Copied into a local variable so each callback sets the picture on
							// its own entry.
							LeaderboardEntry lbEntry = entry;
							FacebookManager.Instance.RequestPicture (
								entry.Id,
								64,
								64,
								false,
								texture => {
									lbEntry.Picture = texture;
								},
								error => {
									// A blank picture, so the row and the rows after it are still filled.
									lbEntry.Picture = new Texture2D(64,64);
							});
						}
					},
					error => {
						scoresError = error;
				}          
				);   
				
				StartCoroutine(LoadEntries ());
			}
	}
	private IEnumerator LoadEntries ()
	{
		// If the request fails, mLeaderboard stays null and the failure is logged below.
		while (mLeaderboard == null && scoresError == null) {
			yield return 0;
		}
		// set lb table
		if (mLeaderboard != null) {
			int userCount=0;
			foreach (LeaderboardEntry entry in mLeaderboard) {
				// Entries beyond the row objects are not shown.
				if (userCount >= listOfUsers.Count) {
					break;
				}
				//Wait until the profile picture has been loaded
				while (entry.Picture == null) {
					yield return 0;
				}
				char[] nameSeparator = { ' ' };

				string[] nameParts = entry.Name.Split (nameSeparator);
				// Keeps only the first name and overwrites the cached entry.
				entry.Name = nameParts [0];
				listOfUsers [userCount].SetActive (true);
				listOfUsers[userCount].GetComponent<FBUserInfo>().imageProfile.sprite=Sprite.Create(
					entry.Picture,
					new Rect(0,0,entry.Picture.width,entry.Picture.height),
					new Vector2(0.5f,0.5f));
				listOfUsers[userCount].GetComponent<FBUserInfo>().textName.text=entry.Name;
				listOfUsers[userCount].GetComponent<FBUserInfo>().textScore.text=entry.Score.ToString();
				
				userCount++;
			}
		} else {
			Debug.LogError ("leaderboard not loaded from FB servers: " + scoresError);
		}
	}
	/// <summary>
	/// Finds the friend with the lowest score above the player's level; ties keep the first one
	/// found.
	/// </summary>
	private void ClosestOpponent(){
		if(FacebookManager.Instance.LoggedIn && mLeaderboard!=null){
			ShowNextPlayer();
			LeaderboardEntry found=null;
			foreach (LeaderboardEntry entry in mLeaderboard){
				if(entry.Score>score){
					if(found!=null){
						if(entry.Score<found.Score){
							found=entry;
						}
					}else{
						found=entry;
					}
				}
			}
			if(found==null){
				HideNextPlayer();
				return;
			}
			// The picture is only requested again when the target friend changes.
			if(found!=currentNext){
				//change user image
				textNextFriendLevel.text=found.Score.ToString();
				FacebookManager.Instance.RequestPicture(found.Id,64,64,false,
				texture=>{
					nextPlayer.sprite = Sprite.Create(texture,new Rect(0,0,texture.width,texture.height),new Vector2(0.5f,0.5f));
				},
				error=>{
				});
				currentNext=found;
			}

		}else{
			HideNextPlayer();
		}
	}
	
	private void HideNextPlayer(){
		nextPlayer.gameObject.SetActive(false);
		textNextFriendLevel.gameObject.SetActive(false);
	}
	private void ShowNextPlayer(){
		nextPlayer.gameObject.SetActive(true);
		textNextFriendLevel.gameObject.SetActive(true);
	}
	
}
