/*
 * Carries a list of moves of any Move type back to the server and converts it to and from XML. The
 * constructor copies the list, or starts an empty one for null. Serialise wraps each move's own
 * XML in a Move element. Deserialise hands the first child of each wrapper to Move.Deserialise and
 * keeps the results in their original order.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace EuropeEngulfed.NET
{
    internal class ClientMessageMovesReturn : ClientMessage
    {
        public List<Move> listOfMoves;

        public ClientMessageMovesReturn(List<Move> listOfMoves)
        {
            this.serverMessageToReturn = TCPServer.ServerRequestMessage.MovesReturn;
            // The list is copied so later changes by the caller do not reach the message.
            if (listOfMoves != null) this.listOfMoves = new List<Move>(listOfMoves);
            else this.listOfMoves = new List<Move>();
        }

        public override XmlNode Serialise(XmlDocument xml)
        {
            XmlNode messageNode = xml.CreateElement("ClientMessage");

            XmlAttribute messageTypeAttribute = xml.CreateAttribute("ClientMessageType");
            messageTypeAttribute.Value = "ClientMessageMovesReturn";
            messageNode.Attributes.Append(messageTypeAttribute);

            XmlNode moveNode = xml.CreateElement("ListOfMoves");
            // Each move serialises itself, and the Move wrapper holds only that one node.
            foreach (Move move in listOfMoves)
            {
                XmlNode newMove = xml.CreateElement("Move");
                newMove.AppendChild(move.Serialise(xml));
                moveNode.AppendChild(newMove);
            }
            messageNode.AppendChild(moveNode);

            return messageNode;
        }

        /// <summary>
        /// Deserialises an XMLNode to give a ClientMessageMovesReturn
        /// </summary>
        public static ClientMessageMovesReturn Deserialise(XmlNode node)
        {
            // This list stays empty when no ListOfMoves child exists.
            List<Move> moves = new List<Move>();
            foreach (XmlNode clientMessageChild in node)
            {
                if (clientMessageChild.Name == "ListOfMoves")
                {
                    foreach (XmlNode moveNode in clientMessageChild)
                    {
                        // Every child is read without a name check, and each must have at least
                        // one child for ChildNodes[0].
                        moves.Add(Move.Deserialise(moveNode.ChildNodes[0]));
                    }
                }
            }
            return new ClientMessageMovesReturn(moves);
        }
    }
}
