/// <summary>
/// INVITATION_TYPE_REAL_TIME is 0, so an unset invitation type reads as real-time.
/// </summary>
public enum GP_InvitationType
	{
		/**
     * Invitation for data channel based real-time game.
     */
		INVITATION_TYPE_REAL_TIME = 0,
		
		/**
     * Invitation for multiplayer game which isn't real-time.
     */
		INVITATION_TYPE_TURN_BASED = 1
	}
