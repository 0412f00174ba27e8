/*
 * Carries a list of production moves back to the server and converts it to and from XML. The
 * constructor copies the list, or starts an empty one for null. Serialise wraps each move's own
 * XML in a ProductionMove element under ListOfProductionMoves. Deserialise rebuilds the moves from
 * those wrappers in the same order.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;


namespace EuropeEngulfed.NET
{
    internal class ClientMessageProductionMovesReturn : ClientMessage
    {
        public List<ProductionMove> listOfProductionMoves;

        public ClientMessageProductionMovesReturn(List<ProductionMove> listOfProductionMoves)
        {
            serverMessageToReturn = TCPServer.ServerRequestMessage.ProductionMovesReturn;
            // The list is copied so later changes by the caller do not change the message, and
            // null becomes an empty list.
            if (listOfProductionMoves != null) this.listOfProductionMoves = new List<ProductionMove>(listOfProductionMoves);
            else this.listOfProductionMoves = new List<ProductionMove>();
        }

        public override XmlNode Serialise(XmlDocument xml)
        {
            XmlNode messageNode = xml.CreateElement("ClientMessage");

            XmlAttribute messageTypeAttribute = xml.CreateAttribute("ClientMessageType");
            messageTypeAttribute.Value = "ClientMessageProductionMovesReturn";
            messageNode.Attributes.Append(messageTypeAttribute);

            XmlNode productionMovesNode = xml.CreateElement("ListOfProductionMoves");
            // Each production move serialises itself into its own ProductionMove wrapper.
            foreach (ProductionMove productionMove in listOfProductionMoves)
            {
                XmlNode productionMoveNode = xml.CreateElement("ProductionMove");
                productionMoveNode.AppendChild(productionMove.Serialise(xml));
                productionMovesNode.AppendChild(productionMoveNode);
            }
            messageNode.AppendChild(productionMovesNode);
            return messageNode;
        }

        /// <summary>
        /// Deserialises an XMLNode to give a ClientMessageProductionMovesReturn
        /// </summary>
        public static ClientMessageProductionMovesReturn Deserialise(XmlNode node)
        {
            // This list stays empty when no ListOfProductionMoves child exists; moves from a
            // repeated one are appended.
            List<ProductionMove> listOfProductionMoves = new List<ProductionMove>();
            foreach (XmlNode clientMessageChild in node)
            {
                if (clientMessageChild.Name == "ListOfProductionMoves")
                {
                    foreach (XmlNode productionMoveNode in clientMessageChild)
                    {
                        // Every child is read without a name check. The cast throws
                        // InvalidCastException unless ProductionMove.Deserialise returns a
                        // ProductionMove.
                        listOfProductionMoves.Add((ProductionMove)ProductionMove.Deserialise(productionMoveNode.ChildNodes[0]));
                    }
                }
            }
            return new ClientMessageProductionMovesReturn(listOfProductionMoves);
        }
    }
}
