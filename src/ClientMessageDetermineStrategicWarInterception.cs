/*
 * Carries a request, holding only the acting player, for the game controller to decide a strategic
 * war interception, and returns its bool result. The player travels through XML by enum name.
 * CallGameController makes the call on the main form's thread when invoked from another thread.
 */
using System;
using System.Xml;

namespace EuropeEngulfed.NET
{
    class ClientMessageDetermineStrategicWarInterception : ClientMessage, IGameControllerCaller
    {
        private GameController.playerType player;

        public ClientMessageDetermineStrategicWarInterception(GameController.playerType player)
        {
            serverMessageToReturn = TCPServer.ServerRequestMessage.DetermineStrategicWarInterception;

            this.player = player;
        }

        public override XmlNode Serialise(XmlDocument xml)
        {
            XmlNode retVal = xml.CreateElement("ClientMessage");

            XmlAttribute attrib = xml.CreateAttribute("ClientMessageType");
            // Type label written in the ClientMessageType attribute.
            attrib.Value = "ClientMessageDetermineStrategicWarInterception";
            retVal.Attributes.Append(attrib);

            XmlNode node = xml.CreateElement("Player");
            node.InnerText = Enum.GetName(typeof(GameController.playerType), player);
            retVal.AppendChild(node);

            return retVal;
        }

        public static ClientMessageDetermineStrategicWarInterception Deserialise(XmlNode node)
        {
            // AlliedPlayer is kept if no Player child is present; an unknown name makes Enum.Parse
            // throw.
            GameController.playerType player = GameController.playerType.AlliedPlayer;
            foreach (XmlNode subNode in node)
            {
                if (subNode.Name == "Player") player = (GameController.playerType)Enum.Parse(typeof(GameController.playerType), subNode.InnerText);
            }

            return new ClientMessageDetermineStrategicWarInterception(player);
        }

        /// <summary>
        /// Delegate target for the Invoke path; it makes the same call as the direct branch.
        /// </summary>
        private bool DetermineStrategicWarInterceptionCallback(GameController server)
        {
            return server.DetermineStrategicWarInterception(player);
        }

        public ServerMessage CallGameController(GameController server)
        {
            bool retVal;
            // Invoke waits for the callback on the form's thread and returns its bool as an
            // object, which is unboxed here.
            if (EuropeEngulfedNETForm.MainForm.InvokeRequired)
            {
                EuropeEngulfedNETForm form = (EuropeEngulfedNETForm)EuropeEngulfedNETForm.MainForm;
                ClientMessage.GameControllerBoolCallback d = new ClientMessage.GameControllerBoolCallback(DetermineStrategicWarInterceptionCallback);
                retVal = (bool)(form.Invoke(d, new object[] { server }));
            }
            else
            {
                retVal = server.DetermineStrategicWarInterception(player);
            }

            // The answer goes back in the same bool reply type used by the naval interception
            // question.
            return new ServerMessageAssignBoolReturn(retVal);
        }

    }
}
