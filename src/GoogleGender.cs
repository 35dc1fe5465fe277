	/// <summary>
	/// Unknown is 0, so an unset gender reads as Unknown.
	/// </summary>
	public enum GoogleGender
	{
		/**
     * The user's gender is unknown.
     */
		Unknown,

		/**
     * The user is a male.
     */
		Male,

		/**
     * The user is a female.
     */
		Female
	}
