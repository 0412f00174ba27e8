using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;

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
            // Every main form starts the declaration-of-war sound, and Mono's SoundPlayer, finding
            // no sound card, spins a thread-pool thread without end; ALSA's null device plays it.
            Environment.SetEnvironmentVariable("ALSA_CONFIG_PATH", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "alsa-null.conf"));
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

    /// <summary>
    /// A player for the game's IPlayer calls: Answer gives the answer, or nothing for the return
    /// type's default; the calls are noted.
    /// </summary>
    class Players : RealProxy
    {
        internal List<string> Calls = new List<string>();
        internal Func<IMethodCallMessage, object> Answer = call => null;
        internal Players() : base(typeof(IPlayer)) { }
        public override IMessage Invoke(IMessage message)
        {
            var call = (IMethodCallMessage)message;
            Type type = ((MethodInfo)call.MethodBase).ReturnType;
            Calls.Add(call.MethodName + " " + string.Join(" ", call.Args));
            object answer = Answer(call) ?? (type.IsValueType && type != typeof(void) ? Activator.CreateInstance(type) : null);
            return new ReturnMessage(answer, null, 0, call.LogicalCallContext, call);
        }
    }
}
