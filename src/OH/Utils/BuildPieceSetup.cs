/*
 * Registers five buildable pieces from the hares asset bundle: three hare-hide rugs, a fur bed and
 * a trap. Each piece gets a crafting station, a build category, its material costs and the same
 * SpecialProperties. The hide names match items registered in ItemSetup.
 */
using LorveTia.OH.Managers;
using UnityEngine;

namespace LorveTia.OH.Utils
{
	internal class BuildPieceSetup
	{
		public static void Init()
		{
			PieceManager.BuildPiece buildPiece = new PieceManager.BuildPiece(Plugin.haresBundle, "BOH_Hare_Rug_Brown");
			// Rugs are built at the workbench and cost 10 hides of their own colour; the grey and
			// white rugs below follow the same pattern.
			buildPiece.Crafting.Set(PieceManager.CraftingTable.Workbench);
			buildPiece.Category.Add(PieceManager.BuildPieceCategory.Furniture);
			buildPiece.RequiredItems.Add("BOH_BrownHare_Hide", 10, true);
			// AdminOnly false and NoConfig true are set identically on all five pieces.
			buildPiece.SpecialProperties = new PieceManager.SpecialProperties
			{
                AdminOnly = false,
                NoConfig = true
            };
			PieceManager.BuildPiece buildPiece2 = new PieceManager.BuildPiece(Plugin.haresBundle, "BOH_Hare_Rug_Grey");
			buildPiece2.Crafting.Set(PieceManager.CraftingTable.Workbench);
			buildPiece2.Category.Add(PieceManager.BuildPieceCategory.Furniture);
			buildPiece2.RequiredItems.Add("BOH_GreyHare_Hide", 10, true);
			buildPiece2.SpecialProperties = new PieceManager.SpecialProperties
			{
				AdminOnly = false,
				NoConfig = true
			};
			PieceManager.BuildPiece buildPiece3 = new PieceManager.BuildPiece(Plugin.haresBundle, "BOH_Hare_Rug_White");
			buildPiece3.Crafting.Set(PieceManager.CraftingTable.Workbench);
			buildPiece3.Category.Add(PieceManager.BuildPieceCategory.Furniture);
			buildPiece3.RequiredItems.Add("BOH_WhiteHare_Hide", 10, true);
			buildPiece3.SpecialProperties = new PieceManager.SpecialProperties
			{
                AdminOnly = false,
                NoConfig = true
            };
			// The bed costs 10 hides of each colour, 30 in all, plus 30 FineWood.
			PieceManager.BuildPiece buildPiece4 = new PieceManager.BuildPiece(Plugin.haresBundle, "BOH_FurrBed");
			buildPiece4.Crafting.Set(PieceManager.CraftingTable.Workbench);
			buildPiece4.Category.Add(PieceManager.BuildPieceCategory.Furniture);
			buildPiece4.RequiredItems.Add("BOH_BrownHare_Hide", 10, true);
			buildPiece4.RequiredItems.Add("BOH_GreyHare_Hide", 10, true);
			buildPiece4.RequiredItems.Add("BOH_WhiteHare_Hide", 10, true);
			buildPiece4.RequiredItems.Add("FineWood", 30, true);
			buildPiece4.Snapshot(1.3f);
			buildPiece4.SpecialProperties = new PieceManager.SpecialProperties
			{
				AdminOnly = false,
				NoConfig = true
			};

            // The trap needs no crafting station, sits under Misc rather than Furniture, and costs
            // 6 Copper, 4 Tin, 2 Stone and 8 Wood.
            PieceManager.BuildPiece buildPiece5 = new PieceManager.BuildPiece(Plugin.haresBundle, "BOH_FennetiaTrap");
            buildPiece5.Crafting.Set(PieceManager.CraftingTable.None);
            buildPiece5.Category.Add(PieceManager.BuildPieceCategory.Misc);
            buildPiece5.RequiredItems.Add("Copper", 6, true);
            buildPiece5.RequiredItems.Add("Tin", 4, true);
            buildPiece5.RequiredItems.Add("Stone", 2, true);
            buildPiece5.RequiredItems.Add("Wood", 8, true);
            buildPiece5.Snapshot(1.3f);
            buildPiece5.SpecialProperties = new PieceManager.SpecialProperties
            {
                AdminOnly = false,
                NoConfig = true
            };
        }
	}
}
