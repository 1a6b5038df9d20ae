/*
 * Keeps Cold from being added to any SEMan that already has Hunters Instinct: returning false
 * makes Harmony skip Internal_AddStatusEffect, while every other effect passes.
 */
using HarmonyLib;

namespace LorveTia.Patches
{
    [HarmonyPatch]
    public class SEManPatch
    {
        [HarmonyPrefix]
        [HarmonyPatch(typeof(SEMan), nameof(SEMan.Internal_AddStatusEffect))]

        public static bool InternalAddStatusEffect_Prefix(SEMan __instance, ref int nameHash)
        {
            return !__instance.HaveStatusEffect("Hunters Instinct") ||
                   nameHash != StringExtensionMethods.GetStableHashCode("Cold");
        }
    }
}
