/*
 * Builds crafting recipes for the hare armour and stew, and sets build costs on the bed, rug and
 * trap pieces, all from colon-separated config strings. Init returns early unless both ObjectDB
 * and ZNetScene report awake, because ingredients are found through ObjectDB.GetItemPrefab and
 * stations through ZNetScene.GetPrefab. Recipe methods create a new Recipe, fill its fields and
 * pass it to Helper.AddRecipe. Piece methods edit the Piece component on the shared PrefabSetup
 * prefab and pass the prefab to Helper.AddToHammer.
 */
using UnityEngine;

namespace LorveTia.Functions
{
    public static class RegisterRecipesToObjectDB
    {
        /// <summary>
        /// Both accessors read the live singleton each time instead of caching it.
        /// </summary>
        private static ZNetScene _zNetScene => ZNetScene.instance;
        private static ObjectDB _objectDB => ObjectDB.instance;
        public static void Init()
        {
            // Both must be ready. If either is not, no recipe or piece is touched and nothing
            // retries.
            if (!Helper.ObjectDBAwake()) return;
            if (!Helper.ZNetSceneAwake()) return;

            // A config string that fails to parse throws out of Init, and every method after the
            // failing one is skipped.
            LapinHood();
            LapinTunic();
            LapinPants();
            LapinCape();
            HareStew();
            FurrBed();
            BrownHareRug();
            GreyHareRug();
            WhiteHareRug();
            FennetiaTrap();
        }

        private static void LapinHood()
        {
            // Recipe is a ScriptableObject, so it is made with CreateInstance rather than new;
            // r.name sets the Unity object name.
            Recipe r = ScriptableObject.CreateInstance<Recipe>();
            r.name = "Recipe_HuntersLapinHood";
            r.m_item = PrefabSetup._huntersLapinHood.GetComponent<ItemDrop>();
            r.m_amount = 1;
            // A disabled recipe is still built and passed to AddRecipe; the config switch only
            // reaches m_enabled.
            r.m_enabled = ItemConfigSetup._lapinHoodEnable.Value;
            r.m_qualityResultAmountMultiplier = 1f;
            // GetComponent runs directly on the lookup result, so piece_workbench must be in the
            // scene.
            r.m_craftingStation = _zNetScene.GetPrefab("piece_workbench").GetComponent<CraftingStation>();
            // The same station is used for repair as for crafting.
            r.m_repairStation = r.m_craftingStation;
            r.m_minStationLevel = 1;
            r.m_requireOnlyOneIngredient = false;

            // Each string is split on both ':' and ' ' into [item, amount, per-level]. For
            // example, "Wood:4:2" gives item Wood, m_amount 4 and m_amountPerLevel 2. Empty parts
            // are kept, so "Wood: 4:2" gives an empty second element and int.Parse throws
            // FormatException. Fewer than three parts throws IndexOutOfRangeException.
            string[] mat1 = ItemConfigSetup._lapinHoodMat1.Value.Split(':', ' ');
            string[] mat2 = ItemConfigSetup._lapinHoodMat2.Value.Split(':', ' ');
            string[] mat3 = ItemConfigSetup._lapinHoodMat3.Value.Split(':', ' ');

            // Three requirements are built in config order, each with m_recover true.
            // GetItemPrefab must find the named item, or GetComponent throws on the result.
            r.m_resources = new Piece.Requirement[]
            {
                new Piece.Requirement { m_resItem = _objectDB.GetItemPrefab(mat1[0]).GetComponent<ItemDrop>(), m_amount = int.Parse(mat1[1]),
                m_extraAmountOnlyOneIngredient = 0, m_amountPerLevel = int.Parse(mat1[2]), m_recover = true },
                new Piece.Requirement { m_resItem = _objectDB.GetItemPrefab(mat2[0]).GetComponent<ItemDrop>(), m_amount = int.Parse(mat2[1]),
                m_extraAmountOnlyOneIngredient = 0, m_amountPerLevel = int.Parse(mat2[2]), m_recover = true },
                new Piece.Requirement { m_resItem = _objectDB.GetItemPrefab(mat3[0]).GetComponent<ItemDrop>(), m_amount = int.Parse(mat3[1]),
                m_extraAmountOnlyOneIngredient = 0, m_amountPerLevel = int.Parse(mat3[2]), m_recover = true }
            };

            Helper.AddRecipe(_objectDB, r, true);
        }

