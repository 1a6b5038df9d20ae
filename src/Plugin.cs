/*
 * BepInEx entry point that sets up the mod's config, content and Harmony patches. Awake loads
 * localization and binds server-synced config entries through config<T>. It then runs the prefab,
 * creature, item and piece setup, patches every Harmony class in the assembly, and starts a file
 * watcher that reloads the config when its file changes. It also holds static state shared with
 * the patches: the drop settings, the hare and food prefabs filled in at ZNetScene Awake, and the
 * _onZNetSceneAwake callbacks that Helper.RunZNetSceneAwakeInvoker runs there.
 */
using BepInEx;
using BepInEx.Configuration;
using BepInEx.Logging;
using HarmonyLib;
using ServerSync;
using LorveTia.Functions;
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Paths = BepInEx.Paths;
using static UnityEngine.Debug;

namespace LorveTia
{
    [BepInPlugin(modGUID, modName, modVersion)]
    public partial class Plugin : BaseUnityPlugin
    {
        #region ModInformation
        // Mod Information
        private const string modGUID = "seltetor.LorveTia";
        public const string modName = "LorveTia";
        public const string modAuthor = "seltetor";
        public const string modVersion = "1.2.3";
        public const string modLink = "https://mods.example/package/LorveTia/";

        // Config
        private static string configFileName = modGUID + ".cfg";
        /// <summary>
        /// Full path of the mod's config file; OnConfigChanged reloads only while this file exists.
        /// </summary>
        private static string configFileFullPath = Paths.ConfigPath + Path.DirectorySeparatorChar + configFileName;

        // Logger
        public static readonly ManualLogSource OHLogger = BepInEx.Logging.Logger.CreateLogSource(modName);

        // Harmony
        private static readonly Harmony _harmony = new Harmony(modGUID);

        // ConfigSync
        private static readonly ConfigSync _configSync = new ConfigSync(modGUID) { DisplayName = modName, CurrentVersion = modVersion, MinimumRequiredVersion = modVersion, ModRequired = true };

        // Mod Specific Configs
        private static ConfigEntry<Toggle> _serverConfigLocked;

        /// <summary>
        /// Bound in Awake with a percentage range of 1 to 50 and a multiplier range of 1 to 5.
        /// </summary>
        public static ConfigEntry<float> _dropChance;
        public static ConfigEntry<int> _dropBonus;

        /// <summary>
        /// Null until the ZNetScene Awake postfix looks them up by name.
        /// </summary>
        public static GameObject _harePrefab;
        public static GameObject _hareRagdoll;
        public static ItemDrop _foodItem;

        /// <summary>
        /// Multicast callbacks run by Helper.RunZNetSceneAwakeInvoker at the end of each ZNetScene
        /// Awake postfix.
        /// </summary>
        public static Action _onZNetSceneAwake;

        public static Plugin _instance;
        private FileSystemWatcher _configWatcher;
        #endregion

        /// <summary>
        /// Appends the sync state to the description, binds the entry in this plugin's config file
        /// and registers it with ConfigSync, where the synced flag marks it for server
        /// synchronization.
        /// </summary>
        public ConfigEntry<T> config<T>(string group, string name, T value, ConfigDescription description, bool synced = true)
        {
            ConfigDescription extendedDescription =
                new ConfigDescription(
                    description.Description +
                    (synced ? " [Synced with Server]" : " [Not Synced with Server]"),
                    description.AcceptableValues, description.Tags);
            ConfigEntry<T> configEntry = base.Config.Bind(group, name, value, extendedDescription);

            SyncedConfigEntry<T> syncedConfigEntry = _configSync.AddConfigEntry(configEntry);
            syncedConfigEntry.SynchronizedConfig = synced;

            return configEntry;
        }

        /// <summary>
        /// Wraps a plain string description with no acceptable-value limits.
        /// </summary>
        public ConfigEntry<T> config<T>(string group, string name, T value, string description, bool synced = true)
        {
            return config(group, name, value, new ConfigDescription(description), synced);
        }


        private void ConfigWatcher()
        {
            // Watches only this mod's file name in the config folder, so edits to other configs do
            // not trigger a reload.
            // Kept in a field: a watcher that nothing holds is collected and stops raising events.
            _configWatcher = new FileSystemWatcher(Paths.ConfigPath, configFileName);
            _configWatcher.Changed += OnConfigChanged;
            _configWatcher.Created += OnConfigChanged;
            _configWatcher.Renamed += OnConfigChanged;
            _configWatcher.IncludeSubdirectories = true;
            // Runs the handlers on Unity's main thread instead of the watcher's thread-pool
            // thread.
            _configWatcher.SynchronizingObject = ThreadingHelper.SynchronizingObject;
            _configWatcher.EnableRaisingEvents = true;
        }

        private void OnConfigChanged(object sender, FileSystemEventArgs e)
        {
            // A rename or a delete-and-recreate can raise events while the file is missing.
            if (!File.Exists(configFileFullPath)) { return; }

            try
            {
                Functions.Logging.LogDebug("OnConfigChanged called..");

                // A malformed file makes Reload throw, and the catch logs it instead of letting
                // the exception escape the watcher handler.
                Config.Reload();
            }
            catch
            {
                Functions.Logging.LogError($"There was an issue loading your {configFileName}");
                Functions.Logging.LogError("Please check your config entries for spelling and format!");
            }
        }

        // Awake is called when the script instance is being loaded.
        public void Awake()
        {
            // Localizer
            LocalizationManager.Localizer.Load();

            // Setting Instance
            _instance = this;

            #region Mod Specific Configs
            // Server Config         
            _serverConfigLocked = config("1- ServerSync", "Lock Configuration", Toggle.On, new ConfigDescription("If On, the configuration is locked and can be changed by server admins only."));
            // Registers the lock toggle with ConfigSync, which uses it to decide whether clients
            // may change synced entries.
            _configSync.AddLockingConfigEntry(_serverConfigLocked);

            _dropChance = config("2- Hunters.Instinct", "Bonus Drop Chance", 20f, new ConfigDescription("Bonus drop chance for additional loot in percentage. (NOTE: Need to reequip the seteffect in order to take effect)", new AcceptableValueRange<float>(1f, 50f)));
            _dropBonus = config("2- Hunters.Instinct", "Bonus Drop Multiplier", 3, new ConfigDescription("Bonus drop multiplier for Hunters Instinct SetEffect. (NOTE: Need to reequip the seteffect in order to take effect)", new AcceptableValueRange<int>(1, 5)));
            #endregion

            // Prefab Manager
            PrefabSetup.Init();
            CreatureConfigSetup.Init();
            ItemConfigSetup.Init();
            PieceConfigSetup.Init();

            // Harmony Patching
            Assembly assembly = Assembly.GetExecutingAssembly();
            // Applies every [HarmonyPatch] class in this assembly, including the ObjectDB,
            // ZNetScene and character patches.
            _harmony.PatchAll(assembly);

            ConfigWatcher();

            // HareSetup.Init runs only when a ZNetScene Awake triggers the invoker.
            _onZNetSceneAwake += HareSetup.Init;
        }
        void OnDestroy()
        {
            // Writes the current entries back to the config file when the plugin is destroyed.
            Config.Save();
        }
    }
}
