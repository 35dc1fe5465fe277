/*
 * Four device layout categories; normal is 0 and the default value.
 */
using UnityEngine;

public enum DeviceTypeIs{
	normal , halfIpad, ipad , tenX16

};
