/*
 * Shows one of eleven background objects. change first deactivates all of them. It then activates
 * background0 for any positive gameType, and otherwise the background whose number matches the
 * wrapped index. If no case matches, every background stays hidden.
 */
using UnityEngine;

public class ChangeBackgrounds:MonoBehaviour {
   public GameObject background0;
   public GameObject background1;
   public GameObject background2;
   public GameObject background3;
   public GameObject background4;
   public GameObject background5;
   public GameObject background6;
   public GameObject background7;
   public GameObject background8;
   public GameObject background9;
   public GameObject background10;

   public void change (int gameType,int index) {
      int themeNum = 10;
      int tmpIndex = index;

      // Only indices above 10 wrap, by modulo 10. For example, 25 becomes 5 and 20 becomes 0,
      // while 10 stays 10 and selects background10. Negative indices match no case.
      if (tmpIndex > themeNum) {
         tmpIndex %= themeNum;
      }

      this.background0.SetActive(false);
      this.background1.SetActive(false);
      this.background2.SetActive(false);
      this.background3.SetActive(false);
      this.background4.SetActive(false);
      this.background5.SetActive(false);
      this.background6.SetActive(false);
      this.background7.SetActive(false);
      this.background8.SetActive(false);
      this.background9.SetActive(false);
      this.background10.SetActive(false);

      // This check comes before the switch, so index is ignored whenever gameType is positive.
      if (0 < gameType) {
         this.background0.SetActive(true);
      }
      else {
         switch (tmpIndex) {
         case 0:
            this.background0.SetActive(true);
            break;
         case 1:
            this.background1.SetActive(true);
            break;
         case 2:
            this.background2.SetActive(true);
            break;
         case 3:
            this.background3.SetActive(true);
            break;
         case 4:
            this.background4.SetActive(true);
            break;
         case 5:
            this.background5.SetActive(true);
            break;
         case 6:
            this.background6.SetActive(true);
            break;
         case 7:
            this.background7.SetActive(true);
            break;
         case 8:
            this.background8.SetActive(true);
            break;
         case 9:
            this.background9.SetActive(true);
            break;
         case 10:
            this.background10.SetActive(true);
            break;
         }
      }
   }
}
