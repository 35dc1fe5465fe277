/// <summary>
/// Four request action kinds; Undefined is last at 3, so the default is Send.
/// </summary>
public enum FBAppRequestActionType{
	Send,AskFor,Turn,Undefined
}
