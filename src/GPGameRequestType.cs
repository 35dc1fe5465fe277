/// <summary>
/// Numbering starts at 1, so a default value of 0 names no request type.
/// </summary>
public enum GPGameRequestType
	{
		/**
     * Indicates that the request is sending a gift.
     */
		TYPE_GIFT = 1,

		TYPE_WISH = 2
	}
