/*
 * Creates configuration entries for hare-themed gear and food and keeps them in public static
 * fields. Init must run first, because the fields stay null until then. It groups entries into
 * sections named after each item's localized, trimmed display name. Hood, tunic, pants and cape
 * each get an enable flag and three material strings. The stew gets five food stats, an enable
 * flag and four material strings. Cooked hare meat gets only food stats, with no recipe entries.
 */
using BepInEx.Configuration;
using HarmonyLib;
using System;
using UnityEngine;
using static LorveTia.Functions.ItemConfigSetup;

namespace LorveTia.Functions
{
    /// <summary>
    /// Holds the entries as static state: Init fills the fields, and other code reads their values.
    /// </summary>
    public static class ItemConfigSetup
    {
        /// <summary>
        /// Each armor piece follows the same pattern: one bool toggle and three strings in the
        /// item:amount:per-level format given by _matDesc.
        /// </summary>
        public static ConfigEntry<bool> _lapinHoodEnable;
        public static ConfigEntry<string> _lapinHoodMat1;
        public static ConfigEntry<string> _lapinHoodMat2;
        public static ConfigEntry<string> _lapinHoodMat3;

        public static ConfigEntry<bool> _lapinTunicEnable;
        public static ConfigEntry<string> _lapinTunicMat1;
        public static ConfigEntry<string> _lapinTunicMat2;
        public static ConfigEntry<string> _lapinTunicMat3;

        public static ConfigEntry<bool> _lapinPantsEnable;
        public static ConfigEntry<string> _lapinPantsMat1;
        public static ConfigEntry<string> _lapinPantsMat2;
        public static ConfigEntry<string> _lapinPantsMat3;

        public static ConfigEntry<bool> _lapinCapeEnable;
        public static ConfigEntry<string> _lapinCapeMat1;
        public static ConfigEntry<string> _lapinCapeMat2;
        public static ConfigEntry<string> _lapinCapeMat3;

		/// <summary>
		/// The stew is the only item here with both a recipe and food stats, and it takes four
		/// materials instead of three.
		/// </summary>
		public static ConfigEntry<bool> _hareStewEnable;
		public static ConfigEntry<string> _hareStewMat1;
		public static ConfigEntry<string> _hareStewMat2;
		public static ConfigEntry<string> _hareStewMat3;
		public static ConfigEntry<string> _hareStewMat4;
		public static ConfigEntry<float> _hareStewFood;
		public static ConfigEntry<float> _hareStewFoodStamina;
		public static ConfigEntry<float> _hareStewFoodEitr;
		public static ConfigEntry<float> _hareStewFoodBurnTime;
		public static ConfigEntry<float> _hareStewFoodRegen;

		/// <summary>
		/// Cooked hare meat has food values only, so this class does not configure a recipe for it.
		/// </summary>
		public static ConfigEntry<float> _cookedHareMeatFood;
		public static ConfigEntry<float> _cookedHareMeatFoodStamina;
		public static ConfigEntry<float> _cookedHareMeatFoodEitr;
		public static ConfigEntry<float> _cookedHareMeatFoodBurnTime;
		public static ConfigEntry<float> _cookedHareMeatFoodRegen;

