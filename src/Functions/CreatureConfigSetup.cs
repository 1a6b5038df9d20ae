/*
 * Registers a block of settings for each of five hare kinds through the plugin's config helper and
 * keeps each returned ConfigEntry in a public static field, so other code can read the current
 * values. Init is the only entry point. It calls one private method per hare, in a fixed order.
 * Each method resolves a localized display name, trims it, and uses it as the config section for
 * 26 entries. The five methods bind the same keys with mostly shared defaults and description
 * constants; they differ only in section name, a few defaults, and the Health and Run Speed texts.
 * Every field stays null until Init has run.
 */
using BepInEx.Configuration;
using System;
using UnityEngine;

namespace LorveTia.Functions {
    /// <summary>
    /// Static holder, so there is a single shared set of entries. The fields are public and
    /// assignable, so any code can replace an entry reference. Callers normally read or change
    /// settings through each entry's Value instead.
    /// </summary>
    public static class CreatureConfigSetup {

        /// <summary>
        /// Brown hare entries, assigned by BrownHare. Each field maps to one key in the section
        /// named after the localized brown hare name. The generic argument fixes how the value is
        /// stored and parsed: bool, int, float, string, or one of the two Heightmap enums.
        /// </summary>
        public static ConfigEntry<bool> _brownHareEnable;
        /// <summary>
        /// Heightmap.Biome is combined with | in the defaults below, so a single entry can hold
        /// several biome bits at once rather than one biome.
        /// </summary>
        public static ConfigEntry<Heightmap.Biome> _brownHareBiome;
        public static ConfigEntry<Heightmap.BiomeArea> _brownHareBiomeArea;
        public static ConfigEntry<int> _brownHareMaxSpawned;
        public static ConfigEntry<float> _brownHareSpawnInterval;
        public static ConfigEntry<float> _brownHareSpawnChance;
        public static ConfigEntry<float> _brownHareSpawnDistance;
        /// <summary>
        /// A string entry whose default, set in BrownHare, is string.Empty; its meaning comes only
        /// from the _globalKeyDesc text shown to the user.
        /// </summary>
        public static ConfigEntry<string> _brownHareGlobalKey;
        public static ConfigEntry<int> _brownHareGroupSizeMin;
        public static ConfigEntry<int> _brownHareGroupSizeMax;
        public static ConfigEntry<float> _brownHareGroupRadius;
        public static ConfigEntry<bool> _brownHareSpawnAtDay;
        public static ConfigEntry<bool> _brownHareSpawnAtNight;
        public static ConfigEntry<float> _brownHareMinAltitude;
        public static ConfigEntry<float> _brownHareMaxAltitude;
        public static ConfigEntry<float> _brownHareMinTilt;
        public static ConfigEntry<float> _brownHareMaxTilt;
        public static ConfigEntry<bool> _brownHareInForest;
        public static ConfigEntry<bool> _brownHareOutForest;
        public static ConfigEntry<float> _brownHareGroundOffset;
        /// <summary>
        /// Max Level and Min Level are separate int entries with no range attached. Their defaults
        /// are 3 and 1, and nothing in this class compares one with the other.
        /// </summary>
        public static ConfigEntry<int> _brownHareMaxLevel;
        public static ConfigEntry<int> _brownHareMinLevel;
        public static ConfigEntry<float> _brownHareOverrideLevelUpChance;
        public static ConfigEntry<float> _brownHareLevelUpMinCenterDistance;
        /// <summary>
        /// Health and Run Speed are the only entries in each block that carry an
        /// AcceptableValueRange and a hare-specific description.
        /// </summary>
        public static ConfigEntry<float> _brownHareHP;
        public static ConfigEntry<float> _brownHareRunSpeed;

        /// <summary>
        /// Dark grey hare entries, assigned by DarkGreyHare. The keys and generic types match the
        /// brown block one for one, so a new setting must be added to every block and every method
        /// to stay consistent.
        /// </summary>
        public static ConfigEntry<bool> _darkGreyHareEnable;
        public static ConfigEntry<Heightmap.Biome> _darkGreyHareBiome;
        public static ConfigEntry<Heightmap.BiomeArea> _darkGreyHareBiomeArea;
        public static ConfigEntry<int> _darkGreyHareMaxSpawned;
        public static ConfigEntry<float> _darkGreyHareSpawnInterval;
        public static ConfigEntry<float> _darkGreyHareSpawnChance;
        public static ConfigEntry<float> _darkGreyHareSpawnDistance;
        public static ConfigEntry<string> _darkGreyHareGlobalKey;
        public static ConfigEntry<int> _darkGreyHareGroupSizeMin;
        public static ConfigEntry<int> _darkGreyHareGroupSizeMax;
        public static ConfigEntry<float> _darkGreyHareGroupRadius;
        public static ConfigEntry<bool> _darkGreyHareSpawnAtDay;
        public static ConfigEntry<bool> _darkGreyHareSpawnAtNight;
        public static ConfigEntry<float> _darkGreyHareMinAltitude;
        public static ConfigEntry<float> _darkGreyHareMaxAltitude;
        public static ConfigEntry<float> _darkGreyHareMinTilt;
        public static ConfigEntry<float> _darkGreyHareMaxTilt;
        public static ConfigEntry<bool> _darkGreyHareInForest;
        public static ConfigEntry<bool> _darkGreyHareOutForest;
        public static ConfigEntry<float> _darkGreyHareGroundOffset;
        public static ConfigEntry<int> _darkGreyHareMaxLevel;
        public static ConfigEntry<int> _darkGreyHareMinLevel;
        public static ConfigEntry<float> _darkGreyHareOverrideLevelUpChance;
        public static ConfigEntry<float> _darkGreyHareLevelUpMinCenterDistance;
        public static ConfigEntry<float> _darkGreyHareHP;
        public static ConfigEntry<float> _darkGreyHareRunSpeed;

