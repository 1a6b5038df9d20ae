/*
 * Checks, by sending one FixedUpdate message to a creature's object and then reading the result,
 * which tamed creatures end up commandable and when the brown hare prefab's monster AI turns
 * alerted. Creatures come from WorldTest, so each one is destroyed after its test, and the Host
 * collection loads the plugin and the game scene once before any of these run.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace LorveTia.Tests
{
    [Collection("Host")]
    public sealed class CreatureTests : WorldTest
    {
        /// <summary>
        /// SetTamed runs before the Tameable is added, so anything the Tameable reads on its first
        /// step already sees the tamed state.
        /// </summary>
        private Tameable Tamed<T>(string name, bool tamed = true) where T : Character
        {
            GameObject gameObject = Creature<T>(name);
            gameObject.GetComponent<Character>().SetTamed(tamed);
            return gameObject.AddComponent<Tameable>();
        }

        /// <summary>
        /// The message reaches every component on the object, so whichever component handles
        /// FixedUpdate runs before m_commandable is read.
        /// </summary>
        private static bool CommandableAfterAStep(Tameable tameable)
        {
            tameable.gameObject.SendMessage("FixedUpdate");
            return tameable.m_commandable;
        }

        [Fact]
        public void TamedGrownCreaturesBecomeCommandable()
        {
            Assert.True(CommandableAfterAStep(Tamed<Character>("$enemy_wolf")));
            Assert.True(CommandableAfterAStep(Tamed<Humanoid>("$boh_hare_brown")));
        }

        [Fact]
        public void WildYoungBossAndPlayerAreLeftAsTheyAre()
        {
            Assert.False(CommandableAfterAStep(Tamed<Humanoid>("$enemy_wild", tamed: false)));
            Tameable young = Tamed<Humanoid>("$boh_hare_kitten");
            // Adding Growup is what makes this hare young for the test; the boss flag and the
            // local Player are the other cases that must stay uncommandable.
            young.gameObject.AddComponent<Growup>();
            Assert.False(CommandableAfterAStep(young));
            Tameable boss = Tamed<Character>("$enemy_eikthyr");
            boss.GetComponent<Character>().m_boss = true;
            Assert.False(CommandableAfterAStep(boss));
            Tameable player = Tamed<Player>("Player");
            Player.m_localPlayer = player.GetComponent<Player>();
            Assert.False(CommandableAfterAStep(player));
        }

        [Fact]
        public void AHareThatSensesAnEnemyIsAlertedOnThePhysicsStep()
        {
            // This is the shared prefab itself, not a copy, so the alerted flag is cleared before
            // every step. Its position is never set, so the players sit 500 and 10 units from it,
            // and the far one stays until Dispose, so the last step has both.
            GameObject hare = ZNetScene.instance.GetPrefab("BOH_Hare_Brown");
            MonsterAI ai = hare.GetComponent<MonsterAI>();
            bool AlertedAfterAStep()
            {
                ai.SetAlerted(false);
                hare.SendMessage("FixedUpdate");
                return ai.IsAlerted();
            }

            Assert.False(AlertedAfterAStep());
            Creature<Player>("far", new Vector3(500f, 0f, 0f));
            Assert.False(AlertedAfterAStep());
            Creature<Player>("near", new Vector3(10f, 0f, 0f));
            Assert.True(AlertedAfterAStep());
        }
    }
}
