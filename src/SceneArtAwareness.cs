/*
 * Switches the scene's art between normal background themes, picked by a saved index, and
 * challenge themes, picked by a challenge number. UpdateMyBackground maps bgIndex to a
 * BackgroundTypes value, and SetChallengeBackground maps its argument to a ChallengeBgTypes value
 * and asks chaBossController to show a boss. Both then go through every theme, enabling the chosen
 * one's objects or disabling the others', and set the hero-ground sprites. The themed setters,
 * SetIronForge through SetAtlas, are shared by both paths and write the sky, main and boss
 * renderers. bgIndex persists under the "bgdex" key, and UpdateMyBackground does nothing while
 * challengeIndex is non-zero.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SceneArtAwareness : MonoBehaviour {
	public challBossController chaBossController;
	public BackgroundTypes backgroundTypes;
	/// <summary>
	/// Ground renderers; every theme's hero-ground list is read by position in this list, so the
	/// selected theme's list needs at least as many entries or the indexer throws.
	/// </summary>
	public List < SpriteRenderer > heroGrounds;
	public SpriteRenderer mainBackground;
	public SpriteRenderer skyBackground;
	/// <summary>
	/// Pulse renderers, filled by index from a theme's pulse-item list; entry 0 is also moved to a
	/// theme-dependent local position.
	/// </summary>
	public List < SpriteRenderer > myPulseItem;
	public Sprite greenMainBG;
	public Sprite greenSkyBg;
	public List < Sprite > greenPulseItems;
	public List < Sprite > greenHeroGrounds;
	public GameObject activeOnGreen;
	public Sprite blueMainBG;
	public Sprite blueSkyBg;
	public List < Sprite > bluePulseItems;
	public List < Sprite > blueHeroGrounds;
	public GameObject activeOnBlue;
	public Sprite envir3MainBG;
	public Sprite envir3SkyBg;
	public List < Sprite > envir3PulseItems;
	public List < Sprite > envir3HeroGrounds;
	public GameObject activeOnenvir3;
	/// <summary>
	/// Index of the normal background, saved under "bgdex"; UpdateMyBackground maps 0 to 9 to
	/// themes, treating 7 as 8.
	/// </summary>
	public int bgIndex;
	public Text textPounds;
	public Text textSkill1;
	public Text textSkill2;
	public Text textSkill3;
	public Text textSkill4;
	public Text textRep;
	/// <summary>
	/// Black is used for the six HUD texts on the green theme only; every other mapped theme uses
	/// the white colour below.
	/// </summary>
	public Color32 textPoundsColorBlack;
	public Color32 textPoundsColorWhite;
	/// <summary>
	/// UpdateMyBackground returns at once unless this is 0.
	/// </summary>
	public int challengeIndex;
	public ChallengeBgTypes challengeBgTypes;

	public SpriteRenderer challengeBoss;
	public GameObject challengeBossGameObject;

	[Header("Iron Forge")]
	public GameObject ironActive;
	public Sprite ironSky;
	public Sprite ironMainBg;
	public Sprite ironBoss;
	public List < Sprite > ironHeroGrounds;


	[Header("Winter Tusk")]
	public GameObject winterActive;
	public Sprite winterSky;
	public Sprite winterMainBg;
	public Sprite winterBoss;
	public List < Sprite > winterHeroGrounds;

	[Header("Chaos")]
	public GameObject chaosActive;
	public Sprite chaosSky;
	public Sprite chaosMainBg;
	public Sprite chaosBoss;
	public List < Sprite > chaosHeroGrounds;

	[Header("Hades")]
	public GameObject hadesActive;
	public Sprite hadesSky;
	public Sprite hadesMainBg;
	public Sprite hadesBoss;
	public List < Sprite > hadesHeroGrounds;

	[Header("Zeus")]
	public GameObject zeusActive;
	public Sprite zeusSky;
	public Sprite zeusMainBg;
	public Sprite zeusBoss;
	public List < Sprite > zeusHeroGrounds;

	[Header("Ares")]
	public GameObject aresActive;
	public Sprite aresSky;
	public Sprite aresMainBg;
	public Sprite aresBoss;
	public List < Sprite > aresHeroGrounds;

	[Header("Atlas")]
	public GameObject atlasActive;
	public Sprite atlasSky;
	public Sprite atlasMainBg;
	public List < Sprite > atlasHeroGrounds;
    public Sprite atlasBoss;

    public GameObject activeOnIron;
    public GameObject activeOnWinter;
    public GameObject activeOnZeus;
    public GameObject activeOnAres;
    public GameObject activeOnAtlas;

    public GameObject bannerObject;
    public Text textBanner;
    public Image imageBanner;
	public List < Color32 > bannersColors;
    public List<string> bannersStrings;

    /// <summary>
    /// Exclusive upper bound for bgIndex; an index at or above it wraps to 0, so with the default
    /// of 1 only index 0 can be reached.
    /// </summary>
    public int bgIndexMax = 1;
    /// <summary>
    /// Set only after Start's own UpdateMyBackground call, so that first call can't change the
    /// banner.
    /// </summary>
    bool hasStarted;

    /// <summary>
    /// Restores the saved index, or 0 when none is saved, and applies it without a banner.
    /// </summary>
    void Start () {
		if (PlayerPrefs.HasKey ("bgdex")) {
			bgIndex = PlayerPrefs.GetInt ("bgdex");
		} else {
			bgIndex = 0;
		}
		UpdateMyBackground (false);
        hasStarted = true;
    }

	/// <summary>
	/// Key U steps to the next background with a banner, as NextBgPlz does; key P shows challenge
	/// background 1, the winter theme.
	/// </summary>
	void Update () {
		if (Input.GetKeyDown (KeyCode.U)) {
			bgIndex ++;
			UpdateMyBackground(true);
		}
		if (Input.GetKeyDown (KeyCode.P)) {
			SetChallengeBackground(1);
		}

	}

	public void NextBgPlz(){
		bgIndex ++;
		UpdateMyBackground (true);
	}

	/// <summary>
	/// Reapplies the current bgIndex without a banner; the index argument isn't read here.
	/// </summary>
	public void SetBackground(int index){
		print("go back to normal bg");
		UpdateMyBackground(false);
	}

	/// <summary>
	/// Enables the iron theme's two objects when assigned, sets the sky, main and boss sprites,
	/// then copies the pulse sprites; turning the other themes off is left to the caller.
	/// </summary>
	public void  SetIronForge(){
		if(activeOnIron != null){
			activeOnIron.SetActive (true);
		}
		print("ya iron forge");
		if(ironActive != null){
			ironActive.SetActive (true);
		}
		skyBackground.sprite = ironSky;
		mainBackground.sprite = ironMainBg;
		challengeBoss.sprite = ironBoss;
		// envir3PulseItems is indexed up to myPulseItem.Count - 1, so it must be at least that
		// long; a null entry clears the renderer's sprite.
		for (int i = 0; i < myPulseItem.Count; i++) {
			if(envir3PulseItems [i] != null){
				myPulseItem [i].sprite = envir3PulseItems [i];
			}else{
				myPulseItem [i].sprite = null;
			}
		}
	}

	/// <summary>
	/// Same steps as SetIronForge with the winter sprites and objects.
	/// </summary>
	public void  SetWinterTusk(){
		if(activeOnWinter != null){
			activeOnWinter.SetActive (true);
		}
		if(winterActive != null){
			winterActive.SetActive (true);
		}
		skyBackground.sprite = winterSky;
		mainBackground.sprite = winterMainBg;
		challengeBoss.sprite = winterBoss;
		for (int i = 0; i < myPulseItem.Count; i++) {
			if(envir3PulseItems [i] != null){
				myPulseItem [i].sprite = envir3PulseItems [i];
			}else{
				myPulseItem [i].sprite = null;
			}
		}
	}

	/// <summary>
	/// Chaos has a single toggled object, so only chaosActive is enabled here.
	/// </summary>
	public void  SetChaos(){
		if(chaosActive != null){
			chaosActive.SetActive (true);
		}
		skyBackground.sprite = chaosSky;
		mainBackground.sprite = chaosMainBg;
		challengeBoss.sprite = chaosBoss;
		for (int i = 0; i < myPulseItem.Count; i++) {
			if(envir3PulseItems [i] != null){
				myPulseItem [i].sprite = envir3PulseItems [i];
			}else{
				myPulseItem [i].sprite = null;
			}
		}
	}

	/// <summary>
	/// Same steps as SetChaos with the Hades sprites and its one object.
	/// </summary>
	public void SetHades(){
		if(hadesActive != null){
			hadesActive.SetActive (true);
		}
		skyBackground.sprite = hadesSky;
		mainBackground.sprite = hadesMainBg;
		challengeBoss.sprite = hadesBoss;
		for (int i = 0; i < myPulseItem.Count; i++) {
			if(envir3PulseItems [i] != null){
				myPulseItem [i].sprite = envir3PulseItems [i];
			}else{
				myPulseItem [i].sprite = null;
			}
		}
	}

	/// <summary>
	/// Sets bgIndex to 8, the value UpdateMyBackground maps to ares, then applies the Ares theme
	/// through SetAres.
	/// </summary>
	public void SetZeus(){
		bgIndex = 8;
		SetAres ();
	}

	public void SetAres(){
		if(activeOnAres != null){
			activeOnAres.SetActive (true);
		}
		if(aresActive != null){
			aresActive.SetActive (true);
		}
		skyBackground.sprite = aresSky;
		mainBackground.sprite = aresMainBg;
		challengeBoss.sprite = aresBoss;
		for (int i = 0; i < myPulseItem.Count; i++) {
			if(envir3PulseItems [i] != null){
				myPulseItem [i].sprite = envir3PulseItems [i];
			}else{
				myPulseItem [i].sprite = null;
			}
		}
	}

	/// <summary>
	/// Same steps as SetIronForge with the Atlas sprites and objects.
	/// </summary>
	public void SetAtlas(){
		if(activeOnAtlas != null){
			activeOnAtlas.SetActive (true);
		}
		if(atlasActive != null){
			atlasActive.SetActive (true);
		}
		skyBackground.sprite = atlasSky;
		mainBackground.sprite = atlasMainBg;
		challengeBoss.sprite = atlasBoss;
		for (int i = 0; i < myPulseItem.Count; i++) {
			if(envir3PulseItems [i] != null){
				myPulseItem [i].sprite = envir3PulseItems [i];
			}else{
				myPulseItem [i].sprite = null;
			}
		}
	}

	/// <summary>
	/// Picks a challenge theme from indexN, shows its boss through chaBossController, swaps sprites
	/// and objects, and sets the hero grounds. It doesn't check challengeIndex, save bgIndex, move
	/// the banner or change the text colours.
	/// </summary>
	public void SetChallengeBackground(int indexN){
		challengeBossGameObject.SetActive (false);
		// Mapping: 0 iron, 1 winter, 2 chaos, 3 hades, 4 and 5 ares, 6 atlas; any other value
		// keeps the previous challengeBgTypes but is still passed to ShowBoss.
		if(indexN == 0){
			challengeBgTypes = ChallengeBgTypes.ironForge;
		}
		if(indexN == 1){
			challengeBgTypes = ChallengeBgTypes.winterTusk;
		}
		if(indexN == 2){
			challengeBgTypes = ChallengeBgTypes.chaos;
		}
		if(indexN == 3){
			challengeBgTypes = ChallengeBgTypes.hades;
		}
		if(indexN == 4){
			 // 4 is rewritten to 5 before ShowBoss, so index 4 shows boss 5 as well as the Ares
			 // art.
			 indexN = 5;
		}
        if(indexN == 5){
            challengeBgTypes = ChallengeBgTypes.ares;
        }
        if(indexN == 6){
            challengeBgTypes = ChallengeBgTypes.atlas;
        }
        chaBossController.ShowBoss (indexN);

		// The normal themes' objects are turned off too; UpdateMyBackground turns them on again.
		if(activeOnGreen != null){
			activeOnGreen.SetActive (false);
		}
		if(activeOnBlue != null){
			activeOnBlue.SetActive (false);
		}
		if(activeOnenvir3 != null){
			activeOnenvir3.SetActive (false);
		}

		// Each block either applies the chosen theme through its setter or switches that theme's
		// objects off, checked once per theme in this fixed order.
		if(challengeBgTypes == ChallengeBgTypes.ironForge){
			SetIronForge ();
		}else{
			if (activeOnIron != null) {
                activeOnIron.SetActive (false);
			}
			if (ironActive != null) {
				ironActive.SetActive (false);
			}
		}
		if(challengeBgTypes == ChallengeBgTypes.winterTusk){
			SetWinterTusk ();
		}else{
			if (activeOnWinter != null) {
                activeOnWinter.SetActive (false);
			}
			if (winterActive != null) {
				winterActive.SetActive (false);
			}
		}
		if(challengeBgTypes == ChallengeBgTypes.chaos){
			SetChaos ();
		}else{
			if (chaosActive != null) {
				chaosActive.SetActive (false);
			}
		}
		if(challengeBgTypes == ChallengeBgTypes.hades){
			SetHades ();
		}else{
			if (hadesActive != null) {
				hadesActive.SetActive (false);
			}
		}
		if(challengeBgTypes == ChallengeBgTypes.zeus){
			SetZeus ();
		}else{
			if (activeOnZeus != null) {
                activeOnZeus.SetActive (false);
			}
			if (zeusActive != null) {
				zeusActive.SetActive (false);
			}
		}
		if(challengeBgTypes == ChallengeBgTypes.ares){
			SetAres ();
		}else{
			if (activeOnAres != null) {
                activeOnAres.SetActive (false);
			}
			if (aresActive != null) {
				aresActive.SetActive (false);
			}
		}
		if(challengeBgTypes == ChallengeBgTypes.atlas){
			SetAtlas ();
		}else{
			if (activeOnAtlas != null) {
                activeOnAtlas.SetActive (false);
			}
			if (atlasActive != null) {
				atlasActive.SetActive (false);
			}
		}

		// The selected challenge theme's hero-ground list is copied element by element, so it
		// needs at least heroGrounds.Count entries.
		for (int i = 0; i < heroGrounds.Count; i++) {
			if(challengeBgTypes == ChallengeBgTypes.ironForge){
				heroGrounds [i].sprite = ironHeroGrounds [i];
			}
			if(challengeBgTypes == ChallengeBgTypes.winterTusk){
				heroGrounds [i].sprite = winterHeroGrounds [i];
			}
			if(challengeBgTypes == ChallengeBgTypes.chaos){
				heroGrounds [i].sprite = chaosHeroGrounds [i];
			}
			if(challengeBgTypes == ChallengeBgTypes.hades){
				heroGrounds [i].sprite = hadesHeroGrounds [i];
			}
			if(challengeBgTypes == ChallengeBgTypes.zeus){
				heroGrounds [i].sprite = zeusHeroGrounds [i];
			}
			if(challengeBgTypes == ChallengeBgTypes.ares){
				heroGrounds [i].sprite = aresHeroGrounds [i];
			}
			if(challengeBgTypes == ChallengeBgTypes.atlas){
				heroGrounds [i].sprite = atlasHeroGrounds [i];
			}
		}
		// Pulse item 0 gets the same position UpdateMyBackground gives indices 3 and up.
		myPulseItem [0].transform.localPosition = new Vector3 (-27.3f, -589.8f, -15);
	}

	/// <summary>
	/// Applies bgIndex as a normal background, in order: gate on challengeIndex, wrap the index,
	/// optional banner, save, place pulse item 0, map the index to a type, set text colours, enable
	/// or disable each theme, then set the hero grounds.
	/// </summary>
	public void  UpdateMyBackground(bool haveBanner){
		if (challengeIndex != 0) {
			return;
		}

		// Example with bgIndexMax 10: NextBgPlz from 9 gives 10, which wraps to 0 here, before the
		// banner lists are read with it.
		if (bgIndex >= bgIndexMax) {
			bgIndex = 0;
		}
        // The banner changes only when asked, when the player level isn't 1 and after Start has
        // finished; bannersStrings and bannersColors must cover every index below bgIndexMax.
        if (haveBanner && PlayerStats.singletonInstance.level != 1 && hasStarted){
            if(bannersStrings[bgIndex]!= null){
                textBanner.text = bannersStrings[bgIndex];
            }
            imageBanner.color = bannersColors[bgIndex];
        }
		// The value saved is the one before the 7-to-8 step below, so a saved 7 is remapped again
		// on the next Start.
		PlayerPrefs.SetInt ("bgdex", bgIndex);
		// Indices 0 to 2 use the second position and 3 and above the first; the 7-to-8 step later
		// doesn't change which one applies.
		if (bgIndex >= 3) {
			myPulseItem [0].transform.localPosition = new Vector3 (-27.3f, -589.8f, -15);
		} else {
			myPulseItem [0].transform.localPosition = new Vector3 (-41.8f, -585.1f, -15);
		}

		challengeBossGameObject.SetActive (false);

		// An index with no case below, such as 10 when bgIndexMax is above 10, leaves
		// backgroundTypes at its previous value and so reapplies the last theme.
		if(bgIndex == 0){
			backgroundTypes = BackgroundTypes.bgGreen;
		}
		if(bgIndex == 1){
			backgroundTypes = BackgroundTypes.bgBlue;
		}
		if(bgIndex == 2){
			backgroundTypes = BackgroundTypes.bg3;
		}
		if(bgIndex == 3){
			backgroundTypes = BackgroundTypes.ironForge;
		}
		if(bgIndex == 4){
			backgroundTypes = BackgroundTypes.winterTusk;
		}
		if(bgIndex == 5){
			backgroundTypes = BackgroundTypes.chaos;
		}
		if(bgIndex == 6){
			backgroundTypes = BackgroundTypes.hades;
		}
		if(bgIndex == 7){
			// 7 is treated as 8, the ares theme.
			bgIndex = 8;
		}
		if(bgIndex == 8 ){
			backgroundTypes = BackgroundTypes.ares;
		}
		if(bgIndex == 9){
			backgroundTypes = BackgroundTypes.atlas;
		}

		// Every listed theme gets white HUD text; bgGreen is the only mapped theme left out, so it
		// gets black.
		if (backgroundTypes == BackgroundTypes.bg3 || 
			backgroundTypes == BackgroundTypes.ironForge || 
			backgroundTypes == BackgroundTypes.winterTusk || 
			backgroundTypes == BackgroundTypes.chaos ||
			backgroundTypes == BackgroundTypes.hades || 
			backgroundTypes == BackgroundTypes.zeus ||
			backgroundTypes == BackgroundTypes.ares ||
			backgroundTypes == BackgroundTypes.atlas ||
			backgroundTypes == BackgroundTypes.bgBlue) {
			textPounds.color = textPoundsColorWhite;
			textSkill1.color = textPoundsColorWhite;
			textSkill2.color = textPoundsColorWhite;
			textSkill3.color = textPoundsColorWhite;
			textSkill4.color = textPoundsColorWhite;
			textRep.color = textPoundsColorWhite;
		} else {
			textPounds.color = textPoundsColorBlack;
			textSkill1.color = textPoundsColorBlack;
			textSkill2.color = textPoundsColorBlack;
			textSkill3.color = textPoundsColorBlack;
			textSkill4.color = textPoundsColorBlack;
			textRep.color = textPoundsColorBlack;
		}

		// Worked case: with bgIndexMax 8, index 7 became 8 above, so bgIndex resets to 0 here
		// while backgroundTypes stays ares for the rest of this call.
		if (bgIndex >= bgIndexMax) {
			bgIndex = 0;
		}

		// For the green, blue and bg3 themes: when selected, enable the theme's object, set the
		// sky and main sprites and copy its own pulse list, where a null entry clears the
		// renderer; otherwise disable the object.
		if (backgroundTypes == BackgroundTypes.bgGreen) {
            if(activeOnGreen != null){
                activeOnGreen.SetActive(true);
            }
            skyBackground.sprite = greenSkyBg;
			mainBackground.sprite = greenMainBG;
			for (int i = 0; i < myPulseItem.Count; i++) {
				if(greenPulseItems [i] != null){
					myPulseItem [i].sprite = greenPulseItems [i];
				}else{
					myPulseItem [i].sprite = null;
				}
			}
		} else {
            if(activeOnGreen != null){
                activeOnGreen.SetActive(false);
			}
		}

		if (backgroundTypes == BackgroundTypes.bgBlue) {

            if(activeOnBlue != null){
                activeOnBlue.SetActive(true);
            }
            skyBackground.sprite = blueSkyBg;
			mainBackground.sprite = blueMainBG;
			for (int i = 0; i < myPulseItem.Count; i++) {
				if(bluePulseItems [i] != null){
					myPulseItem [i].sprite = bluePulseItems [i];
				}else{
					myPulseItem [i].sprite = null;
				}
			}
		} else {
			if(activeOnBlue != null){
				activeOnBlue.SetActive(false);
			}
		}

		if (backgroundTypes == BackgroundTypes.bg3) {
            if(activeOnenvir3 != null){
                activeOnenvir3.SetActive(true);
            }
            print("3");
            skyBackground.sprite = envir3SkyBg;
			mainBackground.sprite = envir3MainBG;
			for (int i = 0; i < myPulseItem.Count; i++) {
				if(envir3PulseItems [i] != null){
					myPulseItem [i].sprite = envir3PulseItems [i];
				}else{
					myPulseItem [i].sprite = null;
				}
			}
		} else {
			if(activeOnenvir3 != null){
				activeOnenvir3.SetActive(false);
			}
		}
		// The remaining themes go through the setters shared with SetChallengeBackground, which
		// also set challengeBoss's sprite even though its object was hidden above.
		if(backgroundTypes == BackgroundTypes.ironForge){
			SetIronForge ();
		}else{
			if (activeOnIron != null) {
				activeOnIron.SetActive (false);
			}
			if (ironActive != null) {
				ironActive.SetActive (false);
			}
		}
		if(backgroundTypes == BackgroundTypes.winterTusk){
			SetWinterTusk ();
		}else{
			if (activeOnWinter != null) {
				activeOnWinter.SetActive (false);
			}
			if (winterActive != null) {
				winterActive.SetActive (false);
			}
		}
		if(backgroundTypes == BackgroundTypes.chaos){
			SetChaos ();
		}else{
			if (chaosActive != null) {
				chaosActive.SetActive (false);
			}
		}
		if(backgroundTypes == BackgroundTypes.hades){
			SetHades ();
		}else{
			if (hadesActive != null) {
				hadesActive.SetActive (false);
			}
		}

		if(backgroundTypes == BackgroundTypes.zeus){
			SetZeus ();
		}else{
			if (activeOnZeus != null) {
				activeOnZeus.SetActive (false);
			}
			if (zeusActive != null) {
				zeusActive.SetActive (false);
			}
		}

		if(backgroundTypes == BackgroundTypes.ares){
			SetAres ();
		}else{
			if (activeOnAres != null) {
				activeOnAres.SetActive (false);
			}
			if (aresActive != null) {
				aresActive.SetActive (false);
			}
		}

		if(backgroundTypes == BackgroundTypes.atlas){
			if (activeOnAtlas != null) {
				activeOnAtlas.SetActive (true);
			}
			SetAtlas ();
		}else{
			if (activeOnAtlas != null) {
				activeOnAtlas.SetActive (false);
			}
			if (atlasActive != null) {
				atlasActive.SetActive (false);
			}
		}
		// Only the selected theme's list is read, so only that list must have at least
		// heroGrounds.Count entries.
		for (int i = 0; i < heroGrounds.Count; i++) {
			if(backgroundTypes == BackgroundTypes.bgGreen){
				heroGrounds [i].sprite = greenHeroGrounds [i];
			}

			if(backgroundTypes == BackgroundTypes.bgBlue){
				heroGrounds [i].sprite = blueHeroGrounds [i];
			}

			if(backgroundTypes == BackgroundTypes.bg3){
				heroGrounds [i].sprite = envir3HeroGrounds [i];
			}
			if(backgroundTypes == BackgroundTypes.ironForge){
				heroGrounds [i].sprite = ironHeroGrounds [i];
			}
			if(backgroundTypes == BackgroundTypes.winterTusk){
				heroGrounds [i].sprite = winterHeroGrounds [i];
			}
			if(backgroundTypes == BackgroundTypes.chaos){
				heroGrounds [i].sprite = chaosHeroGrounds [i];
			}
			if(backgroundTypes == BackgroundTypes.hades){
				heroGrounds [i].sprite = hadesHeroGrounds [i];
			}
			if(backgroundTypes == BackgroundTypes.zeus){
				heroGrounds [i].sprite = zeusHeroGrounds [i];
			}
			if(backgroundTypes == BackgroundTypes.ares){
				heroGrounds [i].sprite = aresHeroGrounds [i];
			}
			if(backgroundTypes == BackgroundTypes.atlas){
				heroGrounds [i].sprite = atlasHeroGrounds [i];
			}

		}
	}
}
