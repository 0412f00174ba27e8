using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Xml;
using Xunit;

namespace EuropeEngulfed.NET.Tests
{
    /// <summary>
    /// The network game: the joining side's controller fetches the host's state over the sockets,
    /// and every request and reply survives the trip through its family's Deserialise.
    /// </summary>
    public class NetworkTests
    {
        /// <summary>
        /// Kept open for the whole run: the host takes a closed connection for the opponent
        /// leaving the game and asks the main form whether to save.
        /// </summary>
        private static RemoteGameController joining;

        /// <summary>
        /// As the join dialog does it: a first try before anyone hosts fails, the retry once the
        /// host has set up its campaign connects and brings the host's game state across.
        /// </summary>
        [Fact]
        public void JoiningControllerRetriesAndReceivesTheHostsGameState()
        {
            TestGame.Start();
            IPAddress loopback = Dns.GetHostAddresses("localhost").First(a => a.AddressFamily == AddressFamily.InterNetwork);
            joining = new RemoteGameController(new TCPClient(loopback), null);
            Assert.False(joining.Connected);

            GameState campaign = new GameState();
            campaign.Setup39Campaign();
            GameController host = new GameController();
            host.StartBlankGame();
            new TCPServer(host).Start();
            host.LoadGame(campaign.Serialise());

            Assert.True(joining.Connect());
            Assert.True(joining.Connected);
            Assert.Equal(host.SaveGame().OuterXml, joining.SaveGame().OuterXml);
        }

        public static IEnumerable<object[]> MessageTypes()
        {
            return typeof(ServerMessage).Assembly.GetTypes()
                .Where(t => !t.IsAbstract && (typeof(ServerMessage).IsAssignableFrom(t) || typeof(ClientMessage).IsAssignableFrom(t)))
                .Select(t => new object[] { t.Name });
        }

        /// <summary>
        /// Built by its fullest constructor with a distinct value for every argument, a message read
        /// back by ServerMessage.Deserialise or ClientMessage.Deserialise is of the same type and
        /// writes the same XML.
        /// </summary>
        [Theory]
        [MemberData(nameof(MessageTypes))]
        public void MessageRoundTripsThroughItsFamilysDeserialise(string typeName)
        {
            TestGame.Start();
            Type type = typeof(ServerMessage).Assembly.GetType("EuropeEngulfed.NET." + typeName);
            ConstructorInfo constructor = type.GetConstructors().OrderByDescending(c => c.GetParameters().Length).First();
            int seed = 0;
            object message = constructor.Invoke(constructor.GetParameters().Select(p => Sample(p.ParameterType, ref seed)).ToArray());

            string xml = Serialise(message);
            XmlDocument document = new XmlDocument();
            document.LoadXml(xml);
            object readBack = message is ServerMessage
                ? (object)ServerMessage.Deserialise(document.DocumentElement)
                : ClientMessage.Deserialise(document.DocumentElement);

            Assert.IsType(type, readBack);
            Assert.Equal(xml, Serialise(readBack));
        }

        private static string Serialise(object message)
        {
            XmlDocument document = new XmlDocument();
            document.AppendChild(message is ServerMessage
                ? ((ServerMessage)message).Serialise(document)
                : ((ClientMessage)message).Serialise(document));
            return document.OuterXml;
        }

        /// <summary>
        /// A representative value of the type; lists and dictionaries get one entry, and lists of
        /// moves get an operational or strategic warfare move or stay empty.
        /// </summary>
        private static object Sample(Type type, ref int seed)
        {
            seed++;
            if (type == typeof(int)) return seed;
            if (type == typeof(uint)) return (uint)seed;
            if (type == typeof(bool)) return seed % 2 == 1;
            if (type == typeof(string)) return "message " + seed;
            if (type.IsEnum)
            {
                Array values = Enum.GetValues(type);
                return values.GetValue(values.Length > 1 ? 1 + seed % (values.Length - 1) : 0);
            }
            if (type == typeof(GameState))
            {
                GameState gameState = new GameState();
                gameState.Setup39Campaign();
                return gameState;
            }
            if (type.IsAssignableFrom(typeof(MovePieceOperationalMove)))
                return new MovePieceOperationalMove(GameTurn.GameDate.SepOct39, GameTurn.GamePhase.AxisPlayerTurn, GameTurn.GameSubPhase.InitialOperationalMovement,
                    new ArmorBlock(MapInfo.CountryID.Germany, 4), MapInfo.RegionID.Silesia, MapInfo.RegionID.Lodz, false);
            if (type == typeof(SeaMoveOperationalMove))
                return new SeaMoveOperationalMove(GameTurn.GameDate.MayJun40, GameTurn.GamePhase.AxisPlayerTurn, GameController.playerType.AxisPlayer, MapInfo.RegionID.Bergen, MapInfo.RegionID.AtlanticOcean);
            if (typeof(Region).IsAssignableFrom(type)) return MapInfo.GetRegion(MapInfo.RegionID.AtlanticOcean);
            if (typeof(PlayingPiece).IsAssignableFrom(type)) return new InfantryBlock(MapInfo.CountryID.Germany, (uint)(seed % 4 + 1), 4);
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList list = (IList)Activator.CreateInstance(type);
                Type elementType = type.GetGenericArguments()[0];
                if (!typeof(Move).IsAssignableFrom(elementType) || elementType.IsAssignableFrom(typeof(MovePieceOperationalMove)) || elementType == typeof(StratWarfareMove))
                    list.Add(Sample(elementType, ref seed));
                return list;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Dictionary<,>))
            {
                IDictionary dictionary = (IDictionary)Activator.CreateInstance(type);
                dictionary.Add(Sample(type.GetGenericArguments()[0], ref seed), Sample(type.GetGenericArguments()[1], ref seed));
                return dictionary;
            }
            if (type.IsValueType)
            {
                object value = Activator.CreateInstance(type);
                foreach (FieldInfo field in type.GetFields())
                    field.SetValue(value, Sample(field.FieldType, ref seed));
                return value;
            }
            ConstructorInfo constructor = type.GetConstructors().OrderByDescending(c => c.GetParameters().Length).First();
            object[] arguments = new object[constructor.GetParameters().Length];
            for (int i = 0; i < arguments.Length; i++)
                arguments[i] = Sample(constructor.GetParameters()[i].ParameterType, ref seed);
            return constructor.Invoke(arguments);
        }
    }
}
