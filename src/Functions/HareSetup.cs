/*
 * Turns Plugin._harePrefab into a tameable, breeding creature. It removes the prefab's animal
 * components and puts MonsterAI, Tameable, Procreation and Humanoid on it through
 * Helper.ApplyCopyOf from PrefabSetup._darkGreyHare, then sets its effects and links it with
 * PrefabSetup._hareKitten. The prefab is edited in place, so later instances of it carry these
 * changes. The Plugin and PrefabSetup prefabs and effects it reads must already be set when it
 * runs.
 */
using UnityEngine;

namespace LorveTia.Functions
{
    public static class HareSetup
    {
        public static void Init()
        {
            if (Plugin._harePrefab.GetComponent<Tameable>())
            {
                return;
            }

            // AnimalAI and Character come off first, so MonsterAI and Humanoid, added below,
            // replace them instead of sitting beside them.
            Helper.RemoveComponent(Plugin._harePrefab, typeof(AnimalAI));
            Helper.RemoveComponent(Plugin._harePrefab, typeof(Character));

            MonsterAI monsterAI = Helper.ApplyCopyOf<MonsterAI>(Plugin._harePrefab, PrefabSetup._darkGreyHare, false);
            monsterAI.m_attackPlayerObjects = false;
            monsterAI.m_consumeItems.Add(Plugin._foodItem);

            Helper.ApplyCopyOf(Plugin._harePrefab, PrefabSetup._darkGreyHare, typeof(Tameable), false);

            Procreation procreation = Helper.ApplyCopyOf<Procreation>(Plugin._harePrefab, PrefabSetup._darkGreyHare, false);

            Humanoid humanoid = Helper.ApplyCopyOf<Humanoid>(Plugin._harePrefab, PrefabSetup._darkGreyHare, false);
            // m_eye is looked up by the child name EyePos under the prefab's transform;
            // Transform.Find returns null when no child has that name.
            humanoid.m_eye = humanoid.transform.Find("EyePos");
            humanoid.m_name = "$enemy_hare";

            // Each effect list here is replaced whole rather than appended to, so whatever entries
            // the component held before are dropped; every entry is enabled with m_variant set to
            // -1.
            humanoid.m_deathEffects.m_effectPrefabs = new EffectList.EffectData[]
            {
                new EffectList.EffectData
                {
                    m_prefab = PrefabSetup._fxDeath,
                    m_enabled = true,
                    m_variant = -1
                },
                new EffectList.EffectData
                {
                    m_prefab = Plugin._hareRagdoll,
                    m_enabled = true,
                    m_variant = -1
                },
                new EffectList.EffectData
                {
                    m_prefab = PrefabSetup._sfxDeath,
                    m_enabled = true,
                    m_variant = -1
                }
            };

            procreation.m_birthEffects.m_effectPrefabs = new EffectList.EffectData[]
            {
                new EffectList.EffectData
                {
                    m_prefab = PrefabSetup._sfxBirth,
                    m_enabled = true,
                    m_variant = -1
                },
                new EffectList.EffectData
                {
                    m_prefab = PrefabSetup._vfxBirth,
                    m_enabled = true,
                    m_variant = -1
                }
            };
            
            procreation.m_loveEffects.m_effectPrefabs = new EffectList.EffectData[]
            {
                new EffectList.EffectData
                {
                    m_prefab = PrefabSetup._sfxLove,
                    m_enabled = true,
                    m_variant = -1
                },
                new EffectList.EffectData
                {
                    m_prefab = PrefabSetup._vfxLove,
                    m_enabled = true,
                    m_variant = -1
                }
            };

            // These two assignments form a loop: the kitten grows up into this prefab, and this
            // prefab's Procreation spawns the kitten as offspring.
            PrefabSetup._hareKitten.GetComponent<Growup>().m_grownPrefab = Plugin._harePrefab;
            Plugin._harePrefab.GetComponent<Procreation>().m_offspring = PrefabSetup._hareKitten;
        }
    }
}
