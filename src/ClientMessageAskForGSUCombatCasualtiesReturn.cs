/*
 * Carries a map from country to a count of GSU combat casualties back to the server and converts
 * it to and from XML. The constructor copies the dictionary, or starts an empty one when given
 * null. Serialise writes one GSUCombatCasualty element per entry, with country and number
 * attributes. Deserialise rebuilds the dictionary from those attributes and hands it to the
 * constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

using static EuropeEngulfed.NET.MapInfo;

namespace EuropeEngulfed.NET
{
    internal class ClientMessageAskForGSUCombatCasualtiesReturn : ClientMessage
    {
        public Dictionary<CountryID, int> listOfGSUCombatCasualties;

        public ClientMessageAskForGSUCombatCasualtiesReturn(Dictionary<CountryID, int> listOfGSUCombatCasualties)
        {
            serverMessageToReturn = TCPServer.ServerRequestMessage.AskForGSUCombatCasualtiesReturn;
            // The dictionary is copied, so the caller's dictionary can change without affecting
            // what gets serialised. Null becomes empty, so Serialise can enumerate it without a
            // null check.
            if (listOfGSUCombatCasualties != null) this.listOfGSUCombatCasualties = new Dictionary<CountryID, int>(listOfGSUCombatCasualties);
            else this.listOfGSUCombatCasualties = new Dictionary<CountryID, int>();
        }

        public override XmlNode Serialise(XmlDocument xml)
        {
            XmlNode messageNode = xml.CreateElement("ClientMessage");

            XmlAttribute messageTypeAttribute = xml.CreateAttribute("ClientMessageType");
            messageTypeAttribute.Value = "ClientMessageAskForGSUCombatCasualtiesReturn";
            messageNode.Attributes.Append(messageTypeAttribute);

            XmlNode gsuCasualtyNode = xml.CreateElement("ListOfGSUCombatCasualties");
            // The dictionary's enumeration order decides the element order. Deserialise adds
            // entries back by key, so the order carries no meaning.
            foreach (CountryID countryID in listOfGSUCombatCasualties.Keys)
            {
                XmlNode newNode = xml.CreateElement("GSUCombatCasualty");
                XmlAttribute countryAttribute = xml.CreateAttribute("country");
                XmlAttribute numberAttribute = xml.CreateAttribute("number");
                countryAttribute.Value = Enum.GetName(typeof(CountryID), countryID);
                numberAttribute.Value = listOfGSUCombatCasualties[countryID].ToString();
                newNode.Attributes.Append(countryAttribute);
                newNode.Attributes.Append(numberAttribute);
                gsuCasualtyNode.AppendChild(newNode);
            }
            messageNode.AppendChild(gsuCasualtyNode);

            return messageNode;
        }

        /// <summary>
        /// Deserialises an XMLNode to give a ClientMessageAskForGSUCombatCasualtiesReturn
        /// </summary>
        public static ClientMessageAskForGSUCombatCasualtiesReturn Deserialise(XmlNode node)
        {
            // This dictionary stays empty when there is no ListOfGSUCombatCasualties child.
            // Entries from a repeated list element are added to the same dictionary.
            Dictionary<CountryID, int> gsuCombatCasualties = new Dictionary<CountryID, int>();
            foreach (XmlNode clientMessageChild in node)
            {
                if (clientMessageChild.Name == "ListOfGSUCombatCasualties")
                {
                    foreach (XmlNode gsuCasualtyNode in clientMessageChild)
                    {
                        // Every child of the list is read without a name check. Enum.Parse and
                        // int.Parse throw on text they cannot parse, and a country seen twice
                        // makes Add throw.
                        gsuCombatCasualties.Add((CountryID)Enum.Parse(typeof(CountryID), gsuCasualtyNode.Attributes["country"].Value), int.Parse(gsuCasualtyNode.Attributes["number"].Value));
                    }
                }
            }
            return new ClientMessageAskForGSUCombatCasualtiesReturn(gsuCombatCasualties);
        }
    }
}
