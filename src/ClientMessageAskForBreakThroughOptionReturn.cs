/*
 * Carries a player's breakthrough choice back to the server as a ClientMessage and converts it to
 * and from XML. The constructor copies the phase and the list of countries that spent special
 * actions into a new GameController.breakThroughSelection. Serialise writes them as named child
 * elements under one ClientMessage element. Deserialise reads the same element names back and
 * passes the values to the constructor, so a node made by Serialise rebuilds an equal selection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

using static EuropeEngulfed.NET.MapInfo;

namespace EuropeEngulfed.NET
{
    internal class ClientMessageAskForBreakThroughOptionReturn : ClientMessage
    {
        public GameController.breakThroughSelection breakThroughSelection;

        public ClientMessageAskForBreakThroughOptionReturn(GameController.breakThroughPhaseType breakthroughPhase, List<CountryID> specialActionsSpent)
        {
            // Tags the message with the AskForBreakThroughOptionReturn value of
            // TCPServer.ServerRequestMessage, held in the inherited serverMessageToReturn field.
            serverMessageToReturn = TCPServer.ServerRequestMessage.AskForBreakThroughOptionReturn;
            breakThroughSelection = new GameController.breakThroughSelection();

            breakThroughSelection.breakthroughPhase = breakthroughPhase;
            // The list is copied, so later changes to the caller's list do not reach the message.
            // Null becomes an empty list, which lets Serialise enumerate it without a null check.
            if(specialActionsSpent != null) breakThroughSelection.specialActionsSpent = new List<CountryID>(specialActionsSpent);
            else breakThroughSelection.specialActionsSpent = new List<CountryID>();
        }

        /// <summary>
        /// Returns a ClientMessage element created by the given document but not yet inserted into
        /// it; the caller has to append it.
        /// </summary>
        public override XmlNode Serialise(XmlDocument xml)
        {
            XmlNode messageNode = xml.CreateElement("ClientMessage");

            XmlAttribute messageTypeAttribute = xml.CreateAttribute("ClientMessageType");
            messageTypeAttribute.Value = "ClientMessageAskForBreakThroughOptionReturn";
            messageNode.Attributes.Append(messageTypeAttribute);

            XmlNode breakthroughPhaseNode = xml.CreateElement("BreakthroughPhase");
            // Enum member names, not numbers, go into the XML, and Deserialise reads them back
            // with Enum.Parse, so both ends must share the same member names.
            breakthroughPhaseNode.InnerText = Enum.GetName(typeof(GameController.breakThroughPhaseType), breakThroughSelection.breakthroughPhase);
            messageNode.AppendChild(breakthroughPhaseNode);

            // The variable is reused for the SpecialActionsSpent container. Each country becomes
            // one CountrySpendingSA child, and an empty list still writes an empty container.
            breakthroughPhaseNode = xml.CreateElement("SpecialActionsSpent");
            foreach (CountryID countryID in breakThroughSelection.specialActionsSpent)
            {
                XmlNode myNode = xml.CreateElement("CountrySpendingSA");
                myNode.InnerText = Enum.GetName(typeof(CountryID), countryID);
                breakthroughPhaseNode.AppendChild(myNode);
            }
            messageNode.AppendChild(breakthroughPhaseNode);

            return messageNode;
        }

        /// <summary>
        /// Reads the children of the ClientMessage element itself and skips any child whose name it
        /// does not know. A phase or country name that is not an enum member makes Enum.Parse
        /// throw.
        /// </summary>
        public static ClientMessageAskForBreakThroughOptionReturn Deserialise(XmlNode node)
        {
            // This value is kept when the XML has no BreakthroughPhase element.
            GameController.breakThroughPhaseType myBreakThroughPhase = GameController.breakThroughPhaseType.BreakthroughCombat;
            List<CountryID> mySpecialActionsSpent = new List<CountryID>();

            foreach (XmlNode clientMessageChild in node)
            {
                if (clientMessageChild.Name == "BreakthroughPhase")
                {
                    myBreakThroughPhase = (GameController.breakThroughPhaseType) Enum.Parse(typeof(GameController.breakThroughPhaseType), clientMessageChild.InnerText);
                }
                // If SpecialActionsSpent appears more than once, the countries from every
                // occurrence are appended to the same list.
                if (clientMessageChild.Name == "SpecialActionsSpent")
                {
                    foreach(XmlNode childNode in clientMessageChild)
                    {
                        if(childNode.Name == "CountrySpendingSA")
                        {
                            mySpecialActionsSpent.Add((CountryID) Enum.Parse(typeof(CountryID),childNode.InnerText));
                        }
                    }
                }
            }
            return new ClientMessageAskForBreakThroughOptionReturn(myBreakThroughPhase, mySpecialActionsSpent);
        }
    }
}
