/*
 * Asks a player for the Axis redeployment of Soviet up-front defenses, and the message has no
 * payload beyond its type attribute. CallPlayer obtains the moves from
 * IPlayer.DoAxisRedeploymentOfSovietUpFrontDefenses, upcasts each one to Move, and returns them in
 * a ClientMessageMovesReturn.
 */
using System.Collections.Generic;
using System.Net.Sockets;
using System.Xml;

namespace EuropeEngulfed.NET
{
    class ServerMessageDoAxisRedeploymentOfSovietUpFrontDefenses : ServerMessagePlayerCall
    {
        public ServerMessageDoAxisRedeploymentOfSovietUpFrontDefenses()
        {
            this.clientMessageToReturn = TCPClient.ClientMessageType.DoAxisRedeploymentOfSovietUpFrontDefenses;
            // Expects a MovesReturn, the same kind as the ClientMessageMovesReturn that CallPlayer
            // builds.
            this.serverMessageExpected = TCPServer.ServerRequestMessage.MovesReturn;
        }
        public override XmlNode Serialise(XmlDocument xml)
        {
            XmlNode serverMessage = xml.CreateElement("ServerMessage");

            XmlAttribute serverMessageType = xml.CreateAttribute("ServerMessageType");
            serverMessageType.Value = "ServerMessageDoAxisRedeploymentOfSovietUpFrontDefenses";
            serverMessage.Attributes.Append(serverMessageType);

            return serverMessage;
        }

        /// <summary>
        /// The node is not read because the message carries no fields.
        /// </summary>
        public static ServerMessageDoAxisRedeploymentOfSovietUpFrontDefenses Deserialise(XmlNode node)
        {
            ServerMessageDoAxisRedeploymentOfSovietUpFrontDefenses serverMessageDoAxisRedeploymentOfSovietUpFrontDefenses = new ServerMessageDoAxisRedeploymentOfSovietUpFrontDefenses();
            return serverMessageDoAxisRedeploymentOfSovietUpFrontDefenses;
        }

        public override ClientMessage CallPlayer(IPlayer player)
        {
            List<SovietUpFrontDefenseRedeploymentMove> moveList = player.DoAxisRedeploymentOfSovietUpFrontDefenses();
            List<Move> genericMoveList = new List<Move>();
            // Builds a List<Move> because ClientMessageMovesReturn takes the base type. Order is
            // kept, and an empty result gives an empty list.
            foreach (SovietUpFrontDefenseRedeploymentMove move in moveList)
            {
                genericMoveList.Add((Move)move);
            }
            ClientMessage msg = new ClientMessageMovesReturn(genericMoveList);
            return msg;
        }
    }
}
