using HarmonyLib;
using LorveTia.Functions;

namespace LorveTia.Patches
{
    [HarmonyPatch]
    public class ObjectDBPatch
    {
        /// <summary>
        /// Very high priority, so the items and recipes are present before lower priority postfixes
        /// on Awake look them up.
        /// </summary>
        [HarmonyPatch(typeof(ObjectDB), "Awake")]
        [HarmonyPriority(Priority.VeryHigh)]
        [HarmonyPostfix]
        public static void Awake_Postfix(ObjectDB __instance)
        {
            // Adding Prefabs to ObjectDB
            RegisterPrefabsToObjectDB.Init();

            // Adding Recipes to ObjectDB
            RegisterRecipesToObjectDB.Init();

            // Updates ObjectDB Item Hashes
            __instance.UpdateItemHashes();
        }

        /// <summary>
        /// CopyOtherDB builds a fresh item list, so the prefabs and recipes are registered again
        /// and the hashes rebuilt, or the items would be missing there.
        /// </summary>
        [HarmonyPatch(typeof(ObjectDB), "CopyOtherDB")]
        [HarmonyPostfix]
        [HarmonyPriority(Priority.VeryHigh)]
        public static void CopyOtherDB_Postfix(ObjectDB __instance)
        {
            // Adding Prefabs to ObjectDB
            RegisterPrefabsToObjectDB.Init();

            // Adding Recipes to ObjectDB
            RegisterRecipesToObjectDB.Init();

            // Updates ObjectDB Item Hashes
            __instance.UpdateItemHashes();
        }
    }
}
