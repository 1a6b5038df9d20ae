/*
 * Holds the prey and weapon checks behind the hunting bonus, plus a patch that keeps tamed
 * creatures commandable. IsPrey and IsUsingHuntingWeapon match lowercase substrings of names.
 * CharRPCDamagePatch applies both before a damage RPC and sets the static IsHunting flag, which
 * CharacterDropPatch reads and clears.
 */
using HarmonyLib;
using JetBrains.Annotations;
using LorveTia.Functions;
using UnityEngine;

namespace LorveTia.Patches
{
    [HarmonyPatch]
    public class CharacterPatch
    {
        [HarmonyPatch(typeof(Character), nameof(Character.CustomFixedUpdate))]
        [HarmonyPostfix]
        public static void CustomFixedUpdate_Postfix(Character __instance)
        {
            if (__instance == Player.m_localPlayer || __instance.IsPlayer() || __instance.IsBoss() || !__instance.IsTamed() || __instance.GetComponent<Growup>() || __instance == null || !__instance.GetComponent<Tameable>())
            {
                return;
            }

            __instance.GetComponent<Tameable>().m_commandable = true;
        }

        public static bool IsPrey(Character character)
        {
            // Matches substrings of the lowercased m_name: a name such as Boar matches, Wolf does
            // not.
            string name = character.m_name;

            if (name.ToLower().Contains("deer"))
            {
                return true;
            }
            if (name.ToLower().Contains("boar"))
            {
                return true;
            }
            if (name.ToLower().Contains("neck"))
            {
                return true;
            }
            if (name.ToLower().Contains("boh_hare_"))
            {
                return true;
            }
            if (name.ToLower().Contains("hare"))
            {
                return true;
            }
            if (name.ToLower().Contains("chicken"))
            {
                return true;
            }
            return false;
        }

        private static bool IsUsingHuntingWeapon(Player player)
        {
            // Any weapon name containing bow, knife or spear counts, for example one containing
            // crossbow; callers must first make sure GetCurrentWeapon is not null, as the Prefix
            // does.
            string name = player.GetCurrentWeapon().m_shared.m_name;
            if (name.ToLower().Contains("bow"))
            {
                return true;
            }
            if (name.ToLower().Contains("knife"))
            {
                return true;
            }
            if (name.ToLower().Contains("spear"))
            {
                return true;
            }
            return false;
        }

        [HarmonyPatch(typeof(Character), "RPC_Damage")]
        public static class CharRPCDamagePatch
        {
            /// <summary>
            /// A static flag shared by every character; it stays true until the next prey dies.
            /// </summary>
            public static bool IsHunting = false;

            public static void Prefix(Character __instance, HitData hit)
            {
                // Counts only hits from the local player, whose effect the drop patch checks,
                // holding a bow, knife or spear on prey.
                if (hit.GetAttacker() is Player player && player == Player.m_localPlayer && player.GetCurrentWeapon() != null && IsUsingHuntingWeapon(player) && IsPrey(__instance))
                {
                    if (player.GetSEMan().HaveStatusEffect("Hunters Instinct"))
                    {
                        // Only set here and cleared in CharacterDropPatch, so the prey that was
                        // hit and the prey whose drops are rewritten need not be the same
                        // creature.
                        IsHunting = true;
                    }
                }
            }
        }
    }
}
