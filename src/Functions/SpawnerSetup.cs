/*
 * Builds five hare spawn entries from CreatureConfigSetup values and puts them in the first spawn
 * list of a SpawnSystem, replacing the set added by the previous call. The static _hareSpawnList
 * remembers which SpawnData objects were inserted. Each Init first removes those, clears the
 * record, builds fresh entries from the current config values, records them and appends them.
 * Because the record is shared across calls, calling Init again on the same SpawnSystem refreshes
 * the hares instead of duplicating them. Entries recorded from a different SpawnSystem are not
 * found in this one's list, and Remove simply skips them.
 */
using System.Linq;
using static LorveTia.Functions.CreatureConfigSetup;

namespace LorveTia.Functions
{
    public static class SpawnerSetup
    {
        /// <summary>
        /// Holds the exact SpawnData objects added on the last call; it starts empty, so the first
        /// Init has nothing to remove.
        /// </summary>
        private static readonly System.Collections.Generic.List<SpawnSystem.SpawnData> _hareSpawnList
            = new System.Collections.Generic.List<SpawnSystem.SpawnData>();

        /// <summary>
        /// Reads every config value at call time, so a config change reaches the spawners only when
        /// Init runs again.
        /// </summary>
        public static void Init(SpawnSystem __instance)
        {
            // Enumerable.First throws if m_spawnLists is empty, and only this first list receives
            // hares.
            var spawn = __instance.m_spawnLists.First();
            // List.Remove matches these objects as instances, so entries that other code placed in
            // the list stay, even if they carry the same name, such as BrownHares.
            foreach (var hare in _hareSpawnList)
            {
                spawn.m_spawners.Remove(hare);
            }
            // Clearing after the loop keeps the collection unchanged while it is enumerated;
            // without it the record would grow by five entries per call.
            _hareSpawnList.Clear();

            // Each entry takes one config setting per field, so a hare kind is set up entirely
            // through its own settings, here the _brownHare ones. m_huntPlayer is the one field
            // fixed in code and is false for all five kinds. Example: with _brownHareEnable false,
            // the entry is still built, recorded and added, only with m_enabled false.
            SpawnSystem.SpawnData brownHares = new SpawnSystem.SpawnData()
            {
                m_name = "BrownHares",
                m_enabled = _brownHareEnable.Value,
                m_prefab = PrefabSetup._brownHare,
                m_biome = _brownHareBiome.Value,
                m_biomeArea = _brownHareBiomeArea.Value,
                m_maxSpawned = _brownHareMaxSpawned.Value,
                m_spawnInterval = _brownHareSpawnInterval.Value,
                m_spawnChance = _brownHareSpawnChance.Value,
                m_spawnDistance = _brownHareSpawnDistance.Value,
                m_requiredGlobalKey = _brownHareGlobalKey.Value,
                m_groupSizeMin = _brownHareGroupSizeMin.Value,
                m_groupSizeMax = _brownHareGroupSizeMax.Value,
                m_groupRadius = _brownHareGroupRadius.Value,
                m_spawnAtDay = _brownHareSpawnAtDay.Value,
                m_spawnAtNight = _brownHareSpawnAtNight.Value,
                m_minAltitude = _brownHareMinAltitude.Value,
                m_maxAltitude = _brownHareMaxAltitude.Value,
                m_minTilt = _brownHareMinTilt.Value,
                m_maxTilt = _brownHareMaxTilt.Value,
                m_inForest = _brownHareInForest.Value,
                m_outsideForest = _brownHareOutForest.Value,
                m_huntPlayer = false,
                m_groundOffset = _brownHareGroundOffset.Value,
                m_maxLevel = _brownHareMaxLevel.Value,
                m_minLevel = _brownHareMinLevel.Value,
                m_overrideLevelupChance = _brownHareOverrideLevelUpChance.Value,
                m_levelUpMinCenterDistance = _brownHareLevelUpMinCenterDistance.Value
            };

            // Same field layout as the brown entry, fed from the _darkGreyHare settings, and
            // spawns PrefabSetup._darkGreyHare, the prefab that HareSetup copies its creature
            // components from.
            SpawnSystem.SpawnData darkGreyHares = new SpawnSystem.SpawnData()
            {
                m_name = "DarkGreyHares",
                m_enabled = _darkGreyHareEnable.Value,
                m_prefab = PrefabSetup._darkGreyHare,
                m_biome = _darkGreyHareBiome.Value,
                m_biomeArea = _darkGreyHareBiomeArea.Value,
                m_maxSpawned = _darkGreyHareMaxSpawned.Value,
                m_spawnInterval = _darkGreyHareSpawnInterval.Value,
                m_spawnChance = _darkGreyHareSpawnChance.Value,
                m_spawnDistance = _darkGreyHareSpawnDistance.Value,
                m_requiredGlobalKey = _darkGreyHareGlobalKey.Value,
                m_groupSizeMin = _darkGreyHareGroupSizeMin.Value,
                m_groupSizeMax = _darkGreyHareGroupSizeMax.Value,
                m_groupRadius = _darkGreyHareGroupRadius.Value,
                m_spawnAtDay = _darkGreyHareSpawnAtDay.Value,
                m_spawnAtNight = _darkGreyHareSpawnAtNight.Value,
                m_minAltitude = _darkGreyHareMinAltitude.Value,
                m_maxAltitude = _darkGreyHareMaxAltitude.Value,
                m_minTilt = _darkGreyHareMinTilt.Value,
                m_maxTilt = _darkGreyHareMaxTilt.Value,
                m_inForest = _darkGreyHareInForest.Value,
                m_outsideForest = _darkGreyHareOutForest.Value,
                m_huntPlayer = false,
                m_groundOffset = _darkGreyHareGroundOffset.Value,
                m_maxLevel = _darkGreyHareMaxLevel.Value,
                m_minLevel = _darkGreyHareMinLevel.Value,
                m_overrideLevelupChance = _darkGreyHareOverrideLevelUpChance.Value,
                m_levelUpMinCenterDistance = _darkGreyHareLevelUpMinCenterDistance.Value
            };

            // Built from the _exoticHare settings; m_name only labels the entry and plays no part
            // in removal, which matches by object.
            SpawnSystem.SpawnData exoticHares = new SpawnSystem.SpawnData()
            {
                m_name = "ExoticHares",
                m_enabled = _exoticHareEnable.Value,
                m_prefab = PrefabSetup._exoticHare,
                m_biome = _exoticHareBiome.Value,
                m_biomeArea = _exoticHareBiomeArea.Value,
                m_maxSpawned = _exoticHareMaxSpawned.Value,
                m_spawnInterval = _exoticHareSpawnInterval.Value,
                m_spawnChance = _exoticHareSpawnChance.Value,
                m_spawnDistance = _exoticHareSpawnDistance.Value,
                m_requiredGlobalKey = _exoticHareGlobalKey.Value,
                m_groupSizeMin = _exoticHareGroupSizeMin.Value,
                m_groupSizeMax = _exoticHareGroupSizeMax.Value,
                m_groupRadius = _exoticHareGroupRadius.Value,
                m_spawnAtDay = _exoticHareSpawnAtDay.Value,
                m_spawnAtNight = _exoticHareSpawnAtNight.Value,
                m_minAltitude = _exoticHareMinAltitude.Value,
                m_maxAltitude = _exoticHareMaxAltitude.Value,
                m_minTilt = _exoticHareMinTilt.Value,
                m_maxTilt = _exoticHareMaxTilt.Value,
                m_inForest = _exoticHareInForest.Value,
                m_outsideForest = _exoticHareOutForest.Value,
                m_huntPlayer = false,
                m_groundOffset = _exoticHareGroundOffset.Value,
                m_maxLevel = _exoticHareMaxLevel.Value,
                m_minLevel = _exoticHareMinLevel.Value,
                m_overrideLevelupChance = _exoticHareOverrideLevelUpChance.Value,
                m_levelUpMinCenterDistance = _exoticHareLevelUpMinCenterDistance.Value
            };

            // Built from the _nativeHare settings. Min and max pairs such as group size, altitude,
            // tilt and level are copied without any check here, so keeping each min at or below
            // its max is left to the config.
            SpawnSystem.SpawnData nativeHares = new SpawnSystem.SpawnData()
            {
                m_name = "NativeHares",
                m_enabled = _nativeHareEnable.Value,
                m_prefab = PrefabSetup._nativeHare,
                m_biome = _nativeHareBiome.Value,
                m_biomeArea = _nativeHareBiomeArea.Value,
                m_maxSpawned = _nativeHareMaxSpawned.Value,
                m_spawnInterval = _nativeHareSpawnInterval.Value,
                m_spawnChance = _nativeHareSpawnChance.Value,
                m_spawnDistance = _nativeHareSpawnDistance.Value,
                m_requiredGlobalKey = _nativeHareGlobalKey.Value,
                m_groupSizeMin = _nativeHareGroupSizeMin.Value,
                m_groupSizeMax = _nativeHareGroupSizeMax.Value,
                m_groupRadius = _nativeHareGroupRadius.Value,
                m_spawnAtDay = _nativeHareSpawnAtDay.Value,
                m_spawnAtNight = _nativeHareSpawnAtNight.Value,
                m_minAltitude = _nativeHareMinAltitude.Value,
                m_maxAltitude = _nativeHareMaxAltitude.Value,
                m_minTilt = _nativeHareMinTilt.Value,
                m_maxTilt = _nativeHareMaxTilt.Value,
                m_inForest = _nativeHareInForest.Value,
                m_outsideForest = _nativeHareOutForest.Value,
                m_huntPlayer = false,
                m_groundOffset = _nativeHareGroundOffset.Value,
                m_maxLevel = _nativeHareMaxLevel.Value,
                m_minLevel = _nativeHareMinLevel.Value,
                m_overrideLevelupChance = _nativeHareOverrideLevelUpChance.Value,
                m_levelUpMinCenterDistance = _nativeHareLevelUpMinCenterDistance.Value
            };

            // Built from the _whiteHare settings, the last of the five kinds.
            SpawnSystem.SpawnData whiteHares = new SpawnSystem.SpawnData()
            {
                m_name = "WhiteHares",
                m_enabled = _whiteHareEnable.Value,
                m_prefab = PrefabSetup._whiteHare,
                m_biome = _whiteHareBiome.Value,
                m_biomeArea = _whiteHareBiomeArea.Value,
                m_maxSpawned = _whiteHareMaxSpawned.Value,
                m_spawnInterval = _whiteHareSpawnInterval.Value,
                m_spawnChance = _whiteHareSpawnChance.Value,
                m_spawnDistance = _whiteHareSpawnDistance.Value,
                m_requiredGlobalKey = _whiteHareGlobalKey.Value,
                m_groupSizeMin = _whiteHareGroupSizeMin.Value,
                m_groupSizeMax = _whiteHareGroupSizeMax.Value,
                m_groupRadius = _whiteHareGroupRadius.Value,
                m_spawnAtDay = _whiteHareSpawnAtDay.Value,
                m_spawnAtNight = _whiteHareSpawnAtNight.Value,
                m_minAltitude = _whiteHareMinAltitude.Value,
                m_maxAltitude = _whiteHareMaxAltitude.Value,
                m_minTilt = _whiteHareMinTilt.Value,
                m_maxTilt = _whiteHareMaxTilt.Value,
                m_inForest = _whiteHareInForest.Value,
                m_outsideForest = _whiteHareOutForest.Value,
                m_huntPlayer = false,
                m_groundOffset = _whiteHareGroundOffset.Value,
                m_maxLevel = _whiteHareMaxLevel.Value,
                m_minLevel = _whiteHareMinLevel.Value,
                m_overrideLevelupChance = _whiteHareOverrideLevelUpChance.Value,
                m_levelUpMinCenterDistance = _whiteHareLevelUpMinCenterDistance.Value
            };

            // The entries are recorded before they are inserted, and the order brown, dark grey,
            // exotic, native, white is the order they take at the end of m_spawners.
            _hareSpawnList.Add(brownHares);
            _hareSpawnList.Add(darkGreyHares);
            _hareSpawnList.Add(exoticHares);
            _hareSpawnList.Add(nativeHares);
            _hareSpawnList.Add(whiteHares);

            foreach (var hare in _hareSpawnList)
            {
                // Add appends, so the hares come after the spawners already in the list; on a
                // repeat call they are removed and appended again at the end.
                spawn.m_spawners.Add(hare);
            }
        }
    }
}
