/*
 * Runs one round of a tap mini-game: waves of pooled plates are shown on a 3x3 grid at a shrinking
 * interval, taps move a score bar up or down, and a 20-second time bar ends the round.
 * EventPlateScript instances call PlatePressed when tapped and Deduct when they fade unhit. Each
 * frame the bar level is turned into a rank and reward fractions. At round end the rewards go to
 * SurpriseEventManager.GetResult. The manager's isShowResult flag is shared by all three and halts
 * spawning, scoring and fading penalties.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class EventGameController : MonoBehaviour {
	public SurpriseEventManager sEventManager;
	public Transform groupBlue;
	public List<GameObject> listBlue;
	private float timer;
	/// <summary>
	/// Seconds between spawn waves. SpawnOne lowers it by 0.1 every spawnCountToCycle plates, down
	/// to maxDifficulty. SurpriseEventManager resets it to 1.
	/// </summary>
	public float timerMax=1;
	/// <summary>
	/// Exclusive upper bound of each plate's type roll in EventPlateScript.OnEnable. Every press
	/// lowers it by 2 to a floor of 20, which shifts the odds from plain plates toward bombs.
	/// </summary>
	public int rateValue=101;
	public int curBlueIndex=0;
	public Sprite[] sprites;
	public float[] timeOffs;
	public int spawnCountToCycle=5;
	public Image fillBar,timeBar;
	public bool timerType;
	public List<Vector2> spawnPoss;
	public int missedCounted;
	public int hitCounted;
	public Text textMissed,textHit,textRank,textToken,textGem;
	public float maxDifficulty=.2f;
	public float rewardTokenX;
	public int rewardGemsX;
	public Image imageCoin,imageGem;
	public Transform textGroup;
	public List<GameObject> textList;
	public int curTextCount;
	public int currentSpawnCount;
	public bool gemWon;
	public bool isPaused;
	public GameObject gemContainer,gemDisplayInGame;
	void Start () {
		// Builds the nine plate positions row by row, with index = y*3+x and each axis at -270, 0
		// or 270, so index 4 is the centre.
		for(int y=0;y<3;y++){
			for(int x=0;x<3;x++){
				spawnPoss.Add(new Vector2((x-1)*270,(y-1)*270));
			}
		}
		foreach(Transform tr in groupBlue){
			listBlue.Add(tr.gameObject);
		}
		foreach(Transform tr in textGroup){
			textList.Add(tr.gameObject);
		}
	}
	/// <summary>
	/// Resets a round on enable. Unity runs OnEnable before Start, so on the first enable listBlue
	/// holds only plates assigned in the inspector.
	/// </summary>
	void OnEnable(){
		for(int x=0;x<listBlue.Count;x++){
			listBlue[x].SetActive(false);
		}
		missedCounted=0;
		hitCounted=0;
		sEventManager.isShowResult=false;
		if(timerType){
			fillBar.fillAmount=1;
		}else{
			fillBar.fillAmount=0;
		}
		timeBar.fillAmount=1;
	}
	void Update(){
		if(isPaused) return;
		if(sEventManager.isShowResult) return;
		timer=timer+Time.deltaTime;
		if(timer>=timerMax){
			// Each wave shows 1 to 3 plates, since the int Random.Range excludes 4. It walks
			// listBlue as a ring starting at curBlueIndex.
			int spawnCount=Random.Range(1,4);
			for(int x=0;x<spawnCount;x++){
				SpawnOne(listBlue[curBlueIndex]);
				curBlueIndex++;
				if(curBlueIndex>=listBlue.Count){
					curBlueIndex=0;
				}
			}
			timer=0;
		}
		// Drains the round clock over 20 seconds of unpaused play, while the rank below is
		// recomputed every frame from the score bar.
		timeBar.fillAmount-=Time.deltaTime/20;
		//token number
		float num;
		if(timerType){
			num=fillBar.fillAmount*100;
		}else{
			num=fillBar.fillAmount*100;
		}
		// Rank thresholds apply to the fill percentage. For example, a fill of 0.8 gives 80, rank
		// B and half the rewarded coin amount; gems pay only at rank A.
		if(num<=50){
			textRank.text="D";
			rewardTokenX=0;
			rewardGemsX=0;
			imageCoin.color=new Color32(255,255,255,150);
			imageGem.color=new Color32(255,255,255,150);
		}else if(num<=70){
			textRank.text="C";
			rewardTokenX=.2f;
			rewardGemsX=0;
			imageCoin.color=new Color32(255,255,255,255);
			imageGem.color=new Color32(255,255,255,150);
		}else if(num<=90){
			textRank.text="B";
			rewardTokenX=.50f;
			rewardGemsX=0;
			imageGem.color=new Color32(255,255,255,150);
		}else{
			textRank.text="A";
			rewardTokenX=.70f;
			rewardGemsX=1;
			imageGem.color=new Color32(255,255,255,255);
		}
		// At round end, setting isShowResult stops this Update from the next frame on, and plates
		// still showing fade without counting misses.
		if(timeBar.fillAmount<=0){
			sEventManager.isShowResult=true;
			textMissed.text=missedCounted.ToString();
			textHit.text=hitCounted.ToString();
			// gemWon allows gems in one paying round until TerminateEvent clears it. It is set
			// only after GetResult, so the manager's own gemWon check still lets the first gem
			// through.
			if(gemWon){
				rewardGemsX=0;
			}
			float giftCoin=GetGiftCoin(rewardTokenX);
			textToken.text=GameUi.singletonInstance.ConvertStr(giftCoin.ToString("n0"));
			textGem.text=rewardGemsX.ToString();
			foreach(GameObject go in listBlue){
				if(go.activeInHierarchy){
					go.GetComponent<EventPlateScript>().FadeOutN(false);	
				}
			}
			sEventManager.GetResult(giftCoin,rewardGemsX);
			if(rewardGemsX>=1){
				gemWon=true;
			}
		}
		liftAlways();
	}
	/// <summary>
	/// The coin reward is the rewarded-ad coin amount scaled by the rank fraction, so 1000 at rank
	/// C yields 200.
	/// </summary>
	public float GetGiftCoin(float percentage){
		float tokenGot=UnityAdControl.singletonInstance.GetRewardedCoin();
		tokenGot=tokenGot*percentage;
		return tokenGot;
	}
	public void SpawnOne(GameObject go){
		currentSpawnCount++;
		// With timerMax 1 and spawnCountToCycle 5, the interval becomes 0.9 after five plates and
		// reaches the 0.2 floor after about forty.
		if(currentSpawnCount>=spawnCountToCycle){
			timerMax=timerMax-.1f;
			currentSpawnCount=0;
		}
		if(timerMax<=maxDifficulty){
			timerMax=maxDifficulty;
		}
		// If the next pooled plate is still showing, the first hidden plate is shown instead and
		// keeps its last position. When no plate is hidden, nothing spawns.
		if(go.activeInHierarchy){
			for(int x=0;x<listBlue.Count;x++){
				if(!listBlue[x].activeInHierarchy){
					listBlue[x].SetActive(true);
					break;
				}
			}
		}else{
			go.SetActive(true);
			// Only z is kept from the plate's current position; x and y come from the grid cell at
			// curBlueIndex. Plate i therefore lands on cell i, and the pool must not exceed the
			// nine cells.
			Vector3 rndPos=new Vector3(Random.Range(-250,251),Random.Range(-300,301),go.transform.localPosition.z);
			rndPos.x=spawnPoss[curBlueIndex].x;
			rndPos.y=spawnPoss[curBlueIndex].y;
			go.transform.localPosition=rndPos;
		}
	}
	public void liftAlways(){
	}
	/// <summary>
	/// Plain types add 0.05, 0.07 or 0.10 to the bar, count a hit and place the next pooled popup
	/// text at the plate. A bomb costs 0.25 plus Deduct's 0.1 and counts a miss. Every press, bomb
	/// or not, tightens rateValue.
	/// </summary>
	public void PlatePressed(EventPlateScript thisPlate){
		if(thisPlate.plateType!=EventPlateScript.PlateType.Bomb){
			PlayerAnimation.singletonInstance.Tap(true,WhoIsLifting.isPlayerTapping);	
			if(thisPlate.plateType==EventPlateScript.PlateType.Type0){
				fillBar.fillAmount+=.05f;
				SoundManager.singletonInstance.soundPlatePressed(0);
			}
			if(thisPlate.plateType==EventPlateScript.PlateType.Type1){
				fillBar.fillAmount+=.07f;
				SoundManager.singletonInstance.soundPlatePressed(1);
			}
			if(thisPlate.plateType==EventPlateScript.PlateType.Type2){
				fillBar.fillAmount+=.10f;
				SoundManager.singletonInstance.soundPlatePressed(2);
			}
			hitCounted++;
			textList[curTextCount].SetActive(true);
			textList[curTextCount].transform.position=thisPlate.transform.position;
			curTextCount++;
			if(curTextCount>=textList.Count){
				curTextCount=0;
			}
		}
		if(thisPlate.plateType==EventPlateScript.PlateType.Bomb){
			SoundManager.singletonInstance.soundPlatePressed(3);
			fillBar.fillAmount-=.25f;
			Deduct();
		}
		rateValue=rateValue-2;
		if(rateValue<=20){
			rateValue=20;
		}
	}
	/// <summary>
	/// Shared miss penalty, also called by plates that fade out without being tapped.
	/// </summary>
	public void Deduct(){
		fillBar.fillAmount-=.1f;
		missedCounted++;
	}
}
