/*
 * Asks the defending player how to respond to a combat in a region. It carries whether GSUs are to
 * be selected, whether this is breakthrough combat or an assault, which countries are spending SA,
 * and the combat moves already taken. Serialise writes all of it under the "AskForDefenderOptions"
 * tag, and the receiving side rebuilds it through ServerMessage.Deserialise and then this
 * Deserialise. CallPlayer asks the player through AskDefenderForDefenderOptions and wraps the
 * chosen options in a ClientMessageAskForDefenderOptionsReturn. The constructor copies both lists,
 * so later changes to the caller's lists do not reach the message.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace EuropeEngulfed.NET
{
    class ServerMessageAskForDefenderOptions : ServerMessagePlayerCall
    {
        private GameController.playerType defendingPlayer;
        private MapInfo.RegionID regionID;
        private bool selectGSUs;
        private bool breakThroughCombat;
        private bool assault;
        private List<MapInfo.CountryID> countriesSpendingSA;
        /// <summary>
        /// Holds the player's answer from CallPlayer. It is never serialised and keeps its default
        /// until CallPlayer runs.
        /// </summary>
        private GameController.defenderOptions defenderOptionsReturned;
        private List<CombatMove> combatMovesAlreadyTaken;

        public ServerMessageAskForDefenderOptions(GameController.playerType defendingPlayer, MapInfo.RegionID regionID, bool selectGSUs, bool breakThroughCombat, bool assault, List<MapInfo.CountryID> countriesSpendingSA, List<CombatMove> combatMovesAlreadyTaken)
        {
            this.defendingPlayer = defendingPlayer;

            clientMessageToReturn = TCPClient.ClientMessageType.AskForDefenderOptions;
            // The awaited reply kind pairs with the ClientMessageAskForDefenderOptionsReturn built
            // in CallPlayer.
            serverMessageExpected = TCPServer.ServerRequestMessage.AskForDefenderOptionsReturn;//defender options return

            this.regionID = regionID;
            this.selectGSUs = selectGSUs;
            this.breakThroughCombat = breakThroughCombat;
            this.assault = assault;
            // A null list becomes an empty one, so Serialise can always enumerate it. An empty
            // list is written as an empty container element rather than being left out.
            if(countriesSpendingSA != null) this.countriesSpendingSA = new List<MapInfo.CountryID>(countriesSpendingSA);
            else this.countriesSpendingSA = new List<MapInfo.CountryID>();
            // Moves get the same null handling. Only the list is copied; the CombatMove objects
            // themselves are shared with the caller.
            if(combatMovesAlreadyTaken != null) this.combatMovesAlreadyTaken = new List<CombatMove>(combatMovesAlreadyTaken);
            else this.combatMovesAlreadyTaken = new List<CombatMove>();
        }

        public override XmlNode Serialise(XmlDocument xml)
        {
            XmlNode nodeServerMessage = xml.CreateElement("ServerMessage");

            XmlAttribute serverMessageTypeAtt = xml.CreateAttribute("ServerMessageType");
            serverMessageTypeAtt.Value = "AskForDefenderOptions";
            nodeServerMessage.Attributes.Append(serverMessageTypeAtt);

            XmlNode nodeDefendingPlayer = xml.CreateElement("DefendingPlayer");
            nodeDefendingPlayer.InnerText = Enum.GetName(typeof(GameController.playerType), defendingPlayer);
            nodeServerMessage.AppendChild(nodeDefendingPlayer);

            XmlNode nodeRegionID = xml.CreateElement("RegionID");
            nodeRegionID.InnerText = Enum.GetName(typeof(MapInfo.RegionID), regionID);
            nodeServerMessage.AppendChild(nodeRegionID);

            XmlNode nodeSelectGSUs = xml.CreateElement("SelectGSUs");
            // Boolean.ToString writes "True" or "False", which Boolean.Parse reads back in
            // Deserialise.
            nodeSelectGSUs.InnerText = selectGSUs.ToString();
            nodeServerMessage.AppendChild(nodeSelectGSUs);

            XmlNode nodeBreakThroughCombat = xml.CreateElement("BreakThroughCombat");
            nodeBreakThroughCombat.InnerText = breakThroughCombat.ToString();
            nodeServerMessage.AppendChild(nodeBreakThroughCombat);

            XmlNode nodeAssault = xml.CreateElement("Assault");
            nodeAssault.InnerText = assault.ToString();
            nodeServerMessage.AppendChild(nodeAssault);

            // Each country becomes its own CountrySpendingSA child holding the enum name, in list
            // order. For example, two countries give two children, and an empty list gives an
            // empty CountriesSpendingSA element.
            XmlNode nodeCountriesSpendingSA = xml.CreateElement("CountriesSpendingSA");
            XmlNode subNodeCSSA;
            foreach(MapInfo.CountryID country in countriesSpendingSA)
            {
                subNodeCSSA = xml.CreateElement("CountrySpendingSA");
                subNodeCSSA.InnerText = Enum.GetName(typeof(MapInfo.CountryID),country);
                nodeCountriesSpendingSA.AppendChild(subNodeCSSA);
            }
            nodeServerMessage.AppendChild(nodeCountriesSpendingSA);

            XmlNode nodeCombatMovesAlreadyTaken = xml.CreateElement("CombatMovesAlreadyTaken");
            XmlNode subNodeCMAT;
            foreach(CombatMove combatMove in combatMovesAlreadyTaken)
            {
                // Each move is wrapped in a CombatMoveNode element whose only child is whatever
                // CombatMove.Serialise returns. This lets Deserialise take ChildNodes[0] without
                // knowing that child's element name.
                subNodeCMAT = xml.CreateElement("CombatMoveNode");
                subNodeCMAT.AppendChild(combatMove.Serialise(xml));
                nodeCombatMovesAlreadyTaken.AppendChild(subNodeCMAT);
            }
            nodeServerMessage.AppendChild(nodeCombatMovesAlreadyTaken);

            return nodeServerMessage;
        }

        /// <summary>
        /// Missing elements keep their defaults: AlliedPlayer, Albania, false for each flag and
        /// empty lists. Elements with unknown names are ignored, and an unknown enum name makes
        /// Enum.Parse throw.
        /// </summary>
        public static ServerMessageAskForDefenderOptions Deserialise(XmlNode node)
        {
            GameController.playerType defendingPlayer = GameController.playerType.AlliedPlayer;
            MapInfo.RegionID regionID = MapInfo.RegionID.Albania;
            bool selectGSUs = false;
            bool breakThroughCombat = false;
            bool assault = false;
            List<MapInfo.CountryID> countriesSpendingSA = new List<MapInfo.CountryID>();
            List<CombatMove> combatMovesAlreadyTaken = new List<CombatMove>();

            foreach (XmlNode parameterNode in node)
            {
                if (parameterNode.Name == "DefendingPlayer") defendingPlayer = (GameController.playerType)Enum.Parse(typeof(GameController.playerType), parameterNode.InnerText);
                if (parameterNode.Name == "RegionID") regionID = (MapInfo.RegionID)Enum.Parse(typeof(MapInfo.RegionID), parameterNode.InnerText);
                if (parameterNode.Name == "SelectGSUs") selectGSUs = Boolean.Parse(parameterNode.InnerText);
                if (parameterNode.Name == "BreakThroughCombat") breakThroughCombat = Boolean.Parse(parameterNode.InnerText);
                if (parameterNode.Name == "Assault") assault = Boolean.Parse(parameterNode.InnerText);
                if (parameterNode.Name == "CountriesSpendingSA")
                {
                    foreach (XmlNode subNode in parameterNode)
                    {
                        // Children with any other name are skipped.
                        if (subNode.Name == "CountrySpendingSA")
                        {
                            countriesSpendingSA.Add((MapInfo.CountryID)Enum.Parse(typeof(MapInfo.CountryID), subNode.InnerText));
                        }
                    }
                }
                if (parameterNode.Name == "CombatMovesAlreadyTaken")
                {
                    foreach (XmlNode subNode in parameterNode)
                    {
                        if (subNode.Name == "CombatMoveNode")
                        {
                            // Only the first child of each wrapper is passed to
                            // CombatMove.Deserialise; any further children are ignored.
                            combatMovesAlreadyTaken.Add((CombatMove)CombatMove.Deserialise(subNode.ChildNodes[0]));//each node should have 1 sub node with the data
                        }
                    }
                }
            }

            return new ServerMessageAskForDefenderOptions(defendingPlayer, regionID, selectGSUs, breakThroughCombat, assault, countriesSpendingSA, combatMovesAlreadyTaken);
        }

        /// <summary>
        /// The answer is stored in defenderOptionsReturned and then wrapped as the reply.
        /// </summary>
        public override ClientMessage CallPlayer(IPlayer player)
        {
            defenderOptionsReturned = player.AskDefenderForDefenderOptions(defendingPlayer, regionID, selectGSUs, breakThroughCombat, assault, countriesSpendingSA, combatMovesAlreadyTaken);
            return new ClientMessageAskForDefenderOptionsReturn(defenderOptionsReturned);
        }
    }
}
