/*
 * At Start, builds one cup icon per available quest under parent. Every frame it then clamps the
 * scrolled list. The lower limit is the starting Y. The upper limit lets the list scroll until the
 * last ten rows plus 150 units are reachable, and lists of ten rows or fewer stay pinned at the
 * start.
 */
using UnityEngine;
using UnityEngine.UI;

public class questScrollArea : MonoBehaviour
{

    public ScrollRect scroll;

    public GameObject parent;
    public GameObject cupImage;
    public GameObject questManager;

    float startPosY;

    public Text listText;

    public float preferHeight;
    public float numberOfQuests;
    float extraDistance = 150;

    // Use this for initialization
    void Start()
    {
        startPosY = transform.localPosition.y;

        for(int i = 0; i < questManager.GetComponent<QuestManager>().myAvailableQuests.Count; i++)
        {

            // Each clone is copied from the cupImage template and told which quest index to watch.
            GameObject clone = Instantiate(cupImage);
            clone.transform.SetParent(parent.transform);
            clone.transform.localScale = Vector3.one;
            clone.GetComponent<cupScript>().questInfoId = i;
            clone.GetComponent<cupScript>().questManager = questManager.GetComponent<QuestManager>();
            clone.SetActive(true);

        }

      numberOfQuests = questManager.GetComponent<QuestManager>().myAvailableQuests.Count;

      print(numberOfQuests);

    }

    // Update is called once per frame
    void Update()
    {

        if (transform.localPosition.y < startPosY)
        {
            transform.localPosition = new Vector3(0,startPosY,0);
            scroll.velocity = Vector2.zero;
        }

        

        // preferHeight is refreshed at the end of each Update, so this uses the previous frame's
        // text height, or the inspector value on the first frame. The test is true exactly when
        // there are more than ten quests. For example, 20 quests and a height of 600 give rows of
        // 30, a limit of 300 and a maximum Y of 450.
        float rowHeight = preferHeight / numberOfQuests;
        if ( preferHeight > (rowHeight * 10))
        {
            float limit = ((numberOfQuests - 10) * rowHeight);

            if (transform.localPosition.y > limit + extraDistance)
            {
                transform.localPosition = new Vector3(0, limit + extraDistance, 0);
                scroll.velocity = Vector2.zero;
            }
        }
        else
        {
        scroll.velocity = Vector2.zero;
        transform.localPosition = new Vector3(0,startPosY,0);

        }


        preferHeight = listText.preferredHeight;
    }
}
