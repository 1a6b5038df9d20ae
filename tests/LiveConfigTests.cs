/*
 * Checks that edits to the config file reach live game data while the host runs. Rewriting the
 * Hare Stew food and the Hunters Instinct settings must update the stew and the set effect. Moving
 * the file away and back must log no loading error.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using LorveTia.Functions;
using Xunit;

namespace LorveTia.Tests
{
    [Collection("Host")]
    public class LiveConfigTests
    {
        /// <summary>
        /// Polls the condition every 50 ms for up to 10 seconds, then checks it once more, so a
        /// change that lands during the last sleep still counts.
        /// </summary>
        private static bool Eventually(Func<bool> condition)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition() && watch.Elapsed < TimeSpan.FromSeconds(10)) Thread.Sleep(50);
            return condition();
        }

        [Fact]
        public void AnEditedConfigFileReachesTheFoodAndTheSetEffect()
        {
            ItemDrop.ItemData.SharedData stew = ObjectDB.instance.GetItemPrefab("BOH_HareStew").GetComponent<ItemDrop>().m_itemData.m_shared;
            Functions.SE_HuntersInstinct effect = (Functions.SE_HuntersInstinct)ObjectDB.instance.GetStatusEffect("Hunters Instinct".GetStableHashCode());
            // Forcing a full collection and running finalizers before the edits means the updates
            // must still arrive after garbage collection has run.
            GC.Collect();
            GC.WaitForPendingFinalizers();

            Host.WriteSetting("Hare Stew", "Food", "50");
            Assert.True(Eventually(() => stew.m_food == 50f));
            Host.WriteSetting("2- Hunters.Instinct", "Bonus Drop Multiplier", "5");
            Host.WriteSetting("2- Hunters.Instinct", "Bonus Drop Chance", "90");
            // After a chance of 90 is written, the chance is expected to read 50, while the
            // multiplier of 5 reads back as written.
            Assert.True(Eventually(() => effect.GetChance() == 50f && effect.GetBonus() == 5f));
            Assert.Contains("50%</color> chance to obtain <color=orange>5x</color>", effect.m_tooltip);
        }

        [Fact]
        public void AChangeWhileTheFileIsAbsentIsIgnored()
        {
            // Lets the events of earlier writes to the file settle first.
            Thread.Sleep(1000);
            TextWriter console = Console.Out;
            StringWriter log = new StringWriter();
            Console.SetOut(log);
            try
            {
                File.Move(Host.ConfigFile, Host.ConfigFile + ".away");
                Thread.Sleep(1500);
                File.Move(Host.ConfigFile + ".away", Host.ConfigFile);
                Thread.Sleep(500);
            }
            finally
            {
                // Restoring the console in finally keeps later tests from writing into this log
                // when a move throws.
                Console.SetOut(console);
            }
            Assert.DoesNotContain("There was an issue loading", log.ToString());
        }
    }
}
