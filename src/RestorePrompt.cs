/*
 * A restore button: UseButton loads or saves a snapshot through SaveData according to its flags,
 * and PromptCheck opens the PromptManager and passes it this component.
 */
using UnityEngine;

public class RestorePrompt : MonoBehaviour
{
    public bool loadRestore, saveRestore;
    public PromptManager pManager;

    public void UseButton()
    {
        if (loadRestore) {
            SaveData.singletonInstance.LoadFromRestoration();
        }
        if (saveRestore) {
            SaveData.singletonInstance.ButtonSaveSnap();
        }
    }

    public void PromptCheck()
    {
        pManager.gameObject.SetActive(true);
        pManager.rPrompt = GetComponent<RestorePrompt>();
    }
}
