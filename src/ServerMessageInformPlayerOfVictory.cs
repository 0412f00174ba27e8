/*
 * Tells a player of the game's victory outcome. Serialise writes the side and the Victory value as
 * enum names in Player and Victory elements, and Deserialise restores them with Enum.Parse.
 * CallPlayer forwards both to IPlayer.InformPlayerOfVictory and returns null because there is no
 * reply.
 */
using System;
using System.Net.Sockets;
using System.Xml;

namespace EuropeEngulfed.NET
{
    class ServerMessageInformPlayerOfVictory : ServerMessagePlayerCall
    {
        GameController.playerType player;
        /// <summary>
        /// A GameController.Victory value, such as AlliedDecisiveVictory, which is carried by name
        /// in the XML.
        /// </summary>
        GameController.Victory victory;

        public ServerMessageInformPlayerOfVictory(GameController.playerType player, GameController.Victory victory)
        {
            // Only the client message type is set here; no expected server request is assigned.
            this.clientMessageToReturn = TCPClient.ClientMessageType.InformPlayerOfVictory;
            this.player = player;
            this.victory = victory;
        }

        public override XmlNode Serialise(XmlDocument xml)
        {
            XmlNode serverMessage = xml.CreateElement("ServerMessage");

            XmlAttribute serverMessageType = xml.CreateAttribute("ServerMessageType");
            serverMessageType.Value = "ServerMessageInformPlayerOfVictory";
            serverMessage.Attributes.Append(serverMessageType);

            XmlNode playerNode = xml.CreateElement("Player");
            playerNode.InnerText = Enum.GetName(typeof(GameController.playerType), this.player);
            serverMessage.AppendChild(playerNode);

            XmlNode victoryNode = xml.CreateElement("Victory");
            victoryNode.InnerText = Enum.GetName(typeof(GameController.Victory), this.victory);
            serverMessage.AppendChild(victoryNode);

            return serverMessage;
        }

        public static ServerMessageInformPlayerOfVictory Deserialise(XmlNode node)
        {

            GameController.playerType player = GameController.playerType.AlliedPlayer;
            // Defaults used when elements are missing are AlliedPlayer and AlliedDecisiveVictory,
            // so a message without a Victory element reads back as that result.
            GameController.Victory victory = GameController.Victory.AlliedDecisiveVictory;

            foreach (XmlNode childNode in node)
            {
                // Other element names are ignored. Names that are not members of the enums make
                // Enum.Parse throw ArgumentException.
                switch (childNode.Name)
                {
                    case ("Player"):
                        player = (GameController.playerType)Enum.Parse(typeof(GameController.playerType), childNode.InnerText);
                        break;
                    case ("Victory"):
                        victory = (GameController.Victory)Enum.Parse(typeof(GameController.Victory), childNode.InnerText);
                        break;
                }
            }

            ServerMessageInformPlayerOfVictory serverMessageInformPlayer = new ServerMessageInformPlayerOfVictory(player, victory);
            return serverMessageInformPlayer;

        }

        public override ClientMessage CallPlayer(IPlayer player)
        {
            player.InformPlayerOfVictory(this.player, this.victory);
            // Returning null tells the caller there is no client message to return.
            return null;
        }
    }
}
