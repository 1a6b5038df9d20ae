/*
 * After each SpawnSystem.UpdateSpawnList call, hands that spawn system to SpawnerSetup.Init.
 */
using HarmonyLib;
using UnityEngine;
using LorveTia.Functions;

namespace LorveTia.Patches
{
    [HarmonyPatch(typeof(SpawnSystem), nameof(SpawnSystem.UpdateSpawnList))]
    public class SpawnSystemPatch
    {
        public static void Postfix(SpawnSystem __instance)
        {
            SpawnerSetup.Init(__instance);
        }
    }
}
