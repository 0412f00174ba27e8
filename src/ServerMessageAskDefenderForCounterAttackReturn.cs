/*
 * Carries a defender's counter-attack choices as an XML server message: the assault and
 * counter-attack flags, a per-country count of GSU selections, the counter-attacking operational
 * moves and the countries that spent a special action. The constructor copies each collection into
 * a new one and turns a null collection into an empty one. Because of that, Serialise can loop
 * over all three collections with no null checks, and adding or removing entries in the caller's
 * collections does not change the message. Deserialise rebuilds a defenderCounterAttackOptions
 * from the child elements that Serialise writes, then passes it back through the same constructor.
 */
using System;
using System.Xml;
using System.Collections.Generic;

namespace EuropeEngulfed.NET
{
    class ServerMessageAskDefenderForCounterAttackReturn : ServerMessage
    {
        public GameController.defenderCounterAttackOptions counterAttackOptions;

        public ServerMessageAskDefenderForCounterAttackReturn(GameController.defenderCounterAttackOptions counterAttackOptions)
        {
            this.clientMessageToReturn = TCPClient.ClientMessageType.AssignLossesReturn;
            // The two flags are copied field by field, and the collections below are copied into
            // new instances.
            this.counterAttackOptions.assault = counterAttackOptions.assault;
            this.counterAttackOptions.defenderCounterAttacked = counterAttackOptions.defenderCounterAttacked;
            // This is a new dictionary with the same entries, so later Add or Remove calls on the
            // source do not reach this message.
            if (counterAttackOptions.defenderGSUSelections != null) this.counterAttackOptions.defenderGSUSelections = new Dictionary<MapInfo.CountryID, int>(counterAttackOptions.defenderGSUSelections);
            else this.counterAttackOptions.defenderGSUSelections = new Dictionary<MapInfo.CountryID, int>();
            // The list is new, but the MovePieceOperationalMove objects inside it are the same
            // instances the caller holds.
            if (counterAttackOptions.listOfCounterAttackingMoves != null) this.counterAttackOptions.listOfCounterAttackingMoves = new List<MovePieceOperationalMove>(counterAttackOptions.listOfCounterAttackingMoves);
            else this.counterAttackOptions.listOfCounterAttackingMoves = new List<MovePieceOperationalMove>();
            if (counterAttackOptions.specialActionsSpent != null) this.counterAttackOptions.specialActionsSpent = new List<MapInfo.CountryID>(counterAttackOptions.specialActionsSpent);
            else this.counterAttackOptions.specialActionsSpent = new List<MapInfo.CountryID>();
        }

        public override XmlNode Serialise(XmlDocument xml)
        {
            XmlNode returnNode = xml.CreateElement("ServerMessage");

            XmlAttribute attrib = xml.CreateAttribute("ServerMessageType");
            // This attribute names this message class. The data itself sits in the child elements
            // that follow.
            attrib.Value = "ServerMessageAskDefenderForCounterAttackReturn";
            returnNode.Attributes.Append(attrib);

            XmlNode tempAssault = xml.CreateElement("Assault");
            tempAssault.InnerText = counterAttackOptions.assault.ToString();
            returnNode.AppendChild(tempAssault);

            XmlNode tempDefenderCounterAttacked = xml.CreateElement("DefenderCounterAttacked");
            tempDefenderCounterAttacked.InnerText = counterAttackOptions.defenderCounterAttacked.ToString();
            returnNode.AppendChild(tempDefenderCounterAttacked);

            // Create an XML node for the list of defending player's GSU selections
            XmlNode tempDefendingGSUSelections = xml.CreateElement("DefendingGSUSelections");
            // Each country key becomes one GSUSelection element. For example, the entry {France:
            // 2} is written as a GSUSelection with country="France" and number="2".
            foreach (MapInfo.CountryID countryID in counterAttackOptions.defenderGSUSelections.Keys)
            {
                XmlAttribute tempAttributeCountry = xml.CreateAttribute("country");
                XmlAttribute tempAttributeNumber = xml.CreateAttribute("number");

                XmlNode tempGSUSelection = xml.CreateElement("GSUSelection");

                tempAttributeCountry.Value = System.Enum.GetName(typeof(MapInfo.CountryID), countryID);
                tempAttributeNumber.Value = counterAttackOptions.defenderGSUSelections[countryID].ToString();

                tempGSUSelection.Attributes.Append(tempAttributeCountry);
                tempGSUSelection.Attributes.Append(tempAttributeNumber);

                tempDefendingGSUSelections.AppendChild(tempGSUSelection);
            }
            returnNode.AppendChild(tempDefendingGSUSelections);

            // Create an XML node for the list of counterattacking moves
            XmlNode tempCounterAttackMoves = xml.CreateElement("ListOfCounterAttackingMoves");
            // Each move's own serialised node is wrapped in a CounterAttackMove element, and
            // Deserialise reads it back as that wrapper's first child.
            foreach (MovePieceOperationalMove tempMove in counterAttackOptions.listOfCounterAttackingMoves)
            {
                XmlNode moveNode = xml.CreateElement("CounterAttackMove");
                moveNode.AppendChild(tempMove.Serialise(xml));
                tempCounterAttackMoves.AppendChild(moveNode);
            }
            returnNode.AppendChild(tempCounterAttackMoves);

            // Create an XML node for the list of countries which spent SA
            XmlNode tempSpecialActions = xml.CreateElement("SpecialActionsSpent");
            // Each country is written by enum name as the text of its own CountrySpendingSA
            // element.
            foreach (MapInfo.CountryID countryID in counterAttackOptions.specialActionsSpent)
            {
                XmlNode countryNode = xml.CreateElement("CountrySpendingSA");
                countryNode.InnerText = System.Enum.GetName(typeof(MapInfo.CountryID), countryID);
                tempSpecialActions.AppendChild(countryNode);
            }
            returnNode.AppendChild(tempSpecialActions);

            return returnNode;
        }

