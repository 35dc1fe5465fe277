/// <summary>
/// Two request states; Pending is 0, so default values read Pending.
/// </summary>
public enum FBAppRequestState{
	Pending,Deleted
}
