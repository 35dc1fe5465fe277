// Builds the game's main scene in code, as the Unity editor's scene held it: the objects and the
// scripts each carries, then the inspector's wiring. A field left empty gets the scene's script of
// that type where there is one, else a new child object carrying it (a script of the game's own
// made so becomes the scene's one of its kind); a GameObject field gets a new child. The tables
// hold what the inspector set that no such rule can guess; a key is "Script.field", or
// "Script@object.field" for one object's script.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class GameScene
{
    /// The scene's objects by path, and the scripts each carries, in the order they wake.
    static readonly string[][] Objects =
    {
        new[] { "Main Camera", "Camera" },
        // GameController wakes first: the others' Awake reach it, and its own Awake loads the worn character.
        new[] { "GameController", "GameController" },
        new[] { "LibraryInfo", "LibraryInfo" },
        // The HUD, which a challenge hides, and apart from it the script that fills it (its refresh
        // loop would end with the hiding).
        new[] { "GameUi" },
        new[] { "GameUiManager", "GameUi" },
        new[] { "GemStoreManager", "GemStoreManager" },
        new[] { "SaveData", "SaveData", "QuestManager", "QuestGUI", "SpeechManager" },
        new[] { "PlayerStats", "PlayerStats" },
        new[] { "PlayerGameStatus", "PlayerGameStatus" },
        new[] { "PlayerAnimation", "PlayerAnimation", "Animator" },
        new[] { "TouchInput", "TouchInput" },
        new[] { "MainMenu", "MainMenu" },
        new[] { "RewardNotification", "RewardNotification" },
        new[] { "SoundManager", "SoundManager" },
        new[] { "MarketScript", "MarketScript" },
        // The shop lists fill in their Start, which comes before the managers' that read them.
        new[] { "scrollItem", "ScrollArea" },
        new[] { "scrollChar", "ScrollArea" },
        new[] { "scrollEquip", "ScrollArea" },
        new[] { "scrollHeroes", "ScrollArea" },
        new[] { "scrollCos", "ScrollArea" },
        // The timed gift, and what else opens it: the daily boxes (in their window) and the coupon box.
        new[] { "GiftManager", "GiftManager" },
        new[] { "GiftManager/gift", "Gift" },
        new[] { "dailyReward", "DailyRewardManager" },
        new[] { "dailyReward/window/day1", "DailyRewardInfo", "Image" },
        new[] { "dailyReward/window/day2", "DailyRewardInfo", "Image" },
        new[] { "dailyReward/window/day3", "DailyRewardInfo", "Image" },
        new[] { "coupon", "CouponController" },
        new[] { "coupon/box/field", "InputField", "OnValueChangeCoupon" },
        // The quests' trophies and the Google sign-in button.
        new[] { "questScrollArea", "questScrollArea" },
        new[] { "googleSign", "GoogleServiceSignButtonUI" },
        new[] { "HeroesManager", "HeroesManager" },
        new[] { "SkillManager", "SkillManager" },
        new[] { "PowerUpSystem", "PowerUpSystem" },
        // Ends the boosts that pickups give; it outlives the pickup, which hides when opened.
        new[] { "BarManager", "BarManager" },
        new[] { "PlayerEffects", "PlayerEffects" },
        new[] { "AccessoryManager", "AccessoryManager" },
        // The character carousel, whose models are its characterSet's grandchildren, and the button
        // that opens it; the level badge; the character and weight pickers (of the picker scene) and
        // their store; the level strip.
        new[] { "CharacterSelection", "CharacterSelectionManager" },
        new[] { "characterButton", "CharacterSelButton" },
        new[] { "LevelScrollMenu", "LevelScrollMenu" },
        new[] { "SaveInfo", "SaveInfo" },
        new[] { "picker", "CharacterScrollScript", "Inputs" },
        new[] { "weightPicker", "CharacterScrollScript", "Inputs" },
        new[] { "LevelScroll", "LevelScroll" },
        new[] { "ChallengeManager", "ChallengeManager" },
        // The challenge tree's stages, among the buttons a level hides and its result shows again.
        new[] { "ChallengeManager/allButtons/stage1", "Button", "Image", "ChallengeLevelInfo" },
        new[] { "ChallengeManager/allButtons/stage2", "Button", "Image", "ChallengeLevelInfo" },
        new[] { "ChallengeManager/allButtons/stage3", "Button", "Image", "ChallengeLevelInfo" },
        // A stage's own rep count and time bar, shown while it runs.
        new[] { "ChallengeManager/levelUI/textRep", "Text" },
        new[] { "ChallengeManager/levelUI/levelFillBar", "Image" },
        new[] { "challBossController", "challBossController" },
        new[] { "SurpriseEventManager", "SurpriseEventManager" },
        // The bonus round's lobby, hidden during a round: "ENTER" once the cooldown is over, else
        // the time left.
        new[] { "SurpriseEventManager/displayEvent/event1/textTimeToEvent", "Text" },
        new[] { "SurpriseEventManager/displayEvent/event2/textTimeToEvent2", "Text" },
        // The round's result window: hits, misses, and the coins and gem won.
        new[] { "SurpriseEventManager/eventResultWindow/textHit", "Text" },
        new[] { "SurpriseEventManager/eventResultWindow/textMissed", "Text" },
        new[] { "SurpriseEventManager/eventResultWindow/textToken", "Text" },
        new[] { "SurpriseEventManager/eventResultWindow/textGem", "Text" },
        new[] { "EventGameController", "EventGameController" },
        new[] { "tutorial", "tutorial" },
        new[] { "MileStone", "MileStoneMananger" },
        new[] { "UnityAdControl", "UnityAdControl", "AdMobBannerInterstitial", "AdMobBanner" },
        // The share buttons with their one-time rewards, the shop's social section, the networks'
        // panels, and the Facebook friends' leaderboard.
        new[] { "MySocialInfo", "MySocialInfo" },
        new[] { "MySocialInfo/fbReward/textFbReward", "Text" },
        new[] { "MySocialInfo/twitReward/textTwitReward", "Text" },
        new[] { "MySocialInfo/instaReward/textInstaReward", "Text" },
        new[] { "SocialMediaController", "SocialMediaController" },
        new[] { "socialPanels", "FacebookUI", "twitterUI", "InstaUI" },
        new[] { "FBbGameManager", "FBbGameManager" },
        new[] { "PlayGameServices", "PlayGameServicesUI" },
        new[] { "googlePrompt", "googlePrompt" },
        new[] { "RestoreWarning", "RestoreWarning" },
        new[] { "RestoreWarning/restoreBox/restoreText", "Text" },
        new[] { "RestoreWarning/restoreBox/confirmationBox" },
        new[] { "PromptManager", "PromptManager" },
        new[] { "cloudSave", "RestorePrompt" },
        new[] { "cloudLoad", "RestorePrompt" },
        // The settings menu the back key opens: the sound toggle and the links to the game's pages.
        new[] { "menuSetting", "PopUpMenu" },
        new[] { "menuSetting/buttonSound", "sound", "Image", "Button" },
        new[] { "menuSetting/linkRate", "GoToLink", "Button", "Image" },
        new[] { "menuSetting/linkFacebook", "GoToLink" },
        new[] { "menuSetting/linkTwitter", "GoToLink" },
        new[] { "menuSetting/linkInsta", "GoToLink" },
        // The item menu the tutorials open, the belt offer, the boss reminder.
        new[] { "itemMenu", "PopUpMenu" },
        new[] { "GameController/beltIntro" },
        new[] { "GameController/beltIntro/beltIntroText", "Text" },
        // The grow at levels 21 and 51: it holds play and shows the grown character on its blue
        // scene, and leaves by itself or when tapped.
        new[] { "GameController/animationGrowObject", "PauseWhileActive", "newPop", "GrowAnimationScriptChar", "Button" },
        new[] { "GameController/characterGrowScene" },
        new[] { "RemindScript", "RemindScript" },
        // The gem store's rows, opened by the gem tutorial: the earn-while-away upgrade.
        new[] { "GemStoreManager/storePanel" },
        new[] { "GemStoreManager/storePanel/earnWhileAway", "GemInfo", "LayoutElement" },
        // The store's other rows (the hero rows one per hero), the gem packs the billing service
        // sells, coins for gems, and the box shown when gems are short.
        new[] { "GemStoreManager/storePanel", "GemStoreScriptNew" },
        new[] { "GemStoreManager/storePanel/crit", "GemInfo", "LayoutElement" },
        new[] { "GemStoreManager/storePanel/refreshSkills", "GemInfo", "LayoutElement" },
        new[] { "GemStoreManager/storePanel/heroCap", "GemInfo", "LayoutElement" },
        new[] { "GemStoreManager/storePanel/heroSpeed0", "GemInfo", "LayoutElement" },
        new[] { "GemStoreManager/storePanel/heroSpeed1", "GemInfo", "LayoutElement" },
        new[] { "GemStoreManager/storePanel/heroSpeed2", "GemInfo", "LayoutElement" },
        new[] { "GemStoreManager/storePanel/heroSpeed3", "GemInfo", "LayoutElement" },
        new[] { "GemStoreManager/storePanel/heroSkill0", "GemInfo", "LayoutElement" },
        new[] { "GemStoreManager/storePanel/heroSkill1", "GemInfo", "LayoutElement" },
        new[] { "GemStoreManager/storePanel/heroSkill2", "GemInfo", "LayoutElement" },
        new[] { "GemStoreManager/storePanel/heroSkill3", "GemInfo", "LayoutElement" },
        new[] { "GemStoreManager/storePanel/combineBelts", "GemInfo", "LayoutElement" },
        new[] { "GemStoreManager/storePanel/combineGloves", "GemInfo", "LayoutElement" },
        new[] { "GemStoreManager/storePanel/combineShakes", "GemInfo", "LayoutElement" },
        new[] { "GemStoreManager/storePanel/combineCape", "GemInfo", "LayoutElement" },
        new[] { "GemStoreManager/storePanel/gemPack0", "GemInfo", "LayoutElement" },
        new[] { "GemStoreManager/storePanel/gemPack1", "GemInfo", "LayoutElement" },
        new[] { "GemStoreManager/storePanel/gemPack2", "GemInfo", "LayoutElement" },
        new[] { "GemStoreManager/storePanel/buyGem", "BuyGemWithMoney" },
        new[] { "GameController/NotEnoughGemBox/notEnoughGemsText", "Text" },
        new[] { "inAppUi", "inAppUi" },
        // The vending machine's button, which no script names.
        new[] { "buttonVend", "Button" },
        // The lifter's rig: each bicep is its forearm's grandparent.
        new[] { "Lifter", "characterBodyParts", "AddAccessory", "Animator" },
        new[] { "Lifter/bicepLeft/elbowLeft/forearmLeft" },
        new[] { "Lifter/bicepRight/elbowRight/forearmRight" },
    };

    /// Objects hidden when the scene starts: a path, a script's kind, or "Script.field".
    static readonly HashSet<string> Inactive = new HashSet<string>
    {
        "GiftManager/gift", "GiftManager.characterGiftList", "GiftManager.vendCharGroup", "dailyReward/window", "coupon/box",
        "questScrollArea.cupImage",
        "EventGameController", "challBossController", "CharacterSelectionManager", "VendingController", "MileStone",
        "PlayerGameStatus.coinBagContainer", "PlayerGameStatus.gemContainer", "PlayerGameStatus.uICoinTextContainer",
        "RestoreWarning/restoreBox", "RestoreWarning/restoreBox/confirmationBox", "PromptManager",
        "challBossController.characters", "ChallengeManager.ResultPage", "ChallengeManager.GameObjectivePage", "ChallengeLevelInfo.textCleared",
        "ChallengeManager/levelUI",
        "SurpriseEventManager/eventResultWindow", "EventGameController.groupBlue", "EventGameController.textGroup",
        "menuSetting",
        "GameController/beltIntro", "GameController.skillIntro", "GameController.skillIntroUpgrade", "GameController.rewardCoinButton",
        "GameController/animationGrowObject", "GameController/characterGrowScene", "GameController.growCharsTransform", "PlayerGameStatus.gemTutorial", "tutorial.blocker", "tutorial.blockerLeft",
        "PopUpMenu.DpcSpeech", "PopUpMenu.DpsSpeech", "RemindScript.bossIntro", "RemindScript.spendIntro", "MileStoneMananger.unlockObject",
        "CharacterSelection", "picker", "weightPicker", "LevelScroll", "MainMenu.allCharactersParent",
        "GemStoreManager/storePanel",
        "GameController/NotEnoughGemBox", "PlayerGameStatus.pickUpContainer", "PowerUpSystem.powerUpInstancesParent",
        "GameUi.screenshotSplash", "GameController.screenshotGameObject", "SocialMediaController.socialSection",
        "MySocialInfo.activateThese", "FBbGameManager.groupOfUsers",
        "HeroesManager.buttonSkills", "HeroesManager.heroesDropHints", "HeroInfo.model", "HeroInfo.sfxInfo",
    };

    /// Inspector links no rule can guess: the object path (or paths, for a list) a field points at;
    /// "." is the script's own object (its other component of the field's type). "Script.*" is the
    /// object that holds the parts made for a script, where that is not the script's own.
    static readonly Dictionary<string, string> Links = new Dictionary<string, string>
    {
        ["GiftManager.itemScrollContainer"] = "scrollItem",
        ["GiftManager.skinScrollContainer"] = "scrollChar",
        ["GiftManager.equipScrollContainer"] = "scrollEquip",
        ["GiftManager.cosScrollContainer"] = "scrollCos",
        ["GiftManager.inGameGiftCanvas"] = "GiftManager/gift",
        ["DailyRewardManager.giftToBeOpened"] = "GiftManager/gift",
        ["DailyRewardManager.objectToBeOpened"] = "dailyReward/window",
        ["DailyRewardManager.rewardButtonGroup"] = "dailyReward/window",
        ["DailyRewardManager.pM"] = "itemMenu",
        ["DailyRewardInfo.thisImage"] = ".",
        ["CouponController.objectCoupon"] = "coupon/box",
        ["CouponController.vouncherInputField"] = "coupon/box/field",
        ["OnValueChangeCoupon.textToChange"] = ".",
        ["QuestGUI.skinInfo"] = "scrollChar",
        ["questScrollArea.questManager"] = "SaveData",
        ["CharacterSelectionManager.myScroll"] = ".",
        ["CharacterSelButton.characterPointer"] = "CharacterSelection",
        ["CharacterSelButton.popMenu"] = "itemMenu",
        ["TouchInput.scrollItem"] = "scrollItem",
        ["TouchInput.scrollChar"] = "scrollChar",
        ["TouchInput.scrollEquip"] = "scrollEquip",
        ["TouchInput.scrollHeroes"] = "scrollHeroes",
        ["TouchInput.scrollCos"] = "scrollCos",
        ["SaveData.itemScrollContainer"] = "scrollItem",
        ["SaveData.equipScrollContainer"] = "scrollEquip",
        ["SaveData.cosScrollContainer"] = "scrollCos",
        ["SaveData.skinScrollContainer"] = "scrollChar",
        ["PlayerAnimation.charAnimator"] = "PlayerAnimation",
        ["PlayerStats.mileStoneManagerObject"] = "MileStone",
        ["characterBodyParts.forearmLeft"] = "Lifter/bicepLeft/elbowLeft/forearmLeft",
        ["characterBodyParts.forearmRight"] = "Lifter/bicepRight/elbowRight/forearmRight",
        ["MySocialInfo.myMenus"] = "itemMenu",
        // Each share's reward amount is on its reward badge, which hides once the reward is claimed.
        ["MySocialInfo.fbReward"] = "MySocialInfo/fbReward", ["MySocialInfo.textFbReward"] = "MySocialInfo/fbReward/textFbReward",
        ["MySocialInfo.twitReward"] = "MySocialInfo/twitReward", ["MySocialInfo.textTwitReward"] = "MySocialInfo/twitReward/textTwitReward",
        ["MySocialInfo.instaReward"] = "MySocialInfo/instaReward", ["MySocialInfo.textInstaReward"] = "MySocialInfo/instaReward/textInstaReward",
        ["RestoreWarning.restoreBox"] = "RestoreWarning/restoreBox",
        ["RestoreWarning.textInfo"] = "RestoreWarning/restoreBox/restoreText",
        ["RestoreWarning.confirmationBox"] = "RestoreWarning/restoreBox/confirmationBox",
        ["TouchInput.menuSetting"] = "menuSetting",
        ["SoundManager.iconSound"] = "menuSetting/buttonSound",
        ["sound.allSound"] = "SoundManager",
        ["GoToLink@linkRate.rateButton"] = "menuSetting/linkRate",
        ["tutorial.itemPopUpMenu"] = "itemMenu",
        ["GameController.popMenu"] = "itemMenu",
        ["GameController.beltIntro"] = "GameController/beltIntro",
        ["GameController.beltIntroText"] = "GameController/beltIntro/beltIntroText",
        ["GameController.animationGrowObject"] = "GameController/animationGrowObject",
        ["PauseWhileActive.blueBg"] = "GameController/characterGrowScene",
        ["newPop@animationGrowObject.characterGrowScene"] = "GameController/characterGrowScene",
        ["GrowAnimationScriptChar.nPop"] = ".",
        ["MileStoneMananger.target"] = "MileStone",
        ["GemStoreManager.storeItems"] = "GemStoreManager/storePanel",
        ["GameController.gemStoreObject"] = "GemStoreManager",
        ["GameController.gemTutEnableThese"] = "GemStoreManager/storePanel",
        ["GameController.NotEnoughGemBox"] = "GameController/NotEnoughGemBox",
        ["inAppUi.myInAppItem"] = "GemStoreManager/storePanel/gemPack0,GemStoreManager/storePanel/gemPack1,GemStoreManager/storePanel/gemPack2",
        ["coinBag@pickUpContainer.iScript"] = ".",
        ["ChallengeManager.allButtons"] = "ChallengeManager/allButtons",
        ["GameUi.*"] = "GameUi",
        ["ChallengeManager.levelUI"] = "ChallengeManager/levelUI", ["ChallengeManager.hideTheseOnActive"] = "GameUi",
        ["ChallengeManager.textRep"] = "ChallengeManager/levelUI/textRep", ["ChallengeManager.levelFillBar"] = "ChallengeManager/levelUI/levelFillBar",
        ["ChallengeManager.levelInfoScripts"] = "ChallengeManager/allButtons/stage1,ChallengeManager/allButtons/stage2,ChallengeManager/allButtons/stage3",
        ["ChallengeLevelInfo.myButton"] = ".",
        ["ChallengeLevelInfo.buttonImage"] = ".",
        ["SceneArtAwareness.challengeBossGameObject"] = "challBossController",
        ["SurpriseEventManager.eventGameGroup"] = "EventGameController",
        ["EventPlateScript.myScript"] = ".",
        ["EventPlateScript.myImage"] = ".",
        ["EventPlateScript.myAnim"] = ".",
        ["SurpriseEventManager.displayEvent"] = "SurpriseEventManager/displayEvent",
        ["SurpriseEventManager.event1"] = "SurpriseEventManager/displayEvent/event1",
        ["SurpriseEventManager.event2"] = "SurpriseEventManager/displayEvent/event2",
        ["SurpriseEventManager.textTimeToEvent"] = "SurpriseEventManager/displayEvent/event1/textTimeToEvent",
        ["SurpriseEventManager.textTimeToEvent2"] = "SurpriseEventManager/displayEvent/event2/textTimeToEvent2",
        ["SurpriseEventManager.eventResultWindow"] = "SurpriseEventManager/eventResultWindow",
        ["EventGameController.textHit"] = "SurpriseEventManager/eventResultWindow/textHit",
        ["EventGameController.textMissed"] = "SurpriseEventManager/eventResultWindow/textMissed",
        ["EventGameController.textToken"] = "SurpriseEventManager/eventResultWindow/textToken",
        ["EventGameController.textGem"] = "SurpriseEventManager/eventResultWindow/textGem",
    };

    /// What a made child, or each of a list's children, carries: "[count[:x+step]*][/]Script,Script[@layer]";
    /// ":x+step" lays the children in a row from x, step apart; "/" puts the scripts on a child of
    /// each (a list whose entries are the grandchildren).
    static readonly Dictionary<string, string> Children = new Dictionary<string, string>
    {
        ["GiftManager.characterGiftList"] = "44*",
        ["GiftManager.vendCharGroup"] = "44*",
        ["DailyRewardManager.boxClaimed"] = "4*",
        ["AchievementUnlockManager.hasBeenUnlocked"] = "10*",
        ["QuestGUI.questNotification"] = "PopUpMenu",
        ["questScrollArea.cupImage"] = "cupScript",
        ["AccessoryManager.accHeadSlot"] = "3*", ["AccessoryManager.accEyeSlot"] = "2*", ["AccessoryManager.accWaistSlot"] = "2*",
        ["AccessoryManager.accGloveLSlot"] = "1*", ["AccessoryManager.accGloveRSlot"] = "1*",
        // The grown characters at levels 21 and 51, one per character of the catalog.
        ["GameController.growCharsTransform"] = "44*Animator",
        ["CharacterSelectionManager.characterSet"] = "44:300+150*/Animator,AddAccessory,characterBodyParts,CharacterSelectionInfo",
        ["MainMenu.allCharactersParent"] = "44*",
        ["LevelScrollMenu.curLevel"] = "LvlButtonUI",
        ["CharacterScrollScript.container"] = "ScrollRect",
        ["LevelScroll.container"] = "ScrollRect",
        ["TouchInput.myTouchTimer"] = "3*",
        ["HeroesManager.heroesDpsValue"] = "4*",
        ["HeroesManager.heroBoostedDpsList"] = "4*",
        ["HeroesManager.heroesAttackSpeed"] = "4*",
        ["HeroesManager.buttonSkills"] = "4*", ["HeroesManager.remHerooesSkills"] = "4*", ["HeroesManager.heroesMissing"] = "4*",
        ["HeroesManager.pauseHero"] = "4*", ["HeroesManager.heroesSkillLvl"] = "4*",
        ["HeroesManager.heroesAtkSpdLvl"] = "4*", ["HeroesManager.heroesAtkSpdBoosted"] = "4*", ["HeroesManager.heroEffects"] = "4*",
        ["HeroesManager.heroesDropHints"] = "4*",
        ["SkillManager.skillList"] = "4*Skills,Button,Image",
        ["UnityAdControl.imageUnityBox"] = "Button,PulseScript",
        ["tutorial.Hide"] = "1*Canvas",
        ["tutorial.HideGameObjects"] = "7*",
        ["HeroesManager.heroesContainer"] = "4*HeroInfo,newPop",
        ["PlayerGameStatus.coinBagContainer"] = "12*coinBag,Rigidbody,SpriteRenderer@8",
        ["PlayerGameStatus.gemContainer"] = "1:-300+0*coinBag,Rigidbody,SpriteRenderer@8",
        ["PlayerGameStatus.pickUpContainer"] = "2:10+10*Items,coinBag,Rigidbody,SpriteRenderer@8",
        ["PowerUpSystem.powerUpInstancesParent"] = "3*PowerUpInfo",
        ["PlayerGameStatus.uICoinTextContainer"] = "12*Text,coinBagText",
        ["UnityAdControl.imageUnityBox2"] = "Button",
        ["MySocialInfo.hideThese"] = "1*",
        ["MySocialInfo.activateThese"] = "1*",
        ["FBbGameManager.groupOfUsers"] = "5*FBUserInfo",
        ["FBbGameManager.listOfUsers"] = "0*",
        ["CharacterSettingController.unlocked"] = "4*",
        ["CharacterSettingController.activeOnes"] = "4*",
        ["CharacterSettingController.legSprites"] = "2*",
        ["CharacterSettingController.headSprite"] = "2*",
        ["CharacterSettingController.armSprites"] = "2*",
        ["CharacterSettingController.plateSprites"] = "2*",
        ["SceneArtAwareness.myPulseItem"] = "1*",
        ["SceneArtAwareness.greenPulseItems"] = "1*",
        ["SceneArtAwareness.bluePulseItems"] = "1*",
        ["SceneArtAwareness.envir3PulseItems"] = "1*",
        ["SceneArtAwareness.bannersStrings"] = "8*",
        ["SceneArtAwareness.bannersColors"] = "8*",
        ["VendingController.groupCard"] = "9:0+1*CardScript,SpriteRenderer@9",
        ["TouchInput.achievementPage"] = "PopUpMenu",
        ["SoundManager.repClearedSound"] = "AudioSource,soundListener",
        ["SoundManager.menuSound"] = "AudioSource,soundListener",
        ["ChallengeManager.levelInfo"] = "3*",
        ["ChallengeManager.challengeAnim"] = "Animator",
        ["ChallengeManager.ResultPage"] = "newPop",
        ["challBossController.characters"] = "7*Animator",
        ["EventGameController.groupBlue"] = "9*Image,Animator,Button,EventPlateScript",
        ["EventGameController.textGroup"] = "3*Text",
        ["SoundManager.plateClickSounds"] = "4*",
    };

    /// Buttons' onClick (and an input field's on-change): the button (the object a field points at, or its path)
    /// -> "Script.Method [argument]", several listeners separated by "; ".
    static readonly Dictionary<string, string> Clicks = new Dictionary<string, string>
    {
        ["GiftManager.buttonGift"] = "Gift.EnableGift",
        ["GiftManager.buttonGift2"] = "Gift.EnableGift",
        ["CouponController.vouncherInputField"] = "OnValueChangeCoupon.ChangeToUpper",
        ["CharacterSelectionManager.buttonBuy"] = "CharacterSelection.BuyCharacter",
        ["CharacterSelectionManager.buttonOk"] = "CharacterSelection.UseCharacter",
        ["GameUi.buttonEnterBoss"] = "PlayerGameStatus.HandleFightBoss true",
        ["GameUi.buttonLeaveBoss"] = "PlayerGameStatus.HandleFightBoss false",
        ["UnityAdControl.imageUnityBox"] = "UnityAdControl.ShowUnityAds",
        ["UnityAdControl.imageUnityBox2"] = "UnityAdControl.ShowGemUnityAd",
        ["SoundManager.iconSound"] = "SoundManager.toggleSoundOnOff; buttonSound.setIcon",
        ["GoToLink@linkRate.rateButton"] = "linkRate.GoToGooglePage",
        ["GameController.rewardCoinButton"] = "GameController.ReceivedCoinsYouEarned",
        ["GameController.gemStoreObject"] = "GemStoreManager/storePanel.SetActive true",
        ["GameController.animationGrowObject"] = "GrowAnimationScriptChar.Close",
        ["buttonVend"] = "vendController.EnterVendMachine",
    };

    /// What the scene's other buttons call on the script of the object they press ("Script.Method"):
    /// its button handlers, never a callback that the game or a service calls itself.
    public static readonly HashSet<string> Buttons = new HashSet<string>
    {
        "PopUpMenu.ActivateItemTab", "PopUpMenu.ActivateEquipTab", "PopUpMenu.ActivateHeroesTab", "PopUpMenu.ActivateSkinTab",
        "PopUpMenu.ActivateComesticTab", "PopUpMenu.SwitchToSkin", "PopUpMenu.SwitchToCos",
        "Items.UseItem", "Items.IAPPurhcaseItem", "GemInfo.UseButton", "BuyGemWithMoney.BuyGem", "Skills.UseSkill", "HeroInfo.UseSkill",
        "CharacterSelButton.UseButton", "CharacterSettingController.ButtonSkipLeg", "CharacterSettingController.ButtonBigHead",
        "CharacterSettingController.ButtonBabyArms", "CharacterSettingController.ButtonJacked", "Inputs.NextFunction",
        "DailyRewardInfo.ButtonUsed", "DailyRewardManager.CloseBox", "CouponController.RequestCoupon", "CouponController.Submit",
        "ChallengeLevelInfo.UseButton", "ChallengeManager.StartChallenge", "ChallengeManager.CloseLevel", "ChallengeManager.EndChallenge",
        "ChallengeManager.ReplayLevel", "SurpriseEventManager.EnterEvent", "SurpriseEventManager.TerminateEvent", "EventPlateScript.ButtonHit",
        "MySocialInfo.FacebookScreenshot", "MySocialInfo.TwitterScreenshot", "MySocialInfo.InstaScreenshot",
        "GoToLink.GoToFacebookPage", "GoToLink.GoToTwitterPage", "GoToLink.GoToInstaPage", "GoToLink.GoToGooglePage", "GoToLink.GoToApplePage",
        "GameServiceController.ShowAchievements", "GameServiceController.ShowLeaderboard", "GoogleServiceSignButtonUI.UseButton",
        "googlePrompt.Yes", "googlePrompt.No", "RestoreWarning.ChooseType", "RestorePrompt.PromptCheck", "PromptManager.UseButton",
        "MileStoneMananger.StartAdMob", "MileStoneMananger.TurnOffTarget", "TouchInput.QuitApp", "QuestGUI.UpdateQuestGUI", "QuestGUI.QuestToggle",
    };

    /// The panels that a button shows or hides itself (GameObject.SetActive).
    public static readonly HashSet<string> Panels = new HashSet<string> { "picker", "weightPicker", "LevelScroll", "GemStoreManager/storePanel" };

    /// What the game makes appear during play for a player to tap or press, by the script it carries.
    public static readonly HashSet<string> Tappables = new HashSet<string> { "coinBag", "CardScript", "EventPlateScript" };

    /// What pressing each button runs, as the scene wired it.
    public static readonly Dictionary<GameObject, string> onClick = new Dictionary<GameObject, string>();

    /// Fields the scene leaves empty: the game fills them at run time, or never reads them.
    static readonly HashSet<string> Empty = new HashSet<string> { "coinBagText.cBag", "GiftManager.selectedItem", "ChallengeManager.thisLevelInfo", "CharacterScrollScript.selectedItem", "LevelScroll.selectedItem", "Skills.myItemLink", "Items.mySkillScript" };

    /// Inspector values; "Text@object.text" is the text a Text starts with.
    static readonly Dictionary<string, object> Values = new Dictionary<string, object>
    {
        // The gift's first cooldown and the one after each gift, in seconds.
        ["GiftManager.currentSeconds"] = 60, ["GiftManager.activeMax"] = 300,
        // The daily boxes: day, wait from the first start, and reward (coins, gems, a character).
        ["DailyRewardInfo@day1.id"] = 1, ["DailyRewardInfo@day1.secondsToWait"] = 86400, ["DailyRewardInfo@day1.typeOfItem"] = "coins", ["DailyRewardInfo@day1.amount"] = 500,
        ["DailyRewardInfo@day2.id"] = 2, ["DailyRewardInfo@day2.secondsToWait"] = 172800, ["DailyRewardInfo@day2.typeOfItem"] = "gems", ["DailyRewardInfo@day2.amount"] = 5,
        ["DailyRewardInfo@day3.id"] = 3, ["DailyRewardInfo@day3.secondsToWait"] = 259200, ["DailyRewardInfo@day3.typeOfItem"] = "characters", ["DailyRewardInfo@day3.index"] = 4,
        // A boss's weight factor below level 10, which setWeightValue leaves as the scene set it.
        ["GameController.bossDifficultyRate"] = 25,
        ["PopUpMenu@questNotification.autoLeave"] = true,
        ["ScrollArea@scrollItem.targetThisItem"] = "UseItemList",
        ["ScrollArea@scrollChar.targetThisItem"] = "UseCharacterList",
        ["ScrollArea@scrollEquip.targetThisItem"] = "UseEquipList",
        ["ScrollArea@scrollHeroes.targetThisItem"] = "UseHeroesList",
        ["ScrollArea@scrollCos.targetThisItem"] = "UseComesticList",
        ["CharacterScrollScript@weightPicker.targetThisItem"] = "UseWeightList",
        ["characterBodyParts.isCharacter"] = true,
        ["characterBodyParts@characterSet.isCharacter"] = false,
        ["AddAccessory@characterSet.isCharacterSelection"] = true,
        ["MySocialInfo.rewardAmount"] = 250,
        ["PauseWhileActive.isGrowAnimation"] = true,
        ["newPop@animationGrowObject.isCharGrow"] = true, ["newPop@animationGrowObject.autoLeave"] = true,
        ["coinBag@coinBagContainer.itemType"] = "itemCoins",
        ["coinBag@gemContainer.itemType"] = "itemCoins",
        ["coinBag@gemContainer.isGem"] = true,
        // Layers: 5 the UI, 8 coin bags and gems, 9 vending cards, 10 tap effects.
        ["TouchInput.UILayer"] = 1 << 5,
        ["TouchInput.layerCoin"] = 1 << 8,
        ["TouchInput.layerCard"] = 1 << 9,
        ["TouchInput.specialEffectsLayer"] = 1 << 10,
        ["RestorePrompt@cloudSave.saveRestore"] = true,
        ["RestorePrompt@cloudLoad.loadRestore"] = true,
        ["Text@restoreText.text"] = "A saved game was found on Google Play. Restore it?",
        ["GoToLink@linkRate.isRate"] = true,
        ["GoToLink@linkFacebook.isFacebookLike"] = true,
        ["GoToLink@linkTwitter.isTwitterLike"] = true,
        ["GoToLink@linkInsta.isInstaLike"] = true,
        ["GemInfo@earnWhileAway.gemUpgradeType"] = "earnWhileAway",
        ["GemInfo@earnWhileAway.gemCost"] = 1,
        ["GemInfo@earnWhileAway.isGemTutItem"] = true,
        // The gem store's rows: kind and price in gems; the hero rows' hero; the gem packs' products.
        ["GemInfo@crit.gemUpgradeType"] = "crit", ["GemInfo@crit.gemCost"] = 10,
        ["GemInfo@refreshSkills.gemUpgradeType"] = "refreshSkillTimer", ["GemInfo@refreshSkills.gemCost"] = 5,
        ["GemInfo@heroCap.gemUpgradeType"] = "unlockHeroLevelCap", ["GemInfo@heroCap.gemCost"] = 20,
        ["GemInfo@heroSpeed.gemUpgradeType"] = "upgradeHeroSpeedCrit", ["GemInfo@heroSpeed.gemCost"] = 10,
        ["GemInfo@heroSkill.gemUpgradeType"] = "unlockHeroSkill", ["GemInfo@heroSkill.gemCost"] = 15,
        ["GemInfo@heroSpeed1.heroIndex"] = 1, ["GemInfo@heroSpeed2.heroIndex"] = 2, ["GemInfo@heroSpeed3.heroIndex"] = 3,
        ["GemInfo@heroSkill1.heroIndex"] = 1, ["GemInfo@heroSkill2.heroIndex"] = 2, ["GemInfo@heroSkill3.heroIndex"] = 3,
        ["GemInfo@combineBelts.gemUpgradeType"] = "combineBelts", ["GemInfo@combineGloves.gemUpgradeType"] = "combineGloves",
        ["GemInfo@combineShakes.gemUpgradeType"] = "combineShakes", ["GemInfo@combineCape.gemUpgradeType"] = "combineCape",
        ["GemInfo@combineBelts.gemCost"] = 25, ["GemInfo@combineGloves.gemCost"] = 25, ["GemInfo@combineShakes.gemCost"] = 25, ["GemInfo@combineCape.gemCost"] = 25,
        ["GemInfo@gemPack.gemUpgradeType"] = "gems", ["GemInfo@gemPack0.gemAmount"] = 10, ["GemInfo@gemPack1.gemAmount"] = 50, ["GemInfo@gemPack2.gemAmount"] = 120,
        ["GemInfo@gemPack1.productId"] = "coin02", ["GemInfo@gemPack2.productId"] = "coin03",
        ["Text@notEnoughGemsText.text"] = "Not enough gems!",
        // Pickups: a tap boost and an auto-tap boost, each +50% for 30 s.
        ["coinBag@pickUpContainer0.itemType"] = "itemBoostDpc", ["coinBag@pickUpContainer1.itemType"] = "itemBoostDps",
        ["coinBag@pickUpContainer.boostType"] = "percentage", ["coinBag@pickUpContainer.value"] = 50, ["coinBag@pickUpContainer.timerDuration"] = 30,
        ["Items@pickUpContainer.none"] = true, ["Items@pickUpContainer.isPickUp"] = true, ["Items@pickUpContainer1.myItemType"] = "itemDpsValue",
        // A coin bag's or gem's own item goes unused: a bare one, as the pickups' is.
        ["Items@iScript.none"] = true,
        ["ChallengeManager.canEnterLevel"] = true,
        // The stages: number, level needed, weight, reward; each 20 reps in 30 s.
        ["ChallengeLevelInfo@stage1.stageNumber"] = 1, ["ChallengeLevelInfo@stage1.lvlReq"] = 1, ["ChallengeLevelInfo@stage1.weight"] = 4,
        ["ChallengeLevelInfo@stage1.rewardAmount"] = 100,
        ["ChallengeLevelInfo@stage2.stageNumber"] = 2, ["ChallengeLevelInfo@stage2.lvlReq"] = 1, ["ChallengeLevelInfo@stage2.weight"] = 6,
        ["ChallengeLevelInfo@stage2.rewardType"] = "gem", ["ChallengeLevelInfo@stage2.rewardAmount"] = 5, ["ChallengeLevelInfo@stage2.bgIndex"] = 1,
        ["ChallengeLevelInfo@stage3.stageNumber"] = 3, ["ChallengeLevelInfo@stage3.lvlReq"] = 10, ["ChallengeLevelInfo@stage3.weight"] = 20,
        ["ChallengeLevelInfo@stage3.rewardAmount"] = 2500, ["ChallengeLevelInfo@stage3.bgIndex"] = 2,
        ["EventGameController.timeOffs"] = new[] { 1f, 0.8f, 0.6f, 1f },
        ["EventPlateScript.endSize"] = Vector3.one,
        // The plates' placeholder sprites by type: three plates and the bomb.
        ["EventGameController.sprites"] = new[] { "plate0", "plate1", "plate2", "bomb" },
        // The heroes in catalog order, each at the base attack interval; the skills by skillList index:
        // tap power, auto power, super lift, gold rush (whose value the cooldown reducer sets).
        ["HeroInfo@heroesContainer1.id"] = 1, ["HeroInfo@heroesContainer2.id"] = 2, ["HeroInfo@heroesContainer3.id"] = 3,
        ["HeroInfo@heroesContainer1.heroNumber"] = "h1", ["HeroInfo@heroesContainer2.heroNumber"] = "h2", ["HeroInfo@heroesContainer3.heroNumber"] = "h3",
        ["HeroEffects@heroEffects1.myId"] = 1, ["HeroEffects@heroEffects2.myId"] = 2, ["HeroEffects@heroEffects3.myId"] = 3,
        ["HeroesManager.heroesAttackSpeed"] = new[] { 0.7f, 0.7f, 0.7f, 0.7f },
        ["Skills.unlockLevel"] = 10, ["Skills@skillList1.unlockLevel"] = 15, ["Skills@skillList2.unlockLevel"] = 20, ["Skills.coolDown"] = 300f,
        ["Skills@skillList1.skillType"] = "skillDPS", ["Skills@skillList2.skillType"] = "oneOff", ["Skills@skillList3.skillType"] = "doubleCoin",
    };

    static readonly List<Component> sceneScripts = new List<Component>();
    static readonly Dictionary<string, GameObject> objects = new Dictionary<string, GameObject>();

    public static void Build(string saveDir)
    {
        Engine.Reset();
        ResetStatics();
        PlayerPrefs.Load(Path.Combine(saveDir, "playerprefs.json"));
        Prime31.PlayGameServices.cloudPath = Path.Combine(saveDir, "cloud.json");
        Manager_Leaderboard.scoreSource = () => PlayerStats.singletonInstance.level;
        Engine.BeginScene();
        sceneScripts.Clear();
        objects.Clear();
        onClick.Clear();
        foreach (string[] spec in Objects)
            foreach (string script in spec.Skip(1)) sceneScripts.Add(Object(spec[0]).AddComponent(FindType(script)));
        Object("Main Camera").tag = "MainCamera";
        foreach (Component c in sceneScripts.ToList()) Wire(c);
        foreach (var pair in Clicks) if (objects.TryGetValue(pair.Key, out GameObject button)) onClick[button] = pair.Value;
        foreach (var pair in objects) if (Inactive.Contains(pair.Key)) pair.Value.SetActive(false);
        Engine.LoadScene();
    }

    /// A new start is a new program: the static fields of the game's scripts and of the services'
    /// stand-ins go back to the values they held at the first start.
    static Dictionary<FieldInfo, object> statics;

    static void ResetStatics()
    {
        if (statics != null) { foreach (var pair in statics) pair.Key.SetValue(null, pair.Value); return; }
        statics = typeof(GameController).Assembly.GetTypes().Concat(typeof(GPGSEventListener).Assembly.GetTypes())
            .Where(t => !t.ContainsGenericParameters && !(t.Namespace ?? "").StartsWith("UnityEngine"))
            .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            .Where(f => !f.IsLiteral && !f.IsInitOnly).ToDictionary(f => f, f => f.GetValue(null));
    }

    static GameObject Object(string path)
    {
        if (objects.TryGetValue(path, out GameObject go)) return go;
        int cut = path.LastIndexOf('/');
        go = new GameObject(path.Substring(cut + 1));
        go.AddComponent<RectTransform>();
        if (cut > 0) go.transform.SetParent(Object(path.Substring(0, cut)).transform, false);
        return objects[path] = go;
    }

    static Type FindType(string name)
    {
        foreach (Assembly a in new[] { typeof(GameController).Assembly, typeof(GameObject).Assembly })
        {
            Type t = a.GetTypes().FirstOrDefault(x => x.Name == name);
            if (t != null) return t;
        }
        throw new InvalidOperationException("no script " + name);
    }

    /// A list's children share their list's name: "coinBagContainer3" reads as "coinBagContainer".
    static string Kind(string name) { return name.TrimEnd("0123456789".ToCharArray()); }

    static bool Lookup<T>(IDictionary<string, T> table, Component c, FieldInfo f, out T value)
    {
        return table.TryGetValue(c.GetType().Name + "@" + c.name + "." + f.Name, out value)
            || table.TryGetValue(c.GetType().Name + "@" + Kind(c.name) + "." + f.Name, out value)
            || table.TryGetValue(c.GetType().Name + "." + f.Name, out value);
    }

    static void Wire(Component c)
    {
        if (c is AudioSource audio && audio.clip == null) audio.clip = new AudioClip();
        if (c is UnityEngine.UI.Text label && Values.TryGetValue("Text@" + c.name + ".text", out object words)) label.text = (string)words;
        for (Type t = c.GetType(); t.Assembly == typeof(GameController).Assembly; t = t.BaseType)
            foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
            {
                if (f.IsInitOnly || Empty.Contains(t.Name + "." + f.Name)) continue;
                object current = f.GetValue(c);
                if (Lookup(Links, c, f, out string target)) f.SetValue(c, target == "." ? c.GetComponent(f.FieldType) : Resolve(target, f.FieldType));
                else if (Lookup(Children, c, f, out string spec)) f.SetValue(c, MakeChildren(c, f, spec));
                else if (current is UnityEngine.Object o ? !o : current == null) f.SetValue(c, Make(c, f.FieldType, f.Name));
                if (Lookup(Values, c, f, out object value)) f.SetValue(c, Convert(value, f.FieldType));
                if (Lookup(Clicks, c, f, out string click)) onClick[f.GetValue(c) as GameObject ?? ((Component)f.GetValue(c)).gameObject] = click;
            }
    }

    static object Convert(object value, Type type)
    {
        if (type.IsEnum) return Enum.Parse(type, (string)value);
        if (type == typeof(LayerMask)) return (LayerMask)(int)value;
        if (value is string[] names && type == typeof(Sprite[])) return names.Select(n => new Sprite { name = n }).ToArray();
        if (value is Array items && type.IsGenericType) return Activator.CreateInstance(type, items);
        return System.Convert.ChangeType(value, type);
    }

    static object Resolve(string target, Type type)
    {
        if (type.IsArray || type.IsGenericType)
        {
            Type element = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
            return Collection(type, element, target.Split(',').Select(p => Resolve(p, element)).ToList());
        }
        GameObject go = Object(target);
        return type == typeof(GameObject) ? go : (object)go.GetComponent(type);
    }

    static object Collection(Type type, Type element, List<object> items)
    {
        if (type.IsArray)
        {
            Array array = Array.CreateInstance(element, items.Count);
            for (int i = 0; i < items.Count; i++) array.SetValue(items[i], i);
            return array;
        }
        var list = (IList)Activator.CreateInstance(type);
        foreach (object item in items) list.Add(item);
        return list;
    }

    /// A new object for a field left empty, or null where nothing is made for that type.
    static object Make(Component owner, Type type, string name)
    {
        if (type == typeof(GameObject)) return Child(owner.transform, owner, name).gameObject;
        if (!typeof(Component).IsAssignableFrom(type) || type.IsAbstract)
            return type == typeof(Sprite) || type == typeof(Font) || type == typeof(AudioClip) ? Activator.CreateInstance(type) : null;
        Component existing = Many.Contains(type.Name) ? null : sceneScripts.FirstOrDefault(s => type.IsInstanceOfType(s));
        if (existing != null) return existing;
        Transform child = Child(owner.transform, owner, name);
        if (type == typeof(Transform) || type == typeof(RectTransform)) return child;
        Component made = child.gameObject.AddComponent(type);
        if (type.Assembly == typeof(GameController).Assembly && !Many.Contains(type.Name)) sceneScripts.Add(made);
        if (Inactive.Contains(type.Name)) child.gameObject.SetActive(false);
        Wire(made);
        return made;
    }

    /// The scripts the scene holds many of, one per field that points at one (never another's).
    static readonly HashSet<string> Many = new HashSet<string> { "PopUpMenu", "CardScript", "Items", "Image", "Button", "Text" };

    static Transform Child(Transform parent, Component owner, string name)
    {
        if (parent == owner.transform && Links.TryGetValue(owner.GetType().Name + ".*", out string holder)) parent = Object(holder).transform;
        var go = new GameObject(name);
        go.AddComponent<RectTransform>();
        go.transform.SetParent(parent, false);
        if (Inactive.Contains(owner.GetType().Name + "." + Kind(name))) go.SetActive(false);
        return go.transform;
    }

    static object MakeChildren(Component owner, FieldInfo f, string spec)
    {
        string[] parts = spec.Split('@');
        int layer = parts.Length > 1 ? int.Parse(parts[1]) : 0;
        string[] counted = parts[0].Split('*');
        string[] row = counted[0].Split(':', '+');
        int count = counted.Length > 1 ? int.Parse(row[0]) : 1;
        bool holders = counted.Last().StartsWith("/");
        string[] scripts = counted.Last().TrimStart('/').Split(',', StringSplitOptions.RemoveEmptyEntries);
        Type type = f.FieldType;
        bool many = counted.Length > 1;
        Type element = !many ? type : type.IsArray ? type.GetElementType() : type.IsGenericType ? type.GetGenericArguments()[0] : typeof(Transform);
        Transform container = owner.transform;
        if (many && !type.IsArray && !type.IsGenericType)
        {
            container = Child(owner.transform, owner, f.Name);
            container.gameObject.SetActive(true);
        }
        var items = new List<object>();
        for (int i = 0; i < count; i++)
        {
            if (element == typeof(string)) { items.Add(""); continue; }
            if (element != typeof(GameObject) && !typeof(Component).IsAssignableFrom(element)) { items.Add(Activator.CreateInstance(element)); continue; }
            Transform child = Child(container, owner, many ? f.Name + i : f.Name);
            if (row.Length == 3) child.localPosition = new Vector3(int.Parse(row[1]) + int.Parse(row[2]) * i, 0, 0);
            if (holders) child = Child(child, owner, child.name);
            child.gameObject.layer = layer;
            foreach (string s in scripts) Wire(child.gameObject.AddComponent(FindType(s)));
            items.Add(element == typeof(GameObject) ? child.gameObject : element == typeof(Transform) || element == typeof(RectTransform) ? child
                : child.GetComponent(element) ?? Wired(child.gameObject.AddComponent(element)));
        }
        if (!many) return items[0];
        if (type.IsArray || type.IsGenericType) return Collection(type, element, items);
        return type == typeof(GameObject) ? container.gameObject : (object)container.GetComponent(type);
    }

    static Component Wired(Component c) { Wire(c); return c; }
}
