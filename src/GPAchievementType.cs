/// <summary>
/// TYPE_STANDARD is 0, so an unset type reads as standard.
/// </summary>
public enum GPAchievementType
	{
		/**
     * A standard achievement. This type of achievement can be unlocked only once.
     */
		TYPE_STANDARD = 0,
		
		/**
     * An incremental achievement. Clients can increment an incremental
     * achievement multiple times.
     */
		TYPE_INCREMENTAL = 1
	}
