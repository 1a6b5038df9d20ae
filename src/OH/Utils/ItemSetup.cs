/*
 * Registers the six hare items from the hares bundle: cooked meat, stew, three hides and raw meat.
 * Raw meat feeds both recipes, and the hides are the materials the rugs and bed in BuildPieceSetup
 * call for. Each item gets a Configurable level; the hides and raw meat are set to Disabled.
 */
using LorveTia.OH.Managers;
using UnityEngine;

namespace LorveTia.OH.Utils
{
    public class ItemSetup
    {
        public static void Init()
        {
            // Cooked meat takes one raw meat and has no crafting station set here; only its stats
            // are configurable.
            ItemManager.Item item = new ItemManager.Item(Plugin.haresBundle, "BOH_CookedHare_Meat");
            item.RequiredItems.Add("BOH_RawHare_Meat", 1);
            item.Snapshot(1.6f);
            item.Configurable = ItemManager.Configurability.Stats;

            ItemManager.Item item2 = new ItemManager.Item(Plugin.haresBundle, "BOH_HareStew");
            // Stew is made at the cauldron from 4 raw meat, 6 Dandelion, 4 Mushroom and 4
            // Raspberry, and is fully configurable.
            item2.Crafting.Add(ItemManager.CraftingTable.Cauldron, 1);
            item2.RequiredItems.Add("BOH_RawHare_Meat", 4);
            item2.RequiredItems.Add("Dandelion", 6);
            item2.RequiredItems.Add("Mushroom", 4);
            item2.RequiredItems.Add("Raspberry", 4);
            item2.Snapshot(1.6f);
            item2.Configurable = ItemManager.Configurability.Full;

            ItemManager.Item item3 = new ItemManager.Item(Plugin.haresBundle, "BOH_BrownHare_Hide");
            item3.Configurable = ItemManager.Configurability.Disabled;

            ItemManager.Item item4 = new ItemManager.Item(Plugin.haresBundle, "BOH_GreyHare_Hide");
            item4.Configurable = ItemManager.Configurability.Disabled;

            ItemManager.Item item5 = new ItemManager.Item(Plugin.haresBundle, "BOH_WhiteHare_Hide");
            item5.Configurable = ItemManager.Configurability.Disabled;

            ItemManager.Item item6 = new ItemManager.Item(Plugin.haresBundle, "BOH_RawHare_Meat");
            item6.Snapshot(1.6f);
            item6.Configurable = ItemManager.Configurability.Disabled;
        }
    }
}
