/*
 * Shows the resource shop for one buy type and fills its cells from BuyConfig.
 */
using System.Collections.Generic;
using UnityEngine;

public class TiliAddChild : MonoBehaviour
{
    public List<initBuyCellItem> cells;

    public void ShowType(int type)
    {
        gameObject.SetActive(true);
        BuyConfigInstance config = GetComponent<BuyConfig>().GetConfig((initBuyCellItem.BuyType)type);
        for (int i = 0; i < cells.Count; i++)
        {
            // Cells past len are hidden. With three cells and len 2, cells 0 and 1 are filled and
            // cell 2 is switched off.
            cells[i].gameObject.SetActive(i < config.len);
            if (i < config.len)
                cells[i].init(config.texts[i], config.counts[i], config.sprite);
        }
    }
}
