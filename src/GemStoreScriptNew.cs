/*
 * Refreshes the gem store's gem and coin labels whenever this object is enabled.
 */
using UnityEngine;

public class GemStoreScriptNew : MonoBehaviour {
    public GemStoreManager gemStoreManager;

    void OnEnable()
    {
        gemStoreManager.UpdateGemInfo();
    }
}
