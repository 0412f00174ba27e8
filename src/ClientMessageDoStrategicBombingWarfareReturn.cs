/*
 * Carries a list of strategic warfare moves back to the server and converts it to and from XML.
 * The constructor copies the list, or starts an empty one for null. Serialise wraps each move's
 * own XML in a StratWarfareMove element inside StratWarfareMoves. Deserialise rebuilds each move
 * from the first child of each wrapper.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace EuropeEngulfed.NET
{
    internal class ClientMessageDoStrategicBombingWarfareReturn : ClientMessage
    {
        public List<StratWarfareMove> stratWarfareMoves;

        public ClientMessageDoStrategicBombingWarfareReturn(List<StratWarfareMove> stratWarfareMoves)
        {
            serverMessageToReturn = TCPServer.ServerRequestMessage.StratWarfareReturn;
            // The list is copied so later additions or removals by the caller do not change the
            // message.
            if (stratWarfareMoves != null) this.stratWarfareMoves = new List<StratWarfareMove>(stratWarfareMoves);
            else this.stratWarfareMoves = new List<StratWarfareMove>();
        }

        public override XmlNode Serialise(XmlDocument xml)
        {
            XmlNode messageNode = xml.CreateElement("ClientMessage");

            XmlAttribute messageTypeAttribute = xml.CreateAttribute("ClientMessageType");
            messageTypeAttribute.Value = "ClientMessageDoStrategicBombingWarfareReturn";
            messageNode.Attributes.Append(messageTypeAttribute);

            XmlNode stratWarfareMovesNode = xml.CreateElement("StratWarfareMoves");
            // Moves are written in list order and read back in the same order, so the order
            // survives a round trip.
            foreach (StratWarfareMove move in stratWarfareMoves)
            {
                XmlNode stratWarfareMoveNode = xml.CreateElement("StratWarfareMove");
                stratWarfareMoveNode.AppendChild(move.Serialise(xml));
                stratWarfareMovesNode.AppendChild(stratWarfareMoveNode);
            }
            messageNode.AppendChild(stratWarfareMovesNode);
            return messageNode;
        }

        /// <summary>
        /// Deserialises an XMLNode to give a ClientMessageDoStrategicBombingWarfareReturn
        /// </summary>
        public static ClientMessageDoStrategicBombingWarfareReturn Deserialise(XmlNode node)
        {
            // This list stays empty when no StratWarfareMoves element exists; moves from a
            // repeated one are appended.
            List<StratWarfareMove> stratWarfareMoves = new List<StratWarfareMove>();
            foreach (XmlNode clientMessageChild in node)
            {
                if (clientMessageChild.Name == "StratWarfareMoves")
                {
                    foreach (XmlNode moveNode in clientMessageChild)
                    {
                        if (moveNode.Name == "StratWarfareMove")
                        {
                            // The wrapper's first child must be a serialised move. The cast throws
                            // InvalidCastException unless StratWarfareMove.Deserialise returns a
                            // StratWarfareMove.
                            stratWarfareMoves.Add((StratWarfareMove)StratWarfareMove.Deserialise(moveNode.ChildNodes[0]));
                        }
                    }
                }
            }
            return new ClientMessageDoStrategicBombingWarfareReturn(stratWarfareMoves);
        }
    }
}
