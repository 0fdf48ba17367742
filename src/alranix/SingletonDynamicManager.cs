/*
 * Lazily created singleton base class.
 */
using UnityEngine;

namespace alranix
{
    // Made on first use on its own GameObject named after T.
    public class SingletonDynamicManager<T> : MonoBehaviour where T : SingletonDynamicManager<T>
    {
        static T _singleton;

        public static T Singleton
        {
            get
            {
                // A destroyed singleton tests false, so a fresh object is made in its place.
                if (!_singleton)
                {
                    _singleton = new GameObject(typeof(T).Name).AddComponent<T>();
                    // Runs once per created object; its return value is ignored here.
                    _singleton.OnInitialize();
                }
                return _singleton;
            }
        }

        protected virtual bool OnInitialize()
        {
            return true;
        }
    }
}
