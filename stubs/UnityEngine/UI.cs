// Stand-in for the Unity engine's UI system (UnityEngine.UI) and its events (UnityEngine.Events).
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = string.Empty;
    }

    public class Image : MonoBehaviour
    {
        public Sprite sprite;
        public Sprite overrideSprite;
        public float fillAmount = 1;
        public Color color = new Color(1, 1, 1);
    }

    public class Button : MonoBehaviour
    {
        /// <summary>
        /// Unlike Unity's Button, which invokes onClick on a click only when it is interactable,
        /// this stub has no interactable flag and never invokes onClick itself.
        /// </summary>
        public UnityEvent onClick = new UnityEvent();
    }

    public class CanvasScaler : MonoBehaviour
    {
        public Vector2 referenceResolution = new Vector2(800, 600);
        public float matchWidthOrHeight;
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            listeners.Add(call);
        }

        public void RemoveAllListeners()
        {
            listeners.Clear();
        }

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray())
            {
                call();
            }
        }
    }
}
