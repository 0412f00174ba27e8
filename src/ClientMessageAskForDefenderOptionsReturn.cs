/*
 * Carries a defender's combat choices back to the server and converts them to and from XML. The
 * constructor copies a GameController.defenderOptions value into a new one. It takes new copies of
 * the two country-to-count dictionaries and of the list of reinforcing moves, and turns any null
 * collection into an empty one. Serialise writes five child elements: two country/number attribute
 * lists, two flags and a list of wrapped OperationalMove nodes. Deserialise reads the same names
 * back, leaves any missing section null, and relies on the constructor to replace those nulls with
 * empty collections.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

using static EuropeEngulfed.NET.MapInfo;

namespace EuropeEngulfed.NET
{
    internal class ClientMessageAskForDefenderOptionsReturn : ClientMessage
    {
        public GameController.defenderOptions defenderOptions;

        public ClientMessageAskForDefenderOptionsReturn(GameController.defenderOptions defenderOptions)
        {
            // Tags the message with the AskForDefenderOptionsReturn value held in the inherited
            // serverMessageToReturn field.
            serverMessageToReturn = TCPServer.ServerRequestMessage.AskForDefenderOptionsReturn;

            // The collections are new, so adding or removing entries on the caller's side
            // afterwards does not change what this message serialises.
            this.defenderOptions = new GameController.defenderOptions();
            if (defenderOptions.defenderGSUSelections != null) this.defenderOptions.defenderGSUSelections = new Dictionary<CountryID, int>(defenderOptions.defenderGSUSelections);
            else this.defenderOptions.defenderGSUSelections = new Dictionary<CountryID, int>();
            this.defenderOptions.defenderReinforceBattle = defenderOptions.defenderReinforceBattle;
            if(defenderOptions.defenderReinforceBattleMoves != null) this.defenderOptions.defenderReinforceBattleMoves = new List<OperationalMove>(defenderOptions.defenderReinforceBattleMoves);
            else this.defenderOptions.defenderReinforceBattleMoves = new List<OperationalMove>();
            this.defenderOptions.retreatBeforeCombat = defenderOptions.retreatBeforeCombat;
            if(defenderOptions.specialActionsSpentOnReinforcements != null) this.defenderOptions.specialActionsSpentOnReinforcements = new Dictionary<CountryID, int>(defenderOptions.specialActionsSpentOnReinforcements);
            else this.defenderOptions.specialActionsSpentOnReinforcements = new Dictionary<CountryID, int>();
        }

        public override XmlNode Serialise(XmlDocument xml)
        {
            XmlNode messageNode = xml.CreateElement("ClientMessage");

            XmlAttribute messageTypeAttribute = xml.CreateAttribute("ClientMessageType");
            // Deserialise never reads this attribute; it works only from child element names.
            messageTypeAttribute.Value = "AskForDefenderOptionsReturn";
            messageNode.Attributes.Append(messageTypeAttribute);

            // selections for GSU's
            XmlNode defenderGSUSelectionsNode = xml.CreateElement("DefenderGSUSelections");
            // Writes one GSUSelectionNode per country, with the country's enum name and its count
            // as attributes. For example, an entry whose value is 2 is written with number="2".
            foreach (CountryID countryID in defenderOptions.defenderGSUSelections.Keys)
            {
                CountryID myCountryID = countryID;
                XmlAttribute countryAttribute = xml.CreateAttribute("country");
                XmlAttribute numberAttribute = xml.CreateAttribute("number");
                XmlNode gsuSelectionNode = xml.CreateElement("GSUSelectionNode");
                countryAttribute.Value = Enum.GetName(typeof(CountryID), myCountryID);
                numberAttribute.Value = defenderOptions.defenderGSUSelections[myCountryID].ToString();
                gsuSelectionNode.Attributes.Append(countryAttribute);
                gsuSelectionNode.Attributes.Append(numberAttribute);
                defenderGSUSelectionsNode.AppendChild(gsuSelectionNode);
            }
            messageNode.AppendChild(defenderGSUSelectionsNode);

            // defender reinforce option
            XmlNode defenderReinforceNode = xml.CreateElement("DefenderReinforceBattle");
            // bool.ToString writes True or False, which bool.Parse in Deserialise reads back.
            defenderReinforceNode.InnerText = defenderOptions.defenderReinforceBattle.ToString();
            messageNode.AppendChild(defenderReinforceNode);

            // moves to reinforce battle
            XmlNode defenderReinforceMovesNode = xml.CreateElement("DefenderReinforceBattleMoves");
            foreach (OperationalMove move in defenderOptions.defenderReinforceBattleMoves)
            {
                XmlNode reinforceBattleMoveNode = xml.CreateElement("ReinforceBattleMove");
                // Each move serialises itself, and the ReinforceBattleMove wrapper holds exactly
                // that one node so Deserialise can take ChildNodes[0].
                reinforceBattleMoveNode.AppendChild(move.Serialise(xml));
                defenderReinforceMovesNode.AppendChild(reinforceBattleMoveNode);
            }
            messageNode.AppendChild(defenderReinforceMovesNode);

            // option to retreat before combat
            XmlNode retreatBeforeCombatNode = xml.CreateElement("RetreatBeforeCombat");
            retreatBeforeCombatNode.InnerText = defenderOptions.retreatBeforeCombat.ToString();
            messageNode.AppendChild(retreatBeforeCombatNode);

            // special actions spent on defending in this battle
            XmlNode specialActionsNode = xml.CreateElement("SpecialActionsSpentOnReinforcements");
            // Uses the same country/number attribute layout as the GSU selections, under a
            // different element name.
            foreach (CountryID countryID in defenderOptions.specialActionsSpentOnReinforcements.Keys)
            {
                CountryID myCountryID = countryID;
                XmlAttribute countryAttribute = xml.CreateAttribute("country");
                XmlAttribute numberAttribute = xml.CreateAttribute("number");
                XmlNode specialActionNode = xml.CreateElement("SpecialActionNode");
                countryAttribute.Value = Enum.GetName(typeof(CountryID), myCountryID);
                numberAttribute.Value = defenderOptions.specialActionsSpentOnReinforcements[myCountryID].ToString();
                specialActionNode.Attributes.Append(countryAttribute);
                specialActionNode.Attributes.Append(numberAttribute);
                specialActionsNode.AppendChild(specialActionNode);
            }
            messageNode.AppendChild(specialActionsNode);

            return messageNode;
        }

        /// <summary>
        /// Starts from new defenderOptions(). Any section that is not found leaves its field as
        /// that new value has it, and the constructor later swaps null collections for empty ones.
        /// </summary>
        public static ClientMessageAskForDefenderOptionsReturn Deserialise(XmlNode node)
        {
            GameController.defenderOptions defenderOptions = new GameController.defenderOptions();
            foreach (XmlNode clientMessageChild in node)
            {
                if (clientMessageChild.Name == "DefenderGSUSelections")
                {
                    // A new dictionary is created for each occurrence, so a repeated section
                    // replaces the earlier one instead of merging with it.
                    defenderOptions.defenderGSUSelections = new Dictionary<CountryID, int>();
                    foreach (XmlNode gsuSelectionNode in clientMessageChild)
                    {
                        // Every child is treated as a selection without a name check and must
                        // carry both country and number attributes. A country listed twice within
                        // one section makes Dictionary.Add throw.
                        defenderOptions.defenderGSUSelections.Add((CountryID)Enum.Parse(typeof(CountryID), gsuSelectionNode.Attributes["country"].Value), int.Parse(gsuSelectionNode.Attributes["number"].Value));
                    }
                }
                if (clientMessageChild.Name == "DefenderReinforceBattle") defenderOptions.defenderReinforceBattle = bool.Parse(clientMessageChild.InnerText);
                if (clientMessageChild.Name == "DefenderReinforceBattleMoves")
                {
                    defenderOptions.defenderReinforceBattleMoves = new List<OperationalMove>();
                    foreach (XmlNode reinforceMoveNode in clientMessageChild)
                    {
                        if (reinforceMoveNode.Name == "ReinforceBattleMove")
                        {
                            // Move.Deserialise rebuilds the move from the wrapper's first child.
                            // The cast throws InvalidCastException unless the result is an
                            // OperationalMove.
                            defenderOptions.defenderReinforceBattleMoves.Add((OperationalMove)Move.Deserialise(reinforceMoveNode.ChildNodes[0]));
                        }
                    }
                }
                if (clientMessageChild.Name == "RetreatBeforeCombat") defenderOptions.retreatBeforeCombat = bool.Parse(clientMessageChild.InnerText);
                if (clientMessageChild.Name == "SpecialActionsSpentOnReinforcements")
                {
                    defenderOptions.specialActionsSpentOnReinforcements = new Dictionary<CountryID, int>();
                    // Children are read with the same rules as the GSU selections: no name check,
                    // both attributes required, and no duplicate countries.
                    foreach (XmlNode specialActionsNode in clientMessageChild)
                    {
                        defenderOptions.specialActionsSpentOnReinforcements.Add((CountryID)Enum.Parse(typeof(CountryID), specialActionsNode.Attributes["country"].Value), int.Parse(specialActionsNode.Attributes["number"].Value));
                    }
                }
            }
            // Passing through the constructor copies the collections once more and replaces any
            // that are still null.
            return new ClientMessageAskForDefenderOptionsReturn(defenderOptions);
        }
    }
}
