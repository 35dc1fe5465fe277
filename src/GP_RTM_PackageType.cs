/// <summary>
/// Same numbers as GP_RTM_MessageType, so a cast maps RELIABLE to Reliable and UNRELIABLE to
/// Unreliable.
/// </summary>
public enum GP_RTM_PackageType
	{
		RELIABLE = 0,
		UNRELIABLE = 1
	}
