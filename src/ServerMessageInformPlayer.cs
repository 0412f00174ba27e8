/*
 * Delivers a text notice to a player about a given side. Serialise writes the side's enum name in
 * a Player element and the text in an Information element, and Deserialise restores both.
 * CallPlayer shows them through IPlayer.InformPlayer and returns null because no reply message is
 * produced.
 */
using System;
using System.Net.Sockets;
using System.Xml;

namespace EuropeEngulfed.NET
{
    class ServerMessageInformPlayer : ServerMessagePlayerCall
    {
        GameController.playerType player;
        string information;

        public ServerMessageInformPlayer(GameController.playerType player, string information)
        {
            // Only the client message type is set here; unlike the request messages, no expected
            // server request is assigned.
            this.clientMessageToReturn = TCPClient.ClientMessageType.InformPlayer;

            this.player = player;
            this.information = information;
        }

        public override XmlNode Serialise(XmlDocument xml)
        {
            XmlNode serverMessage = xml.CreateElement("ServerMessage");

            XmlAttribute serverMessageType = xml.CreateAttribute("ServerMessageType");
            serverMessageType.Value = "ServerMessageInformPlayer";
            serverMessage.Attributes.Append(serverMessageType);

            XmlNode playerNode = xml.CreateElement("Player");
            playerNode.InnerText = Enum.GetName(typeof(GameController.playerType), this.player);
            serverMessage.AppendChild(playerNode);

            XmlNode informationNode = xml.CreateElement("Information");
            // Setting InnerText escapes characters such as < and &, so Deserialise reads them back
            // unchanged.
            informationNode.InnerText = this.information;
            serverMessage.AppendChild(informationNode);

            return serverMessage;
        }

        public static ServerMessageInformPlayer Deserialise(XmlNode node)
        {
            GameController.playerType player = GameController.playerType.AlliedPlayer;
            // With no Information element the text stays empty. An unknown player name throws
            // ArgumentException.
            string information = "";

            foreach (XmlNode childNode in node)
            {
                switch (childNode.Name)
                {
                    case ("Player"):
                        player = (GameController.playerType)Enum.Parse(typeof(GameController.playerType), childNode.InnerText);
                        break;
                    case ("Information"):
                        information = childNode.InnerText;
                        break;
                }
            }

            ServerMessageInformPlayer serverMessageInformPlayer = new ServerMessageInformPlayer(player, information);
            return serverMessageInformPlayer;

        }

        public override ClientMessage CallPlayer(IPlayer player)
        {
            player.InformPlayer(this.player, this.information);
            // Returning null signals that this call produces no client message to send back.
            return null;
        }
    }
}
