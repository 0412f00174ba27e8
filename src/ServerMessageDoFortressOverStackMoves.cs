/*
 * Asks a player for fortress over-stack moves. It sends the side, the region and the number of
 * blocks to move as Player, RegionID and NumBlocksToMove child elements, and Deserialise restores
 * them. CallPlayer passes all three to IPlayer.DoFortressOverStackMoves and returns the resulting
 * piece moves as generic Moves in a ClientMessageMovesReturn.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Xml;

namespace EuropeEngulfed.NET
{
    class ServerMessageDoFortressOverStackMoves : ServerMessagePlayerCall
    {
        GameController.playerType player;
        MapInfo.RegionID regionID;
        /// <summary>
        /// Serialised as decimal text with ToString and parsed back with int.Parse, then forwarded
        /// to the player as is.
        /// </summary>
        int numBlocksToMove;

        public ServerMessageDoFortressOverStackMoves(GameController.playerType player, MapInfo.RegionID regionID, int numBlocksToMove)
        {
            this.clientMessageToReturn = TCPClient.ClientMessageType.DoFortressOverStackMoves;
            this.serverMessageExpected = TCPServer.ServerRequestMessage.MovesReturn;

            this.player = player;
            this.regionID = regionID;
            this.numBlocksToMove = numBlocksToMove;
        }
        public override XmlNode Serialise(XmlDocument xml)
        {
            XmlNode serverMessage = xml.CreateElement("ServerMessage");

            XmlAttribute serverMessageType = xml.CreateAttribute("ServerMessageType");
            serverMessageType.Value = "ServerMessageDoFortressOverStackMoves";
            serverMessage.Attributes.Append(serverMessageType);

            XmlNode xmlNode = xml.CreateElement("Player");
            xmlNode.InnerText = Enum.GetName(typeof(GameController.playerType), this.player);
            serverMessage.AppendChild(xmlNode);

            xmlNode = xml.CreateElement("RegionID");
            // The region, like the player, is stored by enum name, for example "Albania", so both
            // ends must share the same RegionID members.
            xmlNode.InnerText = Enum.GetName(typeof(MapInfo.RegionID), this.regionID);
            serverMessage.AppendChild(xmlNode);

            xmlNode = xml.CreateElement("NumBlocksToMove");
            xmlNode.InnerText = numBlocksToMove.ToString();
            serverMessage.AppendChild(xmlNode);

            return serverMessage;
        }

        public static ServerMessageDoFortressOverStackMoves Deserialise(XmlNode node)
        {
            // Defaults used when an element is missing are AlliedPlayer, Albania and zero blocks.
            GameController.playerType player = GameController.playerType.AlliedPlayer;
            MapInfo.RegionID regionID = MapInfo.RegionID.Albania;
            int numBlocksToMove = 0;

            foreach (XmlNode childNode in node)
            {
                // Unknown elements are ignored. An unknown enum name throws ArgumentException, and
                // NumBlocksToMove text that is not numeric throws FormatException.
                switch (childNode.Name)
                {
                    case ("Player"):
                        player = (GameController.playerType)Enum.Parse(typeof(GameController.playerType), childNode.InnerText);
                        break;
                    case ("RegionID"):
                        regionID = (MapInfo.RegionID)Enum.Parse(typeof(MapInfo.RegionID), childNode.InnerText);
                        break;
                    case ("NumBlocksToMove"):
                        numBlocksToMove = int.Parse(childNode.InnerText);
                        break;
                }
            }

            ServerMessageDoFortressOverStackMoves serverMessageDoMovement = new ServerMessageDoFortressOverStackMoves(player, regionID, numBlocksToMove);
            return serverMessageDoMovement;

        }

        public override ClientMessage CallPlayer(IPlayer player)
        {
            List<MovePieceOperationalMove> moveList = player.DoFortressOverStackMoves(this.player, this.regionID, this.numBlocksToMove);
            List<Move> genericMoveList = new List<Move>();
            // Each MovePieceOperationalMove is upcast to Move, keeping its order, because
            // ClientMessageMovesReturn takes a List<Move>.
            foreach (MovePieceOperationalMove move in moveList)
            {
                genericMoveList.Add((Move)move);
            }
            ClientMessage msg = new ClientMessageMovesReturn(genericMoveList);
            return msg;
        }
    }
}
