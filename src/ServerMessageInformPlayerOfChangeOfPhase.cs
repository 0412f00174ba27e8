/*
 * Tells a player that the game has moved to a new date and sub-phase, and carries a game state for
 * the player to update from. Serialise writes the player, sub-phase and date by enum name. It then
 * appends the node that GameState.SerialiseGetGameStateNode produces for that date. Deserialise
 * rebuilds the message, and CallPlayer passes everything to the player's
 * InformPlayerOfChangeOfPhase and returns its bool result as the reply.
 */
using System;
using System.Xml;

namespace EuropeEngulfed.NET
{
    class ServerMessageInformPlayerOfChangeOfPhase : ServerMessagePlayerCall
    {
        private GameController.playerType player;
        private GameTurn.GameDate gameDate;
        private GameTurn.GameSubPhase gameSubPhase;
        /// <summary>
        /// Held by reference; the constructor does not copy the state.
        /// </summary>
        private GameState gameStateToUpdate;

        public ServerMessageInformPlayerOfChangeOfPhase(GameController.playerType player, GameTurn.GameDate gameDate, GameTurn.GameSubPhase gameSubPhase, GameState gameStateToUpdate)
        {
            this.player = player;
            this.gameDate = gameDate;
            this.gameSubPhase = gameSubPhase;
            this.gameStateToUpdate = gameStateToUpdate;

            clientMessageToReturn = TCPClient.ClientMessageType.InformPlayerOfChangeOfPhase;
            serverMessageExpected = TCPServer.ServerRequestMessage.boolReturn;//bool return
        }

        public override XmlNode Serialise(XmlDocument xml)
        {
            XmlNode nodeServerMessage = xml.CreateElement("ServerMessage");

            XmlAttribute serverMessageTypeAtt = xml.CreateAttribute("ServerMessageType");
            serverMessageTypeAtt.Value = "ServerMessageInformPlayerOfChangeOfPhase";
            nodeServerMessage.Attributes.Append(serverMessageTypeAtt);

            XmlNode nodePlayer = xml.CreateElement("Player");
            nodePlayer.InnerText = Enum.GetName(typeof(GameController.playerType), player);
            nodeServerMessage.AppendChild(nodePlayer);

            XmlNode nodeGameSubPhase = xml.CreateElement("GameSubPhase");
            nodeGameSubPhase.InnerText = Enum.GetName(typeof(GameTurn.GameSubPhase), gameSubPhase);
            nodeServerMessage.AppendChild(nodeGameSubPhase);
          
            XmlNode nodeGameDate = xml.CreateElement("GameDate");
            nodeGameDate.InnerText = Enum.GetName(typeof(GameTurn.GameDate), gameDate);
            nodeServerMessage.AppendChild(nodeGameDate);

            // Serialising requires a non-null state, since the method is called on it. Deserialise
            // only picks up a child named EuropeEngulfedGameState, so the node produced here must
            // carry that name for the state to arrive.
            nodeServerMessage.AppendChild(gameStateToUpdate.SerialiseGetGameStateNode(xml, gameDate));

            return nodeServerMessage;
        }

        /// <summary>
        /// Missing elements leave AlliedPlayer, JanFeb40 and BreakThrough. Without the state
        /// element, gameStateToUpdate stays null and is handed to the player as null.
        /// </summary>
        public static ServerMessageInformPlayerOfChangeOfPhase Deserialise(XmlNode node)
        {
            GameController.playerType player = GameController.playerType.AlliedPlayer;
            GameTurn.GameDate gameDate = GameTurn.GameDate.JanFeb40;
            GameTurn.GameSubPhase gameSubPhase = GameTurn.GameSubPhase.BreakThrough;
            GameState gameStateToUpdate = null;

            foreach (XmlNode parameterNode in node)
            {
                switch (parameterNode.Name)
                {
                    case "Player": player = (GameController.playerType)Enum.Parse(typeof(GameController.playerType), parameterNode.InnerText); break;
                    case "GameSubPhase": gameSubPhase = (GameTurn.GameSubPhase)Enum.Parse(typeof(GameTurn.GameSubPhase), parameterNode.InnerText); break;
                    case "GameDate": gameDate = (GameTurn.GameDate)Enum.Parse(typeof(GameTurn.GameDate), parameterNode.InnerText); break;

                    case "EuropeEngulfedGameState": gameStateToUpdate = GameState.Deserialise(parameterNode); break;
                }
            }

            return new ServerMessageInformPlayerOfChangeOfPhase(player, gameDate, gameSubPhase, gameStateToUpdate);
        }

        public override ClientMessage CallPlayer(IPlayer player)
        {
            // The parameter is the receiving IPlayer, while this.player is the side named in the
            // message.
            bool success = player.InformPlayerOfChangeOfPhase(this.player, gameDate, gameSubPhase, gameStateToUpdate);
            return new ClientMessageBoolReturn(success);
        }
    }
}
