/*
 * On each enable a plate rolls its type against the controller's rateValue, then takes its sprite
 * and lifetime from the controller's arrays. It grows to full size, and after that lifetime the
 * controller is charged a miss. A tap reports to EventGameController and shrinks the plate back
 * into the pool. Bombs play their Animator and do not spin.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// A single pooled plate that grows, waits timeOff, then fades out, which counts as a miss unless
/// it is a bomb or was hit.
/// </summary>
public class EventPlateScript : MonoBehaviour {
	public EventGameController eventGameController;
	public EventPlateScript myScript;
	public Vector3 startSize;
	public Vector3 endSize;
	public float mover;
	public float spawnSpeed=2;
	private float rotateSpeed=50;
	public float timeOff;
	public enum PlateType{
		Type0,
		Type1,
		Type2,
		Bomb
	}
	public PlateType plateType;
	public Image myImage;
	private Vector3 startRot;
	public Animator myAnim;
	public bool isHit;
	public void ButtonHit(){
		if(isHit) return;
		isHit=true;
		// isHit is set before the result check, so a tap during the result screen still freezes
		// the plate without scoring it.
		if(eventGameController.sEventManager.isShowResult) return;
		eventGameController.PlatePressed(myScript);
		StartCoroutine(HitAnimation());
	}
	IEnumerator HitAnimation(){
		float progress=0;
		Vector3 startScale=transform.localScale;
		Vector3 endScale=Vector3.zero;
		// Scale steps from 0.0 to 1.0 in tenths, about 0.01 s apart, and then the plate returns to
		// the pool.
		while(progress<1.1f){		
			transform.localScale=Vector3.Lerp(startScale,endScale,progress);
			yield return new WaitForSeconds(.01f);
			progress=progress+.1f;
		}
		gameObject.SetActive(false);
	}
	public void FadeOutN(bool deductPoints){
		StartCoroutine(FadeOut(deductPoints));
	}
	IEnumerator FadeOut(bool deductPoints){
		float progress=0;
		Color startColor=myImage.color;
		Color endColor=new Color(myImage.color.r,myImage.color.g,myImage.color.b,0);
		while(progress<1.1f){		
			myImage.color=Color.Lerp(startColor,endColor,progress);
			yield return new WaitForSeconds(.01f);
			progress=progress+.1f;
		}
		// Bombs and tapped plates fade without penalty, and deductPoints is false when the round
		// ends.
		if(plateType!=PlateType.Bomb && deductPoints && !isHit){
			eventGameController.Deduct();
		}
		gameObject.SetActive(false);
	}
	void Start () {
		myAnim=GetComponent<Animator>();
		startRot=transform.localEulerAngles;
	}
	void OnEnable(){
		myImage.color=new Color(myImage.color.r,myImage.color.g,myImage.color.b,1);
		isHit=false;
		mover=0;
		// With rateValue 101 the roll is 1..100: 5% bomb, 10% Type2, 29% Type1 and 56% Type0. At
		// the floor of 20 the roll is 1..19, and Type0 can no longer appear.
		int rateNum=Random.Range(1,eventGameController.rateValue);
		int val=0;
		if(rateNum<=5){
			val=3;
			plateType=PlateType.Bomb;
		}
		if(rateNum<=15 && rateNum>5){
			val=2;
			plateType=PlateType.Type2;
		}
		if(rateNum<=44 && rateNum>15){
			val=1;
			plateType=PlateType.Type1;
		}
		if(rateNum>44){
			val=0;
			plateType=PlateType.Type0;
		}
		// val indexes both controller arrays, so sprites and timeOffs each need four entries, with
		// the bomb entry last.
		myImage.sprite=eventGameController.sprites[val];
		timeOff=eventGameController.timeOffs[val];
		startSize=new Vector3(0,0,0);
		transform.localScale=startSize;
		if(plateType==PlateType.Bomb){
			myAnim.enabled=true;
		}else{
			myAnim.enabled=false;
		}
	}
	IEnumerator TurnOff(){
		yield return new WaitForSeconds(timeOff);
		if(!eventGameController.sEventManager.isShowResult){
			StartCoroutine(FadeOut(true));
		}
	}
	void Update(){
		if(isHit) return;
		// Grows from zero to endSize over 1/spawnSpeed seconds, which is 0.5 s at 2. Once full,
		// TurnOff waits timeOff and then fades with a miss unless results are showing.
		transform.localScale=Vector3.Lerp(startSize,endSize,mover);
		mover=mover+Time.deltaTime*spawnSpeed;
		if(mover>=1){
			StartCoroutine(TurnOff());
		}
		if(plateType != PlateType.Bomb){
			transform.localEulerAngles=transform.localEulerAngles+(new Vector3(0,0,1)*rotateSpeed*Time.deltaTime);	
		}
	}
}
