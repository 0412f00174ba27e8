/*
 * Holds two messages about one strategic bombing exchange. ServerMessageDoStrategicBombingWarfare
 * carries the bomber, fighter and flak counts for both sides, the targeted WERP production, the
 * western weather, date, phase and two upgrade flags. Its CallPlayer asks an IPlayer for a list of
 * StratWarfareMove. ServerMessageReportStrategicBombingWarfare carries the same thirteen values
 * plus an Overlord flag and six outcome counts, and its CallPlayer passes them all to the IPlayer
 * and wraps the bool it returns. Both follow the same cycle: constructor, Serialise to a
 * ServerMessage XML element, static Deserialise back through the constructor, then CallPlayer.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Net.Sockets;
using System.Windows.Forms;

namespace EuropeEngulfed.NET
{
    /// <summary>
    /// Server message for strategic bombing warfare moves.
    /// </summary>
    class ServerMessageDoStrategicBombingWarfare : ServerMessagePlayerCall
    {
        /// <summary>
        /// The side this message concerns. CallPlayer refers to it as this.player because its
        /// IPlayer parameter has the same name.
        /// </summary>
        GameController.playerType player;
        /// <summary>
        /// These values are set only by the constructor and passed to the IPlayer unchanged.
        /// Nothing in this class modifies or checks them.
        /// </summary>
        uint originalWesternAlliedBombers;
        uint originalWesternAlliedFighters;
        uint WesternAlliedFlak;
        uint originalGermanBombers;
        uint originalGermanFighters;
        uint GermanFlak;
        uint targetedWERPProduction;
        /// <summary>
        /// Three enums, each written by member name and read with Enum.Parse. The element text must
        /// therefore be an existing member name, or reading throws ArgumentException.
        /// </summary>
        GameState.Weather currentWesternWeather;
        GameTurn.GameDate currentGameDate;
        GameTurn.GamePhase currentGamePhase;
        /// <summary>
        /// Both flags round-trip as "True" or "False" through bool.ToString and Boolean.Parse.
        /// </summary>
        bool upgradedEscorts;
        bool upgradeBombers;

        /// <summary>
        /// Stores all thirteen values as given. There are no collections to copy and no validation
        /// of the counts.
        /// </summary>
        public ServerMessageDoStrategicBombingWarfare(GameController.playerType player, uint originalWesternAlliedBombers,
            uint originalWesternAlliedFighters, uint WesternAlliedFlak, uint originalGermanBombers, uint originalGermanFighters,
            uint GermanFlak, uint targetedWERPProduction, GameState.Weather currentWesternWeather, GameTurn.GameDate currentGameDate,
            GameTurn.GamePhase currentGamePhase, bool upgradedEscorts, bool upgradeBombers)
        {
            // Every instance, including one built by Deserialise, gets this same pair of inherited
            // type tags.
            this.clientMessageToReturn = TCPClient.ClientMessageType.DoStrategicBombingWarfare;
            this.serverMessageExpected = TCPServer.ServerRequestMessage.StratWarfareReturn;
            this.player = player;
            this.originalWesternAlliedBombers = originalWesternAlliedBombers;
            this.originalWesternAlliedFighters = originalWesternAlliedFighters;
            this.WesternAlliedFlak = WesternAlliedFlak;
            this.originalGermanBombers = originalGermanBombers;
            this.originalGermanFighters = originalGermanFighters;
            this.GermanFlak = GermanFlak;
            this.targetedWERPProduction = targetedWERPProduction;
            this.currentWesternWeather = currentWesternWeather;
            this.currentGameDate = currentGameDate;
            this.currentGamePhase = currentGamePhase;
            this.upgradedEscorts = upgradedEscorts;
            this.upgradeBombers = upgradeBombers;
        }
        /// <summary>
        /// Writes one child element per field, in the constructor's parameter order, each holding
        /// the value's text. For example, 4 western allied fighters becomes an
        /// OriginalWesternAlliedFighters element with the text "4". Deserialise matches children by
        /// name, so element order doesn't matter to it.
        /// </summary>
        public override XmlNode Serialise(XmlDocument xml)
        {
            // The element is created by xml but not attached. The caller must append it somewhere
            // before it becomes part of the document tree.
            XmlNode node = xml.CreateElement("ServerMessage");
            XmlAttribute attrib;

            attrib = xml.CreateAttribute("ServerMessageType");
            // The type attribute is the full class name. Deserialise doesn't read it.
            attrib.Value = "ServerMessageDoStrategicBombingWarfare";
            node.Attributes.Append(attrib);

            XmlNode child = xml.CreateElement("Player");
            child.InnerText = System.Enum.GetName(typeof(GameController.playerType), player);
            node.AppendChild(child);

            child = xml.CreateElement("OriginalWesternAlliedBombers");
            child.InnerText = originalWesternAlliedBombers.ToString();
            node.AppendChild(child);

            child = xml.CreateElement("OriginalWesternAlliedFighters");
            child.InnerText = originalWesternAlliedFighters.ToString();
            node.AppendChild(child);

            child = xml.CreateElement("WesternAlliedFlak");
            child.InnerText = WesternAlliedFlak.ToString();
            node.AppendChild(child);

            child = xml.CreateElement("OriginalGermanBombers");
            child.InnerText = originalGermanBombers.ToString();
            node.AppendChild(child);

            child = xml.CreateElement("OriginalGermanFighters");
            child.InnerText = originalGermanFighters.ToString();
            node.AppendChild(child);

            child = xml.CreateElement("GermanFlak");
            child.InnerText = GermanFlak.ToString();
            node.AppendChild(child);

            child = xml.CreateElement("TargetedWERPProduction");
            child.InnerText = targetedWERPProduction.ToString();
            node.AppendChild(child);

            child = xml.CreateElement("CurrentWesternWeather");
            // Enum.GetName writes the member name, not its number, so reordering the
            // GameState.Weather members doesn't change what is written.
            child.InnerText = System.Enum.GetName(typeof(GameState.Weather), currentWesternWeather);
            node.AppendChild(child);

            child = xml.CreateElement("CurrentGameDate");
            child.InnerText = System.Enum.GetName(typeof(GameTurn.GameDate), currentGameDate);
            node.AppendChild(child);

            child = xml.CreateElement("CurrentGamePhase");
            child.InnerText = System.Enum.GetName(typeof(GameTurn.GamePhase), currentGamePhase);
            node.AppendChild(child);

            child = xml.CreateElement("UpgradedEscorts");
            child.InnerText = upgradedEscorts.ToString();
            node.AppendChild(child);

            child = xml.CreateElement("UpgradeBombers");
            child.InnerText = upgradeBombers.ToString();
            node.AppendChild(child);

            return node;
        }

        /// <summary>
        /// Every local starts at a default (AlliedPlayer, zero, Clear, JanFeb40, AlliedPlayerTurn,
        /// false), so an element absent from the XML keeps that default without any error. Unknown
        /// elements are skipped. A value that fails to parse throws out of this method, and no
        /// partial message is returned.
        /// </summary>
        public static ServerMessageDoStrategicBombingWarfare Deserialise(XmlNode node)
        {
            GameController.playerType player = GameController.playerType.AlliedPlayer;
            uint originalWesternAlliedBombers = 0;
            uint originalWesternAlliedFighters = 0;
            uint WesternAlliedFlak = 0;
            uint originalGermanBombers = 0;
            uint originalGermanFighters = 0;
            uint GermanFlak = 0;
            uint targetedWERPProduction = 0;
            // The defaults are named enum members, so a message rebuilt from sparse XML still
            // holds defined enum values.
            GameState.Weather currentWesternWeather = GameState.Weather.Clear;
            GameTurn.GameDate currentGameDate = GameTurn.GameDate.JanFeb40;
            GameTurn.GamePhase currentGamePhase = GameTurn.GamePhase.AlliedPlayerTurn;
            bool upgradedEscorts = false;
            bool upgradeBombers = false;

            // Each child is tested against every name separately. If an element appears twice, the
            // later one overwrites the earlier value.
            foreach (XmlNode child in node)
            {
                if (child.Name == "Player")
                    player = (GameController.playerType)Enum.Parse(typeof(GameController.playerType), child.InnerText);
                // The text is parsed as int before the cast to uint, so any count above 2147483647
                // throws OverflowException here even though the field is unsigned. For example, 12
                // goes from "12" to 12 to 12u, but "3000000000" fails.
                if (child.Name == "OriginalWesternAlliedBombers")
                    originalWesternAlliedBombers = (uint)(Int32.Parse(child.InnerText));
                if (child.Name == "OriginalWesternAlliedFighters")
                    originalWesternAlliedFighters = (uint)(Int32.Parse(child.InnerText));
                if (child.Name == "WesternAlliedFlak")
                    WesternAlliedFlak = (uint)(Int32.Parse(child.InnerText));
                if (child.Name == "OriginalGermanBombers")
                    originalGermanBombers = (uint)(Int32.Parse(child.InnerText));
                if (child.Name == "OriginalGermanFighters")
                    originalGermanFighters = (uint)(Int32.Parse(child.InnerText));
                if (child.Name == "GermanFlak")
                    GermanFlak = (uint)(Int32.Parse(child.InnerText));
                if (child.Name == "TargetedWERPProduction")
                    targetedWERPProduction = (uint)(Int32.Parse(child.InnerText));
                if (child.Name == "CurrentWesternWeather")
                    currentWesternWeather = (GameState.Weather)(Enum.Parse(typeof(GameState.Weather), child.InnerText));
                if (child.Name == "CurrentGameDate")
                    currentGameDate = (GameTurn.GameDate)(Enum.Parse(typeof(GameTurn.GameDate), child.InnerText));
                if (child.Name == "CurrentGamePhase")
                    currentGamePhase = (GameTurn.GamePhase)(Enum.Parse(typeof(GameTurn.GamePhase), child.InnerText));
                if (child.Name == "UpgradedEscorts")
                    upgradedEscorts = Boolean.Parse(child.InnerText);
                if (child.Name == "UpgradeBombers")
                    upgradeBombers = Boolean.Parse(child.InnerText);
            }

            // The arguments follow the constructor's parameter order. Several adjacent parameters
            // are uint, so swapping two of them still compiles and silently exchanges the values.
            return new ServerMessageDoStrategicBombingWarfare(player, originalWesternAlliedBombers,
                originalWesternAlliedFighters, WesternAlliedFlak, originalGermanBombers, originalGermanFighters,
                GermanFlak, targetedWERPProduction, currentWesternWeather, currentGameDate, currentGamePhase,
                upgradedEscorts, upgradeBombers);
        }

        /// <summary>
        /// The parameter player is the IPlayer being asked, and this.player is the stored side.
        /// </summary>
        public override ClientMessage CallPlayer(IPlayer player)
        {
            List<StratWarfareMove> returnVal = player.DoStrategicBombingWarfare(this.player, originalWesternAlliedBombers, originalWesternAlliedFighters,
                WesternAlliedFlak, originalGermanBombers, originalGermanFighters, GermanFlak, targetedWERPProduction,
                currentWesternWeather, currentGameDate, currentGamePhase, upgradedEscorts, upgradeBombers);
            // The returned list is handed to the reply as is, without being copied here.
            return new ClientMessageDoStrategicBombingWarfareReturn(returnVal);
        }
    }

    /// <summary>
    /// Server message for the player to report the results of the strategic bombing warfare moves.
    /// </summary>
    class ServerMessageReportStrategicBombingWarfare : ServerMessagePlayerCall
    {
        /// <summary>
        /// The first thirteen fields mirror ServerMessageDoStrategicBombingWarfare and use the same
        /// element names and parsing. The fields from operationOverlord onward exist only in this
        /// message.
        /// </summary>
        GameController.playerType player;
        uint originalWesternAlliedBombers;
        uint originalWesternAlliedFighters;
        uint WesternAlliedFlak;
        uint originalGermanBombers;
        uint originalGermanFighters;
        uint GermanFlak;
        uint targetedWERPProduction;
        GameState.Weather currentWesternWeather;
        GameTurn.GameDate currentGameDate;
        GameTurn.GamePhase currentGamePhase;
        bool upgradedEscorts;
        bool upgradeBombers;
        bool operationOverlord;
        /// <summary>
        /// Six outcome counts stored as int rather than uint. They are parsed straight with
        /// Int32.Parse with no cast, and nothing checks their sign.
        /// </summary>
        int numEscortsShotDown;
        int numInterceptorsShotDownByEscorts;
        int numInterceptorsShotDownByBombers;
        int numBombersShotDownByInterceptors;
        int numBombersShotDownByFlak;
        int numStrategicBombHits;

        /// <summary>
        /// Takes twenty values in field declaration order. The six outcome counts at the end are
        /// all int, so a positional swap between them compiles and goes unnoticed.
        /// </summary>
        public ServerMessageReportStrategicBombingWarfare(GameController.playerType player, uint originalWesternAlliedBombers,
            uint originalWesternAlliedFighters, uint WesternAlliedFlak, uint originalGermanBombers, uint originalGermanFighters,
            uint GermanFlak, uint targetedWERPProduction, GameState.Weather currentWesternWeather, GameTurn.GameDate currentGameDate,
            GameTurn.GamePhase currentGamePhase, bool upgradedEscorts, bool upgradeBombers, bool operationOverlord,
            int numEscortsShotDown, int numInterceptorsShotDownByEscorts, int numInterceptorsShotDownByBombers,
            int numBombersShotDownByInterceptors, int numBombersShotDownByFlak, int numStrategicBombHits)
        {
            this.clientMessageToReturn = TCPClient.ClientMessageType.ReportStrategicBombingWarfare;
            // Unlike the Do message, the expected reply is boolReturn, which matches the bool that
            // CallPlayer obtains from the IPlayer.
            this.serverMessageExpected = TCPServer.ServerRequestMessage.boolReturn;
            this.player = player;
            this.originalWesternAlliedBombers = originalWesternAlliedBombers;
            this.originalWesternAlliedFighters = originalWesternAlliedFighters;
            this.WesternAlliedFlak = WesternAlliedFlak;
            this.originalGermanBombers = originalGermanBombers;
            this.originalGermanFighters = originalGermanFighters;
            this.GermanFlak = GermanFlak;
            this.targetedWERPProduction = targetedWERPProduction;
            this.currentWesternWeather = currentWesternWeather;
            this.currentGameDate = currentGameDate;
            this.currentGamePhase = currentGamePhase;
            this.upgradedEscorts = upgradedEscorts;
            this.upgradeBombers = upgradeBombers;
            this.operationOverlord = operationOverlord;
            this.numEscortsShotDown = numEscortsShotDown;
            this.numInterceptorsShotDownByEscorts = numInterceptorsShotDownByEscorts;
            this.numInterceptorsShotDownByBombers = numInterceptorsShotDownByBombers;
            this.numBombersShotDownByInterceptors = numBombersShotDownByInterceptors;
            this.numBombersShotDownByFlak = numBombersShotDownByFlak;
            this.numStrategicBombHits = numStrategicBombHits;
        }
        /// <summary>
        /// Writes the shared thirteen elements exactly as the Do message does, then seven more:
        /// OperationOverlord and the six outcome counts, each as boolean or decimal text.
        /// </summary>
        public override XmlNode Serialise(XmlDocument xml)
        {
            XmlNode node = xml.CreateElement("ServerMessage");
            XmlAttribute attrib;

            attrib = xml.CreateAttribute("ServerMessageType");
            // ServerMessageDoStrategicBombingWarfare.Deserialise would read this element without
            // error and ignore the seven extra children. This attribute is therefore the only part
            // of the element that marks it as a report rather than a request.
            attrib.Value = "ServerMessageReportStrategicBombingWarfare";
            node.Attributes.Append(attrib);

            XmlNode child = xml.CreateElement("Player");
            child.InnerText = System.Enum.GetName(typeof(GameController.playerType), player);
            node.AppendChild(child);

            child = xml.CreateElement("OriginalWesternAlliedBombers");
            child.InnerText = originalWesternAlliedBombers.ToString();
            node.AppendChild(child);

            child = xml.CreateElement("OriginalWesternAlliedFighters");
            child.InnerText = originalWesternAlliedFighters.ToString();
            node.AppendChild(child);

            child = xml.CreateElement("WesternAlliedFlak");
            child.InnerText = WesternAlliedFlak.ToString();
            node.AppendChild(child);

            child = xml.CreateElement("OriginalGermanBombers");
            child.InnerText = originalGermanBombers.ToString();
            node.AppendChild(child);

            child = xml.CreateElement("OriginalGermanFighters");
            child.InnerText = originalGermanFighters.ToString();
            node.AppendChild(child);

            child = xml.CreateElement("GermanFlak");
            child.InnerText = GermanFlak.ToString();
            node.AppendChild(child);

            child = xml.CreateElement("TargetedWERPProduction");
            child.InnerText = targetedWERPProduction.ToString();
            node.AppendChild(child);

            child = xml.CreateElement("CurrentWesternWeather");
            child.InnerText = System.Enum.GetName(typeof(GameState.Weather), currentWesternWeather);
            node.AppendChild(child);

            child = xml.CreateElement("CurrentGameDate");
            child.InnerText = System.Enum.GetName(typeof(GameTurn.GameDate), currentGameDate);
            node.AppendChild(child);

            child = xml.CreateElement("CurrentGamePhase");
            child.InnerText = System.Enum.GetName(typeof(GameTurn.GamePhase), currentGamePhase);
            node.AppendChild(child);

            child = xml.CreateElement("UpgradedEscorts");
            child.InnerText = upgradedEscorts.ToString();
            node.AppendChild(child);

            child = xml.CreateElement("UpgradeBombers");
            child.InnerText = upgradeBombers.ToString();
            node.AppendChild(child);

            child = xml.CreateElement("OperationOverlord");
            child.InnerText = operationOverlord.ToString();
            node.AppendChild(child);

            child = xml.CreateElement("NumEscortsShotDown");
            child.InnerText = numEscortsShotDown.ToString();
            node.AppendChild(child);

            child = xml.CreateElement("NumInterceptorsShotDownByEscorts");
            child.InnerText = numInterceptorsShotDownByEscorts.ToString();
            node.AppendChild(child);

            child = xml.CreateElement("NumInterceptorsShotDownByBombers");
            child.InnerText = numInterceptorsShotDownByBombers.ToString();
            node.AppendChild(child);

            child = xml.CreateElement("NumBombersShotDownByInterceptors");
            child.InnerText = numBombersShotDownByInterceptors.ToString();
            node.AppendChild(child);

            child = xml.CreateElement("NumBombersShotDownByFlak");
            child.InnerText = numBombersShotDownByFlak.ToString();
            node.AppendChild(child);

            // For example, a numStrategicBombHits of 3 is written as the text "3" and read back by
            // Int32.Parse as 3.
            child = xml.CreateElement("NumStrategicBombHits");
            child.InnerText = numStrategicBombHits.ToString();
            node.AppendChild(child);

            return node;
        }

        /// <summary>
        /// Defaults match the Do message for the shared values and are false or zero for the new
        /// ones, so a report missing an outcome element reads as zero for that count.
        /// </summary>
        public static ServerMessageReportStrategicBombingWarfare Deserialise(XmlNode node)
        {
            GameController.playerType player = GameController.playerType.AlliedPlayer;
            uint originalWesternAlliedBombers = 0;
            uint originalWesternAlliedFighters = 0;
            uint WesternAlliedFlak = 0;
            uint originalGermanBombers = 0;
            uint originalGermanFighters = 0;
            uint GermanFlak = 0;
            uint targetedWERPProduction = 0;
            GameState.Weather currentWesternWeather = GameState.Weather.Clear;
            GameTurn.GameDate currentGameDate = GameTurn.GameDate.JanFeb40;
            GameTurn.GamePhase currentGamePhase = GameTurn.GamePhase.AlliedPlayerTurn;
            bool upgradedEscorts = false;
            bool upgradeBombers = false;
            bool operationOverlord = false;
            int numEscortsShotDown = 0;
            int numInterceptorsShotDownByEscorts = 0;
            int numInterceptorsShotDownByBombers = 0;
            int numBombersShotDownByInterceptors = 0;
            int numBombersShotDownByFlak = 0;
            int numStrategicBombHits = 0;

            // As in the Do message, a repeated child overwrites the earlier value, and unknown
            // children are skipped.
            foreach (XmlNode child in node)
            {
                if (child.Name == "Player")
                    player = (GameController.playerType)Enum.Parse(typeof(GameController.playerType), child.InnerText);
                // Uses the same int-then-uint conversion as the Do message, with the same upper
                // limit of 2147483647 for each unsigned count.
                if (child.Name == "OriginalWesternAlliedBombers")
                    originalWesternAlliedBombers = (uint)(Int32.Parse(child.InnerText));
                if (child.Name == "OriginalWesternAlliedFighters")
                    originalWesternAlliedFighters = (uint)(Int32.Parse(child.InnerText));
                if (child.Name == "WesternAlliedFlak")
                    WesternAlliedFlak = (uint)(Int32.Parse(child.InnerText));
                if (child.Name == "OriginalGermanBombers")
                    originalGermanBombers = (uint)(Int32.Parse(child.InnerText));
                if (child.Name == "OriginalGermanFighters")
                    originalGermanFighters = (uint)(Int32.Parse(child.InnerText));
                if (child.Name == "GermanFlak")
                    GermanFlak = (uint)(Int32.Parse(child.InnerText));
                if (child.Name == "TargetedWERPProduction")
                    targetedWERPProduction = (uint)(Int32.Parse(child.InnerText));
                if (child.Name == "CurrentWesternWeather")
                    currentWesternWeather = (GameState.Weather)(Enum.Parse(typeof(GameState.Weather), child.InnerText));
                if (child.Name == "CurrentGameDate")
                    currentGameDate = (GameTurn.GameDate)(Enum.Parse(typeof(GameTurn.GameDate), child.InnerText));
                if (child.Name == "CurrentGamePhase")
                    currentGamePhase = (GameTurn.GamePhase)(Enum.Parse(typeof(GameTurn.GamePhase), child.InnerText));
                if (child.Name == "UpgradedEscorts")
                    upgradedEscorts = Boolean.Parse(child.InnerText);
                if (child.Name == "UpgradeBombers")
                    upgradeBombers = Boolean.Parse(child.InnerText);
                if (child.Name == "OperationOverlord")
                    operationOverlord = Boolean.Parse(child.InnerText);
                // The outcome counts need no cast. Any text that Int32.Parse accepts, negative
                // numbers included, is stored.
                if (child.Name == "NumEscortsShotDown")
                    numEscortsShotDown = Int32.Parse(child.InnerText);
                if (child.Name == "NumInterceptorsShotDownByEscorts")
                    numInterceptorsShotDownByEscorts = Int32.Parse(child.InnerText);
                if (child.Name == "NumInterceptorsShotDownByBombers")
                    numInterceptorsShotDownByBombers = Int32.Parse(child.InnerText);
                if (child.Name == "NumBombersShotDownByInterceptors")
                    numBombersShotDownByInterceptors = Int32.Parse(child.InnerText);
                if (child.Name == "NumBombersShotDownByFlak")
                    numBombersShotDownByFlak = Int32.Parse(child.InnerText);
                if (child.Name == "NumStrategicBombHits")
                    numStrategicBombHits = Int32.Parse(child.InnerText);
            }

            // The six int values at the end must stay in the constructor's parameter order, since
            // they share a type and a mix-up would compile.
            return new ServerMessageReportStrategicBombingWarfare(player, originalWesternAlliedBombers,
                originalWesternAlliedFighters, WesternAlliedFlak, originalGermanBombers, originalGermanFighters,
                GermanFlak, targetedWERPProduction, currentWesternWeather, currentGameDate, currentGamePhase,
                upgradedEscorts, upgradeBombers, operationOverlord, numEscortsShotDown, numInterceptorsShotDownByEscorts,
                numInterceptorsShotDownByBombers, numBombersShotDownByInterceptors, numBombersShotDownByFlak,
                numStrategicBombHits);
        }

        /// <summary>
        /// Forwards all twenty values to the IPlayer. The parameter named player hides the field,
        /// which is why the stored side is read through this.player.
        /// </summary>
        public override ClientMessage CallPlayer(IPlayer player)
        {
            bool returnVal = player.ReportStrategicBombingWarfare(this.player, originalWesternAlliedBombers, originalWesternAlliedFighters,
                WesternAlliedFlak, originalGermanBombers, originalGermanFighters, GermanFlak, targetedWERPProduction,
                currentWesternWeather, currentGameDate, currentGamePhase, upgradedEscorts, upgradeBombers, 
                operationOverlord, numEscortsShotDown, numInterceptorsShotDownByEscorts, numInterceptorsShotDownByBombers,
                numBombersShotDownByInterceptors, numBombersShotDownByFlak, numStrategicBombHits);
            // The bool from the IPlayer goes into the reply unchanged.
            return new ClientMessageBoolReturn(returnVal);
        }
    }
}
