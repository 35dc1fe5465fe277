/*
 * Vend kinds; unassigned is 0, so default-initialized values read unassigned.
 */
using UnityEngine;

public enum VendTypes
{
	unassigned
	,coins
	,gems
	,characters
	,cosmetics
	,skills
}
