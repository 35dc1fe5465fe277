/*
 * Challenge backgrounds sharing names with BackgroundTypes but not numbers: ironForge is 1 here, 3
 * there.
 */
using UnityEngine;

public enum ChallengeBgTypes{
	none
	,ironForge, winterTusk, chaos, hades, zeus, ares, atlas
}
