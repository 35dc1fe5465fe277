/*
 * Adjusts the UI layout once in Awake from the screen's height-to-width ratio, shifting and
 * resizing many scene objects by fixed amounts per ratio band and storing the detected band in the
 * static deviceIs. Ratios up to 1.40 count as ipad, above 1.40 to 1.51 as halfIpad, and 1.6 to
 * 1.65 as tenX16. Two more bands only move the character name or rescale the sky and lights.
 * Ratios between 1.51 and 1.6, or above 1.8, change nothing.
 */
using UnityEngine;

public class ResolutionChanger : MonoBehaviour 
{
    public float v;
    public GameObject[] moveTheseDown, moveTheseUp;
    public GameObject settingBackButton;
    public GameObject gemStore;
    public GameObject h1, h2, h3, h4;
    public GameObject hText1;

    /// <summary>
    /// Static, so all instances share it, and it keeps its previous or default value when none of
    /// the three device bands match.
    /// </summary>
    public static DeviceTypeIs deviceIs;

    public GameObject[] bossHints;
    public GameObject hitHint;
    public GameObject sky;

    public GameObject[] allLights;
    public GameObject fightBossIntroBox;
    public GameObject gemTeachInsideBox;
    public GameObject newSkillsCanBox;
    public GameObject equipIntroBox;
    public Transform buyButton, playButton;
    public UnityEngine.UI.GridLayoutGroup coinGemPanel;
    public Transform canvasSetting;

    public Transform allChars, allCos, textCharName;
    public RectTransform gemScrollRect;
    public Transform settingGameObjects, couponObject;
    
