/*
 * At start, it appends every direct child of groupOfUsers to listOfUsers.
 */
using UnityEngine;
using System.Collections.Generic;

public class DisplayFBLeader : MonoBehaviour
{
	public Transform groupOfUsers;
	public List<GameObject> listOfUsers;


	void Start()
	{
		foreach (Transform child in groupOfUsers)
		{
			listOfUsers.Add(child.gameObject);
		}
	}


}
