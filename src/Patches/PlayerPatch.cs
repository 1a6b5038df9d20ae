/*
 * Removes Cold from a player with Hunters Instinct whenever the environment is cold; the prefix
 * returns true, so the game's own environment update still runs afterwards.
 */
using HarmonyLib;
using JetBrains.Annotations;
using LorveTia.Functions;

namespace LorveTia.Patches
{
    [HarmonyPatch]
    public class PlayerPatch
    {
        [HarmonyPrefix]
        [HarmonyPatch(typeof(Player), nameof(Player.UpdateEnvStatusEffects))]
        private static bool UpdateEnvStatusEffects_Prefix(Player __instance, float dt)
        {
            if (!__instance.GetSEMan().HaveStatusEffect("Hunters Instinct"))
            {
                return true;
            }

            if (EnvMan.instance.IsCold())
            {
                __instance.GetSEMan().RemoveStatusEffect("Cold".GetStableHashCode());
            }

            return true;
        }
    }
}
