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

        /// <summary>
        /// The value under the key; when absent, the factory's value, stored under the key first.
        /// </summary>
        public static TValue GetOrSet<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key, System.Func<TValue> factory) =>
            dictionary.TryGetValue(key, out var value) ? value : dictionary[key] = factory();
    }
}
