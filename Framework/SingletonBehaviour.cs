using UnityEngine;

namespace Framework
{
    /// <summary>
    /// Singleton for MonoBehaviours. inst finds the scene's instance, or creates one on a new
    /// GameObject; it does not rely on Awake, which subclasses declare themselves.
    /// </summary>
    public class SingletonBehaviour<T> : MonoBehaviour where T : MonoBehaviour
    {
        private static T _inst;

        public static T inst
        {
            get
            {
                if (_inst == null)
                    _inst = FindObjectOfType<T>();
                if (_inst == null)
                    _inst = new GameObject(typeof(T).Name).AddComponent<T>();
                return _inst;
            }
        }
    }
}
