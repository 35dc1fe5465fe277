/// <summary>
/// Log levels ascending from VERBOSE at 0 to ERROR at 3, so numeric comparison follows that order.
/// </summary>
public enum GPLogLevel
{
	VERBOSE = 0,
	INFO = 1,
	WARNING = 2,
	ERROR = 3
}
