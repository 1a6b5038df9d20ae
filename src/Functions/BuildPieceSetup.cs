/*
 * Registers five build pieces from the hares asset bundle with PieceManager: three hide rugs, a
 * fur bed and a trap. Each piece is set up the same way: its crafting station, its build category,
 * its resource costs and its special properties. All pieces except the trap are then queued with
 * MaterialReplacer to have their shaders swapped. Every piece is read from Plugin._haresBundle, so
 * the bundle has to be loaded before Init runs.
 */
using PieceManager;

// This script adds the build pieces from the mod
namespace LorveTia.Functions
{
    public static class BuildPieceSetup
    {
        /// <summary>
        /// Builds each piece one after another. The rugs differ only in prefab name and in which
        /// hide they cost.
        /// </summary>
        public static void Init()
        {
            var hareRugBrown = new BuildPiece(Plugin._haresBundle, "BOH_Hare_Rug_Brown");
            hareRugBrown.Crafting.Set(CraftingTable.Workbench);
            hareRugBrown.Category.Add(BuildPieceCategory.Furniture);
            // A brown rug costs ten brown hides. The grey and white rugs follow the same pattern
            // with their own hide.
            hareRugBrown.RequiredItems.Add("BOH_BrownHare_Hide", 10, true);
            hareRugBrown.SpecialProperties = new SpecialProperties
            {
                AdminOnly = false,
                NoConfig = false
            };
            // Only registers the prefab here. MaterialReplacer applies the rug shader to its
            // materials later.
            MaterialReplacer.RegisterGameObjectForShaderSwap(hareRugBrown.Prefab, MaterialReplacer.ShaderType.RugShader);

            var hareRugGrey = new BuildPiece(Plugin._haresBundle, "BOH_Hare_Rug_Grey");
            hareRugGrey.Crafting.Set(CraftingTable.Workbench);
            hareRugGrey.Category.Add(BuildPieceCategory.Furniture);
            hareRugGrey.RequiredItems.Add("BOH_GreyHare_Hide", 10, true);
            hareRugGrey.SpecialProperties = new SpecialProperties
            {
                AdminOnly = false,
                NoConfig = false
            };
            MaterialReplacer.RegisterGameObjectForShaderSwap(hareRugGrey.Prefab, MaterialReplacer.ShaderType.RugShader);

            var hareRugWhite = new BuildPiece(Plugin._haresBundle, "BOH_Hare_Rug_White");
            hareRugWhite.Crafting.Set(CraftingTable.Workbench);
            hareRugWhite.Category.Add(BuildPieceCategory.Furniture);
            hareRugWhite.RequiredItems.Add("BOH_WhiteHare_Hide", 10, true);
            hareRugWhite.SpecialProperties = new SpecialProperties
            {
                AdminOnly = false,
                NoConfig = false
            };
            MaterialReplacer.RegisterGameObjectForShaderSwap(hareRugWhite.Prefab, MaterialReplacer.ShaderType.RugShader);

            // The bed costs ten of each of the three hide colours plus thirty FineWood, so all
            // three hide-dropping hares must be hunted to build it.
            var hareBed = new BuildPiece(Plugin._haresBundle, "BOH_FurrBed");
            hareBed.Crafting.Set(CraftingTable.Workbench);
            hareBed.Category.Add(BuildPieceCategory.Furniture);
            hareBed.RequiredItems.Add("BOH_BrownHare_Hide", 10, true);
            hareBed.RequiredItems.Add("BOH_GreyHare_Hide", 10, true);
            hareBed.RequiredItems.Add("BOH_WhiteHare_Hide", 10, true);
            hareBed.RequiredItems.Add("FineWood", 30, true);
            hareBed.SpecialProperties = new SpecialProperties
            {
                AdminOnly = false,
                NoConfig = false
            };
            // The bed uses the CustomCreature shader type, unlike the rugs, which use RugShader.
            MaterialReplacer.RegisterGameObjectForShaderSwap(hareBed.Prefab, MaterialReplacer.ShaderType.CustomCreature);

            // The trap is the only piece here with no shader swap registered, so its materials
            // stay as loaded from the bundle.
            var fennetiaTrap = new BuildPiece(Plugin._haresBundle, "BOH_FennetiaTrap");
            // With CraftingTable.None the trap needs no workbench nearby. It costs copper, tin,
            // stone and wood.
            fennetiaTrap.Crafting.Set(CraftingTable.None);
            fennetiaTrap.Category.Add(BuildPieceCategory.Misc);
            fennetiaTrap.RequiredItems.Add("Copper", 6, true);
            fennetiaTrap.RequiredItems.Add("Tin", 4, true);
            fennetiaTrap.RequiredItems.Add("Stone", 2, true);
            fennetiaTrap.RequiredItems.Add("Wood", 8, true);
            fennetiaTrap.SpecialProperties = new SpecialProperties
            {
                AdminOnly = false,
                NoConfig = false
            };
        }
    }
}
