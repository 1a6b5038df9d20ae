/*
 * Defines shared keys, an on/off enum, a hunter's instinct status effect, and the Plugin class's
 * static state and config binding. Plugin holds the asset bundle and the prefab references that
 * the setup classes fill in or read. It also has one config entry for each stat of each hare
 * variant. BindConfigs registers every setting through config and stores the entries in static
 * fields, which stay null until it runs. Three other mods are declared as soft dependencies, so
 * the plugin can load without them.
 */
using System;
using System.Runtime;
using BepInEx;
using BepInEx.Configuration;
using HarmonyLib;
using LorveTia.Functions;
using JetBrains.Annotations;
using ItemManager;
using LorveTia.Functions.UI;
using UnityEngine;

namespace LorveTia
{
    #region KeyValue
    /// <summary>
    /// The explicit values let the enum be cast to and from int, with On as 1 and Off as 0.
    /// </summary>
    public enum Toggle
    {
        On = 1,
        Off = 0
    }
    public static class KeyValues
    {
        public const string KilledByDvergr = "KilledByDvergr";
        public const string Vegvisir = "vegvisir_";
    }
    #endregion
    
    #region Status Effect
    /// <summary>
    /// Subclass of SE_TransferTracer that adds setters for two inherited fields, so the drop chance
    /// and the per-strength bonus can be set from outside.
    /// </summary>
    public class SE_HuntersInstinct : SE_TransferTracer
    {
        /// <summary>
        /// Writes the value straight through, with no range check.
        /// </summary>
        public void SetChance(float chance)
        {
            m_dropChance = chance;
        }
        /// <summary>
        /// Also written straight through. The bonus is per point of strength, going by the base
        /// field's name.
        /// </summary>
        public void SetBonus(float bonus)
        {
            m_huntersInstinctBonusPerStr = bonus;
        }
    }
    #endregion
    
    #region Plugin
    [BepInDependency("org.bepinex.plugins.guthwulf_equipment_and_runestones", BepInDependency.DependencyFlags.SoftDependency)]
    [BepInDependency("com.maxsch.valheim.Dvergr", BepInDependency.DependencyFlags.SoftDependency)]
    [BepInDependency("redseiko.valheim.fishing", BepInDependency.DependencyFlags.SoftDependency)]

    public partial class Plugin : BaseUnityPlugin
    {
        // Mod Information
        public const string ModVersion = "1.1.7";
        /// <summary>
        /// The GUID is Author, a dot, then ModName. A C# const can refer to one declared after it,
        /// as PluginGUID does with ModName.
        /// </summary>
        public const string Author = "tortevan";
        private const string PluginGUID = Author + "." + ModName;
        private const string ModName = "LorveTia";
        
        // User interface
        public static SetTooltipText m_showText = new SetTooltipText();
        
        // Assets
        public static AssetBundle _haresBundle;
        /// <summary>
        /// Static asset references shared across the setup classes. They stay null until assigned.
        /// </summary>
        public static GameObject _vegvisirFx;
        
        // Prefabs
        public static GameObject _fxSoundVolume;
        /// <summary>
        /// RegisterPrefabs.Init assigns these when it registers the matching prefabs.
        /// </summary>
        public static GameObject _vfxLove;
        public static GameObject _sfxLove;
        public static GameObject _vfxBirth;
        public static GameObject _sfxBirth;
        public static GameObject _vfxCorpse;
        public static GameObject _sfxDeath;
        public static GameObject _fxDeath;
        
        // Buff Configs
        public static ConfigEntry<int> _randomOffset;
        
        /// <summary>
        /// Each hare variant has four entries: max health, run speed, max meat drops and drop
        /// chance.
        /// </summary>
        public static ConfigEntry<int> _brownHareHP;
        public static ConfigEntry<int> _brownHareRunSpeed;
        public static ConfigEntry<int> _brownHareDropCap;
        public static ConfigEntry<int> _brownHareDropChance;
        
        public static ConfigEntry<int> _whiteHareHp;
        public static ConfigEntry<int> _whiteHareRunSpeed;
        public static ConfigEntry<int> _whiteHareDropCap;
        public static ConfigEntry<int> _whiteHareDropChance;
        
        public static ConfigEntry<int> _darkGreyHareHp;
        public static ConfigEntry<int> _darkGreyHareRunSpeed;
        public static ConfigEntry<int> _darkGreyHareDropCap;
        public static ConfigEntry<int> _darkGreyHareDropChance;
        
        public static ConfigEntry<int> _exoticHareHp;
        public static ConfigEntry<int> _exoticHareRunSpeed;
        public static ConfigEntry<int> _exoticHareDropCap;
        public static ConfigEntry<int> _exoticHareDropChance;
        
