/*
 * Same lookup as Singleton<T> but without DontDestroyOnLoad and without an Awake check, so the
 * instance belongs to the current scene.
 */
using UnityEngine;

namespace Rooster
{
    public class SingletonGame<T> : MonoBehaviour where T : MonoBehaviour
    {
        public static T Instance
        {
            get
            {
                // After a scene change the destroyed component compares equal to null under
                // Unity's overloaded ==, so the next access searches the new scene.
                if (_instance == null)
                {
                    _instance = (T)FindObjectOfType(typeof(T));
                    if (FindObjectsOfType(typeof(T)).Length > 1)
                    {
                        return _instance;
                    }
                    if (_instance == null)
                    {
                        // A component created here has none of its Inspector-assigned references.
                        GameObject singleton = new GameObject();
                        _instance = singleton.AddComponent<T>();
                        singleton.name = "(singleton) " + typeof(T).ToString();
                    }
                }
                return _instance;
            }
        }

        private static T _instance;
    }
}
