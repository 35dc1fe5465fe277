/*
 * Builds a horizontal strip of item buttons from one LibraryInfo list chosen by targetThisItem,
 * then loads saved data and closes its tab after one second. UpdateScrollArea, called from
 * outside, clamps the strip's scroll position to its ends. It also eases every item other than
 * selectedItem back to the deselected scale. SelectItem and ShowSelectItem pick and grow the item
 * nearest the first item's starting x.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Collections;

public class ScrollArea : MonoBehaviour {
	
	private float noOfItem = 8f;
	private float itemWidth = 150f;
	private float itemHeight = 150f;
	public float padding = -5;
	private float selectRange = 60f;
	
	
	public float selectedSize = 1.3f;
	public float deSelectedSize = 0.8f;

	public GameObject parent;

	public RectTransform container;
	public RectTransform scrollArea;

	public Text itemText;
	public Text descriptionText;

	public Text lastSelectedText;

	private float limitX;
	private float startX;
	public float marginR;
	public List<GameObject> itemList;
	private List<GameObject> itemListTemp;
	
	public GameObject selectedItem;

	public LibraryInfo lib;

	//for different kinds of scrollAreas
	public EnumItems targetThisItem;

	public GameObject thisTab;
	public bool startedUp;

	void Start () {
		if(targetThisItem == EnumItems.UseCharacterList)
			itemListTemp = LibraryInfo.singletonInstance.getCharacterList ();
		if(targetThisItem == EnumItems.UseWeightList)
			itemListTemp = LibraryInfo.singletonInstance.getWeightList ();
		if(targetThisItem == EnumItems.UseItemList)
			itemListTemp = LibraryInfo.singletonInstance.getItemList ();
		if(targetThisItem == EnumItems.UseEquipList)
			itemListTemp = LibraryInfo.singletonInstance.getEquipList ();
		if(targetThisItem == EnumItems.UseHeroesList)
			itemListTemp = LibraryInfo.singletonInstance.getHeroList ();
		if(targetThisItem == EnumItems.UseComesticList)
			itemListTemp = LibraryInfo.singletonInstance.getComesticList ();
		
		SetScrollArea ();
		GenerateItems ();
		SaveData.singletonInstance.Load (true);

		StartCoroutine (WaitToClose ());
	}

	IEnumerator WaitToClose () {
		yield return new WaitForSeconds (1f);
		if(thisTab != null)
			thisTab.SetActive (false);
	}

	public void UpdateScrollArea () {
		SetLimitArea ();
		HiddenNonSelectItems ();
		
	}
	
	private void SetScrollArea () {
		// The starting x becomes the right-hand scroll limit used by SetLimitArea.
		limitX = scrollArea.anchoredPosition.x;
	}
	
	
	private void GenerateItems () {
		for (int i = 0; i < itemListTemp.Count; i++) {
			GameObject item = Instantiate (itemListTemp[i]);
			item.transform.SetParent (scrollArea.transform);
			RectTransform itemRect= item.GetComponent <RectTransform> ();
			itemRect.anchoredPosition = Vector3.zero;
			
			item.transform.localPosition = new Vector3(GetComponent<RectTransform>().localPosition.x, GetComponent<RectTransform>().localPosition.y, 0);
			// Items sit one itemWidth apart plus padding, starting half an item in from the left
			// edge. With a 1200-wide area and padding -5, item 0 lands at -600+75-5 = -530 and
			// item 1 at -385, a step of 145.
			itemRect.anchoredPosition = new Vector3 (-scrollArea.sizeDelta.x / 2 + itemWidth / 2 + itemWidth * i ,0 ,0);	
			itemRect.anchoredPosition += new Vector2(padding * i, 0);

			itemRect.anchoredPosition += new Vector2 (padding, 0);
			Items items = item.GetComponent <Items> ();
			items.mySize = new Vector3 (deSelectedSize, deSelectedSize, deSelectedSize);
			item.name = items.itemName;
			itemList.Add (item);
			items.myId = i;
			
			
			// startX is the world x of the first item as spawned, the reference point for
			// selection.
			startX = itemList[0].transform.position.x;
			items.parent = parent;
			
		}
		
	}
	
	private void SetLimitArea () {
		// Scrolling past the start is snapped back, and the ScrollRect's fling is stopped.
		if (scrollArea.anchoredPosition.x > limitX) {
			scrollArea.anchoredPosition = new Vector2(limitX, scrollArea.anchoredPosition.y);
			container.GetComponent<ScrollRect>().velocity = Vector2.zero;
		}
		
		
		if (itemListTemp == null)
			return;
		
		// The left limit is the strip length less one item and two paddings, measured from limitX,
		// and never nearer than |limitX|. With 8 items, width 150, padding -5 and limitX 0, that
		// is 1200-35-160 = 1005, so x stops at -1005-marginR.
		float endLimit = itemListTemp.Count * itemWidth + padding * (itemListTemp.Count - 1) - Mathf.Abs (limitX);
		endLimit -= itemWidth - padding * 2;
		
		if (endLimit < Mathf.Abs (limitX))
			endLimit = Mathf.Abs (limitX);
		
		if (scrollArea.anchoredPosition.x < - endLimit - marginR) {
			scrollArea.anchoredPosition = new Vector2(-endLimit - marginR, scrollArea.anchoredPosition.y);
			container.GetComponent<ScrollRect>().velocity = Vector2.zero;
		}
	}
	
	private void SelectItem () {
		
		for (int i = 0; i < itemList.Count; i++) {
			
			float lowerLimit = startX - selectRange;
			float upperLimit = startX + selectRange ;
			
			// The last item whose x falls in [startX-60, startX+60) wins; if none does, the
			// previous selection stays.
			if (itemList[i].transform.position.x >= lowerLimit && itemList[i].transform.position.x < upperLimit) {
				selectedItem = itemList[i].gameObject;
			}
		}
	}
	
	
	private void ShowSelectItem () {
		
		if (selectedItem != null) {
			Items items = selectedItem.GetComponent <Items> ();
			
			Vector3 target = new Vector3 (selectedSize, selectedSize, selectedSize);
			Vector3 nonTarget = new Vector3 (deSelectedSize, deSelectedSize, deSelectedSize);
			
			// mover restarts from 0 when an item becomes selected, then grows at 4 per second,
			// taking about a quarter second.
			if (items.active == false)
				items.mover = 0;
			
			items.active = true;
			
			if (items.mover < 1)
				items.mover += Time.deltaTime * 4;
			else
				items.mover = 1;
			
			// The scale is stored before it is changed, so HiddenNonSelectItems can shrink the
			// item from where it was.
			items.mySize = selectedItem.transform.localScale;
			selectedItem.transform.localScale = Vector3.Lerp (nonTarget, target, items.mover);
			
		}
		
	}
	
	
	private void HiddenNonSelectItems () {
		for (int i = 0; i < itemList.Count; i++) {
			RectTransform rect = itemList[i].GetComponent <RectTransform> ();
			Items items = itemList[i].GetComponent <Items> ();	
			
			if (itemList[i] != selectedItem) {
				
				Vector3 nonTarget = new Vector3 (deSelectedSize, deSelectedSize, deSelectedSize);
				
				// A newly deselected item restarts its shrink from its stored mySize and reaches
				// deSelectedSize in about 1/8 s at 8 per second.
				if (items.active == true)
					items.mover = 0;
				
				if (items.mover < 1)
					items.mover += Time.deltaTime * 8;
				else
					items.mover = 1;
				
				items.active = false;
				itemList[i].transform.localScale = Vector3.Lerp (items.mySize, nonTarget, items.mover);
			}	
		}
	}
}
