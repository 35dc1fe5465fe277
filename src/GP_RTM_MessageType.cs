/// <summary>
/// Message kinds Reliable 0 and Unreliable 1, matching GP_RTM_PackageType's numbers.
/// </summary>
public enum GP_RTM_MessageType
	{
		Reliable = 0,
		Unreliable = 1
	}
