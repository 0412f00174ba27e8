/*
 * Wraps the server's request asking the Axis player a yes/no Vichy question. It serialises to an
 * XML ServerMessage element that carries only its type attribute. On the receiving side
 * Deserialise rebuilds an empty instance, and CallPlayer asks the local IPlayer and wraps the bool
 * answer in a ClientMessageBoolReturn.
 */
using System.Net.Sockets;
using System.Xml;

namespace EuropeEngulfed.NET
{
    class ServerMessageAskAxisPlayerForVichy : ServerMessagePlayerCall
    {
        /// <summary>
        /// Pairs the AskAxisPlayerForVichy client message type with a boolReturn server request,
        /// which matches the bool reply that CallPlayer builds.
        /// </summary>
        public ServerMessageAskAxisPlayerForVichy()
        {
            this.clientMessageToReturn = TCPClient.ClientMessageType.AskAxisPlayerForVichy;
            this.serverMessageExpected = TCPServer.ServerRequestMessage.boolReturn;
        }

        public override XmlNode Serialise(XmlDocument xml)
        {
            XmlNode serverMessage = xml.CreateElement("ServerMessage");

            XmlAttribute serverMessageType = xml.CreateAttribute("ServerMessageType");
            serverMessageType.Value = "ServerMessageAskAxisPlayerForVichy";
            serverMessage.Attributes.Append(serverMessageType);

            return serverMessage;
        }

        /// <summary>
        /// The node's content is not read, because the message has no payload.
        /// </summary>
        public static ServerMessageAskAxisPlayerForVichy Deserialise(XmlNode node)
        {

            ServerMessageAskAxisPlayerForVichy serverMessageAskAxisPlayerForVichy = new ServerMessageAskAxisPlayerForVichy();
            return serverMessageAskAxisPlayerForVichy;

        }

        public override ClientMessage CallPlayer(IPlayer player)
        {
            bool clientMessageReturn = player.AskAxisPlayerForVichy();
            ClientMessage msg = new ClientMessageBoolReturn(clientMessageReturn);
            return msg;
        }
    }
}
