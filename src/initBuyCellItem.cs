/*
 * Fills one resource shop cell with a text, a count and a sprite.
 */
using UnityEngine;
using UnityEngine.UI;

// One cell of the resource shop.
public class initBuyCellItem : MonoBehaviour
{
    /// <summary>
    /// TiliAddChild casts its int argument to this enum: 0 is Tili, 1 is Coin and 2 is Revive.
    /// </summary>
    public enum BuyType { Tili, Coin, Revive }

    public Text text, count;
    public Image icon;

    public void init(string text, int count, Sprite sprite)
    {
        this.text.text = text;
        this.count.text = count.ToString();
        icon.sprite = sprite;
    }
}
