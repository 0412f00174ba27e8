/*
 * Carries a request for the defending player to resolve their side of a break-through combat in
 * one region. It holds the assault and counter-attack flags, both sides' per-country GSU
 * selections, the countries spending SA for the combat and the combat moves already made.
 * Serialise writes each value as a child element of a ClientMessage element tagged with the class
 * name, and the static Deserialise rebuilds an instance from those elements by name.
 * CallGameController forwards the values to GameController.DoDefenderBreakThroughCombat,
 * marshalled onto the main form's thread when required, and wraps the returned piece-to-count
 * dictionary in a ServerMessageAssignLossesReturn.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace EuropeEngulfed.NET
{
    class ClientMessageDoDefenderBreakThroughCombat : ClientMessage, IGameControllerCaller
    {
        GameController.playerType defendingPlayer;
        MapInfo.RegionID regionID;
        bool assault;
        Dictionary<MapInfo.CountryID, int> defendingGSUSelections;
        Dictionary<MapInfo.CountryID, int> attackingGSUSelections;
        bool counterAttack;
        /// <summary>
        /// An ordered list rather than a set, so the same country can appear more than once and
        /// keeps its position when serialised.
        /// </summary>
        List<MapInfo.CountryID> countriesSpendingSAForBreakThroughCombat;
        List<CombatMove> combatMovesAlreadyTaken;

        public ClientMessageDoDefenderBreakThroughCombat(GameController.playerType defendingPlayer, MapInfo.RegionID regionID, bool assault, Dictionary<MapInfo.CountryID, int> defendingGSUSelections, Dictionary<MapInfo.CountryID, int> attackingGSUSelections, bool counterAttack, List<MapInfo.CountryID> countriesSpendingSAForBreakThroughCombat, List<CombatMove> combatMovesAlreadyTaken)
        {
            // Stores the request kind that the inherited field keeps for this message.
            serverMessageToReturn = TCPServer.ServerRequestMessage.DoDefenderCombat;
            this.defendingPlayer = defendingPlayer;
            this.regionID = regionID;
            this.assault = assault;
            // Each collection argument is copied, and a null argument becomes empty, so later
            // changes by the caller don't reach the message and Serialise never meets a null
            // collection.
            if (defendingGSUSelections != null)
                this.defendingGSUSelections = new Dictionary<MapInfo.CountryID, int>(defendingGSUSelections);
            else
                this.defendingGSUSelections = new Dictionary<MapInfo.CountryID, int>();
            if (attackingGSUSelections != null)
                this.attackingGSUSelections = new Dictionary<MapInfo.CountryID, int>(attackingGSUSelections);
            else
                this.attackingGSUSelections = new Dictionary<MapInfo.CountryID, int>();
            this.counterAttack = counterAttack;
            if (countriesSpendingSAForBreakThroughCombat != null)
                this.countriesSpendingSAForBreakThroughCombat = new List<MapInfo.CountryID>(countriesSpendingSAForBreakThroughCombat);
            else
                this.countriesSpendingSAForBreakThroughCombat = new List<MapInfo.CountryID> ( );
            // Copies the list only; the CombatMove objects are still shared with the caller.
            if ( combatMovesAlreadyTaken != null )
                this.combatMovesAlreadyTaken = new List<CombatMove> ( combatMovesAlreadyTaken );
            else
                this.combatMovesAlreadyTaken = new List<CombatMove> ( );
        }

        public override XmlNode Serialise(XmlDocument xml)
        {
            XmlNode returnNode = xml.CreateElement("ClientMessage");

            XmlAttribute returnNodeType = xml.CreateAttribute("ClientMessageType");
            returnNodeType.Value = "ClientMessageDoDefenderBreakThroughCombat";
            returnNode.Attributes.Append(returnNodeType);

            XmlNode defendingPlayerNode = xml.CreateElement("DefendingPlayer");
            defendingPlayerNode.InnerText = Enum.GetName(typeof(GameController.playerType), defendingPlayer);
            returnNode.AppendChild(defendingPlayerNode);

            XmlNode regionIDNode = xml.CreateElement("RegionID");
            regionIDNode.InnerText = Enum.GetName(typeof(MapInfo.RegionID), regionID);
            returnNode.AppendChild(regionIDNode);

            XmlNode assaultNode = xml.CreateElement("Assault");
            // Written as "True" or "False", which bool.Parse reads back.
            assaultNode.InnerText = assault.ToString();
            returnNode.AppendChild(assaultNode);

            XmlNode defendingGSUSelectionsNode = xml.CreateElement("DefendingGSUSelections");
            // One GSUSelection element per country with the enum name in the country attribute and
            // the count in the number attribute. A dictionary with entries for two countries,
            // holding 1 and 3, yields two elements whose number attributes are "1" and "3".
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
            // Same layout as the defending section under a different parent name, so Deserialise
            // fills the matching dictionary.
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

            XmlNode counterAttackNode = xml.CreateElement("CounterAttack");
            counterAttackNode.InnerText = counterAttack.ToString();
            returnNode.AppendChild(counterAttackNode);

            XmlNode countriesSpendingSANode = xml.CreateElement("CountriesSpendingSAForBreakThroughCombat");
            // Each country becomes one CountrySpendingSA element holding the enum name as text; a
            // list of two countries gives two such elements in list order.
            foreach (MapInfo.CountryID id in countriesSpendingSAForBreakThroughCombat)
            {
                MapInfo.CountryID countryID = id;
                XmlNode countryNode = xml.CreateElement("CountrySpendingSA");
                countryNode.InnerText = Enum.GetName(typeof(MapInfo.CountryID), countryID);
                countriesSpendingSANode.AppendChild(countryNode);
            }
            returnNode.AppendChild(countriesSpendingSANode);

            XmlNode combatMovesAlreadyTakenNode = xml.CreateElement("CombatMovesAlreadyTaken");
            foreach (CombatMove combatMove in combatMovesAlreadyTaken)
            {
                // Each move is wrapped in its own CombatMoveNode, and Deserialise reads back only
                // the first child of each wrapper.
                XmlNode combatMoveXmlNode = xml.CreateElement("CombatMoveNode");
                combatMoveXmlNode.AppendChild(combatMove.Serialise(xml));
                combatMovesAlreadyTakenNode.AppendChild(combatMoveXmlNode);
            }
            returnNode.AppendChild(combatMovesAlreadyTakenNode);

            return returnNode;
        }

        public static ClientMessageDoDefenderBreakThroughCombat Deserialise(XmlNode node)
        {
            // These defaults stand for any element the node lacks: AlliedPlayer, AtlanticOcean,
            // false flags and empty collections.
            GameController.playerType defendingPlayer = GameController.playerType.AlliedPlayer;
            MapInfo.RegionID regionID = MapInfo.RegionID.AtlanticOcean;
            bool assault = false;
            Dictionary<MapInfo.CountryID, int> defendingGSUSelections = new Dictionary<MapInfo.CountryID, int>();
            Dictionary<MapInfo.CountryID, int> attackingGSUSelections = new Dictionary<MapInfo.CountryID, int>();
            bool counterAttack = false;
            List<MapInfo.CountryID> countriesSpendingSA = new List<MapInfo.CountryID>();
            List<CombatMove> combatMovesAlreadyTaken = new List<CombatMove>();
            // Matching by name means element order doesn't matter, unknown children are ignored,
            // and for a repeated scalar element the last one wins.
            foreach (XmlNode childNode in node)
            {
                if (childNode.Name == "DefendingPlayer")
                    defendingPlayer = (GameController.playerType)Enum.Parse(typeof(GameController.playerType), childNode.InnerText);
                if (childNode.Name == "RegionID")
                    regionID = (MapInfo.RegionID)Enum.Parse(typeof(MapInfo.RegionID), childNode.InnerText);
                if (childNode.Name == "Assault")
                    assault = bool.Parse(childNode.InnerText);
                if (childNode.Name == "DefendingGSUSelections")
                {
                    // Children here are not filtered by name, so each must have both the country
                    // and number attributes. Adding the same country twice makes Dictionary.Add
                    // throw.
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
                if (childNode.Name == "CounterAttack")
                    counterAttack = bool.Parse(childNode.InnerText);
                if (childNode.Name == "CountriesSpendingSAForBreakThroughCombat")
                {
                    foreach (XmlNode countrySpendingSANode in childNode)
                    {
                        // Unlike the GSU sections, this loop skips children that aren't
                        // CountrySpendingSA, and repeated countries are kept because the target is
                        // a list.
                        if (countrySpendingSANode.Name == "CountrySpendingSA")
                        {
                            countriesSpendingSA.Add((MapInfo.CountryID)Enum.Parse(typeof(MapInfo.CountryID), countrySpendingSANode.InnerText));
                        }
                    }
                }
                if (childNode.Name == "CombatMovesAlreadyTaken")
                {
                    foreach (XmlNode combatMoveXmlNode in childNode)
                    {
                        if (combatMoveXmlNode.Name == "CombatMoveNode")
                        {
                            combatMovesAlreadyTaken.Add((CombatMove)CombatMove.Deserialise(combatMoveXmlNode.ChildNodes[0]));
                        }
                    }
                }
            }
            // The constructor copies these collections again, so the new message owns its own
            // instances.
            return new ClientMessageDoDefenderBreakThroughCombat(defendingPlayer, regionID, assault, defendingGSUSelections, attackingGSUSelections, counterAttack, countriesSpendingSA, combatMovesAlreadyTaken);
        }

        /// <summary>
        /// Matches the GameControllerAssignLossesCallback delegate so Invoke can run it with only
        /// the server argument; the remaining arguments come from the fields.
        /// </summary>
        private Dictionary<PlayingPiece, int> DoDefenderBreakThroughCombatCallback(GameController server)
        {
            return server.DoDefenderBreakThroughCombat(defendingPlayer, regionID, assault, defendingGSUSelections, attackingGSUSelections, counterAttack, countriesSpendingSAForBreakThroughCombat, combatMovesAlreadyTaken);
        }

        public ServerMessage CallGameController(GameController server)
        {
            Dictionary<PlayingPiece, int> playerPieceLosses;
            // Off the form's thread, Control.Invoke runs the callback synchronously on the form's
            // owning thread and returns its result as object, hence the cast. On that thread
            // already, the controller is called directly with the same arguments.
            if (EuropeEngulfedNETForm.MainForm.InvokeRequired == true)
            {
                playerPieceLosses = (Dictionary<PlayingPiece, int>)EuropeEngulfedNETForm.MainForm.Invoke(new GameControllerAssignLossesCallback(this.DoDefenderBreakThroughCombatCallback), server);
            }
            else
                playerPieceLosses = server.DoDefenderBreakThroughCombat(defendingPlayer, regionID, assault, defendingGSUSelections, attackingGSUSelections, counterAttack, countriesSpendingSAForBreakThroughCombat, combatMovesAlreadyTaken);
            // Reuses the loss-return message type, so the reply has the same shape as the one
            // ClientMessageAskDefenderToAssignLosses sends.
            return new ServerMessageAssignLossesReturn(playerPieceLosses);
        }
    }
}
