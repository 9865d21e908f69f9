/*
 * Stores and reads typed values through the Plugin.Settings CrossSettings store, under keys made
 * by putting a fixed prefix in front of each caller key. Each Get returns the supplied default
 * when nothing is stored under the key. Each AddOrUpdate returns the plugin's result flag. Two
 * instances with different prefixes read and write separate entries, even for the same key.
 */
namespace MelveDex.Engine.Core
{
    using Domain;
    using Domain.ExternalAccessoryManagement;
    using Plugin.Settings;
    public class KeyValueStoreService : IKeyValueStoreService
    {
        /// <summary>
        /// The prefix is joined with no separator, so prefix "Cfg" and key "Port" address the entry
        /// "CfgPort".
        /// </summary>
        private string keyPrefix;
        public KeyValueStoreService(string keyPrefix)
        {
            this.keyPrefix = keyPrefix;
        }

        public bool AddOrUpdateString(string key, string val)
        {
            return CrossSettings.Current.AddOrUpdateValue(keyPrefix + key, val);
        }

        public string GetString(string key, string defaultValue = "")
        {
            return CrossSettings.Current.GetValueOrDefault(keyPrefix + key, defaultValue);
        }

        public bool AddOrUpdateInt(string key, int val)
        {
            return CrossSettings.Current.AddOrUpdateValue(keyPrefix + key, val);
        }

        public int GetInt(string key, int defaultValue = 0)
        {
            return CrossSettings.Current.GetValueOrDefault(keyPrefix + key, defaultValue);
        }

        public bool AddOrUpdateDecimal(string key, decimal val)
        {
            return CrossSettings.Current.AddOrUpdateValue(keyPrefix + key, val);
        }

        public decimal GetDecimal(string key, decimal defaultValue = 0)
        {
            return CrossSettings.Current.GetValueOrDefault(keyPrefix + key, defaultValue);
        }

        public bool AddOrUpdateBool(string key, bool val)
        {
            return CrossSettings.Current.AddOrUpdateValue(keyPrefix + key, val);
        }

        public bool GetBool(string key, bool defaultValue = false)
        {
            return CrossSettings.Current.GetValueOrDefault(keyPrefix + key, defaultValue);
        }

        public bool AddOrUpdateConnectionType(string key, ConnectionType val)
        {
            // ConnectionType is stored as its underlying int. GetConnectionType casts the stored
            // int back without checking that it names a defined member.
            return CrossSettings.Current.AddOrUpdateValue(keyPrefix + key, (int)val);
        }

        public ConnectionType GetConnectionType(string key, ConnectionType defaultValue = ConnectionType.TCP)
        {
            return (ConnectionType)CrossSettings.Current.GetValueOrDefault(keyPrefix + key, (int)defaultValue);
        }
    }
}
