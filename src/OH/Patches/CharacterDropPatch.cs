/*
 * Rebuilds a slain prey animal's drop list when the local player's Hunters Instinct effect
 * applies, so some drops can come out multiplied. The flow starts in
 * CharacterPatch.CharRPCDamagePatch, whose prefix sets the shared static IsHunting flag on a
 * qualifying hit. This postfix on CharacterDrop.GenerateDropList checks that flag and clears it
 * for the next prey whose drops are generated. When every check passes, the list is rolled anew
 * from m_drops. Each drop that yields a positive amount then rolls against the effect's chance to
 * have its amount multiplied by the effect's bonus.
 */
using System.Collections.Generic;
using HarmonyLib;
using JetBrains.Annotations;
using LorveTia.OH.SE;
using UnityEngine;

namespace LorveTia.OH.Patches
{
    [HarmonyPatch]
    internal class CharacterDropPatch
    {
        [HarmonyPatch(typeof(CharacterDrop), nameof(CharacterDrop.GenerateDropList))]
        private static class GenerateDropListPatch
        {
            /// <summary>
            /// With Harmony's VeryLow priority this postfix runs after postfixes of higher
            /// priority, so a list it builds replaces what they produced.
            /// </summary>
            [UsedImplicitly]
            [HarmonyPriority(Priority.VeryLow)]
            private static void Postfix(CharacterDrop __instance, ref List<KeyValuePair<GameObject, int>> __result)
            {
                // The damage prefix sets IsHunting when a player hits prey with a hunting weapon
                // while wearing the effect; the next prey's death uses it up.
                if (!CharacterPatch.CharRPCDamagePatch.IsHunting)
                {
                    return;
                }

                if (__instance.m_character == null)
                {
                    return;
                }

                // A non-prey death returns before the flag is cleared, so the flag stays set for a
                // later prey.
                if (!CharacterPatch.IsPrey(__instance.m_character))
                {
                    return;
                }

                // The flag is cleared before the effect check, so a flagged hit is used up by the
                // next prey's drops even if the effect is gone by then.
                CharacterPatch.CharRPCDamagePatch.IsHunting = false;

                Player player = Player.m_localPlayer;
                // If the effect is not active now, __result is left as the game generated it.
                if (player == null || !player.GetSEMan().HaveStatusEffect("Hunters Instinct"))
                {
                    return;
                }

                // atm, it's a copy of original method that implements the hunters instinct logic
                List<KeyValuePair<GameObject, int>> list = new List<KeyValuePair<GameObject, int>>();
                // Level factor 2^(level-1), at least 1: level 1 gives 1, level 2 gives 2, level 3
                // gives 4.
                int num = !__instance.m_character ? 1 : Mathf.Max(1, (int)Mathf.Pow(2f, __instance.m_character.GetLevel() - 1));

                foreach (CharacterDrop.Drop drop in __instance.m_drops)
                {
                    if (drop.m_prefab == null)
                    {
                        continue;
                    }
                    float f = drop.m_chance;
                    if (drop.m_levelMultiplier)
                    {
                        // A level-scaled chance can pass 1. For example, 0.5 at level 2 becomes
                        // 1.0, and since Random.value never exceeds 1, that drop is certain.
                        f *= num;
                    }
                    if (Random.value <= f)
                    {
                        // The integer Range excludes its maximum: min 1 and max 3 yield 1 or 2.
                        int num2 = Random.Range(drop.m_amountMin, drop.m_amountMax);
                        if (drop.m_levelMultiplier)
                        {
                            num2 *= num;
                        }
                        if (drop.m_onePerPlayer)
                        {
                            // One-per-player drops discard the rolled and scaled amount and use
                            // the player count ZNet reports instead.
                            num2 = ZNet.instance.GetNrOfPlayers();
                        }
                        // A zero amount, from amountMin 0 or a zero player count, adds nothing and
                        // skips the bonus roll.
                        if (num2 > 0)
                        {
                            // Each positive drop entry rolls separately; the effect is found by
                            // the same name SE_HuntersInstinct.Awake gives it.
                            SE_HuntersInstinct huntersInstinct = player.GetSEMan().GetStatusEffect("Hunters Instinct") as SE_HuntersInstinct;
                            // Hunters Instinct proc logic
                            int random = Random.Range(1, 100);
                            Debug.Log($"Random Chance: {random}");
                            // Range(1, 100) yields 1 to 99, compared against the chance as a
                            // percent.
                            if (random <= huntersInstinct.GetChance())
                            {
                                // GetBonus is whole, so num2 * bonus is whole and the added
                                // fraction below 1 is floored away: 2 hides with bonus 3 give
                                // floor(6 + r) = 6. The bonus amount replaces num2 rather than
                                // adding to it.
                                int huntersDrop = Mathf.FloorToInt(num2 * huntersInstinct.GetBonus() + Random.Range(0f, 1f));
                                list.Add(new KeyValuePair<GameObject, int>(drop.m_prefab, huntersDrop));
                            }
                            else
                            {
                                // A failed roll keeps the rolled amount unchanged.
                                list.Add(new KeyValuePair<GameObject, int>(drop.m_prefab, num2));
                            }
                        }
                    }
                    __result = list;
                }
            }
        }
    }
}
