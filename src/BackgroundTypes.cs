/*
 * Ten background identifiers; bgGreen is 0 and so the default value.
 */
using UnityEngine;

public enum BackgroundTypes {
	bgGreen
	,bgBlue, bg3
	,ironForge, winterTusk, chaos , hades, zeus, ares, atlas
}
