/*
 * Builds the boost shop list at start. For each configured DataBoostItem it instantiates the item
 * template, copies name, type, amount, ratio, price and description onto its BoostItem component,
 * and parents the copy under content.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Serializable so the listDataBoostItem array can be edited in the Inspector.
/// </summary>
[System.Serializable]
public class DataBoostItem
{
    public string boostName;
    public BoostType boostType;
    public int amount;
    public int ratio;
    public int price;
    public string description;
}
public class ShopBoostManager : MonoBehaviour
{
    public Transform content;
    public GameObject objBoostItemStruct;
    [SerializeField]
    public DataBoostItem[] listDataBoostItem;
    void Start()
    {
        InitListBoostItem();
    }
    private void InitListBoostItem()
    {
        foreach (DataBoostItem current in listDataBoostItem)
        {
            GameObject objBoostItem = Object.Instantiate<GameObject>(objBoostItemStruct);
            BoostItem boostItem = objBoostItem.GetComponent<BoostItem>();
            boostItem.boostType = current.boostType;
            boostItem.boostName = current.boostName;
            boostItem.ratio = current.ratio;
            boostItem.price = current.price;
            boostItem.amount = current.amount;
            boostItem.description = current.description;
            objBoostItem.transform.SetParent(this.content);
            // SetParent keeps world scale by default, so local scale is reset to one after
            // parenting. Each copy is activated only once its fields are filled.
            objBoostItem.transform.localScale = Vector3.one;
            objBoostItem.SetActive(true);
        }
    }
}
