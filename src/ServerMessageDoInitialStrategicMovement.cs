/*
 * Asks a player for their initial strategic movement and returns the moves. Only the acting player
 * is serialised, as a Player element holding its enum name. Deserialise parses it back, and
 * CallPlayer calls the local IPlayer and wraps the StrategicMove results in a moves reply.
 */
using System;
using System.Collections.Generic;

namespace EuropeEngulfed.NET
{
    class ServerMessageDoInitialStrategicMovement : ServerMessagePlayerCall
    {
        private GameController.playerType player;

        public ServerMessageDoInitialStrategicMovement(GameController.playerType player)
        {
            this.clientMessageToReturn = TCPClient.ClientMessageType.DoInitialStrategicMovement;
            // The expected reply is a moves return, which is what CallPlayer produces.
            this.serverMessageExpected = TCPServer.ServerRequestMessage.MovesReturn;
            this.player = player;
        }

        public override System.Xml.XmlNode Serialise(System.Xml.XmlDocument xml)
        {
            System.Xml.XmlNode root = xml.CreateElement("ServerMessage");

            System.Xml.XmlAttribute type = xml.CreateAttribute("ServerMessageType");
            type.Value = "ServerMessageDoInitialStrategicMovement";
            root.Attributes.Append(type);

            System.Xml.XmlNode tempNode = xml.CreateElement("Player");
            tempNode.InnerText = Enum.GetName(typeof(GameController.playerType), this.player);
            root.AppendChild(tempNode);

            return root;
        }

        public new static ServerMessageDoInitialStrategicMovement Deserialise(System.Xml.XmlNode node)
        {
            GameController.playerType player = GameController.playerType.AlliedPlayer;

            foreach (System.Xml.XmlNode messageNode in node)
            {
                switch (messageNode.Name)
                {
                    case "Player":
                        // Enum.Parse throws ArgumentException on text that is not a playerType
                        // name. A missing Player element leaves the player as AlliedPlayer.
                        player = (GameController.playerType)Enum.Parse(typeof(GameController.playerType), messageNode.InnerText);
                        break;
                }
            }

            return new ServerMessageDoInitialStrategicMovement(player);
        }

        public override ClientMessage CallPlayer(IPlayer player)
        {
            List<StrategicMove> performedMoves = player.DoInitialStrategicMovement(this.player);
            // Each StrategicMove is added to a List<Move> in order, because a List<StrategicMove>
            // cannot be passed where a List<Move> is needed.
            List<Move> movesToReturn = new List<Move>();
            foreach (StrategicMove move in performedMoves)
            {
                movesToReturn.Add(move);
            }

            return new ClientMessageMovesReturn(movesToReturn);
        }
    }
}
