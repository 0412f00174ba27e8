/*
 * Carries the losses a player assigned, as a map from playing piece to a number, back to the
 * server and converts it to and from XML. Each entry becomes a Casualty element. Its number
 * attribute holds the count and its child is the piece's own serialised form. Deserialise hands
 * that child to PlayingPiece.Deserialise to rebuild the key, then reads the count back from the
 * attribute.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;


namespace EuropeEngulfed.NET
{
    internal class ClientMessageAssignLossesReturn : ClientMessage
    {
        public Dictionary<PlayingPiece,int> losses;

        public ClientMessageAssignLossesReturn(Dictionary<PlayingPiece,int> losses)
        {
            serverMessageToReturn = TCPServer.ServerRequestMessage.AssignLossesReturn;
            // The dictionary is copied so later changes by the caller do not reach the message,
            // and null becomes an empty dictionary.
            if(losses != null) this.losses = new Dictionary<PlayingPiece, int>(losses);
            else this.losses = new Dictionary<PlayingPiece, int>();
        }

        public override XmlNode Serialise(XmlDocument xml)
        {
            XmlNode messageNode = xml.CreateElement("ClientMessage");

            XmlAttribute messageTypeAttribute = xml.CreateAttribute("ClientMessageType");
            messageTypeAttribute.Value = "ClientMessageAssignLossesReturn";
            messageNode.Attributes.Append(messageTypeAttribute);

            XmlNode lossesNode = xml.CreateElement("Losses");
            foreach (PlayingPiece playingPiece in losses.Keys)
            {
                XmlAttribute attribute = xml.CreateAttribute("number");
                XmlNode casualtyNode = xml.CreateElement("Casualty");
                attribute.Value = losses[playingPiece].ToString();
                // Block is tested before GroundSupportUnit. A piece of neither type is written
                // with only the number attribute and no child.
                if (playingPiece is Block) casualtyNode.AppendChild(((Block)playingPiece).Serialise(xml));
                else if (playingPiece is GroundSupportUnit) casualtyNode.AppendChild(((GroundSupportUnit)playingPiece).Serialise(xml));
                casualtyNode.Attributes.Append(attribute);
                lossesNode.AppendChild(casualtyNode);
            }
            messageNode.AppendChild(lossesNode);
            return messageNode;
        }


        /// <summary>
        /// Deserialises an XMLNode to give a ClientMessageAssignLossesReturn
        /// </summary>
        public static ClientMessageAssignLossesReturn Deserialise(XmlNode node)
        {
            // Children of the ClientMessage element other than Losses are ignored.
            Dictionary<PlayingPiece, int> losses = new Dictionary<PlayingPiece, int>();
            foreach (XmlNode clientMessageChild in node)
            {
                if (clientMessageChild.Name == "Losses")
                {
                    foreach (XmlNode casualtyNode in clientMessageChild)
                    {
                        // Each key is a newly deserialised piece object. Add throws if two
                        // casualties produce keys that the dictionary treats as equal, and
                        // int.Parse throws on a number attribute that is not an integer.
                        losses.Add(PlayingPiece.Deserialise(casualtyNode.FirstChild), int.Parse(casualtyNode.Attributes["number"].Value));
                    }
                }
            }
            return new ClientMessageAssignLossesReturn(losses);
        }
    }
}
