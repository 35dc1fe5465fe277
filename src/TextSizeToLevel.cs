/*
 * Sets this label's font size from how many characters the player level has when written out. One
 * to four characters give 40, 35, 30 and 20; any other length leaves the size unchanged.
 */
using UnityEngine;

public class TextSizeToLevel : MonoBehaviour
{
    private void OnEnable()
    {
        // Checked only on enable, so a level change while the label is showing keeps the old size.
        if (PlayerStats.singletonInstance.level.ToString().Length == 1)
        {
            GetComponent<UnityEngine.UI.Text>().fontSize = 40;
        }

        if (PlayerStats.singletonInstance.level.ToString().Length == 2)
        {
            GetComponent<UnityEngine.UI.Text>().fontSize = 35;
        }

        if (PlayerStats.singletonInstance.level.ToString().Length == 3)
        {
            GetComponent<UnityEngine.UI.Text>().fontSize = 30;
        }

        if (PlayerStats.singletonInstance.level.ToString().Length == 4)
        {
            GetComponent<UnityEngine.UI.Text>().fontSize = 20;
        }
    }
}
