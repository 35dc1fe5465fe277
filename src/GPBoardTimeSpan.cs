/// <summary>
/// TODAY is 0 and the default. Values rise with span length, 0 to 2.
/// </summary>
public enum GPBoardTimeSpan
	{
		/**
     * Indicates that the data should be aggregated for a time span of one
     * day.
     */
		TODAY = 0,
		
		/**
     * Indicates that the data should be aggregated for a time span of one
     * week.
     */
		WEEK = 1,
		
		/**
     * Indicates that the data should be aggregated over all time.
     */
		ALL_TIME = 2
	}
