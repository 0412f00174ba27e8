/*
 * Carries the defender's combat result, a map from playing piece to a number, back to the server
 * and converts it to and from XML. Each entry becomes a Casualty element with the count in a
 * number attribute and the piece's own serialised form as its child. Deserialise rebuilds each
 * piece with PlayingPiece.Deserialise and pairs it with the parsed count.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;


namespace EuropeEngulfed.NET
{
    internal class ClientMessageDoDefenderCombatReturn : ClientMessage
    {
        public Dictionary<PlayingPiece, int> defenderCombatReturn;

        public ClientMessageDoDefenderCombatReturn(Dictionary<PlayingPiece, int> defenderCombatReturn)
        {
            serverMessageToReturn = TCPServer.ServerRequestMessage.DoDefenderCombatReturn;
            // The dictionary is copied so later changes by the caller do not reach the message,
            // and null becomes an empty dictionary.
            if (defenderCombatReturn != null) this.defenderCombatReturn = new Dictionary<PlayingPiece, int>(defenderCombatReturn);
            else this.defenderCombatReturn = new Dictionary<PlayingPiece, int>();
        }

        public override XmlNode Serialise(XmlDocument xml)
        {
            XmlNode messageNode = xml.CreateElement("ClientMessage");

            XmlAttribute messageTypeAttribute = xml.CreateAttribute("ClientMessageType");
            // The ClientMessageType value written here is not read back by Deserialise, which
            // works from the DefenderCombatReturn element name alone.
            messageTypeAttribute.Value = "DoDefenderCombatReturn";
            messageNode.Attributes.Append(messageTypeAttribute);

            XmlNode defenderCombatNode = xml.CreateElement("DefenderCombatReturn");
            foreach (PlayingPiece playingPiece in defenderCombatReturn.Keys)
            {
                XmlAttribute attribute = xml.CreateAttribute("number");
                XmlNode casualtyNode = xml.CreateElement("Casualty");
                attribute.Value = defenderCombatReturn[playingPiece].ToString();
                // Block is tested before GroundSupportUnit. A piece of neither type is written
                // with only the number attribute and no child.
                if(playingPiece is Block) casualtyNode.AppendChild(((Block)playingPiece).Serialise(xml));
                else if (playingPiece is GroundSupportUnit) casualtyNode.AppendChild(((GroundSupportUnit)playingPiece).Serialise(xml));
                casualtyNode.Attributes.Append(attribute);
                defenderCombatNode.AppendChild(casualtyNode);
            }
            messageNode.AppendChild(defenderCombatNode);
            return messageNode;
        }


        /// <summary>
        /// Deserialises an XMLNode to give a ClientMessageDoDefenderCombatReturn
        /// </summary>
        public static ClientMessageDoDefenderCombatReturn Deserialise(XmlNode node)
        {
            // This dictionary stays empty when no DefenderCombatReturn child exists.
            Dictionary<PlayingPiece, int> defenderCombatReturn = new Dictionary<PlayingPiece, int>();
            foreach (XmlNode clientMessageChild in node)
            {
                if (clientMessageChild.Name == "DefenderCombatReturn")
                {
                    foreach (XmlNode casualtyNode in clientMessageChild)
                    {
                        // Every child of the list is read without a name check. Add throws if two
                        // casualties produce keys that the dictionary treats as equal.
                        defenderCombatReturn.Add(PlayingPiece.Deserialise(casualtyNode.FirstChild),int.Parse(casualtyNode.Attributes["number"].Value));
                    }
                }
            }
            return new ClientMessageDoDefenderCombatReturn(defenderCombatReturn);
        }
    }
}
