/*
 * Carries a single boolean result back as XML. Serialise writes it as the text of a ReturnValue
 * element under a ServerMessage element, and Deserialise parses it back with bool.Parse.
 */
using System.Xml;

namespace EuropeEngulfed.NET
{
    class ServerMessageAssignBoolReturn : ServerMessage
    {
        public bool returnValue;

        public ServerMessageAssignBoolReturn(bool returnValue)
        {
            // Tagged with the boolReturn client message type and a Polling server request.
            this.clientMessageToReturn = TCPClient.ClientMessageType.boolReturn;
            this.serverMessageExpected = TCPServer.ServerRequestMessage.Polling;

            this.returnValue = returnValue;
        }

        public override XmlNode Serialise(XmlDocument xml)
        {
            XmlNode serverResponse = xml.CreateElement("ServerMessage");
            
            XmlAttribute serverMessageType = xml.CreateAttribute("ServerMessageType");
            serverMessageType.Value = "ServerMessageAssignBoolReturn";
            serverResponse.Attributes.Append(serverMessageType);

            XmlNode xmlNode = xml.CreateElement("ReturnValue");
            xmlNode.InnerText = this.returnValue.ToString();
            serverResponse.AppendChild(xmlNode);

            return serverResponse;

        }

        public static ServerMessageAssignBoolReturn Deserialise(XmlNode node)
        {
            // Stays false when ReturnValue is absent. Text other than "True" or "False", in any
            // letter case, makes bool.Parse throw FormatException.
            bool returnValue = false;


            foreach (XmlNode childNode in node)
            {
                if (childNode.Name == "ReturnValue") { returnValue = bool.Parse(childNode.InnerText); }
            }

            ServerMessageAssignBoolReturn serverMessageAssignBoolReturn = new ServerMessageAssignBoolReturn(returnValue);
            return serverMessageAssignBoolReturn;
        }
    }
}
