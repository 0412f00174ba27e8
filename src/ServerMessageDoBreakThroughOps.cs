/*
 * Asks a player for break-through operational moves and sends the chosen moves back. The message
 * holds the acting player and the countries spending SA. Serialise writes them as a Player element
 * and a CountriesSpendingSA list, and Deserialise reads the same layout back. CallPlayer hands
 * both values to the local IPlayer and wraps the returned moves in a moves reply.
 */
using System;
using System.Collections.Generic;

namespace EuropeEngulfed.NET
{
    class ServerMessageDoBreakThroughOps : ServerMessagePlayerCall
    {
        private GameController.playerType player;
        private List<MapInfo.CountryID> countriesSpendingSA;

        public ServerMessageDoBreakThroughOps(GameController.playerType player, List<MapInfo.CountryID> countriesSpendingSA)
        {
            this.clientMessageToReturn = TCPClient.ClientMessageType.DoBreakThroughOps;
            this.serverMessageExpected = TCPServer.ServerRequestMessage.MovesReturn;
            this.player = player;
            // The list is copied, so later changes to the caller's list do not alter the message.
            // A null list becomes empty and then serialises as an empty CountriesSpendingSA
            // element.
            if (countriesSpendingSA != null)
                this.countriesSpendingSA = new List<MapInfo.CountryID>(countriesSpendingSA);
            else this.countriesSpendingSA = new List<MapInfo.CountryID>();
        }

        public override System.Xml.XmlNode Serialise(System.Xml.XmlDocument xml)
        {
            System.Xml.XmlNode root = xml.CreateElement("ServerMessage");

            System.Xml.XmlAttribute type = xml.CreateAttribute("ServerMessageType");
            type.Value = "ServerMessageDoBreakThroughOps";
            root.Attributes.Append(type);

            System.Xml.XmlNode tempNode = xml.CreateElement("Player");
            tempNode.InnerText = Enum.GetName(typeof(GameController.playerType), this.player);
            root.AppendChild(tempNode);

            tempNode = xml.CreateElement("CountriesSpendingSA");
            System.Xml.XmlNode tempNode2;
            foreach (MapInfo.CountryID countryID in this.countriesSpendingSA)
            {
                tempNode2 = xml.CreateElement("CountrySpendingSA");
                // Each country is written by its enum name as one CountrySpendingSA child per
                // entry, in list order. Duplicates are kept.
                tempNode2.InnerText = Enum.GetName(typeof(MapInfo.CountryID), countryID);
                tempNode.AppendChild(tempNode2);
            }
            root.AppendChild(tempNode);

            return root;
        }

        /// <summary>
        /// The new modifier hides the base class's static Deserialise. Static methods are not
        /// virtual, so this version runs only when it is called through this class.
        /// </summary>
        public new static ServerMessageDoBreakThroughOps Deserialise(System.Xml.XmlNode node)
        {
            GameController.playerType player = GameController.playerType.AlliedPlayer;
            List<MapInfo.CountryID> countriesSpendingSA = new List<MapInfo.CountryID>();

            foreach (System.Xml.XmlNode messageNode in node)
            {
                switch (messageNode.Name)
                {
                    case "Player":
                        player = (GameController.playerType)Enum.Parse(typeof(GameController.playerType), messageNode.InnerText);
                        break;
                    case "CountriesSpendingSA":
                        foreach (System.Xml.XmlNode countryNode in messageNode)
                        {
                            // Children with any other name are skipped, and Enum.Parse throws
                            // ArgumentException on text that is not a CountryID name.
                            if (countryNode.Name == "CountrySpendingSA")
                            {
                                countriesSpendingSA.Add((MapInfo.CountryID)Enum.Parse(typeof(MapInfo.CountryID), countryNode.InnerText));
                            }
                        }
                        break;
                }
            }

            return new ServerMessageDoBreakThroughOps(player, countriesSpendingSA);
        }

        public override ClientMessage CallPlayer(IPlayer player)
        {
            List<OperationalMove> performedMoves = player.DoBreakThroughOps(this.player, countriesSpendingSA);
            // List<T> is invariant, so a List<OperationalMove> cannot stand in for a List<Move>.
            // Each move is therefore added to a new list of the base type, keeping its order.
            List<Move> movesToReturn = new List<Move>();
            foreach (OperationalMove move in performedMoves)
            {
                movesToReturn.Add(move);
            }

            return new ClientMessageMovesReturn(movesToReturn);
        }
    }
}
