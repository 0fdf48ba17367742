/*
 * Base for scene singletons: Instance searches the scene for T on first use and caches it. A
 * destroyed cached object tests false, so the next call searches again.
 */
using UnityEngine;

public class SingletonManager<T> : MonoBehaviour where T : Object
{
    static T _instance;

    public static T Instance
    {
        get
        {
            if (!_instance)
                _instance = FindObjectOfType<T>();
            return _instance;
        }
    }
}