        /// <summary>
        /// Exotic hare entries, assigned by ExoticHare. The keys match the other blocks; only some
        /// defaults set in that method differ.
        /// </summary>
        public static ConfigEntry<bool> _exoticHareEnable;
        public static ConfigEntry<Heightmap.Biome> _exoticHareBiome;
        public static ConfigEntry<Heightmap.BiomeArea> _exoticHareBiomeArea;
        public static ConfigEntry<int> _exoticHareMaxSpawned;
        public static ConfigEntry<float> _exoticHareSpawnInterval;
        public static ConfigEntry<float> _exoticHareSpawnChance;
        public static ConfigEntry<float> _exoticHareSpawnDistance;
        public static ConfigEntry<string> _exoticHareGlobalKey;
        public static ConfigEntry<int> _exoticHareGroupSizeMin;
        public static ConfigEntry<int> _exoticHareGroupSizeMax;
        public static ConfigEntry<float> _exoticHareGroupRadius;
        public static ConfigEntry<bool> _exoticHareSpawnAtDay;
        public static ConfigEntry<bool> _exoticHareSpawnAtNight;
        public static ConfigEntry<float> _exoticHareMinAltitude;
        public static ConfigEntry<float> _exoticHareMaxAltitude;
        public static ConfigEntry<float> _exoticHareMinTilt;
        public static ConfigEntry<float> _exoticHareMaxTilt;
        public static ConfigEntry<bool> _exoticHareInForest;
        public static ConfigEntry<bool> _exoticHareOutForest;
        public static ConfigEntry<float> _exoticHareGroundOffset;
        public static ConfigEntry<int> _exoticHareMaxLevel;
        public static ConfigEntry<int> _exoticHareMinLevel;
        public static ConfigEntry<float> _exoticHareOverrideLevelUpChance;
        public static ConfigEntry<float> _exoticHareLevelUpMinCenterDistance;
        public static ConfigEntry<float> _exoticHareHP;
        public static ConfigEntry<float> _exoticHareRunSpeed;

        /// <summary>
        /// Native hare entries, assigned by NativeHare, with the same 26 keys as the other blocks.
        /// </summary>
        public static ConfigEntry<bool> _nativeHareEnable;
        public static ConfigEntry<Heightmap.Biome> _nativeHareBiome;
        public static ConfigEntry<Heightmap.BiomeArea> _nativeHareBiomeArea;
        public static ConfigEntry<int> _nativeHareMaxSpawned;
        public static ConfigEntry<float> _nativeHareSpawnInterval;
        public static ConfigEntry<float> _nativeHareSpawnChance;
        public static ConfigEntry<float> _nativeHareSpawnDistance;
        public static ConfigEntry<string> _nativeHareGlobalKey;
        public static ConfigEntry<int> _nativeHareGroupSizeMin;
        public static ConfigEntry<int> _nativeHareGroupSizeMax;
        public static ConfigEntry<float> _nativeHareGroupRadius;
        public static ConfigEntry<bool> _nativeHareSpawnAtDay;
        public static ConfigEntry<bool> _nativeHareSpawnAtNight;
        public static ConfigEntry<float> _nativeHareMinAltitude;
        public static ConfigEntry<float> _nativeHareMaxAltitude;
        public static ConfigEntry<float> _nativeHareMinTilt;
        public static ConfigEntry<float> _nativeHareMaxTilt;
        public static ConfigEntry<bool> _nativeHareInForest;
        public static ConfigEntry<bool> _nativeHareOutForest;
        public static ConfigEntry<float> _nativeHareGroundOffset;
        public static ConfigEntry<int> _nativeHareMaxLevel;
        public static ConfigEntry<int> _nativeHareMinLevel;
        public static ConfigEntry<float> _nativeHareOverrideLevelUpChance;
        public static ConfigEntry<float> _nativeHareLevelUpMinCenterDistance;
        public static ConfigEntry<float> _nativeHareHP;
        public static ConfigEntry<float> _nativeHareRunSpeed;

