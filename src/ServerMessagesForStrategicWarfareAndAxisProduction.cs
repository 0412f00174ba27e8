/*
 * Defines five request messages that a server sends to a player-side client, each carried as XML:
 * U-boat warfare, V-weapon warfare and the Axis production phase. On the sending side a message is
 * built from game values and turned by Serialise into a detached ServerMessage element. On the
 * receiving side the static Deserialise rebuilds the object by reading child elements by name. The
 * receiver then calls CallPlayer, which hands the stored values to an IPlayer method and wraps the
 * answer in a ClientMessage. Each constructor also sets the base class's clientMessageToReturn and
 * serverMessageExpected, which pair the request with the reply kind the server waits for.
 */
using System;
using System.Xml;
using System.Net.Sockets;
using System.Collections.Generic;

namespace EuropeEngulfed.NET
{
    // client and server agree on these messages
    // the message is serialised into XMLNode and sent, and
    // deserialised into a ServerMessage object
    class ServerMessageDoStrategicUBoatWarfare : ServerMessagePlayerCall
    {
        /// <summary>
        /// Three counts carried unchanged from Serialise through Deserialise to CallPlayer; nothing
        /// here checks their range, so any int, negatives included, travels exactly as written.
        /// </summary>
        private int numGermanUBoats;
        private int numBritishASWLevel;
        private int UKWERPProduction;

        /// <summary>
        /// Used both by the sending side and by Deserialise, so the reply pairing is identical on
        /// both ends. The client answers with a DoStrategicUBoatWarfare message and the server
        /// waits for DoStrategicUBoatWarfareReturn.
        /// </summary>
        public ServerMessageDoStrategicUBoatWarfare(int numGermanUBoats, int numBritishASWLevel, int UKWERPProduction)
        {
            this.clientMessageToReturn = TCPClient.ClientMessageType.DoStrategicUBoatWarfare;
            this.serverMessageExpected = TCPServer.ServerRequestMessage.DoStrategicUBoatWarfareReturn;

            this.numGermanUBoats = numGermanUBoats;
            this.numBritishASWLevel = numBritishASWLevel;
            this.UKWERPProduction = UKWERPProduction;
        }
#region Serialise
        /// <summary>
        /// Builds an element owned by xml but not attached to it; the caller must place the
        /// returned node. The ServerMessageType attribute is a fixed string, so renaming the class
        /// does not change what is sent.
        /// </summary>
        public override XmlNode Serialise(XmlDocument xml)
        {
            // create serverMessage element and append root element
            XmlNode serverMessageElement = xml.CreateElement("ServerMessage");

            // add type in attributes
            XmlAttribute attribute = xml.CreateAttribute("ServerMessageType");
            attribute.Value = "ServerMessageDoStrategicUBoatWarfare";
            serverMessageElement.Attributes.Append(attribute);

            // add all the attributes
            XmlNode xmlNode = xml.CreateElement("NumGermanUBoats");
            // Each count becomes one child element holding the int's decimal text, e.g. 12 U-boats
            // gives a NumGermanUBoats element with text 12.
            xmlNode.InnerText = this.numGermanUBoats.ToString();
            serverMessageElement.AppendChild(xmlNode);
            xmlNode = xml.CreateElement("NumBritishASWLevel");
            xmlNode.InnerText = this.numBritishASWLevel.ToString();
            serverMessageElement.AppendChild(xmlNode);
            xmlNode = xml.CreateElement("UKWERPProduction");
            xmlNode.InnerText = this.UKWERPProduction.ToString();
            serverMessageElement.AppendChild(xmlNode);

            return serverMessageElement;
        }
#endregion
        /// <summary>
        /// Reads every child of node by element name. A missing child leaves its value at 0, an
        /// unknown child is skipped, and a repeated name keeps the last value read. Int32.Parse
        /// throws FormatException for non-numeric text and OverflowException for numbers outside
        /// the int range, so a malformed message stops here instead of producing an object.
        /// </summary>
        public static ServerMessageDoStrategicUBoatWarfare Deserialise(XmlNode node)
        {
            int numGermanUBoats = 0;
            int numBritishASWLevel = 0;
            int UKWERPProduction = 0;

            foreach (XmlNode subNode in node)
            {
                if (subNode.Name == "NumGermanUBoats")
                    numGermanUBoats = Int32.Parse(subNode.InnerText);
                if (subNode.Name == "NumBritishASWLevel")
                    numBritishASWLevel = Int32.Parse(subNode.InnerText);
                if (subNode.Name == "UKWERPProduction")
                    UKWERPProduction = Int32.Parse(subNode.InnerText);
            }

            return new ServerMessageDoStrategicUBoatWarfare(numGermanUBoats, numBritishASWLevel, UKWERPProduction);
        }

        /// <summary>
        /// Runs on the player side. It passes the three counts to the player and wraps the
        /// StratWarfareMove it returns in the reply message without inspecting it.
        /// </summary>
        public override ClientMessage CallPlayer(IPlayer player)
        {
            StratWarfareMove strategicWarfareMove = player.DoStrategicUBoatWarfare(numGermanUBoats, numBritishASWLevel, UKWERPProduction);
            return new ClientMessageDoStrategicUBoatWarfareReturn(strategicWarfareMove);
        }

    }

