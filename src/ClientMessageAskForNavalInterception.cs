/*
 * Carries a question to a player about intercepting a sea move, holding the player and the
 * SeaMoveOperationalMove. Serialise writes both under a ClientMessage element and Deserialise
 * reads them back. CallGameController passes them to GameController.AskForNavalInterception, on
 * the main form's thread when needed, and returns the bool answer in a
 * ServerMessageAssignBoolReturn.
 */
using System;
using System.Xml;

namespace EuropeEngulfed.NET
{
    class ClientMessageAskForNavalInterception : ClientMessage, IGameControllerCaller
    {
        private GameController.playerType player;
        /// <summary>
        /// Held by reference and not copied; Serialise calls seaMove.Serialise, so it needs a
        /// non-null move.
        /// </summary>
        private SeaMoveOperationalMove seaMove;

        public ClientMessageAskForNavalInterception(GameController.playerType player,
                                                        SeaMoveOperationalMove seaMove)
        {
            serverMessageToReturn = TCPServer.ServerRequestMessage.AskForNavalInterception;

            this.player = player;
            this.seaMove = seaMove;
        }

        public override XmlNode Serialise(XmlDocument xml)
        {
            XmlNode retVal = xml.CreateElement("ClientMessage");

            XmlAttribute attrib = xml.CreateAttribute("ClientMessageType");
            // Type label written in the ClientMessageType attribute.
            attrib.Value = "ClientMessageAskForNavalInterception";
            retVal.Attributes.Append(attrib);

            XmlNode node = xml.CreateElement("Player");
            node.InnerText = Enum.GetName(typeof(GameController.playerType), player);
            retVal.AppendChild(node);

            node = xml.CreateElement("SeaMove");
            // The move's own XML is the single child of a SeaMove wrapper element.
            node.AppendChild(seaMove.Serialise(xml));
            retVal.AppendChild(node);

            return retVal;
        }

        public static ClientMessageAskForNavalInterception Deserialise(XmlNode node)
        {
            GameController.playerType player = GameController.playerType.AlliedPlayer;
            SeaMoveOperationalMove seaMove = null;

            foreach (XmlNode subNode in node)
            {
                if (subNode.Name == "Player") player = (GameController.playerType)Enum.Parse(typeof(GameController.playerType), subNode.InnerText);
                // Move.Deserialise reads the wrapper's first child, and the result is cast to
                // SeaMoveOperationalMove; if no SeaMove child exists, seaMove stays null.
                if (subNode.Name == "SeaMove") seaMove = (SeaMoveOperationalMove)Move.Deserialise(subNode.FirstChild);
            }

            return new ClientMessageAskForNavalInterception(player, seaMove);
        }

        private bool AskForNavalInterceptionCallback(GameController server)
        {
            return server.AskForNavalInterception(player, seaMove);
        }

        public ServerMessage CallGameController(GameController server)
        {
            bool retVal;
            // Off the form's thread, the question runs through Invoke on the main form, which
            // waits and returns the callback's bool boxed as an object.
            if (EuropeEngulfedNETForm.MainForm.InvokeRequired)
            {
                EuropeEngulfedNETForm form = (EuropeEngulfedNETForm)EuropeEngulfedNETForm.MainForm;
                ClientMessage.GameControllerBoolCallback d = new ClientMessage.GameControllerBoolCallback(AskForNavalInterceptionCallback);
                retVal = (bool)(form.Invoke(d, new object[] { server }));
            }
            else
            {
                retVal = server.AskForNavalInterception(player, seaMove);
            }

            return new ServerMessageAssignBoolReturn(retVal);
        }
    }
}
