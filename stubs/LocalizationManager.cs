// LocalizationManager replacement: loads the calling plugin's translations into the game's
// Localization. The translations are embedded resources named <Language>.yml, one
// "token: word" a line.
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace LocalizationManager
{
    public static class Localizer
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Load()
        {
            Assembly plugin = Assembly.GetCallingAssembly();
            string language = Localization.instance.GetSelectedLanguage();
            string resource = plugin.GetManifestResourceNames().FirstOrDefault(name => name.EndsWith("." + language + ".yml"))
                ?? plugin.GetManifestResourceNames().FirstOrDefault(name => name.EndsWith(".English.yml"));
            if (resource == null) return;

            using StreamReader reader = new StreamReader(plugin.GetManifestResourceStream(resource));
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                // A plain split on the first colon, not the real library's YAML parsing, so a
                // value spread over several lines or written with YAML escapes is not read as the
                // library would read it.
                string[] pair = line.Split(':', 2);
                if (pair.Length == 2 && !line.TrimStart().StartsWith("#"))
                {
                    Localization.instance.AddWord(pair[0].Trim(), pair[1].Trim().Trim('"'));
                }
            }
        }
    }
}