    /// <summary>
    /// Reports the outcome of a U-boat round: the same three inputs as the request plus ASW and
    /// WERP hit counts. The player only acknowledges it, so the reply is a bool.
    /// </summary>
    class ServerMessageReportStrategicUBoatWarfare : ServerMessagePlayerCall
    {
        private int numGermanUBoats;
        private int numBritishASWLevel;
        private int UKWERPProduction;
        /// <summary>
        /// The two result fields added on top of the request's inputs; they travel as the elements
        /// NumASWHits and NumWERPHits.
        /// </summary>
        private int numASWHits;
        private int numWERPHits;

        public ServerMessageReportStrategicUBoatWarfare(int numGermanUBoats, int numBritishASWLevel, int UKWERPProduction, int numASWHits, int numWERPHits)
        {
            // The reply is a plain boolean, so the server expects boolReturn rather than a warfare
            // move.
            this.clientMessageToReturn = TCPClient.ClientMessageType.ReportStrategicUBoatWarfare;
            this.serverMessageExpected = TCPServer.ServerRequestMessage.boolReturn;

            this.numGermanUBoats = numGermanUBoats;
            this.numBritishASWLevel = numBritishASWLevel;
            this.UKWERPProduction = UKWERPProduction;
            this.numASWHits = numASWHits;
            this.numWERPHits = numWERPHits;
        }
#region Serialise
        /// <summary>
        /// Writes the same three elements as the request message, then the two hit counts.
        /// Deserialise matches by name, so this order is not required by the reader.
        /// </summary>
        public override XmlNode Serialise(XmlDocument xml)
        {
            // create serverMessage element and append root element
            XmlNode serverMessageElement = xml.CreateElement("ServerMessage");

            // add type in attributes
            XmlAttribute attribute = xml.CreateAttribute("ServerMessageType");
            attribute.Value = "ServerMessageReportStrategicUBoatWarfare";
            serverMessageElement.Attributes.Append(attribute);

            // add all the attributes
            XmlNode xmlNode = xml.CreateElement("NumGermanUBoats");
            xmlNode.InnerText = this.numGermanUBoats.ToString();
            serverMessageElement.AppendChild(xmlNode);
            xmlNode = xml.CreateElement("NumBritishASWLevel");
            xmlNode.InnerText = this.numBritishASWLevel.ToString();
            serverMessageElement.AppendChild(xmlNode);
            xmlNode = xml.CreateElement("UKWERPProduction");
            xmlNode.InnerText = this.UKWERPProduction.ToString();
            serverMessageElement.AppendChild(xmlNode);
            xmlNode = xml.CreateElement("NumASWHits");
            xmlNode.InnerText = this.numASWHits.ToString();
            serverMessageElement.AppendChild(xmlNode);
            xmlNode = xml.CreateElement("NumWERPHits");
            xmlNode.InnerText = this.numWERPHits.ToString();
            serverMessageElement.AppendChild(xmlNode);

            return serverMessageElement;
        }
#endregion
        /// <summary>
        /// Mirrors Serialise with five independent name checks. A report sent without hit elements
        /// deserialises with zero hits rather than failing.
        /// </summary>
        public static ServerMessageReportStrategicUBoatWarfare Deserialise(XmlNode node)
        {
            int numGermanUBoats = 0;
            int numBritishASWLevel = 0;
            int UKWERPProduction = 0;
            int numASWHits = 0;
            int numWERPHits = 0;

            foreach (XmlNode subNode in node)
            {
                if (subNode.Name == "NumGermanUBoats")
                    numGermanUBoats = Int32.Parse(subNode.InnerText);
                if (subNode.Name == "NumBritishASWLevel")
                    numBritishASWLevel = Int32.Parse(subNode.InnerText);
                if (subNode.Name == "UKWERPProduction")
                    UKWERPProduction = Int32.Parse(subNode.InnerText);
                if (subNode.Name == "NumASWHits")
                    numASWHits = Int32.Parse(subNode.InnerText);
                if (subNode.Name == "NumWERPHits")
                    numWERPHits = Int32.Parse(subNode.InnerText);
            }

            return new ServerMessageReportStrategicUBoatWarfare(numGermanUBoats, numBritishASWLevel, UKWERPProduction, numASWHits, numWERPHits);
        }

        /// <summary>
        /// Hands all five values to the player and returns its answer as a ClientMessageBoolReturn;
        /// what true or false means is up to the player implementation.
        /// </summary>
        public override ClientMessage CallPlayer(IPlayer player)
        {

            bool clientResponse=player.ReportStrategicUBoatWarfare(numGermanUBoats, 
                numBritishASWLevel, UKWERPProduction, numASWHits, numWERPHits);

            return new ClientMessageBoolReturn(clientResponse);

        }

    }

    /// <summary>
    /// Request carrying V1 and V2 counts, a fighter count, a flak level and WERPs. Unlike the
    /// U-boat request, the player answers it with a list of moves.
    /// </summary>
    class ServerMessageDoStrategicVWeaponWarfare : ServerMessagePlayerCall
    {
        private int numV1s;
        private int numV2s;
        /// <summary>
        /// The element name NumFigthers must be written and read with identical text; changing it
        /// on one side only would make this count arrive as 0.
        /// </summary>
        private int numFigthers;
        private int flakLevel;
        private int WERPs;

