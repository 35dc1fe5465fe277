/*
 * A prompt that offers Play Game Services sign-in and can remember the answer in PlayerPrefs. On
 * Start, if remembering is on, the saved answer is replayed at once through Yes or No. Either one
 * stores the answer and the toggle state and then hides the prompt. Yes also starts initialization
 * and login.
 */
using UnityEngine;
using UnityEngine.UI;
using Prime31;

public class googlePrompt : MonoBehaviour {

    public Toggle rememberToggle;
    public PlayGameServicesUI playS;

    void Start()
    {
        // Get the remember setting
        int rememberSetting = PlayerPrefs.GetInt("remmeplz", 0);
        // The saved answer is 1 for yes and 0 for no, and it defaults to no when the key is
        // missing.
        int savedAnswer = PlayerPrefs.GetInt("remmeplz2", 0);
        if (rememberSetting == 0)
        {
            rememberToggle.isOn = false;
        }
        else
        {

            // Check if Yes or No was set
           
           
            rememberToggle.isOn = true;

            if (savedAnswer == 0)
            {

                No();

            }
            else
            {
                Yes();
            }

        }

    }

    public void No()
    {
        PlayerPrefs.SetInt("remmeplz2", 0);

        print("no");

        SetToggleValue();

        gameObject.SetActive(false);

    }

    public void Yes()
    {

        playS.InitAndLogin();

        print("yes");

        PlayerPrefs.SetInt("remmeplz2", 1);

        SetToggleValue();

        gameObject.SetActive(false);

    }


    public void SetToggleValue()
    {

        // The toggle is read when an answer is given, so unticking it before answering makes the
        // next Start show the prompt again.
        if (rememberToggle.isOn)
        {
            PlayerPrefs.SetInt("remmeplz", 1);
        }
        else
        {
            PlayerPrefs.SetInt("remmeplz", 0);
        }

    }

}