		/// <summary>
		/// These descriptions are shared by every item's entries of the same kind.
		/// </summary>
		private const string _enableDesc = "Enable/Disables recipe. (Needs logout)";
		/// <summary>
		/// For example, "BOH_BrownHare_Hide:3:1" means three hides for the base recipe and one more
		/// per level, following this format.
		/// </summary>
		private const string _matDesc = "Item name : amount : amount per level (Needs logout)";
		private const string _foodDesc = "Health amount added to max health.";
		private const string _foodStaminaDesc = "Stamina amount added to max stamina";
		private const string _foodEitrDesc = "Eitr amount added to max eitr.";
		private const string _foodBurnTimeDesc = "Food duration.";
		private const string _foodRegenDesc = "Health regen.";
		/// <summary>
		/// Registers every entry once, in item order. It uses Localization.instance, so it must run
		/// after that object exists, or the first Localize call throws.
		/// </summary>
		public static void Init()		
		{
			// The section name depends on the active language, so the same setting can land in a
			// different section under another locale. Trim removes stray whitespace that the
			// translation may carry.
			string hoodName = Localization.instance.Localize("$boh_hunterslapin_hood").Trim();
			// The recipe toggle defaults to true, so every armor recipe starts enabled.
			_lapinHoodEnable = Plugin._instance.config(hoodName, "Recipe", true, new ConfigDescription(_enableDesc));
			_lapinHoodMat1 = Plugin._instance.config(hoodName, "Required Material 1", "BOH_BrownHare_Hide:3:1", new ConfigDescription(_matDesc));
			_lapinHoodMat2 = Plugin._instance.config(hoodName, "Required Material 2", "BOH_GreyHare_Hide:3:1", new ConfigDescription(_matDesc));
			_lapinHoodMat3 = Plugin._instance.config(hoodName, "Required Material 3", "BOH_WhiteHare_Hide:3:1", new ConfigDescription(_matDesc));

			string tunicName = Localization.instance.Localize("$boh_hunterslapin_tunic").Trim();
			_lapinTunicEnable = Plugin._instance.config(tunicName, "Recipe", true, new ConfigDescription(_enableDesc));
			// The tunic, pants and cape share the defaults of six hides plus three per level. The
			// hood asks for three plus one.
			_lapinTunicMat1 = Plugin._instance.config(tunicName, "Required Material 1", "BOH_BrownHare_Hide:6:3", new ConfigDescription(_matDesc));
			_lapinTunicMat2 = Plugin._instance.config(tunicName, "Required Material 2", "BOH_GreyHare_Hide:6:3", new ConfigDescription(_matDesc));
			_lapinTunicMat3 = Plugin._instance.config(tunicName, "Required Material 3", "BOH_WhiteHare_Hide:6:3", new ConfigDescription(_matDesc));

			string pantsName = Localization.instance.Localize("$boh_hunterslapin_pants").Trim();
			_lapinPantsEnable = Plugin._instance.config(pantsName, "Recipe", true, new ConfigDescription(_enableDesc));
			_lapinPantsMat1 = Plugin._instance.config(pantsName, "Required Material 1", "BOH_BrownHare_Hide:6:3", new ConfigDescription(_matDesc));
			_lapinPantsMat2 = Plugin._instance.config(pantsName, "Required Material 2", "BOH_GreyHare_Hide:6:3", new ConfigDescription(_matDesc));
			_lapinPantsMat3 = Plugin._instance.config(pantsName, "Required Material 3", "BOH_WhiteHare_Hide:6:3", new ConfigDescription(_matDesc));

			string capeName = Localization.instance.Localize("$boh_hunterslapin_cape").Trim();
			_lapinCapeEnable = Plugin._instance.config(capeName, "Recipe", true, new ConfigDescription(_enableDesc));
			_lapinCapeMat1 = Plugin._instance.config(capeName, "Required Material 1", "BOH_BrownHare_Hide:6:3", new ConfigDescription(_matDesc));
			_lapinCapeMat2 = Plugin._instance.config(capeName, "Required Material 2", "BOH_GreyHare_Hide:6:3", new ConfigDescription(_matDesc));
			_lapinCapeMat3 = Plugin._instance.config(capeName, "Required Material 3", "BOH_WhiteHare_Hide:6:3", new ConfigDescription(_matDesc));

			string hareStewName = Localization.instance.Localize("$boh_harestew").Trim();
			// A default of 0 for Eitr means the stew adds no Eitr unless a user changes it.
			_hareStewFood = Plugin._instance.config(hareStewName, "Food", 35f, new ConfigDescription(_foodDesc));
			_hareStewFoodStamina = Plugin._instance.config(hareStewName, "Food Stamina", 26f, new ConfigDescription(_foodStaminaDesc));
			_hareStewFoodEitr = Plugin._instance.config(hareStewName, "Food Eitr", 0f, new ConfigDescription(_foodEitrDesc));
			_hareStewFoodBurnTime = Plugin._instance.config(hareStewName, "Food Burn Time", 1500f, new ConfigDescription(_foodBurnTimeDesc));
			_hareStewFoodRegen = Plugin._instance.config(hareStewName, "Food Regen", 2f, new ConfigDescription(_foodRegenDesc));

			_hareStewEnable = Plugin._instance.config(hareStewName, "Recipe", true, new ConfigDescription(_enableDesc));
			// Stew materials use the two-part "name:amount" form with no per-level count, so they
			// carry their own description text instead of _matDesc. For example, "Dandelion:6"
			// asks for six dandelions.
			_hareStewMat1 = Plugin._instance.config(hareStewName, "Required Material 1", "BOH_RawHare_Meat:4", new ConfigDescription("Item name : amount (Needs logout)"));
			_hareStewMat2 = Plugin._instance.config(hareStewName, "Required Material 2", "Dandelion:6", new ConfigDescription("Item name : amount (Needs logout)"));
			_hareStewMat3 = Plugin._instance.config(hareStewName, "Required Material 3", "Mushroom:4", new ConfigDescription("Item name : amount (Needs logout)"));
			_hareStewMat4 = Plugin._instance.config(hareStewName, "Required Material 4", "Raspberry:4", new ConfigDescription("Item name : amount (Needs logout)"));

			// Its food defaults match the stew in burn time (1500) and regen (2) but give less
			// health (30 against 35) and stamina (12 against 26).
			string cookedHareMeatName = Localization.instance.Localize("$boh_cookedhare_meat").Trim();
			_cookedHareMeatFood = Plugin._instance.config(cookedHareMeatName, "Food", 30f, new ConfigDescription(_foodDesc));
			_cookedHareMeatFoodStamina = Plugin._instance.config(cookedHareMeatName, "Food Stamina", 12f, new ConfigDescription(_foodStaminaDesc));
			_cookedHareMeatFoodEitr = Plugin._instance.config(cookedHareMeatName, "Food Eitr", 0f, new ConfigDescription(_foodEitrDesc));
			_cookedHareMeatFoodBurnTime = Plugin._instance.config(cookedHareMeatName, "Food Burn Time", 1500f, new ConfigDescription(_foodBurnTimeDesc));
			_cookedHareMeatFoodRegen = Plugin._instance.config(cookedHareMeatName, "Food Regen", 2f, new ConfigDescription(_foodRegenDesc));
		}
	}
}
