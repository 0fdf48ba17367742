/*
 * Declares an empty IAP listener component, listed under the Unity IAP component menu, with no
 * behaviour.
 */
using UnityEngine;
using UnityEngine.Purchasing;

namespace UnityEngine.Purchasing
{
    [AddComponentMenu("Unity IAP/IAP Listener")]
    [HelpURL("https://docs.unity3d.com/Manual/UnityIAP.html")]
    public class IAPListener : MonoBehaviour
    {
        public IAPListener() 
        {
        }
    }
}
