/*
 * Asks a client-side player whether to intercept strategic warfare on behalf of a given side.
 * Serialise writes that side's enum name under a typed ServerMessage element, and Deserialise
 * rebuilds the message from it. CallPlayer then passes the side to IPlayer and wraps the boolean
 * answer in a ClientMessageBoolReturn.
 */
using System;
using System.Xml;

namespace EuropeEngulfed.NET
{
	class ServerMessageAskForStrategicWarfareInterception : ServerMessagePlayerCall
	{

		GameController.playerType player;

		public ServerMessageAskForStrategicWarfareInterception(GameController.playerType player)
		{
            // These inherited fields pair this request with a boolean reply, which matches what
            // CallPlayer returns.
            this.clientMessageToReturn = TCPClient.ClientMessageType.AskForStrategicWarfareInterception;
            this.serverMessageExpected = TCPServer.ServerRequestMessage.boolReturn;
            this.player = player;
		}

		public override XmlNode Serialise(XmlDocument xml) {
            XmlNode node = xml.CreateElement("ServerMessage");
            XmlAttribute att = xml.CreateAttribute("ServerMessageType");
            att.Value = "ServerMessageAskForStrategicWarfareInterception";
            node.Attributes.Append(att);

            XmlNode btlNode = xml.CreateElement("Player");
            // The enum's name is written rather than its number, so Enum.Parse in Deserialise maps
            // it back to the same member.
            btlNode.InnerText = Enum.GetName(typeof(GameController.playerType),player);
            node.AppendChild(btlNode);

            return (node);
        } 

     
        
        public new static ServerMessageAskForStrategicWarfareInterception Deserialise(XmlNode node)
        {
            // If no Player child is present, the side defaults to AlliedPlayer. Text that names no
            // enum member makes Enum.Parse throw.
            GameController.playerType player = GameController.playerType.AlliedPlayer;

            foreach(XmlNode child in node) {
                if (child.Name == "Player")
                    player = (GameController.playerType)Enum.Parse(typeof(GameController.playerType),child.InnerText);
            }
            
            return new ServerMessageAskForStrategicWarfareInterception(player);

        }  //end of deserialse

		public override ClientMessage CallPlayer(IPlayer player) {
			// this.player is the side named in the message; the parameter is the IPlayer being
			// asked.
			bool response = player.AskForStrategicWarfareInterception(this.player);
			return	new ClientMessageBoolReturn(response);
		}

		}  //end of servermessage class




}
