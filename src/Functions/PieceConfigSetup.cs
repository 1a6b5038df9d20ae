/*
 * Creates the synced configuration entries that hold the build materials for the three hare rugs,
 * the furr bed and the fennetia trap, and keeps them in public static fields for other code to
 * read. Init localizes each piece's token and uses the trimmed text as the config section, so
 * Localization.instance must exist before Init runs, and the section heading follows the active
 * language. Each entry's default is one text in the colon-separated form that _matDesc describes.
 */
using BepInEx.Configuration;
using System;

namespace LorveTia.Functions
{
    public static class PieceConfigSetup
    {
        /// <summary>
        /// One entry per rug colour, each defaulting to ten of the hide of the same colour.
        /// </summary>
        public static ConfigEntry<string> _brownHareRugMat;
        public static ConfigEntry<string> _greyHareRugMat;
        public static ConfigEntry<string> _whiteHareRugMat;

        /// <summary>
        /// The bed has four separate material slots under one section; the defaults are ten of each
        /// hare hide plus thirty FineWood.
        /// </summary>
        public static ConfigEntry<string> _furrBedMat1;
        public static ConfigEntry<string> _furrBedMat2;
        public static ConfigEntry<string> _furrBedMat3;
        public static ConfigEntry<string> _furrBedMat4;

        public static ConfigEntry<string> _fennetiaTrapMat1;
        public static ConfigEntry<string> _fennetiaTrapMat2;
        public static ConfigEntry<string> _fennetiaTrapMat3;
        public static ConfigEntry<string> _fennetiaTrapMat4;

        /// <summary>
        /// Shared description for every material entry. The defaults follow its order, for example
        /// BOH_BrownHare_Hide:10:true means item BOH_BrownHare_Hide, amount 10, recover true.
        /// </summary>
        private const string _matDesc = "Item name : amount : recover (Needs logout)";
        public static void Init()
        {
            //Hare Rugs
            string brownHareRug = Localization.instance.Localize("$boh_rug_brown").Trim();
            // Each rug uses the single key Required Material; the section name, which comes from
            // the rug's localized name, keeps the three entries apart.
            _brownHareRugMat = Plugin._instance.config(brownHareRug, "Required Material", "BOH_BrownHare_Hide:10:true", new ConfigDescription(_matDesc), synced: true);

            string greyHareRug = Localization.instance.Localize("$boh_rug_grey").Trim();
            _greyHareRugMat = Plugin._instance.config(greyHareRug, "Required Material", "BOH_GreyHare_Hide:10:true", new ConfigDescription(_matDesc), synced: true);

            string whiteHareRug = Localization.instance.Localize("$boh_rug_white").Trim();
            _whiteHareRugMat = Plugin._instance.config(whiteHareRug, "Required Material", "BOH_WhiteHare_Hide:10:true", new ConfigDescription(_matDesc), synced: true);

            //Furr Bed
            string furrBed = Localization.instance.Localize("$boh_furrbed").Trim();
            _furrBedMat1 = Plugin._instance.config(furrBed, "Required Material 1", "BOH_BrownHare_Hide:10:true", new ConfigDescription(_matDesc), synced: true);
            _furrBedMat2 = Plugin._instance.config(furrBed, "Required Material 2", "BOH_GreyHare_Hide:10:true", new ConfigDescription(_matDesc), synced: true);
            _furrBedMat3 = Plugin._instance.config(furrBed, "Required Material 3", "BOH_WhiteHare_Hide:10:true", new ConfigDescription(_matDesc), synced: true);
            _furrBedMat4 = Plugin._instance.config(furrBed, "Required Material 4", "FineWood:30:true", new ConfigDescription(_matDesc), synced: true);

            //Odin's Trap
            string fennetiaTrap = Localization.instance.Localize("$boh_odinstrap").Trim();
            _fennetiaTrapMat1 = Plugin._instance.config(fennetiaTrap, "Required Material 1", "Copper:6:true", new ConfigDescription(_matDesc), synced: true);
            _fennetiaTrapMat2 = Plugin._instance.config(fennetiaTrap, "Required Material 2", "Tin:4:true", new ConfigDescription(_matDesc), synced: true);
            _fennetiaTrapMat3 = Plugin._instance.config(fennetiaTrap, "Required Material 3", "Stone:2:true", new ConfigDescription(_matDesc), synced: true);
            _fennetiaTrapMat4 = Plugin._instance.config(fennetiaTrap, "Required Material 4", "Wood:8:true", new ConfigDescription(_matDesc), synced: true);
        }
    }
}
