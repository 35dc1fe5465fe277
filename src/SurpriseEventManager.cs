/*
 * Controls access to the tap mini-game and its lifecycle around normal play. A countdown in Update
 * shows either the time left or an ENTER panel, and EnterEvent works only once it reaches zero.
 * ExecuteEvent runs a 3-2-1-GO countdown that keeps EventGameController paused. That controller
 * then plays the round and calls GetResult to pay coins and gems. Retry replays the round in
 * place, while TerminateEvent restores normal UI and heroes, resets difficulty and restarts the
 * countdown.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class SurpriseEventManager : MonoBehaviour {
	public PopUpMenu popMenu;
	public EventGameController eventGameController;
	public bool isActive;
	public bool isShowResult;
	public GameObject displayEvent;
	public float cycleTime=120;
	public ChallengeManager challengeManager;
	public GameObject eventGameGroup;
	public GameObject eventResultWindow;
	public int score;
	public float timerInSeconds=120f;
	public float minutes;
	public float seconds;
	public string niceTime;

	public float eventDelay=600f;
	public Text textTimeToEvent;

	public GameObject settingButton;

	public Text textTitleEvent,textWinGems,textEnter;
	public Image imageGem,imageButton,imaegeEventBg;

	public Text textCountDown;
	public bool isLowAlpha;
	public Text textCountDown2;
	public GameObject event1,event2;
	public Text textTimeToEvent2;
	public bool isEMode;
	public AdMobBanner adBannerr;
	public GameObject normalUI;
	public Coroutine adBanCor;
	void Start () {
		// Starting at zero makes the event enterable as soon as the scene runs; TerminateEvent
		// later resets the timer to eventDelay.
		timerInSeconds=0;
	}
	public void SetAllToLowALpha(){
		isLowAlpha=true;
		SetTextAlpha(textTitleEvent,.5f);
		SetTextAlpha(textWinGems,.5f);
		SetTextAlpha(textEnter,.5f);
		SetImageAlpha(imageGem,.5f);
		SetImageAlpha(imageButton,.5f);
		// The background dims further (0.2) than the text and icons (0.5), and the colour channels
		// are kept.
		SetImageAlpha(imaegeEventBg,.2f);
	}
	public void SetAllToFullALpha(){
		isLowAlpha=false;
		SetTextAlpha(textTitleEvent,1);
		SetTextAlpha(textWinGems,1);
		SetTextAlpha(textEnter,1);
		SetImageAlpha(imageGem,1);
		SetImageAlpha(imageButton,1);
		SetImageAlpha(imaegeEventBg,1);
	}
	public void SetTextAlpha(Text t,float amount){
		t.color=new Color(t.color.r,t.color.g,t.color.b,amount);
	}
	public void SetImageAlpha(Image i,float amount){
		i.color=new Color(i.color.r,i.color.g,i.color.b,amount);
	}
	void Update(){
		timerInSeconds=timerInSeconds-Time.deltaTime;
		// Formats the countdown as m:ss, so 75.4 s gives 1:15 and 65 s gives 1:05.
		minutes=Mathf.FloorToInt(timerInSeconds/60);
		seconds=Mathf.FloorToInt((timerInSeconds-(minutes*60)));
		if(seconds<=9){
			niceTime=minutes.ToString()+":0"+seconds.ToString();
		}else{
			niceTime=minutes.ToString()+":"+seconds.ToString();
		}
		// At zero the clock is clamped and the ENTER panel replaces the countdown panel.
		if(timerInSeconds<=0){
			timerInSeconds=0;
			textTimeToEvent.text="ENTER";
			event1.SetActive(true);
			event2.SetActive(false);
		}else{
			event2.SetActive(true);
			event1.SetActive(false);
			textTimeToEvent2.text=niceTime;	
		}
	}
	/// <summary>
	/// Waits while an invitation is pending, then waits cycleTime more seconds before inviting
	/// again.
	/// </summary>
	IEnumerator CallEvent(){
		while(isActive){//do no long any activities until player enters event mode
			yield return null;
		}
		yield return new WaitForSeconds(cycleTime);
		DisplayRequestToJoinEvent();
		StartCoroutine(CallEvent());//recursion
	}
	public void DisplayRequestToJoinEvent(){
		isActive=true;
		print("call");
		// The invitation shows only from level 31, but isActive is set either way.
		if(PlayerStats.singletonInstance.level>=31){
			displayEvent.SetActive(true);
		}
	}
	public void TurnOfDisplayRequestToJoinEvent(){
		displayEvent.SetActive(false);	
	}
	public void EnterEvent(){//called by a button
		if(GameController.singletonInstance.pausePlay){
			return;
		}
		// Entry requires the countdown to have run out. The 3 s pausePlay that TerminateEvent
		// starts also blocks entry.
		if(timerInSeconds>0) return;
		HeroesManager.singletonInstance.isInEvent=true;
		HeroesManager.singletonInstance.StopAllHeroes();
		//load inter
		if(GoogleMobileAd.IsInited){
			GiftManager.singletonInstance.ad.GetComponent<AdMobBannerInterstitial>().NewPreLoadInter();
			adBannerr.ShowBanner();
		}
		PlayerGameStatus.singletonInstance.HandleFightBoss(false);
		displayEvent.SetActive(false);
		settingButton.SetActive(false);
		normalUI.SetActive(false);
		ExecuteEvent();//start event
	}
	/// <summary>
	/// Keeps the mini-game paused through 3, 2, 1 and GO!, about four seconds, then unpauses it.
	/// Showing eventGameGroup here also brings it back after Retry hides it.
	/// </summary>
	IEnumerator EventCountDown(){
		PlayerAnimation.singletonInstance.EnteredEvent();
		eventGameController.isPaused=true;
		challengeManager.DisableNormalUI();
		eventGameGroup.SetActive(true);
		int waitFor=3;
		textCountDown.text=waitFor.ToString();
		textCountDown.gameObject.SetActive(true);
		textCountDown.enabled=true;
		print("make true");
		while(waitFor>0){
			yield return new WaitForSeconds(1);
			waitFor--;
			textCountDown.text=waitFor.ToString();
		}
		textCountDown.text="GO!";
		yield return new WaitForSeconds(1);
		textCountDown.enabled=false;
		eventGameController.isPaused=false;
	}
	public void ExecuteEvent(){
		if(adBanCor!=null){
			StopCoroutine("CloseBannerAlot");
		}
		GameController.singletonInstance.isEventModeOn=true;
		StartCoroutine(EventCountDown());
				
	}
	/// <summary>
	/// Called by EventGameController at round end. Coins always pay, and gems pay only while gemWon
	/// is still false.
	/// </summary>
	public void GetResult(float coin,int gem){
		isShowResult=true;
		eventResultWindow.SetActive(true);
		GameController.singletonInstance.UpdateCoin(coin);
		if(!eventGameController.gemWon){
			GameController.singletonInstance.AddGem(gem);
		}
		
	}
	IEnumerator PauseAndReturnGame(){
		GameController.singletonInstance.pausePlay=true;
		yield return new WaitForSeconds(3);
		GameController.singletonInstance.pausePlay=false;
	}
	/// <summary>
	/// Restores normal play by resetting difficulty, clearing gemWon, hiding the event UI and
	/// restarting the countdown at eventDelay. The interstitial plays only if the round reached its
	/// result.
	/// </summary>
	public void TerminateEvent(){//called by button
		StartCoroutine(PauseAndReturnGame());
		eventGameController.gemWon=false;
		eventGameController.gemDisplayInGame.SetActive(true);
		eventGameController.gemContainer.SetActive(true);
		if(isShowResult){
			GiftManager.singletonInstance.ad.GetComponent<AdMobBannerInterstitial>().ShowAdFromMob();	
		}
		print(isShowResult);
		timerInSeconds=eventDelay;
		eventGameController.rateValue=101;
		eventGameController.timerMax=1;
		challengeManager.EnableNormalUI();
		PlayerAnimation.singletonInstance.ExitedEvent();
		isActive=false;
		eventGameGroup.SetActive(false);
		eventResultWindow.SetActive(false);
		HeroesManager.singletonInstance.ReturnAllHeroes();
		displayEvent.SetActive(true);
		settingButton.SetActive(true);
		normalUI.SetActive(true);
		GameController.singletonInstance.isEventModeOn=false;
		textCountDown.gameObject.SetActive(false);
		StartCoroutine(WaitToCheckIntro());
		if(GoogleMobileAd.IsInited){
			adBannerr.LoadBanner();
			adBannerr.HideBanner();
		}
		HeroesManager.singletonInstance.isInEvent=false;
	}
	IEnumerator WaitToCheckIntro(){
		// Clears the pop-up menu state at once, then checks the belt tutorial one second later.
		popMenu.myMenuIs=MenuTypes.none;
		popMenu.popUpBool=false;
		yield return new WaitForSeconds(1);
		GameController.singletonInstance.CheckBeltTut();
	}
	/// <summary>
	/// Starts another round without leaving event mode, resetting difficulty, both bars and the
	/// coin icon. Hiding the group before ExecuteEvent lets EventCountDown show it again. gemWon
	/// stays set, so no further gem is paid.
	/// </summary>
	public void Retry(){
		if(eventGameController.gemWon){
			eventGameController.gemDisplayInGame.SetActive(false);
		}
		eventGameController.rateValue=101;
		eventGameController.timerMax=1;
		eventGameController.timeBar.fillAmount=1;
		eventGameController.fillBar.fillAmount=1;
		eventGameController.imageCoin.color=new Color32(255,255,255,255);
		isShowResult=false;
		eventGameGroup.SetActive(false);
		eventResultWindow.SetActive(false);
		ExecuteEvent();
	}
	void OnEnable(){
		
	}
}
