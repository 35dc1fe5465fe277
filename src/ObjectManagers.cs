/*
 * Keeps one persistent set of gym equipment objects and shows, hides, reparents or unparents them
 * to match PlayerAnimation's current lift style. ActivateObject and DeactivateObject toggle the
 * pieces for that style. UpdatePivot attaches the style's weights to the character's forearms, and
 * UpdateDetach unparents weights that are already inactive. Each method reads myLiftStyles when it
 * is called, so the style must be set first. At most one branch per method matches, because the
 * style is a single enum value.
 */
using UnityEngine;
using System.Collections.Generic;				//Needed to use lists



public class ObjectManagers : MonoBehaviour
{
	public static ObjectManagers _instance;
	
	/// <summary>
	/// Lazy accessor: if it is called before any Awake has set _instance, it finds the first
	/// ObjectManagers in the scene and marks it to persist across scene loads.
	/// </summary>
	public static ObjectManagers singletonInstance
	{
		get
		{
			if (_instance == null)
			{
				_instance = GameObject.FindObjectOfType<ObjectManagers>();
				DontDestroyOnLoad(_instance.gameObject);
			}
			return _instance;
		}
	}
	/// <summary>
	/// The first instance to wake becomes the singleton and survives scene loads. Any later copy,
	/// such as one in a reloaded scene, destroys its whole GameObject so the equipment references
	/// stay unique.
	/// </summary>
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

	public GameObject machineSquatStand;
	public GameObject machinePullUp;
	public GameObject machineBench;
	public GameObject machineBenchAddon;
	public GameObject machineBenchBar;
	public GameObject dumbellR;
	public GameObject dumbellL;
	public GameObject rowDumbellR;
	public GameObject rowDumbellL;

	/// <summary>
	/// Start fills this list with the eight movable weights, and DetachParents scans it to decide
	/// which ones to unparent.
	/// </summary>
	public List<GameObject> weightsChildren;
	public GameObject squatBar;
	public GameObject deadLiftBar;
	public GameObject realDeadLiftBar;

	// Use this for initialization
	void Start ()
	{
		weightsChildren.Add (dumbellL);
		weightsChildren.Add (dumbellR);
		weightsChildren.Add (rowDumbellL);
		weightsChildren.Add (rowDumbellR);
		weightsChildren.Add (machineBenchBar);
		weightsChildren.Add (squatBar);
		weightsChildren.Add (deadLiftBar);
		weightsChildren.Add (realDeadLiftBar);
	}
	
	void FixedUpdate ()
	{
		
	}

	/// <summary>
	/// For bench press and squat, this also clears popUpBool on the bar's Pop component. The squat,
	/// bicep curl and deadlift bars are also unparented, so they stop following the character's
	/// forearm transform.
	/// </summary>
	public void DeactivateObject()
	{
		if(PlayerAnimation.singletonInstance.myLiftStyles == liftStyles.Pull)
		{
			machinePullUp.SetActive (false);
		}
		
		if(PlayerAnimation.singletonInstance.myLiftStyles == liftStyles.dumbellpress)
		{
			dumbellL.SetActive (false);
			dumbellR.SetActive (false);
			machineBench.SetActive (false);
		}

		if(PlayerAnimation.singletonInstance.myLiftStyles == liftStyles.row)
		{
			rowDumbellL.SetActive (false);
			rowDumbellR.SetActive (false);
		}

		if(PlayerAnimation.singletonInstance.myLiftStyles == liftStyles.benchpress)
		{
			machineBench.SetActive (false);
			machineBenchAddon.SetActive (false);
			machineBenchBar.SetActive (false);
			ObjectManagers.singletonInstance.machineBenchBar.GetComponent<Pop>().popUpBool = false;
		}
		
		if(PlayerAnimation.singletonInstance.myLiftStyles == liftStyles.squat)
		{
			machineSquatStand.SetActive (false);
			squatBar.SetActive (false);
			ObjectManagers.singletonInstance.squatBar.GetComponent<Pop>().popUpBool = false;
			squatBar.transform.parent = null;
		}
		
		if(PlayerAnimation.singletonInstance.myLiftStyles == liftStyles.bicepcurl)
		{
			deadLiftBar.SetActive (false);
			deadLiftBar.transform.parent = null;
		}
		
		if(PlayerAnimation.singletonInstance.myLiftStyles == liftStyles.deadlift)
		{
			realDeadLiftBar.SetActive (false);
			realDeadLiftBar.transform.parent = null;
		}
	}

