/*
 * Carries a defender's counter-attack decision back to the server and converts it to and from XML.
 * The constructor copies a GameController.defenderCounterAttackOptions value field by field. It
 * takes new copies of its GSU selection dictionary, its MovePieceOperationalMove list and its list
 * of countries spending special actions, and turns null collections into empty ones. Serialise
 * writes two flag elements and three list elements. Deserialise matches them back by element name,
 * so their order in the XML does not matter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

using static EuropeEngulfed.NET.MapInfo;

namespace EuropeEngulfed.NET
{
    internal class ClientMessageDefenderCounterAttackOptionsReturn : ClientMessage
    {
        public GameController.defenderCounterAttackOptions counterAttackOptions;

        public ClientMessageDefenderCounterAttackOptionsReturn(GameController.defenderCounterAttackOptions counterAttackOptions)
        {
            this.serverMessageToReturn = TCPServer.ServerRequestMessage.CounterAttackReturn;
            // The fields are set directly on this.counterAttackOptions. The two flags are plain
            // copies, and each collection after them is copied or replaced with an empty one.
            this.counterAttackOptions.assault = counterAttackOptions.assault;
            this.counterAttackOptions.defenderCounterAttacked = counterAttackOptions.defenderCounterAttacked;
            if (counterAttackOptions.defenderGSUSelections != null) this.counterAttackOptions.defenderGSUSelections = new Dictionary<CountryID, int>(counterAttackOptions.defenderGSUSelections);
            else this.counterAttackOptions.defenderGSUSelections = new Dictionary<CountryID, int>();
            if(counterAttackOptions.listOfCounterAttackingMoves != null) this.counterAttackOptions.listOfCounterAttackingMoves = new List<MovePieceOperationalMove>(counterAttackOptions.listOfCounterAttackingMoves);
            else this.counterAttackOptions.listOfCounterAttackingMoves = new List<MovePieceOperationalMove>();
            if(counterAttackOptions.specialActionsSpent != null) this.counterAttackOptions.specialActionsSpent = new List<CountryID>(counterAttackOptions.specialActionsSpent);
            else this.counterAttackOptions.specialActionsSpent = new List<CountryID>();
        }

        public override XmlNode Serialise(XmlDocument xml)
        {
            XmlNode messageNode = xml.CreateElement("ClientMessage");

            XmlAttribute messageTypeAttribute = xml.CreateAttribute("ClientMessageType");
            messageTypeAttribute.Value = "ClientMessageDefenderCounterAttackOptionsReturn";
            messageNode.Attributes.Append(messageTypeAttribute);

            // assault
            XmlNode assaultNode = xml.CreateElement("Assault");
            // bool.ToString writes True or False; Deserialise reads these two flags back with
            // bool.Parse.
            assaultNode.InnerText = counterAttackOptions.assault.ToString();
            messageNode.AppendChild(assaultNode);

            // defender counter attacked
            XmlNode defenderCounterAttackedNode = xml.CreateElement("DefenderCounterAttacked");
            defenderCounterAttackedNode.InnerText = counterAttackOptions.defenderCounterAttacked.ToString();
            messageNode.AppendChild(defenderCounterAttackedNode);

            // These element names (DefendingGSUSelections, GSUSelection) are read back only by
            // this class's Deserialise, so the two must change together.
            XmlNode defendingPlayerGSUSelectionsNode = xml.CreateElement("DefendingGSUSelections");
            foreach (CountryID countryID in counterAttackOptions.defenderGSUSelections.Keys)
            {
                CountryID myCountryID = countryID;
                XmlAttribute countryAttribute = xml.CreateAttribute("country");
                XmlAttribute numberAttribute = xml.CreateAttribute("number");
                XmlNode gsuSelectionNode = xml.CreateElement("GSUSelection");
                countryAttribute.Value = Enum.GetName(typeof(CountryID), myCountryID);
                numberAttribute.Value = counterAttackOptions.defenderGSUSelections[myCountryID].ToString();
                gsuSelectionNode.Attributes.Append(countryAttribute);
                gsuSelectionNode.Attributes.Append(numberAttribute);
                defendingPlayerGSUSelectionsNode.AppendChild(gsuSelectionNode);
            }
            messageNode.AppendChild(defendingPlayerGSUSelectionsNode);

            XmlNode listOfCounterAttackingMovesNode = xml.CreateElement("ListOfCounterAttackingMoves");
            // Each move serialises itself inside a CounterAttackMove wrapper that holds just that
            // node.
            foreach (MovePieceOperationalMove counterAttackingMove in counterAttackOptions.listOfCounterAttackingMoves)
            {
                XmlNode counterAttackMoveNode = xml.CreateElement("CounterAttackMove");
                counterAttackMoveNode.AppendChild(counterAttackingMove.Serialise(xml));
                listOfCounterAttackingMovesNode.AppendChild(counterAttackMoveNode);
            }
            messageNode.AppendChild(listOfCounterAttackingMovesNode);

            XmlNode specialActionsNode = xml.CreateElement("SpecialActionsSpent");
            // Each spending country is written once per list entry, so a country listed twice
            // produces two CountrySpendingSA elements.
            foreach (CountryID countryID in counterAttackOptions.specialActionsSpent)
            {
                CountryID myCountryID = countryID;
                XmlNode countrySpendingSANode = xml.CreateElement("CountrySpendingSA");
                countrySpendingSANode.InnerText = Enum.GetName(typeof(CountryID), myCountryID);
                specialActionsNode.AppendChild(countrySpendingSANode);
            }
            messageNode.AppendChild(specialActionsNode);

            return messageNode;
        }

        /// <summary>
        /// Starts from new defenderCounterAttackOptions(). A section that is not found leaves that
        /// field as it was, and the constructor fills null collections.
        /// </summary>
        public static ClientMessageDefenderCounterAttackOptionsReturn Deserialise(XmlNode node)
        {
            GameController.defenderCounterAttackOptions counterAttackOptions = new GameController.defenderCounterAttackOptions();
            foreach (XmlNode clientMessageChild in node)
            {
                if (clientMessageChild.Name == "Assault") counterAttackOptions.assault = bool.Parse(clientMessageChild.InnerText);
                if (clientMessageChild.Name == "DefenderCounterAttacked") counterAttackOptions.defenderCounterAttacked = bool.Parse(clientMessageChild.InnerText);
                if (clientMessageChild.Name == "DefendingGSUSelections")
                {
                    // A new dictionary is created for each occurrence, so a repeated section
                    // replaces the earlier one.
                    counterAttackOptions.defenderGSUSelections = new Dictionary<CountryID, int>();
                    foreach (XmlNode gsuSelectionNode in clientMessageChild)
                    {
                        // Unlike the move and special-action lists, these children are not
                        // name-checked. Each must carry country and number attributes, and a
                        // repeated country makes Add throw.
                        counterAttackOptions.defenderGSUSelections.Add((CountryID)Enum.Parse(typeof(CountryID), gsuSelectionNode.Attributes["country"].Value), int.Parse(gsuSelectionNode.Attributes["number"].Value));
                    }
                }
                if (clientMessageChild.Name == "ListOfCounterAttackingMoves")
                {
                    counterAttackOptions.listOfCounterAttackingMoves = new List<MovePieceOperationalMove>();
                    foreach (XmlNode counterAttackMoveNode in clientMessageChild)
                    {
                        if (counterAttackMoveNode.Name == "CounterAttackMove")
                        {
                            // Only the first child of each CounterAttackMove wrapper is read.
                            // Other children of the list are skipped by the name check above.
                            counterAttackOptions.listOfCounterAttackingMoves.Add((MovePieceOperationalMove)MovePieceOperationalMove.Deserialise(counterAttackMoveNode.ChildNodes[0]));
                        }
                    }
                }
                if (clientMessageChild.Name == "SpecialActionsSpent")
                {
                    // This list is replaced on each occurrence. Inside it only CountrySpendingSA
                    // children count, and Enum.Parse throws on an unknown country name.
                    counterAttackOptions.specialActionsSpent = new List<CountryID>();
                    foreach (XmlNode specialActionsNode in clientMessageChild)
                    {
                        if (specialActionsNode.Name == "CountrySpendingSA")
                        {
                            counterAttackOptions.specialActionsSpent.Add((CountryID)Enum.Parse(typeof(CountryID), specialActionsNode.InnerText));
                        }
                    }
                }
            }
            // The constructor copies the collections once more before they are stored.
            return new ClientMessageDefenderCounterAttackOptionsReturn(counterAttackOptions);
        }
    }
}
