/// <summary>
/// Resolution outcomes where success is 0 and each failure or cancellation is nonzero.
/// </summary>
public enum GADInAppResolution
{
	RESOLUTION_SUCCESS = 0,
	RESOLUTION_FAILURE = 1,
	RESOLUTION_INVALID_PRODUCT = 2,
    RESOLUTION_CANCELLED = 3
}
