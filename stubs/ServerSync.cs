// ServerSync stand-in: the real library sends the synced config entries between the game's server
// and its clients. Here there is no server; ConfigSync only records the entries it is given and
// which one locks the configuration.
using System.Collections.Generic;
using BepInEx.Configuration;

namespace ServerSync
{
    public class SyncedConfigEntry<T>
    {
        public bool SynchronizedConfig { get; set; } = true;
    }

    public class ConfigSync
    {
        public string Name { get; }
        public string DisplayName { get; set; }
        public string CurrentVersion { get; set; }
        public string MinimumRequiredVersion { get; set; }
        public bool ModRequired { get; set; }
        public readonly List<ConfigEntryBase> Entries = new List<ConfigEntryBase>();
        public ConfigEntryBase LockingConfig { get; private set; }

        public ConfigSync(string name) => Name = name;

        public SyncedConfigEntry<T> AddConfigEntry<T>(ConfigEntry<T> configEntry)
        {
            Entries.Add(configEntry);
            return new SyncedConfigEntry<T>();
        }

        public void AddLockingConfigEntry<T>(ConfigEntry<T> lockingConfig) => LockingConfig = lockingConfig;
    }
}
