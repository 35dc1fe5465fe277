/// <summary>
/// Level range choices numbered 0 to 6, with Any at 0 as the default.
/// </summary>
public enum ItemLevelRange {
	Any = 0
	,From10To20 = 1
	, From20To30 = 2
	, From30To40 = 3
	, From40To50 = 4
	, From50To80 = 5
	, From80To100 = 6
}
