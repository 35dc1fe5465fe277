/*
 * Runs a staged first-play tutorial and reveals UI according to player level. Awake marks the
 * tutorial finished from level 4 upward. CheckTutorialSection then resumes any saved stage from
 * "tutstack", hides every listed canvas and object, and waits in SlowUpdate until the game starts
 * before UpdateScript reveals what the level allows. Each call to UpdateMyTutStack advances
 * stackIndex by one stage, saves it, and switches touch input, the blockers and the item popup's
 * tutorial mode. Stage 4 ends the tutorial.
 */
using UnityEngine;
using System.Collections;

public class tutorial : MonoBehaviour
{
    public GameObject[] Hide;
    public GameObject[] HideGameObjects;

    public PopUpMenu itemPopUpMenu;
    public UnityEngine.UI.ScrollRect itemScrollRect;

    public GameObject blockerLeft;
    public GameObject blocker;

    public int stackIndex;

    public int showUnityAd = 5;
    public int showGift = 5;
    public int showSkillLvl = 10;

    public void CheckTutorialSection()
    {
      if (PlayerPrefs.HasKey("tutstack"))
      {
      // One is subtracted because UpdateMyTutStack increments before acting, so a saved 2 becomes
      // 1, then 2, and replays stage 2's settings.
      stackIndex = PlayerPrefs.GetInt("tutstack") - 1;
      UpdateMyTutStack();
        }

      for (int i = 0; i < Hide.Length; i++)
      {
          Hide[i].GetComponent<Canvas>().enabled = false;
      }

      for (int i = 0; i < HideGameObjects.Length; i++)
      {
          HideGameObjects[i].SetActive(false);
      }

      StartCoroutine(SlowUpdate());

      // From level 3 upward the first canvas is shown again right after the loop above hid it.
      if (PlayerStats.singletonInstance.level >= 3)
      {
          Hide[0].GetComponent<Canvas>().enabled = true;
      }
      
    }

    void Awake()
    {
        if (PlayerStats.singletonInstance.level >= 4)
        {
                if (!PlayerPrefs.HasKey("tut1"))
                {
                    PlayerPrefs.SetString("tut1", "done");
                }

                // Saving 4 makes CheckTutorialSection replay stage 4, which turns touch on, hides
                // both blockers and unlocks horizontal scrolling.
                stackIndex = 4;
                PlayerPrefs.SetInt("tutstack", 4);
        }

    CheckTutorialSection();

    }

    IEnumerator SlowUpdate()
    {
        // Polls once per frame until the game has started.
        while (!PlayerAnimation.singletonInstance.gameStarted)
        {
            yield return null;
        }

        UpdateScript();
    }

    public void UpdateMyTutStack()
    {
        // Values above 4 match no stage, so further calls change nothing but the counter.
        stackIndex++;
      if (stackIndex == 1)
      {
          TouchInput.singletonInstance.canTouch = false;
          PlayerPrefs.SetInt("tutstack", 1);
      }

      if (stackIndex == 2)
      {
              PlayerPrefs.SetInt("tutstack", 2);
      itemScrollRect.horizontal = false;
      itemPopUpMenu.DpcSpeech.SetActive(false);

      // At stage 2 touch is allowed, but horizontal scrolling of the item list stays locked until
      // stage 4.
      TouchInput.singletonInstance.canTouch = true;
      blockerLeft.SetActive(false);
      itemPopUpMenu.isTut = false;
      itemPopUpMenu.popSpeed = itemPopUpMenu.popStartSpeed;

      }

      if (stackIndex == 3)
      {
              PlayerPrefs.SetInt("tutstack", 3);
      itemPopUpMenu.DpcSpeech.SetActive(false);
        TouchInput.singletonInstance.canTouch = false;
            print("Stack 3, " + TouchInput.singletonInstance.canTouch);
      itemPopUpMenu.isTut = true;
      itemPopUpMenu.TutTurnOnDpsFunc();
      blocker.transform.localPosition = new Vector3(33.3f, -16.6f, 0);

            print("Stack 3, " + TouchInput.singletonInstance.canTouch);
            blockerLeft.SetActive(true);

      }

      if(stackIndex == 4)
      {
          PlayerPrefs.SetInt("tutstack", 4);
        TouchInput.singletonInstance.canTouch = true;
        itemPopUpMenu.DpcSpeech.SetActive(false);
      itemPopUpMenu.DpsSpeech.SetActive(false);
      itemPopUpMenu.isTut = false;
            itemPopUpMenu.popSpeed = itemPopUpMenu.popStartSpeed;
      blockerLeft.SetActive(false);
      blocker.SetActive(false);
      itemScrollRect.horizontal = true;

          PlayerPrefs.SetString("tut1", "done");

      }

    }


    public void UpdateScript()
    {
        if (!PlayerAnimation.singletonInstance.gameStarted) { return; }

        // HideGameObjects needs at least seven entries because indices 0 to 6 are used below, with
        // index 6 shown only from level 31.
        if(PlayerStats.singletonInstance.level > 1)
        {
            HideGameObjects[5].SetActive(true);        
        }

        if (PlayerStats.singletonInstance.level > 3)
        {
            HideGameObjects[4].SetActive(true);  // Star Boss
            HideGameObjects[3].SetActive(true);
        }
        else
        {
            HideGameObjects[4].SetActive(false);  // Star Boss
        }

        // At exactly level 3 with no stage yet, a dpc below 7 starts stage 1. Because that branch
        // sets stackIndex to 1, the dps check starts stage 2 only when dpc is 7 or more and dps is
        // 0.
        if(PlayerStats.singletonInstance.level == 3)
        {
            // If DPC
            if(PlayerStats.singletonInstance.dpc < 7 && stackIndex == 0)
            {
                Hide[0].GetComponent<Canvas>().enabled = true;
                TouchInput.singletonInstance.canTouch = false;

                itemPopUpMenu.TutorialActivateItemTab();

                blocker.SetActive(true);

                stackIndex = 1;

            }

            if (PlayerStats.singletonInstance.dps == 0 && stackIndex == 0)
            {
                itemScrollRect.horizontal = false;


                blocker.SetActive(true);
                stackIndex = 2;

            }

        }

        if(PlayerStats.singletonInstance.level >= 3)
        {
            Hide[0].GetComponent<Canvas>().enabled = true;
        }

        if(PlayerStats.singletonInstance.level >= 31)
        {
            HideGameObjects[6].SetActive(true);
        }

        // With the defaults, index 0 and 1 appear from level 5 and index 2 from level 10.
        if(PlayerStats.singletonInstance.level >= showUnityAd)
        {
            HideGameObjects[0].SetActive(true);
            HideGameObjects[1].SetActive(true);
        }

        if (PlayerStats.singletonInstance.level >= showSkillLvl)
        {
            HideGameObjects[2].SetActive(true);
        }


    }

}
