/*
 * Builds a horizontal strip of copies of character or weight prefabs, one per player level, and
 * picks whichever copy sits where the first one started. Start records the strip's home position
 * and chooses the source list. SetScrollArea then sizes and offsets the strip, and GenerateItems
 * lays the copies out. Each FixedUpdate clamps the scroll, picks an item, grows the picked copy
 * and shrinks the rest, and rebuilds everything after a level change.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LevelScroll : MonoBehaviour {
	
	public RectTransform container;
	public RectTransform scrollArea;
	public Text itemText;
	public Text descriptionText;
	public Text lastSelectedText;
	public float padding = 20f;
	float noOfItem = 8f;
	float itemWidth = 150f;
	float itemHeight = 150f;
	float limitX;
	float startX;
	float selectRange = 60f;

	public float selectedSize = 1.3f;
	public float deSelectedSize = .8f;

	public List<GameObject> itemList;
	List<GameObject> itemListTemp;

	public GameObject selectedItem;
	public LibraryInfo lib;
	public EnumItems targetThisItem;
	public Vector2 scrollStartPos;

	int lastLevel;

	void Start () {
		scrollStartPos = scrollArea.anchoredPosition;

		// Only these two choices fill itemListTemp, which GenerateItems needs whenever the level
		// is above zero.
		if (targetThisItem == EnumItems.UseCharacterList) {
			itemListTemp = LibraryInfo.singletonInstance.getCharacterList ();
		}
		if (targetThisItem == EnumItems.UseWeightList) {
			itemListTemp = LibraryInfo.singletonInstance.getWeightList ();
		}
		startStuff ();
	}

	void startStuff () {
		SetScrollArea ();
		GenerateItems ();
	}
	
	void FixedUpdate () {
		SetLimitArea ();
		SelectItem ();
		ShowSelectItem ();
		HiddenNonSelectItems ();
		// A level change throws away every item and rebuilds the strip as Start does.
		if (lastLevel != PlayerStats.singletonInstance.level) {
			for (int i = 0; i < itemList.Count; i++) {
				Destroy (itemList [i]);
			}
			itemList.Clear ();
			startStuff ();
		}
	}

	void SetScrollArea () {
		// Strip width is one item per level times item width plus the gaps between them, sized
		// before the items are made, e.g. 8 items: 8*150 + 20*7 = 1340.
		int count = PlayerStats.singletonInstance.level;
		scrollArea.sizeDelta = new Vector2 (count * itemWidth + padding*(count -1), itemHeight);
		// limitX is how far the strip may slide either way, e.g. 1340/2 - 75 = 595; shifting by it
		// puts the first item at the start position.
		limitX = scrollArea.sizeDelta.x / 2 - itemWidth / 2;
		scrollArea.anchoredPosition = scrollStartPos + new Vector2(limitX,0);
	}
	void GenerateItems () {
		for (int i = 0; i < PlayerStats.singletonInstance.level; i++) {
			// Entry i is a copy of the chosen list's prefab i, starting over from the first after
			// the last, so that list must not be empty when the level is above zero.
			GameObject newObj = Instantiate (itemListTemp [i % itemListTemp.Count]);
			newObj.transform.SetParent (scrollArea.transform);
			RectTransform itemRect = newObj.GetComponent<RectTransform> ();
			itemRect.anchoredPosition = Vector3.zero;
			// Items sit 170 apart from the left edge: with width 1340, item 0 lands at -595 and
			// item 1 at -670 + 75 + 150 + 20 = -425.
			itemRect.anchoredPosition = new Vector3( -(scrollArea.sizeDelta.x/2) + (itemWidth/2 + itemWidth*i)
			                                         , 0, 0);
			itemRect.anchoredPosition += new Vector2 (padding * i,0);
			Items items = newObj.GetComponent<Items> ();
			items.mySize = new Vector3 (deSelectedSize,deSelectedSize,deSelectedSize);

			newObj.name = items.itemName;
			itemList.Add (newObj);
			// The first item's world x, taken right after placement, is the fixed point SelectItem
			// tests against.
			startX = itemList [0].transform.position.x;

		}
		lastLevel = PlayerStats.singletonInstance.level;
	}

	void SetLimitArea () {
		// Clamping also sets y to 0 and zeroes the ScrollRect velocity, so inertia stops at the
		// end.
		if (scrollArea.anchoredPosition.x > limitX) {
			scrollArea.anchoredPosition = new Vector2 (limitX,0);
			container.GetComponent<ScrollRect> ().velocity = Vector2.zero;
		}
		if (scrollArea.anchoredPosition.x < -limitX) {
			scrollArea.anchoredPosition = new Vector2 (-limitX,0);
			container.GetComponent<ScrollRect> ().velocity = Vector2.zero;
		}
	}
	void SelectItem () {
		for (int i = 0; i < itemList.Count; i++) {
			float rangeStart = startX - selectRange;
			float rangeEnd = startX + selectRange;
			// If several items fall in [startX - 60, startX + 60), the last one in the list wins;
			// if none do, the previous pick stays.
			if (itemList [i].transform.position.x >= rangeStart) {
				if (itemList [i].transform.position.x < rangeEnd) {
					selectedItem = itemList [i].gameObject;
				}
			}
		}
	}

	void ShowSelectItem () {
		
		if (selectedItem != null) {
			Items itm = selectedItem.GetComponent<Items> ();
			Vector3 selectedItemSize = new Vector3 (selectedSize, selectedSize, selectedSize);
			Vector3 deSelectedItemSize = new Vector3 (deSelectedSize, deSelectedSize, deSelectedSize);
		

			itemText.text = itm.itemName;
			descriptionText.text = itm.itemDescriptions;
		
			// mover restarts only on the step an item becomes picked and climbs 4 per second, so
			// growth takes about a quarter second.
			if (!itm.active) {
				itm.mover = 0;
			}
			itm.active = true;
			if (itm.mover < 1) {
				itm.mover += Time.deltaTime * 4;
			} else {
				itm.mover = 1;
			}
		
			// Saving the scale before this step's growth lets HiddenNonSelectItems shrink a
			// dropped item from the size it had reached.
			itm.mySize = selectedItem.transform.localScale;
			selectedItem.transform.localScale = Vector3.Lerp (deSelectedItemSize, selectedItemSize, itm.mover);
		}
	
	}

	void HiddenNonSelectItems(){
		for(int i = 0; i < itemList.Count; i++){
			RectTransform itemRect = itemList [i].GetComponent<RectTransform> ();
			Items itm = itemList [i].GetComponent<Items> ();
			if (itemList [i] != selectedItem) {
				Vector3 deSelectedItemSize = new Vector3 (deSelectedSize, deSelectedSize, deSelectedSize);
				
				// A dropped item restarts at 0 and shrinks twice as fast as it grew; items never
				// picked stay put, since their mySize already equals the deselected size.
				if (itm.active) {
					itm.mover = 0;
				}
				if (itm.mover<1) {
					itm.mover += Time.deltaTime * 8;
				} else {
					itm.mover = 1;
				}
				itm.active = false;
				
				itemList[i].transform.localScale = Vector3.Lerp (itm.mySize, deSelectedItemSize, itm.mover);
				
			}
			
		}
	}

}
