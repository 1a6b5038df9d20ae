using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BepInEx;
using BepInEx.Bootstrap;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LorveTia.Tests
{
    /// <summary>
    /// The plugin as the host loads it, once per test run: a config file with a few edited values,
    /// the loader, then the game's scene and item database woken.
    /// </summary>
    public sealed class Host
    {
        public static readonly string ConfigFolder = Path.Combine(Path.GetTempPath(), "LorveTia.Tests." + Guid.NewGuid().ToString("N"));
        public static string ConfigFile => Path.Combine(ConfigFolder, "seltetor.LorveTia.cfg");

        public Host()
        {
            Directory.CreateDirectory(ConfigFolder);
            File.WriteAllText(ConfigFile, string.Join("\n",
                "[Brown Hare]", "Health = 42", "Run Speed = 8",
                "[White Hare]", "Enable = false",
                "[Hunters Lapin Cape]", "Recipe = false",
                "[Hunters Lapin Hood]", "Required Material 1 = BOH_BrownHare_Hide 4 2",
                "[Odin's Trap]", "Required Material 1 = Copper:7:false", ""));
            Paths.ConfigPath = ConfigFolder;
            Chainloader.LoadPlugins(typeof(Plugin).Assembly).Single();
            new GameObject("_NetScene").AddComponent<ZNetScene>();
            new GameObject("_GameMain").AddComponent<ObjectDB>();
        }

        /// <summary>Writes one value into the config file on disk, as a user's edit does.</summary>
        public static void WriteSetting(string section, string key, string value)
        {
            string text = File.ReadAllText(ConfigFile);
            int line = text.IndexOf($"\n{key} = ", text.IndexOf($"[{section}]")) + 1;
            int end = text.IndexOf('\n', line);
            File.WriteAllText(ConfigFile + ".tmp", text[..line] + $"{key} = {value}" + text[end..]);
            File.Move(ConfigFile + ".tmp", ConfigFile, true);
        }
    }

    /// <summary>A test that makes creatures in the world; they are destroyed after it.</summary>
    public abstract class WorldTest : IDisposable
    {
        private readonly List<GameObject> created = new List<GameObject>();

        protected GameObject Creature<T>(string name, Vector3 position = default) where T : Character
        {
            GameObject gameObject = new GameObject(name);
            created.Add(gameObject);
            gameObject.transform.position = position;
            gameObject.AddComponent<T>().m_name = name;
            return gameObject;
        }

        public void Dispose()
        {
            created.ForEach(Object.Destroy);
            Player.m_localPlayer = null;
        }
    }

    [CollectionDefinition("Host")]
    public class HostCollection : ICollectionFixture<Host> { }
}