        public ServerMessageDoStrategicVWeaponWarfare(int numV1s, int numV2s, 
            int numFigthers, int flakLevel, int WERPs)
        {
            // The server waits for StratWarfareReturn here, a different reply kind from the U-boat
            // request's DoStrategicUBoatWarfareReturn.
            this.clientMessageToReturn = TCPClient.ClientMessageType.DoStrategicVWeaponWarfare;
            this.serverMessageExpected = TCPServer.ServerRequestMessage.StratWarfareReturn;

            this.numV1s = numV1s;
            this.numV2s = numV2s;
            this.numFigthers = numFigthers;
            this.flakLevel = flakLevel;
            this.WERPs = WERPs;
        }
#region Serialise
        /// <summary>
        /// Writes five elements in field order; as elsewhere, values go out with int.ToString and
        /// come back with Int32.Parse.
        /// </summary>
        public override XmlNode Serialise(XmlDocument xml)
        {
            // create serverMessage element and append root element
            XmlNode serverMessageElement = xml.CreateElement("ServerMessage");

            // add type in attributes
            XmlAttribute attribute = xml.CreateAttribute("ServerMessageType");
            attribute.Value = "ServerMessageDoStrategicVWeaponWarfare";
            serverMessageElement.Attributes.Append(attribute);

            // add all the attributes
            XmlNode xmlNode = xml.CreateElement("NumV1s");
            xmlNode.InnerText = this.numV1s.ToString();
            serverMessageElement.AppendChild(xmlNode);
            xmlNode = xml.CreateElement("NumV2s");
            xmlNode.InnerText = this.numV2s.ToString();
            serverMessageElement.AppendChild(xmlNode);
            xmlNode = xml.CreateElement("NumFigthers");
            xmlNode.InnerText = this.numFigthers.ToString();
            serverMessageElement.AppendChild(xmlNode);
            xmlNode = xml.CreateElement("FlakLevel");
            xmlNode.InnerText = this.flakLevel.ToString();
            serverMessageElement.AppendChild(xmlNode);
            xmlNode = xml.CreateElement("WERPs");
            xmlNode.InnerText = this.WERPs.ToString();
            serverMessageElement.AppendChild(xmlNode);
            return serverMessageElement;
        }
#endregion
        /// <summary>
        /// Every local starts at 0 and stays there if its element is missing. For example, a
        /// message carrying only NumV1s with text 3 yields 3 V1s and zero V2s, fighters, flak and
        /// WERPs.
        /// </summary>
        public static ServerMessageDoStrategicVWeaponWarfare Deserialise(XmlNode node)
        {
            int numV1s = 0;
            int numV2s = 0;
            int numFigthers = 0;
            int flakLevel = 0;
            int WERPs = 0;

            foreach (XmlNode subNode in node)
            {
                if (subNode.Name == "NumV1s")
                    numV1s = Int32.Parse(subNode.InnerText);
                if (subNode.Name == "NumV2s")
                    numV2s = Int32.Parse(subNode.InnerText);
                if (subNode.Name == "NumFigthers")
                    numFigthers = Int32.Parse(subNode.InnerText);
                if (subNode.Name == "FlakLevel")
                    flakLevel = Int32.Parse(subNode.InnerText);
                if (subNode.Name == "WERPs")
                    WERPs = Int32.Parse(subNode.InnerText);
            }

            return new ServerMessageDoStrategicVWeaponWarfare(numV1s, numV2s, numFigthers, flakLevel, WERPs);
        }

        /// <summary>
        /// The player returns a list of StratWarfareMove, and the whole list is handed to
        /// ClientMessageDoStrategicBombingWarfareReturn, the reply type this request uses.
        /// </summary>
        public override ClientMessage CallPlayer(IPlayer player)
        {
            List<StratWarfareMove> strategicWarfareMoves = player.DoStrategicVWeaponWarfare(numV1s, numV2s, 
                numFigthers, flakLevel, WERPs);
            
            return new ClientMessageDoStrategicBombingWarfareReturn(strategicWarfareMoves);
        }

    }

    /// <summary>
    /// Reports a finished V-weapon round: the five request inputs plus launch counts, V1s shot down
    /// by fighters and by flak, and the WERP counts tied to V1s and V2s, eleven ints in all. As
    /// with the U-boat report, the player replies with a bool.
    /// </summary>
    class ServerMessageReportStrategicVWeaponWarfare : ServerMessagePlayerCall
    {
        private int numV1s;
        private int numV2s;
        private int numFigthers;
        private int flakLevel;
        private int WERPs;
        /// <summary>
        /// All eleven constructor arguments are positional ints. Their order here, in Serialise, in
        /// Deserialise's constructor call and in CallPlayer must stay aligned, because a swap still
        /// compiles and moves a value into the wrong slot.
        /// </summary>
        private int numV1sLaunched;
        private int numV2sLaunched;
        private int NumV1sShotDownByFighters;
        private int NumV1sShotDownByFlak;
        private int numWERPsShotDownByV1s;
        private int numWERPsShotDownByV2s;

