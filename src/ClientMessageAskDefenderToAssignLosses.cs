/*
 * Carries a request for the defending player to assign a given number of infantry and armor losses
 * after a battle in one region. It also carries the assault and counter-attack flags, each side's
 * per-country GSU selections and the combat moves already made. Serialise turns every value into a
 * child element of a ClientMessage element tagged with the class name, and the static Deserialise
 * reads those elements back by name into a new instance. CallGameController passes the same values
 * to GameController.AskDefenderToAssignLosses, on the main form's thread when required, and
 * returns the resulting piece-to-count dictionary inside a ServerMessageAssignLossesReturn.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace EuropeEngulfed.NET
{
    class ClientMessageAskDefenderToAssignLosses : ClientMessage, IGameControllerCaller
    {
        GameController.playerType defendingPlayer;
        MapInfo.RegionID battleRegionID;
        bool assault;
        /// <summary>
        /// Counts keyed by country for each side, written as the enum name and the decimal value of
        /// each entry.
        /// </summary>
        Dictionary<MapInfo.CountryID, int> defendingGSUSelections;
        Dictionary<MapInfo.CountryID, int> attackingGSUSelections;
        /// <summary>
        /// Passed through unchanged; neither the constructor nor Serialise checks these for
        /// negatives.
        /// </summary>
        int numInfantryLosses, numArmorLosses;
        bool counterAttack;
        List<CombatMove> combatMovesAlreadyTaken;

        public ClientMessageAskDefenderToAssignLosses(GameController.playerType defendingPlayer, MapInfo.RegionID battleRegionID, bool assault, Dictionary<MapInfo.CountryID, int> defendingGSUSelections, Dictionary<MapInfo.CountryID, int> attackingGSUSelections, int numInfantryLosses, int numArmorLosses, bool counterAttack,List<CombatMove> combatMovesAlreadyTaken)
        {
            // Stores in the inherited field the request kind that pairs with this message type.
            serverMessageToReturn = TCPServer.ServerRequestMessage.AskDefenderToAssignLosses;
            this.defendingPlayer = defendingPlayer;
            this.battleRegionID = battleRegionID;
            this.assault = assault;
            // Each collection is copied so that later edits by the caller don't reach the message,
            // and a null argument becomes an empty collection; that keeps all three non-null for
            // the foreach loops in Serialise.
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
                this.combatMovesAlreadyTaken = new List<CombatMove> ( );
        }

        public override XmlNode Serialise(XmlDocument xml)
        {
            XmlNode returnNode = xml.CreateElement("ClientMessage");

            XmlAttribute returnNodeType = xml.CreateAttribute("ClientMessageType");
            returnNodeType.Value = "ClientMessageAskDefenderToAssignLosses";
            returnNode.Attributes.Append(returnNodeType);

            XmlNode defendingPlayerNode = xml.CreateElement("DefendingPlayer");
            defendingPlayerNode.InnerText = Enum.GetName(typeof(GameController.playerType), defendingPlayer);
            returnNode.AppendChild(defendingPlayerNode);

            XmlNode battleRegionIDNode = xml.CreateElement("BattleRegionID");
            battleRegionIDNode.InnerText = Enum.GetName(typeof(MapInfo.RegionID), battleRegionID);
            returnNode.AppendChild(battleRegionIDNode);

            XmlNode assaultNode = xml.CreateElement("Assault");
            // bool.ToString writes "True" or "False", which bool.Parse in Deserialise accepts.
            assaultNode.InnerText = assault.ToString();
            returnNode.AppendChild(assaultNode);

            XmlNode defendingGSUSelectionsNode = xml.CreateElement("DefendingGSUSelections");
            // One GSUSelection element per entry, with the data in attributes rather than text: an
            // entry mapping a country to 2 becomes a GSUSelection whose country attribute is that
            // country's enum name and whose number attribute is "2". An empty dictionary leaves an
            // empty DefendingGSUSelections element.
            foreach (MapInfo.CountryID id in defendingGSUSelections.Keys)
            {
                MapInfo.CountryID countryID = id;
                XmlAttribute countryNameAttribute = xml.CreateAttribute("country");
                XmlAttribute numAttribute = xml.CreateAttribute("number");
                XmlNode selectionNode = xml.CreateElement("GSUSelection");
                countryNameAttribute.Value = Enum.GetName(typeof(MapInfo.CountryID), countryID);
                numAttribute.Value = defendingGSUSelections[countryID].ToString();
                selectionNode.Attributes.Append(countryNameAttribute);
                selectionNode.Attributes.Append(numAttribute);
                defendingGSUSelectionsNode.AppendChild(selectionNode);
            }
            returnNode.AppendChild(defendingGSUSelectionsNode);

            XmlNode attackingGSUSelectionsNode = xml.CreateElement("AttackingGSUSelections");
            // Built the same way as the defending section, under its own element name so that
            // Deserialise can fill the other dictionary.
            foreach (MapInfo.CountryID id in attackingGSUSelections.Keys)
            {
                MapInfo.CountryID countryID = id;
                XmlAttribute countryNameAttribute = xml.CreateAttribute("country");
                XmlAttribute numAttribute = xml.CreateAttribute("number");
                XmlNode selectionNode = xml.CreateElement("GSUSelection");
                countryNameAttribute.Value = Enum.GetName(typeof(MapInfo.CountryID), countryID);
                numAttribute.Value = attackingGSUSelections[countryID].ToString();
                selectionNode.Attributes.Append(countryNameAttribute);
                selectionNode.Attributes.Append(numAttribute);
                attackingGSUSelectionsNode.AppendChild(selectionNode);
            }
            returnNode.AppendChild(attackingGSUSelectionsNode);

            XmlNode numInfantryLossesNode = xml.CreateElement("NumInfantryLosses");
            numInfantryLossesNode.InnerText = numInfantryLosses.ToString();
            returnNode.AppendChild(numInfantryLossesNode);

            XmlNode numArmorLossesNode = xml.CreateElement("NumArmorLosses");
            numArmorLossesNode.InnerText = numArmorLosses.ToString();
            returnNode.AppendChild(numArmorLossesNode);

            XmlNode counterAttackNode = xml.CreateElement("CounterAttack");
            counterAttackNode.InnerText = counterAttack.ToString();
            returnNode.AppendChild(counterAttackNode);

            XmlNode combatMovesAlreadyTakenNode = xml.CreateElement("CombatMovesAlreadyTaken");
            foreach (CombatMove combatMove in combatMovesAlreadyTaken)
            {
                // The wrapper element keeps each serialised move separate; Deserialise takes the
                // first child of every CombatMoveNode.
                XmlNode combatMoveXmlNode = xml.CreateElement("CombatMoveNode");
                combatMoveXmlNode.AppendChild(combatMove.Serialise(xml));
                combatMovesAlreadyTakenNode.AppendChild(combatMoveXmlNode);
            }
            returnNode.AppendChild(combatMovesAlreadyTakenNode);

            return returnNode;
        }

        public static ClientMessageAskDefenderToAssignLosses Deserialise(XmlNode node)
        {
            // Start values used for any element missing from the node: AlliedPlayer,
            // AtlanticOcean, false flags, zero losses and empty collections.
            GameController.playerType defendingPlayer = GameController.playerType.AlliedPlayer;
            MapInfo.RegionID battleRegionID = MapInfo.RegionID.AtlanticOcean;
            bool assault = false;
            Dictionary<MapInfo.CountryID, int> defendingGSUSelections = new Dictionary<MapInfo.CountryID, int>();
            Dictionary<MapInfo.CountryID, int> attackingGSUSelections = new Dictionary<MapInfo.CountryID, int>();
            int numInfantryLosses = 0, numArmorLosses = 0;
            bool counterAttack = false;
            List<CombatMove> combatMovesAlreadyTaken = new List<CombatMove>();
            foreach (XmlNode childNode in node)
            {
                if (childNode.Name == "DefendingPlayer")
                    defendingPlayer = (GameController.playerType)Enum.Parse(typeof(GameController.playerType), childNode.InnerText);
                if (childNode.Name == "BattleRegionID")
                    battleRegionID = (MapInfo.RegionID)Enum.Parse(typeof(MapInfo.RegionID), childNode.InnerText);
                if (childNode.Name == "Assault")
                    assault = bool.Parse(childNode.InnerText);
                if (childNode.Name == "DefendingGSUSelections")
                {
                    // Every child here is read as a GSUSelection without a name check, so each one
                    // must carry both the country and number attributes. Dictionary.Add throws if
                    // a country occurs twice, and a repeated DefendingGSUSelections section adds
                    // to the entries already read instead of replacing them.
                    foreach (XmlNode GSUSelectionNode in childNode)
                    {
                        defendingGSUSelections.Add((MapInfo.CountryID)Enum.Parse(typeof(MapInfo.CountryID), GSUSelectionNode.Attributes["country"].Value), int.Parse(GSUSelectionNode.Attributes["number"].Value));
                    }
                }
                if (childNode.Name == "AttackingGSUSelections")
                {
                    foreach (XmlNode GSUSelectionNode in childNode)
                    {
                        attackingGSUSelections.Add((MapInfo.CountryID)Enum.Parse(typeof(MapInfo.CountryID), GSUSelectionNode.Attributes["country"].Value), int.Parse(GSUSelectionNode.Attributes["number"].Value));
                    }
                }
                // int.Parse throws on text that isn't a whole number, such as an empty element.
                if (childNode.Name == "NumInfantryLosses")
                    numInfantryLosses = int.Parse(childNode.InnerText);
                if (childNode.Name == "NumArmorLosses")
                    numArmorLosses = int.Parse(childNode.InnerText);
                if (childNode.Name == "CounterAttack")
                    counterAttack = bool.Parse(childNode.InnerText);
                if (childNode.Name == "CombatMovesAlreadyTaken")
                {
                    foreach (XmlNode combatMoveXmlNode in childNode)
                    {
                        // Only CombatMoveNode children are read, so other nodes inside the section
                        // are skipped.
                        if (combatMoveXmlNode.Name == "CombatMoveNode")
                        {
                            combatMovesAlreadyTaken.Add((CombatMove)CombatMove.Deserialise(combatMoveXmlNode.ChildNodes[0]));
                        }
                    }
                }
            }
            // The constructor copies these freshly built collections again, so the message doesn't
            // share them with this method.
            return new ClientMessageAskDefenderToAssignLosses(defendingPlayer, battleRegionID, assault, defendingGSUSelections, attackingGSUSelections, numInfantryLosses, numArmorLosses, counterAttack, combatMovesAlreadyTaken);
        }

        /// <summary>
        /// Has the signature GameControllerAssignLossesCallback needs, so Invoke can run it with
        /// the server as its only argument; everything else comes from the fields.
        /// </summary>
        private Dictionary<PlayingPiece, int> AskDefenderToAssignLossesCallback(GameController server)
        {
            return server.AskDefenderToAssignLosses(defendingPlayer, battleRegionID, assault, defendingGSUSelections, attackingGSUSelections, numInfantryLosses, numArmorLosses, counterAttack, combatMovesAlreadyTaken);
        }

        public ServerMessage CallGameController(GameController server)
        {
            Dictionary<PlayingPiece, int> playerPieceLosses;
            // Off the form's thread, Control.Invoke blocks until the callback finishes on the
            // thread that owns the form and returns its result as object, so a cast is required.
            // Otherwise the same call is made directly.
            if (EuropeEngulfedNETForm.MainForm.InvokeRequired == true)
            {
                playerPieceLosses = (Dictionary<PlayingPiece, int>)EuropeEngulfedNETForm.MainForm.Invoke(new GameControllerAssignLossesCallback(this.AskDefenderToAssignLossesCallback), server);
            }
            else
                playerPieceLosses = server.AskDefenderToAssignLosses(defendingPlayer, battleRegionID, assault, defendingGSUSelections, attackingGSUSelections, numInfantryLosses, numArmorLosses, counterAttack,combatMovesAlreadyTaken);
            return new ServerMessageAssignLossesReturn(playerPieceLosses);
        }
    }
}
