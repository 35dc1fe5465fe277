/*
 * Builds a horizontal picker from the library's character or weight prefabs and highlights the
 * item nearest the first item's starting position. Start lays the items out in a row sized to fit
 * them. Each FixedUpdate clamps the scroll, picks the item in range, grows it and shrinks the
 * others through each item's mover and mySize values.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class CharacterScrollScript : MonoBehaviour {

    public RectTransform container;
    public RectTransform scrollArea;
    public Text itemText;
    public Text descriptionText;
    public Text lastSelectedText;

    private float limitX;
    private float startX;
    private float noOfItem   = 8;
    private float itemWidth  = 150;
    private float itemHeight = 150;
    private float padding    = 20;
    /// <summary>
    /// Half-width of the selection band around startX.
    /// </summary>
    private float selectRange = 60;
    public float selectedSize = 1.3f;
    public float deSelectedSize = 0.8f;

    public List<GameObject>        itemList;
    private List<GameObject>       itemListTemp;
    public GameObject               selectedItem;

    public LibraryInfo lib;

    public EnumItems targetThisItem;

    void Start()
    {
        if(targetThisItem == EnumItems.UseCharacterList){
            itemListTemp = LibraryInfo.singletonInstance.getCharacterList();
        }
        if(targetThisItem == EnumItems.UseWeightList){
            itemListTemp = LibraryInfo.singletonInstance.getWeightList();
        }
        SetScrollArea();
        GenerateItems();
        // The saved character name is shown, and the index of the matching item is printed.
        string character = SaveInfo.singletonInstance.GetMyInfo(prefEnum.prefCharacterSelected);
        lastSelectedText.text = character;
        for(int i = 0; i < itemList.Count; i++){
            if(itemList[i].GetComponent<Items>().itemName == character){
                print(i);
            }
        }
    }

    void FixedUpdate()
    {
        SetLimitArea();
        SelectItem();
        ShowSelectItem();
        HiddenNonSelectItems();
    }

    void SetScrollArea()
    {
        // The width is n items plus n-1 gaps: with 5 items, 5·150 + 4·20 = 830. Then limitX = 415
        // − 75 = 340, and the area is shifted by that amount, which offsets the first item's x of
        // −340.
        scrollArea.sizeDelta = new Vector2(itemListTemp.Count * itemWidth + padding * (itemListTemp.Count - 1), itemHeight);
        limitX = (scrollArea.sizeDelta.x / 2) - (itemWidth / 2);
        scrollArea.anchoredPosition +=new Vector2(limitX,0);
    }

    void GenerateItems()
    {
        for(int i = 0; i < itemListTemp.Count; i++)
        {
            GameObject item = Instantiate(itemListTemp[i]);
            item.transform.SetParent(scrollArea.transform);
            RectTransform itemRect = item.GetComponent<RectTransform>();
            itemRect.anchoredPosition = Vector3.zero;
            // x = −width/2 + 75 + 170·i, so with 5 items item 1 lands at −415 + 75 + 170 = −170.
            itemRect.anchoredPosition = new Vector3(-(scrollArea.sizeDelta.x / 2) + ((itemWidth / 2) + itemWidth * i), 0, 0);
            itemRect.anchoredPosition += new Vector2(padding * i, 0); 
            Items thisItem = item.GetComponent<Items>();
            thisItem.mySize = new Vector3(deSelectedSize, deSelectedSize, deSelectedSize);
            item.name = thisItem.itemName;
            itemList.Add(item);
            // World x of the first item right after layout, before any scrolling; SelectItem uses
            // it as the selection centre.
            startX = itemList[0].transform.position.x;
        }
    }

    /// <summary>
    /// Keeps the scroll position within ±limitX and stops the ScrollRect's motion at either edge.
    /// </summary>
    void SetLimitArea()
    {
        if(scrollArea.anchoredPosition.x > limitX)
        {
            scrollArea.anchoredPosition = new Vector2(limitX, 0);
            container.GetComponent<ScrollRect>().velocity = Vector2.zero;
        }
        if(scrollArea.anchoredPosition.x < -limitX)
        {
            scrollArea.anchoredPosition = new Vector2(-limitX, 0);
            container.GetComponent<ScrollRect>().velocity = Vector2.zero;
        }
    }

    /// <summary>
    /// The last item whose x lies in [startX − 60, startX + 60) wins. If none does, the previous
    /// selection stays.
    /// </summary>
    void SelectItem()
    {
        for(int i = 0; i < itemList.Count; i++)
        {
            float lowerLimit = startX - selectRange, upperLimit = startX + selectRange;
            if(itemList[i].transform.position.x >= lowerLimit)
            {
                if(itemList[i].transform.position.x < upperLimit)
                {
                    selectedItem = itemList[i].gameObject;
                }
            }
        }
    }

    /// <summary>
    /// When an item is newly selected, mover restarts at 0 and grows 4 per second, so scaling up to
    /// selectedSize takes about 0.25 s. mySize records the current scale so that a later shrink
    /// starts from it.
    /// </summary>
    void ShowSelectItem()
    {
        if(selectedItem != null)
        {
            Items thisItem = selectedItem.GetComponent<Items>();
            Vector3 sizeTo = new Vector3(selectedSize, selectedSize, selectedSize);
            Vector3 sizeNormal = new Vector3(deSelectedSize, deSelectedSize, deSelectedSize);
            itemText.text = thisItem.itemName;
            descriptionText.text = thisItem.itemDescriptions;
            if(!thisItem.active){thisItem.mover = 0;}
            thisItem.active = true;
            if(thisItem.mover < 1){thisItem.mover += Time.deltaTime*4;}else{thisItem.mover = 1;}
            thisItem.mySize = selectedItem.transform.localScale;
            selectedItem.transform.localScale = Vector3.Lerp(sizeNormal, sizeTo, thisItem.mover);
        }
    }


    /// <summary>
    /// Items lose the selection when mover resets to 0. mover then grows 8 per second, shrinking
    /// each item from its recorded mySize to deSelectedSize in about 0.125 s.
    /// </summary>
    void HiddenNonSelectItems()
    {
        for(int i = 0; i < itemList.Count; i++)
        {
            RectTransform itemRect = itemList[i].GetComponent<RectTransform>();
            Items thisItem = itemList[i].GetComponent<Items>();
            if(itemList[i] != selectedItem)
            {
                Vector3 sizeNormal = new Vector3(deSelectedSize, deSelectedSize, deSelectedSize);
                if(thisItem.active){thisItem.mover = 0;}
                if(thisItem.mover < 1){thisItem.mover += Time.deltaTime*8;}else{thisItem.mover = 1;}
                thisItem.active = false;
                itemList[i].transform.localScale = Vector3.Lerp(thisItem.mySize, sizeNormal, thisItem.mover);
            }
        }
    }
}
