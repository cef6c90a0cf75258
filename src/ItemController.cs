/*
 * Holds one shop item's grid index and price, shows the price in a UI text, and asks the
 * ShopController on this object or an ancestor to preview the item at that index.
 */
using UnityEngine;
using UnityEngine.UI;
public class ItemController : MonoBehaviour
{
    public Vector2 index;
    public int price;
    [SerializeField] Text priceText;

    public void btnItemClicked()
    {
        this.GetComponentInParent<ShopController>().PreviewAtIndex(index);
    }

    public void UpdatePrice(int price)
    {
        this.price = price;
        // Setting the field and the label together keeps the stored price matching what the player
        // sees.
        priceText.text = price.ToString();
    }

    public void PreviewItem()
    {
        this.GetComponentInParent<ShopController>().PreviewAtIndex(index);
    }

    public void SetPrice(int price)
    {
        this.price = price;
        priceText.text = price.ToString();
    }
}
