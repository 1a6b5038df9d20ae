/*
 * Turns Plugin.harePrefab into a tameable, breeding creature. It swaps its AnimalAI and Character
 * for MonsterAI, Tameable, Procreation and Humanoid copied from Plugin.sourcePrefab through
 * Helper.ApplyCopyOf. It then sets by hand the eye transform, the "$enemy_hare" name that also
 * makes CharacterPatch.IsPrey count hares as prey, the death effects, and the birth and love
 * effects. Six of the effect prefabs come from Plugin fields that RegisterPrefabs.Init assigns, so
 * that must run first.
 */
using LorveTia.OH.Managers;
using UnityEngine;

namespace LorveTia.OH.Utils
{
	internal class HareSetup
	{
		public static void Init()
		{
			// If it has Tameable, it's already setup
			if (Plugin.harePrefab.GetComponent<Tameable>())
			{
				// Tameable is only added below, so this guard makes repeat calls do nothing.
				return;
			}

			// Remove existing AnimalAI
			Helper.RemoveComponent(Plugin.harePrefab, typeof(AnimalAI));
			// Remove Character
			Helper.RemoveComponent(Plugin.harePrefab, typeof(Character));

			// Setup needed components based on their hen / chicken counterpart
			MonsterAI monsterAI = Helper.ApplyCopyOf<MonsterAI>(Plugin.harePrefab, Plugin.sourcePrefab);
			// These two MonsterAI values are set after the copy, replacing the source's: no
			// attacks on player objects, and Plugin.foodItem added to the items it consumes.
			monsterAI.m_attackPlayerObjects = false;
			monsterAI.m_consumeItems.Add(Plugin.foodItem);

			Tameable tameable = Helper.ApplyCopyOf<Tameable>(Plugin.harePrefab, Plugin.sourcePrefab);
			Procreation procreation = Helper.ApplyCopyOf<Procreation>(Plugin.harePrefab, Plugin.sourcePrefab);

            // It's a humanoid!
            Humanoid hare = Helper.ApplyCopyOf<Humanoid>(Plugin.harePrefab, Plugin.sourcePrefab);

			// Add localized name of Hare Creature, to Hare to set guard ball name correctly
			hare.m_eye = hare.transform.Find("EyePos");
			((Character)hare).m_name = "$enemy_hare";

			// Create birth, love and death effect lists and set them
			EffectList hareBirthEffects = new EffectList();
			// Every effect list is built fresh, with all entries enabled and given the same
			// m_variant.
			hareBirthEffects.m_effectPrefabs = new EffectList.EffectData[2];
			hareBirthEffects.m_effectPrefabs[0] = new EffectList.EffectData()
			{
				m_prefab = Plugin.sfxBirth,
				m_enabled = true,
				m_variant = -1
			};

			hareBirthEffects.m_effectPrefabs[1] = new EffectList.EffectData()
			{
				m_prefab = Plugin.vfxBirth,
				m_enabled = true,
				m_variant = -1
			};

			EffectList hareLovedEffects = new EffectList();
			hareLovedEffects.m_effectPrefabs = new EffectList.EffectData[2];
			hareLovedEffects.m_effectPrefabs[0] = new EffectList.EffectData()
			{
				m_prefab = Plugin.sfxLove,
				m_enabled = true,
				m_variant = -1
			};

			hareLovedEffects.m_effectPrefabs[1] = new EffectList.EffectData()
			{
				m_prefab = Plugin.vfxLove,
				m_enabled = true,
				m_variant = -1
			};

			EffectList hareDeathEffects = new EffectList();
			// Death plays three prefabs: the death fx, the ragdoll and the death sound.
			hareDeathEffects.m_effectPrefabs = new EffectList.EffectData[3];
			hareDeathEffects.m_effectPrefabs[0] = new EffectList.EffectData()
			{
				m_prefab = Plugin.fxDeath,
				m_enabled = true,
				m_variant = -1
			};

			hareDeathEffects.m_effectPrefabs[1] = new EffectList.EffectData()
			{
				m_prefab = Plugin.hareRagdoll,
				m_enabled = true,
				m_variant = -1
			};

			hareDeathEffects.m_effectPrefabs[2] = new EffectList.EffectData()
			{
				m_prefab = Plugin.sfxDeath,
				m_enabled = true,
				m_variant = -1
			};

			hare.m_deathEffects = hareDeathEffects;

			procreation.m_birthEffects = hareBirthEffects;
			procreation.m_loveEffects = hareLovedEffects;

			// Link between Kitten and Grown Hare
			Plugin.kittenPrefab.GetComponent<Growup>().m_grownPrefab = Plugin.harePrefab;
			// With these two links, Procreation spawns kittens and Growup turns a kitten into a
			// full hare. Kittens keep their Growup component, so the FixedUpdate postfixes skip
			// them until they grow.
			Plugin.harePrefab.GetComponent<Procreation>().m_offspring = Plugin.kittenPrefab;
		}
	}
}