    void Awake () 
	{
        // A 1080x1920 portrait screen gives 1920/1080 ≈ 1.78; the float cast keeps integer
        // division from truncating it to 1.
        v = (float)Screen.height / Screen.width;
        
        // 1.78 lands here and only raises the character name by 35.
        if (v > 1.65f && v <= 1.8f) {
            textCharName.localPosition += new Vector3(0, 35, 0);
        }
        // An 800x1280 screen gives exactly 1.6 and lands here; it misses the sky band below, which
        // needs more than 1.6.
        if (v >= 1.6f && v <= 1.65f) {
			
			deviceIs=DeviceTypeIs.tenX16;
            // These offsets are added to current positions, so they assume the scene's authored
            // layout.
            foreach (GameObject gameO in moveTheseDown) {
                gameO.transform.position -= new Vector3(0, 40, 0);
            }
            foreach (GameObject gameO2 in moveTheseUp) {
                gameO2.transform.position += new Vector3(0, 90, 0);
            }
            // The back button's y is set outright to 440, unlike the additive moves around it.
            settingBackButton.transform.localPosition = new Vector3(settingBackButton.transform.localPosition.x,440,settingBackButton.transform.localPosition.z);            
            h1.transform.position +=new Vector3(20,0,0);
            h3.transform.position +=new Vector3(20,0,0);
            h2.transform.position +=new Vector3(-15,0,0);
            h4.transform.position +=new Vector3(-15,0,0);
            hitHint.transform.localPosition =new Vector3(hitHint.transform.localPosition.x, -43, hitHint.transform.localPosition.z); 
            // A negative top padding pulls the grid's children upward.
            coinGemPanel.padding.top=-150;
            buyButton.localPosition += new Vector3(0,100,0);
            playButton.localPosition += new Vector3(0,100,0);
            canvasSetting.localPosition += new Vector3(0,100,0);
            allChars.localPosition +=new Vector3(0,15,0);
            allCos.localPosition +=new Vector3(0,2,0);
            textCharName.localPosition += new Vector3(0,35,0);
            // The coupon is placed at a fixed local position rather than offset.
            couponObject.localPosition=new Vector3(0,-300,0);

        }

        // A 640x960 screen gives 1.5 and lands in this band.
        if (v <= 1.51f && v > 1.4f) {
		     
            deviceIs=DeviceTypeIs.halfIpad;
            foreach (GameObject gameO in moveTheseDown) {
                gameO.transform.position -= new Vector3(0, 70, 0);
            }
            foreach (GameObject gameO2 in moveTheseUp) {
                gameO2.transform.position += new Vector3(0, 120, 0);
            }
            settingBackButton.transform.localPosition = new Vector3(settingBackButton.transform.localPosition.x,440,settingBackButton.transform.localPosition.z);            
            h1.transform.position +=new Vector3(45,0,0);
            h3.transform.position +=new Vector3(45,0,0);
            h2.transform.position +=new Vector3(-35,0,0);
            h4.transform.position +=new Vector3(-35,0,0);
            foreach (GameObject gameO3 in bossHints) {
                // Boss hints get a fixed local y of 33 here and -18 in the ipad band.
                gameO3.transform.localPosition =new Vector3(gameO3.transform.localPosition.x, 33,gameO3.transform.localPosition.z);
            }
            hitHint.transform.localPosition =new Vector3(hitHint.transform.localPosition.x, -70, hitHint.transform.localPosition.z); 

            coinGemPanel.padding.top=-210;
            buyButton.localPosition += new Vector3(0,140,0);
            playButton.localPosition += new Vector3(0,140,0);
            canvasSetting.localPosition += new Vector3(0,140,0);
            allChars.localPosition +=new Vector3(0,23,0);
            allCos.localPosition +=new Vector3(0,4,0);
            textCharName.localPosition += new Vector3(0,23,0);
            print("half ipad");
            // settingGameObjects is repositioned only in this band.
            settingGameObjects.transform.localPosition=new Vector3(0,-50,0);
            couponObject.localPosition=new Vector3(0,-277,0);
        }

		// A 1536x2048 screen gives about 1.33 and lands here, the only band that moves the intro
		// boxes and resizes the gem scroll area.
		if (v <= 1.40f) {
			deviceIs=DeviceTypeIs.ipad;
            fightBossIntroBox.transform.localPosition=new Vector3(fightBossIntroBox.transform.localPosition.x,171,fightBossIntroBox.transform.localPosition.z);
            gemTeachInsideBox.transform.localPosition=new Vector3(gemTeachInsideBox.transform.localPosition.x,184,gemTeachInsideBox.transform.localPosition.z);
            newSkillsCanBox.transform.localPosition=new Vector3(newSkillsCanBox.transform.localPosition.x,-52,newSkillsCanBox.transform.localPosition.z);
            equipIntroBox.transform.localPosition=new Vector3(equipIntroBox.transform.localPosition.x,-52,equipIntroBox.transform.localPosition.z);
            foreach (GameObject gameO in moveTheseDown) {
                gameO.transform.position -= new Vector3(0, 130, 0);
            }
            foreach (GameObject gameO2 in moveTheseUp) {
                gameO2.transform.position += new Vector3(0, 220, 0);
            }
            settingBackButton.transform.localPosition = new Vector3(settingBackButton.transform.localPosition.x,360,settingBackButton.transform.localPosition.z);
            gemStore.transform.localPosition=new Vector3(gemStore.transform.localPosition.x, -60, gemStore.transform.localPosition.z);
            // Only the scroll rect's height changes, to 840.
            gemScrollRect.sizeDelta=new Vector2(gemScrollRect.sizeDelta.x,840); 
            
            h1.transform.position +=new Vector3(68,0,0);
            h2.transform.position +=new Vector3(-68,0,0);
            h3.transform.position +=new Vector3(68,0,0);
            h4.transform.position +=new Vector3(-68,0,0);
            foreach (GameObject gameO3 in bossHints) {
                gameO3.transform.localPosition =new Vector3(gameO3.transform.localPosition.x,-18,gameO3.transform.localPosition.z);
            }
            hitHint.transform.localPosition =new Vector3(hitHint.transform.localPosition.x, -133, hitHint.transform.localPosition.z); 

            
            // The sky and lights get the same scale and height here as in the last band.
            sky.transform.localScale = new Vector3(10.5f, 10.5f, 10.5f);
			
			foreach (GameObject item in allLights) {
				item.transform.localPosition=new Vector3(item.transform.localPosition.x,-21.6f,item.transform.localPosition.z);
				item.transform.localScale=new Vector3(4.4f,4.4f,4.4f);
			}
            coinGemPanel.padding.top=-230;
            buyButton.localPosition += new Vector3(0,150,0);
            playButton.localPosition += new Vector3(0,150,0);
            canvasSetting.localPosition += new Vector3(0,150,0);
            allChars.localPosition +=new Vector3(0,25,0);
            allCos.localPosition +=new Vector3(0,4,0);
            couponObject.localPosition=new Vector3(0,-171,0);
		}

        // This band overlaps the others: 1.62 also runs the tenX16 block, and 1.7 also gets the
        // character-name shift, so both sets of changes apply.
        if (v <= 1.75f && v > 1.6f) {
            sky.transform.localScale = new Vector3(10.5f, 10.5f, 10.5f);

            foreach (GameObject item in allLights) {
                item.transform.localPosition = new Vector3(item.transform.localPosition.x, -21.6f, item.transform.localPosition.z);
                item.transform.localScale = new Vector3(4.4f, 4.4f, 4.4f);
            }
        }
	}
	
	void Update () 
	{
		
	}
}
