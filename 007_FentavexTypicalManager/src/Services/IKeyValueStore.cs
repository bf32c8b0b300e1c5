/*
 * Declares a string key-value store with lookups, a typed read limited to reference types, and
 * single or batched writes where one category applies to the whole batch.
 */
namespace Fentavex.TypicalManager.Services;

public interface IKeyValueStore
{
    bool ContainsKey(string key);
    string GetValue(string key);
    bool TryGetValue<T>(string key, out T value) where T : class;
    void SetValues((string, string)[] values, string category);
    void SetValue(string key, string value);
}
