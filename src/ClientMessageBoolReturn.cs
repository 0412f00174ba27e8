/*
 * Wraps a single true/false answer as a ClientMessage tagged with boolReturn and converts it to
 * and from XML as one ReturnValue element.
 */
using System.Linq;
using System.Xml;

namespace EuropeEngulfed.NET
{
    internal class ClientMessageBoolReturn : ClientMessage
    {
        public bool returnValue;

        public ClientMessageBoolReturn(bool returnValue)
        {
            this.serverMessageToReturn = TCPServer.ServerRequestMessage.boolReturn;
            this.returnValue = returnValue;
        }

        public override XmlNode Serialise(XmlDocument xml)
        {
            XmlNode messageNode = xml.CreateElement("ClientMessage");

            XmlAttribute messageTypeAttribute = xml.CreateAttribute("ClientMessageType");
            messageTypeAttribute.Value = "ClientMessageBoolReturn";
            messageNode.Attributes.Append(messageTypeAttribute);

            XmlNode returnValueNode = xml.CreateElement("ReturnValue");
            // bool.ToString writes True or False. bool.Parse accepts either case when reading it
            // back and throws on any other text.
            returnValueNode.InnerText = returnValue.ToString();
            messageNode.AppendChild(returnValueNode);

            return messageNode;
        }

        /// <summary>
        /// Deserialises an XMLNode to give a ClientMessageBoolReturn
        /// </summary>
        public static ClientMessageBoolReturn Deserialise(XmlNode node)
        {
            // A missing ReturnValue element gives false; if several are present, the last one
            // wins.
            bool returnValue = false;
            foreach (XmlNode clientMessageChild in node)
            {
                if (clientMessageChild.Name == "ReturnValue")
                {
                    returnValue = bool.Parse(clientMessageChild.InnerText);
                }
            }
            return new ClientMessageBoolReturn(returnValue);
        }
    }
}
