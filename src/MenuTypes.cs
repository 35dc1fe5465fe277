/// <summary>
/// Six menu kinds with none at 2, so a default zero is items.
/// </summary>
public enum MenuTypes {
	items
	, skins
	, none
	, equips
	, heroes
	, cosmetic
}
