/// <summary>
/// Seven quest reward kinds, explicitly numbered 0 to 6 in order.
/// </summary>
public enum QuestRewards {
	Coin = 0
	, Exp = 1
	, Level = 2
	, Text = 3
	, Item = 4
	, Character = 5
	, QuestTrigger = 6
}
