/*
 * Configures the hare creature prefabs held in PrefabSetup and hands them, with the kittens,
 * armour, items and build pieces, to Helper.AddClonedObject for the current ZNetScene. Init
 * returns early unless ZNetSceneAwake reports the scene ready. Otherwise, for each adult hare it
 * runs a setup method that overwrites health, run speed, food list and drop table from config and
 * hard-coded values, adds the adult, then adds its kitten. The setup methods change the shared
 * PrefabSetup objects in place and look up vanilla prefabs by name, so those prefabs must already
 * be in the scene.
 */
using System.Collections.Generic;
using UnityEngine;
using static LorveTia.Functions.Helper;

namespace LorveTia.Functions
{
    public static class RegisterPrefabsToZNetScene
    {
        /// <summary>
        /// Read from ZNetScene.instance on every access instead of being stored, so each lookup
        /// sees whatever instance exists at that moment.
        /// </summary>
        private static ZNetScene _zNetScene => ZNetScene.instance;
        public static void Init()
        {
            // Without this guard the GetPrefab lookups in the hare methods would run against a
            // scene that is not ready; the method just returns, and nothing retries later.
            if (!ZNetSceneAwake()) return;

            // Each adult is set up and added before its kitten. Meat and hides are added further
            // down, but the drop tables point at the PrefabSetup objects directly rather than
            // looking them up in the scene, so that later order does not affect them.
            BrownHare(); AddClonedObject(_zNetScene, PrefabSetup._brownHareKitten, true);
            DarkGreyHare(); AddClonedObject(_zNetScene, PrefabSetup._darkGreyHareKitten, true);
            ExoticHare(); AddClonedObject(_zNetScene, PrefabSetup._exoticHareKitten, true);
            // The four armour prefabs are passed on unchanged; their recipes are built in
            // RegisterRecipesToObjectDB.
            AddClonedObject(_zNetScene, PrefabSetup._huntersLapinHood, true);
            AddClonedObject(_zNetScene, PrefabSetup._huntersLapinTunic, true);
            AddClonedObject(_zNetScene, PrefabSetup._huntersLapinPants, true);
            AddClonedObject(_zNetScene, PrefabSetup._huntersLapinCape, true);
            NativeHare(); AddClonedObject(_zNetScene, PrefabSetup._nativeHareKitten, true);
            WhiteHare(); AddClonedObject(_zNetScene, PrefabSetup._whiteHareKitten, true);
            // The remaining items and pieces, including the generic kitten, get no adjustment
            // here; the bed, rugs and trap receive their build costs in RegisterRecipesToObjectDB.
            AddClonedObject(_zNetScene, PrefabSetup._brownHareHide, true);
            AddClonedObject(_zNetScene, PrefabSetup._cookedHareMeat, true);
            AddClonedObject(_zNetScene, PrefabSetup._furrBed, true);
            AddClonedObject(_zNetScene, PrefabSetup._greyHareHide, true);
            AddClonedObject(_zNetScene, PrefabSetup._hareKitten, true);
            AddClonedObject(_zNetScene, PrefabSetup._brownHareRug, true);
            AddClonedObject(_zNetScene, PrefabSetup._greyHareRug, true);
            AddClonedObject(_zNetScene, PrefabSetup._whiteHareRug, true);
            AddClonedObject(_zNetScene, PrefabSetup._hareStew, true);
            AddClonedObject(_zNetScene, PrefabSetup._fennetiaTrap, true);
            AddClonedObject(_zNetScene, PrefabSetup._rawHareMeat, true);
            AddClonedObject(_zNetScene, PrefabSetup._whiteHareHide, true);
        }

