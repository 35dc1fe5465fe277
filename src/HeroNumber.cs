/// <summary>
/// Four hero indices whose values equal their digits, h0 through h3 as 0 to 3.
/// </summary>
public enum HeroNumber{
	h0,h1,h2,h3
}
