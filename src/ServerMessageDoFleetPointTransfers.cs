/*
 * Asks a player to make fleet point transfers for a given side. The side travels as the enum name
 * in a Player element, and Deserialise restores it, using AlliedPlayer if the element is absent.
 * CallPlayer passes the side to IPlayer.DoFleetPointTransfers and returns the transfer moves as a
 * list of Move in a ClientMessageMovesReturn.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Xml;

namespace EuropeEngulfed.NET
{
    class ServerMessageDoFleetPointTransfers : ServerMessagePlayerCall
    {
        /// <summary>
        /// The side that CallPlayer forwards to DoFleetPointTransfers, which is not the same as the
        /// IPlayer object the call is made on.
        /// </summary>
        GameController.playerType player;

        public ServerMessageDoFleetPointTransfers(GameController.playerType player)
        {
            this.clientMessageToReturn = TCPClient.ClientMessageType.DoFleetPointTransfers;
            // Paired with a MovesReturn server request, the same kind as the
            // ClientMessageMovesReturn that CallPlayer builds.
            this.serverMessageExpected = TCPServer.ServerRequestMessage.MovesReturn;

            this.player = player;
        }
        public override XmlNode Serialise(XmlDocument xml)
        {
            XmlNode serverMessage = xml.CreateElement("ServerMessage");

            XmlAttribute serverMessageType = xml.CreateAttribute("ServerMessageType");
            serverMessageType.Value = "ServerMessageDoFleetPointTransfers";
            serverMessage.Attributes.Append(serverMessageType);

            XmlNode playerNode = xml.CreateElement("Player");
            playerNode.InnerText = Enum.GetName(typeof(GameController.playerType), this.player);
            serverMessage.AppendChild(playerNode);

            return serverMessage;
        }

        public static ServerMessageDoFleetPointTransfers Deserialise(XmlNode node)
        {
            GameController.playerType player = GameController.playerType.AlliedPlayer;

            foreach (XmlNode childNode in node)
            {
                // Other element names are ignored. An unknown player name makes Enum.Parse throw
                // ArgumentException.
                switch (childNode.Name)
                {
                    case ("Player"):
                        player = (GameController.playerType)Enum.Parse(typeof(GameController.playerType), childNode.InnerText);
                        break;
                }
            }

            ServerMessageDoFleetPointTransfers serverMessageDoMovement = new ServerMessageDoFleetPointTransfers(player);
            return serverMessageDoMovement;
        }

        public override ClientMessage CallPlayer(IPlayer player)
        {
            List<FleetTransferMove> moveList = player.DoFleetPointTransfers(this.player);
            List<Move> genericMoveList = new List<Move>();

            // Converts to a List<Move> in the same order because ClientMessageMovesReturn takes
            // the base type; if there are no transfers, the list is empty.
            foreach (FleetTransferMove move in moveList)
            {
                genericMoveList.Add((Move)move);
            }

            ClientMessage msg = new ClientMessageMovesReturn(genericMoveList);
            return msg;
        }
    }
}
