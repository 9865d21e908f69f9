// Stand-in for the Xamarin settings plug-in (NuGet package Xam.Plugins.Settings), which no registry
// here serves. Written from KeyValueStoreService's calls alone: an in-memory store for the process.
namespace Plugin.Settings
{
    using System.Collections.Concurrent;

    /// <summary>
    /// Process-wide key-value store. Values live as long as the process.
    /// </summary>
    public sealed class CrossSettings
    {
        private readonly ConcurrentDictionary<string, object> values = new ConcurrentDictionary<string, object>();

        /// <summary>
        /// Gets the process-wide store.
        /// </summary>
        public static CrossSettings Current { get; } = new CrossSettings();

        /// <summary>
        /// Adds the value under the key, or replaces the value there.
        /// </summary>
        /// <returns>True when the value is stored</returns>
        public bool AddOrUpdateValue<T>(string key, T value)
        {
            this.values[key] = value;
            return true;
        }

        /// <summary>
        /// Gets the value under the key, or defaultValue when the key was never written.
        /// </summary>
        /// <exception cref="System.InvalidCastException">The value was written as another type</exception>
        public T GetValueOrDefault<T>(string key, T defaultValue)
        {
            return this.values.TryGetValue(key, out object value) ? (T)value : defaultValue;
        }
    }
}