        /// <summary>
        /// Same layout as LapinHood, using the tunic's item and config entries.
        /// </summary>
        private static void LapinTunic()
        {
            Recipe r = ScriptableObject.CreateInstance<Recipe>();
            r.name = "Recipe_HuntersLapinTunic";
            r.m_item = PrefabSetup._huntersLapinTunic.GetComponent<ItemDrop>();
            r.m_amount = 1;
            r.m_enabled = ItemConfigSetup._lapinTunicEnable.Value;
            r.m_qualityResultAmountMultiplier = 1f;
            r.m_craftingStation = _zNetScene.GetPrefab("piece_workbench").GetComponent<CraftingStation>();
            r.m_repairStation = r.m_craftingStation;
            r.m_minStationLevel = 1;
            r.m_requireOnlyOneIngredient = false;

            string[] mat1 = ItemConfigSetup._lapinTunicMat1.Value.Split(':', ' ');
            string[] mat2 = ItemConfigSetup._lapinTunicMat2.Value.Split(':', ' ');
            string[] mat3 = ItemConfigSetup._lapinTunicMat3.Value.Split(':', ' ');

            r.m_resources = new Piece.Requirement[]
            {
                new Piece.Requirement { m_resItem = _objectDB.GetItemPrefab(mat1[0]).GetComponent<ItemDrop>(), m_amount = int.Parse(mat1[1]),
                m_extraAmountOnlyOneIngredient = 0, m_amountPerLevel = int.Parse(mat1[2]), m_recover = true },
                new Piece.Requirement { m_resItem = _objectDB.GetItemPrefab(mat2[0]).GetComponent<ItemDrop>(), m_amount = int.Parse(mat2[1]),
                m_extraAmountOnlyOneIngredient = 0, m_amountPerLevel = int.Parse(mat2[2]), m_recover = true },
                new Piece.Requirement { m_resItem = _objectDB.GetItemPrefab(mat3[0]).GetComponent<ItemDrop>(), m_amount = int.Parse(mat3[1]),
                m_extraAmountOnlyOneIngredient = 0, m_amountPerLevel = int.Parse(mat3[2]), m_recover = true }
            };

            Helper.AddRecipe(_objectDB, r, true);
        }

        /// <summary>
        /// Same layout as LapinHood, using the pants' item and config entries.
        /// </summary>
        private static void LapinPants()
        {
            Recipe r = ScriptableObject.CreateInstance<Recipe>();
            r.name = "Recipe_HuntersLapinPants";
            r.m_item = PrefabSetup._huntersLapinPants.GetComponent<ItemDrop>();
            r.m_amount = 1;
            r.m_enabled = ItemConfigSetup._lapinPantsEnable.Value;
            r.m_qualityResultAmountMultiplier = 1f;
            r.m_craftingStation = _zNetScene.GetPrefab("piece_workbench").GetComponent<CraftingStation>();
            r.m_repairStation = r.m_craftingStation;
            r.m_minStationLevel = 1;
            r.m_requireOnlyOneIngredient = false;

            string[] mat1 = ItemConfigSetup._lapinPantsMat1.Value.Split(':', ' ');
            string[] mat2 = ItemConfigSetup._lapinPantsMat2.Value.Split(':', ' ');
            string[] mat3 = ItemConfigSetup._lapinPantsMat3.Value.Split(':', ' ');

            r.m_resources = new Piece.Requirement[]
            {
                new Piece.Requirement { m_resItem = _objectDB.GetItemPrefab(mat1[0]).GetComponent<ItemDrop>(), m_amount = int.Parse(mat1[1]),
                m_extraAmountOnlyOneIngredient = 0, m_amountPerLevel = int.Parse(mat1[2]), m_recover = true },
                new Piece.Requirement { m_resItem = _objectDB.GetItemPrefab(mat2[0]).GetComponent<ItemDrop>(), m_amount = int.Parse(mat2[1]),
                m_extraAmountOnlyOneIngredient = 0, m_amountPerLevel = int.Parse(mat2[2]), m_recover = true },
                new Piece.Requirement { m_resItem = _objectDB.GetItemPrefab(mat3[0]).GetComponent<ItemDrop>(), m_amount = int.Parse(mat3[1]),
                m_extraAmountOnlyOneIngredient = 0, m_amountPerLevel = int.Parse(mat3[2]), m_recover = true }
            };

            Helper.AddRecipe(_objectDB, r, true);
        }