	/// <summary>
	/// Mirrors DeactivateObject, but reparents nothing; UpdatePivot does the attaching to the
	/// character.
	/// </summary>
	public void ActivateObject()
	{
		if(PlayerAnimation.singletonInstance.myLiftStyles == liftStyles.Pull)
		{
			machinePullUp.SetActive (true);
		}
		
		if(PlayerAnimation.singletonInstance.myLiftStyles == liftStyles.dumbellpress)
		{
			dumbellL.SetActive (true);
			dumbellR.SetActive (true);
			machineBench.SetActive (true);
		}

		if(PlayerAnimation.singletonInstance.myLiftStyles == liftStyles.row)
		{
			rowDumbellL.SetActive (true);
			rowDumbellR.SetActive (true);
		}

		if(PlayerAnimation.singletonInstance.myLiftStyles == liftStyles.benchpress)
		{
			machineBench.SetActive (true);
			machineBenchAddon.SetActive (true);
			machineBenchBar.SetActive (true);
			ObjectManagers.singletonInstance.machineBenchBar.GetComponent<Pop>().popUpBool = true;
		}

		if(PlayerAnimation.singletonInstance.myLiftStyles == liftStyles.squat)
		{
			machineSquatStand.SetActive (true);
			squatBar.SetActive (true);
			ObjectManagers.singletonInstance.squatBar.GetComponent<Pop>().popUpBool = true;
		}
		
		if(PlayerAnimation.singletonInstance.myLiftStyles == liftStyles.bicepcurl)
		{
			deadLiftBar.SetActive (true);
		}
		
		if(PlayerAnimation.singletonInstance.myLiftStyles == liftStyles.deadlift)
		{
			realDeadLiftBar.SetActive (true);
		}
	}

	/// <summary>
	/// Only the branch for the current style runs. Dumbbell press and row collect both dumbbells,
	/// the other lifts collect their single bar, and the result goes to DetachParents.
	/// </summary>
	public void UpdateDetach()
	{
		List<GameObject> objects = new List<GameObject>();
		if(PlayerAnimation.singletonInstance.myLiftStyles == liftStyles.dumbellpress)
		{
			objects.Add (dumbellL);
			objects.Add (dumbellR);
			DetachParents(objects);
		}
		
		if(PlayerAnimation.singletonInstance.myLiftStyles == liftStyles.row)
		{
			objects.Add (rowDumbellL);
			objects.Add (rowDumbellR);
			DetachParents(objects);
		}
		
		if(PlayerAnimation.singletonInstance.myLiftStyles == liftStyles.benchpress)
		{
			objects.Add (machineBenchBar);
			DetachParents(objects);
		}
		
		if(PlayerAnimation.singletonInstance.myLiftStyles == liftStyles.squat)
		{
			objects.Add(squatBar);
			DetachParents(objects);
		}
		
		if(PlayerAnimation.singletonInstance.myLiftStyles == liftStyles.bicepcurl)
		{
			objects.Add (deadLiftBar);
			DetachParents(objects);
		}
		
		if(PlayerAnimation.singletonInstance.myLiftStyles == liftStyles.deadlift)
		{
			objects.Add(realDeadLiftBar);
			DetachParents(objects);
		}
	}

