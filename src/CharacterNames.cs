/*
 * Forty-four character identifiers numbered by position, genericModel at 0 through capt at 43, so
 * inserting a name shifts every later value and any number already stored for it.
 */
using UnityEngine;

public enum CharacterNames
{
	genericModel
	,robotcop
	,goku
	,riffRaff
	,kaiGreene
	,richPiana
	,brucelee
	,chrisJones
	,elliotHulse
	,hulkHogan
	,kaliMuscle
	,leePreist
	,ronnieColeMan
	,arnold
	,theRock
	,zyzz
	,lumimarco
	,phillHeath
	,ctFletcher
	,hanSolo
	,hodge1
	,frankYang
	,demon
	,zombie
	,maxMan
	,chuck
	,hotDawg
	,merica
	,gladi
	,waldo
	,warrior
	,yolo
	,maxMan2
	,girl01
	,girlLisa
	,goldenBoy
	,retro
	,iron,tusk, hades, zeus, ares, atlas
	,capt
	
};
