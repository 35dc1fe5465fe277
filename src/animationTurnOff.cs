/*
 * Public hooks that stop the Animator or hide target, which falls back to this object when unset.
 */
using UnityEngine;

public class animationTurnOff : MonoBehaviour {
	public Animator thisAnimator;
	public GameObject target;

	void Start () 
	{
		if (target == null)
		{
			target = gameObject;
		}
	}

	void Update () 
	{
	
	}

	public void DisableAnimator ()
	{
		thisAnimator.enabled = false;
	}

	public void TurnOffObject ()
	{
		target.SetActive(false);
	}
}
