/*
 * Carries a weather result from the server to a player: the three regional weather values, the
 * weather type for the date and both sides' die rolls. Serialise writes each field as a child
 * element of a ServerMessage node tagged "DisplayWeather". On the receiving side,
 * ServerMessage.Deserialise dispatches to the Deserialise here to rebuild the message. CallPlayer
 * then hands every field to the player's DisplayWeatherDetermination and wraps its bool answer as
 * the reply. The two message-type fields set in the constructor tell the transport which client
 * message this is and that a bool reply is awaited.
 */
using System;
using System.Linq;
using System.Xml;

namespace EuropeEngulfed.NET
{
    class DisplayWeather : ServerMessagePlayerCall
    {
        /// <summary>
        /// Side the display is addressed to; it is passed straight through to the player in
        /// CallPlayer.
        /// </summary>
        private GameController.playerType playerType;
        private GameState.Weather southernWeather;
        private GameState.Weather westernWeather;
        private GameState.Weather easternWeather;
        private MapInfo.gameDateWeatherType weatherType;
        private uint axisDieRoll;
        private uint alliedDieRoll;

        public DisplayWeather(GameController.playerType playerType, GameState.Weather southernWeather, GameState.Weather westernWeather, GameState.Weather easternWeather, MapInfo.gameDateWeatherType weatherType, uint axisDieRoll, uint alliedDieRoll)
        {
            this.playerType = playerType;

            // Both settings are read through the base class properties; the awaited reply kind,
            // boolReturn, pairs with the ClientMessageBoolReturn that CallPlayer builds.
            clientMessageToReturn = TCPClient.ClientMessageType.DisplayWeather;
            serverMessageExpected = TCPServer.ServerRequestMessage.boolReturn;

            this.southernWeather = southernWeather;
            this.westernWeather = westernWeather;
            this.easternWeather = easternWeather;
            this.weatherType = weatherType;
            this.axisDieRoll = axisDieRoll;
            this.alliedDieRoll = alliedDieRoll;
        }

        /// <summary>
        /// Enum fields are written by name rather than by number, so the receiver can parse them
        /// back with Enum.Parse. The element names here must match the ones tested in Deserialise.
        /// The attribute value must match the "DisplayWeather" case in ServerMessage.Deserialise.
        /// </summary>
        public override XmlNode Serialise(XmlDocument xml)
        {
            XmlNode nodeServerMessage = xml.CreateElement("ServerMessage");

            XmlAttribute serverMessageTypeAtt = xml.CreateAttribute("ServerMessageType");
            serverMessageTypeAtt.Value = "DisplayWeather";
            nodeServerMessage.Attributes.Append(serverMessageTypeAtt);

            XmlNode nodePlayerType = xml.CreateElement("PlayerType");
            nodePlayerType.InnerText = Enum.GetName(typeof(GameController.playerType), playerType);
            nodeServerMessage.AppendChild(nodePlayerType);

            XmlNode nodeSouthernWeather = xml.CreateElement("SouthernWeather");
            nodeSouthernWeather.InnerText = Enum.GetName(typeof(GameState.Weather), southernWeather);
            nodeServerMessage.AppendChild(nodeSouthernWeather);

            XmlNode nodeWesternWeather = xml.CreateElement("WesternWeather");
            nodeWesternWeather.InnerText = Enum.GetName(typeof(GameState.Weather), westernWeather);
            nodeServerMessage.AppendChild(nodeWesternWeather);

            XmlNode nodeEasternWeather = xml.CreateElement("EasternWeather");
            nodeEasternWeather.InnerText = Enum.GetName(typeof(GameState.Weather), easternWeather);
            nodeServerMessage.AppendChild(nodeEasternWeather);

            XmlNode nodeWeatherType = xml.CreateElement("WeatherType");
            nodeWeatherType.InnerText = Enum.GetName(typeof(MapInfo.gameDateWeatherType), weatherType);
            nodeServerMessage.AppendChild(nodeWeatherType);

            XmlNode nodeAxisDieRoll = xml.CreateElement("AxisDieRoll");
            // uint.ToString writes plain decimal text, so a roll of 4 becomes "4".
            nodeAxisDieRoll.InnerText = axisDieRoll.ToString();
            nodeServerMessage.AppendChild(nodeAxisDieRoll);

            XmlNode nodeAlliedDieRoll = xml.CreateElement("AlliedDieRoll");
            nodeAlliedDieRoll.InnerText = alliedDieRoll.ToString();
            nodeServerMessage.AppendChild(nodeAlliedDieRoll);

            return nodeServerMessage;
        }

        /// <summary>
        /// Each field starts at a default and is overwritten only when an element of that name is
        /// found. A missing element therefore leaves Clear weather, clearWeatherAll, AlliedPlayer
        /// or a roll of 0. Elements with other names are skipped, and a text that is not an enum
        /// member name makes Enum.Parse throw.
        /// </summary>
        public static DisplayWeather Deserialise(XmlNode node)
        {
            GameController.playerType playerType = GameController.playerType.AlliedPlayer;
            GameState.Weather southernWeather = GameState.Weather.Clear;
            GameState.Weather westernWeather = GameState.Weather.Clear;
            GameState.Weather easternWeather = GameState.Weather.Clear;
            MapInfo.gameDateWeatherType weatherType = MapInfo.gameDateWeatherType.clearWeatherAll;
            uint axisDieRoll = 0;
            uint alliedDieRoll = 0;

            foreach (XmlNode parameterNode in node)
            {
                if (parameterNode.Name == "PlayerType") playerType = (GameController.playerType)Enum.Parse(typeof(GameController.playerType), parameterNode.InnerText);
                if (parameterNode.Name == "SouthernWeather") southernWeather = (GameState.Weather)Enum.Parse(typeof(GameState.Weather), parameterNode.InnerText);
                if (parameterNode.Name == "WesternWeather") westernWeather = (GameState.Weather)Enum.Parse(typeof(GameState.Weather), parameterNode.InnerText);
                if (parameterNode.Name == "EasternWeather") easternWeather = (GameState.Weather)Enum.Parse(typeof(GameState.Weather), parameterNode.InnerText);
                if (parameterNode.Name == "WeatherType") weatherType = (MapInfo.gameDateWeatherType)Enum.Parse(typeof(MapInfo.gameDateWeatherType), parameterNode.InnerText);
                // The text is read as an Int32 and then cast, so "4" yields 4; text outside the
                // Int32 range makes Int32.Parse throw an OverflowException.
                if (parameterNode.Name == "AxisDieRoll") axisDieRoll = (uint)Int32.Parse(parameterNode.InnerText);
                if (parameterNode.Name == "AlliedDieRoll") alliedDieRoll = (uint)Int32.Parse(parameterNode.InnerText);
            }

            return new DisplayWeather(playerType, southernWeather, westernWeather, easternWeather, weatherType, axisDieRoll, alliedDieRoll);
        }

        /// <summary>
        /// Fields are passed to the player in constructor order, and the player's bool answer
        /// becomes the client reply.
        /// </summary>
        public override ClientMessage CallPlayer(IPlayer player)
        {
            bool returnVal = player.DisplayWeatherDetermination(playerType, southernWeather, westernWeather, easternWeather, weatherType, axisDieRoll, alliedDieRoll);
            return new ClientMessageBoolReturn(returnVal);
        }
    }
}
