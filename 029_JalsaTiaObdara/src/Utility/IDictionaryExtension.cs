/*
 * GetOrDefault returns the stored value, or default(TValue) such as null or 0 when the key is
 * missing.
 */
using System.Collections.Generic;

namespace JalsaTia.Obdara.Utility
{
    public static class IDictionaryExtension
    {
        public static TValue GetOrDefault<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key) => dictionary.ContainsKey(key) ? dictionary[key] : default(TValue);
    }
}