	/// <summary>
	/// Unparents each entry of weightsChildren whose own active flag is off. For example, after
	/// DeactivateObject hides both row dumbbells, both are detached. Which entries are detached
	/// depends only on their active flags.
	/// </summary>
	void DetachParents(List<GameObject> mainObjects)
	{
		for(int i = 0;i<weightsChildren.Count;i++)
		{
			if(!weightsChildren[i].activeSelf)
			{
				weightsChildren[i].transform.parent = null;
			}
		}
	}

	/// <summary>
	/// Activates the character, parents the current lift's weights to the forearms from its
	/// characterBodyParts, and then calls PlayerAnimation.SnapBack.
	/// </summary>
	public void UpdatePivot(Animator charAnimator)
	{
		charAnimator.gameObject.SetActive(true);
		if(PlayerAnimation.singletonInstance.myLiftStyles == liftStyles.dumbellpress)
		{
			// Setting Transform.parent keeps the world position, so the old local position is
			// saved and reapplied. This gives the same offset relative to the new forearm, and the
			// fixed local rotations are then applied.
			Vector3 tempPos = dumbellR.transform.localPosition;
			dumbellR.transform.parent = charAnimator.gameObject.GetComponent<characterBodyParts>().forearmRight.transform;
			dumbellR.transform.localPosition = tempPos;
			dumbellR.transform.localEulerAngles = new Vector3(354.41f,230.86f,352.77f);

			Vector3 tempPos1 = dumbellL.transform.localPosition;
			dumbellL.transform.parent = charAnimator.gameObject.GetComponent<characterBodyParts>().forearmLeft.transform;
			dumbellL.transform.localPosition = tempPos1;
			dumbellL.transform.localEulerAngles = new Vector3(353.88f,130.23f,6.77f);

		}
		
		if(PlayerAnimation.singletonInstance.myLiftStyles == liftStyles.row)
		{
			Vector3 tempPos = rowDumbellR.transform.localPosition;
			rowDumbellR.transform.parent = charAnimator.gameObject.GetComponent<characterBodyParts>().forearmRight.transform;
			rowDumbellR.transform.localPosition = tempPos;
			
			Vector3 tempPos1 = rowDumbellL.transform.localPosition;
			rowDumbellL.transform.parent = charAnimator.gameObject.GetComponent<characterBodyParts>().forearmLeft.transform;
			rowDumbellL.transform.localPosition = tempPos1;
		}
		
		if(PlayerAnimation.singletonInstance.myLiftStyles == liftStyles.benchpress)
		{
			Vector3 tempPos = machineBenchBar.transform.localPosition;
			machineBenchBar.transform.parent = charAnimator.gameObject.GetComponent<characterBodyParts>().forearmRight.transform;
			machineBenchBar.transform.localPosition = tempPos;
		}
		
		if(PlayerAnimation.singletonInstance.myLiftStyles == liftStyles.squat)
		{
			Vector3 tempPos = squatBar.transform.localPosition;
			squatBar.transform.parent = charAnimator.gameObject.GetComponent<characterBodyParts>().forearmRight.transform;
			squatBar.transform.localPosition = tempPos;
		}
		
		// The bicep curl and deadlift bars only get a new parent, so they keep their current world
		// position rather than a reapplied local offset.
		if(PlayerAnimation.singletonInstance.myLiftStyles == liftStyles.bicepcurl)
		{
			Vector3 tempPos = deadLiftBar.transform.localPosition;
			float myPosX = deadLiftBar.transform.position.x;
			deadLiftBar.transform.parent = charAnimator.gameObject.GetComponent<characterBodyParts>().forearmLeft.transform;
		}
		
		if(PlayerAnimation.singletonInstance.myLiftStyles == liftStyles.deadlift)
		{
			Vector3 tempPos = realDeadLiftBar.transform.localPosition;
			realDeadLiftBar.transform.parent = charAnimator.gameObject.GetComponent<characterBodyParts>().forearmLeft.transform;
		}

		PlayerAnimation.singletonInstance.SnapBack();
	}
}
