/// <summary>
/// Two rep states; MinionRep is 0 and the default, BossRep is 1.
/// </summary>
public enum MonsterRepState {
	MinionRep
	,BossRep

}