        /// <summary>
        /// Every hare method below follows the same steps: copy Humanoid stats from config, replace
        /// the consume list, replace the whole drop table, attach AlertedFixed, then add the
        /// prefab.
        /// </summary>
        private static void BrownHare()
        {
            Humanoid h = PrefabSetup._brownHare.GetComponent<Humanoid>();
            // The config values are copied once; a later config change does not reach the prefab
            // unless this method runs again.
            h.m_health = CreatureConfigSetup._brownHareHP.Value;
            h.m_runSpeed = CreatureConfigSetup._brownHareRunSpeed.Value;
            // A new list replaces any foods the prefab already had. GetComponent is called
            // directly on each GetPrefab result, so Carrot and Turnip must already be in the
            // scene.
            PrefabSetup._brownHare.GetComponent<MonsterAI>().m_consumeItems = new List<ItemDrop>
            { _zNetScene.GetPrefab("Carrot").GetComponent<ItemDrop>(), _zNetScene.GetPrefab("Turnip").GetComponent<ItemDrop>() };
            // The drop table is replaced outright. The trophy chance 0.5f / 10 is 0.05, a 5% roll
            // with level scaling off. Meat drops one at chance 1f, and hide drops 1 to 2 at chance
            // 1f, both with m_levelMultiplier on.
            PrefabSetup._brownHare.GetComponent<CharacterDrop>().m_drops = new List<CharacterDrop.Drop>()
            { new CharacterDrop.Drop() { m_prefab = _zNetScene.GetPrefab("TrophyHare"), m_amountMin = 1, m_amountMax = 1,
                    m_chance = 0.5f / 10, m_onePerPlayer = false, m_levelMultiplier = false, m_dontScale = false },
                new CharacterDrop.Drop() { m_prefab = PrefabSetup._rawHareMeat, m_amountMin = 1, m_amountMax = 1,
                    m_chance = 1f, m_onePerPlayer = false, m_levelMultiplier = true, m_dontScale = false },
                new CharacterDrop.Drop() { m_prefab = PrefabSetup._brownHareHide, m_amountMin = 1, m_amountMax = 2,
                    m_chance = 1f, m_onePerPlayer = false, m_levelMultiplier = true, m_dontScale = false }
            };
            // AddComponent attaches a new component on each call, so running this method twice
            // leaves two AlertedFixed components on the prefab.
            PrefabSetup._brownHare.AddComponent<AlertedFixed>();
            AddClonedObject(_zNetScene, PrefabSetup._brownHare, true);
        }

        /// <summary>
        /// Same steps as BrownHare, except that the guaranteed hide is the grey hide.
        /// </summary>
        private static void DarkGreyHare()
        {
            Humanoid h = PrefabSetup._darkGreyHare.GetComponent<Humanoid>();
            h.m_health = CreatureConfigSetup._darkGreyHareHP.Value;
            h.m_runSpeed = CreatureConfigSetup._darkGreyHareRunSpeed.Value;
            PrefabSetup._darkGreyHare.GetComponent<MonsterAI>().m_consumeItems = new List<ItemDrop>
            { _zNetScene.GetPrefab("Carrot").GetComponent<ItemDrop>(), _zNetScene.GetPrefab("Turnip").GetComponent<ItemDrop>() };
            PrefabSetup._darkGreyHare.GetComponent<CharacterDrop>().m_drops = new List<CharacterDrop.Drop>()
            { new CharacterDrop.Drop() { m_prefab = _zNetScene.GetPrefab("TrophyHare"), m_amountMin = 1, m_amountMax = 1,
                    m_chance = 0.5f / 10, m_onePerPlayer = false, m_levelMultiplier = false, m_dontScale = false },
                new CharacterDrop.Drop() { m_prefab = PrefabSetup._rawHareMeat, m_amountMin = 1, m_amountMax = 1,
                    m_chance = 1f, m_onePerPlayer = false, m_levelMultiplier = true, m_dontScale = false },
                new CharacterDrop.Drop() { m_prefab = PrefabSetup._greyHareHide, m_amountMin = 1, m_amountMax = 2,
                    m_chance = 1f, m_onePerPlayer = false, m_levelMultiplier = true, m_dontScale = false }
            };
            PrefabSetup._darkGreyHare.AddComponent<AlertedFixed>();
            AddClonedObject(_zNetScene, PrefabSetup._darkGreyHare, true);
        }

        /// <summary>
        /// Unlike the other hares, this one has two hide entries, grey and white, each with its own
        /// 0.35 chance instead of 1f.
        /// </summary>
        private static void ExoticHare()
        {
            Humanoid h = PrefabSetup._exoticHare.GetComponent<Humanoid>();
            h.m_health = CreatureConfigSetup._exoticHareHP.Value;
            h.m_runSpeed = CreatureConfigSetup._exoticHareRunSpeed.Value;
            PrefabSetup._exoticHare.GetComponent<MonsterAI>().m_consumeItems = new List<ItemDrop>
            { _zNetScene.GetPrefab("Carrot").GetComponent<ItemDrop>(), _zNetScene.GetPrefab("Turnip").GetComponent<ItemDrop>() };
            PrefabSetup._exoticHare.GetComponent<CharacterDrop>().m_drops = new List<CharacterDrop.Drop>()
            { new CharacterDrop.Drop() { m_prefab = _zNetScene.GetPrefab("TrophyHare"), m_amountMin = 1, m_amountMax = 1,
                    m_chance = 0.5f / 10, m_onePerPlayer = false, m_levelMultiplier = false, m_dontScale = false },
                new CharacterDrop.Drop() { m_prefab = PrefabSetup._rawHareMeat, m_amountMin = 1, m_amountMax = 1,
                    m_chance = 1f, m_onePerPlayer = false, m_levelMultiplier = true, m_dontScale = false },
                new CharacterDrop.Drop() { m_prefab = PrefabSetup._greyHareHide, m_amountMin = 1, m_amountMax = 2,
                    m_chance = 0.35f, m_onePerPlayer = false, m_levelMultiplier = true, m_dontScale = false },
                new CharacterDrop.Drop() { m_prefab = PrefabSetup._whiteHareHide, m_amountMin = 1, m_amountMax = 2,
                    m_chance = 0.35f, m_onePerPlayer = false, m_levelMultiplier = true, m_dontScale = false }
            };
            PrefabSetup._exoticHare.AddComponent<AlertedFixed>();
            AddClonedObject(_zNetScene, PrefabSetup._exoticHare, true);
        }

