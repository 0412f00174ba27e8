/*
 * Carries everything a defending player needs to resolve a combat. That is the region, the assault
 * and counterattack flags, per-country GSU counts for defender and attacker, the countries
 * spending SA for breakthrough combat, and the combat moves already taken. Serialise writes it
 * under the "DoDefenderCombat" tag, and ServerMessage.Deserialise routes it back to the
 * Deserialise here. CallPlayer passes everything to the player's DoDefenderCombat and returns the
 * chosen step losses wrapped in a ClientMessageDoDefenderCombatReturn. The constructor copies each
 * collection and turns null into an empty one, so serialisation never meets a null collection.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace EuropeEngulfed.NET
{
    class ServerMessageDoDefenderCombat : ServerMessagePlayerCall
    {
        private GameController.playerType defendingPlayer;
        private MapInfo.RegionID regionID;
        private bool assault;
        /// <summary>
        /// Maps a country to the number of GSUs selected for the defence; as in any dictionary,
        /// each country appears at most once.
        /// </summary>
        private Dictionary<MapInfo.CountryID, int> defendingGSUSelections;
        /// <summary>
        /// Same shape for the attacking side, written under its own container so the two maps stay
        /// apart in the XML.
        /// </summary>
        private Dictionary<MapInfo.CountryID, int> attackingGSUSelections;
        private bool counterAttack;
        private List<MapInfo.CountryID> countriesSpendingSAForBreakThroughCombat;
        private List<CombatMove> combatMovesAlreadyTaken;

        public ServerMessageDoDefenderCombat(GameController.playerType defendingPlayer, MapInfo.RegionID regionID, bool assault, Dictionary<MapInfo.CountryID, int> defendingGSUSelections, Dictionary<MapInfo.CountryID, int> attackingGSUSelections, bool counterAttack, List<MapInfo.CountryID> countriesSpendingSAForBreakThroughCombat, List<CombatMove> combatMovesAlreadyTaken)
        {
            clientMessageToReturn = TCPClient.ClientMessageType.DoDefenderCombat;
            // The awaited reply kind pairs with the ClientMessageDoDefenderCombatReturn built in
            // CallPlayer.
            serverMessageExpected = TCPServer.ServerRequestMessage.DoDefenderCombatReturn;

            this.defendingPlayer = defendingPlayer;
            this.regionID = regionID;
            this.assault = assault;

            // The dictionary is copied, so counts the caller changes after construction are not
            // seen here.
            if (defendingGSUSelections != null) this.defendingGSUSelections = new Dictionary<MapInfo.CountryID, int>(defendingGSUSelections);
            else this.defendingGSUSelections = new Dictionary<MapInfo.CountryID, int>();

            if (attackingGSUSelections != null) this.attackingGSUSelections = new Dictionary<MapInfo.CountryID, int>(attackingGSUSelections);
            else this.attackingGSUSelections = new Dictionary<MapInfo.CountryID, int>();

            this.counterAttack = counterAttack;

            if (countriesSpendingSAForBreakThroughCombat != null) this.countriesSpendingSAForBreakThroughCombat = new List<MapInfo.CountryID>(countriesSpendingSAForBreakThroughCombat);
            else this.countriesSpendingSAForBreakThroughCombat = new List<MapInfo.CountryID>();

            if (combatMovesAlreadyTaken != null) this.combatMovesAlreadyTaken = new List<CombatMove>(combatMovesAlreadyTaken);
            else this.combatMovesAlreadyTaken = new List<CombatMove>();
        }

        public override XmlNode Serialise(XmlDocument xml)
        {
            XmlNode nodeServerMessage = xml.CreateElement("ServerMessage");

            XmlAttribute serverMessageTypeAtt = xml.CreateAttribute("ServerMessageType");
            serverMessageTypeAtt.Value = "DoDefenderCombat";
            nodeServerMessage.Attributes.Append(serverMessageTypeAtt);

            XmlNode nodeDefendingPlayer = xml.CreateElement("DefendingPlayer");
            nodeDefendingPlayer.InnerText = Enum.GetName(typeof(GameController.playerType), defendingPlayer);
            nodeServerMessage.AppendChild(nodeDefendingPlayer);

            XmlNode nodeRegionID = xml.CreateElement("RegionID");
            nodeRegionID.InnerText = Enum.GetName(typeof(MapInfo.RegionID), regionID);
            nodeServerMessage.AppendChild(nodeRegionID);

            XmlNode nodeAssault = xml.CreateElement("Assault");
            nodeAssault.InnerText = assault.ToString();
            nodeServerMessage.AppendChild(nodeAssault);

            // Each entry becomes a GSUSelection element that holds its data in attributes rather
            // than inner text. For example, a count of 2 is written as number="2" beside a country
            // attribute holding the enum name.
            XmlNode nodeDefendingGSUSelections = xml.CreateElement("DefendingGSUSelections");
            MapInfo.CountryID tempCountry;
            XmlAttribute countryAtt, numberAtt;
            XmlNode nodeDefendingGSUSelection;
            // Children follow the dictionary's key enumeration order. Deserialise does not depend
            // on that order because it rebuilds a dictionary.
            foreach (MapInfo.CountryID countryID in defendingGSUSelections.Keys)
            {
                tempCountry = countryID;
                countryAtt = xml.CreateAttribute("country");
                numberAtt = xml.CreateAttribute("number");
                nodeDefendingGSUSelection = xml.CreateElement("GSUSelection");
                countryAtt.Value = Enum.GetName(typeof(MapInfo.CountryID), tempCountry);
                numberAtt.Value = defendingGSUSelections[tempCountry].ToString();
                nodeDefendingGSUSelection.Attributes.Append(countryAtt);
                nodeDefendingGSUSelection.Attributes.Append(numberAtt);
                nodeDefendingGSUSelections.AppendChild(nodeDefendingGSUSelection);
            }
            nodeServerMessage.AppendChild(nodeDefendingGSUSelections);

            // The attacking map reuses the same element name, attributes and loop variables; only
            // the container element differs.
            XmlNode nodeAttackingGSUSelections = xml.CreateElement("AttackingGSUSelections");
            foreach (MapInfo.CountryID countryID in attackingGSUSelections.Keys)
            {
                tempCountry = countryID;
                countryAtt = xml.CreateAttribute("country");
                numberAtt = xml.CreateAttribute("number");
                nodeDefendingGSUSelection = xml.CreateElement("GSUSelection");
                countryAtt.Value = Enum.GetName(typeof(MapInfo.CountryID), tempCountry);
                numberAtt.Value = attackingGSUSelections[tempCountry].ToString();
                nodeDefendingGSUSelection.Attributes.Append(countryAtt);
                nodeDefendingGSUSelection.Attributes.Append(numberAtt);
                nodeAttackingGSUSelections.AppendChild(nodeDefendingGSUSelection);
            }
            nodeServerMessage.AppendChild(nodeAttackingGSUSelections);

            XmlNode nodeCounterAttack = xml.CreateElement("CounterAttack");
            nodeCounterAttack.InnerText = counterAttack.ToString();
            nodeServerMessage.AppendChild(nodeCounterAttack);

            // The container name differs from the one in ServerMessageAskForDefenderOptions, but
            // the child name CountrySpendingSA is the same.
            XmlNode nodeCountriesSpendingSAForBreakThroughCombat = xml.CreateElement("CountriesSpendingSAForBreakThroughCombat");
            XmlNode subNodeCSSA;
            foreach (MapInfo.CountryID country in countriesSpendingSAForBreakThroughCombat)
            {
                subNodeCSSA = xml.CreateElement("CountrySpendingSA");
                subNodeCSSA.InnerText = Enum.GetName(typeof(MapInfo.CountryID),country);
                nodeCountriesSpendingSAForBreakThroughCombat.AppendChild(subNodeCSSA);
            }
            nodeServerMessage.AppendChild(nodeCountriesSpendingSAForBreakThroughCombat);

            // Uses the same wrapper scheme: one CombatMoveNode per move, holding that move's
            // serialised node as its only child.
            XmlNode nodeCombatMovesAlreadyTaken = xml.CreateElement("CombatMovesAlreadyTaken");
            XmlNode subNodeCMAT;
            foreach(CombatMove combatMove in combatMovesAlreadyTaken)
            {
                subNodeCMAT = xml.CreateElement("CombatMoveNode");
                subNodeCMAT.AppendChild(combatMove.Serialise(xml));
                nodeCombatMovesAlreadyTaken.AppendChild(subNodeCMAT);
            }
            nodeServerMessage.AppendChild(nodeCombatMovesAlreadyTaken);

            return nodeServerMessage;
        }

        /// <summary>
        /// Elements that are absent leave AlliedPlayer, AtlanticOcean, false flags and empty
        /// collections. A malformed value makes its Parse call throw rather than fall back to a
        /// default.
        /// </summary>
        public static ServerMessageDoDefenderCombat Deserialise(XmlNode node)
        {
            GameController.playerType defendingPlayer = GameController.playerType.AlliedPlayer;
            MapInfo.RegionID regionID = MapInfo.RegionID.AtlanticOcean;
            bool assault = false;
            Dictionary<MapInfo.CountryID, int> defendingGSUSelections = new Dictionary<MapInfo.CountryID, int>();
            Dictionary<MapInfo.CountryID, int> attackingGSUSelections = new Dictionary<MapInfo.CountryID, int>();
            bool counterAttack = false;
            List<MapInfo.CountryID> countriesSpendingSAForBreakThroughCombat = new List<MapInfo.CountryID>();
            List<CombatMove> combatMovesAlreadyTaken = new List<CombatMove>();

            XmlNode tempNode;
            foreach (XmlNode parameterNode in node)
            {
                if (parameterNode.Name == "DefendingPlayer") defendingPlayer = (GameController.playerType)Enum.Parse(typeof(GameController.playerType), parameterNode.InnerText);
                if (parameterNode.Name == "RegionID") regionID = (MapInfo.RegionID)Enum.Parse(typeof(MapInfo.RegionID), parameterNode.InnerText);
                if (parameterNode.Name == "Assault") assault = Boolean.Parse(parameterNode.InnerText);
                if (parameterNode.Name == "DefendingGSUSelections")
                {
                    // Every child is read without a name check and must carry both attributes; a
                    // missing attribute gives null from the indexer, and reading Value then
                    // throws. A country listed twice makes Dictionary.Add throw an
                    // ArgumentException, while Serialise writes each key only once.
                    foreach (object nodeObj in parameterNode)
                    {
                        tempNode = (XmlNode)nodeObj;
                        // The number attribute is parsed as an Int32, so "2" yields 2, and the
                        // country name goes through Enum.Parse.
                        defendingGSUSelections.Add((MapInfo.CountryID)Enum.Parse(typeof(MapInfo.CountryID), tempNode.Attributes["country"].Value), Int32.Parse(tempNode.Attributes["number"].Value));
                    }
                }
                if (parameterNode.Name == "AttackingGSUSelections")
                {
                    foreach (object nodeObj in parameterNode)
                    {
                        tempNode = (XmlNode)nodeObj;
                        // Follows the same rules as the defending map but fills its own
                        // dictionary.
                        attackingGSUSelections.Add((MapInfo.CountryID)Enum.Parse(typeof(MapInfo.CountryID), tempNode.Attributes["country"].Value), Int32.Parse(tempNode.Attributes["number"].Value));
                    }
                }
                if (parameterNode.Name == "CounterAttack") counterAttack = Boolean.Parse(parameterNode.InnerText);
                if (parameterNode.Name == "CountriesSpendingSAForBreakThroughCombat")
                {
                    foreach (XmlNode subNode in parameterNode)
                    {
                        if (subNode.Name == "CountrySpendingSA")
                        {
                            countriesSpendingSAForBreakThroughCombat.Add((MapInfo.CountryID)Enum.Parse(typeof(MapInfo.CountryID), subNode.InnerText));
                        }
                    }
                }
                if (parameterNode.Name == "CombatMovesAlreadyTaken")
                {
                    foreach (XmlNode subNode in parameterNode)
                    {
                        if (subNode.Name == "CombatMoveNode")
                        {
                            // Only the first child of each wrapper is read; any further children
                            // are ignored.
                            combatMovesAlreadyTaken.Add((CombatMove)CombatMove.Deserialise(subNode.ChildNodes[0]));//each node should have 1 sub node with the data
                        }
                    }
                }
            }

            return new ServerMessageDoDefenderCombat(defendingPlayer, regionID, assault, defendingGSUSelections, attackingGSUSelections, counterAttack, countriesSpendingSAForBreakThroughCombat, combatMovesAlreadyTaken);
        }

        /// <summary>
        /// The player's result maps each PlayingPiece to a step-loss count and is sent back inside
        /// the reply.
        /// </summary>
        public override ClientMessage CallPlayer(IPlayer player)
        {
            Dictionary<PlayingPiece, int> playerSelectedStepLosses = player.DoDefenderCombat(defendingPlayer, regionID, assault, defendingGSUSelections, attackingGSUSelections, counterAttack, countriesSpendingSAForBreakThroughCombat, combatMovesAlreadyTaken);
            return new ClientMessageDoDefenderCombatReturn(playerSelectedStepLosses);
        }
    }
}
