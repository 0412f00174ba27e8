/*
 * Carries, as an XML server message, the number of GSU combat casualties for each country. The
 * constructor copies the given dictionary, or starts an empty one when it is null, and sets this
 * message to expect polling. Deserialise rebuilds the dictionary from the
 * ListOfGSUCombatCasualties element that Serialise writes.
 */
using System;
using System.Xml;
using System.Collections.Generic;

namespace EuropeEngulfed.NET
{
    class ServerMessageAskForGSUCombatCasualtiesReturn : ServerMessage
    {
        public Dictionary<MapInfo.CountryID, int> listOfGSUCombatCasualties;

        public ServerMessageAskForGSUCombatCasualtiesReturn(Dictionary<MapInfo.CountryID, int> listOfGSUCombatCasualties)
        {
            this.clientMessageToReturn = TCPClient.ClientMessageType.AskForGSUCombatCasualtiesReturn;
            // Unlike the counter-attack return message, this one also sets serverMessageExpected.
            this.serverMessageExpected = TCPServer.ServerRequestMessage.Polling;

            if (listOfGSUCombatCasualties != null) this.listOfGSUCombatCasualties = new Dictionary<MapInfo.CountryID, int>(listOfGSUCombatCasualties);
            else this.listOfGSUCombatCasualties = new Dictionary<MapInfo.CountryID, int>();
        }

        public override XmlNode Serialise(XmlDocument xml)
        {
            XmlNode returnNode = xml.CreateElement("ServerMessage");

            XmlAttribute attrib = xml.CreateAttribute("ServerMessageType");
            attrib.Value = "ServerMessageAskForGSUCombatCasualtiesReturn";
            returnNode.Attributes.Append(attrib);

            XmlNode tempListOfGSUCombatCasualties = xml.CreateElement("ListOfGSUCombatCasualties");

            // One GSUCombatCasualty element is written per country. For example, the entry
            // {France: 1} becomes a GSUCombatCasualty with country="France" and number="1".
            foreach (MapInfo.CountryID countryID in listOfGSUCombatCasualties.Keys)
            {
                XmlNode tempGSUCombatCasualty = xml.CreateElement("GSUCombatCasualty");
                XmlAttribute tempCountryAttrib = xml.CreateAttribute("country");
                XmlAttribute tempNumberAttrib = xml.CreateAttribute("number");
                tempCountryAttrib.Value = System.Enum.GetName(typeof(MapInfo.CountryID), countryID);
                tempNumberAttrib.Value = listOfGSUCombatCasualties[countryID].ToString();
                tempGSUCombatCasualty.Attributes.Append(tempCountryAttrib);
                tempGSUCombatCasualty.Attributes.Append(tempNumberAttrib);
                tempListOfGSUCombatCasualties.AppendChild(tempGSUCombatCasualty);
            }

            returnNode.AppendChild(tempListOfGSUCombatCasualties);

            return returnNode;
        }

        public static ServerMessageAskForGSUCombatCasualtiesReturn Deserialise(XmlNode node)
        {
            // If there is no ListOfGSUCombatCasualties element, an empty dictionary is returned
            // and no error is raised.
            Dictionary<MapInfo.CountryID, int> gsuCombatCasualties = new Dictionary<MapInfo.CountryID, int>();

            foreach (System.Xml.XmlNode tempNode in node)
            {
                if (tempNode.Name == "ListOfGSUCombatCasualties")
                {
                    foreach (System.Xml.XmlNode gsuNode in tempNode)
                    {
                        // Every child is read as a casualty entry with no name check. Add throws
                        // if the same country appears twice.
                        gsuCombatCasualties.Add((MapInfo.CountryID)System.Enum.Parse(typeof(MapInfo.CountryID), gsuNode.Attributes["country"].Value), int.Parse(gsuNode.Attributes["number"].Value));
                    }
                }
            }
            return new ServerMessageAskForGSUCombatCasualtiesReturn(gsuCombatCasualties);
        }
    }
}
