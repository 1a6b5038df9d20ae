/*
 * Harmony postfix on Humanoid.CustomFixedUpdate. On every fixed update it marks a tamed creature
 * that is neither a player nor a boss as commandable. Creatures with a Growup component are
 * skipped.
 */
using HarmonyLib;

// This script allows the hares to show the commandable text when interacting
namespace LorveTia.Patches
{
    [HarmonyPatch]
    class HumanoidPatch
    {
        [HarmonyPostfix]
        [HarmonyPatch(typeof(Humanoid), nameof(Humanoid.CustomFixedUpdate))]
        public static void CustomFixedUpdate_Postfix(Humanoid __instance)
        {
            // Returns early for the local player, any player, bosses and untamed creatures.
            if (Player.m_localPlayer == __instance ||
                __instance.IsPlayer() ||
                __instance.IsBoss() ||
                !__instance.IsTamed())
            {
                return;
            }

            // A creature that still has Growup is left alone, so young animals are not made
            // commandable.
            if (__instance.GetComponent<Growup>())
            {
                return;
            }

            if (__instance == null)
            {
                return;
            }

            // Set again on every fixed update, so the flag stays on even if something else clears
            // it.
            __instance.GetComponent<Tameable>().m_commandable = true;
        }
    }
}
