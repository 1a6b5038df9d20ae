/*
 * Postfix on Humanoid.FixedUpdate that, on each physics tick, makes tamed non-player, non-boss
 * humanoids without a Growup component commandable through their Tameable, the same rule
 * CharacterPatch applies to Character.
 */
using HarmonyLib;

namespace LorveTia.OH.Patches
{
    [HarmonyPatch]
    internal class HumanoidPatch
    {
        [HarmonyPostfix]
        [HarmonyPatch(typeof(Humanoid), "FixedUpdate")]
        public static void FixedUpdate_Postfix(Humanoid __instance)
        {
            if (__instance == Player.m_localPlayer || __instance.IsPlayer() || __instance.IsBoss() || !__instance.IsTamed() || __instance.GetComponent<Growup>())
            {
                return;
            }
            if (__instance == null)
            {
                return;
            }
            __instance.GetComponent<Tameable>().m_commandable = true;
        }
    }
}