        /// <summary>
        /// Same layout as LapinHood, using the cape's item and config entries.
        /// </summary>
        private static void LapinCape()
        {
            Recipe r = ScriptableObject.CreateInstance<Recipe>();
            r.name = "Recipe_HuntersLapinCape";
            r.m_item = PrefabSetup._huntersLapinCape.GetComponent<ItemDrop>();
            r.m_amount = 1;
            r.m_enabled = ItemConfigSetup._lapinCapeEnable.Value;
            r.m_qualityResultAmountMultiplier = 1f;
            r.m_craftingStation = _zNetScene.GetPrefab("piece_workbench").GetComponent<CraftingStation>();
            r.m_repairStation = r.m_craftingStation;
            r.m_minStationLevel = 1;
            r.m_requireOnlyOneIngredient = false;

            string[] mat1 = ItemConfigSetup._lapinCapeMat1.Value.Split(':', ' ');
            string[] mat2 = ItemConfigSetup._lapinCapeMat2.Value.Split(':', ' ');
            string[] mat3 = ItemConfigSetup._lapinCapeMat3.Value.Split(':', ' ');

            r.m_resources = new Piece.Requirement[]
            {
                new Piece.Requirement { m_resItem = _objectDB.GetItemPrefab(mat1[0]).GetComponent<ItemDrop>(), m_amount = int.Parse(mat1[1]),
                m_extraAmountOnlyOneIngredient = 0, m_amountPerLevel = int.Parse(mat1[2]), m_recover = true },
                new Piece.Requirement { m_resItem = _objectDB.GetItemPrefab(mat2[0]).GetComponent<ItemDrop>(), m_amount = int.Parse(mat2[1]),
                m_extraAmountOnlyOneIngredient = 0, m_amountPerLevel = int.Parse(mat2[2]), m_recover = true },
                new Piece.Requirement { m_resItem = _objectDB.GetItemPrefab(mat3[0]).GetComponent<ItemDrop>(), m_amount = int.Parse(mat3[1]),
                m_extraAmountOnlyOneIngredient = 0, m_amountPerLevel = int.Parse(mat3[2]), m_recover = true }
            };

            Helper.AddRecipe(_objectDB, r, true);
        }

        /// <summary>
        /// This differs from the armour recipes: the station is piece_cauldron, four ingredients
        /// are read, and only the first two fields of each string are used. m_amountPerLevel stays
        /// 0, and a third field, as in "Carrot:2:1", is ignored.
        /// </summary>
        private static void HareStew()
        {
            Recipe r = ScriptableObject.CreateInstance<Recipe>();
            r.name = "Recipe_HareStew";
            r.m_item = PrefabSetup._hareStew.GetComponent<ItemDrop>();
            r.m_amount = 1;
            r.m_enabled = ItemConfigSetup._hareStewEnable.Value;
            r.m_qualityResultAmountMultiplier = 1f;
            r.m_craftingStation = _zNetScene.GetPrefab("piece_cauldron").GetComponent<CraftingStation>();
            r.m_repairStation = r.m_craftingStation;
            r.m_minStationLevel = 1;
            r.m_requireOnlyOneIngredient = false;

            string[] mat1 = ItemConfigSetup._hareStewMat1.Value.Split(':', ' ');
            string[] mat2 = ItemConfigSetup._hareStewMat2.Value.Split(':', ' ');
            string[] mat3 = ItemConfigSetup._hareStewMat3.Value.Split(':', ' ');
            string[] mat4 = ItemConfigSetup._hareStewMat4.Value.Split(':', ' ');

            r.m_resources = new Piece.Requirement[]
            {
                new Piece.Requirement { m_resItem = _objectDB.GetItemPrefab(mat1[0]).GetComponent<ItemDrop>(), m_amount = int.Parse(mat1[1]),
                m_extraAmountOnlyOneIngredient = 0, m_amountPerLevel = 0, m_recover = true },
                new Piece.Requirement { m_resItem = _objectDB.GetItemPrefab(mat2[0]).GetComponent<ItemDrop>(), m_amount = int.Parse(mat2[1]),
                m_extraAmountOnlyOneIngredient = 0, m_amountPerLevel = 0, m_recover = true },
                new Piece.Requirement { m_resItem = _objectDB.GetItemPrefab(mat3[0]).GetComponent<ItemDrop>(), m_amount = int.Parse(mat3[1]),
                m_extraAmountOnlyOneIngredient = 0, m_amountPerLevel = 0, m_recover = true },
                new Piece.Requirement { m_resItem = _objectDB.GetItemPrefab(mat4[0]).GetComponent<ItemDrop>(), m_amount = int.Parse(mat4[1]),
                m_extraAmountOnlyOneIngredient = 0, m_amountPerLevel = 0, m_recover = true }
            };

            Helper.AddRecipe(_objectDB, r, true);
        }

