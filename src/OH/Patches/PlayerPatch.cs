/*
 * Two Harmony prefixes keep "Cold" off any status-effect manager that holds "Hunters Instinct".
 * One refuses to add Cold, and the other removes Cold from such players when the environment is
 * cold. The player prefix always returns true, so the game's own update still runs.
 */
using HarmonyLib;

namespace LorveTia.OH.Patches
{
    [HarmonyPatch]
    class PlayerPatch
    {
        [HarmonyPrefix]
        [HarmonyPatch(typeof(Player), "UpdateEnvStatusEffects")]
        static bool UpdateEnvStatusEffects_Prefix(Player __instance, float dt)
        {
            if (!__instance.GetSEMan().HaveStatusEffect("Hunters Instinct")) return true;

            if (EnvMan.instance.IsCold())
            {
                __instance.m_seman.RemoveStatusEffect("Cold", false);
            }
            return true;
        }
    }
    [HarmonyPatch]
    class SEManPatch
    {

        [HarmonyPrefix]
        [HarmonyPatch(typeof(SEMan), "Internal_AddStatusEffect")]
        public static bool InternalAddStatusEffect_Prefix(SEMan __instance, ref string name)
        {
            // Returns false, which skips the original add, only when Hunters Instinct is active
            // and the name is exactly "Cold".
            return !__instance.HaveStatusEffect("Hunters Instinct") || !(name == "Cold");
        }
    }
}
