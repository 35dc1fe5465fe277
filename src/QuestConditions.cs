/// <summary>
/// Nine quest condition kinds, explicitly numbered 0 to 8 in order.
/// </summary>
public enum QuestConditions {
	Coin = 0,
	Level = 1,
	Item = 2,
	Character = 3,
	Killed = 4,
	MonsterLevel = 5,
	QuestInProgress = 6,
	QuestCompleted = 7,
	Quote = 8
}
