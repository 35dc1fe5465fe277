/*
 * Saves the name of the item picked in the CharacterScrollScript on the same object, under the
 * character or weight key depending on the target list, then loads the next scene.
 */
using UnityEngine;

public class Inputs : MonoBehaviour {
	
	public void NextFunction(){
		CharacterScrollScript cs = this.gameObject.GetComponent<CharacterScrollScript>();
		if(cs.targetThisItem == EnumItems.UseCharacterList){
			print ("selected character " + cs.selectedItem.name);
			SaveInfo.singletonInstance.SaveMyInfo(prefEnum.prefCharacterSelected, cs.selectedItem.name);
		}

		if(cs.targetThisItem == EnumItems.UseWeightList){
			print ("selected weight " + cs.selectedItem.name);
			SaveInfo.singletonInstance.SaveMyInfo(prefEnum.prefWeightSelected, cs.selectedItem.name);
		}
		// The scene at the next build index is loaded whichever list was used.
		Application.LoadLevel(Application.loadedLevel + 1);
	}
}
