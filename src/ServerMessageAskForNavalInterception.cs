/*
 * Carries a naval-interception question from the server to a player and turns the player's yes or
 * no answer into a reply. The server builds the message from the asking player and the sea move.
 * Serialise writes both into a ServerMessage element tagged with this type's name. The receiving
 * side rebuilds the message with Deserialise, then calls CallPlayer on its local IPlayer.
 */
using System;

namespace EuropeEngulfed.NET
{
    class ServerMessageAskForNavalInterception : ServerMessagePlayerCall
    {
        private GameController.playerType player;
        private SeaMoveOperationalMove seaMove;

        public ServerMessageAskForNavalInterception(GameController.playerType player, SeaMoveOperationalMove seaMove)
        {
            // The reply kind is a boolean return, which matches the ClientMessageBoolReturn that
            // CallPlayer builds.
            this.clientMessageToReturn = TCPClient.ClientMessageType.AskForNavalInterception;
            this.serverMessageExpected = TCPServer.ServerRequestMessage.boolReturn;
            this.player = player;
            this.seaMove = seaMove;
        }

        public override System.Xml.XmlNode Serialise(System.Xml.XmlDocument xml)
        {
            System.Xml.XmlNode root = xml.CreateElement("ServerMessage");

            System.Xml.XmlAttribute type = xml.CreateAttribute("ServerMessageType");
            type.Value = "ServerMessageAskForNavalInterception";
            root.Attributes.Append(type);

            System.Xml.XmlNode tempNode = xml.CreateElement("Player");
            tempNode.InnerText = Enum.GetName(typeof(GameController.playerType), this.player);
            root.AppendChild(tempNode);

            tempNode = xml.CreateElement("SeaMove");
            // The sea move writes its own node one level inside the SeaMove wrapper, and
            // Deserialise reads it back from that wrapper's first child.
            tempNode.AppendChild(seaMove.Serialise(xml));
            root.AppendChild(tempNode);

            return root;
        }

        public new static ServerMessageAskForNavalInterception Deserialise(System.Xml.XmlNode node)
        {
            // If an element is missing, the player falls back to AlliedPlayer and the sea move
            // stays null.
            GameController.playerType player = GameController.playerType.AlliedPlayer;
            SeaMoveOperationalMove seaMove = null;

            foreach (System.Xml.XmlNode messageNode in node)
            {
                switch (messageNode.Name)
                {
                    case "Player":
                        player = (GameController.playerType)Enum.Parse(typeof(GameController.playerType), messageNode.InnerText);
                        break;
                    case "SeaMove":
                        seaMove = (SeaMoveOperationalMove)SeaMoveOperationalMove.Deserialise(messageNode.FirstChild);
                        break;
                }
            }

            return new ServerMessageAskForNavalInterception(player, seaMove);
        }

        public override ClientMessage CallPlayer(IPlayer player)
        {
            // this.player is the player named in the message, while the parameter is the local
            // player object being asked.
            bool interceptionReturned = player.AskForNavalInterception(this.player, seaMove);

            return new ClientMessageBoolReturn(interceptionReturned);
        }
    }
}
