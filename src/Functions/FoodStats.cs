/*
 * Pushes configured food values onto a hare food item's shared item data and keeps them in step
 * with the config. Each method takes the item's ItemDrop and treats the five fields m_food,
 * m_foodStamina, m_foodEitr, m_foodBurnTime and m_foodRegen the same way. It subscribes a
 * SettingChanged handler that copies the entry's new value into m_itemData.m_shared, then writes
 * the current value at once, so the item is right both now and after later edits. The handlers
 * capture the ItemDrop, and each call adds a fresh set of them.
 */
using LorveTia.Functions;

namespace LorveTia.Functions
{
    public static class FoodStats
    {
        #region Cooked Hare Meat (Grilled)
        /// <summary>
        /// Example: if _cookedHareMeatFoodRegen holds 2, m_foodRegen becomes 2 now, and when the
        /// entry later changes to 3 the handler writes 3.
        /// </summary>
        public static void CookedHareMeat(ItemDrop item)
        {
            // The handler covers every later change and the assignment below covers the value
            // already loaded; without either, the item keeps a stale value.
            ItemConfigSetup._cookedHareMeatFood.SettingChanged += (_, _) => item.m_itemData.m_shared.m_food =
                        ItemConfigSetup._cookedHareMeatFood.Value;
            item.m_itemData.m_shared.m_food =
                        ItemConfigSetup._cookedHareMeatFood.Value;

            ItemConfigSetup._cookedHareMeatFoodStamina.SettingChanged += (_, _) => item.m_itemData.m_shared.m_foodStamina =
                        ItemConfigSetup._cookedHareMeatFoodStamina.Value;
            item.m_itemData.m_shared.m_foodStamina =
                        ItemConfigSetup._cookedHareMeatFoodStamina.Value;

            ItemConfigSetup._cookedHareMeatFoodEitr.SettingChanged += (_, _) => item.m_itemData.m_shared.m_foodEitr =
                        ItemConfigSetup._cookedHareMeatFoodEitr.Value;
            item.m_itemData.m_shared.m_foodEitr =
                        ItemConfigSetup._cookedHareMeatFoodEitr.Value;

            ItemConfigSetup._cookedHareMeatFoodBurnTime.SettingChanged += (_, _) => item.m_itemData.m_shared.m_foodBurnTime =
                        ItemConfigSetup._cookedHareMeatFoodBurnTime.Value;
            item.m_itemData.m_shared.m_foodBurnTime =
                        ItemConfigSetup._cookedHareMeatFoodBurnTime.Value;

            ItemConfigSetup._cookedHareMeatFoodRegen.SettingChanged += (_, _) => item.m_itemData.m_shared.m_foodRegen =
                        ItemConfigSetup._cookedHareMeatFoodRegen.Value;
            item.m_itemData.m_shared.m_foodRegen =
                        ItemConfigSetup._cookedHareMeatFoodRegen.Value;
        }
        #endregion

        #region Hare Stew
        /// <summary>
        /// Same pattern with the _hareStew entries; calling it twice for one item leaves two
        /// handlers per stat, each writing the same value.
        /// </summary>
        public static void HareStew(ItemDrop item)
        {
            ItemConfigSetup._hareStewFood.SettingChanged += (_, _) => item.m_itemData.m_shared.m_food =
                ItemConfigSetup._hareStewFood.Value;
            item.m_itemData.m_shared.m_food =
                        ItemConfigSetup._hareStewFood.Value;

            ItemConfigSetup._hareStewFoodStamina.SettingChanged += (_, _) => item.m_itemData.m_shared.m_foodStamina =
                ItemConfigSetup._hareStewFoodStamina.Value;
            item.m_itemData.m_shared.m_foodStamina =
                        ItemConfigSetup._hareStewFoodStamina.Value;

            ItemConfigSetup._hareStewFoodEitr.SettingChanged += (_, _) => item.m_itemData.m_shared.m_foodEitr =
                ItemConfigSetup._hareStewFoodEitr.Value;
            item.m_itemData.m_shared.m_foodEitr =
                        ItemConfigSetup._hareStewFoodEitr.Value;

            ItemConfigSetup._hareStewFoodBurnTime.SettingChanged += (_, _) => item.m_itemData.m_shared.m_foodBurnTime =
                ItemConfigSetup._hareStewFoodBurnTime.Value;
            item.m_itemData.m_shared.m_foodBurnTime =
                        ItemConfigSetup._hareStewFoodBurnTime.Value;

            ItemConfigSetup._hareStewFoodRegen.SettingChanged += (_, _) => item.m_itemData.m_shared.m_foodRegen =
                ItemConfigSetup._hareStewFoodRegen.Value;
            item.m_itemData.m_shared.m_foodRegen =
                        ItemConfigSetup._hareStewFoodRegen.Value;
        }
        #endregion
    }
}
