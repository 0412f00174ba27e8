/*
 * Tells a player that supply is being calculated. It carries only a player type, written under the
 * "ServerMessageDisplayCalculatingSupply" tag, and CallPlayer forwards it to the player's
 * DisplayCalculatingSupply.
 */
using System;
using System.Xml;

namespace EuropeEngulfed.NET
{
    class ServerMessageDisplayCalculatingSupply : ServerMessagePlayerCall
    {
        private GameController.playerType player;

        public ServerMessageDisplayCalculatingSupply(GameController.playerType player)
        {
            this.player = player;

            clientMessageToReturn = TCPClient.ClientMessageType.DisplayCalculatingSupply;
        }

        public override XmlNode Serialise(XmlDocument xml)
        {
            XmlNode nodeServerMessage = xml.CreateElement("ServerMessage");

            XmlAttribute serverMessageTypeAtt = xml.CreateAttribute("ServerMessageType");
            serverMessageTypeAtt.Value = "ServerMessageDisplayCalculatingSupply";
            nodeServerMessage.Attributes.Append(serverMessageTypeAtt);

            XmlNode nodePlayerType = xml.CreateElement("PlayerType");
            nodePlayerType.InnerText = Enum.GetName(typeof(GameController.playerType), player);
            nodeServerMessage.AppendChild(nodePlayerType);

            return nodeServerMessage;
        }

        /// <summary>
        /// A missing PlayerType element leaves AlliedPlayer, and elements with other names are
        /// ignored.
        /// </summary>
        public static ServerMessageDisplayCalculatingSupply Deserialise(XmlNode node)
        {
            GameController.playerType playerType = GameController.playerType.AlliedPlayer;

            foreach (XmlNode parameterNode in node)
            {
                if (parameterNode.Name == "PlayerType") playerType = (GameController.playerType)Enum.Parse(typeof(GameController.playerType), parameterNode.InnerText);
            }

            return new ServerMessageDisplayCalculatingSupply(playerType);
        }

        /// <summary>
        /// The parameter is the receiving IPlayer, while this.player is the side named in the
        /// message. No reply object is built, so the method returns null.
        /// </summary>
        public override ClientMessage CallPlayer(IPlayer player)
        {
            player.DisplayCalculatingSupply(this.player);
            return null;
        }
    }
}
