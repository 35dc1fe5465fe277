using System;

/// <summary>
/// Numbering starts at 1, so default(GP_QuestState), which is 0, matches no named state. Check for
/// that before switching on the value.
/// </summary>
public enum GP_QuestState
	{
		/**
     * Indicates that the quest is upcoming (scheduled through Android
     * Publishing Console).
     */
		STATE_UPCOMING = 1,
		
		
		/**
     * Indicates that the quest is available for acceptance.
     */
		STATE_OPEN = 2,
		
		
		/**
     * Indicates that the player has accepted the quest, but not yet reached its
     * completion criterion.
     */
		STATE_ACCEPTED = 3,
		
		
		/**
     * Indicates that the quest has completed its goal and can now be claimed.
     */
		STATE_COMPLETED = 4,
		
		
		STATE_EXPIRED = 5,
		

		/**
     * Indicates that the quest has been deemed to have failed, depending on
     * custom criteria.
     */
		STATE_FAILED = 6
	}
