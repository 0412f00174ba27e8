/*
 * Carries a single strategic U-boat warfare move back to the server and converts it to and from
 * XML. The move's own XML sits inside one StratWarfareMove element, and Deserialise rebuilds it
 * from that element's first child.
 */
using System.Linq;
using System.Xml;

namespace EuropeEngulfed.NET
{
    internal class ClientMessageDoStrategicUBoatWarfareReturn : ClientMessage
    {
        public StratWarfareMove stratWarfareMove;

        public ClientMessageDoStrategicUBoatWarfareReturn(StratWarfareMove stratWarfareMove)
        {
            serverMessageToReturn = TCPServer.ServerRequestMessage.DoStrategicUBoatWarfareReturn;
            // The reference is stored as given; unlike the list-carrying messages, nothing is
            // copied or replaced on null.
            this.stratWarfareMove = stratWarfareMove;
        }

        public override XmlNode Serialise(XmlDocument xml)
        {
            XmlNode messageNode = xml.CreateElement("ClientMessage");

            XmlAttribute messageTypeAttribute = xml.CreateAttribute("ClientMessageType");
            messageTypeAttribute.Value = "ClientMessageDoStrategicUBoatWarfareReturn";
            messageNode.Attributes.Append(messageTypeAttribute);

            XmlNode stratWarfareMoveNode = xml.CreateElement("StratWarfareMove");
            // The move writes its own element, and the wrapper lets Deserialise find it by name.
            stratWarfareMoveNode.AppendChild(stratWarfareMove.Serialise(xml));
            messageNode.AppendChild(stratWarfareMoveNode);
            return messageNode;
        }

        public static ClientMessageDoStrategicUBoatWarfareReturn Deserialise(XmlNode node)
        {
            // This stays null when no StratWarfareMove element is present, and the message is then
            // built with null.
            StratWarfareMove resultMove = null;
            foreach (XmlNode clientMessageChild in node)
            {
                if (clientMessageChild.Name == "StratWarfareMove")
                {
                    // If several StratWarfareMove elements are present, the last one wins.
                    resultMove = (StratWarfareMove)StratWarfareMove.Deserialise(clientMessageChild.ChildNodes[0]);
                }
            }
            return new ClientMessageDoStrategicUBoatWarfareReturn(resultMove);
        }
    }
}
