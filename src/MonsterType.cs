/// <summary>
/// Monster kinds numbered 0 to 4; Any is 0 and the default value.
/// </summary>
public enum MonsterType {
	Any = 0,
	Slime = 1,
	Buggie = 2,
	TinMan = 3,
	bicep = 4
}
