using System;
using System.IO;
using log4net;
using log4net.Config;

namespace EmergencyShutdown.Shared
{
    public static class LogHandler
    {
        public static ILog Log { get; } = LogManager.GetLogger(typeof(LogHandler));

        /// <summary>
        /// Configures log4net from <paramref name="configFile"/>; a relative path is taken from the program's folder.
        /// </summary>
        public static void Initialize(string configFile)
        {
            GlobalContext.Properties["LogDirectory"] = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Logs");
            XmlConfigurator.Configure(new FileInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, configFile)));
        }
    }
}
