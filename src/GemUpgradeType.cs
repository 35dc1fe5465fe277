/// <summary>
/// Eleven gem upgrade kinds, numbered 0 to 10 in declaration order.
/// </summary>
public enum GemUpgradeType{
	refreshSkillTimer
	,unlockHeroLevelCap
	,upgradeHeroSpeedCrit
	,unlockHeroSkill
	,combineShakes
	,combineBelts
	,combineCape
	,combineGloves
	,gems
	,crit
	,earnWhileAway
}
