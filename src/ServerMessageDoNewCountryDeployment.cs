/*
 * Asks a player for deployment moves for one country and returns them. The player and the country
 * travel as two enum-name elements, Player and Country. Deserialise rebuilds the pair, and
 * CallPlayer passes it to the local IPlayer and wraps the DeploymentMove results in a moves reply.
 */
using System;
using System.Collections.Generic;

namespace EuropeEngulfed.NET
{
    class ServerMessageDoNewCountryDeployment : ServerMessagePlayerCall
    {
        private GameController.playerType player;
        private MapInfo.CountryID country;

        public ServerMessageDoNewCountryDeployment(GameController.playerType player, MapInfo.CountryID country)
        {
            this.clientMessageToReturn = TCPClient.ClientMessageType.DoNewCountryDeployment;
            this.serverMessageExpected = TCPServer.ServerRequestMessage.MovesReturn;
            this.player = player;
            this.country = country;
        }

        public override System.Xml.XmlNode Serialise(System.Xml.XmlDocument xml)
        {
            System.Xml.XmlNode root = xml.CreateElement("ServerMessage");

            System.Xml.XmlAttribute type = xml.CreateAttribute("ServerMessageType");
            type.Value = "ServerMessageDoNewCountryDeployment";
            root.Attributes.Append(type);

            System.Xml.XmlNode tempNode = xml.CreateElement("Player");
            tempNode.InnerText = Enum.GetName(typeof(GameController.playerType), this.player);
            root.AppendChild(tempNode);

            tempNode = xml.CreateElement("Country");
            // Enum.GetName writes the symbolic name rather than the number. Both ends must
            // therefore share the same CountryID definition for Enum.Parse to read the name back.
            tempNode.InnerText = Enum.GetName(typeof(MapInfo.CountryID), this.country);
            root.AppendChild(tempNode);

            return root;
        }

        public new static ServerMessageDoNewCountryDeployment Deserialise(System.Xml.XmlNode node)
        {
            GameController.playerType player = GameController.playerType.AlliedPlayer;
            // If an element is missing, the fallbacks are AlliedPlayer and BalticStates. A message
            // without a Country element is therefore rebuilt for BalticStates rather than
            // rejected.
            MapInfo.CountryID country = MapInfo.CountryID.BalticStates;

            foreach (System.Xml.XmlNode messageNode in node)
            {
                // Children are matched by name, so their order does not matter and unknown
                // elements are ignored. A repeated element overwrites the earlier value.
                switch (messageNode.Name)
                {
                    case "Player":
                        player = (GameController.playerType)Enum.Parse(typeof(GameController.playerType), messageNode.InnerText);
                        break;
                    case "Country":
                        country = (MapInfo.CountryID)Enum.Parse(typeof(MapInfo.CountryID), messageNode.InnerText);
                        break;
                }
            }

            return new ServerMessageDoNewCountryDeployment(player, country);
        }

        public override ClientMessage CallPlayer(IPlayer player)
        {
            List<DeploymentMove> performedMoves = player.DoNewCountryDeployment(this.player, country);
            // DeploymentMove items are copied one by one into a List<Move> because the generic
            // list type is invariant.
            List<Move> movesToReturn = new List<Move>();
            foreach (DeploymentMove move in performedMoves)
            {
                movesToReturn.Add(move);
            }

            return new ClientMessageMovesReturn(movesToReturn);
        }
    }
}
