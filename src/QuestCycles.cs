/// <summary>
/// Quest cycle modes; None is 0, so a default value reads None.
/// </summary>
public enum QuestCycles {
	None = 0
	, Once = 1
	, Cycle = 2
	, Choose = 3
}
