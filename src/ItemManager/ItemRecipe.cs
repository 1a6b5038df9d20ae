/*
 * Holds recipe data for ItemManager. It has lists of required resources and crafting stations,
 * plus an ItemRecipe that combines them with the craft amount and other settings. The Add
 * overloads only append entries; they do not check for duplicates or amounts.
 */
using System.Collections.Generic;
using BepInEx.Configuration;
using JetBrains.Annotations;

namespace ItemManager
{
    [PublicAPI]
    public class RequiredResourceList
    {
        public bool Free;
        public readonly List<Requirement> Requirements = new List<Requirement>();
		
        /// <summary>
        /// Sets a fixed amount. amountConfig stays unset.
        /// </summary>
        public void Add(string itemName, int amount) => Requirements.Add(new Requirement { itemName = itemName, amount = amount });
        /// <summary>
        /// Reads the amount from a config entry instead. amount stays at its default.
        /// </summary>
        public void Add(string itemName, ConfigEntry<int> amountConfig) => Requirements.Add(new Requirement { itemName = itemName, amountConfig = amountConfig });
    }
    [PublicAPI]
    public class CraftingStationList
    {
        public readonly List<CraftingStationConfig> Stations = new List<CraftingStationConfig>();
        public void Add(CraftingTable table, int level) => Stations.Add(new CraftingStationConfig { Table = table, level = level });
        /// <summary>
        /// A custom table is stored as CraftingTable.Custom, with its name kept in custom.
        /// </summary>
        public void Add(string customTable, int level) => Stations.Add(new CraftingStationConfig { Table = CraftingTable.Custom, level = level, custom = customTable });
    }

    [PublicAPI]
    public class ItemRecipe
    {
        public readonly RequiredResourceList RequiredItems = new RequiredResourceList();
        public readonly RequiredResourceList RequiredUpgradeItems = new RequiredResourceList();
        public readonly CraftingStationList Crafting = new CraftingStationList();
        /// <summary>
        /// Defaults to one item per craft.
        /// </summary>
        public int CraftAmount = 1;
        public float QualityResultAmountMultiplier = 1;
        public bool RequireOnlyOneIngredient;
        /// <summary>
        /// The null! only silences the nullable warning. The field is null until something assigns
        /// it.
        /// </summary>
        public ConfigEntryBase RecipeIsActive = null!;
    }
}
