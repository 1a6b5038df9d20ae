/*
 * Checks the four-piece Hunters Lapin set. Wearing it gives the local player the Hunters Instinct
 * status effect. A bow, knife or spear hit, or a hit from a projectile of a hunting skill, on a
 * creature whose name token marks it as prey sets the static IsHunting flag. The next drop list
 * then comes out either plain or multiplied by the effect's bonus. Amounts are sampled over many
 * deaths, so both outcomes of the chance show up as distinct values. The set also keeps Cold from
 * being added.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LorveTia.Patches;
using UnityEngine;
using Xunit;

namespace LorveTia.Tests
{
    [Collection("Host")]
    public sealed class HuntersInstinctTests : WorldTest
    {
        /// <summary>
        /// IsHunting is static and outlives each test, so every test starts with it cleared.
        /// </summary>
        public HuntersInstinctTests() => CharacterPatch.CharRPCDamagePatch.IsHunting = false;

        private Player LocalPlayer(bool wearingSet)
        {
            GameObject gameObject = Creature<Player>("Player");
            Player player = gameObject.GetComponent<Player>();
            if (wearingSet) WearSet(player);
            // Each call makes a new Player and makes it the local one; Dispose sets m_localPlayer
            // back to null.
            return Player.m_localPlayer = player;
        }

        private static void WearSet(Player player)
        {
            foreach (string piece in new[] { "BOH_HuntersLapinHood", "BOH_HuntersLapinTunic", "BOH_HuntersLapinPants", "BOH_HuntersLapinCape" })
            {
                player.EquipItem(ObjectDB.instance.GetItemPrefab(piece).GetComponent<ItemDrop>().m_itemData);
            }
        }

        /// <summary>
        /// Only the name token and item type are set, and the hunting checks below tell weapons
        /// apart by these two alone.
        /// </summary>
        private static ItemDrop.ItemData Weapon(string name, ItemDrop.ItemData.ItemType type = ItemDrop.ItemData.ItemType.OneHandedWeapon) =>
            new ItemDrop.ItemData { m_shared = { m_name = name, m_itemType = type } };

        /// <summary>A level 3 creature with one drop of 2 that scales with level: 8 plain.</summary>
        private Character Prey(string name, bool onePerPlayer = false)
        {
            GameObject gameObject = Creature<Character>(name);
            // The Collider is what the projectile test's OnHit is given as the thing struck.
            gameObject.AddComponent<Collider>();
            gameObject.AddComponent<CharacterDrop>().m_drops.Add(new CharacterDrop.Drop
            {
                m_prefab = ObjectDB.instance.GetItemPrefab("BOH_RawHare_Meat"), m_amountMin = 2, m_amountMax = 3, m_onePerPlayer = onePerPlayer,
            });
            Character character = gameObject.GetComponent<Character>();
            character.m_level = 3;
            return character;
        }

        /// <summary>The distinct amounts over many deaths, each after the given hunt.</summary>
        private static int[] Kill(Character prey, Action hunt = null) => Enumerable.Range(0, 300)
            .Select(_ => { hunt?.Invoke(); return prey.GetComponent<CharacterDrop>().GenerateDropList().Single().Value; }).Distinct().OrderBy(a => a).ToArray();

        /// <summary>
        /// Sets the flag directly, as if a hunting hit had just landed, so a test can ask for the
        /// bonus without landing one.
        /// </summary>
        private static void Hunted() => CharacterPatch.CharRPCDamagePatch.IsHunting = true;

        /// <summary>
        /// Looks the effect up by the stable hash of its name and truncates GetBonus to an int, so
        /// 8 * Multiplier is the bonused amount the tests expect.
        /// </summary>
        private static int Multiplier(Player player) =>
            (int)((Functions.SE_HuntersInstinct)player.GetSEMan().GetStatusEffect("Hunters Instinct".GetStableHashCode())).GetBonus();

        [Fact]
        public void HuntingPreyInTheSetGivesTheBonusMultiplierAtTheConfiguredChance()
        {
            Player player = LocalPlayer(wearingSet: true);
            Assert.IsType<Functions.SE_HuntersInstinct>(player.GetSEMan().GetStatusEffect("Hunters Instinct".GetStableHashCode()));
            player.EquipItem(Weapon("$item_bow", ItemDrop.ItemData.ItemType.Bow));
            Character deer = Prey("$enemy_deer");
            Action hit = () => deer.Damage(new HitData { m_attacker = player, m_damage = 1f });
            // The first hit sets IsHunting. Kill then repeats the hit before each of its 300
            // deaths, so every death is a hunted one, and at the configured chance some give 8
            // times the multiplier instead of 8.
            hit();

            Assert.True(CharacterPatch.CharRPCDamagePatch.IsHunting);
            Assert.Equal(new[] { 8, 8 * Multiplier(player) }, Kill(deer, hit));
            // A hunt counts for one death only: prey that dies later of anything else keeps the game's list.
            Assert.Equal(new[] { 8 }, Kill(Prey("$enemy_boar")));
        }

        [Fact]
        public void AProjectileFromAHuntingSkillCountsAsHunting()
        {
            Player player = LocalPlayer(wearingSet: true);
            Character boar = Prey("$enemy_boar");
            Projectile projectile = new GameObject("arrow").AddComponent<Projectile>();
            projectile.m_owner = player;
            // OnHit is given the boar's collider. With Clubs the flag stays clear, and only after
            // the same projectile is switched to Spears does a hit count.
            Action hit = () => projectile.OnHit(boar.GetComponent<Collider>(), default, false, default);
            projectile.m_skill = Skills.SkillType.Clubs;
            hit();
            Assert.False(CharacterPatch.CharRPCDamagePatch.IsHunting);

            projectile.m_skill = Skills.SkillType.Spears;
            hit();
            Assert.True(CharacterPatch.CharRPCDamagePatch.IsHunting);
            Assert.Equal(new[] { 8, 8 * Multiplier(player) }, Kill(boar, hit));
        }

        [Theory]
        [InlineData("$item_crossbow_arbalest", true)]
        [InlineData("$item_knife_flint", true)]
        [InlineData("$item_spear_bronze", true)]
        [InlineData("$item_sword_iron", false)]
        public void OnlyABowKnifeOrSpearHitOnPreyCountsAsHunting(string weapon, bool hunting)
        {
            Player player = LocalPlayer(wearingSet: true);
            player.EquipItem(Weapon(weapon));
            // Every weapon here keeps the default one-handed type, so the crossbow, flint knife
            // and bronze spear are told apart from the iron sword by their name token alone.
            Prey("$enemy_hare").Damage(new HitData { m_attacker = player });
            Assert.Equal(hunting, CharacterPatch.CharRPCDamagePatch.IsHunting);
        }

        [Theory]
        [InlineData("$enemy_deer", true)]
        [InlineData("$enemy_boar_piggy", true)]
        [InlineData("$enemy_neck", true)]
        [InlineData("$boh_hare_white", true)]
        [InlineData("$enemy_chicken", true)]
        [InlineData("$enemy_greydwarf", false)]
        public void PreyIsMatchedByItsNameToken(string name, bool prey)
        {
            // Only the creature's m_name differs between cases; greydwarf is the one token not
            // taken as prey.
            Assert.Equal(prey, CharacterPatch.IsPrey(Prey(name)));
        }

        [Fact]
        public void WithoutTheSetOrOnOtherCreaturesTheGamesDropListStays()
        {
            Player player = LocalPlayer(wearingSet: false);
            player.EquipItem(Weapon("$item_knife_flint"));
            Character chicken = Prey("$enemy_chicken");
            chicken.Damage(new HitData { m_attacker = player });
            // Without the set, even a knife hit on prey leaves the flag clear, and forcing the
            // flag with Hunted before each death still gives only 8.
            Assert.False(CharacterPatch.CharRPCDamagePatch.IsHunting);
            Assert.Equal(new[] { 8 }, Kill(chicken, Hunted));

            LocalPlayer(wearingSet: true);
            // With the set on, a creature that is not prey keeps the plain 8 even when every death
            // is marked as hunted.
            Assert.Equal(new[] { 8 }, Kill(Prey("$enemy_greydwarf"), Hunted));
        }

        [Fact]
        public void OnePerPlayerDropsGiveThePlayerCount()
        {
            // Two players are made and the one wearing the set is put back as the local player, so
            // the one-per-player drop gives 2, the number of players, or 2 times the multiplier.
            new GameObject("_ZNet").AddComponent<ZNet>();
            Player player = LocalPlayer(wearingSet: true);
            LocalPlayer(wearingSet: false);
            Player.m_localPlayer = player;
            Assert.Equal(new[] { 2, 2 * Multiplier(player) }, Kill(Prey("$enemy_deer", onePerPlayer: true), Hunted));
        }

        [Fact]
        public void TheSetEffectKeepsColdAway()
        {
            // EnvMan here reports cold, so UpdateEnvStatusEffects adds Cold to the player without
            // the set. Once the set is worn, both the environment update and a direct
            // AddStatusEffect leave Cold off.
            new GameObject("_EnvMan").AddComponent<EnvMan>().m_isCold = true;
            Player player = LocalPlayer(wearingSet: false);
            player.UpdateEnvStatusEffects(1f);
            Assert.True(player.GetSEMan().HaveStatusEffect("Cold"));

            WearSet(player);
            player.UpdateEnvStatusEffects(1f);
            Assert.False(player.GetSEMan().HaveStatusEffect("Cold"));
            player.GetSEMan().AddStatusEffect("Cold".GetStableHashCode());
            Assert.False(player.GetSEMan().HaveStatusEffect("Cold"));
        }
    }
}
