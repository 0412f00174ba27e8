/*
 * Carries the losses assigned to playing pieces back as XML, with each piece paired with a count.
 * Serialise writes one Casualty element per dictionary entry, holding the piece's own XML as its
 * child and the count in a number attribute. Deserialise rebuilds the dictionary from each
 * Casualty's first child through PlayingPiece.Deserialise.
 */
using System.Collections.Generic;
using System.Xml;

namespace EuropeEngulfed.NET
{
    class ServerMessageAssignLossesReturn : ServerMessage
    {
        /// <summary>
        /// Maps each piece to the number of losses it takes, and is never null after construction.
        /// </summary>
        public Dictionary<PlayingPiece, int> losses;

        public ServerMessageAssignLossesReturn(Dictionary<PlayingPiece, int> losses)
        {
            this.clientMessageToReturn = TCPClient.ClientMessageType.AssignLossesReturn;
            this.serverMessageExpected = TCPServer.ServerRequestMessage.Polling;

            // Copies the map, but the pieces themselves remain shared with the caller.
            if (losses != null) this.losses = new Dictionary<PlayingPiece, int>(losses);
            else this.losses = new Dictionary<PlayingPiece, int>();
        }

        public override XmlNode Serialise(XmlDocument xml)
        {
            XmlNode serverResponse = xml.CreateElement("ServerMessage");

            XmlAttribute serverMessageType = xml.CreateAttribute("ServerMessageType");
            serverMessageType.Value = "AskAttackerToAssignLossesReturn";
            serverResponse.Attributes.Append(serverMessageType);
            
            XmlNode xmlNode = xml.CreateElement("Losses");

            foreach (PlayingPiece piece in this.losses.Keys)
            {
                XmlAttribute numberOfLosses = xml.CreateAttribute("number");
                XmlNode lossNode = xml.CreateElement("Casualty");
                numberOfLosses.Value = this.losses[piece].ToString();

                // Only Block and GroundSupportUnit pieces get a child element; for any other piece
                // the Casualty holds just its number attribute.
                if (piece is Block) lossNode.AppendChild(((Block)piece).Serialise(xml));
                else if (piece is GroundSupportUnit) lossNode.AppendChild(((GroundSupportUnit)piece).Serialise(xml));
                
                lossNode.Attributes.Append(numberOfLosses);
                xmlNode.AppendChild(lossNode);
            }
            serverResponse.AppendChild(xmlNode);
            return serverResponse;

        }

        public static ServerMessageAssignLossesReturn Deserialise(XmlNode node)
        {
            Dictionary<PlayingPiece, int> losses = new Dictionary<PlayingPiece, int>();

            foreach (XmlNode childNode in node)
            {
                // Every child of Losses is read as a casualty whatever its name. int.Parse throws
                // on a non-numeric count, and a piece that deserialises equal to one already added
                // makes Dictionary.Add throw ArgumentException.
                if (childNode.Name == "Losses") { foreach (XmlNode childChildNode in childNode) losses.Add(PlayingPiece.Deserialise(childChildNode.FirstChild), int.Parse(childChildNode.Attributes["number"].Value)); }
            }

            ServerMessageAssignLossesReturn serverMessageAssignLossesReturn = new ServerMessageAssignLossesReturn(losses);
            return serverMessageAssignLossesReturn;
        }
    }
}
