/*
 * After the scene's Awake, this registers a 25-second cooking station conversion from raw to
 * cooked hare meat. It then stores the hare, kitten, ragdoll and carrot prefabs in static Plugin
 * fields and finally runs the helper invoker.
 */
using System.Collections.Generic;
using HarmonyLib;
using UnityEngine;

namespace LorveTia.OH.Patches;

[HarmonyPatch]
internal static class ZNetScenePatch
{
	[HarmonyPatch(typeof(ZNetScene), "Awake")]
	[HarmonyPostfix]
	public static void ZNetSceneAwake_Postfix(ZNetScene __instance)
	{
		if (!(__instance == null))
		{
			List<GameObject> prefabs = __instance.m_prefabs;
			// A null or empty prefab list skips all lookups, so nothing is registered or stored.
			if (prefabs != null && prefabs.Count > 0)
			{
				// The station prefab is shared, so a repeated Awake adds no second conversion entry.
				List<CookingStation.ItemConversion> conversions = __instance.GetPrefab("piece_cookingstation").GetComponent<CookingStation>().m_conversion;
				ItemDrop rawHareMeat = __instance.GetPrefab("BOH_RawHare_Meat").GetComponent<ItemDrop>();
				if (!conversions.Exists(c => c.m_from == rawHareMeat))
				{
					conversions.Add(new CookingStation.ItemConversion
					{
						m_cookTime = 25f,
						m_from = rawHareMeat,
						m_to = __instance.GetPrefab("BOH_CookedHare_Meat").GetComponent<ItemDrop>()
					});
				}
				Plugin.harePrefab = __instance.GetPrefab("Hare");
				Plugin.sourcePrefab = __instance.GetPrefab("BOH_Hare_DarkGrey");
				Plugin.kittenPrefab = __instance.GetPrefab("BOH_Hare_Kitten");
				Plugin.hareRagdoll = __instance.GetPrefab("Hare_ragdoll");
				Plugin.foodItem = __instance.GetPrefab("Carrot").GetComponent<ItemDrop>();
				// This runs last, after every Plugin field above has been assigned.
				LorveTia.OH.Utils.Helper.RunZNetSceneAwakeInvoker();
			}
		}
	}
}
