/*
 * Registers the supporting prefabs in the hares bundle with ItemManager.PrefabManager: five
 * ragdolls, effect prefabs, building and hare sounds, visual effects and the hare kitten.
 * RegisterPrefab returns the registered object, and six of those are kept in Plugin fields.
 * HareSetup.Init builds the hare's death, birth and love effect lists from those fields, so this
 * must run before it.
 */
using LorveTia.OH.Managers;
using LorveTia.OH.SE;
using UnityEngine;

namespace LorveTia.OH.Utils
{
	internal class RegisterPrefabs
	{
		public static void Init()
		{
			// The five ragdoll names match the five hare variants CreatureSetup registers.
			ItemManager.PrefabManager.RegisterPrefab(Plugin.haresBundle, "BOH_Hare_BrownRagdoll");
			ItemManager.PrefabManager.RegisterPrefab(Plugin.haresBundle, "BOH_Hare_DarkGreyRagdoll");
			ItemManager.PrefabManager.RegisterPrefab(Plugin.haresBundle, "BOH_Hare_ExoticRagdoll");
			ItemManager.PrefabManager.RegisterPrefab(Plugin.haresBundle, "BOH_Hare_NativeRagdoll");
			ItemManager.PrefabManager.RegisterPrefab(Plugin.haresBundle, "BOH_Hare_WhiteRagdoll");
			ItemManager.PrefabManager.RegisterPrefab(Plugin.haresBundle, "BOH_Fx_Hare_Backstab");
			ItemManager.PrefabManager.RegisterPrefab(Plugin.haresBundle, "BOH_Fx_Hare_Crit");
			// Kept as Plugin.fxDeath, the first entry of the hare's death effects in HareSetup.
			Plugin.fxDeath = ItemManager.PrefabManager.RegisterPrefab(Plugin.haresBundle, "BOH_Fx_Hare_Death");
			ItemManager.PrefabManager.RegisterPrefab(Plugin.haresBundle, "BOH_Fx_Hare_Pet");
			ItemManager.PrefabManager.RegisterPrefab(Plugin.haresBundle, "BOH_Fx_Hare_Tamed");
			ItemManager.PrefabManager.RegisterPrefab(Plugin.haresBundle, "BOH_Fx_OdinTrap_Arm");
			ItemManager.PrefabManager.RegisterPrefab(Plugin.haresBundle, "BOH_Fx_OdinTrap_Trigger");

            ItemManager.PrefabManager.RegisterPrefab(Plugin.haresBundle, "BOH_Sfx_Build_Hammer_Default");
			ItemManager.PrefabManager.RegisterPrefab(Plugin.haresBundle, "BOH_Sfx_Build_Hammer_Metal");
			ItemManager.PrefabManager.RegisterPrefab(Plugin.haresBundle, "BOH_Sfx_Build_Hammer_Wood");
			ItemManager.PrefabManager.RegisterPrefab(Plugin.haresBundle, "BOH_Sfx_Hare_Alerted");
			// The birth and love sounds go into the Procreation effect lists in HareSetup; the
			// death vocal is the last death effect.
			Plugin.sfxBirth = ItemManager.PrefabManager.RegisterPrefab(Plugin.haresBundle, "BOH_Sfx_Hare_Birth");
			ItemManager.PrefabManager.RegisterPrefab(Plugin.haresBundle, "BOH_Sfx_Hare_Consume");
			Plugin.sfxDeath = ItemManager.PrefabManager.RegisterPrefab(Plugin.haresBundle, "BOH_Sfx_Hare_Death_Vocal");
			ItemManager.PrefabManager.RegisterPrefab(Plugin.haresBundle, "BOH_Sfx_Hare_Footstep_Run");
			ItemManager.PrefabManager.RegisterPrefab(Plugin.haresBundle, "BOH_Sfx_Hare_Hit");
			ItemManager.PrefabManager.RegisterPrefab(Plugin.haresBundle, "BOH_Sfx_Hare_Idle");
			Plugin.sfxLove = ItemManager.PrefabManager.RegisterPrefab(Plugin.haresBundle, "BOH_Sfx_Hare_Love");
			ItemManager.PrefabManager.RegisterPrefab(Plugin.haresBundle, "BOH_Sfx_Metal_Blocked");
			ItemManager.PrefabManager.RegisterPrefab(Plugin.haresBundle, "BOH_Sfx_Wood_Destroyed");

            // The birth and love visuals pair with the sounds above in the same two lists.
            Plugin.vfxBirth = ItemManager.PrefabManager.RegisterPrefab(Plugin.haresBundle, "BOH_Vfx_Hare_Birth");
			ItemManager.PrefabManager.RegisterPrefab(Plugin.haresBundle, "BOH_Vfx_Hare_Hit");
			ItemManager.PrefabManager.RegisterPrefab(Plugin.haresBundle, "BOH_Vfx_Hare_Hit_01");
			Plugin.vfxLove = ItemManager.PrefabManager.RegisterPrefab(Plugin.haresBundle, "BOH_Vfx_Hare_Love");
			ItemManager.PrefabManager.RegisterPrefab(Plugin.haresBundle, "BOH_Vfx_Hare_Soothed");
			ItemManager.PrefabManager.RegisterPrefab(Plugin.haresBundle, "BOH_Vfx_Hare_Water_Surface");
			ItemManager.PrefabManager.RegisterPrefab(Plugin.haresBundle, "BOH_Vfx_HitSparks");
			ItemManager.PrefabManager.RegisterPrefab(Plugin.haresBundle, "BOH_Vfx_Place_Furrbed");
			ItemManager.PrefabManager.RegisterPrefab(Plugin.haresBundle, "BOH_Vfx_Place_Wood_Pole");
			ItemManager.PrefabManager.RegisterPrefab(Plugin.haresBundle, "BOH_Vfx_Place_Wood_Wall");
			ItemManager.PrefabManager.RegisterPrefab(Plugin.haresBundle, "BOH_Vfx_SawDust");

			// Registers the kitten prefab; HareSetup links a kitten prefab and the grown hare
			// through Growup and Procreation.
			ItemManager.PrefabManager.RegisterPrefab(Plugin.haresBundle, "BOH_Hare_Kitten");
		}
	}
}
