/*
 * Registers the hare meat, stew and hide items from the asset bundle with ItemManager. Cooked meat
 * has a one-ingredient recipe with no station added. The stew needs a level 1 cauldron and four
 * ingredients. The hides and the raw meat are plain materials with their configuration disabled,
 * and the Configurable value sets how much of each item the config exposes.
 */
using ItemManager;

// This script adds the items from the mod, mainly used for cooking materials
namespace LorveTia.Functions
{
    public static class ItemSetup
    {
        public static void Init()
        {
            var hareSteak = new Item(Plugin._haresBundle, "BOH_CookedHare_Meat");
            hareSteak.RequiredItems.Add("BOH_RawHare_Meat", 1);
            // Only the stats of the cooked meat are configurable, not its recipe.
            hareSteak.Configurable = Configurability.Stats;
            
            var hareStew = new Item(Plugin._haresBundle, "BOH_HareStew");
            // Level 1 is the lowest cauldron level, so any cauldron can make the stew.
            hareStew.Crafting.Add(CraftingTable.Cauldron, 1);
            hareStew.RequiredItems.Add("BOH_RawHare_Meat", 4);
            hareStew.RequiredItems.Add("Dandelion", 6);
            hareStew.RequiredItems.Add("Mushroom", 4);
            hareStew.RequiredItems.Add("Raspberry", 4);
            // Full configurability exposes both the stew's stats and its recipe.
            hareStew.Configurable = Configurability.Full;
            
            var brownHareHide = new Item(Plugin._haresBundle, "BOH_BrownHare_Hide");
            brownHareHide.Configurable = Configurability.Disabled;
            
            var greyHareHide = new Item(Plugin._haresBundle, "BOH_GreyHare_Hide");
            greyHareHide.Configurable = Configurability.Disabled;
            
            var whiteHareHide = new Item(Plugin._haresBundle, "BOH_WhiteHare_Hide");
            whiteHareHide.Configurable = Configurability.Disabled;
            
            var rawHareMeat = new Item(Plugin._haresBundle, "BOH_RawHare_Meat");
            rawHareMeat.Configurable = Configurability.Disabled;
        }
    }
}
