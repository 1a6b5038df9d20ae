/*
 * Builds the hare cape item and gives it a new Hunters Instinct effect as its equip effect, then
 * keeps that effect's bonus and chance in step with the config entries. Each construction creates
 * another effect instance and subscribes more handlers.
 */
using LorveTia.OH.Managers;
using LorveTia.OH.SE;
using UnityEngine;

namespace LorveTia.OH.Utils
{
	internal class ArmorSetup
	{
		public ArmorSetup()
		{
			Piece material = new Piece("BOH", "BOH_Cape_Hare");
			material.Crafting.Set(PieceManager.CraftingTable.None);
			material.Category.Set(PieceManager.BuildPieceCategory.Misc);
			SE_HuntersInstinct huntersInstinct = ScriptableObject.CreateInstance<SE_HuntersInstinct>();
			// Setting it as the equip effect ties Hunters Instinct to wearing the cape.
			material.Object.GetComponent<ItemDrop>().m_itemData.m_shared.m_equipStatusEffect = huntersInstinct;
			// The handlers capture this instance, so later config changes update the same effect
			// the item carries.
			Plugin.dropBonus.SettingChanged += delegate
			{
				huntersInstinct.SetBonus(Plugin.dropBonus.Value);
			};
			Plugin.dropChance.SettingChanged += delegate
			{
				huntersInstinct.SetChance(Plugin.dropChance.Value);
			};
			// The handlers fire only on a change, so the starting values are set here.
			huntersInstinct.SetBonus(Plugin.dropBonus.Value);
			huntersInstinct.SetChance(Plugin.dropChance.Value);
		}
	}
}
