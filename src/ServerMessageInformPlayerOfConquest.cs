/*
 * Informs a player of the conquest of a country, naming the side concerned. Serialise writes the
 * side and the country as enum names in PlayerType and Country elements, and Deserialise restores
 * them. CallPlayer forwards both to IPlayer.InformPlayerOfConquest and returns null because no
 * reply is built.
 */
using System;
using System.Net.Sockets;
using System.Xml;

namespace EuropeEngulfed.NET
{
    class ServerMessageInformPlayerOfConquest : ServerMessagePlayerCall
    {
        GameController.playerType player;
        MapInfo.CountryID country;

        public ServerMessageInformPlayerOfConquest(GameController.playerType player, MapInfo.CountryID country)
        {
            this.player = player;
            this.country = country;
            // Only the client message type is set; no expected server request is assigned.
            this.clientMessageToReturn = TCPClient.ClientMessageType.InformPlayerOfConquest;
        }

        public override XmlNode Serialise(XmlDocument xml)
        {
            XmlNode serverMessage = xml.CreateElement("ServerMessage");

            XmlAttribute serverMessageType = xml.CreateAttribute("ServerMessageType");
            serverMessageType.Value = "ServerMessageInformPlayerOfConquest";
            serverMessage.Attributes.Append(serverMessageType);

            // The element is named PlayerType here rather than Player, and Deserialise matches
            // that same name.
            XmlNode playerTypeNode = xml.CreateElement("PlayerType");
            playerTypeNode.InnerText = Enum.GetName(typeof(GameController.playerType), this.player);
            serverMessage.AppendChild(playerTypeNode);

            XmlNode countryIDNode = xml.CreateElement("Country");
            countryIDNode.InnerText = Enum.GetName(typeof(MapInfo.CountryID), this.country);
            serverMessage.AppendChild(countryIDNode);

            return serverMessage;
        }

        public static ServerMessageInformPlayerOfConquest Deserialise(XmlNode node)
        {

            GameController.playerType player = GameController.playerType.AlliedPlayer;
            // Defaults used when an element is missing are AlliedPlayer and BalticStates. Unknown
            // names make Enum.Parse throw ArgumentException.
            MapInfo.CountryID country = MapInfo.CountryID.BalticStates;

            foreach (XmlNode childNode in node)
            {
                if (childNode.Name == "PlayerType") player = (GameController.playerType)Enum.Parse(typeof(GameController.playerType), childNode.InnerText);
                if (childNode.Name == "Country") country = (MapInfo.CountryID)Enum.Parse(typeof(MapInfo.CountryID), childNode.InnerText);
            }

            ServerMessageInformPlayerOfConquest serverMessageInformPlayerOfConquest = new ServerMessageInformPlayerOfConquest(player, country);
            return serverMessageInformPlayerOfConquest;

        }

        public override ClientMessage CallPlayer(IPlayer player)
        {
            player.InformPlayerOfConquest(this.player, this.country);
            // Returns null because there is no reply message after the player has been told.
            return null;
        }

    }
}