        /// <summary>
        /// White hare entries, assigned by WhiteHare. Its defaults are identical to the exotic
        /// hare's, apart from the section name and description texts.
        /// </summary>
        public static ConfigEntry<bool> _whiteHareEnable;
        public static ConfigEntry<Heightmap.Biome> _whiteHareBiome;
        public static ConfigEntry<Heightmap.BiomeArea> _whiteHareBiomeArea;
        public static ConfigEntry<int> _whiteHareMaxSpawned;
        public static ConfigEntry<float> _whiteHareSpawnInterval;
        public static ConfigEntry<float> _whiteHareSpawnChance;
        public static ConfigEntry<float> _whiteHareSpawnDistance;
        public static ConfigEntry<string> _whiteHareGlobalKey;
        public static ConfigEntry<int> _whiteHareGroupSizeMin;
        public static ConfigEntry<int> _whiteHareGroupSizeMax;
        public static ConfigEntry<float> _whiteHareGroupRadius;
        public static ConfigEntry<bool> _whiteHareSpawnAtDay;
        public static ConfigEntry<bool> _whiteHareSpawnAtNight;
        public static ConfigEntry<float> _whiteHareMinAltitude;
        public static ConfigEntry<float> _whiteHareMaxAltitude;
        public static ConfigEntry<float> _whiteHareMinTilt;
        public static ConfigEntry<float> _whiteHareMaxTilt;
        public static ConfigEntry<bool> _whiteHareInForest;
        public static ConfigEntry<bool> _whiteHareOutForest;
        public static ConfigEntry<float> _whiteHareGroundOffset;
        public static ConfigEntry<int> _whiteHareMaxLevel;
        public static ConfigEntry<int> _whiteHareMinLevel;
        public static ConfigEntry<float> _whiteHareOverrideLevelUpChance;
        public static ConfigEntry<float> _whiteHareLevelUpMinCenterDistance;
        public static ConfigEntry<float> _whiteHareHP;
        public static ConfigEntry<float> _whiteHareRunSpeed;


        /// <summary>
        /// Description texts shared by every hare's entries. Several are reused for more than one
        /// key in the same section. For example, _groupingDesc labels Group Size Min, Group Size
        /// Max and Group Radius, and _levelDesc labels four level keys. The key name, not the
        /// description, is what tells those entries apart. Changing a constant changes the text for
        /// all five hares at once.
        /// </summary>
        const string _enableDesc = "Enable/Disables spawning this hare.";
        const string _biomeDesc = "The biome to spawn this hare.";
        const string _biomeAreaDesc = "Biome Area.";
        const string _maxSpawnedDesc = "Total nr of instances (if near player is set, only instances within the max spawn radius is counted)";
        const string _spawnIntervalDesc = "How often do we spawn";
        const string _spawnChanceDesc = "Chance to spawn each spawn interval";
        const string _spawnDistanceDesc = "Minimum distance to another instance";
        const string _globalKeyDesc = "Only spawn if this key is set";
        /// <summary>
        /// Only a heading-like label. Min, max and radius all show this same text, so any extra
        /// explanation for one of them would need its own string.
        /// </summary>
        const string _groupingDesc = "Group spawning";
        const string _timeOfDayDesc = "Time of day";
        const string _altitudeDesc = "Altitude";
        const string _terrainTiltDesc = "Terrain tilt";
        const string _forestDesc = "Forest";
        /// <summary>
        /// Used only for the Ground Offset key in each method.
        /// </summary>
        const string _statesDesc = "States";
        const string _levelDesc = "Level";

