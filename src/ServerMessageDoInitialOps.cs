/*
 * Asks a player for their initial operational moves and returns them. Only the acting player
 * crosses the wire, as a Player element under a ServerMessage tagged with this type's name.
 * CallPlayer passes that player to the local IPlayer and wraps the returned moves in a moves
 * reply.
 */
using System;
using System.Collections.Generic;

namespace EuropeEngulfed.NET
{
    class ServerMessageDoInitialOps : ServerMessagePlayerCall
    {
        private GameController.playerType player;

        public ServerMessageDoInitialOps(GameController.playerType player)
        {
            this.clientMessageToReturn = TCPClient.ClientMessageType.DoInitialOps;
            this.serverMessageExpected = TCPServer.ServerRequestMessage.MovesReturn;
            this.player = player;
        }

        public override System.Xml.XmlNode Serialise(System.Xml.XmlDocument xml)
        {
            System.Xml.XmlNode root = xml.CreateElement("ServerMessage");

            System.Xml.XmlAttribute type = xml.CreateAttribute("ServerMessageType");
            type.Value = "ServerMessageDoInitialOps";
            root.Attributes.Append(type);

            System.Xml.XmlNode tempNode = xml.CreateElement("Player");
            tempNode.InnerText = Enum.GetName(typeof(GameController.playerType), this.player);
            root.AppendChild(tempNode);

            return root;
        }

        public new static ServerMessageDoInitialOps Deserialise(System.Xml.XmlNode node)
        {
            // If the node has no Player child, the message is rebuilt for AlliedPlayer.
            GameController.playerType player = GameController.playerType.AlliedPlayer;

            foreach (System.Xml.XmlNode messageNode in node)
            {
                switch (messageNode.Name)
                {
                    case "Player":
                        player = (GameController.playerType)Enum.Parse(typeof(GameController.playerType), messageNode.InnerText);
                        break;
                }
            }

            return new ServerMessageDoInitialOps(player);
        }

        public override ClientMessage CallPlayer(IPlayer player)
        {
            List<OperationalMove> performedMoves = player.DoInitialOps(this.player);
            // The OperationalMove list is copied element by element into a List<Move> because
            // List<T> is invariant. The player must return a list, possibly empty, because a null
            // one would throw in the foreach.
            List<Move> movesToReturn = new List<Move>();
            foreach (OperationalMove move in performedMoves)
            {
                movesToReturn.Add(move);
            }

            return new ClientMessageMovesReturn(movesToReturn);
        }
    }
}
