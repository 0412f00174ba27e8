using System;
using System.Configuration;
using System.IO;

namespace EuropeEngulfed.NET.Tests
{
    /// <summary>
    /// Starts the game's static parts once per test run, as Program.Main does once per program
    /// run: the settings, the working folder, the map info and the piece graphics.
    /// </summary>
    internal static class TestGame
    {
        private static bool started;
        private static bool graphicsLoaded;

        /// <summary>
        /// Returns what EEGraphics.InitialisePlayingPieceGraphics returned.
        /// </summary>
        internal static bool Start()
        {
            if (!started)
            {
                started = true;
                // Mono's settings provider reads application settings from the entry assembly's
                // config file, and a test host has no entry assembly of ours; they are copied in
                // from the test's own config file, built from src/App.config.
                var section = (ClientSettingsSection)ConfigurationManager.GetSection("applicationSettings/EuropeEngulfed.NET.Properties.Settings");
                foreach (SettingElement setting in section.Settings)
                    Properties.Settings.Default[setting.Name] = setting.Value.ValueXml.InnerText;
                Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
                MapInfo.InitialiseMapInfo();
                graphicsLoaded = EEGraphics.InitialisePlayingPieceGraphics();
            }
            return graphicsLoaded;
        }
    }
}
