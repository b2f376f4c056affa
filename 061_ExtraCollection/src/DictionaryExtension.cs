using System.Collections.Generic;

namespace ExtraCollection
{
    public static class DictionaryExtension
    {
        /// <summary>
        /// The value under the key, or default(TValue) when the key is absent or null.
        /// </summary>
        public static TValue GetOrDefault<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key) =>
            key != null && dictionary.TryGetValue(key, out var value) ? value : default(TValue);
    }
}
