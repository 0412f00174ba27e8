/*
 * Asks a player for breakthrough strategic movement on behalf of a given side. Serialise writes
 * that side as the enum name in a Player element, and Deserialise reads it back, defaulting to
 * AlliedPlayer if the element is missing. CallPlayer hands the side to
 * IPlayer.DoBreakThroughStrategicMovement and returns the resulting strategic moves as generic
 * Moves in a ClientMessageMovesReturn.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Xml;

namespace EuropeEngulfed.NET
{
    class ServerMessageDoBreakThroughStrategicMovement : ServerMessagePlayerCall
    {
        /// <summary>
        /// The side being asked about, which is separate from the IPlayer object that CallPlayer
        /// receives.
        /// </summary>
        GameController.playerType player;

        public ServerMessageDoBreakThroughStrategicMovement(GameController.playerType player)
        {
            this.clientMessageToReturn = TCPClient.ClientMessageType.DoBreakThroughStrategicMovement;
            this.serverMessageExpected = TCPServer.ServerRequestMessage.MovesReturn;

            this.player = player;
        }
        public override XmlNode Serialise(XmlDocument xml)
        {
            XmlNode serverMessage = xml.CreateElement("ServerMessage");

            XmlAttribute serverMessageType = xml.CreateAttribute("ServerMessageType");
            serverMessageType.Value = "ServerMessageDoBreakThroughStrategicMovement";
            serverMessage.Attributes.Append(serverMessageType);

            XmlNode playerNode = xml.CreateElement("Player");
            playerNode.InnerText = Enum.GetName(typeof(GameController.playerType), this.player);
            serverMessage.AppendChild(playerNode);

            return serverMessage;
        }

        public static ServerMessageDoBreakThroughStrategicMovement Deserialise(XmlNode node)
        {
            GameController.playerType player = GameController.playerType.AlliedPlayer;

            foreach (XmlNode childNode in node)
            {
                // Unrecognised child elements fall through the switch and are ignored. An unknown
                // player name makes Enum.Parse throw ArgumentException.
                switch (childNode.Name)
                {
                    case ("Player"):
                        player = (GameController.playerType)Enum.Parse(typeof(GameController.playerType), childNode.InnerText);
                        break;
                }
            }

            ServerMessageDoBreakThroughStrategicMovement serverMessageDoMovement = new ServerMessageDoBreakThroughStrategicMovement(player);
            return serverMessageDoMovement;

        }

        public override ClientMessage CallPlayer(IPlayer player)
        {
            List<StrategicMove> moveList = player.DoBreakThroughStrategicMovement(this.player);
            List<Move> genericMoveList = new List<Move>();
            // Each StrategicMove is upcast to Move in its original order, because
            // ClientMessageMovesReturn takes a List<Move>.
            foreach (StrategicMove move in moveList)
            {
                genericMoveList.Add((Move)move);
            }
            ClientMessage msg = new ClientMessageMovesReturn(genericMoveList);
            return msg;
        }
    }
}
