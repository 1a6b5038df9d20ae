/*
 * Entry point that sets up all five hare creature types, one call per variant, in a fixed order.
 */
using BepInEx.Configuration;
using ItemManager;
using JetBrains.Annotations;

namespace LorveTia.Functions
{
    public static partial class CreatureSetup
    {
        public static void Init()
        {
            BrownHareInit();
            NativeHareInit();
            DarkGreyHareInit();
            ExoticHareInit();
            WhiteHareInit();
        }
    }
}
