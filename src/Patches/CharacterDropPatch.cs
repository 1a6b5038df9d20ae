/*
 * Rewrites the drop list of prey when the local player has Hunters Instinct and a hunting hit has
 * set the shared IsHunting flag. The postfix clears that flag, then rebuilds the list from
 * m_drops, repeating the chance, level and player-count rules. For each drop that survives those
 * rolls, a percentage roll against SE_HuntersInstinct.GetChance decides whether the amount is
 * scaled by GetBonus.
 */
using HarmonyLib;
using JetBrains.Annotations;
using LorveTia.Functions;
using System.Collections.Generic;
using UnityEngine;

namespace LorveTia.Patches
{
    [HarmonyPatch]
    public class CharacterDropPatch
    {
        [HarmonyPatch(typeof(CharacterDrop), "GenerateDropList")]
        static class GenerateDropListPatch
        {
            /// <summary>
            /// VeryLow priority runs this postfix after higher-priority ones, so its list replaces
            /// any result they produced.
            /// </summary>
            [UsedImplicitly]
            [HarmonyPriority(Priority.VeryLow)]
            static void Postfix(CharacterDrop __instance,
                ref List<KeyValuePair<GameObject, int>> __result)
            {
                // IsHunting is set by the damage and projectile patches when a hunting weapon hits
                // prey, and the next prey's death uses it up.
                if (CharacterPatch.CharRPCDamagePatch.IsHunting == false || !__instance.m_character)
                {
                    return;
                }

                if (!CharacterPatch.IsPrey(__instance.m_character))
                {
                    return;
                }

                // Cleared before the player checks, so one hunting hit affects at most one prey
                // drop list, even when no bonus follows.
                CharacterPatch.CharRPCDamagePatch.IsHunting = false;

                var localPlayer = Player.m_localPlayer;

                if (localPlayer == null)
                {
                    return;
                }

                if (!localPlayer.GetSEMan().HaveStatusEffect("Hunters Instinct"))
                {
                    return;
                }

                var itemDrops = new List<KeyValuePair<GameObject, int>>();

                // Level 1 gives 2^0 = 1 and level 3 gives 2^2 = 4; Max keeps the result at least
                // 1.
                int levelMultiplier = __instance.m_character
                    ? Mathf.Max(1, (int)Mathf.Pow(2f, __instance.m_character.GetLevel() - 1))
                    : 1;

                foreach (CharacterDrop.Drop drop in __instance.m_drops)
                {
                    if (drop.m_prefab == null)
                    {
                        continue;
                    }

                    float chance = drop.m_chance;
                    if (drop.m_levelMultiplier)
                    {
                        chance *= levelMultiplier;
                    }

                    // Random.value lies in [0, 1], so a 0.5 chance doubled to 1.0 for a level 2
                    // creature always passes.
                    if (UnityEngine.Random.value > chance)
                    {
                        __result = itemDrops;
                        continue;
                    }

                    int amount = UnityEngine.Random.Range(drop.m_amountMin, drop.m_amountMax);
                    if (drop.m_levelMultiplier)
                    {
                        amount *= levelMultiplier;
                    }

                    if (drop.m_onePerPlayer)
                    {
                        // Replaces the rolled, level-scaled amount with the player count.
                        amount = ZNet.instance.GetNrOfPlayers();
                    }

                    if (amount <= 0)
                    {
                        __result = itemDrops;
                        continue;
                    }

                    if (localPlayer.GetSEMan().HaveStatusEffect("Hunters Instinct"))
                    {
                        var huntersInstinct = localPlayer.GetSEMan().GetStatusEffect("Hunters Instinct".GetStableHashCode()) as Functions.SE_HuntersInstinct;
                        // Range(1, 100) yields 1 to 99, so a 20 percent setting succeeds on rolls 1
                        // to 20.
                        var chances = UnityEngine.Random.Range(1, 100);

                        Debug.Log("Random Chance: " + chances);

                        if (chances <= huntersInstinct.GetChance())
                        {
                            // Example: amount 2 with a bonus of 3 gives floor(6 + r) with r in [0,
                            // 1], so 6, or 7 only when r is exactly 1.
                            int bonusAmount = Mathf.FloorToInt(amount *
                                huntersInstinct.GetBonus() +
                                UnityEngine.Random.Range(0f, 1f));

                            itemDrops.Add(new KeyValuePair<GameObject, int>(drop.m_prefab, bonusAmount));
                        }
                        else
                        {
                            itemDrops.Add(new KeyValuePair<GameObject, int>(drop.m_prefab, amount));
                        }
                    }

                    // Once m_drops has any entry, the original result is replaced by this list, so
                    // drops that fail their rolls are absent from it.
                    __result = itemDrops;
                }
            }
        }
    }
}
