/// <summary>
/// Holds only public string constants, grouped by its comments into inventory, character, challenge
/// and achievement sets, with no methods or state linking them. Every value differs from every
/// other here, so a new constant needs a string not already used. Because they are const, compiled
/// callers embed the values themselves, so changing one means rebuilding everything that refers to
/// it.
/// </summary>
public class Property {

	//inventory
	public const string itemNotPurchased = "np";
	public const string itemPurchased = "ip";
	public const string itemUnlocked = "il";

	public const string coins = "c";
	public const string coinsBillion = "b";
	public const string coinsSpent = "cs";

	public const string dpc = "dpc";
	public const string dps = "dps";
	public const string dpsInterval = "dpsi";
	public const string repDone = "rd";
	public const string totalLevel = "tl";
	public const string curLevel = "cl";
	public const string curRep = "cr";

	public const string coinsToReceive = "ctr";

	public const string itemLevel = "mil";

	// new property for multiple character
	public const string selectedCharacter = "sc";
	public const string eId = "elanId";
	public const string soundInfo = "sinfo";

	public const string glove = "gles";
	public const string head = "hes";
	public const string waist = "wes";
	public const string eyes = "eyes";

	public const string skillCoolDown = "scdown";

	public const string inAppUsed = "inapp";

	//Challenge
	public const string challLevelIs = "cllvl";
	public const string challengeLevelData = "cld";

	public const string heroCapLvl = "heroCapLvl";
	public const string heroAtkSpd = "hatksd";
	public const string heroesSkilllevel = "h";
	public const string equipCombinedState = "ecbstet";
	public const string gemSaveData = "gemsav";

	/// <summary>
	/// Indexes 0 to 3 here pair with the same indexes in the set below, whose values add a c after
	/// the same prefix.
	/// </summary>
	public const string heroS0 = "mhsk0";
	public const string heroS1 = "mhsk1";
	public const string heroS2 = "mhsk2";
	public const string heroS3 = "mhsk3";

	public const string heroSC0 = "mhskc0";
	public const string heroSC1 = "mhskc1";
	public const string heroSC2 = "mhskc2";
	public const string heroSC3 = "mhskc3";

	public const string charId = "cccid";
	public const string critData = "critsav";

	public const string boughtEarnCoin = "becsg";
	public const string vouncherSub = "xxvsmt";

	public const string bgIndexx = "bgdex";

	public const string dailyClaimed = "dlcmed";

	public const string charSetting = "charsetin";

	//achievment
	public const string achieveRem = "achrem";

}
