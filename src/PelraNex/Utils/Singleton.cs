using UnityEngine;

namespace PelraNex.Utils
{
    /// <summary>
    /// One live component of T, found lazily: the active one in the scene, else a new GameObject
    /// that carries it and lives across scene loads. Subclasses keep their own Awake.
    /// </summary>
    public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
    {
        private static T _instance;

        public static T instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = FindObjectOfType<T>();
                    if (_instance == null)
                    {
                        _instance = new GameObject(typeof(T).Name).AddComponent<T>();
                        DontDestroyOnLoad(_instance.gameObject);
                    }
                }
                return _instance;
            }
        }

        public virtual void OnDestroy()
        {
            if (_instance == this)
                _instance = null;
        }
    }
}
