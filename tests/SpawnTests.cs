/*
 * Checks the hare entries that UpdateSpawnList adds to the first spawn list of a new SpawnSystem.
 * It also checks that a second update replaces them with current config values instead of adding
 * copies. Update returns only the entries whose names end in Hares, keeping their list order.
 */
using System.Linq;
using LorveTia.Functions;
using UnityEngine;
using Xunit;

namespace LorveTia.Tests
{
    [Collection("Host")]
    public class SpawnTests
    {
        private static SpawnSystem.SpawnData[] Update(SpawnSystem spawnSystem)
        {
            spawnSystem.UpdateSpawnList();
            // The EndsWith filter leaves out the game's own Hare entry, which the second test
            // counts on its own.
            return spawnSystem.m_spawnLists[0].m_spawners.Where(s => s.m_name.EndsWith("Hares")).ToArray();
        }

        [Fact]
        public void FirstSpawnListGetsTheFiveHaresFromConfig()
        {
            SpawnSystem.SpawnData[] hares = Update(new GameObject("_SpawnSystem").AddComponent<SpawnSystem>());
            Assert.Equal(new[] { "BrownHares", "DarkGreyHares", "ExoticHares", "NativeHares", "WhiteHares" }, hares.Select(h => h.m_name));
            Assert.Equal(new[] { "BOH_Hare_Brown", "BOH_Hare_DarkGrey", "BOH_Hare_Exotic", "BOH_Hare_Native", "BOH_Hare_White" }, hares.Select(h => h.m_prefab.name));
            // The white hare entry is present but disabled.
            Assert.Equal(new[] { true, true, true, true, false }, hares.Select(h => h.m_enabled));

            SpawnSystem.SpawnData brown = hares[0];
            // Brown hares use Meadows or Black Forest, at most 2 spawned, a chance of 10 per
            // 600-second interval, and no required global key.
            Assert.Equal((Heightmap.Biome.Meadows | Heightmap.Biome.BlackForest, Heightmap.BiomeArea.Everything, 2, 600f, 10f, 64f, ""),
                (brown.m_biome, brown.m_biomeArea, brown.m_maxSpawned, brown.m_spawnInterval, brown.m_spawnChance, brown.m_spawnDistance, brown.m_requiredGlobalKey));
            Assert.Equal((1, 1, 5f, true, true, 0f, 1000f, 0f, 35f), (brown.m_groupSizeMin, brown.m_groupSizeMax, brown.m_groupRadius,
                brown.m_spawnAtDay, brown.m_spawnAtNight, brown.m_minAltitude, brown.m_maxAltitude, brown.m_minTilt, brown.m_maxTilt));
            Assert.Equal((true, false, false, 0.5f, 3, 1, -1f, 800f), (brown.m_inForest, brown.m_outsideForest, brown.m_huntPlayer,
                brown.m_groundOffset, brown.m_maxLevel, brown.m_minLevel, brown.m_overrideLevelupChance, brown.m_levelUpMinCenterDistance));
            // The exotic hare instead uses Meadows and Mountain, and only outside forests.
            Assert.Equal((Heightmap.Biome.Meadows | Heightmap.Biome.Mountain, false, true), (hares[2].m_biome, hares[2].m_inForest, hares[2].m_outsideForest));
            Assert.Equal(64f, hares[3].m_groupRadius);
        }

        [Fact]
        public void UpdatingAgainReplacesTheHareEntriesWithCurrentValues()
        {
            SpawnSystem spawnSystem = new GameObject("_SpawnSystem").AddComponent<SpawnSystem>();
            Update(spawnSystem);
            CreatureConfigSetup._exoticHareMaxSpawned.Value = 7;
            try
            {
                SpawnSystem.SpawnData[] hares = Update(spawnSystem);
                // There are still five entries after the second update, so the old ones were
                // replaced rather than appended, and the exotic entry carries the new 7.
                Assert.Equal(5, hares.Length);
                Assert.Equal(7, hares[2].m_maxSpawned);
                Assert.Single(spawnSystem.m_spawnLists[0].m_spawners, s => s.m_name == "Hare");
            }
            finally
            {
                // Resets the shared config entry even when an assertion failed, since other tests
                // in the collection read it.
                CreatureConfigSetup._exoticHareMaxSpawned.Value = 2;
            }
        }
    }
}
