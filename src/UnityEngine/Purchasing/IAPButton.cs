/*
 * Declares an empty Unity IAP button component that requires a UI Button on the same object.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.Events;
using UnityEngine.UI;

namespace UnityEngine.Purchasing
{
  [RequireComponent(typeof(Button))]
  [AddComponentMenu("Unity IAP/IAP Button")]
  [HelpURL("https://docs.unity3d.com/Manual/UnityIAP.html")]
  public class IAPButton : MonoBehaviour
  {
  }
}
