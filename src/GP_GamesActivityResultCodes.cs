/// <summary>
/// The first three values mirror Android's activity result codes: OK is -1, CANCELED 0 and
/// FIRST_USER 1. Service-specific codes start at 10001. Keep every number explicit so a raw result
/// code casts to the matching member.
/// </summary>
public enum GP_GamesActivityResultCodes
	{
		RESULT_OK = -1,

		RESULT_CANCELED = 0,

		RESULT_FIRST_USER = 1,
		
		/**
     * Activity result code indicating a problem occurred, requiring a reconnect
     * to the service.
     */
		RESULT_RECONNECT_REQUIRED = 10001,
		
		/**
     * Activity result code indicating a problem occurred, and attempting to
     * sign in failed.  There is little to be done about this situation.
     */
		RESULT_SIGN_IN_FAILED = 10002,
	
		/**
     * Activity result code indicating a problem occurred, and the license could
     * not be verified.  There is little to be done about this situtuation.
     */
		RESULT_LICENSE_FAILED = 10003,
	
		/**
     * Activity result code indicating a problem occurred, and the hosting
     * application has been misconfigured.  The game cannot continue to run.
     */
		RESULT_APP_MISCONFIGURED = 10004,
	
		/**
     * Activity result code indicating the user has left the room.  Sent if
     * a multiplayer game is cancelled or exited.
     */
		RESULT_LEFT_ROOM = 10005,
		
		/**
     * Activity result code indicating that the request was aborted due to a network failure.
     */
		RESULT_NETWORK_FAILURE = 10006,
		
		/**
     * Activity result code indicating that sending gameplay request failed.
     */
		RESULT_SEND_REQUEST_FAILED = 10007,
		
		/**
     * Activity result code indicating that gameplay request contained invalid room identification.
     * Launched game activity's intent may contain extra with key GamesClient.EXTRA_ROOM_ID with the
     * same value as the one sent from by newRoomIntent() or computeLeaveRoomIntent().
     */
		RESULT_INVALID_ROOM = 10008
	}