        /// <summary>
        /// For pieces, the third field is read with bool.Parse into m_recover. For example,
        /// "Wood:10:true" gives amount 10 with m_recover true. bool.Parse accepts true or false in
        /// any letter case; any other text throws FormatException.
        /// </summary>
        private static void FurrBed()
        {
            // The Piece component on the shared prefab is edited in place, so the new costs sit on
            // the same object that RegisterPrefabsToZNetScene hands to the scene.
            Piece p = PrefabSetup._furrBed.GetComponent<Piece>();
            p.m_craftingStation = _zNetScene.GetPrefab("piece_workbench").GetComponent<CraftingStation>();

            string[] mat1 = PieceConfigSetup._furrBedMat1.Value.Split(':', ' ');
            string[] mat2 = PieceConfigSetup._furrBedMat2.Value.Split(':', ' ');
            string[] mat3 = PieceConfigSetup._furrBedMat3.Value.Split(':', ' ');
            string[] mat4 = PieceConfigSetup._furrBedMat4.Value.Split(':', ' ');

            // The whole requirement array is replaced, which drops any costs the prefab had
            // before.
            p.m_resources = new Piece.Requirement[]
            {
                new Piece.Requirement { m_resItem = _objectDB.GetItemPrefab(mat1[0]).GetComponent<ItemDrop>(), m_amount = int.Parse(mat1[1]),
                m_extraAmountOnlyOneIngredient = 0, m_amountPerLevel = 0, m_recover = bool.Parse(mat1[2]) },
                new Piece.Requirement { m_resItem = _objectDB.GetItemPrefab(mat2[0]).GetComponent<ItemDrop>(), m_amount = int.Parse(mat2[1]),
                m_extraAmountOnlyOneIngredient = 0, m_amountPerLevel = 0, m_recover = bool.Parse(mat2[2]) },
                new Piece.Requirement { m_resItem = _objectDB.GetItemPrefab(mat3[0]).GetComponent<ItemDrop>(), m_amount = int.Parse(mat3[1]),
                m_extraAmountOnlyOneIngredient = 0, m_amountPerLevel = 0, m_recover = bool.Parse(mat3[2]) },
                new Piece.Requirement { m_resItem = _objectDB.GetItemPrefab(mat4[0]).GetComponent<ItemDrop>(), m_amount = int.Parse(mat4[1]),
                m_extraAmountOnlyOneIngredient = 0, m_amountPerLevel = 0, m_recover = bool.Parse(mat4[2]) }
            };

            // The costs are set before the prefab is passed to AddToHammer.
            Helper.AddToHammer(_objectDB, PrefabSetup._furrBed, true);
        }

        /// <summary>
        /// A rug reads a single material string, so its requirement array has one entry.
        /// </summary>
        private static void BrownHareRug()
        {
            Piece p = PrefabSetup._brownHareRug.GetComponent<Piece>();
            p.m_craftingStation = _zNetScene.GetPrefab("piece_workbench").GetComponent<CraftingStation>();

            // Split the same way as above; a string with fewer than three parts throws
            // IndexOutOfRangeException at mat[2].
            string[] mat = PieceConfigSetup._brownHareRugMat.Value.Split(':', ' ');

            p.m_resources = new Piece.Requirement[]
            {
                new Piece.Requirement { m_resItem = _objectDB.GetItemPrefab(mat[0]).GetComponent<ItemDrop>(), m_amount = int.Parse(mat[1]),
                m_extraAmountOnlyOneIngredient = 0, m_amountPerLevel = 0, m_recover = bool.Parse(mat[2]) }
            };

            Helper.AddToHammer(_objectDB, PrefabSetup._brownHareRug, true);
        }