        public ServerMessageReportStrategicVWeaponWarfare(int numV1s, int numV2s, 
            int numFigthers, int flakLevel, int WERPs, int numV1sLaunched, int numV2sLaunched,
            int NumV1sShotDownByFighters, int NumV1sShotDownByFlak, int numWERPsShotDownByV1s, 
            int numWERPsShotDownByV2s)
        {
            this.clientMessageToReturn = TCPClient.ClientMessageType.ReportStrategicVWeaponWarfare;
            // Like the U-boat report, the reply is a plain bool, so the server expects boolReturn.
            this.serverMessageExpected = TCPServer.ServerRequestMessage.boolReturn;

            this.numV1s = numV1s;
            this.numV2s = numV2s;
            this.numFigthers = numFigthers;
            this.flakLevel = flakLevel;
            this.WERPs = WERPs;
            this.numV1sLaunched = numV1sLaunched;
            this.numV2sLaunched = numV2sLaunched;
            this.NumV1sShotDownByFighters = NumV1sShotDownByFighters;
            this.NumV1sShotDownByFlak = NumV1sShotDownByFlak;
            this.numWERPsShotDownByV1s = numWERPsShotDownByV1s;
            this.numWERPsShotDownByV2s = numWERPsShotDownByV2s;
        }
#region Serialise
        /// <summary>
        /// Writes eleven child elements, one per field. The element names are capitalised forms of
        /// the field names, and Deserialise must check the same strings.
        /// </summary>
        public override XmlNode Serialise(XmlDocument xml)
        {
            // create serverMessage element and append root element
            XmlNode serverMessageElement = xml.CreateElement("ServerMessage");

            // add type in attributes
            XmlAttribute attribute = xml.CreateAttribute("ServerMessageType");
            attribute.Value = "ServerMessageReportStrategicVWeaponWarfare";
            serverMessageElement.Attributes.Append(attribute);

            // add all the attributes
            XmlNode xmlNode = xml.CreateElement("NumV1s");
            xmlNode.InnerText = this.numV1s.ToString();
            serverMessageElement.AppendChild(xmlNode);
            xmlNode = xml.CreateElement("NumV2s");
            xmlNode.InnerText = this.numV2s.ToString();
            serverMessageElement.AppendChild(xmlNode);
            xmlNode = xml.CreateElement("NumFigthers");
            xmlNode.InnerText = this.numFigthers.ToString();
            serverMessageElement.AppendChild(xmlNode);
            xmlNode = xml.CreateElement("FlakLevel");
            xmlNode.InnerText = this.flakLevel.ToString();
            serverMessageElement.AppendChild(xmlNode);
            xmlNode = xml.CreateElement("WERPs");
            xmlNode.InnerText = this.WERPs.ToString();
            serverMessageElement.AppendChild(xmlNode);
            xmlNode = xml.CreateElement("NumV1sLaunched");
            xmlNode.InnerText = this.numV1sLaunched.ToString();
            serverMessageElement.AppendChild(xmlNode);
            xmlNode = xml.CreateElement("NumV2sLaunched");
            xmlNode.InnerText = this.numV2sLaunched.ToString();
            serverMessageElement.AppendChild(xmlNode);
            xmlNode = xml.CreateElement("NumV1sShotDownByFighters");
            xmlNode.InnerText = this.NumV1sShotDownByFighters.ToString();
            serverMessageElement.AppendChild(xmlNode);
            xmlNode = xml.CreateElement("NumV1sShotDownByFlak");
            xmlNode.InnerText = this.NumV1sShotDownByFlak.ToString();
            serverMessageElement.AppendChild(xmlNode);
            xmlNode = xml.CreateElement("NumWERPsShotDownByV1s");
            xmlNode.InnerText = this.numWERPsShotDownByV1s.ToString();
            serverMessageElement.AppendChild(xmlNode);
            xmlNode = xml.CreateElement("NumWERPsShotDownByV2s");
            xmlNode.InnerText = this.numWERPsShotDownByV2s.ToString();
            serverMessageElement.AppendChild(xmlNode);

            return serverMessageElement;
        }
#endregion
        /// <summary>
        /// Fills eleven locals that start at 0, then passes them positionally in constructor
        /// parameter order. For example, NumV1sLaunched becomes the sixth argument: numV1s, numV2s,
        /// numFigthers, flakLevel, WERPs, then numV1sLaunched.
        /// </summary>
        public static ServerMessageReportStrategicVWeaponWarfare Deserialise(XmlNode node)
        {
            int numV1s = 0;
            int numV2s = 0;
            int numFigthers = 0;
            int flakLevel = 0;
            int WERPs = 0;
            int numV1sLaunched = 0;
            int numV2sLaunched = 0;
            int NumV1sShotDownByFighters = 0;
            int NumV1sShotDownByFlak = 0;
            int numWERPsShotDownByV1s = 0;
            int numWERPsShotDownByV2s = 0;


            // Each if runs for every child, so a name is compared against all eleven strings; a
            // match does not stop the later checks.
            foreach (XmlNode subNode in node)
            {
                if (subNode.Name == "NumV1s")
                    numV1s = Int32.Parse(subNode.InnerText);
                if (subNode.Name == "NumV2s")
                    numV2s = Int32.Parse(subNode.InnerText);
                if (subNode.Name == "NumFigthers")
                    numFigthers = Int32.Parse(subNode.InnerText);
                if (subNode.Name == "FlakLevel")
                    flakLevel = Int32.Parse(subNode.InnerText);
                if (subNode.Name == "WERPs")
                    WERPs = Int32.Parse(subNode.InnerText);
                if (subNode.Name == "NumV1sLaunched")
                    numV1sLaunched = Int32.Parse(subNode.InnerText);
                if (subNode.Name == "NumV2sLaunched")
                    numV2sLaunched = Int32.Parse(subNode.InnerText);
                if (subNode.Name == "NumV1sShotDownByFighters")
                    NumV1sShotDownByFighters = Int32.Parse(subNode.InnerText);
                if (subNode.Name == "NumV1sShotDownByFlak")
                    NumV1sShotDownByFlak = Int32.Parse(subNode.InnerText);
                if (subNode.Name == "NumWERPsShotDownByV1s")
                    numWERPsShotDownByV1s = Int32.Parse(subNode.InnerText);
                if (subNode.Name == "NumWERPsShotDownByV2s")
                    numWERPsShotDownByV2s = Int32.Parse(subNode.InnerText);
            }

            return new ServerMessageReportStrategicVWeaponWarfare(numV1s, numV2s, numFigthers, flakLevel, WERPs,
                numV1sLaunched, numV2sLaunched, NumV1sShotDownByFighters, NumV1sShotDownByFlak, numWERPsShotDownByV1s,
                numWERPsShotDownByV2s);
        }

