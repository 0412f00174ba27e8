/*
 * Asks a player for the breakthrough choice for a given side, sending that side and whether
 * breakthrough combat is allowed. Serialise writes both as Player and CanBreakthroughCombat child
 * elements of a ServerMessage element, and Deserialise reads them back. CallPlayer passes them to
 * IPlayer.AskForBreakThroughOption and returns the chosen phase and special actions spent in a
 * ClientMessageAskForBreakThroughOptionReturn.
 */
using System;
using System.Net.Sockets;
using System.Xml;

namespace EuropeEngulfed.NET
{
    class ServerMessageAskForBreakThroughOption : ServerMessagePlayerCall
    {
        /// <summary>
        /// The side the question concerns, which CallPlayer forwards; it is separate from the
        /// IPlayer object that CallPlayer receives.
        /// </summary>
        GameController.playerType player;
        bool canBreakthroughCombat; //This parameter indicates whether breakthrough combat is allowed

        public ServerMessageAskForBreakThroughOption(GameController.playerType player, bool canBreakthroughCombat)
        {
            this.clientMessageToReturn = TCPClient.ClientMessageType.AskForBreakThroughOption;
            // The expected server request type matches the
            // ClientMessageAskForBreakThroughOptionReturn that CallPlayer produces.
            this.serverMessageExpected = TCPServer.ServerRequestMessage.AskForBreakThroughOptionReturn;

            this.player = player;

            this.canBreakthroughCombat = canBreakthroughCombat;
        }
        public override XmlNode Serialise(XmlDocument xml)
        {
            XmlNode serverMessage = xml.CreateElement("ServerMessage");

            XmlAttribute serverMessageType = xml.CreateAttribute("ServerMessageType");
            serverMessageType.Value = "ServerMessageAskForBreakThroughOption";
            serverMessage.Attributes.Append(serverMessageType);

            XmlNode playerNode = xml.CreateElement("Player");
            // Stored as the enum member's name, for example "AlliedPlayer", which Enum.Parse in
            // Deserialise turns back into the value.
            playerNode.InnerText = Enum.GetName(typeof(GameController.playerType), this.player);
            serverMessage.AppendChild(playerNode);

            playerNode = xml.CreateElement("CanBreakthroughCombat");
            // bool.ToString writes "True" or "False", and bool.Parse accepts both on the way back.
            playerNode.InnerText = this.canBreakthroughCombat.ToString();
            serverMessage.AppendChild(playerNode);

            return serverMessage;
        }

        public static ServerMessageAskForBreakThroughOption Deserialise(XmlNode node)
        {
            // Defaults used when an element is missing are AlliedPlayer and no breakthrough
            // combat. An unknown player name throws from Enum.Parse, and text that is not a
            // boolean throws from bool.Parse.
            GameController.playerType player = GameController.playerType.AlliedPlayer;
            bool canBreakthroughCombat = false;

            foreach (XmlNode childNode in node)
            {
                if (childNode.Name == "Player") player = (GameController.playerType)Enum.Parse(typeof(GameController.playerType), childNode.InnerText);
                if (childNode.Name == "CanBreakthroughCombat") canBreakthroughCombat = bool.Parse(childNode.InnerText);
            }

            ServerMessageAskForBreakThroughOption serverMessageAskForBreakThroughOption = new ServerMessageAskForBreakThroughOption(player, canBreakthroughCombat);
            return serverMessageAskForBreakThroughOption;

        }

        public override ClientMessage CallPlayer(IPlayer player)
        {
            GameController.breakThroughSelection clientMessageReturn = player.AskForBreakThroughOption(this.player, canBreakthroughCombat);
            ClientMessage msg = new ClientMessageAskForBreakThroughOptionReturn(clientMessageReturn.breakthroughPhase, clientMessageReturn.specialActionsSpent);
            return msg;
        }
    }
}
