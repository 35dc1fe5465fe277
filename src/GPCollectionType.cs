/// <summary>
/// GLOBAL is 0, so an unset collection type aggregates over all players.
/// </summary>
public enum GPCollectionType
	{
		/**
     * Indicates that the data should aggregate over all players.
     */
		GLOBAL = 0,
		
		/**
     * Indicates that the data should aggregate over the player's social graph.
     */
		FRIENDS = 1
	}
