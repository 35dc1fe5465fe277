/*
 * Sets the help box container active or inactive to match showHelpBox on every physics step.
 */
using UnityEngine;

public class HelpBox : MonoBehaviour {

    public GameObject myHelpBoxContainer;
    public bool showHelpBox;

    
    void FixedUpdate()
    {
        if (showHelpBox)
        {
            myHelpBoxContainer.SetActive(true);
        }
        else
        {
            myHelpBoxContainer.SetActive(false);
        }
    }
}
