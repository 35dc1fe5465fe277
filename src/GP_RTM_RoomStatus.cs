/// <summary>
/// Explicit numbers let a raw int cast to a member. Note that -1 sits below the statuses 0 to 3.
/// </summary>
public enum GP_RTM_RoomStatus
	{
		ROOM_VARIANT_DEFAULT = -1,
		
		ROOM_STATUS_INVITING = 0,
		
		
		ROOM_STATUS_AUTO_MATCHING = 1,
		
		/**
     * One or more participants are currently connecting to the room.
     */
		ROOM_STATUS_CONNECTING = 2,
		
		/**
     * Room status where the match has been fully created.
     */
		ROOM_STATUS_ACTIVE = 3
	}
