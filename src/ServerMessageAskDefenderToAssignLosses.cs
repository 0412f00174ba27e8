/*
 * Carries the request for the defending player to pick which pieces to remove after a battle. It
 * holds the side and region, the assault and counterAttack flags, a per-country GSU selection map
 * for each side, the infantry and armor loss counts, and the combat moves so far. The constructor
 * copies the collections, Serialise writes every field into a ServerMessage XML element, and the
 * static Deserialise parses that element back through the same constructor. CallPlayer passes the
 * fields to an IPlayer and wraps the returned piece-to-count map in a
 * ClientMessageAssignLossesReturn.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Net.Sockets;
using System.Windows.Forms;

namespace EuropeEngulfed.NET
{
    /// <summary>
    /// Server message asking the defender which units to remove to satisfy the infantry and armor losses of a battle.
    /// </summary>
    class ServerMessageAskDefenderToAssignLosses : ServerMessagePlayerCall
    {
        GameController.playerType defendingPlayer;
        MapInfo.RegionID battleRegionID;
        bool assault;
        /// <summary>
        /// Country-to-count maps that are never null after construction. Each country is a key
        /// once, so the XML that Serialise writes has no repeated country and Deserialise can
        /// rebuild the map with Dictionary.Add.
        /// </summary>
        Dictionary<MapInfo.CountryID, int> defendingGSUSelections;
        Dictionary<MapInfo.CountryID, int> attackingGSUSelections;
        /// <summary>
        /// Written as decimal text and read back with Int32.Parse. No range check is applied to
        /// either count anywhere in this class.
        /// </summary>
        int numInfantryLosses;
        int numArmorLosses;
        bool counterAttack;
        List<CombatMove> combatMovesAlreadyTaken;

        /// <summary>
        /// Stores all nine arguments. The two dictionaries and the list are copied, and null ones
        /// are replaced by empty ones. The counts and flags are kept exactly as given.
        /// </summary>
        public ServerMessageAskDefenderToAssignLosses(GameController.playerType defendingPlayer, MapInfo.RegionID battleRegionID, bool assault,
            Dictionary<MapInfo.CountryID, int> defendingGSUSelections, Dictionary<MapInfo.CountryID, int> attackingGSUSelections,
            int numInfantryLosses, int numArmorLosses, bool counterAttack, List<CombatMove> combatMovesAlreadyTaken)
        {
            this.clientMessageToReturn = TCPClient.ClientMessageType.AskDefenderToAssignLosses;
            this.serverMessageExpected = TCPServer.ServerRequestMessage.AssignLossesReturn;

            this.defendingPlayer = defendingPlayer;
            this.battleRegionID = battleRegionID;
            this.assault = assault;
            // Copying keeps the message fixed even if the caller edits its selections after
            // building it.
            if (defendingGSUSelections != null)
                this.defendingGSUSelections = new Dictionary<MapInfo.CountryID, int>(defendingGSUSelections);
            else
                this.defendingGSUSelections = new Dictionary<MapInfo.CountryID, int>();
            if (attackingGSUSelections != null)
                this.attackingGSUSelections = new Dictionary<MapInfo.CountryID, int>(attackingGSUSelections);
            else
                this.attackingGSUSelections = new Dictionary<MapInfo.CountryID, int>();
            this.numInfantryLosses = numInfantryLosses;
            this.numArmorLosses = numArmorLosses;
            this.counterAttack = counterAttack;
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
            // Deserialise below never reads this attribute, so its text doesn't affect the round
            // trip. Unlike ServerMessageAskDefenderForCounterAttack, the value here lacks the
            // ServerMessage prefix.
            attrib.Value = "AskDefenderToAssignLosses";
            node.Attributes.Append(attrib);

            XmlNode child = xml.CreateElement("DefendingPlayer");
            child.InnerText = System.Enum.GetName(typeof(GameController.playerType), defendingPlayer);
            node.AppendChild(child);

            child = xml.CreateElement("BattleRegionID");
            child.InnerText = System.Enum.GetName(typeof(MapInfo.RegionID), battleRegionID);
            node.AppendChild(child);

            child = xml.CreateElement("Assault");
            // bool.ToString gives "True" or "False", which Boolean.Parse reads back without regard
            // to case.
            child.InnerText = assault.ToString();
            node.AppendChild(child);

            child = xml.CreateElement("DefendingGSUSelections");
            // Each country becomes one empty GSUSelection element, with the enum member name in
            // country and the count in number. For example, a country mapped to 2 gets number="2".
            // An empty dictionary writes an empty DefendingGSUSelections element.
            foreach (MapInfo.CountryID c in defendingGSUSelections.Keys)
            {
                XmlAttribute countryIDAttrib, numAttrib;
                XmlNode gsuSelectionNode;
                countryIDAttrib = xml.CreateAttribute("country");
                numAttrib = xml.CreateAttribute("number");
                gsuSelectionNode = xml.CreateElement("GSUSelection");
                countryIDAttrib.Value = System.Enum.GetName(typeof(MapInfo.CountryID), c);
                numAttrib.Value = defendingGSUSelections[c].ToString();
                gsuSelectionNode.Attributes.Append(countryIDAttrib);
                gsuSelectionNode.Attributes.Append(numAttrib);
                child.AppendChild(gsuSelectionNode);
            }
            node.AppendChild(child);

            child = xml.CreateElement("AttackingGSUSelections");
            // Uses the same layout as the defending selections, under AttackingGSUSelections.
            foreach (MapInfo.CountryID c in attackingGSUSelections.Keys)
            {
                XmlAttribute countryIDAttrib, numAttrib;
                XmlNode gsuSelectionNode;
                countryIDAttrib = xml.CreateAttribute("country");
                numAttrib = xml.CreateAttribute("number");
                gsuSelectionNode = xml.CreateElement("GSUSelection");
                countryIDAttrib.Value = System.Enum.GetName(typeof(MapInfo.CountryID), c);
                numAttrib.Value = attackingGSUSelections[c].ToString();
                gsuSelectionNode.Attributes.Append(countryIDAttrib);
                gsuSelectionNode.Attributes.Append(numAttrib);
                child.AppendChild(gsuSelectionNode);
            }
            node.AppendChild(child);

            child = xml.CreateElement("NumInfantryLosses");
            child.InnerText = numInfantryLosses.ToString();
            node.AppendChild(child);

            child = xml.CreateElement("NumArmorLosses");
            child.InnerText = numArmorLosses.ToString();
            node.AppendChild(child);

            child = xml.CreateElement("CounterAttack");
            child.InnerText = counterAttack.ToString();
            node.AppendChild(child);

            // Moves are wrapped one per CombatMoveNode in list order, which is the order the
            // reader's loop restores.
            child = xml.CreateElement("CombatMovesAlreadyTaken");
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
        /// Every local starts at a default (AlliedPlayer, AtlanticOcean, false, zero or empty), so
        /// a child missing from the XML leaves that default, and children with other names are
        /// ignored. Parse failures propagate out of the method: Enum.Parse throws
        /// ArgumentException, and Int32.Parse and Boolean.Parse throw FormatException on bad text.
        /// </summary>
        public static ServerMessageAskDefenderToAssignLosses Deserialise(XmlNode node)
        {
            GameController.playerType defendingPlayer = GameController.playerType.AlliedPlayer;
            MapInfo.RegionID battleRegionID = MapInfo.RegionID.AtlanticOcean;
            bool assault = false;
            Dictionary<MapInfo.CountryID, int> defendingGSUSelections = new Dictionary<MapInfo.CountryID, int>();
            Dictionary<MapInfo.CountryID, int> attackingGSUSelections = new Dictionary<MapInfo.CountryID, int>();
            int numInfantryLosses = 0;
            int numArmorLosses = 0;
            bool counterAttack = false;
            List<CombatMove> combatMovesAlreadyTaken = new List<CombatMove>();
            foreach (XmlNode child in node)
            {
                if (child.Name == "DefendingPlayer")
                    defendingPlayer = (GameController.playerType)System.Enum.Parse(typeof(GameController.playerType), child.InnerText);
                if (child.Name == "BattleRegionID")
                    battleRegionID = (MapInfo.RegionID)System.Enum.Parse(typeof(MapInfo.RegionID), child.InnerText);
                if (child.Name == "Assault")
                    assault = Boolean.Parse(child.InnerText);
                // Every child of this element is read as a selection whatever its name, so each
                // must have both country and number attributes. A country listed twice makes
                // Dictionary.Add throw ArgumentException.
                if (child.Name == "DefendingGSUSelections")
                    foreach (XmlNode grandchild in child)
                        defendingGSUSelections.Add(
                            (MapInfo.CountryID)Enum.Parse(typeof(MapInfo.CountryID), grandchild.Attributes["country"].Value),
                            Int32.Parse(grandchild.Attributes["number"].Value));
                if (child.Name == "AttackingGSUSelections")
                    foreach (XmlNode grandchild in child)
                        attackingGSUSelections.Add(
                            (MapInfo.CountryID)Enum.Parse(typeof(MapInfo.CountryID), grandchild.Attributes["country"].Value),
                            Int32.Parse(grandchild.Attributes["number"].Value));
                if (child.Name == "NumInfantryLosses")
                    numInfantryLosses = Int32.Parse(child.InnerText);
                if (child.Name == "NumArmorLosses")
                    numArmorLosses = Int32.Parse(child.InnerText);
                if (child.Name == "CounterAttack")
                    counterAttack = Boolean.Parse(child.InnerText);
                // Skips any child of CombatMovesAlreadyTaken that isn't a CombatMoveNode wrapper.
                if (child.Name == "CombatMovesAlreadyTaken")
                    foreach (XmlNode grandchild in child)
                        if (grandchild.Name == "CombatMoveNode")
                            combatMovesAlreadyTaken.Add((CombatMove)CombatMove.Deserialise(grandchild.ChildNodes[0]));
            }
            return new ServerMessageAskDefenderToAssignLosses(defendingPlayer, battleRegionID, assault, defendingGSUSelections,
                attackingGSUSelections, numInfantryLosses, numArmorLosses, counterAttack, combatMovesAlreadyTaken);
        }

        /// <summary>
        /// The IPlayer answers with a map from playing piece to a count, which goes unchanged into
        /// the reply message.
        /// </summary>
        public override ClientMessage CallPlayer(IPlayer player)
        {
            Dictionary<PlayingPiece, int> returnVal = player.AskDefenderToAssignLosses(defendingPlayer, battleRegionID, assault, 
                defendingGSUSelections, attackingGSUSelections, numInfantryLosses, numArmorLosses, counterAttack, 
                combatMovesAlreadyTaken);
            return new ClientMessageAssignLossesReturn(returnVal);
        }
    }
}
