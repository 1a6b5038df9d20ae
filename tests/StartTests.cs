/*
 * Reads the config file the host wrote at start and checks its section headers, its description
 * lines and some default values. It then checks that Harmony lists the plugin's id as an owner of
 * patches on each of eleven game methods.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using HarmonyLib;
using Xunit;

namespace LorveTia.Tests
{
    [Collection("Host")]
    public class StartTests
    {
        [Fact]
        public void StartWritesEverySectionUnderItsNameAndAppliesThePatches()
        {
            string[] lines = File.ReadAllLines(Host.ConfigFile);
            // The expected headers are sorted, with the numbered sections first, so any extra,
            // missing or reordered section fails the comparison.
            string[] sections = lines.Where(l => l.StartsWith("[")).ToArray();
            Assert.Equal(new[]
            {
                "[1- ServerSync]", "[2- Hunters.Instinct]", "[Brown Hare]", "[Brown Hare Rug]", "[Cooked Hare Meat]",
                "[Dark Grey Hare]", "[Exotic Hare]", "[Fur Bed]", "[Grey Hare Rug]", "[Hare Stew]", "[Hunters Lapin Cape]",
                "[Hunters Lapin Hood]", "[Hunters Lapin Pants]", "[Hunters Lapin Tunic]", "[Native Hare]", "[Odin's Trap]",
                "[White Hare]", "[White Hare Rug]",
            }, sections);
            // Every description line must end in a sync tag closing with "with Server]".
            Assert.All(lines.Where(l => l.StartsWith("##")), l => Assert.EndsWith("with Server]", l));
            // A setting's description sits on the line just above it, so the test finds the Lock
            // Configuration line and compares the line before it.
            Assert.Equal("## If On, the configuration is locked and can be changed by server admins only. [Synced with Server]",
                lines[System.Array.IndexOf(lines, "Lock Configuration = On") - 1]);
            Assert.Contains("Bonus Drop Chance = 20", lines);
            Assert.Contains("Max Spawned = 2", lines);
            // This matches the trap's fourth requirement of 8 recoverable Wood that the ObjectDB
            // tests check.
            Assert.Contains("Required Material 4 = Wood:8:true", lines);

            MethodBase[] targets =
            {
                AccessTools.Method(typeof(Character), nameof(Character.CustomFixedUpdate)),
                AccessTools.Method(typeof(Humanoid), nameof(Humanoid.CustomFixedUpdate)),
                AccessTools.Method(typeof(Character), nameof(Character.RPC_Damage)),
                AccessTools.Method(typeof(Player), nameof(Player.UpdateEnvStatusEffects)),
                AccessTools.Method(typeof(SEMan), nameof(SEMan.Internal_AddStatusEffect)),
                AccessTools.Method(typeof(ZNetScene), nameof(ZNetScene.Awake)),
                AccessTools.Method(typeof(ObjectDB), nameof(ObjectDB.Awake)),
                AccessTools.Method(typeof(ObjectDB), nameof(ObjectDB.CopyOtherDB)),
                AccessTools.Method(typeof(CharacterDrop), nameof(CharacterDrop.GenerateDropList)),
                AccessTools.Method(typeof(Projectile), nameof(Projectile.OnHit)),
                AccessTools.Method(typeof(SpawnSystem), nameof(SpawnSystem.UpdateSpawnList)),
            };
            // GetPatchInfo reports which Harmony ids patched a method, and each target must
            // include this plugin's id.
            Assert.All(targets, target => Assert.Contains("seltetor.LorveTia", Harmony.GetPatchInfo(target).Owners));
        }
    }
}
