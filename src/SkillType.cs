/// <summary>
/// Six skill kinds; skillDPC is 0 and the default value.
/// </summary>
public enum SkillType {
	skillDPC
	,skillDPS
	, oneOff
	, doubleDrop
	, doubleCoin
	, drugs
}
