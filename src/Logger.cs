/*
 * Static logging front end. Nothing is logged until SetLogService supplies an ILogService, and
 * after that each message is prefixed with the engine version read at that moment.
 */
namespace MelveDex.Engine.Core
{
    using System;

    using Domain;

    using MelveDex.Engine.Domain.ExternalAccessoryManagement;

    public class Logger
    {
        private static ILogService logService;

        private static string version;

        public static void SetLogService(ILogService logServiceImplementation)
        {
            logService = logServiceImplementation;
            // Reads the EngineVersion setting under this prefix. It gives the stored value if
            // there is one, otherwise the built-in default.
            SettingsService settingsService = new SettingsService("MelveDex.Engine.Domain.Version");
            version = settingsService.GetValueString(SettingType.EngineVersion);
        }

        /// <summary>
        /// Logs the specified log level.
        /// </summary>
        /// <param name="logLevel">The log level.</param>
        /// <param name="message">The message.</param>
        public static void Log(LoggingLevel logLevel, string message)
        {
            if (logService != null)
            {
                logService.Log(DateTime.Now, logLevel, string.Format("v{0} - {1}", version, message));
            }
        }

    }
}
