/*
 * Nine positions listed row by row, so value/3 gives the row and value%3 the column: Right is 5,
 * row 1, column 2.
 */
using UnityEngine;

public enum ScreenPosition{
	UpperLeft, UpperMiddle, UpperRight, Left, Middle, Right, LowerLeft, LowerMiddle, LowerRight
};
