/*
 * Static wrappers that pass messages at debug, info, warning and error level to Plugin.OHLogger,
 * so callers need not reach the plugin's logger directly.
 */
using BepInEx.Logging;

namespace LorveTia.OH.Utils
{
	internal class Logging
	{
        public static void LogDebug(string debug)
        {
            Plugin.OHLogger.LogDebug(debug);
        }
        public static void LogInfo(string info)
		{
			Plugin.OHLogger.LogInfo(info);
		}

		public static void LogWarning(string warning)
		{
			Plugin.OHLogger.LogWarning(warning);
		}
        public static void LogError(string error)
        {
            Plugin.OHLogger.LogError(error);
        }
    }
}
