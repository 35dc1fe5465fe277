/*
 * Three quest list filters; showAll is 0 and the default value.
 */
using UnityEngine;

public enum ListQuestStates{
	showAll,showCompleted,showIncomplete
}
