using UnityEngine;

// One gift of the gift shop; the item has a child named limitText.
public class initGiftItem1 : MonoBehaviour
{
    public static int ADSLimitCount, ADSLimitCountMax = 3;
    public GiftItemConfigInstanceCSV itemConfig;
    public GameObject ADICON;
}
