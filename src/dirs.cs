/// <summary>
/// Two directions; horizontal is 0 and the default, vertical is 1.
/// </summary>
public enum dirs {
	horizontal,vertical
};
