/*
 * Carries a request for a player to deploy for a given country and answers it with the
 * DeploymentMove list from the game controller. Serialise and Deserialise carry the player and
 * country through XML by enum name. CallGameController makes the controller call on the main
 * form's thread when needed, then wraps the list in ServerMessageDeploymentMovesReturn.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace EuropeEngulfed.NET
{
    class ClientMessageAskForNewCountryDeployment : ClientMessage, IGameControllerCaller
    {
        private GameController.playerType player;
        private MapInfo.CountryID country;

        public ClientMessageAskForNewCountryDeployment(GameController.playerType player,
                                                        MapInfo.CountryID country)
        {
            serverMessageToReturn = TCPServer.ServerRequestMessage.AskForNewCountryDeployment;

            this.player = player;
            this.country = country;
        }

        public override XmlNode Serialise(XmlDocument xml)
        {
            XmlNode retVal = xml.CreateElement("ClientMessage");

            XmlAttribute attrib = xml.CreateAttribute("ClientMessageType");
            // Type label written in the ClientMessageType attribute.
            attrib.Value = "ClientMessageAskForNewCountryDeployment";
            retVal.Attributes.Append(attrib);

            XmlNode node = xml.CreateElement("Player");
            node.InnerText = Enum.GetName(typeof(GameController.playerType), player);
            retVal.AppendChild(node);

            node = xml.CreateElement("Country");
            node.InnerText = Enum.GetName(typeof(MapInfo.CountryID), country);
            retVal.AppendChild(node);

            return retVal;
        }

        public static ClientMessageAskForNewCountryDeployment Deserialise(XmlNode node)
        {
            GameController.playerType player = GameController.playerType.AlliedPlayer;
            // Defaults used when Player or Country is absent: AlliedPlayer and BalticStates.
            MapInfo.CountryID country = MapInfo.CountryID.BalticStates;

            // Children are matched by name in any order; other names are ignored and a repeated
            // name overwrites the earlier value. Enum.Parse throws on an unknown member name.
            foreach (XmlNode subNode in node)
            {
                if (subNode.Name == "Player") player = (GameController.playerType)Enum.Parse(typeof(GameController.playerType), subNode.InnerText);
                if (subNode.Name == "Country") country = (MapInfo.CountryID)Enum.Parse(typeof(MapInfo.CountryID), subNode.InnerText);
            }

            return new ClientMessageAskForNewCountryDeployment(player, country);
        }

        /// <summary>
        /// Delegate target for the Invoke path; it makes the same call as the direct branch.
        /// </summary>
        private List<DeploymentMove> AskForNewCountryDeploymentCallback(GameController server)
        {
            return server.AskForNewCountryDeployment(player, country);
        }

        public ServerMessage CallGameController(GameController server)
        {
            List<DeploymentMove> retVal;
            // From another thread, the call runs on the form's thread through Invoke, and the
            // returned object is cast back to the list.
            if (EuropeEngulfedNETForm.MainForm.InvokeRequired)
            {
                EuropeEngulfedNETForm form = (EuropeEngulfedNETForm)EuropeEngulfedNETForm.MainForm;
                ClientMessage.GameControllerDeploymentMovesCallback d = new ClientMessage.GameControllerDeploymentMovesCallback(AskForNewCountryDeploymentCallback);
                retVal = (List<DeploymentMove>)(form.Invoke(d, new object[] { server }));
            }
            else
            {
                retVal = server.AskForNewCountryDeployment(player, country);
            }

            // The list is passed to the reply as the controller returned it, without a copy here.
            return new ServerMessageDeploymentMovesReturn(retVal);
        }
    }
}
