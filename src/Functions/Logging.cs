namespace LorveTia.Functions
{
    /// <summary>
    /// Static wrappers over the plugin's logger, so callers need not reach Plugin.OHLogger
    /// directly. Each call forwards the message unchanged, so Plugin.OHLogger must already be
    /// assigned before any of these are used.
    /// </summary>
    public static class Logging
    {
        /// <summary>
        /// Logs a message to the debug log.
        /// This method works the same as Plugin.OHLogger.LogDebug().
        /// It is simply a shortcut.
        /// </summary>
        /// <param name="debug"> A value of type 'string' containing the debug message. </param>
        public static void LogDebug(string debug)
        {
            Plugin.OHLogger.LogDebug(debug);
        }

        /// <summary>
        /// Logs a message to the info log.
        /// This method works the same as Plugin.OHLogger.LogInfo().
        /// It is simply a shortcut.
        /// </summary>
        /// <param name="info"> A value of type 'string' containing the info message. </param>
        public static void LogInfo(string info)
        {
            Plugin.OHLogger.LogInfo(info);
        }

        /// <summary>
        /// Logs a message to the warning log.
        /// This method works the same as Plugin.OHLogger.LogWarning().
        /// It is simply a shortcut.
        /// </summary>
        /// <param name="warning"> A value of type 'string' containing the warning message. </param>
        public static void LogWarning(string warning)
        {
            Plugin.OHLogger.LogWarning(warning);
        }

        /// <summary>
        /// Logs a message to the error log.
        /// This method works the same as Plugin.OHLogger.LogError().
        /// It is simply a shortcut.
        /// </summary>
        /// <param name="error"> A value of type 'string' containing the error message. </param>
        public static void LogError(string error)
        {
            Plugin.OHLogger.LogError(error);
        }
    }
}
