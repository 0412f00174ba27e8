/*
 * Carries a request to run the defender's side of a combat in one region, and turns it into a
 * GameController call. It holds the assault and counterattack flags, each side's GSU counts per
 * country and the combat moves already taken. The constructor copies the collections, Serialise
 * writes them as child elements of a ClientMessage element, and Deserialise rebuilds the message
 * from such an element. CallGameController runs GameController.DoDefenderCombat on the main form's
 * thread and returns the per-piece counts it produces in a ServerMessageAssignLossesReturn.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace EuropeEngulfed.NET
{
    class ClientMessageDoDefenderCombat : ClientMessage, IGameControllerCaller
    {
        private GameController.playerType defendingPlayer;
        private MapInfo.RegionID regionID;
        private bool assault;
        /// <summary>
        /// Maps each country to a GSU count for one side of the combat; each country appears at
        /// most once.
        /// </summary>
        private Dictionary<MapInfo.CountryID, int> defendingGSUSelections;
        private Dictionary<MapInfo.CountryID, int> attackingGSUSelections;
        private bool counterAttack;
        /// <summary>
        /// The moves already made in this combat are passed through unchanged to DoDefenderCombat.
        /// </summary>
        private List<CombatMove> combatMovesAlreadyTaken;
        
        public ClientMessageDoDefenderCombat(GameController.playerType defendingPlayer, MapInfo.RegionID regionID, bool assault, Dictionary<MapInfo.CountryID, int> defendingGSUSelections, Dictionary<MapInfo.CountryID, int> attackingGSUSelections, bool counterAttack, List<CombatMove> combatMovesAlreadyTaken)
        {
            // Tags the message with its TCPServer.ServerRequestMessage kind, held in the field
            // inherited from ClientMessage.
            this.serverMessageToReturn = TCPServer.ServerRequestMessage.DoDefenderCombat;

            this.defendingPlayer = defendingPlayer;
            this.regionID = regionID;
            this.assault = assault;
            // Collections are copied so that later changes by the caller do not reach the message.
            // A null argument becomes an empty collection, so Serialise never meets null.
            if (defendingGSUSelections != null)
                this.defendingGSUSelections = new Dictionary<MapInfo.CountryID,int>(defendingGSUSelections);
            else
                this.defendingGSUSelections = new Dictionary<MapInfo.CountryID,int>();
            if (attackingGSUSelections != null)
                this.attackingGSUSelections = new Dictionary<MapInfo.CountryID,int>(attackingGSUSelections);
            else
                this.attackingGSUSelections = new Dictionary<MapInfo.CountryID,int>();
            this.counterAttack = counterAttack;
            // Only the list is new; the CombatMove objects it holds are the caller's.
            if (combatMovesAlreadyTaken != null)
                this.combatMovesAlreadyTaken = new List<CombatMove>(combatMovesAlreadyTaken);
            else
                this.combatMovesAlreadyTaken = new List<CombatMove>();
        }

        public override XmlNode Serialise(XmlDocument xml)
        {
            XmlNode clientMessageNode = xml.CreateElement("ClientMessage");
            XmlAttribute clientMessageTypeAttribute = xml.CreateAttribute("ClientMessageType");
            clientMessageTypeAttribute.Value = "ClientMessageDoDefenderCombat";
            clientMessageNode.Attributes.Append(clientMessageTypeAttribute);

            XmlNode defendingPlayerNode = xml.CreateElement("DefendingPlayer");
            defendingPlayerNode.InnerText = Enum.GetName(typeof(GameController.playerType), defendingPlayer);
            clientMessageNode.AppendChild(defendingPlayerNode);

            XmlNode regionIDNode = xml.CreateElement("RegionID");
            regionIDNode.InnerText = Enum.GetName(typeof(MapInfo.RegionID), regionID);
            clientMessageNode.AppendChild(regionIDNode);

            XmlNode assaultNode = xml.CreateElement("Assault");
            // bool.ToString writes True or False, which bool.Parse reads back in Deserialise.
            assaultNode.InnerText = assault.ToString();
            clientMessageNode.AppendChild(assaultNode);

            // Each country becomes a GSUSelection element whose country attribute is the member
            // name and whose number attribute is the count. For example, a country mapped to 3
            // gives number set to 3.
            XmlNode defendingGSUSelectionNode = xml.CreateElement("DefendingGSUSelections");
            MapInfo.CountryID currentCountry;
            XmlAttribute countryAttrib, numberAttrib;
            XmlNode gsuSelectionNode;
            foreach (MapInfo.CountryID Country in this.defendingGSUSelections.Keys)
            {
                currentCountry = Country;

                countryAttrib = xml.CreateAttribute("country");
                numberAttrib = xml.CreateAttribute("number");
                gsuSelectionNode = xml.CreateElement("GSUSelection");

                countryAttrib.Value = Enum.GetName(typeof(MapInfo.CountryID), currentCountry);
                numberAttrib.Value = this.defendingGSUSelections[currentCountry].ToString();

                gsuSelectionNode.Attributes.Append(countryAttrib);
                gsuSelectionNode.Attributes.Append(numberAttrib);

                defendingGSUSelectionNode.AppendChild(gsuSelectionNode);
            }
            clientMessageNode.AppendChild(defendingGSUSelectionNode);

            // The same variable is reused to hold the AttackingGSUSelections element, filled from
            // attackingGSUSelections.
            defendingGSUSelectionNode = xml.CreateElement("AttackingGSUSelections");
            foreach (MapInfo.CountryID Country in this.attackingGSUSelections.Keys)
            {
                currentCountry = Country;

                countryAttrib = xml.CreateAttribute("country");
                numberAttrib = xml.CreateAttribute("number");
                gsuSelectionNode = xml.CreateElement("GSUSelection");

                countryAttrib.Value = Enum.GetName(typeof(MapInfo.CountryID), currentCountry);
                numberAttrib.Value = this.attackingGSUSelections[currentCountry].ToString();

                gsuSelectionNode.Attributes.Append(countryAttrib);
                gsuSelectionNode.Attributes.Append(numberAttrib);

                defendingGSUSelectionNode.AppendChild(gsuSelectionNode);
            }
            clientMessageNode.AppendChild(defendingGSUSelectionNode);

            XmlNode counterAttackNode = xml.CreateElement("CounterAttack");
            // The counterattack flag is written as True or False text like the other bools.
            counterAttackNode.InnerText = counterAttack.ToString();
            clientMessageNode.AppendChild(counterAttackNode);

            XmlNode combatMovesAlreadyTakenNode = xml.CreateElement("CombatMovesAlreadyTaken");
            XmlNode combatMoveNode;
            foreach (CombatMove combatMove in this.combatMovesAlreadyTaken)
            {
                // Each move is wrapped in a CombatMoveNode element, the name Deserialise filters
                // on before reading the wrapper's first child.
                combatMoveNode = xml.CreateElement("CombatMoveNode");
                combatMoveNode.AppendChild(combatMove.Serialise(xml));
                combatMovesAlreadyTakenNode.AppendChild(combatMoveNode);
            }
            clientMessageNode.AppendChild(combatMovesAlreadyTakenNode);

            return clientMessageNode;
        }

        public static ClientMessageDoDefenderCombat Deserialise(XmlNode node)
        {
            GameController.playerType defendingPlayer = GameController.playerType.AlliedPlayer;
            // The default region here is AtlanticOcean, whereas the other messages in this
            // document default to Albania. A message with no RegionID element therefore comes back
            // with a region that depends on its type.
            MapInfo.RegionID regionID = MapInfo.RegionID.AtlanticOcean;
            bool assault = false;
            Dictionary<MapInfo.CountryID, int> defendingGSUSelections = new Dictionary<MapInfo.CountryID, int>();
            Dictionary<MapInfo.CountryID, int> attackingGSUSelections = new Dictionary<MapInfo.CountryID,int>();
            bool counterAttack = false;
            List<CombatMove> combatMovesAlreadyTaken = new List<CombatMove>();

            // Each child is tested against every name in this if chain, but it can match only one.
            // Order does not matter, and unknown names are ignored.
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
                    // Every child is read as a selection whatever its name. A repeated country
                    // makes Dictionary.Add throw, and non-numeric number text makes int.Parse
                    // throw.
                    foreach (XmlNode gsuSelection in childNode)
                    {
                        defendingGSUSelections.Add((MapInfo.CountryID)Enum.Parse(typeof(MapInfo.CountryID), gsuSelection.Attributes["country"].Value), int.Parse(gsuSelection.Attributes["number"].Value));
                    }
                }
                if (childNode.Name == "AttackingGSUSelections")
                {
                    // The attacker's selections follow the same rules, so duplicates or bad
                    // numbers throw here too.
                    foreach (XmlNode gsuSelection in childNode)
                    {
                        attackingGSUSelections.Add((MapInfo.CountryID)Enum.Parse(typeof(MapInfo.CountryID), gsuSelection.Attributes["country"].Value), int.Parse(gsuSelection.Attributes["number"].Value));
                    }
                }
                if (childNode.Name == "CounterAttack")
                    counterAttack = bool.Parse(childNode.InnerText);
                if (childNode.Name == "CombatMovesAlreadyTaken")
                {
                    foreach (XmlNode combatMoveNode in childNode)
                    {
                        // Only CombatMoveNode wrappers count, and the move is parsed from the
                        // wrapper's first child, matching Serialise.
                        if (combatMoveNode.Name == "CombatMoveNode")
                        {
                            combatMovesAlreadyTaken.Add((CombatMove)CombatMove.Deserialise(combatMoveNode.ChildNodes[0]));
                        }
                    }
                }

            }

            // The constructor copies the freshly built collections once more.
            return new ClientMessageDoDefenderCombat(defendingPlayer, regionID, assault, defendingGSUSelections, attackingGSUSelections, counterAttack, combatMovesAlreadyTaken);
        }

        /// <summary>
        /// Matches the GameControllerAssignLossesCallback delegate so that it can be passed to
        /// Control.Invoke.
        /// </summary>
        private Dictionary<PlayingPiece, int> DoDefenderCombatCallback(GameController server)
        {
            return server.DoDefenderCombat(this.defendingPlayer, this.regionID, this.assault, this.defendingGSUSelections, this.attackingGSUSelections, this.counterAttack, this.combatMovesAlreadyTaken);
        }

        public ServerMessage CallGameController(GameController server)
        {
            Dictionary<PlayingPiece,int> loserUnitsLost;
            // Off the form's thread, Invoke runs the callback on that thread, waits for it, and
            // returns the dictionary as object, hence the cast. On the form's thread
            // DoDefenderCombat is called directly.
            if (EuropeEngulfedNETForm.MainForm.InvokeRequired)
                loserUnitsLost = (Dictionary<PlayingPiece, int>)EuropeEngulfedNETForm.MainForm.Invoke(new GameControllerAssignLossesCallback(DoDefenderCombatCallback), server);
            else
                loserUnitsLost = server.DoDefenderCombat(this.defendingPlayer, this.regionID, this.assault, this.defendingGSUSelections, this.attackingGSUSelections, this.counterAttack, this.combatMovesAlreadyTaken);
            // The per-piece counts from DoDefenderCombat go back in a
            // ServerMessageAssignLossesReturn rather than a reply type named after this message.
            return new ServerMessageAssignLossesReturn(loserUnitsLost);
        }
    }
}
