/*
 * Logs a reward message when the fulfilled product ID matches the single gold-coin consumable ID,
 * and logs any other ID as unrecognized.
 */
using UnityEngine;

namespace UnityEngine.Purchasing
{
    [AddComponentMenu("")]
    public class DemoInventory : MonoBehaviour
    {
        private const string kProductIDConsumable = "100.gold.coins";

        public void Fulfill(string productId)
        {
            if (productId == kProductIDConsumable) 
            {
                Debug.Log("You Got Money!");
                return;
            }

            Debug.Log(string.Format("Unrecognized productId \"{0}\"", productId));
        }
    }
}
