/*
 * Carries a defender's combat options back as XML. These are the GSU selections per country,
 * whether the battle is reinforced and with which operational moves, retreat before combat, and
 * special actions spent per country on reinforcements. The constructor copies each collection into
 * its own instance and substitutes an empty one for null, so Serialise can iterate without null
 * checks. Serialise writes each field as a child element of ServerMessage, with the two
 * per-country dictionaries holding elements that carry country and number attributes. Deserialise
 * reads the same element names back into a fresh defenderOptions and then passes it through the
 * constructor.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace EuropeEngulfed.NET
{
    class ServerMessageAskForDefenderOptionsReturn : ServerMessage
    {
        /// <summary>
        /// After construction, all three collections inside this value are non-null.
        /// </summary>
        public GameController.defenderOptions defenderOptions;

        public ServerMessageAskForDefenderOptionsReturn(GameController.defenderOptions defenderOptions)
        {
            this.clientMessageToReturn = TCPClient.ClientMessageType.AskForDefenderOptionsReturn;
            this.serverMessageExpected = TCPServer.ServerRequestMessage.Polling;

            // Copies the dictionary so that later changes by the caller are not seen here. A null
            // map, as left by Deserialise when the element is absent, becomes an empty one.
            if (defenderOptions.defenderGSUSelections != null) this.defenderOptions.defenderGSUSelections = new Dictionary<MapInfo.CountryID, int>(defenderOptions.defenderGSUSelections);
            else this.defenderOptions.defenderGSUSelections = new Dictionary<MapInfo.CountryID, int>();

            this.defenderOptions.defenderReinforceBattle = defenderOptions.defenderReinforceBattle;
            
            // The list is copied, but the moves in it are shared with the caller.
            if (defenderOptions.defenderReinforceBattleMoves != null) this.defenderOptions.defenderReinforceBattleMoves = new List<OperationalMove>(defenderOptions.defenderReinforceBattleMoves);
            else this.defenderOptions.defenderReinforceBattleMoves = new List<OperationalMove>();

            this.defenderOptions.retreatBeforeCombat = defenderOptions.retreatBeforeCombat;

            if (defenderOptions.specialActionsSpentOnReinforcements != null) this.defenderOptions.specialActionsSpentOnReinforcements = new Dictionary<MapInfo.CountryID, int>(defenderOptions.specialActionsSpentOnReinforcements);
            else this.defenderOptions.specialActionsSpentOnReinforcements = new Dictionary<MapInfo.CountryID, int>();

        }

        public override XmlNode Serialise(XmlDocument xml)
        {
            XmlNode serverResponse = xml.CreateElement("ServerMessage");

            XmlAttribute serverMessageType = xml.CreateAttribute("ServerMessageType");
            serverMessageType.Value = "ServerMessageAskForDefenderOptionsReturn";
            serverResponse.Attributes.Append(serverMessageType);

            XmlNode xmlNode = xml.CreateElement("DefenderGSUSelections");
            // Each entry becomes a GSUSelectionNode with country set to the enum name and number
            // set to the count, so a value of 2 gives number="2". Element order follows the
            // dictionary's key enumeration.
            foreach (MapInfo.CountryID key in this.defenderOptions.defenderGSUSelections.Keys)
            {
                MapInfo.CountryID country = key;
                XmlAttribute parameter = xml.CreateAttribute("country");
                XmlAttribute numberOfChits = xml.CreateAttribute("number");
                XmlNode gsuSelectionNode = xml.CreateElement("GSUSelectionNode");
                parameter.Value = Enum.GetName(typeof(MapInfo.CountryID), country);
                numberOfChits.Value = this.defenderOptions.defenderGSUSelections[country].ToString();
                gsuSelectionNode.Attributes.Append(parameter);
                gsuSelectionNode.Attributes.Append(numberOfChits);
                xmlNode.AppendChild(gsuSelectionNode);
            }
            serverResponse.AppendChild(xmlNode);

            XmlNode defenderReinforceBattleNode = xml.CreateElement("DefenderReinforceBattle");
            // Written as "True" or "False" so that bool.Parse in Deserialise can read it back.
            defenderReinforceBattleNode.InnerText = this.defenderOptions.defenderReinforceBattle.ToString();
            serverResponse.AppendChild(defenderReinforceBattleNode);
            
            XmlNode defenderReinforceBattleMoveNode = xml.CreateElement("DefenderReinforceBattleMoves");
            // Each move's own XML is wrapped in a ReinforceBattleMove element, which is the name
            // Deserialise filters on.
            foreach (OperationalMove move in this.defenderOptions.defenderReinforceBattleMoves)
            {
                XmlNode nodeToAppend = xml.CreateElement("ReinforceBattleMove");
                nodeToAppend.AppendChild(move.Serialise(xml));
                defenderReinforceBattleMoveNode.AppendChild(nodeToAppend);
            }
            serverResponse.AppendChild(defenderReinforceBattleMoveNode);

            XmlNode retreatBeforeCombatNode = xml.CreateElement("RetreatBeforeCombat");
            retreatBeforeCombatNode.InnerText = this.defenderOptions.retreatBeforeCombat.ToString();
            serverResponse.AppendChild(retreatBeforeCombatNode);

            XmlNode specialActionsSpentOnReinforcementsNode = xml.CreateElement("SpecialActionsSpentOnReinforcements");
            // Uses the same attribute layout as the GSU selections, under SpecialActionNode
            // elements; Deserialise reads these by attribute only, not by element name.
            foreach (MapInfo.CountryID key in this.defenderOptions.specialActionsSpentOnReinforcements.Keys)
            {
                MapInfo.CountryID country = key;
                XmlAttribute parameter = xml.CreateAttribute("country");
                XmlAttribute numberOfActions = xml.CreateAttribute("number");
                XmlNode specialActionNode = xml.CreateElement("SpecialActionNode");
                parameter.Value = Enum.GetName(typeof(MapInfo.CountryID), country);
                numberOfActions.Value = this.defenderOptions.specialActionsSpentOnReinforcements[country].ToString();
                specialActionNode.Attributes.Append(parameter);
                specialActionNode.Attributes.Append(numberOfActions);
                specialActionsSpentOnReinforcementsNode.AppendChild(specialActionNode);
            }
            serverResponse.AppendChild(specialActionsSpentOnReinforcementsNode);

            return serverResponse;

        }

        public static ServerMessageAskForDefenderOptionsReturn Deserialise(XmlNode node)
        {
            // Sections absent from the node leave their collections unset here, and the
            // constructor call at the end fills them in with empty collections.
            GameController.defenderOptions defenderOptions= new GameController.defenderOptions();

            foreach (XmlNode childNode in node)
            {
                if (childNode.Name == "DefenderGSUSelections")
                {
                    // A fresh dictionary is made for each section element, so if the section
                    // appears twice only the last one's entries remain. Each child must carry both
                    // the country and number attributes; a missing attribute makes the indexer
                    // return null and the .Value access throw. A country repeated within a section
                    // makes Dictionary.Add throw ArgumentException.
                    defenderOptions.defenderGSUSelections = new Dictionary<MapInfo.CountryID, int>();
                    foreach (XmlNode gsuSelectionNode in childNode)
                    {
                        defenderOptions.defenderGSUSelections.Add((MapInfo.CountryID)Enum.Parse(typeof(MapInfo.CountryID), gsuSelectionNode.Attributes["country"].Value), int.Parse(gsuSelectionNode.Attributes["number"].Value));
                    }
                }
                
                if (childNode.Name == "DefenderReinforceBattle") defenderOptions.defenderReinforceBattle = bool.Parse(childNode.InnerText);

                if (childNode.Name == "DefenderReinforceBattleMoves")
                {
                    defenderOptions.defenderReinforceBattleMoves = new List<OperationalMove>();
                    foreach (XmlNode defenderReinforceBattleMoveNode in childNode)
                    {
                        // Children with other names are skipped. Only the first child of each
                        // ReinforceBattleMove is deserialised, and the cast throws if the result
                        // is not an OperationalMove.
                        if (defenderReinforceBattleMoveNode.Name == "ReinforceBattleMove")
                        {
                            defenderOptions.defenderReinforceBattleMoves.Add((OperationalMove)Move.Deserialise(defenderReinforceBattleMoveNode.ChildNodes[0]));
                        }
                    }
                }

                if (childNode.Name == "RetreatBeforeCombat") defenderOptions.retreatBeforeCombat = bool.Parse(childNode.InnerText);

                if (childNode.Name == "SpecialActionsSpentOnReinforcements")
                {
                    defenderOptions.specialActionsSpentOnReinforcements = new Dictionary<MapInfo.CountryID, int>();
                    // Follows the same parsing rules as the GSU selections: both attributes are
                    // required and each country may appear at most once.
                    foreach (XmlNode gsuSelectionNode in childNode)
                    {
                        defenderOptions.specialActionsSpentOnReinforcements.Add((MapInfo.CountryID)Enum.Parse(typeof(MapInfo.CountryID), gsuSelectionNode.Attributes["country"].Value), int.Parse(gsuSelectionNode.Attributes["number"].Value));
                    }
                }
            }

            // Passing through the constructor copies the parsed collections again and replaces any
            // that are still null with empty collections.
            ServerMessageAskForDefenderOptionsReturn serverMessageAskForDefenderOptionsReturn = new ServerMessageAskForDefenderOptionsReturn(defenderOptions);
            return serverMessageAskForDefenderOptionsReturn;

        }
    }
}
