/*
 * Applies the inspector's sorting layer name and order to this object's MeshRenderer once, in
 * Awake.
 */
using UnityEngine;

public class LayerSort : MonoBehaviour
{
    public int SortingOrder;
    public string SortingLayerName = "Default";
    // Use this for initialization
    void Awake()
    {
        gameObject.GetComponent<MeshRenderer>().sortingLayerName = SortingLayerName;
        gameObject.GetComponent<MeshRenderer>().sortingOrder = SortingOrder;
    }
}
