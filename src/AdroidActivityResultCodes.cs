/// <summary>
/// Activity result codes where OK is -1, so zero means canceled rather than success.
/// </summary>
public enum AdroidActivityResultCodes {
	RESULT_OK = -1,
		RESULT_CANCELED = 0,
		RESULT_FIRST_USER = 1
}
