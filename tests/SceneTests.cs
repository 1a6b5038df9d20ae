/*
 * Checks the scene's prefab table: the five custom hares with their stats, food and drops, the
 * extra prefabs each listed once, and the cooking station's hare meat conversion. It also pins the
 * replace flag of both AddClonedObject helpers. Finally it checks that the game's own Hare is a
 * tameable, breeding Humanoid whose setup can run again without adding components or stalling the
 * ZNetScene awake invoker.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using LorveTia.Functions;
using UnityEngine;
using Xunit;

namespace LorveTia.Tests
{
    [Collection("Host")]
    public class SceneTests
    {
        private static ZNetScene Scene => ZNetScene.instance;

        [Fact]
        public void SceneHoldsTheHaresItemsPiecesAndEffectsAndTheCookingStationCooksHareMeat()
        {
            GameObject brown = Scene.GetPrefab("BOH_Hare_Brown");
            Assert.Equal(42f, brown.GetComponent<Humanoid>().m_health);
            Assert.Equal(8f, brown.GetComponent<Humanoid>().m_runSpeed);
            Assert.Equal(10f, Scene.GetPrefab("BOH_Hare_Native").GetComponent<Humanoid>().m_health);

            foreach (string hare in new[] { "BOH_Hare_Brown", "BOH_Hare_DarkGrey", "BOH_Hare_Exotic", "BOH_Hare_Native", "BOH_Hare_White" })
            {
                GameObject prefab = Scene.GetPrefab(hare);
                // Only the first two consumable items are compared, so a hare may eat more after
                // Carrot and Turnip.
                Assert.Equal(new[] { "Carrot", "Turnip" }, prefab.GetComponent<MonsterAI>().m_consumeItems.Take(2).Select(i => i.name));
                // Drop order matters here: index 0 is the trophy at a 0.05 chance, index 1 is the
                // raw meat, and hides follow from index 2.
                CharacterDrop.Drop trophy = prefab.GetComponent<CharacterDrop>().m_drops[0];
                Assert.Equal(("TrophyHare", 0.05f), (trophy.m_prefab.name, trophy.m_chance));
                Assert.Equal("BOH_RawHare_Meat", prefab.GetComponent<CharacterDrop>().m_drops[1].m_prefab.name);
                Assert.NotNull(prefab.GetComponent<AlertedFixed>());
            }
            Assert.Equal(new[] { ("BOH_GreyHare_Hide", 0.35f), ("BOH_WhiteHare_Hide", 0.35f) },
                Scene.GetPrefab("BOH_Hare_Exotic").GetComponent<CharacterDrop>().m_drops.Skip(2).Select(d => (d.m_prefab.name, d.m_chance)));
            Assert.Equal("BOH_BrownHare_Hide", Scene.GetPrefab("BOH_Hare_Native").GetComponent<CharacterDrop>().m_drops[2].m_prefab.name);

            foreach (string name in new[] { "BOH_Hare_BrownKitten", "BOH_Hare_Kitten", "BOH_HuntersLapinCape", "BOH_HareStew", "BOH_FurrBed",
                         "BOH_Hare_Rug_Grey", "BOH_FennetiaTrap", "BOH_Hare_WhiteRagdoll", "boh_sfx_hare_birth", "boh_vfx_sawdust" })
            {
                // Checks both that the lookup returns a prefab with exactly that name and that the
                // list holds no second copy of it.
                Assert.Equal(name, Scene.GetPrefab(name).name);
                Assert.Single(Scene.m_prefabs, p => p.name == name);
            }

            // Single fails on zero or several conversions, so hare meat must be the station's only
            // conversion.
            CookingStation.ItemConversion conversion = Scene.GetPrefab("piece_cookingstation").GetComponent<CookingStation>().m_conversion.Single();
            Assert.Equal(("BOH_RawHare_Meat", "BOH_CookedHare_Meat", 25f), (conversion.m_from.name, conversion.m_to.name, conversion.m_cookTime));
        }

        [Fact]
        public void AddClonedObjectReplacesAPrefabOfTheSameNameOnlyWhenToldTo()
        {
            GameObject first = new GameObject("TestClone");
            GameObject second = new GameObject("TestClone");
            // Without a flag, the call replaces a prefab of the same name. Passing false keeps the
            // existing one, as the next assertion shows.
            Helper.AddClonedObject(Scene, first);
            Helper.AddClonedObject(Scene, second, false);
            Assert.Same(first, Scene.GetPrefab("TestClone"));
            Helper.AddClonedObject(Scene, second);
            Assert.Same(second, Scene.GetPrefab("TestClone"));
            Assert.Single(Scene.m_prefabs, p => p.name == "TestClone");

            ObjectDB objectDB = ObjectDB.instance;
            // The ObjectDB version follows the same rule for m_items.
            objectDB.AddClonedObject(first);
            objectDB.AddClonedObject(second, false);
            Assert.Same(first, objectDB.GetItemPrefab("TestClone"));
            objectDB.AddClonedObject(second);
            Assert.Same(second, objectDB.GetItemPrefab("TestClone"));
            Assert.Single(objectDB.m_items, p => p.name == "TestClone");
        }

        [Fact]
        public void TheGamesHareBecomesATameableBreedingHareOnce()
        {
            GameObject hare = Scene.GetPrefab("Hare");
            Assert.Null(hare.GetComponent<AnimalAI>());
            Assert.IsType<Humanoid>(hare.GetComponent<Character>());
            Assert.Equal("$enemy_hare", hare.GetComponent<Humanoid>().m_name);
            Assert.Equal("EyePos", hare.GetComponent<Humanoid>().m_eye.name);
            Assert.Contains(hare.GetComponent<Humanoid>().m_deathEffects.m_effectPrefabs, e => e.m_prefab.name == "Hare_ragdoll");
            MonsterAI ai = hare.GetComponent<MonsterAI>();
            Assert.Contains(ai.m_consumeItems, i => i.name == "Carrot");
            Assert.False(ai.m_attackPlayerObjects);
            Assert.NotNull(hare.GetComponent<Tameable>());
            Procreation procreation = hare.GetComponent<Procreation>();
            Assert.Equal("BOH_Hare_Kitten", procreation.m_offspring.name);
            Assert.Equal(new[] { "boh_sfx_hare_love", "boh_vfx_hare_love" }, procreation.m_loveEffects.m_effectPrefabs.Select(e => e.m_prefab.name));
            // The kitten grows into this same Hare prefab, which is also the prefab whose
            // Procreation names the kitten as offspring.
            Assert.Same(hare, Scene.GetPrefab("BOH_Hare_Kitten").GetComponent<Growup>().m_grownPrefab);

            // Counting every component in the hierarchy first lets the test show that running Init
            // again, both directly and through the awake invoker, adds nothing.
            int components = hare.GetComponentsInChildren<Component>().Length;
            HareSetup.Init();
            Plugin._onZNetSceneAwake += HareSetup.Init;
            // The invoker runs on a worker task with a 10 second limit, so a hang yields false
            // instead of blocking the run. The extra handler is removed before any assertion can
            // fail.
            bool ran = Task.Run(Helper.RunZNetSceneAwakeInvoker).Wait(TimeSpan.FromSeconds(10));
            Plugin._onZNetSceneAwake -= HareSetup.Init;
            Assert.True(ran, "a handler subscribed twice must not stall the invoker");
            Assert.Equal(components, hare.GetComponentsInChildren<Component>().Length);
            Assert.Same(procreation, hare.GetComponent<Procreation>());
        }
    }
}
