/*
 * Carries a defender's list of operational moves for retreat before combat back as an XML
 * ServerMessage. The constructor copies the list, and Serialise wraps each move's own XML in an
 * OperationalMove element under ListOfOpMoves. Deserialise walks that same nesting to rebuild the
 * list through Move.Deserialise.
 */
using System.Collections.Generic;
using System.Xml;

namespace EuropeEngulfed.NET
{
    class ServerMessageAskDefenderForRetreatBeforeCombatMovesReturn : ServerMessage
    {
        /// <summary>
        /// Never null after construction, because a null argument becomes an empty list.
        /// </summary>
        public List<OperationalMove> listOfOpMoves;

        public ServerMessageAskDefenderForRetreatBeforeCombatMovesReturn(List<OperationalMove> listOfOpMoves)
        {
            this.clientMessageToReturn = TCPClient.ClientMessageType.AskDefenderForRetreatBeforeCombatMovesReturn;
            this.serverMessageExpected = TCPServer.ServerRequestMessage.Polling;

            // Copies the list so that later changes to the caller's list do not alter the message;
            // the moves themselves are shared.
            if (listOfOpMoves != null) this.listOfOpMoves = new List<OperationalMove>(listOfOpMoves);
            else this.listOfOpMoves = new List<OperationalMove>();
        }

        public override XmlNode Serialise(XmlDocument xml)
        {
            XmlNode serverResponse = xml.CreateElement("ServerMessage");
            XmlAttribute serverMessageType = xml.CreateAttribute("ServerMessageType");
            serverMessageType.Value = "ServerMessageAskDefenderForRetreatBeforeCombatMovesReturn";
            serverResponse.Attributes.Append(serverMessageType);

            XmlNode xmlNode = xml.CreateElement("ListOfOpMoves");

            // An empty list still yields an empty ListOfOpMoves element.
            foreach (OperationalMove move in this.listOfOpMoves)
            {
                XmlNode opMoveNode = xml.CreateElement("OperationalMove");
                opMoveNode.AppendChild(move.Serialise(xml));
                xmlNode.AppendChild(opMoveNode);
            }

            serverResponse.AppendChild(xmlNode);
            return serverResponse;

        }

        public static ServerMessageAskDefenderForRetreatBeforeCombatMovesReturn Deserialise(XmlNode node)
        {
            List<OperationalMove> listOfOpMoves = new List<OperationalMove>();

            foreach (XmlNode childNode in node)
            {
                // Each child of ListOfOpMoves is read through its first child whatever the child's
                // element name. The result is cast to OperationalMove, so a move of another kind
                // makes the cast throw InvalidCastException. Top-level children with other names
                // are skipped.
                if (childNode.Name == "ListOfOpMoves") { foreach (XmlNode childChildNode in childNode) listOfOpMoves.Add((OperationalMove)Move.Deserialise(childChildNode.ChildNodes[0])); }
            }

            ServerMessageAskDefenderForRetreatBeforeCombatMovesReturn serverMessageAskDefenderForRetreatBeforeCombatMovesReturn = new ServerMessageAskDefenderForRetreatBeforeCombatMovesReturn(listOfOpMoves);
            return serverMessageAskDefenderForRetreatBeforeCombatMovesReturn;
        }
    }
}
