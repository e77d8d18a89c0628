/*
 * Adds a Dictionary lookup that returns the stored value for a key, or the caller's fallback when
 * the key is absent.
 */
using System.Collections.Generic;


namespace FileServerFrontEnd {
    internal static class DictionaryExtension {
        public static TValue GetValueOr<TKey, TValue>(this Dictionary<TKey, TValue> dict,
            TKey key, TValue defaultValue) {
            TValue value;
            return dict.TryGetValue(key, out value) ? value : defaultValue;
        }
    }
}
