/*
 * Holds the trigger for Hunters Instinct and a taming tweak. A prefix on Character.RPC_Damage sets
 * the static IsHunting flag when the local player, wearing the effect, hits prey with a hunting
 * weapon; CharacterDropPatch reads and clears that flag. IsPrey and IsUsingHuntingWeapon decide by
 * case-insensitive substring matches on names, and IsPrey is shared with the drop patch. A postfix
 * on Character.FixedUpdate makes tamed non-player, non-boss characters without a Growup component
 * commandable.
 */
using HarmonyLib;

namespace LorveTia.OH.Patches
{
    [HarmonyPatch]
    internal class CharacterPatch
    {
        /// <summary>
        /// Runs on every physics tick for every character. The early return leaves out players,
        /// bosses, untamed creatures and anything with a Growup component, such as the kittens
        /// HareSetup links to hares.
        /// </summary>
        [HarmonyPostfix]
        [HarmonyPatch(typeof(Character), "FixedUpdate")]
        public static void FixedUpdate_Postfix(Character __instance)
        {
            if (__instance == Player.m_localPlayer || __instance.IsPlayer() || __instance.IsBoss() || !__instance.IsTamed() || __instance.GetComponent<Growup>())
            {
                return;
            }
            if (__instance == null)
            {
                return;
            }
            // Expects a tamed character to carry a Tameable; m_commandable is set again on each
            // tick.
            __instance.GetComponent<Tameable>().m_commandable = true;
        }

        [HarmonyPatch(typeof(Character), "RPC_Damage")]
        public static class CharRPCDamagePatch
        {
            /// <summary>
            /// A single static flag shared by all characters. It is set here, and the drop patch
            /// reads it and clears it when the next prey dies.
            /// </summary>
            public static bool IsHunting;
            public static void Prefix(Character __instance, HitData hit)
            {
                // A non-player attacker gives null here, so only players' hits can set the flag,
                // and only the local player's, whose effect the drop patch checks.
                var instance = hit.GetAttacker() as Player;
                if (instance == null || instance != Player.m_localPlayer)
                {
                    return;
                }
                // GetCurrentWeapon is tested first because IsUsingHuntingWeapon reads the weapon's
                // name without a null test.
                if (instance.GetCurrentWeapon() != null && IsUsingHuntingWeapon(instance) && IsPrey(__instance) && instance.GetSEMan().HaveStatusEffect("Hunters Instinct"))
                {
                    IsHunting = true;
                }
            }
        }
        /// <summary>
        /// Matches substrings of the lowercased m_name, so any name containing deer, boar, neck,
        /// hare or chicken counts. The hares HareSetup builds get "$enemy_hare" and match.
        /// </summary>
        public static bool IsPrey(Character character)
        {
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

        /// <summary>
        /// Applies the same substring rule to the equipped weapon's shared name: any name
        /// containing bow, knife or spear qualifies.
        /// </summary>
        private static bool IsUsingHuntingWeapon(Player player)
        {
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
    }
}
