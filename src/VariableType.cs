/// <summary>
/// Four variable kinds, VarInt through VarString, numbered 0 to 3.
/// </summary>
public enum  VariableType
{
	VarInt,
		VarFloat,
		VarBool,
		VarString
};
