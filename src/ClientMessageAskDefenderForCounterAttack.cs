/*
 * Carries a request for the defending player's counter-attack decision in one battle region, along
 * with the combat moves already made there. Serialise writes the defender, the region and the
 * moves as child elements of a ClientMessage element whose ClientMessageType attribute holds the
 * class name. The static Deserialise rebuilds an equivalent message from such an element.
 * CallGameController hands the stored values to GameController.AskDefenderForCounterAttack, on the
 * main form's thread when required, and wraps the chosen option in a
 * ServerMessageAskDefenderForCounterAttackReturn.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace EuropeEngulfed.NET
{
    class ClientMessageAskDefenderForCounterAttack : ClientMessage, IGameControllerCaller
    {
        GameController.playerType defendingPlayer;
        MapInfo.RegionID battleRegion;
        /// <summary>
        /// Owned by this message and never null after construction, so Serialise can enumerate it
        /// without a check.
        /// </summary>
        private List<CombatMove> combatMovesAlreadyTaken;

        public ClientMessageAskDefenderForCounterAttack(GameController.playerType defendingPlayer, MapInfo.RegionID battleRegion, List<CombatMove> combatMovesAlreadyTaken)
        {
            // Stores in the inherited field the request kind that pairs with this message type.
            serverMessageToReturn = TCPServer.ServerRequestMessage.AskDefenderForCounterAttack;
            this.defendingPlayer = defendingPlayer;
            this.battleRegion = battleRegion;
            // Copying the list means later changes to the caller's list don't change what is sent,
            // though the CombatMove objects themselves are shared; a null argument becomes an
            // empty list, which serialises as an empty CombatMovesAlreadyTaken element.
            if (combatMovesAlreadyTaken != null)
                this.combatMovesAlreadyTaken = new List<CombatMove>(combatMovesAlreadyTaken);
            else
                this.combatMovesAlreadyTaken = new List<CombatMove> ( );
        }

        public override XmlNode Serialise(XmlDocument xml)
        {
            XmlNode returnNode = xml.CreateElement("ClientMessage");

            XmlAttribute returnNodeType = xml.CreateAttribute("ClientMessageType");
            returnNodeType.Value = "ClientMessageAskDefenderForCounterAttack";
            returnNode.Attributes.Append(returnNodeType);

            XmlNode defendingPlayerNode = xml.CreateElement("DefendingPlayer");
            defendingPlayerNode.InnerText = Enum.GetName(typeof(GameController.playerType), defendingPlayer);
            returnNode.AppendChild(defendingPlayerNode);

            XmlNode battleRegionNode = xml.CreateElement("BattleRegion");
            battleRegionNode.InnerText = Enum.GetName(typeof(MapInfo.RegionID), this.battleRegion);
            returnNode.AppendChild(battleRegionNode);

            XmlNode combatMovesAlreadyTakenNode = xml.CreateElement("CombatMovesAlreadyTaken");
            foreach (CombatMove combatMove in combatMovesAlreadyTaken)
            {
                // Each move gets its own CombatMoveNode wrapper holding whatever element
                // CombatMove.Serialise returns. Deserialise reads back only the wrapper's first
                // child, so two moves produce two wrappers with one child each.
                XmlNode combatMoveXmlNode = xml.CreateElement("CombatMoveNode");
                combatMoveXmlNode.AppendChild(combatMove.Serialise(xml));
                combatMovesAlreadyTakenNode.AppendChild(combatMoveXmlNode);
            }
            returnNode.AppendChild(combatMovesAlreadyTakenNode);
            return returnNode;
        }

        public static ClientMessageAskDefenderForCounterAttack Deserialise(XmlNode node)
        {
            // These defaults apply when an element is absent: a node with no DefendingPlayer or
            // BattleRegion child comes back as AlliedPlayer in AtlanticOcean instead of failing.
            GameController.playerType defendingPlayer = GameController.playerType.AlliedPlayer;
            MapInfo.RegionID battleRegion = MapInfo.RegionID.AtlanticOcean;
            List<CombatMove> combatMovesAlreadyTaken = new List<CombatMove>();
            // Children are matched by name, so their order doesn't matter and unknown ones are
            // skipped; an enum name that isn't defined makes Enum.Parse throw.
            foreach (XmlNode childNode in node)
            {
                if (childNode.Name == "DefendingPlayer")
                    defendingPlayer = (GameController.playerType)Enum.Parse(typeof(GameController.playerType), childNode.InnerText);
                if (childNode.Name == "BattleRegion")
                    battleRegion = (MapInfo.RegionID)Enum.Parse(typeof(MapInfo.RegionID), childNode.InnerText);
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
            return new ClientMessageAskDefenderForCounterAttack(defendingPlayer, battleRegion, combatMovesAlreadyTaken);
        }

        private GameController.defenderCounterAttackOptions AskDefenderForCounterAttackCallback(GameController server)
        {
            return server.AskDefenderForCounterAttack(defendingPlayer, battleRegion, combatMovesAlreadyTaken);
        }

        public ServerMessage CallGameController(GameController server)
        {
            GameController.defenderCounterAttackOptions playerPieceLosses;
            // Off the form's thread, Control.Invoke runs the callback synchronously on the thread
            // that owns the form and returns its result as object, hence the cast; on that thread
            // already, the controller is called directly.
            if (EuropeEngulfedNETForm.MainForm.InvokeRequired == true)
            {
                playerPieceLosses = (GameController.defenderCounterAttackOptions)EuropeEngulfedNETForm.MainForm.Invoke(new GameControllerDefenderCounterAttackCallback(this.AskDefenderForCounterAttackCallback), server);
            }
            else
                playerPieceLosses = server.AskDefenderForCounterAttack(defendingPlayer, battleRegion, combatMovesAlreadyTaken);
            return new ServerMessageAskDefenderForCounterAttackReturn(playerPieceLosses);
        }
    }
}
