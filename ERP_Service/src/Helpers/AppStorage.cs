using ERP_Service.Helpers.Interfaces;

namespace ERP_Service.Helpers;
public class AppStorage : IAppStorage
{
    string IAppStorage.TOKENKEY => "TOKENKEY";

    Dictionary<string, object?> storage = new Dictionary<string, object?>();

    private readonly object _lock = new();

    public void Set(string key, object? value)
    {
        lock (_lock)
        {
            storage[key] = value;
        }
    }

    /// <summary>
    /// Removing an absent key does nothing.
    /// </summary>
    public void RemoveFromStorage(string key)
    {
        lock (_lock)
        {
            if (!storage.ContainsKey(key))
            {
                return;
            }
            storage.Remove(key);
        }
    }


    /// <summary>
    /// Returns null both for a missing key and for a stored null.
    /// </summary>
    public object? Get(string key)
    {
        lock (_lock)
        {
            if (!storage.ContainsKey(key))
            {
                return null;
            }
            return storage[key];
        }
    }

    public void Clear()
    {
        lock(_lock) { storage.Clear(); }
    }

    /// <summary>
    /// A missing, null or non-numeric value yields 0.
    /// </summary>
    public int GetInt(string claimType)
    {
        string value = Get(claimType)?.ToString() ?? "";
        int.TryParse(value, out int intValue);
        return intValue;

    }
    /// <summary>
    /// Never returns null; a missing key gives an empty string.
    /// </summary>
    public string GetString(string claimType)
    {
        return Get(claimType)?.ToString() ?? "";

    }
}
