/*
 * On each physics step, shows the completed or incomplete sprite depending on the state of the
 * quest at questInfoId. questScrollArea fills in both questInfoId and questManager on each cloned
 * cup.
 */
using UnityEngine;
using UnityEngine.UI;

public class cupScript : MonoBehaviour
{

    public GameObject QuestManagerG;
    public int questInfoId;
    public Image thisImage;
    public QuestManager questManager;
    public Sprite completedSprite;
    public Sprite incompleteSprite;

    void FixedUpdate()
    {
        UpdateMyStatus();
    }

    void UpdateMyStatus()
    {
        if (questManager.myAvailableQuests[questInfoId].questState == QuestStates.QuestCompleted)
        {
            thisImage.sprite = completedSprite;
        }
        else
        {
            thisImage.sprite = incompleteSprite;
        }
    }
}
