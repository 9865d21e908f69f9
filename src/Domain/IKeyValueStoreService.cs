/*
 * Reads and writes values by string key, with an add-or-update and a get method for each of
 * string, int, decimal, bool and ConnectionType. Each getter takes the value to return for a key
 * never written. KeyValueStoreServiceTests show that two stores built with different prefixes keep
 * the same key apart.
 */
namespace MelveDex.Engine.Domain
{
    using ExternalAccessoryManagement;

    /// <summary>
    /// Typed key-value store. Each Get returns the default value for a key never written.
    /// </summary>
    public interface IKeyValueStoreService
    {
        bool AddOrUpdateString(string key, string val);

        string GetString(string key, string defaultValue = "");

        bool AddOrUpdateInt(string key, int val);

        int GetInt(string key, int defaultValue = 0);

        bool AddOrUpdateDecimal(string key, decimal val);

        decimal GetDecimal(string key, decimal defaultValue = 0);

        bool AddOrUpdateBool(string key, bool val);

        bool GetBool(string key, bool defaultValue = false);

        bool AddOrUpdateConnectionType(string key, ConnectionType val);

        /// <summary>
        /// A key never written reads back as TCP unless another default is passed.
        /// </summary>
        ConnectionType GetConnectionType(string key, ConnectionType defaultValue = ConnectionType.TCP);
    }
}
