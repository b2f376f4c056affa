/*
 * Wraps Unity PlayerPrefs, adding the Torvivan_ prefix to keys and calling Save after each write.
 * Enums are stored as their name text, and bools are stored as the ints 1 or 0.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;


namespace JalsaTia.Torvivan.Domain.Component
{
    /// <summary>
    /// PlayerPrefs便利メソッドはこのクラスへ.
    /// </summary>
    public static class PlayerPrefsUtils
    {
        private const string KEY_PREFIX = "Torvivan_";

        private static string JoinKeyPrefix(string key)
        {
            return KEY_PREFIX + key;
        }

        public static void SetInt(string key, int value)
        {
            PlayerPrefs.SetInt(JoinKeyPrefix(key), value);
            // Saving on every write puts the value on disk at once, at the cost of one disk write
            // per call.
            PlayerPrefs.Save();
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return PlayerPrefs.GetInt(JoinKeyPrefix(key), defaultValue);
        }

        public static void SetString(string key, string value)
        {
            PlayerPrefs.SetString(JoinKeyPrefix(key), value);
            PlayerPrefs.Save();
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return PlayerPrefs.GetString(JoinKeyPrefix(key), defaultValue);
        }

        public static void SetEnum<TEnum>(string key, TEnum value)
        {
            // The key is prefixed here and again inside SetString, so the stored key is
            // Torvivan_Torvivan_ plus the key. GetEnum does the same, so the two must be changed
            // together.
            SetString(JoinKeyPrefix(key), value.ToString());
        }

        public static TEnum GetEnum<TEnum>(string key, TEnum defaultValue) where TEnum : struct
        {
            var result = defaultValue;
            // The parse ignores case, so stored "boy" matches a member named Boy; an empty or
            // unknown string fails to parse and yields defaultValue.
            if (!Enum.TryParse(GetString(JoinKeyPrefix(key), string.Empty), true, out result))
            {
                result = defaultValue;
            }
            return result;
        }

        public static void SetBool(string key, bool value)
        {
            PlayerPrefs.SetInt(JoinKeyPrefix(key), BoolToInt(value));
            PlayerPrefs.Save();
        }

        public static bool GetBool(string key, bool defaultValue = default(bool))
        {
            // Any stored int other than 1 reads as false; for example, 2 gives false.
            return PlayerPrefs.GetInt(JoinKeyPrefix(key), BoolToInt(defaultValue)) == BoolToInt(true);
        }

        private static int BoolToInt(bool value)
        {
            return value ? 1 : 0;
        }
    }
}