        /// <summary>
        /// Forwards all eleven values to the player in constructor order and wraps its
        /// acknowledgement as a ClientMessageBoolReturn.
        /// </summary>
        public override ClientMessage CallPlayer(IPlayer player)
        {

            bool response = player.ReportStrategicVWeaponWarfare(numV1s, numV2s, numFigthers, flakLevel, 
                WERPs, numV1sLaunched, numV2sLaunched, NumV1sShotDownByFighters, 
                NumV1sShotDownByFlak, numWERPsShotDownByV1s, numWERPsShotDownByV2s);

            
            return new ClientMessageBoolReturn(response);

        }

    }

    /// <summary>
    /// Request for the Axis production phase. It carries supply-source regions per country; German
    /// and Italian WERP, maintenance and special-action figures; six build or rule flags; and the
    /// force pool adjustments. The player answers with a list of production moves.
    /// </summary>
    class ServerMessageDoAxisProductionPhase : ServerMessagePlayerCall
    {
        /// <summary>
        /// Maps each country to the regions listed for it. Only each region's RegionID name is
        /// sent, and the receiver looks the Region object up again through MapInfo.GetRegion.
        /// </summary>
        private Dictionary<MapInfo.CountryID, List<Region>> countryValidSupplySources;
        private int germanInitialWERPS;
        private int ItalianInitialWERPS;
        private int strategicWarfareLosses;
        private int germanFleetMaintenance;
        private int italianFleetMaintenance;
        private int startingGermanSpecialActions;
        private int maxGermanSpecialActions;
        private int startingItalianSpecialActions;
        private int maxItalianSpecialActions;
        private bool germanFleetBuildAvailable;
        private bool italianFleetBuildAvailable;
        private bool FlakBuildable;
        private bool V1BuildAvailable;
        private bool V2BuildAvailable;
        private bool PloestiRestrictionsInEffect;
        /// <summary>
        /// Ordered adjustments, each with a game date, a country, an adjustment type and an
        /// optional block to add.
        /// </summary>
        private List<GameState.ForcePoolAdjustment> listOfForcePoolAdjustments;