        /// <summary>
        /// Same as BrownHareRug, using the grey rug prefab and its config entry.
        /// </summary>
        private static void GreyHareRug()
        {
            Piece p = PrefabSetup._greyHareRug.GetComponent<Piece>();
            p.m_craftingStation = _zNetScene.GetPrefab("piece_workbench").GetComponent<CraftingStation>();

            string[] mat = PieceConfigSetup._greyHareRugMat.Value.Split(':', ' ');

            p.m_resources = new Piece.Requirement[]
            {
                new Piece.Requirement { m_resItem = _objectDB.GetItemPrefab(mat[0]).GetComponent<ItemDrop>(), m_amount = int.Parse(mat[1]),
                m_extraAmountOnlyOneIngredient = 0, m_amountPerLevel = 0, m_recover = bool.Parse(mat[2]) }
            };

            Helper.AddToHammer(_objectDB, PrefabSetup._greyHareRug, true);
        }

        /// <summary>
        /// Same as BrownHareRug, using the white rug prefab and its config entry.
        /// </summary>
        private static void WhiteHareRug()
        {
            Piece p = PrefabSetup._whiteHareRug.GetComponent<Piece>();
            p.m_craftingStation = _zNetScene.GetPrefab("piece_workbench").GetComponent<CraftingStation>();

            string[] mat = PieceConfigSetup._whiteHareRugMat.Value.Split(':', ' ');

            p.m_resources = new Piece.Requirement[]
            {
                new Piece.Requirement { m_resItem = _objectDB.GetItemPrefab(mat[0]).GetComponent<ItemDrop>(), m_amount = int.Parse(mat[1]),
                m_extraAmountOnlyOneIngredient = 0, m_amountPerLevel = 0, m_recover = bool.Parse(mat[2]) }
            };

            Helper.AddToHammer(_objectDB, PrefabSetup._whiteHareRug, true);
        }

        private static void FennetiaTrap()
        {
            Piece p = PrefabSetup._fennetiaTrap.GetComponent<Piece>();
            // Unlike the bed and rugs, the trap's crafting station is cleared to null instead of
            // being set to the workbench.
            p.m_craftingStation = null;

            // Four strings in the same item:amount:bool layout as FurrBed, each parsed the same
            // way.
            string[] mat1 = PieceConfigSetup._fennetiaTrapMat1.Value.Split(':', ' ');
            string[] mat2 = PieceConfigSetup._fennetiaTrapMat2.Value.Split(':', ' ');
            string[] mat3 = PieceConfigSetup._fennetiaTrapMat3.Value.Split(':', ' ');
            string[] mat4 = PieceConfigSetup._fennetiaTrapMat4.Value.Split(':', ' ');

            p.m_resources = new Piece.Requirement[]
            {
                new Piece.Requirement { m_resItem = _objectDB.GetItemPrefab(mat1[0]).GetComponent<ItemDrop>(), m_amount = int.Parse(mat1[1]),
                m_extraAmountOnlyOneIngredient = 0, m_amountPerLevel = 0, m_recover = bool.Parse(mat1[2]) },
                new Piece.Requirement { m_resItem = _objectDB.GetItemPrefab(mat2[0]).GetComponent<ItemDrop>(), m_amount = int.Parse(mat2[1]),
                m_extraAmountOnlyOneIngredient = 0, m_amountPerLevel = 0, m_recover = bool.Parse(mat2[2]) },
                new Piece.Requirement { m_resItem = _objectDB.GetItemPrefab(mat3[0]).GetComponent<ItemDrop>(), m_amount = int.Parse(mat3[1]),
                m_extraAmountOnlyOneIngredient = 0, m_amountPerLevel = 0, m_recover = bool.Parse(mat3[2]) },
                new Piece.Requirement { m_resItem = _objectDB.GetItemPrefab(mat4[0]).GetComponent<ItemDrop>(), m_amount = int.Parse(mat4[1]),
                m_extraAmountOnlyOneIngredient = 0, m_amountPerLevel = 0, m_recover = bool.Parse(mat4[2]) }
            };

            Helper.AddToHammer(_objectDB, PrefabSetup._fennetiaTrap, true);
        }
    }
}
