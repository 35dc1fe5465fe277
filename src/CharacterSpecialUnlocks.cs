/// <summary>
/// Four special unlock kinds, numbered 0 to 3 in declaration order.
/// </summary>
public enum CharacterSpecialUnlocks{
	SkipLeg
	,BabyFace
	,Arms
	,Plates
	}
