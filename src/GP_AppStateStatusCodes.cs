/// <summary>
/// Every member has an explicit number so that a raw int status casts straight to its member. Do
/// not renumber any member. The list has gaps: 8 through 13 and 16 through 1999 are unnamed.
/// </summary>
public enum GP_AppStateStatusCodes
{
		
		/**
     * Codes returned in the onStateResult callback.
     */
		STATUS_OK = 0,
		
		/**
     * Codes returned in the onStateResult callback.
     */
		STATUS_INTERNAL_ERROR = 1,

		/**
     * Codes returned in the onStateResult callback.
     */
		STATUS_CLIENT_RECONNECT_REQUIRED = 2,
	
		/**
     * Codes returned in the onStateResult callback.
     */
		STATUS_NETWORK_ERROR_STALE_DATA = 3,

		/**
     * Codes returned in the onStateResult callback.
     */
		STATUS_NETWORK_ERROR_NO_DATA = 4,
	
		/**
     * Codes returned in the onStateResult callback.
     */
		STATUS_NETWORK_ERROR_OPERATION_DEFERRED = 5,
	
		/**
     * Codes returned in the onStateResult callback.
     */
		STATUS_NETWORK_ERROR_OPERATION_FAILED = 6,
	
		/**
     * Codes returned in the onStateResult callback.
     */
		STATUS_DEVELOPER_ERROR = 7,

		/**
     * Codes returned in the onStateResult callback.
     */
		STATUS_INTERRUPTED = 14,

		/**
     * Codes returned in the onStateResult callback.
     */
		STATUS_TIMEOUT = 15,
	
		/**
     * Returned in the onStateResult callback when a write which is too old is attempted.
     */
		STATUS_WRITE_OUT_OF_DATE_VERSION = 2000,
	
		/**
     * Returned in the onStateResult callback when the amount of data attempted to be saved to a given key is oversize.
     */
		STATUS_WRITE_SIZE_EXCEEDED = 2001,
	
		/**
     * Returned when attempting ot read a key that does not exist.
     */
		STATUS_STATE_KEY_NOT_FOUND = 2002,
	
		/**
     * Returned when attempting to load a new key when the maximum number of keys is already in use.
     */
		STATUS_STATE_KEY_LIMIT_EXCEEDED = 2003
}
