using System;
using System.Configuration;
using System.IO;
using System.Reflection;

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

        const BindingFlags Hidden = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;

        /// <summary>
        /// The main form playing the given game, as New Campaign joins them.
        /// </summary>
        internal static EuropeEngulfedNETForm FormPlaying(GameController game)
        {
            EuropeEngulfedNETForm form = new EuropeEngulfedNETForm();
            Set(form, "europeEngulfedGame", game);
            return form;
        }

        internal static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, Hidden).Invoke(target, args);
        }

        internal static void Set(object target, string field, object value)
        {
            target.GetType().GetField(field, Hidden).SetValue(target, value);
        }

        internal static T Get<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, Hidden).GetValue(target);
        }

        /// <summary>
        /// Puts the form in the UI mode of the given name, as the phase that opens it does.
        /// </summary>
        internal static void Mode(EuropeEngulfedNETForm form, string mode)
        {
            FieldInfo field = typeof(EuropeEngulfedNETForm).GetField("currentUIMode", Hidden);
            field.SetValue(form, Enum.Parse(field.FieldType, mode));
        }
    }
}
