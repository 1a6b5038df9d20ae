using HarmonyLib;
using LorveTia.Functions;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace LorveTia.Patches
{
    [HarmonyPatch]
    public static class ZNetScenePatch
    {
        [HarmonyPostfix]
        [HarmonyPatch(typeof(ZNetScene), nameof(ZNetScene.Awake))]
        public static void ZNetSceneAwake_Postfix(ZNetScene __instance)
        {
            // Making sure we have ZNetScene
            if (__instance == null)
            {
                return;
            }

            // Making sure we have prefabs in the ZNetScene
            List<GameObject> zNetScenePrefabs = __instance.m_prefabs;

            // A scene without prefabs gets nothing added, and the queued setup delegates do not
            // run.
            if (zNetScenePrefabs == null || zNetScenePrefabs.Count <= 0)
            {
                return;
            }

            #region Cooking

            // Setting the Cooking Station Recipes
            CookingStation cookingstation = __instance.GetPrefab("piece_cookingstation")
                .GetComponent<CookingStation>();

            // Runs on every ZNetScene Awake; the shared station prefab gets the conversion once.
            ItemDrop rawHareMeat = PrefabSetup._rawHareMeat.GetComponent<ItemDrop>();
            if (!cookingstation.m_conversion.Exists(c => c.m_from == rawHareMeat))
            {
                cookingstation.m_conversion.Add(new CookingStation.ItemConversion
                {
                    m_cookTime = 25.0f,
                    m_from = rawHareMeat,
                    m_to = PrefabSetup._cookedHareMeat.GetComponent<ItemDrop>()
                });
            }

            #endregion

            // Adding Prefabs to ZNetScene
            RegisterPrefabsToZNetScene.Init();

            // Adding Effects to ZNetScene
            RegisterEffectsToZNetScene.Init();

            Plugin._harePrefab = __instance.GetPrefab("Hare");
            Plugin._hareRagdoll = __instance.GetPrefab("Hare_ragdoll");
            // Carrot is the food given to the hares.
            Plugin._foodItem = __instance.GetPrefab("Carrot").GetComponent<ItemDrop>();

            // We inform all those that registered a delegate to our event that ZNetScene happens
            Helper.RunZNetSceneAwakeInvoker();
        }
    }
}
