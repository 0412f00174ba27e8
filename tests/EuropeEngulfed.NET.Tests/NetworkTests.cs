using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Xml;
using Xunit;
using static EuropeEngulfed.NET.Tests.TestGame;

namespace EuropeEngulfed.NET.Tests
{
    [CollectionDefinition("Network", DisableParallelization = true)]
    public class NetworkCollection { }

    /// <summary>
    /// One network game, set up as the two programs set it up: the joining player's first try
    /// comes before anyone hosts; the host plays the Allies from its main form's thread, the
    /// joining player the Axis. Kept open for the whole run: the host takes a closed connection
    /// for the opponent leaving the game and asks the main form whether to save.
    /// </summary>
    public class NetworkGame
    {
        internal readonly bool FirstTryConnected;
        internal readonly RemoteGameController Joining;
        internal readonly Players JoiningAxis = new Players();
        internal readonly Players HostAllies = new Players();
        internal GameController Host;

        public NetworkGame()
        {
            TestGame.Start();
            IPAddress loopback = Dns.GetHostAddresses("localhost").First(a => a.AddressFamily == AddressFamily.InterNetwork);
            Joining = new RemoteGameController(new TCPClient(loopback), (IPlayer)JoiningAxis.GetTransparentProxy());
            FirstTryConnected = Joining.Connected;

            ManualResetEvent hosting = new ManualResetEvent(false);
            Thread hostThread = new Thread(() =>
            {
                EuropeEngulfedNETForm form = new EuropeEngulfedNETForm();
                // The host's socket threads reach the game through Invoke on the form's window.
                IntPtr window = form.Handle;
                GameState campaign = new GameState();
                campaign.Setup39Campaign();
                Host = new GameController();
                Host.StartBlankGame();
                TCPServer server = new TCPServer(Host);
                server.Start();
                Host.LoadGame(campaign.Serialise());
                Host.SetAlliedPlayer((IPlayer)HostAllies.GetTransparentProxy());
                Host.SetAxisPlayer(new RemotePlayer(server, GameController.playerType.AxisPlayer));
                hosting.Set();
                Application.Run();
            });
            hostThread.IsBackground = true;
            hostThread.SetApartmentState(ApartmentState.STA);
            hostThread.Start();
            hosting.WaitOne();
        }
    }

    /// <summary>
    /// The network game: the joining side's controller fetches the host's state over the sockets,
    /// a battle it starts runs through the host, and every request and reply survives the trip
    /// through its family's Deserialise.
    /// </summary>
    [Collection("Network")]
    public class NetworkTests : IClassFixture<NetworkGame>
    {
        private readonly NetworkGame game;

        public NetworkTests(NetworkGame game)
        {
            this.game = game;
        }

        /// <summary>
        /// As the join dialog does it: a first try before anyone hosts fails, the retry once the
        /// host has set up its campaign connects and brings the host's game state across.
        /// </summary>
        [Fact]
        public void JoiningControllerRetriesAndReceivesTheHostsGameState()
        {
            Assert.False(game.FirstTryConnected);
            Assert.True(game.Joining.Connect());
            Assert.True(game.Joining.Connected);
            Assert.Equal(game.Host.SaveGame().OuterXml, game.Joining.SaveGame().OuterXml);
        }

