/*
 * Holds inspector references to a character template, a target model, a ground pivot and many
 * body-part objects with their mesh copies, plus two display toggles. Its Start and FixedUpdate
 * bodies are empty, so the component runs no logic of its own.
 */
using UnityEngine;

public class editCharacterModel : MonoBehaviour {
   public GameObject characterTemplate;
   public bool showCharacterCopyReferences;
   public bool showSelectedReferences;
   public GameObject targetModel;
   public GameObject groundPivot;
   public GameObject upperbody1,upperbody2,lowerbody1,upperbody3Mesh,upperbody3MeshCopy;
   public GameObject head1,head2Mesh,head2MeshCopy,neck1Mesh,neck1MeshCopy;
   public GameObject arms1,arms2,bicept_R1,bicept_R2Mesh,bicept_R2MeshCopy,forearmR1,forearmR2Mesh,forearmR2MeshCopy;
   public GameObject bicept_L1,bicept_L2Mesh,bicept_L2MeshCopy,forearmL1,forearmL2Mesh,forearmL2MeshCopy;
   public GameObject lowerbody2,upperleg1,upperleg2Mesh,upperleg2MeshCopy;
   public GameObject lowerleg1,lowerLeg2Mesh,lowerLeg2MeshCopy;
   public GameObject shoe1,shoe2Mesh,shoe2MeshCopy;



   // Use this for initialization
   void Start () {
	   
   }
   
   void FixedUpdate () {
   }
}