        public static ConfigEntry<int> _nativeHareHp;
        public static ConfigEntry<int> _nativeHareRunSpeed;
        public static ConfigEntry<int> _nativeHareDropCap;
        public static ConfigEntry<int> _nativeHareDropChance;
        
        /// <summary>
        /// Stored as an int with a default of 1, not as a Toggle.
        /// </summary>
        public static ConfigEntry<int> _modEnabled;
        
        // Supported Mods
        public static bool HasFishing;
        /// <summary>
        /// Flags for the optional mods. They are false until set.
        /// </summary>
        public static bool HasDvergr;

        /// <summary>
        /// Every call passes section, key, default and description to config and keeps the returned
        /// entry. The default's type picks the entry type: int, Toggle or float.
        /// </summary>
        private void BindConfigs()
        {
            // Uses ModName itself as the section name.
            _modEnabled = config(ModName, "Enabled", 1, "");
            // Defaults to On. Its description limits changes to server admins while it is on.
            _serverConfigLocked = config("000 - General", "Lock Configuration", Toggle.On, "If on, the configuration is locked and can be changed by server admins only.");
            
            // Going by its description, the default of 30 gives an offset between -15 and +15
            // added to the raid's start hour.
            _randomOffset = config("00 - Settings", "Random Offset", 30,
                "Adds a random offset to the next hour that the hare raid will begin\nOffset range will be (-Random_Offset / 2) to (+Random_Offset / 2)");

            _brownHareHP = config("01 - Brown Hare", "Max health", 20,
                "Change the health of the brown hare.");
            _brownHareRunSpeed = config("01 - Brown Hare", "Run speed", 4,
                "Change the run speed of the brown hare.");
            _brownHareDropCap = config("01 - Brown Hare", "Max meat drops", 2,
                "When a brown hare is killed what is the max amount of meat it will drop.");
            // An int percentage from 0 to 100 according to its description. Nothing here clamps
            // it.
            _brownHareDropChance = config("01 - Brown Hare", "Drop chance", 100,
                "Chance for drops to spawn (from 0 to 100)");
            
            _whiteHareHp = config("02 - White Hare", "Max health", 20,
                "Change the health of the white hare.");
            _whiteHareRunSpeed = config("02 - White Hare", "Run speed", 4,
                "Change the run speed of the white hare.");
            _whiteHareDropCap = config("02 - White Hare", "Max meat drops", 2,
                "When a white hare is killed what is the max amount of meat it will drop.");
            _whiteHareDropChance = config("02 - White Hare", "Drop chance", 100,
                "Chance for drops to spawn (from 0 to 100)");
            
            _darkGreyHareHp = config("03 - Grey Hare", "Max health", 20,
                "Change the health of the grey hare.");
            _darkGreyHareRunSpeed = config("03 - Grey Hare", "Run speed", 4,
                "Change the run speed of the grey hare.");
            _darkGreyHareDropCap = config("03 - Grey Hare", "Max meat drops", 2,
                "When a grey hare is killed what is the max amount of meat it will drop.");
            _darkGreyHareDropChance = config("03 - Grey Hare", "Drop chance", 100,
                "Chance for drops to spawn (from 0 to 100)");
            
            _exoticHareHp = config("04 - Exotic Hare", "Max health", 20,
                "Change the health of the exotic hare.");
            _exoticHareRunSpeed = config("04 - Exotic Hare", "Run speed", 4,
                "Change the run speed of the exotic hare.");
            _exoticHareDropCap = config("04 - Exotic Hare", "Max meat drops", 2,
                "When a exotic hare is killed what is the max amount of meat it will drop.");
            _exoticHareDropChance = config("04 - Exotic Hare", "Drop chance", 100,
                "Chance for drops to spawn (from 0 to 100)");
            
            _nativeHareHp = config("05 - Native Hare", "Max health", 20,
                "Change the health of the native hare.");
            _nativeHareRunSpeed = config("05 - Native Hare", "Run speed", 4,
                "Change the run speed of the native hare.");
            _nativeHareDropCap = config("05 - Native Hare", "Max meat drops", 2,
                "When a native hare is killed what is the max amount of meat it will drop.");
            _nativeHareDropChance = config("05 - Native Hare", "Drop chance", 100,
                "Chance for drops to spawn (from 0 to 100)");
            
            // Unlike the hare entries this one is a float, with a default of 10.
            _dropChance = config("06 - Armor", "Hunters Instinct Chance", 10f,
                "Chance for drops to be doubled.");
        }
    }
    #endregion
}
