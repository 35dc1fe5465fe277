/// <summary>
/// Kill kinds numbered 0 to 3; Any is 0 and the default.
/// </summary>
public enum KillType {
	Any = 0
	,Monsters = 1
	, Friends = 2
	, WeightRep = 3
}