        /// <summary>
        /// The drops match BrownHare, with the brown hide at 1f; only the prefab and its config
        /// entries differ.
        /// </summary>
        private static void NativeHare()
        {
            Humanoid h = PrefabSetup._nativeHare.GetComponent<Humanoid>();
            h.m_health = CreatureConfigSetup._nativeHareHP.Value;
            h.m_runSpeed = CreatureConfigSetup._nativeHareRunSpeed.Value;
            PrefabSetup._nativeHare.GetComponent<MonsterAI>().m_consumeItems = new List<ItemDrop>
            { _zNetScene.GetPrefab("Carrot").GetComponent<ItemDrop>(), _zNetScene.GetPrefab("Turnip").GetComponent<ItemDrop>() };
            PrefabSetup._nativeHare.GetComponent<CharacterDrop>().m_drops = new List<CharacterDrop.Drop>()
            { new CharacterDrop.Drop() { m_prefab = _zNetScene.GetPrefab("TrophyHare"), m_amountMin = 1, m_amountMax = 1,
                    m_chance = 0.5f / 10, m_onePerPlayer = false, m_levelMultiplier = false, m_dontScale = false },
                new CharacterDrop.Drop() { m_prefab = PrefabSetup._rawHareMeat, m_amountMin = 1, m_amountMax = 1,
                    m_chance = 1f, m_onePerPlayer = false, m_levelMultiplier = true, m_dontScale = false },
                new CharacterDrop.Drop() { m_prefab = PrefabSetup._brownHareHide, m_amountMin = 1, m_amountMax = 2,
                    m_chance = 1f, m_onePerPlayer = false, m_levelMultiplier = true, m_dontScale = false }
            };
            PrefabSetup._nativeHare.AddComponent<AlertedFixed>();
            AddClonedObject(_zNetScene, PrefabSetup._nativeHare, true);
        }

        /// <summary>
        /// Same steps, with the white hide as the guaranteed hide drop.
        /// </summary>
        private static void WhiteHare()
        {
            Humanoid h = PrefabSetup._whiteHare.GetComponent<Humanoid>();
            h.m_health = CreatureConfigSetup._whiteHareHP.Value;
            h.m_runSpeed = CreatureConfigSetup._whiteHareRunSpeed.Value;
            PrefabSetup._whiteHare.GetComponent<MonsterAI>().m_consumeItems = new List<ItemDrop>
            { _zNetScene.GetPrefab("Carrot").GetComponent<ItemDrop>(), _zNetScene.GetPrefab("Turnip").GetComponent<ItemDrop>() };
            PrefabSetup._whiteHare.GetComponent<CharacterDrop>().m_drops = new List<CharacterDrop.Drop>()
            { new CharacterDrop.Drop() { m_prefab = _zNetScene.GetPrefab("TrophyHare"), m_amountMin = 1, m_amountMax = 1,
                    m_chance = 0.5f / 10, m_onePerPlayer = false, m_levelMultiplier = false, m_dontScale = false },
                new CharacterDrop.Drop() { m_prefab = PrefabSetup._rawHareMeat, m_amountMin = 1, m_amountMax = 1,
                    m_chance = 1f, m_onePerPlayer = false, m_levelMultiplier = true, m_dontScale = false },
                new CharacterDrop.Drop() { m_prefab = PrefabSetup._whiteHareHide, m_amountMin = 1, m_amountMax = 2,
                    m_chance = 1f, m_onePerPlayer = false, m_levelMultiplier = true, m_dontScale = false }
            };
            PrefabSetup._whiteHare.AddComponent<AlertedFixed>();
            AddClonedObject(_zNetScene, PrefabSetup._whiteHare, true);
        }
    }
}
