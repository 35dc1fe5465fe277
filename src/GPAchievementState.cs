/// <summary>
/// STATE_UNLOCKED is 0, so default(GPAchievementState) reads as unlocked. Set it explicitly
/// whenever the state is unknown.
/// </summary>
public enum GPAchievementState
	{
		STATE_UNLOCKED = 0,
		
		/**
     * An achievement's state when it is revealed.  This state means that the
     * achievement is not unlocked yet, but its name and description can be read
     * by the player.
     */
		STATE_REVEALED = 1,
		
		/**
     * An achievement's state when it is hidden.  This state means that the
     * player hasn't unlocked the achievement and it name/description aren't
     * visible by default.
     */
		STATE_HIDDEN = 2
	}
