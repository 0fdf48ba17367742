/*
 * Rebuilds the gift shop's item list for one gift type, and hides the shop on Close.
 */
using UnityEngine;

public class addGiftItem : MonoBehaviour
{
    public int shopType;
    public GameObject itemPrefab;

    // Fills background/layout with the gifts of that type.
    public void Add(int type)
    {
        shopType = type;
        Transform layout = transform.Find("background").Find("layout");
        // Removes the previous items, walking backwards so the child indices stay valid.
        for (int i = layout.childCount - 1; i >= 0; i--)
            Destroy(layout.GetChild(i).gameObject);
        GiftShopConfig config = GiftShopConfig.instance;
        // The gift table is loaded lazily, on the first call.
        if (config._Gifts == null)
            config.LoadConfig();
        foreach (GiftItemConfigInstanceCSV gift in config._Gifts)
            if (gift.type == type)
                Instantiate(itemPrefab, layout).GetComponent<initGiftItem1>().itemConfig = gift;
    }

    public void Close()
    {
        gameObject.SetActive(false);
    }
}
