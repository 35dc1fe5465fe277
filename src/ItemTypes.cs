/// <summary>
/// Fifteen item kinds with none last at 14, so a default zero is itemDpc, not none.
/// </summary>
public enum ItemTypes {
	  itemDpc
	, itemDpsInterval
	, itemDpsValue
	, itemSkin
	, itemCoins
	, itemBoostDps
	, itemBoostDpc
	, itemBoostBoth
	, itemBoostGold
	, equipment
	, heroes
	, skills
	, skillsAdditional
	, noAds
	, none
}
