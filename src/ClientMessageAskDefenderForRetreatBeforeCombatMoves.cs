/*
 * Carries a request for the defending player in a region to choose retreat moves before combat,
 * given the combat moves already taken, and turns it into a GameController call. Serialise and
 * Deserialise convert the message to and from a ClientMessage XML element. CallGameController runs
 * GameController.AskDefenderForRetreatBeforeCombatMoves on the main form's thread and returns the
 * resulting list of OperationalMove values inside a
 * ServerMessageAskDefenderForRetreatBeforeCombatMovesReturn.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace EuropeEngulfed.NET
{
    class ClientMessageAskDefenderForRetreatBeforeCombatMoves : ClientMessage, IGameControllerCaller
    {
        private GameController.playerType defendingPlayer;
        private MapInfo.RegionID regionID;
        private List<CombatMove> combatMovesAlreadyTaken;

        public ClientMessageAskDefenderForRetreatBeforeCombatMoves(GameController.playerType defendingPlayer, MapInfo.RegionID regionID, List<CombatMove> combatMovesAlreadyTaken)
        {
            // Tags the message with its TCPServer.ServerRequestMessage kind, held in the field
            // inherited from ClientMessage.
            this.serverMessageToReturn = TCPServer.ServerRequestMessage.AskDefenderForRetreatBeforeCombatMoves;

            this.defendingPlayer = defendingPlayer;
            this.regionID = regionID;
            // Copies the list so that later changes by the caller do not alter the message; null
            // becomes an empty list. The CombatMove objects themselves are shared.
            if (combatMovesAlreadyTaken != null)
                this.combatMovesAlreadyTaken = new List<CombatMove>(combatMovesAlreadyTaken);
            else
                this.combatMovesAlreadyTaken = new List<CombatMove>();
        }

        public override XmlNode Serialise(XmlDocument xml)
        {
            XmlNode clientMessageNode = xml.CreateElement("ClientMessage");
            XmlAttribute clientMessageTypeAttribute = xml.CreateAttribute("ClientMessageType");
            clientMessageTypeAttribute.Value = "ClientMessageAskDefenderForRetreatBeforeCombatMoves";
            clientMessageNode.Attributes.Append(clientMessageTypeAttribute);

            XmlNode defendingPlayerNode = xml.CreateElement("DefendingPlayer");
            defendingPlayerNode.InnerText = Enum.GetName(typeof(GameController.playerType), defendingPlayer);
            clientMessageNode.AppendChild(defendingPlayerNode);

            // The defendingPlayerNode variable is reused here to build the separate RegionID
            // element, after the DefendingPlayer element has already been appended.
            defendingPlayerNode = xml.CreateElement("RegionID");
            defendingPlayerNode.InnerText = Enum.GetName(typeof(MapInfo.RegionID), regionID);
            clientMessageNode.AppendChild(defendingPlayerNode);

            XmlNode combatMovesAlreadyTakenNode = xml.CreateElement("CombatMovesAlreadyTaken");
            XmlNode combatMoveNode;
            foreach (CombatMove combatMove in this.combatMovesAlreadyTaken)
            {
                // Each move is wrapped in a CombatMove element that holds the output of
                // CombatMove.Serialise.
                combatMoveNode = xml.CreateElement("CombatMove");
                combatMoveNode.AppendChild(combatMove.Serialise(xml));
                combatMovesAlreadyTakenNode.AppendChild(combatMoveNode);
            }
            clientMessageNode.AppendChild(combatMovesAlreadyTakenNode);

            return clientMessageNode;
        }

        public static ClientMessageAskDefenderForRetreatBeforeCombatMoves Deserialise(XmlNode node)
        {
            // These defaults survive when an element is missing: AlliedPlayer, Albania and no
            // moves.
            GameController.playerType defendingPlayer = GameController.playerType.AlliedPlayer;
            MapInfo.RegionID regionID = MapInfo.RegionID.Albania;
            List<CombatMove> combatMovesAlreadyTaken = new List<CombatMove>();

            foreach (XmlNode childNode in node)
            {
                if (childNode.Name == "DefendingPlayer")
                    defendingPlayer = (GameController.playerType)Enum.Parse(typeof(GameController.playerType), childNode.InnerText);
                if (childNode.Name == "RegionID")
                    regionID = (MapInfo.RegionID)Enum.Parse(typeof(MapInfo.RegionID), childNode.InnerText);
                if (childNode.Name == "CombatMovesAlreadyTaken")
                {
                    // Every child is treated as a wrapper whatever its name, and its FirstChild is
                    // parsed as the move. Any child node here, not only a CombatMove element,
                    // therefore adds one move.
                    foreach (XmlNode combatMoveNode in childNode)
                    {
                        combatMovesAlreadyTaken.Add((CombatMove)CombatMove.Deserialise(combatMoveNode.FirstChild));
                    }
                }
            }

            return new ClientMessageAskDefenderForRetreatBeforeCombatMoves(defendingPlayer, regionID, combatMovesAlreadyTaken);
        }

        /// <summary>
        /// Matches the GameControllerListOpMovesCallback delegate so that it can be passed to
        /// Control.Invoke.
        /// </summary>
        private List<OperationalMove> AskDefenderForRetreatBeforeCombatMovesCallback(GameController server)
        {
            return server.AskDefenderForRetreatBeforeCombatMoves(this.defendingPlayer, this.regionID, this.combatMovesAlreadyTaken);
        }

        public ServerMessage CallGameController(GameController server)
        {
            List<OperationalMove> retreatMoves;
            // Off the form's thread, Control.Invoke runs the callback on that thread synchronously
            // and returns the list as object, hence the cast. On the form's thread the
            // GameController is called directly.
            if (EuropeEngulfedNETForm.MainForm.InvokeRequired)
            {
                retreatMoves = (List<OperationalMove>)EuropeEngulfedNETForm.MainForm.Invoke(new GameControllerListOpMovesCallback(AskDefenderForRetreatBeforeCombatMovesCallback), server);
            }
            else
                retreatMoves = server.AskDefenderForRetreatBeforeCombatMoves(this.defendingPlayer, this.regionID, this.combatMovesAlreadyTaken);

            // The retreat list, possibly null if the GameController returns null, is passed
            // unchanged into the reply message.
            return new ServerMessageAskDefenderForRetreatBeforeCombatMovesReturn(retreatMoves);
        }
    }
}