        /// <summary>
        /// A battle the joining player starts: the host's defender fires and, within the exchange,
        /// asks the joining attacker to assign its losses; those losses come back to the joining
        /// side as the host's reply, in combat and in breakthrough combat.
        /// </summary>
        [Fact]
        public void AJoiningAttackersBattleGetsTheLossesItAssignedBackFromTheHost()
        {
            Assert.True(game.Joining.Connect());
            game.JoiningAxis.Answer = call => call.MethodName == "AskAttackerToAssignLosses"
                ? new Dictionary<PlayingPiece, int> { { new ArmorBlock(MapInfo.CountryID.Germany, 4), 1 } } : null;
            // As the main form's DoDefenderCombat does once the defender has fired.
            game.HostAllies.Answer = call => call.MethodName == "DoDefenderCombat"
                ? game.Host.AskAttackerToAssignLosses(GameController.playerType.AxisPlayer, (MapInfo.RegionID)call.Args[1], (bool)call.Args[2],
                    (Dictionary<MapInfo.CountryID, int>)call.Args[3], (Dictionary<MapInfo.CountryID, int>)call.Args[4], 0, 1, (bool)call.Args[5],
                    (List<MapInfo.CountryID>)call.Args[6], (List<CombatMove>)call.Args[7]) : null;

            Dictionary<PlayingPiece, int> losses = null, breakThroughLosses = null;
            Thread joiningPlayer = new Thread(() =>
            {
                losses = game.Joining.DoDefenderCombat(GameController.playerType.AlliedPlayer, MapInfo.RegionID.Lodz, false,
                    new Dictionary<MapInfo.CountryID, int>(), new Dictionary<MapInfo.CountryID, int>(), false, new List<CombatMove>());
                breakThroughLosses = game.Joining.DoDefenderBreakThroughCombat(GameController.playerType.AlliedPlayer, MapInfo.RegionID.Lodz, false,
                    new Dictionary<MapInfo.CountryID, int>(), new Dictionary<MapInfo.CountryID, int>(), false, new List<MapInfo.CountryID>(), new List<CombatMove>());
            });
            joiningPlayer.IsBackground = true;
            joiningPlayer.Start();

            Assert.True(joiningPlayer.Join(TimeSpan.FromSeconds(30)), "The joining side still waits for the host's reply.");
            Assert.Equal(1, losses.Single().Value);
            Assert.Equal(1, breakThroughLosses.Single().Value);

            // The next request fetches the host's state again, after the longer battle requests.
            game.Joining.Start39CampaignGame();
            Assert.Equal(game.Host.SaveGame().OuterXml, game.Joining.SaveGame().OuterXml);
        }

        /// <summary>
        /// A request that TCP delivers in two parts is read once the second part has come, and
        /// answered once.
        /// </summary>
        [Fact]
        public void ARequestThatArrivesInTwoPartsIsAnsweredWhenItIsWhole()
        {
            Assert.True(game.Joining.Connect());
            game.HostAllies.Answer = call => call.MethodName == "AskForNavalInterception" ? (object)true : null;
            Socket socket = Get<Socket>(Get<TCPClient>(game.Joining, "clientConnection"), "mainSocket");
            XmlDocument request = new XmlDocument();
            request.AppendChild(new ClientMessageAskForNavalInterception(GameController.playerType.AlliedPlayer,
                new SeaMoveOperationalMove(GameTurn.GameDate.SepOct39, GameTurn.GamePhase.AxisPlayerTurn, GameController.playerType.AxisPlayer, MapInfo.RegionID.Bergen, MapInfo.RegionID.AtlanticOcean)).Serialise(request));
            byte[] bytes = Encoding.ASCII.GetBytes("AskForNavalInterception\0" + request.OuterXml);

            socket.Send(bytes, 0, bytes.Length / 2, SocketFlags.None);
            Thread.Sleep(500);
            socket.Send(bytes, bytes.Length / 2, bytes.Length - bytes.Length / 2, SocketFlags.None);

            byte[] reply = new byte[204800];
            int received = 0;
            socket.ReceiveTimeout = 30000;
            do
                received += socket.Receive(reply, received, reply.Length - received, SocketFlags.None);
            while (reply[received - 1] != '@');
            using (StreamReader answer = new StreamReader(new GZipStream(new MemoryStream(reply, 0, received - 1), CompressionMode.Decompress), Encoding.ASCII))
                Assert.StartsWith("boolReturn\0<ServerMessage", answer.ReadToEnd());
            socket.ReceiveTimeout = 0;
            Assert.Equal(0, socket.Available);
        }

        /// <summary>
        /// A queued message that would fill the info buffer to its last byte, with no room for
        /// its end, is left out, and the poll goes on.
        /// </summary>
        [Fact]
        public void AMessageTooLongForThePollsInfoBufferIsLeftOut()
        {
            Assert.True(game.Joining.Connect());
            EuropeEngulfedNETForm form = new EuropeEngulfedNETForm();
            Get<Queue<string>>(form, "networkMessagesToSend").Enqueue(new string('x', 500 - "Polling\0".Length));
            string request = "";
            Assert.Equal(TCPClient.ClientMessageType.OK, Get<TCPClient>(game.Joining, "clientConnection").PollTCPServer(ref request));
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
