	/// <summary>
	/// Four profile image sizes; large is 0 and the default value.
	/// </summary>
	public enum FacebookProfileImageSize
	{
		large,
		normal,
		small,
		square
	}
