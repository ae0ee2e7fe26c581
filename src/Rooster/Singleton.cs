/*
 * Generic base for a scene-wide MonoBehaviour singleton. Instance returns the cached component, or
 * else the first one found in the scene, or else a new persistent GameObject that carries it.
 * Awake destroys an extra copy.
 */
using UnityEngine;

namespace Rooster
{
    public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
    {
        public static T Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = (T)FindObjectOfType(typeof(T));
                    // With more than one copy in the scene, the one found first is cached and
                    // returned, and no new object is made.
                    if (FindObjectsOfType(typeof(T)).Length > 1)
                    {
                        return _instance;
                    }
                    if (_instance == null)
                    {
                        GameObject singleton = new GameObject();
                        _instance = singleton.AddComponent<T>();
                        singleton.name = "(singleton) " + typeof(T).ToString();
                        // Only objects created here survive scene loads; a subclass placed in a
                        // scene has to call DontDestroyOnLoad itself, as RoosterCrossAdManager
                        // does.
                        DontDestroyOnLoad(singleton);
                    }
                }
                return _instance;
            }
        }

        /// <summary>
        /// Subclasses that override Awake must call base.Awake to keep this check. Only the object
        /// of the second array entry is destroyed, and which object that is depends on
        /// FindObjectsOfType order.
        /// </summary>
        virtual public void Awake()
        {
            T[] instances = FindObjectsOfType<T>();
            if (instances.Length > 1)
            {
                Destroy(instances[1].gameObject);
            }
        }

        private static T _instance;
    }
}
