/*
 * Carries a list of deployment moves back as XML. Serialise nests each move's own XML inside a
 * DeployMove element under ReturnValue. Deserialise reads only the DeployMove children of
 * ReturnValue, passes each one's first child to Move.Deserialise, and casts the result to
 * DeploymentMove.
 */
using System.Collections.Generic;
using System.Xml;

namespace EuropeEngulfed.NET
{
    class ServerMessageDeploymentMovesReturn : ServerMessage
    {
        /// <summary>
        /// Never null after construction, because a null argument becomes an empty list; the list
        /// is copied so that changes by the caller do not reach it.
        /// </summary>
        public List<DeploymentMove> returnValue;

        public ServerMessageDeploymentMovesReturn(List<DeploymentMove> returnValue)
        {
            this.clientMessageToReturn = TCPClient.ClientMessageType.DeploymentMovesReturn;
            this.serverMessageExpected = TCPServer.ServerRequestMessage.Polling;

            if (returnValue != null) this.returnValue = new List<DeploymentMove>(returnValue);
            else this.returnValue = new List<DeploymentMove>();
        }

        public override XmlNode Serialise(XmlDocument xml)
        {
            XmlNode serverResponse = xml.CreateElement("ServerMessage");

            XmlAttribute serverMessageType = xml.CreateAttribute("ServerMessageType");
            serverMessageType.Value = "ServerMessageDeploymentMovesReturn";
            serverResponse.Attributes.Append(serverMessageType);

            XmlNode xmlNode = xml.CreateElement("ReturnValue");
            foreach (DeploymentMove move in this.returnValue)
            {
                XmlNode moveNode = xml.CreateElement("DeployMove");
                moveNode.AppendChild(move.Serialise(xml));
                xmlNode.AppendChild(moveNode);
            }

            serverResponse.AppendChild(xmlNode);

            return serverResponse;

        }

        public static ServerMessageDeploymentMovesReturn Deserialise(XmlNode node)
        {
            List<DeploymentMove> returnValue = new List<DeploymentMove>();

            foreach (XmlNode childNode in node)
            {
                // Children not named DeployMove are skipped. A move that deserialises to another
                // type makes the cast throw InvalidCastException.
                if (childNode.Name == "ReturnValue") { foreach (XmlNode childChildNode in childNode) if (childChildNode.Name == "DeployMove") returnValue.Add((DeploymentMove)Move.Deserialise(childChildNode.FirstChild)); }
            }

            ServerMessageDeploymentMovesReturn serverMessageAssignDeploymentMovesReturn = new ServerMessageDeploymentMovesReturn(returnValue);
            return serverMessageAssignDeploymentMovesReturn;
        }

    }
}
