/*
 * Registers five hare variants from the hares bundle, each tied to its own biome and spawn
 * settings, and seeds each prefab's health and run speed from config. Each variant's method also
 * subscribes to that variant's two config entries, so later edits are written back to its prefab.
 * The methods share no state; each works only on its own creature.
 */
using LorveTia.OH.Managers;
using UnityEngine;

namespace LorveTia.OH.Utils
{
	internal class CreatureSetup
	{
		public static void Init()
		{
			BrownHareInit();
			NativeHareInit();
			DarkGreyHareInit();
			ExoticHareInit();
			WhiteHareInit();
		}

		private static void BrownHareInit()
		{
			// Humanoid derives from Character, so the casts below only pick out the base-class
			// fields m_health and m_runSpeed.
			CreatureManager.Creature creature = new CreatureManager.Creature(Plugin.haresBundle, "BOH_Hare_Brown")
			{
				Localized =
				{
					new("English","OH: Brown hare")
				},
				Biome = Heightmap.Biome.Meadows,
				SpawnHeight = new Vector2(2f, 3f),
				SpawnRotation = new Vector2(0f, 360f),
				SpawnAltitude = new Vector2(1f, 1000f),
				SpawnSlope = new Vector2(0f, 35f),
				GroupSize = new Vector2(1f, 4f),
				SpawnChance = 50f,
				SpawnInterval = 3600f,
				GroupRadius = 8f
			};
			((Character)creature.Prefab.GetComponent<Humanoid>()).m_health = Plugin.brownHareHP.Value;
			((Character)creature.Prefab.GetComponent<Humanoid>()).m_runSpeed = Plugin.brownHareRunSpeed.Value;
			// The handler captures this creature, so it rewrites only this variant's prefab and
			// does not touch hares already in the world.
			Plugin.brownHareHP.SettingChanged += delegate { ((Character)creature.Prefab.GetComponent<Humanoid>()).m_health = Plugin.brownHareHP.Value; };
			Plugin.brownHareRunSpeed.SettingChanged += delegate { ((Character)creature.Prefab.GetComponent<Humanoid>()).m_runSpeed = Plugin.brownHareRunSpeed.Value; };
		}
		/// <summary>
		/// Native hares live in the Black Forest with SpawnInterval 600 against the brown hare's
		/// 3600, and GroupSize up to 3.
		/// </summary>
		private static void NativeHareInit()
		{
			CreatureManager.Creature creature = new CreatureManager.Creature(Plugin.haresBundle, "BOH_Hare_Native")
			{
				Localized =
				{
					new("English","OH: Native hare")
				},
				Biome = Heightmap.Biome.BlackForest,
				SpawnHeight = new Vector2(3f, 4f),
				SpawnRotation = new Vector2(0f, 360f),
				SpawnAltitude = new Vector2(1f, 1000f),
				SpawnSlope = new Vector2(0f, 35f),
				GroupSize = new Vector2(1f, 3f),
				SpawnChance = 50f,
				SpawnInterval = 600f,
				GroupRadius = 8f
			};
			((Character)creature.Prefab.GetComponent<Humanoid>()).m_health = Plugin.nativeHareHp.Value;
			((Character)creature.Prefab.GetComponent<Humanoid>()).m_runSpeed = Plugin.nativeHareRunSpeed.Value;

			Plugin.nativeHareHp.SettingChanged += delegate { ((Character)creature.Prefab.GetComponent<Humanoid>()).m_health = Plugin.nativeHareHp.Value; };
			Plugin.nativeHareRunSpeed.SettingChanged += delegate { ((Character)creature.Prefab.GetComponent<Humanoid>()).m_runSpeed = Plugin.nativeHareRunSpeed.Value; };
		}
		/// <summary>
		/// Dark grey hares share the native hare's interval and group size but spawn in the
		/// Mistlands with SpawnHeight 2.5 to 3.5.
		/// </summary>
		private static void DarkGreyHareInit()
		{
			CreatureManager.Creature creature = new CreatureManager.Creature(Plugin.haresBundle, "BOH_Hare_DarkGrey")
			{
				Localized =
				{
					new("English","OH: Dark grey hare")
				},
				Biome = Heightmap.Biome.Mistlands,
				SpawnHeight = new Vector2(2.5f, 3.5f),
				SpawnRotation = new Vector2(0f, 360f),
				SpawnAltitude = new Vector2(1f, 1000f),
				SpawnSlope = new Vector2(0f, 35f),
				GroupSize = new Vector2(1f, 3f),
				SpawnChance = 50f,
				SpawnInterval = 600f,
				GroupRadius = 8f
			};
			((Character)creature.Prefab.GetComponent<Humanoid>()).m_health = Plugin.darkGreyHareHp.Value;
			((Character)creature.Prefab.GetComponent<Humanoid>()).m_runSpeed = Plugin.darkGreyHareRunSpeed.Value;

			Plugin.darkGreyHareHp.SettingChanged += delegate { ((Character)creature.Prefab.GetComponent<Humanoid>()).m_health = Plugin.darkGreyHareHp.Value; };
			Plugin.darkGreyHareRunSpeed.SettingChanged += delegate { ((Character)creature.Prefab.GetComponent<Humanoid>()).m_runSpeed = Plugin.darkGreyHareRunSpeed.Value; };
		}
		/// <summary>
		/// Exotic hares use the dark grey hare's settings in the Plains.
		/// </summary>
		private static void ExoticHareInit()
		{
			CreatureManager.Creature creature = new CreatureManager.Creature(Plugin.haresBundle, "BOH_Hare_Exotic")
			{
				Localized =
				{
					new("English","OH: Exotic hare")
				},
				Biome = Heightmap.Biome.Plains,
				SpawnHeight = new Vector2(2.5f, 3.5f),
				SpawnRotation = new Vector2(0f, 360f),
				SpawnAltitude = new Vector2(1f, 1000f),
				SpawnSlope = new Vector2(0f, 35f),
				GroupSize = new Vector2(1f, 3f),
				SpawnChance = 50f,
				SpawnInterval = 600f,
				GroupRadius = 8f
			};
			((Character)creature.Prefab.GetComponent<Humanoid>()).m_health = Plugin.exoticHareHp.Value;
			((Character)creature.Prefab.GetComponent<Humanoid>()).m_runSpeed = Plugin.exoticHareRunSpeed.Value;

			Plugin.exoticHareHp.SettingChanged += delegate { ((Character)creature.Prefab.GetComponent<Humanoid>()).m_health = Plugin.exoticHareHp.Value; };
			Plugin.exoticHareRunSpeed.SettingChanged += delegate { ((Character)creature.Prefab.GetComponent<Humanoid>()).m_runSpeed = Plugin.exoticHareRunSpeed.Value; };
		}
		/// <summary>
		/// White hares alone use SpawnSlope 25 to 45 instead of 0 to 35, and have the largest
		/// GroupSize upper value, 5, and SpawnInterval 1200 in the Mountain biome.
		/// </summary>
		private static void WhiteHareInit()
		{
			CreatureManager.Creature creature = new CreatureManager.Creature(Plugin.haresBundle, "BOH_Hare_White")
			{
				Localized =
				{
					new("English","OH: White hare")
				},
				Biome = Heightmap.Biome.Mountain,
				SpawnHeight = new Vector2(1.5f, 2.5f),
				SpawnRotation = new Vector2(0f, 360f),
				SpawnAltitude = new Vector2(1f, 1000f),
				SpawnSlope = new Vector2(25f, 45f),
				GroupSize = new Vector2(1f, 5f),
				SpawnChance = 50f,
				SpawnInterval = 1200f,
				GroupRadius = 8f
			};
			((Character)creature.Prefab.GetComponent<Humanoid>()).m_health = Plugin.whiteHareHp.Value;
			((Character)creature.Prefab.GetComponent<Humanoid>()).m_runSpeed = Plugin.whiteHareRunSpeed.Value;

			Plugin.whiteHareHp.SettingChanged += delegate { ((Character)creature.Prefab.GetComponent<Humanoid>()).m_health = Plugin.whiteHareHp.Value; };
			Plugin.whiteHareRunSpeed.SettingChanged += delegate { ((Character)creature.Prefab.GetComponent<Humanoid>()).m_runSpeed = Plugin.whiteHareRunSpeed.Value; };
		}
	}
}
