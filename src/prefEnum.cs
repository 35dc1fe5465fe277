/// <summary>
/// Three preference selectors: prefCharacterSelected 0, prefWeightSelected 1, items 2.
/// </summary>
public enum prefEnum
{
	prefCharacterSelected,prefWeightSelected,items
};