        /// <summary>
        /// Call after Localization.instance and Plugin._instance exist, because every hare method
        /// dereferences both. If either is null, the NullReferenceException stops Init at that
        /// hare. Hares already processed keep their entries, and later ones stay null, since the
        /// calls run in sequence with no catch. No hare method reads another hare's fields, so the
        /// order only sets which section is bound first.
        /// </summary>
        public static void Init() {
            BrownHare();
            DarkGreyHare();
            ExoticHare();
            NativeHare();
            WhiteHare();
        }
        /// <summary>
        /// Binds the 26 brown hare entries in one section and stores each result in its matching
        /// _brownHare field. Each call passes section, key, default, description and a trailing
        /// true to Plugin._instance.config. Defaults here are the baseline that the other hares
        /// mostly copy.
        /// </summary>
        private static void BrownHare() {
            // The section name is the localized text for this token, trimmed of leading and
            // trailing whitespace. The heading therefore depends on the active language when Init
            // runs. With a different language, the same settings are bound under a differently
            // named section.
            string hareName = Localization.instance.Localize("$boh_hare_brown").Trim();

            _brownHareEnable = Plugin._instance.config(hareName, "Enable", true, new ConfigDescription(_enableDesc), true);
            // The default sets both the Meadows and BlackForest bits. A user can store any
            // combination of Heightmap.Biome bits in this one entry.
            _brownHareBiome = Plugin._instance.config(hareName, "Biome", Heightmap.Biome.Meadows | Heightmap.Biome.BlackForest, new ConfigDescription(_biomeDesc), true);
            // Everything is the default area. This entry is bound separately from Biome, so the
            // two values are stored independently.
            _brownHareBiomeArea = Plugin._instance.config(hareName, "Biome Area", Heightmap.BiomeArea.Everything, new ConfigDescription(_biomeAreaDesc), true);
            // Default of 2. No range is attached, so any int the config file holds is accepted by
            // this class as written.
            _brownHareMaxSpawned = Plugin._instance.config(hareName, "Max Spawned", 2, new ConfigDescription(_maxSpawnedDesc), true);
            // Spawn Interval 600 and Spawn Chance 10 are paired by their descriptions: the chance
            // is applied once per interval. Neither entry has a range, so this class does not
            // bound either value.
            _brownHareSpawnInterval = Plugin._instance.config(hareName, "Spawn Interval", 600f, new ConfigDescription(_spawnIntervalDesc), true);
            _brownHareSpawnChance = Plugin._instance.config(hareName, "Spawn Chance", 10f, new ConfigDescription(_spawnChanceDesc), true);
            // Default 64, described as the minimum distance to another instance. It is a separate
            // entry from Group Radius, which defaults to 5 here.
            _brownHareSpawnDistance = Plugin._instance.config(hareName, "Spawn Distance", 64f, new ConfigDescription(_spawnDistanceDesc), true);
            _brownHareGlobalKey = Plugin._instance.config(hareName, "Required Global Key", string.Empty, new ConfigDescription(_globalKeyDesc), true);
            // Group Size Min and Max both default to 1. Both use _groupingDesc, so in the config
            // file only the key names distinguish them.
            _brownHareGroupSizeMin = Plugin._instance.config(hareName, "Group Size Min", 1, new ConfigDescription(_groupingDesc), true);
            _brownHareGroupSizeMax = Plugin._instance.config(hareName, "Group Size Max", 1, new ConfigDescription(_groupingDesc), true);
            _brownHareGroupRadius = Plugin._instance.config(hareName, "Group Radius", 5f, new ConfigDescription(_groupingDesc), true);
            // Both time-of-day flags default to true. Each is its own bool entry, so the two can
            // be toggled independently.
            _brownHareSpawnAtDay = Plugin._instance.config(hareName, "Spawn At Day", true, new ConfigDescription(_timeOfDayDesc), true);
            _brownHareSpawnAtNight = Plugin._instance.config(hareName, "Spawn At Night", true, new ConfigDescription(_timeOfDayDesc), true);
            // The default altitude window is 0 to 1000, split over two unranged float entries.
            _brownHareMinAltitude = Plugin._instance.config(hareName, "Min Altitude", 0f, new ConfigDescription(_altitudeDesc), true);
            _brownHareMaxAltitude = Plugin._instance.config(hareName, "Max Altitude", 1000f, new ConfigDescription(_altitudeDesc), true);
            // The default tilt window is 0 to 35, again two unranged float entries sharing
            // _terrainTiltDesc.
            _brownHareMinTilt = Plugin._instance.config(hareName, "Min Tilt", 0f, new ConfigDescription(_terrainTiltDesc), true);
            _brownHareMaxTilt = Plugin._instance.config(hareName, "Max Tilt", 35f, new ConfigDescription(_terrainTiltDesc), true);
            // For the brown hare, In Forest defaults to true and Outside Forest to false. Exotic,
            // native and white hares use other defaults for this pair.
            _brownHareInForest = Plugin._instance.config(hareName, "In Forest", true, new ConfigDescription(_forestDesc), true);
            _brownHareOutForest = Plugin._instance.config(hareName, "Outside Forest", false, new ConfigDescription(_forestDesc), true);
            // Default 0.5. This is the only entry described with _statesDesc.
            _brownHareGroundOffset = Plugin._instance.config(hareName, "Ground Offset", 0.5f, new ConfigDescription(_statesDesc), true);
            // Max Level is bound before Min Level. Both share _levelDesc, with defaults 3 and 1.
            _brownHareMaxLevel = Plugin._instance.config(hareName, "Max Level", 3, new ConfigDescription(_levelDesc), true);
            _brownHareMinLevel = Plugin._instance.config(hareName, "Min Level", 1, new ConfigDescription(_levelDesc), true);
            // LevelUp Min Center Distance is bound before Override LevelUp Chance, the reverse of
            // the field declaration order. The defaults are 800 and -1, and neither entry carries
            // a range.
            _brownHareLevelUpMinCenterDistance = Plugin._instance.config(hareName, "LevelUp Min Center Distance", 800f, new ConfigDescription(_levelDesc), true);
            _brownHareOverrideLevelUpChance = Plugin._instance.config(hareName, "Override LevelUp Chance", -1f, new ConfigDescription(_levelDesc), true);
            // AcceptableValueRange from BepInEx restricts Health to 1 through 100. The default of
            // 10 lies inside that range. The description text is the only per-hare wording in the
            // block.
            _brownHareHP = Plugin._instance.config(hareName, "Health", 10f, new ConfigDescription("Brown hares health points.", new AcceptableValueRange<float>(1f, 100f)), true);
            // Run Speed is restricted to 1 through 10, with a default of 5. It is built the same
            // way as Health.
            _brownHareRunSpeed = Plugin._instance.config(hareName, "Run Speed", 5f, new ConfigDescription("Brown hares run speed.", new AcceptableValueRange<float>(1f, 10f)), true);
        }
        /// <summary>
        /// Binds the dark grey hare's 26 entries. Every key and default matches BrownHare exactly;
        /// only the localization token and the Health and Run Speed descriptions differ.
        /// </summary>
        private static void DarkGreyHare() {
            // A different token gives this hare its own section, so its keys do not collide with
            // the brown hare's identically named keys.
            string hareName = Localization.instance.Localize("$boh_hare_darkgrey").Trim();
            _darkGreyHareEnable = Plugin._instance.config(hareName, "Enable", true, new ConfigDescription(_enableDesc), true);
            _darkGreyHareBiome = Plugin._instance.config(hareName, "Biome", Heightmap.Biome.Meadows | Heightmap.Biome.BlackForest, new ConfigDescription(_biomeDesc), true);
            _darkGreyHareBiomeArea = Plugin._instance.config(hareName, "Biome Area", Heightmap.BiomeArea.Everything, new ConfigDescription(_biomeAreaDesc), true);
            _darkGreyHareMaxSpawned = Plugin._instance.config(hareName, "Max Spawned", 2, new ConfigDescription(_maxSpawnedDesc), true);
            _darkGreyHareSpawnInterval = Plugin._instance.config(hareName, "Spawn Interval", 600f, new ConfigDescription(_spawnIntervalDesc), true);
            _darkGreyHareSpawnChance = Plugin._instance.config(hareName, "Spawn Chance", 10f, new ConfigDescription(_spawnChanceDesc), true);
            _darkGreyHareSpawnDistance = Plugin._instance.config(hareName, "Spawn Distance", 64f, new ConfigDescription(_spawnDistanceDesc), true);
            _darkGreyHareGlobalKey = Plugin._instance.config(hareName, "Required Global Key", string.Empty, new ConfigDescription(_globalKeyDesc), true);
            _darkGreyHareGroupSizeMin = Plugin._instance.config(hareName, "Group Size Min", 1, new ConfigDescription(_groupingDesc), true);
            _darkGreyHareGroupSizeMax = Plugin._instance.config(hareName, "Group Size Max", 1, new ConfigDescription(_groupingDesc), true);
            _darkGreyHareGroupRadius = Plugin._instance.config(hareName, "Group Radius", 5f, new ConfigDescription(_groupingDesc), true);
            _darkGreyHareSpawnAtDay = Plugin._instance.config(hareName, "Spawn At Day", true, new ConfigDescription(_timeOfDayDesc), true);
            _darkGreyHareSpawnAtNight = Plugin._instance.config(hareName, "Spawn At Night", true, new ConfigDescription(_timeOfDayDesc), true);
            _darkGreyHareMinAltitude = Plugin._instance.config(hareName, "Min Altitude", 0f, new ConfigDescription(_altitudeDesc), true);
            _darkGreyHareMaxAltitude = Plugin._instance.config(hareName, "Max Altitude", 1000f, new ConfigDescription(_altitudeDesc), true);
            _darkGreyHareMinTilt = Plugin._instance.config(hareName, "Min Tilt", 0f, new ConfigDescription(_terrainTiltDesc), true);
            _darkGreyHareMaxTilt = Plugin._instance.config(hareName, "Max Tilt", 35f, new ConfigDescription(_terrainTiltDesc), true);
            _darkGreyHareInForest = Plugin._instance.config(hareName, "In Forest", true, new ConfigDescription(_forestDesc), true);
            _darkGreyHareOutForest = Plugin._instance.config(hareName, "Outside Forest", false, new ConfigDescription(_forestDesc), true);
            _darkGreyHareGroundOffset = Plugin._instance.config(hareName, "Ground Offset", 0.5f, new ConfigDescription(_statesDesc), true);
            _darkGreyHareMaxLevel = Plugin._instance.config(hareName, "Max Level", 3, new ConfigDescription(_levelDesc), true);
            _darkGreyHareMinLevel = Plugin._instance.config(hareName, "Min Level", 1, new ConfigDescription(_levelDesc), true);
            _darkGreyHareLevelUpMinCenterDistance = Plugin._instance.config(hareName, "LevelUp Min Center Distance", 800f, new ConfigDescription(_levelDesc), true);
            _darkGreyHareOverrideLevelUpChance = Plugin._instance.config(hareName, "Override LevelUp Chance", -1f, new ConfigDescription(_levelDesc), true);
            // Same 1 to 100 range and default 10 as the brown hare; only the description text
            // differs.
            _darkGreyHareHP = Plugin._instance.config(hareName, "Health", 10f, new ConfigDescription("Darkgrey hares health points.", new AcceptableValueRange<float>(1f, 100f)), true);
            _darkGreyHareRunSpeed = Plugin._instance.config(hareName, "Run Speed", 5f, new ConfigDescription("Darkgrey hares run speed.", new AcceptableValueRange<float>(1f, 10f)), true);
        }
        /// <summary>
        /// Binds the exotic hare's 26 entries. It differs from BrownHare in three defaults: the
        /// Biome bits, and the In Forest and Outside Forest flags.
        /// </summary>
        private static void ExoticHare() {
            string hareName = Localization.instance.Localize("$boh_hare_exotic").Trim();
            _exoticHareEnable = Plugin._instance.config(hareName, "Enable", true, new ConfigDescription(_enableDesc), true);
            // The default biome swaps BlackForest for Mountain, giving the Meadows and Mountain
            // bits.
            _exoticHareBiome = Plugin._instance.config(hareName, "Biome", Heightmap.Biome.Meadows | Heightmap.Biome.Mountain, new ConfigDescription(_biomeDesc), true);
            _exoticHareBiomeArea = Plugin._instance.config(hareName, "Biome Area", Heightmap.BiomeArea.Everything, new ConfigDescription(_biomeAreaDesc), true);
            _exoticHareMaxSpawned = Plugin._instance.config(hareName, "Max Spawned", 2, new ConfigDescription(_maxSpawnedDesc), true);
            _exoticHareSpawnInterval = Plugin._instance.config(hareName, "Spawn Interval", 600f, new ConfigDescription(_spawnIntervalDesc), true);
            _exoticHareSpawnChance = Plugin._instance.config(hareName, "Spawn Chance", 10f, new ConfigDescription(_spawnChanceDesc), true);
            _exoticHareSpawnDistance = Plugin._instance.config(hareName, "Spawn Distance", 64f, new ConfigDescription(_spawnDistanceDesc), true);
            _exoticHareGlobalKey = Plugin._instance.config(hareName, "Required Global Key", string.Empty, new ConfigDescription(_globalKeyDesc), true);
            _exoticHareGroupSizeMin = Plugin._instance.config(hareName, "Group Size Min", 1, new ConfigDescription(_groupingDesc), true);
            _exoticHareGroupSizeMax = Plugin._instance.config(hareName, "Group Size Max", 1, new ConfigDescription(_groupingDesc), true);
            _exoticHareGroupRadius = Plugin._instance.config(hareName, "Group Radius", 5f, new ConfigDescription(_groupingDesc), true);
            _exoticHareSpawnAtDay = Plugin._instance.config(hareName, "Spawn At Day", true, new ConfigDescription(_timeOfDayDesc), true);
            _exoticHareSpawnAtNight = Plugin._instance.config(hareName, "Spawn At Night", true, new ConfigDescription(_timeOfDayDesc), true);
            _exoticHareMinAltitude = Plugin._instance.config(hareName, "Min Altitude", 0f, new ConfigDescription(_altitudeDesc), true);
            _exoticHareMaxAltitude = Plugin._instance.config(hareName, "Max Altitude", 1000f, new ConfigDescription(_altitudeDesc), true);
            _exoticHareMinTilt = Plugin._instance.config(hareName, "Min Tilt", 0f, new ConfigDescription(_terrainTiltDesc), true);
            _exoticHareMaxTilt = Plugin._instance.config(hareName, "Max Tilt", 35f, new ConfigDescription(_terrainTiltDesc), true);
            // The forest defaults are the reverse of the brown hare's: In Forest false, Outside
            // Forest true.
            _exoticHareInForest = Plugin._instance.config(hareName, "In Forest", false, new ConfigDescription(_forestDesc), true);
            _exoticHareOutForest = Plugin._instance.config(hareName, "Outside Forest", true, new ConfigDescription(_forestDesc), true);
            _exoticHareGroundOffset = Plugin._instance.config(hareName, "Ground Offset", 0.5f, new ConfigDescription(_statesDesc), true);
            _exoticHareMaxLevel = Plugin._instance.config(hareName, "Max Level", 3, new ConfigDescription(_levelDesc), true);
            _exoticHareMinLevel = Plugin._instance.config(hareName, "Min Level", 1, new ConfigDescription(_levelDesc), true);
            _exoticHareLevelUpMinCenterDistance = Plugin._instance.config(hareName, "LevelUp Min Center Distance", 800f, new ConfigDescription(_levelDesc), true);
            _exoticHareOverrideLevelUpChance = Plugin._instance.config(hareName, "Override LevelUp Chance", -1f, new ConfigDescription(_levelDesc), true);
            // Health and Run Speed keep the same ranges and defaults as the other hares. Only the
            // description text names the exotic hare.
            _exoticHareHP = Plugin._instance.config(hareName, "Health", 10f, new ConfigDescription("Exotic hares health points.", new AcceptableValueRange<float>(1f, 100f)), true);
            _exoticHareRunSpeed = Plugin._instance.config(hareName, "Run Speed", 5f, new ConfigDescription("Exotic hares run speed.", new AcceptableValueRange<float>(1f, 10f)), true);
        }
        /// <summary>
        /// Binds the native hare's 26 entries. It differs from BrownHare only in Group Radius and
        /// in the Outside Forest default.
        /// </summary>
        private static void NativeHare() {
            string hareName = Localization.instance.Localize("$boh_hare_native").Trim();
            _nativeHareEnable = Plugin._instance.config(hareName, "Enable", true, new ConfigDescription(_enableDesc), true);
            _nativeHareBiome = Plugin._instance.config(hareName, "Biome", Heightmap.Biome.Meadows | Heightmap.Biome.BlackForest, new ConfigDescription(_biomeDesc), true);
            _nativeHareBiomeArea = Plugin._instance.config(hareName, "Biome Area", Heightmap.BiomeArea.Everything, new ConfigDescription(_biomeAreaDesc), true);
            _nativeHareMaxSpawned = Plugin._instance.config(hareName, "Max Spawned", 2, new ConfigDescription(_maxSpawnedDesc), true);
            _nativeHareSpawnInterval = Plugin._instance.config(hareName, "Spawn Interval", 600f, new ConfigDescription(_spawnIntervalDesc), true);
            _nativeHareSpawnChance = Plugin._instance.config(hareName, "Spawn Chance", 10f, new ConfigDescription(_spawnChanceDesc), true);
            _nativeHareSpawnDistance = Plugin._instance.config(hareName, "Spawn Distance", 64f, new ConfigDescription(_spawnDistanceDesc), true);
            _nativeHareGlobalKey = Plugin._instance.config(hareName, "Required Global Key", string.Empty, new ConfigDescription(_globalKeyDesc), true);
            _nativeHareGroupSizeMin = Plugin._instance.config(hareName, "Group Size Min", 1, new ConfigDescription(_groupingDesc), true);
            _nativeHareGroupSizeMax = Plugin._instance.config(hareName, "Group Size Max", 1, new ConfigDescription(_groupingDesc), true);
            // Group Radius defaults to 64 here, against 5 for the other four hares. This matches
            // this hare's Spawn Distance default.
            _nativeHareGroupRadius = Plugin._instance.config(hareName, "Group Radius", 64f, new ConfigDescription(_groupingDesc), true);
            _nativeHareSpawnAtDay = Plugin._instance.config(hareName, "Spawn At Day", true, new ConfigDescription(_timeOfDayDesc), true);
            _nativeHareSpawnAtNight = Plugin._instance.config(hareName, "Spawn At Night", true, new ConfigDescription(_timeOfDayDesc), true);
            _nativeHareMinAltitude = Plugin._instance.config(hareName, "Min Altitude", 0f, new ConfigDescription(_altitudeDesc), true);
            _nativeHareMaxAltitude = Plugin._instance.config(hareName, "Max Altitude", 1000f, new ConfigDescription(_altitudeDesc), true);
            _nativeHareMinTilt = Plugin._instance.config(hareName, "Min Tilt", 0f, new ConfigDescription(_terrainTiltDesc), true);
            _nativeHareMaxTilt = Plugin._instance.config(hareName, "Max Tilt", 35f, new ConfigDescription(_terrainTiltDesc), true);
            // Both forest flags default to true. This is the only hare whose defaults enable both
            // in-forest and outside-forest spawning.
            _nativeHareInForest = Plugin._instance.config(hareName, "In Forest", true, new ConfigDescription(_forestDesc), true);
            _nativeHareOutForest = Plugin._instance.config(hareName, "Outside Forest", true, new ConfigDescription(_forestDesc), true);
            _nativeHareGroundOffset = Plugin._instance.config(hareName, "Ground Offset", 0.5f, new ConfigDescription(_statesDesc), true);
            _nativeHareMaxLevel = Plugin._instance.config(hareName, "Max Level", 3, new ConfigDescription(_levelDesc), true);
            _nativeHareMinLevel = Plugin._instance.config(hareName, "Min Level", 1, new ConfigDescription(_levelDesc), true);
            _nativeHareLevelUpMinCenterDistance = Plugin._instance.config(hareName, "LevelUp Min Center Distance", 800f, new ConfigDescription(_levelDesc), true);
            _nativeHareOverrideLevelUpChance = Plugin._instance.config(hareName, "Override LevelUp Chance", -1f, new ConfigDescription(_levelDesc), true);
            // Same ranges and defaults as the other hares; the native hare's description text is
            // the only difference.
            _nativeHareHP = Plugin._instance.config(hareName, "Health", 10f, new ConfigDescription("Native hares health points.", new AcceptableValueRange<float>(1f, 100f)), true);
            _nativeHareRunSpeed = Plugin._instance.config(hareName, "Run Speed", 5f, new ConfigDescription("Native hares run speed.", new AcceptableValueRange<float>(1f, 10f)), true);
        }
        /// <summary>
        /// Binds the white hare's 26 entries. Its defaults are identical to ExoticHare's: Meadows
        /// and Mountain bits, In Forest false, Outside Forest true. The localization token and
        /// description texts are what set it apart.
        /// </summary>
        private static void WhiteHare() {
            // Its own token yields a separate section, so these entries do not overwrite the
            // exotic hare's keys despite identical defaults.
            string hareName = Localization.instance.Localize("$boh_hare_white").Trim();
            _whiteHareEnable = Plugin._instance.config(hareName, "Enable", true, new ConfigDescription(_enableDesc), true);
            // Same Meadows and Mountain default bits as the exotic hare.
            _whiteHareBiome = Plugin._instance.config(hareName, "Biome", Heightmap.Biome.Meadows | Heightmap.Biome.Mountain, new ConfigDescription(_biomeDesc), true);
            _whiteHareBiomeArea = Plugin._instance.config(hareName, "Biome Area", Heightmap.BiomeArea.Everything, new ConfigDescription(_biomeAreaDesc), true);
            _whiteHareMaxSpawned = Plugin._instance.config(hareName, "Max Spawned", 2, new ConfigDescription(_maxSpawnedDesc), true);
            _whiteHareSpawnInterval = Plugin._instance.config(hareName, "Spawn Interval", 600f, new ConfigDescription(_spawnIntervalDesc), true);
            _whiteHareSpawnChance = Plugin._instance.config(hareName, "Spawn Chance", 10f, new ConfigDescription(_spawnChanceDesc), true);
            _whiteHareSpawnDistance = Plugin._instance.config(hareName, "Spawn Distance", 64f, new ConfigDescription(_spawnDistanceDesc), true);
            _whiteHareGlobalKey = Plugin._instance.config(hareName, "Required Global Key", string.Empty, new ConfigDescription(_globalKeyDesc), true);
            _whiteHareGroupSizeMin = Plugin._instance.config(hareName, "Group Size Min", 1, new ConfigDescription(_groupingDesc), true);
            _whiteHareGroupSizeMax = Plugin._instance.config(hareName, "Group Size Max", 1, new ConfigDescription(_groupingDesc), true);
            _whiteHareGroupRadius = Plugin._instance.config(hareName, "Group Radius", 5f, new ConfigDescription(_groupingDesc), true);
            _whiteHareSpawnAtDay = Plugin._instance.config(hareName, "Spawn At Day", true, new ConfigDescription(_timeOfDayDesc), true);
            _whiteHareSpawnAtNight = Plugin._instance.config(hareName, "Spawn At Night", true, new ConfigDescription(_timeOfDayDesc), true);
            _whiteHareMinAltitude = Plugin._instance.config(hareName, "Min Altitude", 0f, new ConfigDescription(_altitudeDesc), true);
            _whiteHareMaxAltitude = Plugin._instance.config(hareName, "Max Altitude", 1000f, new ConfigDescription(_altitudeDesc), true);
            _whiteHareMinTilt = Plugin._instance.config(hareName, "Min Tilt", 0f, new ConfigDescription(_terrainTiltDesc), true);
            _whiteHareMaxTilt = Plugin._instance.config(hareName, "Max Tilt", 35f, new ConfigDescription(_terrainTiltDesc), true);
            // Same forest defaults as the exotic hare: In Forest false, Outside Forest true.
            _whiteHareInForest = Plugin._instance.config(hareName, "In Forest", false, new ConfigDescription(_forestDesc), true);
            _whiteHareOutForest = Plugin._instance.config(hareName, "Outside Forest", true, new ConfigDescription(_forestDesc), true);
            _whiteHareGroundOffset = Plugin._instance.config(hareName, "Ground Offset", 0.5f, new ConfigDescription(_statesDesc), true);
            _whiteHareMaxLevel = Plugin._instance.config(hareName, "Max Level", 3, new ConfigDescription(_levelDesc), true);
            _whiteHareMinLevel = Plugin._instance.config(hareName, "Min Level", 1, new ConfigDescription(_levelDesc), true);
            _whiteHareLevelUpMinCenterDistance = Plugin._instance.config(hareName, "LevelUp Min Center Distance", 800f, new ConfigDescription(_levelDesc), true);
            _whiteHareOverrideLevelUpChance = Plugin._instance.config(hareName, "Override LevelUp Chance", -1f, new ConfigDescription(_levelDesc), true);
            // Health is limited to 1 through 100 and Run Speed to 1 through 10, matching every
            // other hare. Changing a range here affects the white hare alone.
            _whiteHareHP = Plugin._instance.config(hareName, "Health", 10f, new ConfigDescription("White hares health points.", new AcceptableValueRange<float>(1f, 100f)), true);
            _whiteHareRunSpeed = Plugin._instance.config(hareName, "Run Speed", 5f, new ConfigDescription("White hares run speed.", new AcceptableValueRange<float>(1f, 10f)), true);
        }
    }
}
