/// <summary>
/// Buff combinations where combined names take 4 to 7, so values are not bitwise sums: OneTwo is 4,
/// not 3.
/// </summary>
public enum CharacterBuffs{
	None = 0,
	One = 1,
	Two = 2,
	Three = 3,
	OneTwo = 4,
	OneThree = 5,
	TwoThree = 6,
	OneTwoThree = 7
}
