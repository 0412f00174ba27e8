/*
 * Carries a request for the defending player to choose defender options for a combat in one
 * region, and turns it into a call on the GameController. The constructor takes private copies of
 * the two lists. Serialise writes every field as a child element of a ClientMessage element, and
 * the static Deserialise rebuilds an equal message from such an element. CallGameController runs
 * GameController.AskDefenderForDefenderOptions on the main form's thread and wraps the chosen
 * options in a ServerMessageAskForDefenderOptionsReturn.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace EuropeEngulfed.NET
{
    /// <summary>
    /// Implementing IGameControllerCaller supplies CallGameController, the method that turns this
    /// message into its reply message.
    /// </summary>
    class ClientMessageAskDefenderForDefenderOptions : ClientMessage, IGameControllerCaller
    {
        /// <summary>
        /// These fields are set only in the constructor, and the two lists are copies owned by this
        /// message.
        /// </summary>
        private GameController.playerType defendingPlayer;
        private MapInfo.RegionID regionID;
        private bool selectGSUs;
        private bool breakThroughCombat;
        private bool assault;
        private List<MapInfo.CountryID> countriesSpendingSA;
        private List<CombatMove> combatMovesAlreadyTaken;

        public ClientMessageAskDefenderForDefenderOptions(GameController.playerType defendingPlayer, MapInfo.RegionID regionID, bool selectGSUs, bool breakThroughCombat, bool assault, List<MapInfo.CountryID> countriesSpendingSA, List<CombatMove> combatMovesAlreadyTaken)
        {
            // Records which TCPServer.ServerRequestMessage kind this message corresponds to; the
            // field is inherited from ClientMessage.
            this.serverMessageToReturn = TCPServer.ServerRequestMessage.AskDefenderForDefenderOptions;

            this.defendingPlayer = defendingPlayer;
            this.regionID = regionID;
            this.selectGSUs = selectGSUs;
            this.breakThroughCombat = breakThroughCombat;
            this.assault = assault;

            // Copying means later changes to the caller's list do not change what is sent. A null
            // list becomes an empty one, so Serialise can loop over it without a null check.
            if (countriesSpendingSA != null)
                this.countriesSpendingSA = new List<MapInfo.CountryID>(countriesSpendingSA);
            else
                this.countriesSpendingSA = new List<MapInfo.CountryID>();

            // The combat moves follow the same copy-or-empty rule, but only the list is new: the
            // CombatMove objects inside it are the caller's own.
            if (combatMovesAlreadyTaken != null)
                this.combatMovesAlreadyTaken = new List<CombatMove>(combatMovesAlreadyTaken);
            else
                this.combatMovesAlreadyTaken = new List<CombatMove>();
        }

        public override System.Xml.XmlNode Serialise(System.Xml.XmlDocument xml)
        {
            XmlNode clientMessageNode = xml.CreateElement("ClientMessage");
            XmlAttribute clientMessageTypeAttribute = xml.CreateAttribute("ClientMessageType");
            // The class name is written as an attribute so the element records which message type
            // it holds.
            clientMessageTypeAttribute.Value = "ClientMessageAskDefenderForDefenderOptions";
            clientMessageNode.Attributes.Append(clientMessageTypeAttribute);

            XmlNode defendingPlayerNode = xml.CreateElement("DefendingPlayer");
            // Enums are written by member name rather than number and read back with Enum.Parse.
            // Bools use ToString, which gives True or False, text that bool.Parse accepts.
            defendingPlayerNode.InnerText = Enum.GetName(typeof(GameController.playerType), defendingPlayer);
            clientMessageNode.AppendChild(defendingPlayerNode);

            XmlNode regionIDNode = xml.CreateElement("RegionID");
            regionIDNode.InnerText = Enum.GetName(typeof(MapInfo.RegionID), regionID);
            clientMessageNode.AppendChild(regionIDNode);

            XmlNode selectGSUsNode = xml.CreateElement("SelectGSUs");
            selectGSUsNode.InnerText = selectGSUs.ToString();
            clientMessageNode.AppendChild(selectGSUsNode);

            XmlNode breakThroughCombatNode = xml.CreateElement("BreakThroughCombat");
            breakThroughCombatNode.InnerText = breakThroughCombat.ToString();
            clientMessageNode.AppendChild(breakThroughCombatNode);

            XmlNode assaultNode = xml.CreateElement("Assault");
            assaultNode.InnerText = assault.ToString();
            clientMessageNode.AppendChild(assaultNode);

            XmlNode countriesSpendingSANode = xml.CreateElement("CountriesSpendingSA");
            XmlNode countrySpendingSANode;
            // List order is kept, so two countries become two CountrySpendingSA children in list
            // order. An empty list still writes an empty CountriesSpendingSA element.
            foreach (MapInfo.CountryID countryID in this.countriesSpendingSA)
            {
                countrySpendingSANode = xml.CreateElement("CountrySpendingSA");
                countrySpendingSANode.InnerText = Enum.GetName(typeof(MapInfo.CountryID), countryID);
                countriesSpendingSANode.AppendChild(countrySpendingSANode);
            }
            clientMessageNode.AppendChild(countriesSpendingSANode);

            XmlNode combatMovesAlreadyTakenNode = xml.CreateElement("CombatMovesAlreadyTaken");
            XmlNode combatMoveXMLNode;
            foreach (CombatMove combatMove in this.combatMovesAlreadyTaken)
            {
                // Each move goes in its own CombatMoveNode wrapper that holds the element from
                // CombatMove.Serialise. Deserialise depends on this, because it reads the move
                // from the wrapper's first child.
                combatMoveXMLNode = xml.CreateElement("CombatMoveNode");
                combatMoveXMLNode.AppendChild(combatMove.Serialise(xml));
                combatMovesAlreadyTakenNode.AppendChild(combatMoveXMLNode);
            }
            clientMessageNode.AppendChild(combatMovesAlreadyTakenNode);

            return clientMessageNode;
        }

        public static ClientMessageAskDefenderForDefenderOptions Deserialise(XmlNode node)
        {
            // These defaults apply when an element is absent: a message with no RegionID child
            // comes back with Albania, and missing flags come back false.
            GameController.playerType defendingPlayer = GameController.playerType.AlliedPlayer;
            MapInfo.RegionID regionID = MapInfo.RegionID.Albania;
            bool selectGSUs = false;
            bool breakThroughCombat = false;
            bool assault = false;
            List<MapInfo.CountryID> countriesSpendingSA = new List<MapInfo.CountryID>();
            List<CombatMove> combatMovesAlreadyTaken = new List<CombatMove>();

            // Children are matched by name, so their order does not matter and unknown names are
            // skipped. If a name repeats, the last scalar value wins and list entries accumulate.
            foreach (XmlNode childNode in node)
            {
                if (childNode.Name == "DefendingPlayer")
                    defendingPlayer = (GameController.playerType)Enum.Parse(typeof(GameController.playerType), childNode.InnerText);
                if (childNode.Name == "RegionID")
                    regionID = (MapInfo.RegionID)Enum.Parse(typeof(MapInfo.RegionID), childNode.InnerText);
                if (childNode.Name == "SelectGSUs")
                    selectGSUs = bool.Parse(childNode.InnerText);
                if (childNode.Name == "BreakThroughCombat")
                    breakThroughCombat = bool.Parse(childNode.InnerText);
                if (childNode.Name == "Assault")
                    assault = bool.Parse(childNode.InnerText);
                if (childNode.Name == "CountriesSpendingSA")
                {
                    foreach (XmlNode countrySpendingSANode in childNode)
                    {
                        // Only CountrySpendingSA children are read; any other node inside the list
                        // element is ignored.
                        if (countrySpendingSANode.Name == "CountrySpendingSA")
                        {
                            countriesSpendingSA.Add((MapInfo.CountryID)Enum.Parse(typeof(MapInfo.CountryID), countrySpendingSANode.InnerText));
                        }
                    }
                }
                if (childNode.Name == "CombatMovesAlreadyTaken")
                {
                    foreach (XmlNode combatMoveNode in childNode)
                    {
                        if (combatMoveNode.Name == "CombatMoveNode")
                        {
                            // Reads the move from the wrapper's first child, matching the single
                            // element Serialise put there, and casts the result to CombatMove.
                            combatMovesAlreadyTaken.Add((CombatMove)CombatMove.Deserialise(combatMoveNode.ChildNodes[0]));
                        }
                    }
                }
            }

            // Going through the constructor copies the freshly built lists once more.
            return new ClientMessageAskDefenderForDefenderOptions(defendingPlayer, regionID, selectGSUs, breakThroughCombat, assault, countriesSpendingSA, combatMovesAlreadyTaken);
        }

        /// <summary>
        /// Matches the GameControllerDefenderOptionsCallback delegate so that Control.Invoke can
        /// run it on the form's thread.
        /// </summary>
        private GameController.defenderOptions AskDefenderForDefenderOptionsCallback(GameController server)
        {
            return server.AskDefenderForDefenderOptions(this.defendingPlayer, this.regionID, this.selectGSUs, this.breakThroughCombat, this.assault, this.countriesSpendingSA, this.combatMovesAlreadyTaken);
        }

        public ServerMessage CallGameController(GameController server)
        {
            GameController.defenderOptions defenderOptionsToReturn;
            // InvokeRequired is true when the current thread did not create the main form. Invoke
            // then runs the callback on the form's thread, blocks until it finishes, and returns
            // the result as object, hence the cast. On the form's own thread the same
            // GameController call is made directly.
            if (EuropeEngulfedNETForm.MainForm.InvokeRequired)
                defenderOptionsToReturn = (GameController.defenderOptions)EuropeEngulfedNETForm.MainForm.Invoke(new GameControllerDefenderOptionsCallback(AskDefenderForDefenderOptionsCallback), server);
            else
                defenderOptionsToReturn = server.AskDefenderForDefenderOptions(this.defendingPlayer, this.regionID, this.selectGSUs, this.breakThroughCombat, this.assault, this.countriesSpendingSA, this.combatMovesAlreadyTaken);

            // Wraps the options in the reply message that CallGameController returns to its
            // caller.
            return new ServerMessageAskForDefenderOptionsReturn(defenderOptionsToReturn);
        }
    }
}
