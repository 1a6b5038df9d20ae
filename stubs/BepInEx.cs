// BepInEx stand-in: a plain plugin loader and a working config file, in place of the BepInEx
// loader that hosts the plugin in the game. It creates the plugin's component on a manager
// object, gives it a Config file at Paths.ConfigPath/<GUID>.cfg and a Logger.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using BepInEx.Configuration;
using BepInEx.Logging;
using UnityEngine;

namespace BepInEx
{
    public static class Paths
    {
        /// <summary>Set by the host before a plugin type is touched.</summary>
        public static string ConfigPath { get; set; } = Path.Combine("BepInEx", "config");
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class BepInPlugin : Attribute
    {
        public string GUID { get; }
        public string Name { get; }

        /// <summary>
        /// The version argument is dropped in this stub; BepInEx keeps it as the attribute's
        /// Version.
        /// </summary>
        public BepInPlugin(string GUID, string Name, string Version)
        {
            this.GUID = GUID;
            this.Name = Name;
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class BepInDependency : Attribute
    {
        public enum DependencyFlags { HardDependency = 1, SoftDependency = 2 }

        public string DependencyGUID { get; }
        public DependencyFlags Flags { get; }

        public BepInDependency(string DependencyGUID, DependencyFlags Flags = DependencyFlags.HardDependency)
        {
            this.DependencyGUID = DependencyGUID;
            this.Flags = Flags;
        }
    }

    public abstract class BaseUnityPlugin : MonoBehaviour
    {
        public ConfigFile Config { get; }
        protected ManualLogSource Logger { get; }

        protected BaseUnityPlugin()
        {
            BepInPlugin info = GetType().GetCustomAttribute<BepInPlugin>();
            Config = new ConfigFile(Path.Combine(Paths.ConfigPath, info.GUID + ".cfg"), true);
            Logger = Logging.Logger.CreateLogSource(info.Name);
        }
    }

    public static class ThreadingHelper
    {
        /// <summary>Runs what is handed to it one call at a time, as on the game's main thread.</summary>
        public static ISynchronizeInvoke SynchronizingObject { get; } = new MainThread();

        private sealed class MainThread : ISynchronizeInvoke
        {
            private readonly object gate = new object();

            /// <summary>
            /// Always true in this stub, and calls run at once on the calling thread under a lock;
            /// BepInEx's answers whether the caller is off the main thread and queues the call for
            /// the main thread's next update.
            /// </summary>
            public bool InvokeRequired => true;

            public IAsyncResult BeginInvoke(Delegate method, object[] args)
            {
                lock (gate) return Task.FromResult(method.DynamicInvoke(args));
            }

            public object EndInvoke(IAsyncResult result) => ((Task<object>)result).Result;
            public object Invoke(Delegate method, object[] args) => EndInvoke(BeginInvoke(method, args));
        }
    }
}

namespace BepInEx.Bootstrap
{
    public static class Chainloader
    {
        public static GameObject ManagerObject { get; private set; }

        /// <summary>Creates each plugin of the assembly as a component of the manager object.</summary>
        public static List<BaseUnityPlugin> LoadPlugins(Assembly assembly)
        {
            ManagerObject ??= new GameObject("BepInEx_Manager");
            // Plugins are created in reflection order and BepInDependency is never read here;
            // BepInEx sorts plugins by their dependencies and skips one whose hard dependency is
            // missing.
            return assembly.GetTypes()
                .Where(type => typeof(BaseUnityPlugin).IsAssignableFrom(type) && type.GetCustomAttribute<BepInPlugin>() != null)
                .Select(type => (BaseUnityPlugin)ManagerObject.AddComponent(type)).ToList();
        }
    }
}

namespace BepInEx.Logging
{
    public static class Logger
    {
        public static ManualLogSource CreateLogSource(string sourceName) => new ManualLogSource(sourceName);
    }

    public class ManualLogSource
    {
        public string SourceName { get; }

        public ManualLogSource(string sourceName) => SourceName = sourceName;

        public void LogDebug(object data) => Log("Debug", data);
        public void LogInfo(object data) => Log("Info", data);
        public void LogWarning(object data) => Log("Warning", data);
        public void LogError(object data) => Log("Error", data);

        /// <summary>
        /// Writes straight to the console; BepInEx hands each message to its registered log
        /// listeners instead.
        /// </summary>
        private void Log(string level, object data) => Console.WriteLine($"[{level,-7}:{SourceName,10}] {data}");
    }
}

namespace BepInEx.Configuration
{
    public class ConfigDefinition : IEquatable<ConfigDefinition>
    {
        public string Section { get; }
        public string Key { get; }

        /// <summary>
        /// Section and key are taken as given; BepInEx throws on ones containing characters that
        /// would break the file, such as = or brackets.
        /// </summary>
        public ConfigDefinition(string section, string key)
        {
            Section = section;
            Key = key;
        }

        public bool Equals(ConfigDefinition other) => other != null && Section == other.Section && Key == other.Key;
        public override bool Equals(object obj) => Equals(obj as ConfigDefinition);
        public override int GetHashCode() => HashCode.Combine(Section, Key);
    }

    public class ConfigDescription
    {
        public string Description { get; }
        public AcceptableValueBase AcceptableValues { get; }
        public object[] Tags { get; }

        public ConfigDescription(string description, AcceptableValueBase acceptableValues = null, params object[] tags)
        {
            Description = description;
            AcceptableValues = acceptableValues;
            Tags = tags;
        }
    }

    public abstract class AcceptableValueBase
    {
        public abstract object Clamp(object value);
    }

    public class AcceptableValueRange<T> : AcceptableValueBase where T : IComparable
    {
        public T MinValue { get; }
        public T MaxValue { get; }

        /// <summary>
        /// No check on the bounds here; BepInEx throws when the minimum is not lower than the
        /// maximum.
        /// </summary>
        public AcceptableValueRange(T minValue, T maxValue)
        {
            MinValue = minValue;
            MaxValue = maxValue;
        }

        public override object Clamp(object value) =>
            MinValue.CompareTo(value) > 0 ? MinValue : MaxValue.CompareTo(value) < 0 ? MaxValue : value;
    }

    public abstract class ConfigEntryBase
    {
        public ConfigFile ConfigFile { get; }
        public ConfigDefinition Definition { get; }
        public ConfigDescription Description { get; }
        public Type SettingType { get; }
        public abstract object BoxedValue { get; set; }

        /// <summary>Raised when the value changes.</summary>
        public event EventHandler SettingChanged;

        protected ConfigEntryBase(ConfigFile configFile, ConfigDefinition definition, Type settingType, ConfigDescription description)
        {
            ConfigFile = configFile;
            Definition = definition;
            SettingType = settingType;
            Description = description ?? new ConfigDescription("");
        }

        protected void OnSettingChanged()
        {
            SettingChanged?.Invoke(this, EventArgs.Empty);
            ConfigFile.OnSettingChanged();
        }

        public string GetSerializedValue() => BoxedValue switch
        {
            bool b => b ? "true" : "false",
            IFormattable f => f.ToString(null, CultureInfo.InvariantCulture),
            object o => o.ToString(),
            null => "",
        };

        /// <summary>
        /// Text that does not parse throws here; BepInEx logs a warning and leaves the value as it
        /// was.
        /// </summary>
        public void SetSerializedValue(string text) => BoxedValue =
            SettingType == typeof(string) ? text
            : SettingType.IsEnum ? Enum.Parse(SettingType, text, true)
            : Convert.ChangeType(text, SettingType, CultureInfo.InvariantCulture);
    }

    public sealed class ConfigEntry<T> : ConfigEntryBase
    {
        private T _value;

        internal ConfigEntry(ConfigFile configFile, ConfigDefinition definition, T defaultValue, ConfigDescription description)
            : base(configFile, definition, typeof(T), description)
        {
            _value = Clamp(defaultValue);
        }

        /// <summary>Kept in the acceptable range; a change raises SettingChanged.</summary>
        public T Value
        {
            get => _value;
            set
            {
                value = Clamp(value);
                if (Equals(_value, value)) return;
                _value = value;
                OnSettingChanged();
            }
        }

        public override object BoxedValue { get => Value; set => Value = (T)value; }

        private T Clamp(T value) => Description.AcceptableValues == null ? value : (T)Description.AcceptableValues.Clamp(value);
    }

    /// <summary>
    /// A config file of [Section] headers and "Key = Value" lines, each entry's description above it
    /// as "## " comments. Values in the file that no entry is bound to yet are kept for a later Bind.
    /// </summary>
    public class ConfigFile
    {
        private readonly Dictionary<ConfigDefinition, ConfigEntryBase> entries = new Dictionary<ConfigDefinition, ConfigEntryBase>();
        private readonly Dictionary<ConfigDefinition, string> orphans = new Dictionary<ConfigDefinition, string>();
        private readonly object ioLock = new object();
        private bool reloading;

        public string ConfigFilePath { get; }
        public bool SaveOnConfigSet { get; set; } = true;

        public ConfigFile(string configPath, bool saveOnInit)
        {
            ConfigFilePath = configPath;
            if (File.Exists(configPath)) Reload();
            else if (saveOnInit) Save();
        }

        public ConfigEntry<T> Bind<T>(string section, string key, T defaultValue, ConfigDescription configDescription = null)
        {
            ConfigDefinition definition = new ConfigDefinition(section, key);
            lock (ioLock)
            {
                if (entries.TryGetValue(definition, out ConfigEntryBase bound)) return (ConfigEntry<T>)bound;
                ConfigEntry<T> entry = new ConfigEntry<T>(this, definition, defaultValue, configDescription);
                entries[definition] = entry;
                if (orphans.Remove(definition, out string text)) entry.SetSerializedValue(text);
                if (SaveOnConfigSet) Save();
                return entry;
            }
        }

        /// <summary>Reads the file again; each bound entry whose value differs raises SettingChanged.</summary>
        public void Reload()
        {
            lock (ioLock)
            {
                Dictionary<ConfigDefinition, string> values = new Dictionary<ConfigDefinition, string>();
                string section = "";
                foreach (string rawLine in File.ReadAllLines(ConfigFilePath))
                {
                    string line = rawLine.Trim();
                    if (line.Length == 0 || line.StartsWith("#")) continue;
                    if (line.StartsWith("[") && line.EndsWith("]"))
                    {
                        section = line.Substring(1, line.Length - 2);
                        continue;
                    }
                    string[] pair = line.Split('=', 2);
                    if (pair.Length == 2) values[new ConfigDefinition(section, pair[0].Trim())] = pair[1].Trim();
                }

                reloading = true;
                try
                {
                    orphans.Clear();
                    foreach (KeyValuePair<ConfigDefinition, string> value in values)
                    {
                        if (entries.TryGetValue(value.Key, out ConfigEntryBase entry)) entry.SetSerializedValue(value.Value);
                        else orphans[value.Key] = value.Value;
                    }
                }
                finally
                {
                    reloading = false;
                }
            }
        }

        public void Save()
        {
            lock (ioLock)
            {
                IEnumerable<(ConfigDefinition Definition, string Description, string Value)> lines =
                    entries.Values.Select(e => (e.Definition, e.Description.Description, e.GetSerializedValue()))
                        .Concat(orphans.Select(o => (o.Key, (string)null, o.Value)));
                using StringWriter writer = new StringWriter();
                // Only the description is written above each key; BepInEx also writes each
                // setting's type, default value and acceptable values as comment lines.
                foreach (var section in lines.GroupBy(l => l.Definition.Section).OrderBy(g => g.Key, StringComparer.Ordinal))
                {
                    writer.WriteLine($"[{section.Key}]");
                    writer.WriteLine();
                    foreach (var line in section)
                    {
                        if (!string.IsNullOrEmpty(line.Description)) writer.WriteLine("## " + line.Description.Replace("\n", "\n## "));
                        writer.WriteLine($"{line.Definition.Key} = {line.Value}");
                        writer.WriteLine();
                    }
                }
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(ConfigFilePath)));
                File.WriteAllText(ConfigFilePath, writer.ToString());
            }
        }

        internal void OnSettingChanged()
        {
            if (SaveOnConfigSet && !reloading) Save();
        }
    }
}
