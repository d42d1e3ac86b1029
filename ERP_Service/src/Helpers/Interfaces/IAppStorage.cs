namespace ERP_Service.Helpers.Interfaces;

public interface IAppStorage
{
    string TOKENKEY { get; }

    void Set(string key, object value);

    object Get(string key);

    /// <summary>
    /// Reads a claim from the stored token by its claim type.
    /// </summary>
    int GetInt(string claimType);

    string GetString(string claimType);

    void RemoveFromStorage(string key);

    void Clear();
}
