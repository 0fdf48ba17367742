/*
 * Holds purchase data set in the inspector and packs it into a BuyConfigInstance for one buy type.
 * GetConfig copies the shared text list, the count list for that type and one sprite, then sets
 * len to the length of the count array.
 */
using System.Collections.Generic;
using UnityEngine;

public class BuyConfig:MonoBehaviour {
   public List<int> TCounts_0;
   public List<int> TCounts_1;
   public List<int> TCounts_2;
   public List<string> TTexts;
   public List<Sprite> TSprites;

   public BuyConfigInstance GetConfig (initBuyCellItem.BuyType type) {
      BuyConfigInstance instance = new BuyConfigInstance();

      switch (type) {
      case initBuyCellItem.BuyType.Tili:

         instance.texts = this.TTexts.ToArray();
         instance.counts = this.TCounts_0.ToArray();
         // TSprites is indexed by the enum's integer value, so its entries must be in BuyType
         // order.
         instance.sprite = this.TSprites[(int)type];
         instance.len = instance.counts.Length;
         break;
      case initBuyCellItem.BuyType.Coin:

         instance.texts = this.TTexts.ToArray();
         instance.counts = this.TCounts_1.ToArray();
         instance.sprite = this.TSprites[(int)type];
         instance.len = instance.counts.Length;
         break;
      case initBuyCellItem.BuyType.Revive:

         instance.texts = this.TTexts.ToArray();
         instance.counts = this.TCounts_2.ToArray();
         instance.sprite = this.TSprites[(int)type];
         instance.len = instance.counts.Length;
         break;
      }

      // A type not matched by the switch returns the instance with its fields left at their
      // defaults.
      return instance;
   }
}