        public ServerMessageDoAxisProductionPhase(Dictionary<MapInfo.CountryID, List<Region>> countryValidSupplySources, 
            int germanInitialWERPS, int ItalianInitialWERPS, int strategicWarfareLosses, 
            int germanFleetMaintenance, int italianFleetMaintenance, 
            int startingGermanSpecialActions, int maxGermanSpecialActions, 
            int startingItalianSpecialActions, int maxItalianSpecialActions,
            bool germanFleetBuildAvailable, bool italianFleetBuildAvailable,
            bool FlakBuildable, bool V1BuildAvailable, bool V2BuildAvailable,
            bool PloestiRestrictionsInEffect, List<GameState.ForcePoolAdjustment> listOfForcePoolAdjustments)
        {
            this.clientMessageToReturn = TCPClient.ClientMessageType.DoAxisProductionPhase;
            this.serverMessageExpected = TCPServer.ServerRequestMessage.ProductionMovesReturn;

            // Copies the dictionary into a new one, so later additions or removals on the caller's
            // dictionary do not change this message; the Region lists inside are still the
            // caller's list objects. A null argument becomes an empty dictionary, so Serialise and
            // CallPlayer never see null here.
            if (countryValidSupplySources != null)
                this.countryValidSupplySources = new
                    Dictionary<MapInfo.CountryID, List<Region>>(countryValidSupplySources);
            else
                this.countryValidSupplySources = new Dictionary<MapInfo.CountryID, List<Region>>();
            this.germanInitialWERPS = germanInitialWERPS;
            this.ItalianInitialWERPS = ItalianInitialWERPS;
            this.strategicWarfareLosses = strategicWarfareLosses;
            this.germanFleetMaintenance = germanFleetMaintenance;
            this.italianFleetMaintenance = italianFleetMaintenance;
            this.startingGermanSpecialActions = startingGermanSpecialActions;
            this.maxGermanSpecialActions = maxGermanSpecialActions;
            this.startingItalianSpecialActions = startingItalianSpecialActions;
            this.maxItalianSpecialActions = maxItalianSpecialActions;
            this.germanFleetBuildAvailable = germanFleetBuildAvailable;
            this.italianFleetBuildAvailable = italianFleetBuildAvailable;
            this.FlakBuildable = FlakBuildable;
            this.V1BuildAvailable = V1BuildAvailable;
            this.V2BuildAvailable = V2BuildAvailable;
            this.PloestiRestrictionsInEffect = PloestiRestrictionsInEffect;
            // Treats the adjustments the same way: a new list with the caller's elements, or an
            // empty list for null.
            if (listOfForcePoolAdjustments != null) 
                this.listOfForcePoolAdjustments = new List<GameState.ForcePoolAdjustment>(listOfForcePoolAdjustments);
            else
                this.listOfForcePoolAdjustments = new List<GameState.ForcePoolAdjustment>();
        }
#region Serialise
        /// <summary>
        /// Writes the nested supply-source tree, then fifteen scalar elements (nine ints and six
        /// bools), then the adjustments list. Deserialise switches on element names, so this order
        /// is not required by the reader.
        /// </summary>
        public override XmlNode Serialise(XmlDocument xml)
        {
            // create serverMessage element and append root element
            XmlNode serverMessageElement = xml.CreateElement("ServerMessage");

            // add type in attributes
            XmlAttribute attribute = xml.CreateAttribute("ServerMessageType");
            attribute.Value = "ServerMessageDoAxisProductionPhase";
            serverMessageElement.Attributes.Append(attribute);

            // CountryValidSupplySources holds one ValidSupplySources element per country. Each has
            // a Country attribute naming the enum member and one Region child per region naming
            // its RegionID. A country with an empty list still gets an empty ValidSupplySources
            // element.
            XmlNode regionElement = xml.CreateElement("CountryValidSupplySources");
            XmlNode regionElement2;
            XmlAttribute regionAttribute;
            XmlNode regionElement3;
            // Countries are written in the dictionary's enumeration order. The reader rebuilds a
            // dictionary keyed by country, so it does not depend on that order.
            foreach (MapInfo.CountryID country in this.countryValidSupplySources.Keys)
            {
                regionElement2 = xml.CreateElement("ValidSupplySources");
                regionAttribute = xml.CreateAttribute("Country");
                // Enum member names are sent rather than numeric values, so both ends must share
                // the same member names; renumbering members does not affect the wire, but
                // renaming them does.
                regionAttribute.Value = Enum.GetName(typeof(MapInfo.CountryID), country);
                regionElement2.Attributes.Append(regionAttribute);
                foreach (Region region in this.countryValidSupplySources[country])
                {
                    regionElement3 = xml.CreateElement("Region");
                    regionElement3.InnerText = Enum.GetName(typeof(MapInfo.RegionID), region.RegionID);
                    regionElement2.AppendChild(regionElement3);
                }
                regionElement.AppendChild(regionElement2);
            }
            serverMessageElement.AppendChild(regionElement);

            XmlNode xmlNode = xml.CreateElement("GermanInitialWERPS");
            xmlNode.InnerText = this.germanInitialWERPS.ToString();
            serverMessageElement.AppendChild(xmlNode);
            xmlNode = xml.CreateElement("ItalianInitialWERPS");
            xmlNode.InnerText = this.ItalianInitialWERPS.ToString();
            serverMessageElement.AppendChild(xmlNode);
            xmlNode = xml.CreateElement("StrategicWarfareLosses");
            xmlNode.InnerText = this.strategicWarfareLosses.ToString();
            serverMessageElement.AppendChild(xmlNode);
            xmlNode = xml.CreateElement("GermanFleetMaintenance");
            xmlNode.InnerText = this.germanFleetMaintenance.ToString();
            serverMessageElement.AppendChild(xmlNode);
            xmlNode = xml.CreateElement("ItalianFleetMaintenance");
            xmlNode.InnerText = this.italianFleetMaintenance.ToString();
            serverMessageElement.AppendChild(xmlNode);
            xmlNode = xml.CreateElement("StartingGermanSpecialActions");
            xmlNode.InnerText = this.startingGermanSpecialActions.ToString();
            serverMessageElement.AppendChild(xmlNode);
            xmlNode = xml.CreateElement("MaxGermanSpecialActions");
            xmlNode.InnerText = this.maxGermanSpecialActions.ToString();
            serverMessageElement.AppendChild(xmlNode);
            xmlNode = xml.CreateElement("StartingItalianSpecialActions");
            xmlNode.InnerText = this.startingItalianSpecialActions.ToString();
            serverMessageElement.AppendChild(xmlNode);
            xmlNode = xml.CreateElement("MaxItalianSpecialActions");
            xmlNode.InnerText = this.maxItalianSpecialActions.ToString();
            serverMessageElement.AppendChild(xmlNode);
            xmlNode = xml.CreateElement("GermanFleetBuildAvailable");
            // Booleans are written by bool.ToString as True or False, which Boolean.Parse reads
            // back.
            xmlNode.InnerText = this.germanFleetBuildAvailable.ToString();
            serverMessageElement.AppendChild(xmlNode);
            xmlNode = xml.CreateElement("ItalianFleetBuildAvailable");
            xmlNode.InnerText = this.italianFleetBuildAvailable.ToString();
            serverMessageElement.AppendChild(xmlNode);
            xmlNode = xml.CreateElement("FlakBuildable");
            xmlNode.InnerText = this.FlakBuildable.ToString();
            serverMessageElement.AppendChild(xmlNode);
            xmlNode = xml.CreateElement("V1BuildAvailable");
            xmlNode.InnerText = this.V1BuildAvailable.ToString();
            serverMessageElement.AppendChild(xmlNode);
            xmlNode = xml.CreateElement("V2BuildAvailable");
            xmlNode.InnerText = this.V2BuildAvailable.ToString();
            serverMessageElement.AppendChild(xmlNode);
            xmlNode = xml.CreateElement("PloestiRestrictionsInEffect");
            xmlNode.InnerText = this.PloestiRestrictionsInEffect.ToString();
            serverMessageElement.AppendChild(xmlNode);

            // Each adjustment becomes a ForcePoolAdjustment element with GameDate, Country and
            // ForcePoolAjustmentType attributes holding enum names. Deserialise looks these
            // attribute names up verbatim.
            XmlNode listOfForcePoolAdjustmentsElement = xml.CreateElement("ListOfForcePoolAdjustments");
            XmlNode forcePoolAdjustmentElement;
            XmlAttribute forcePoolAdjustmentAttribute;
            XmlNode blockToAddElement;
            foreach (GameState.ForcePoolAdjustment adjustment in this.listOfForcePoolAdjustments)
            {
                forcePoolAdjustmentElement = xml.CreateElement("ForcePoolAdjustment");

                forcePoolAdjustmentAttribute = xml.CreateAttribute("GameDate");
                forcePoolAdjustmentAttribute.Value = Enum.GetName(typeof(GameTurn.GameDate), adjustment.gameDate);
                forcePoolAdjustmentElement.Attributes.Append(forcePoolAdjustmentAttribute);

                forcePoolAdjustmentAttribute = xml.CreateAttribute("Country");
                forcePoolAdjustmentAttribute.Value = Enum.GetName(typeof(MapInfo.CountryID), adjustment.country);
                forcePoolAdjustmentElement.Attributes.Append(forcePoolAdjustmentAttribute);

                forcePoolAdjustmentAttribute = xml.CreateAttribute("ForcePoolAjustmentType");
                forcePoolAdjustmentAttribute.Value = Enum.GetName(typeof(GameState.ForcePoolAjustmentType), adjustment.forcePoolAjustmentType);
                forcePoolAdjustmentElement.Attributes.Append(forcePoolAdjustmentAttribute);

                // A block is nested only when present. BlockToAdd wraps whatever element the
                // block's own Serialise returns, and an adjustment without a block has no child at
                // all, which is how the reader tells the two apart.
                if (adjustment.blockToAdd != null)
                {
                    blockToAddElement = xml.CreateElement("BlockToAdd");
                    blockToAddElement.AppendChild(adjustment.blockToAdd.Serialise(xml));
                    forcePoolAdjustmentElement.AppendChild(blockToAddElement);
                }

                listOfForcePoolAdjustmentsElement.AppendChild(forcePoolAdjustmentElement);
            }
            // The list element is appended even when there are no adjustments, and the receiver
            // then builds an empty list from it.
            serverMessageElement.AppendChild(listOfForcePoolAdjustmentsElement);
            
            return serverMessageElement;
        }
#endregion
        /// <summary>
        /// Unlike the warfare messages, this reads children through a switch on element name, and
        /// the default case ignores unknown names. Missing sections leave an empty dictionary, an
        /// empty list, zeros and false.
        /// </summary>
        public static ServerMessageDoAxisProductionPhase Deserialise(XmlNode node)
        {
            Dictionary<MapInfo.CountryID, List<Region>> countryValidSupplySources = new Dictionary<MapInfo.CountryID, List<Region>>();
            int germanInitialWERPS = 0;
            int ItalianInitialWERPS = 0;
            int strategicWarfareLosses = 0;
            int germanFleetMaintenance = 0;
            int italianFleetMaintenance = 0;
            int startingGermanSpecialActions = 0;
            int maxGermanSpecialActions = 0;
            int startingItalianSpecialActions = 0;
            int maxItalianSpecialActions = 0;
            bool germanFleetBuildAvailable = false;
            bool italianFleetBuildAvailable = false;
            bool FlakBuildable = false;
            bool V1BuildAvailable = false;
            bool V2BuildAvailable = false;
            bool PloestiRestrictionsInEffect = false;
            List<GameState.ForcePoolAdjustment> listOfForcePoolAdjustments = new List<GameState.ForcePoolAdjustment>();

            foreach (XmlNode subNode in node)
            {
                switch (subNode.Name)
                {
                    // Every child of this element is taken as one country entry whatever its name,
                    // and each must carry a Country attribute. Without it, the attribute lookup
                    // yields null and reading Value throws.
                    case "CountryValidSupplySources":
                        {
                            MapInfo.CountryID country;
                            foreach (XmlNode subSubNode in subNode)
                            {
                                country = (MapInfo.CountryID)Enum.Parse(typeof(MapInfo.CountryID), subSubNode.Attributes["Country"].Value);
                                // Add throws ArgumentException if the same country appears twice,
                                // so each country may be listed only once per message.
                                countryValidSupplySources.Add(country, new List<Region>());
                                foreach (XmlNode subSubSubNode in subSubNode)
                                {
                                    // Only Region children are read; any other child of a country
                                    // entry is skipped. Each name is parsed to a RegionID, and
                                    // MapInfo.GetRegion supplies the Region object that goes into
                                    // the list.
                                    if (subSubSubNode.Name == "Region")
                                    {
                                        countryValidSupplySources[country].Add(MapInfo.GetRegion((MapInfo.RegionID)Enum.Parse(typeof(MapInfo.RegionID), subSubSubNode.InnerText)));
                                    }
                                }
                            }
                        }
                        break;
                    // Each scalar case parses the element's text; a second element with the same
                    // name overwrites the first value.
                    case "GermanInitialWERPS":
                        germanInitialWERPS = Int32.Parse(subNode.InnerText);
                        break;
                    case "ItalianInitialWERPS":
                        ItalianInitialWERPS = Int32.Parse(subNode.InnerText);
                        break;
                    case "StrategicWarfareLosses":
                        strategicWarfareLosses = Int32.Parse(subNode.InnerText);
                        break;
                    case "GermanFleetMaintenance":
                        germanFleetMaintenance = Int32.Parse(subNode.InnerText);
                        break;
                    case "ItalianFleetMaintenance":
                        italianFleetMaintenance = Int32.Parse(subNode.InnerText);
                        break;
                    case "StartingGermanSpecialActions":
                        startingGermanSpecialActions = Int32.Parse(subNode.InnerText);
                        break;
                    case "MaxGermanSpecialActions":
                        maxGermanSpecialActions = Int32.Parse(subNode.InnerText);
                        break;
                    case "StartingItalianSpecialActions":
                        startingItalianSpecialActions = Int32.Parse(subNode.InnerText);
                        break;
                    case "MaxItalianSpecialActions":
                        maxItalianSpecialActions = Int32.Parse(subNode.InnerText);
                        break;
                    case "GermanFleetBuildAvailable":
                        // Boolean.Parse accepts True or False in any case, ignoring surrounding
                        // whitespace. It throws FormatException for anything else, including an
                        // empty element.
                        germanFleetBuildAvailable = Boolean.Parse(subNode.InnerText);
                        break;
                    case "ItalianFleetBuildAvailable":
                        italianFleetBuildAvailable = Boolean.Parse(subNode.InnerText);
                        break;
                    case "FlakBuildable":
                        FlakBuildable = Boolean.Parse(subNode.InnerText);
                        break;
                    case "V1BuildAvailable":
                        V1BuildAvailable = Boolean.Parse(subNode.InnerText);
                        break;
                    case "V2BuildAvailable":
                        V2BuildAvailable = Boolean.Parse(subNode.InnerText);
                        break;
                    case "PloestiRestrictionsInEffect":
                        PloestiRestrictionsInEffect = Boolean.Parse(subNode.InnerText);
                        break;
                    // Rebuilds each adjustment from its three attributes, all of which are
                    // required. Enum.Parse throws ArgumentException for a name that is not a
                    // member of the enum.
                    case "ListOfForcePoolAdjustments":
                        {
                            GameTurn.GameDate gameDate;
                            MapInfo.CountryID country;
                            GameState.ForcePoolAjustmentType forcePoolAjustmentType; ;
                            GameState.ForcePoolAdjustment newForcePoolAdjustment;
                            Block blockToAdd;
                            foreach (XmlNode forcePoolAdjustmentNode in subNode)
                            {
                                gameDate = (GameTurn.GameDate)Enum.Parse(typeof(GameTurn.GameDate), forcePoolAdjustmentNode.Attributes["GameDate"].Value);
                                country = (MapInfo.CountryID)Enum.Parse(typeof(MapInfo.CountryID), forcePoolAdjustmentNode.Attributes["Country"].Value);
                                forcePoolAjustmentType = (GameState.ForcePoolAjustmentType)Enum.Parse(typeof(GameState.ForcePoolAjustmentType), forcePoolAdjustmentNode.Attributes["ForcePoolAjustmentType"].Value);
                                

                                // Reset for each adjustment, so one without a BlockToAdd child
                                // does not inherit the previous adjustment's block.
                                blockToAdd = null;
                                // Only the first child is checked, matching Serialise, which
                                // writes at most one BlockToAdd. The block element itself is that
                                // wrapper's first child, which is handed to Block.Deserialise.
                                if (forcePoolAdjustmentNode.ChildNodes.Count > 0)
                                {
                                    if (forcePoolAdjustmentNode.ChildNodes[0].Name == "BlockToAdd")
                                    {
                                        blockToAdd = Block.Deserialise(forcePoolAdjustmentNode.ChildNodes[0].FirstChild);
                                    }
                                }
                                // Adjustments are appended in document order, which is the order
                                // Serialise wrote them, so the list order survives the round trip.
                                newForcePoolAdjustment = new GameState.ForcePoolAdjustment(gameDate, country, forcePoolAjustmentType, blockToAdd);
                                listOfForcePoolAdjustments.Add(newForcePoolAdjustment);
                                
                            }
                        }
                        break;
                    default: break;
                }
            }

            // The constructor copies the freshly built dictionary and list once more; the copies
            // hold the same Region lists and adjustment elements.
            return new ServerMessageDoAxisProductionPhase(countryValidSupplySources, germanInitialWERPS, ItalianInitialWERPS, strategicWarfareLosses,
                germanFleetMaintenance, italianFleetMaintenance, startingGermanSpecialActions, maxGermanSpecialActions, 
                startingItalianSpecialActions, maxItalianSpecialActions, germanFleetBuildAvailable, 
                italianFleetBuildAvailable, FlakBuildable, V1BuildAvailable,
                V2BuildAvailable, PloestiRestrictionsInEffect, listOfForcePoolAdjustments);
        }

        /// <summary>
        /// Passes this message's own dictionary and list to the player, not copies, so any change
        /// the player makes to them also changes this message's state. The returned production
        /// moves are wrapped as a ClientMessageProductionMovesReturn.
        /// </summary>
        public override ClientMessage CallPlayer(IPlayer player)
        {
            List<ProductionMove> productionMoves = player.DoAxisProductionPhase(this.countryValidSupplySources,
                this.germanInitialWERPS, this.ItalianInitialWERPS, this.strategicWarfareLosses,
                this.germanFleetMaintenance, this.italianFleetMaintenance,
                this.startingGermanSpecialActions, this.maxGermanSpecialActions,
                this.startingItalianSpecialActions, this.maxItalianSpecialActions,
                this.germanFleetBuildAvailable, this.italianFleetBuildAvailable,
                this.FlakBuildable, this.V1BuildAvailable, this.V2BuildAvailable,
                this.PloestiRestrictionsInEffect, this.listOfForcePoolAdjustments);
                                        
            return new ClientMessageProductionMovesReturn(productionMoves);
        }
    }

}
