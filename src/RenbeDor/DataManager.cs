/*
 * Lazily created singleton that stores strings, floats and ints in Unity PlayerPrefs under keys
 * chosen by the caller. The accessors are virtual so a subclass can change the storage, but
 * Instance always builds the base class.
 */
using UnityEngine;
using System.Runtime.Serialization.Formatters.Binary;

namespace RenbeDor
{
    public class DataManager
    {

        private static DataManager _instance;
        public static DataManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new DataManager();
                }
                return _instance;
            }
        }


        public virtual void SetString(string key, string value)
        {
            PlayerPrefs.SetString(key, value);
        }

        public virtual string GetString(string key)
        {
            // PlayerPrefs.GetString returns an empty string when the key is missing.
            return PlayerPrefs.GetString(key);
        }

        public bool HasKeyValue(string key)
        {
            // A key whose stored value is the empty string counts as absent, so this differs from
            // PlayerPrefs.HasKey; because it calls the virtual GetString, an override also changes
            // this answer.
            return GetString(key) != string.Empty;
        }

        public virtual void SetFloat(string key, float value)
        {
            PlayerPrefs.SetFloat(key, value);
        }

        public virtual float GetFloat(string key)
        {
            // A missing key gives 0.
            return PlayerPrefs.GetFloat(key);
        }

        public virtual void SetInt(string key, int value)
        {
            PlayerPrefs.SetInt(key, value);
        }

        public virtual int GetInt(string key)
        {
            // A missing key gives 0, which RenbeDorMain.Init reads as TYPE_LOGIN_IMEI.
            return PlayerPrefs.GetInt(key);
        }

    }

}
