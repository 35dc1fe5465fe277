/// <summary>
/// Five restore choices; none is 0, so a default value reads none.
/// </summary>
public enum RestoreChoice{
	none
	,restore
	, newFile
	,yes , no
}
