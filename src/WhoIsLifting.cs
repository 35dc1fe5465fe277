/*
 * Eight lifter values; isHero0 to isHero3 equal the hero number plus one, so isHero2 is 3.
 */
using UnityEngine;

public enum WhoIsLifting{
	isPlayerTapping
	,isHero0
	,isHero1
	,isHero2
	,isHero3
	,singleSkillDmg0
	,singleSkillDmg2
	,singleSkillDmg3
};
