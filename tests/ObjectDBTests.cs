/*
 * Verifies what the plugin puts into the item database. This covers the four Hunters Lapin pieces
 * sharing one Hunters Instinct set effect, the hare items, the recipes with their stations and
 * costs, and the hammer's build pieces. AssertRegistered holds every check, so it can run both on
 * the live ObjectDB.instance and on a fresh database filled by CopyOtherDB.
 */
using System.Linq;
using LorveTia.Functions;
using UnityEngine;
using Xunit;

namespace LorveTia.Tests
{
    /// <summary>
    /// Being in the Host collection makes xUnit run these tests one at a time with the other
    /// classes in it, which share the same game objects and config file.
    /// </summary>
    [Collection("Host")]
    public class ObjectDBTests
    {
        /// <summary>
        /// Formats each requirement as name:amount:amountPerLevel:recover, joined by a comma and
        /// space. For example, 7 Copper with no per-level cost and no recovery reads
        /// Copper:7:0:False.
        /// </summary>
        private static string Costs(Piece.Requirement[] resources) =>
            string.Join(", ", resources.Select(r => $"{r.m_resItem.name}:{r.m_amount}:{r.m_amountPerLevel}:{r.m_recover}"));

        private static void AssertRegistered(ObjectDB objectDB)
        {
            ItemDrop.ItemData.SharedData[] set = new[] { "BOH_HuntersLapinHood", "BOH_HuntersLapinTunic", "BOH_HuntersLapinPants", "BOH_HuntersLapinCape" }
                .Select(name => objectDB.GetItemPrefab(name).GetComponent<ItemDrop>().m_itemData.m_shared).ToArray();
            // IsType fails unless the hood's set effect is exactly SE_HuntersInstinct. The next
            // lines require the other three pieces to hold that same instance and the database to
            // list the effect only once.
            Functions.SE_HuntersInstinct effect = Assert.IsType<Functions.SE_HuntersInstinct>(set[0].m_setStatusEffect);
            Assert.All(set, shared => Assert.Same(effect, shared.m_setStatusEffect));
            Assert.Single(objectDB.m_StatusEffects, se => se.name == "Hunters Instinct");
            // The expected tooltip text takes the current config values rather than fixed numbers,
            // so the check holds whatever chance and bonus are set.
            Assert.Contains($"{Plugin._dropChance.Value}%</color> chance to obtain <color=orange>{Plugin._dropBonus.Value}x</color>", effect.m_tooltip);

            foreach (string item in new[] { "BOH_CookedHare_Meat", "BOH_RawHare_Meat", "BOH_HareStew", "BOH_BrownHare_Hide", "BOH_GreyHare_Hide", "BOH_WhiteHare_Hide" })
            {
                Assert.Single(objectDB.m_items, i => i.name == item);
            }

            // Each call asserts that exactly one recipe of that name exists, so a duplicate left
            // by a second registration fails here.
            Recipe Recipe(string name) => Assert.Single(objectDB.m_recipes, r => r.name == name);
            Assert.Equal(("BOH_HuntersLapinHood", "piece_workbench", true), (Recipe("Recipe_HuntersLapinHood").m_item.name, Recipe("Recipe_HuntersLapinHood").m_craftingStation.name, Recipe("Recipe_HuntersLapinHood").m_enabled));
            Assert.Equal("BOH_BrownHare_Hide:4:2:True, BOH_GreyHare_Hide:3:1:True, BOH_WhiteHare_Hide:3:1:True", Costs(Recipe("Recipe_HuntersLapinHood").m_resources));
            Assert.Equal("BOH_BrownHare_Hide:6:3:True, BOH_GreyHare_Hide:6:3:True, BOH_WhiteHare_Hide:6:3:True", Costs(Recipe("Recipe_HuntersLapinTunic").m_resources));
            Assert.True(Recipe("Recipe_HuntersLapinPants").m_enabled);
            Assert.False(Recipe("Recipe_HuntersLapinCape").m_enabled);
            Assert.Equal("piece_cauldron", Recipe("Recipe_HareStew").m_craftingStation.name);
            Assert.Equal("BOH_RawHare_Meat:4:0:True, Dandelion:6:0:True, Mushroom:4:0:True, Raspberry:4:0:True", Costs(Recipe("Recipe_HareStew").m_resources));

            PieceTable hammer = objectDB.GetItemPrefab("Hammer").GetComponent<ItemDrop>().m_itemData.m_shared.m_buildPieces;
            // The order matters, because the indexes below pick the bed at 0, the white rug at 3
            // and the trap at 4.
            Assert.Equal(new[] { "BOH_FurrBed", "BOH_Hare_Rug_Brown", "BOH_Hare_Rug_Grey", "BOH_Hare_Rug_White", "BOH_FennetiaTrap" }, hammer.m_pieces.Select(p => p.name));
            Piece bed = hammer.m_pieces[0].GetComponent<Piece>();
            Assert.Equal("piece_workbench", bed.m_craftingStation.name);
            Assert.Equal("BOH_BrownHare_Hide:10:0:True, BOH_GreyHare_Hide:10:0:True, BOH_WhiteHare_Hide:10:0:True, FineWood:30:0:True", Costs(bed.m_resources));
            Assert.Equal("BOH_WhiteHare_Hide:10:0:True", Costs(hammer.m_pieces[3].GetComponent<Piece>().m_resources));
            Piece trap = hammer.m_pieces[4].GetComponent<Piece>();
            // Unlike the bed, the trap needs no crafting station.
            Assert.Null(trap.m_craftingStation);
            Assert.Equal("Copper:7:0:False, Tin:4:0:True, Stone:2:0:True, Wood:8:0:True", Costs(trap.m_resources));
        }

        [Fact]
        public void ItemDatabaseHoldsTheItemsSetEffectFoodRecipesAndHammerPieces()
        {
            AssertRegistered(ObjectDB.instance);
            ItemDrop.ItemData.SharedData stew = ObjectDB.instance.GetItemPrefab("BOH_HareStew").GetComponent<ItemDrop>().m_itemData.m_shared;
            Assert.Equal((ItemConfigSetup._hareStewFood.Value, 26f, 0f, 1500f, 2f), (stew.m_food, stew.m_foodStamina, stew.m_foodEitr, stew.m_foodBurnTime, stew.m_foodRegen));
            ItemDrop.ItemData.SharedData meat = ObjectDB.instance.GetItemPrefab("BOH_CookedHare_Meat").GetComponent<ItemDrop>().m_itemData.m_shared;
            Assert.Equal((30f, 12f), (meat.m_food, meat.m_foodStamina));
        }

        [Fact]
        public void CopyOtherDBRegistersEverythingAgain()
        {
            GameObject gameMain = new GameObject("_GameMainPrefab");
            // Deactivating the holder before adding the component keeps Unity from calling Awake
            // on prefabDB. The second database is active, so its Awake does run.
            gameMain.SetActive(false);
            ObjectDB prefabDB = gameMain.AddComponent<ObjectDB>();
            ObjectDB objectDB = new GameObject("_GameMain").AddComponent<ObjectDB>();
            objectDB.CopyOtherDB(prefabDB);
            AssertRegistered(objectDB);
        }
    }
}
