/// <summary>
/// Map areas; Any is 0 and the default, Map1 to Map3 are 1 to 3.
/// </summary>
public enum MapArea {
	Any = 0
	, Map1 = 1
	, Map2 = 2
	, Map3 = 3
}