        public static ServerMessageAskDefenderForCounterAttackReturn Deserialise(XmlNode node)
        {
            // A missing child element leaves its field at the value that new
            // defenderCounterAttackOptions() gives. A missing collection is replaced with an empty
            // one by the constructor call at the end.
            GameController.defenderCounterAttackOptions tempCounterAttackOptions = new GameController.defenderCounterAttackOptions();

            foreach (System.Xml.XmlNode tempNode in node)
            {
                // Children are matched by element name, so their order does not matter and unknown
                // names are skipped.
                if (tempNode.Name == "Assault")
                    tempCounterAttackOptions.assault = bool.Parse(tempNode.InnerText);
                if (tempNode.Name == "DefenderCounterAttacked")
                    tempCounterAttackOptions.defenderCounterAttacked = bool.Parse(tempNode.InnerText);
                if (tempNode.Name == "DefendingGSUSelections")
                {
                    tempCounterAttackOptions.defenderGSUSelections = new Dictionary<MapInfo.CountryID, int>();
                    // Every child is read as a GSUSelection with no name check. Dictionary.Add
                    // throws if the same country appears twice.
                    foreach (System.Xml.XmlNode gsuNode in tempNode)
                    {
                        tempCounterAttackOptions.defenderGSUSelections.Add((MapInfo.CountryID)System.Enum.Parse(typeof(MapInfo.CountryID), gsuNode.Attributes["country"].Value), int.Parse(gsuNode.Attributes["number"].Value));
                    }
                }
                if (tempNode.Name == "ListOfCounterAttackingMoves")
                {
                    tempCounterAttackOptions.listOfCounterAttackingMoves = new List<MovePieceOperationalMove>();
                    foreach (System.Xml.XmlNode moveNode in tempNode)
                    {
                        if (moveNode.Name == "CounterAttackMove")
                        {
                            // The first child is the node written by the move's Serialise. The
                            // cast throws InvalidCastException if it deserialises to some other
                            // type.
                            tempCounterAttackOptions.listOfCounterAttackingMoves.Add((MovePieceOperationalMove)MovePieceOperationalMove.Deserialise(moveNode.ChildNodes[0]));
                        }
                    }
                }
                if (tempNode.Name == "SpecialActionsSpent")
                {
                    tempCounterAttackOptions.specialActionsSpent = new List<MapInfo.CountryID>();
                    foreach (System.Xml.XmlNode SANode in tempNode)
                    {
                        // Only CountrySpendingSA children are read, and any other child is
                        // skipped.
                        if (SANode.Name == "CountrySpendingSA")
                        {
                            tempCounterAttackOptions.specialActionsSpent.Add((MapInfo.CountryID)System.Enum.Parse(typeof(MapInfo.CountryID), SANode.InnerText));
                        }
                    }
                }
            }

            // Going through the constructor copies the collections once more and fills in empty
            // ones for any that were missing.
            return new ServerMessageAskDefenderForCounterAttackReturn(tempCounterAttackOptions);
        }
    }
}
