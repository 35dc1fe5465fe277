/*
 * A persistent singleton that holds the plate colour array. Its accessor and Awake follow the same
 * find-or-keep-first, destroy-duplicates pattern as ObjectManagers.
 */
using UnityEngine;
using System.Collections.Generic;				//Needed to use lists



public class PlateManager : MonoBehaviour
{
	private static PlateManager _instance;
	
	public static PlateManager singletonInstance
	{
		get
		{
			if (_instance == null)
			{
				_instance = GameObject.FindObjectOfType<PlateManager>();
				DontDestroyOnLoad(_instance.gameObject);
			}
			return _instance;
		}
	}
	
	void Awake()
	{
		if(_instance == null)
		{
			_instance = this;
			DontDestroyOnLoad(this);
		}
		else if(this != _instance)
		{
			Destroy (this.gameObject);
		}
	}

	public Color[] plateColors;
}
