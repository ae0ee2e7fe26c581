/*
 * Instantiates a prefab from Resources, names it after the last path segment, sets whether it is
 * active and sets its parent.
 */
using UnityEngine;

namespace Rooster
{
    public class PrefabUtils
    {
        public static GameObject LoadPrefab(string path, bool setActive, Transform parent)
        {
            GameObject r = (GameObject)GameObject.Instantiate(Resources.Load(path));
            // Empty segments are dropped, so "UI/Popups/Shop/" still gives the name "Shop".
            string[] split = path.Split(new char[] { '/' }, System.StringSplitOptions.RemoveEmptyEntries);
            r.name = split[split.Length - 1];
            r.SetActive(setActive);
            r.transform.parent = parent;
            return r;
        }
    }
}
