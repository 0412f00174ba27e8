/*
 * Carries one battle question: which counter-attack option the defending player takes in a region,
 * given the combat moves made so far. The constructor fills three fields. Serialise writes them as
 * a ServerMessage XML element, and the static Deserialise reads such an element back through the
 * same constructor. CallPlayer passes the values to an IPlayer and wraps the chosen option in a
 * ClientMessageDefenderCounterAttackOptionsReturn.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Net.Sockets;
using System.Windows.Forms;

namespace EuropeEngulfed.NET
{
    /// <summary>
    /// Server message asking the defender which counter-attack option to take in a battle.
    /// </summary>
    class ServerMessageAskDefenderForCounterAttack : ServerMessagePlayerCall
    {
        GameController.playerType defendingPlayer;
        MapInfo.RegionID battleRegion;
        /// <summary>
        /// Never null after construction, so Serialise and CallPlayer iterate it without a check.
        /// </summary>
        List<CombatMove> combatMovesAlreadyTaken;

        public ServerMessageAskDefenderForCounterAttack(GameController.playerType defendingPlayer, MapInfo.RegionID battleRegion, 
            List<CombatMove> combatMovesAlreadyTaken)
        {
            // Every construction path, Deserialise included, sets this same pair of inherited type
            // tags, so a rebuilt message carries the same pair as the one that was written.
            this.clientMessageToReturn = TCPClient.ClientMessageType.AskDefenderForCounterAttack;
            this.serverMessageExpected = TCPServer.ServerRequestMessage.CounterAttackReturn;

            this.defendingPlayer = defendingPlayer;
            this.battleRegion = battleRegion;
            // The list is copied, so later adds or removes on the caller's list don't change this
            // message, though the CombatMove objects themselves are shared. A null argument
            // becomes an empty list.
            if (combatMovesAlreadyTaken != null)
                this.combatMovesAlreadyTaken = new List<CombatMove>(combatMovesAlreadyTaken);
            else
                this.combatMovesAlreadyTaken = new List<CombatMove>();
        }
        public override XmlNode Serialise(XmlDocument xml)
        {
            XmlNode node = xml.CreateElement("ServerMessage");
            XmlAttribute attrib;

            attrib = xml.CreateAttribute("ServerMessageType");
            attrib.Value = "ServerMessageAskDefenderForCounterAttack";
            node.Attributes.Append(attrib);

            XmlNode child = xml.CreateElement("DefendingPlayer");
            // Enums are written by member name and read back with Enum.Parse by name. Renaming a
            // member therefore breaks reading, while reordering the members doesn't.
            child.InnerText = System.Enum.GetName(typeof(GameController.playerType), defendingPlayer);
            node.AppendChild(child);

            child = xml.CreateElement("BattleRegion");
            child.InnerText = System.Enum.GetName(typeof(MapInfo.RegionID), battleRegion);
            node.AppendChild(child);

            child = xml.CreateElement("CombatMovesAlreadyTaken");
            // Each move gets its own CombatMoveNode wrapper, in list order, so Deserialise
            // restores the same order. An empty list writes an empty CombatMovesAlreadyTaken
            // element.
            foreach (CombatMove m in combatMovesAlreadyTaken)
            {
                XmlNode grandchild2 = xml.CreateElement("CombatMoveNode");
                grandchild2.AppendChild(m.Serialise(xml));
                child.AppendChild(grandchild2);
            }
            node.AppendChild(child);

            return node;
        }
        /// <summary>
        /// Children are matched by name and unknown ones are ignored. A missing DefendingPlayer or
        /// BattleRegion leaves the default AlliedPlayer or AtlanticOcean, while text that names no
        /// enum member makes Enum.Parse throw ArgumentException.
        /// </summary>
        public static ServerMessageAskDefenderForCounterAttack Deserialise(XmlNode node)
        {
            GameController.playerType defendingPlayer = GameController.playerType.AlliedPlayer;
            MapInfo.RegionID battleRegion = MapInfo.RegionID.AtlanticOcean;
            List<CombatMove> combatMovesAlreadyTaken = new List<CombatMove>();
            foreach (XmlNode child in node)
            {
                if (child.Name == "DefendingPlayer")
                    defendingPlayer = (GameController.playerType)System.Enum.Parse(typeof(GameController.playerType), child.InnerText);
                if (child.Name == "BattleRegion")
                    battleRegion = (MapInfo.RegionID)System.Enum.Parse(typeof(MapInfo.RegionID), child.InnerText);
                // Only CombatMoveNode wrappers are read, each through its first child node, which
                // is the element that Serialise placed there.
                if (child.Name == "CombatMovesAlreadyTaken")
                    foreach (XmlNode grandchild in child)
                        if (grandchild.Name == "CombatMoveNode")
                            combatMovesAlreadyTaken.Add((CombatMove)CombatMove.Deserialise(grandchild.ChildNodes[0]));
            }
            return new ServerMessageAskDefenderForCounterAttack(defendingPlayer, battleRegion, combatMovesAlreadyTaken);
        }

        public override ClientMessage CallPlayer(IPlayer player)
        {
            GameController.defenderCounterAttackOptions returnVal = player.AskDefenderForCounterAttack(defendingPlayer, battleRegion, combatMovesAlreadyTaken);
            return new ClientMessageDefenderCounterAttackOptionsReturn(returnVal);
        }
    }
}
