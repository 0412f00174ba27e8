/*
 * Carries a request for the attacking player to assign losses from a battle. The request holds the
 * battle's region, the assault and counterattack flags, per-country GSU selections for each side,
 * infantry and armor loss counts, the countries spending SA and the combat moves already taken.
 * Serialise turns these fields into a ClientMessage XML element, and the static Deserialise
 * rebuilds an equal message by matching child element names, so the two must keep the same names.
 * CallGameController passes the stored values to GameController.AskAttackerToAssignLosses, on the
 * main form's UI thread when called from another thread. It wraps the returned piece-to-int
 * dictionary in a ServerMessageAssignLossesReturn.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace EuropeEngulfed.NET
{
    /// <summary>
    /// Implements IGameControllerCaller through CallGameController, so a holder of a deserialised
    /// message can run it against a GameController and get a ServerMessage back.
    /// </summary>
    class ClientMessageAskAttackerToAssignLosses : ClientMessage, IGameControllerCaller
    {
        /// <summary>
        /// Player whose loss assignment is requested; it is written and read as the enum member
        /// name.
        /// </summary>
        private GameController.playerType attackingPlayer;
        private MapInfo.RegionID battleRegionID;
        private bool assault;
        /// <summary>
        /// Per-country GSU counts for the defending side; the constructor leaves this non-null in
        /// every case.
        /// </summary>
        private Dictionary<MapInfo.CountryID, int> defendingGSUSelections;
        /// <summary>
        /// Same shape as defendingGSUSelections, for the attacking side.
        /// </summary>
        private Dictionary<MapInfo.CountryID, int> attackingGSUSelections;
        /// <summary>
        /// Loss counts are passed to the game controller unchanged; nothing here checks their sign
        /// or range.
        /// </summary>
        private int numInfantryLosses;
        private int numArmorLosses;
        private bool counterAttack;
        /// <summary>
        /// Kept in the order given, and duplicates stay as separate entries both in Serialise
        /// output and after Deserialise.
        /// </summary>
        private List<MapInfo.CountryID> countriesSpendingSAInBattle;
        /// <summary>
        /// The list is this message's own, but the CombatMove objects in it are the same references
        /// the caller passed in.
        /// </summary>
        private List<CombatMove> combatMovesAlreadyTaken;

        /// <summary>
        /// Copies each collection argument into a new collection and replaces a null one with an
        /// empty one. Serialise and CallGameController therefore never meet a null collection, and
        /// later changes to the caller's own lists or dictionaries do not reach this message.
        /// </summary>
        public ClientMessageAskAttackerToAssignLosses(GameController.playerType attackingPlayer,
                                                        MapInfo.RegionID battleRegionID, 
                                                        bool assault,
                                                        Dictionary<MapInfo.CountryID, int> defendingGSUSelections,
                                                        Dictionary<MapInfo.CountryID, int> attackingGSUSelections,
                                                        int numInfantryLosses,
                                                        int numArmorLosses,
                                                        bool counterAttack,
                                                        List<MapInfo.CountryID> countriesSpendingSAInBattle,
                                                        List<CombatMove> combatMovesAlreadyTaken)
        {
            // Sets the inherited request kind to AskAttackerToAssignLosses.
            serverMessageToReturn = TCPServer.ServerRequestMessage.AskAttackerToAssignLosses;

            this.attackingPlayer = attackingPlayer;
            this.battleRegionID = battleRegionID;
            this.assault = assault;
            if (defendingGSUSelections != null) this.defendingGSUSelections = new Dictionary<MapInfo.CountryID, int>(defendingGSUSelections);
            else this.defendingGSUSelections = new Dictionary<MapInfo.CountryID, int>();
            if (attackingGSUSelections != null) this.attackingGSUSelections = new Dictionary<MapInfo.CountryID, int>(attackingGSUSelections);
            else this.attackingGSUSelections = new Dictionary<MapInfo.CountryID, int>();
            this.numInfantryLosses = numInfantryLosses;
            this.numArmorLosses = numArmorLosses;
            this.counterAttack = counterAttack;
            if (countriesSpendingSAInBattle != null) this.countriesSpendingSAInBattle = new List<MapInfo.CountryID>(countriesSpendingSAInBattle);
            else this.countriesSpendingSAInBattle = new List<MapInfo.CountryID>();
            if (combatMovesAlreadyTaken != null) this.combatMovesAlreadyTaken = new List<CombatMove>(combatMovesAlreadyTaken);
            else this.combatMovesAlreadyTaken = new List<CombatMove>();
        }

        /// <summary>
        /// Builds a ClientMessage element with one child per field. Each child name here must match
        /// a name Deserialise tests, or that field falls back to its default when read.
        /// </summary>
        public override XmlNode Serialise(XmlDocument xml)
        {
            XmlNode retVal = xml.CreateElement("ClientMessage");

            // Labels the element with its message type in the ClientMessageType attribute.
            XmlAttribute attrib = xml.CreateAttribute("ClientMessageType");
            attrib.Value = "AskAttackerToAssignLosses";
            retVal.Attributes.Append(attrib);

            XmlNode node = xml.CreateElement("AttackingPlayer");
            // Enums are stored by member name rather than by number, and Enum.Parse in Deserialise
            // turns the name back into the value.
            node.InnerText = Enum.GetName(typeof(GameController.playerType), attackingPlayer);
            retVal.AppendChild(node);

            node = xml.CreateElement("BattleRegionID");
            node.InnerText = Enum.GetName(typeof(MapInfo.RegionID), battleRegionID);
            retVal.AppendChild(node);

            node = xml.CreateElement("Assault");
            // bool.ToString gives True or False, both of which bool.Parse accepts when reading.
            node.InnerText = assault.ToString();
            retVal.AppendChild(node);

            XmlNode defGSUNode = xml.CreateElement("DefendingGSUSelections");
            // Each entry becomes a GSUSelection element with country and number attributes. For
            // example, an entry BalticStates with 2 is written as a GSUSelection whose country is
            // "BalticStates" and number is "2". An empty dictionary still yields an empty
            // DefendingGSUSelections element.
            foreach (MapInfo.CountryID country in defendingGSUSelections.Keys)
            {
                MapInfo.CountryID cCopy = country;
                XmlAttribute countryAttribute = xml.CreateAttribute("country");
                XmlAttribute numAttribute = xml.CreateAttribute("number");
                node = xml.CreateElement("GSUSelection");
                countryAttribute.Value = Enum.GetName(typeof(MapInfo.CountryID), cCopy);
                numAttribute.Value = defendingGSUSelections[cCopy].ToString();
                node.Attributes.Append(countryAttribute);
                node.Attributes.Append(numAttribute);
                defGSUNode.AppendChild(node);
            }
            retVal.AppendChild(defGSUNode);

            // Same layout as the defending list, under AttackingGSUSelections.
            XmlNode attGSUNode = xml.CreateElement("AttackingGSUSelections");
            foreach (MapInfo.CountryID country in attackingGSUSelections.Keys)
            {
                MapInfo.CountryID cCopy = country;
                XmlAttribute countryAttribute = xml.CreateAttribute("country");
                XmlAttribute numAttribute = xml.CreateAttribute("number");
                node = xml.CreateElement("GSUSelection");
                countryAttribute.Value = Enum.GetName(typeof(MapInfo.CountryID), cCopy);
                numAttribute.Value = attackingGSUSelections[cCopy].ToString();
                node.Attributes.Append(countryAttribute);
                node.Attributes.Append(numAttribute);
                attGSUNode.AppendChild(node);
            }
            retVal.AppendChild(attGSUNode);

            node = xml.CreateElement("NumInfantryLosses");
            node.InnerText = numInfantryLosses.ToString();
            retVal.AppendChild(node);

            node = xml.CreateElement("NumArmorLosses");
            node.InnerText = numArmorLosses.ToString();
            retVal.AppendChild(node);

            node = xml.CreateElement("CounterAttack");
            node.InnerText = counterAttack.ToString();
            retVal.AppendChild(node);


            // Each country becomes its own CountrySpendingSA element holding the enum name, in
            // list order.
            XmlNode countryListNode = xml.CreateElement("CountriesSpendingSAInBattle");

            foreach (MapInfo.CountryID country in countriesSpendingSAInBattle)
            {
                MapInfo.CountryID cCopy = country;
                node = xml.CreateElement("CountrySpendingSA");
                node.InnerText = Enum.GetName(typeof(MapInfo.CountryID), cCopy);
                countryListNode.AppendChild(node);
            }

            retVal.AppendChild(countryListNode);

            XmlNode moveListNode = xml.CreateElement("CombatMovesAlreadyTaken");

            // Each move is wrapped in a CombatMoveNode element whose only child is the move's own
            // serialised XML; Deserialise reads that first child back.
            foreach (CombatMove move in combatMovesAlreadyTaken)
            {
                node = xml.CreateElement("CombatMoveNode");
                node.AppendChild(move.Serialise(xml));
                moveListNode.AppendChild(node);
            }

            retVal.AppendChild(moveListNode);

            return retVal;
        }

        /// <summary>
        /// Reads a ClientMessage element written by Serialise and returns a new message. Children
        /// may come in any order, unknown names are ignored, and a missing child leaves its
        /// default.
        /// </summary>
        public static ClientMessageAskAttackerToAssignLosses Deserialise(XmlNode node)
        {
            // Defaults used when the matching child is absent: AlliedPlayer, AtlanticOcean, false
            // and zero.
            GameController.playerType attackingPlayer = GameController.playerType.AlliedPlayer;
            MapInfo.RegionID battleRegionID = MapInfo.RegionID.AtlanticOcean;
            bool assault = false;
            Dictionary<MapInfo.CountryID, int> defGSUSelections = new Dictionary<MapInfo.CountryID, int>();
            Dictionary<MapInfo.CountryID, int> attGSUSelections = new Dictionary<MapInfo.CountryID, int>();
            int numInfantryLosses = 0;
            int numArmorLosses = 0;
            bool counterAttack = false;
            List<MapInfo.CountryID> countriesSpendingSAInBattle = new List<MapInfo.CountryID>();
            List<CombatMove> combatMovesAlreadyTaken = new List<CombatMove>();

            // Each child is tested against every known name with separate ifs. A repeated scalar
            // element overwrites the earlier value, while a repeated collection element adds to
            // the same collection.
            foreach (XmlNode subNode in node)
            {
                // Enum.Parse throws on a name that is not a member, and int.Parse and bool.Parse
                // throw on malformed text, so one bad field fails the whole read instead of being
                // skipped.
                if (subNode.Name == "AttackingPlayer") attackingPlayer = (GameController.playerType)Enum.Parse(typeof(GameController.playerType), subNode.InnerText);
                if (subNode.Name == "BattleRegionID") battleRegionID = (MapInfo.RegionID)Enum.Parse(typeof(MapInfo.RegionID), subNode.InnerText);
                if (subNode.Name == "Assault") assault = bool.Parse(subNode.InnerText);

                if (subNode.Name == "DefendingGSUSelections")
                {
                    foreach (XmlNode child in subNode)
                    {
                        // Each child is read as a selection without checking its name.
                        // Dictionary.Add throws if the same country appears twice.
                        defGSUSelections.Add((MapInfo.CountryID)Enum.Parse(typeof(MapInfo.CountryID), child.Attributes["country"].Value), int.Parse(child.Attributes["number"].Value));
                    }
                }

                if (subNode.Name == "AttackingGSUSelections")
                {
                    foreach (XmlNode child in subNode)
                    {
                        attGSUSelections.Add((MapInfo.CountryID)Enum.Parse(typeof(MapInfo.CountryID), child.Attributes["country"].Value), int.Parse(child.Attributes["number"].Value));
                    }
                }

                if (subNode.Name == "NumInfantryLosses") numInfantryLosses = int.Parse(subNode.InnerText);
                if (subNode.Name == "NumArmorLosses") numArmorLosses = int.Parse(subNode.InnerText);
                if (subNode.Name == "CounterAttack") counterAttack = bool.Parse(subNode.InnerText);

                if (subNode.Name == "CountriesSpendingSAInBattle")
                {
                    foreach (XmlNode child in subNode)
                    {
                        // Unlike the GSU lists, children here are filtered by name, so other nodes
                        // inside the list are skipped.
                        if (child.Name == "CountrySpendingSA")
                        {
                            countriesSpendingSAInBattle.Add((MapInfo.CountryID)Enum.Parse(typeof(MapInfo.CountryID), child.InnerText));
                        }
                    }
                }

                if (subNode.Name == "CombatMovesAlreadyTaken")
                {
                    foreach (XmlNode child in subNode)
                    {
                        if (child.Name == "CombatMoveNode")
                        {
                            // ChildNodes[0] is the serialised move that Serialise placed inside
                            // the wrapper.
                            combatMovesAlreadyTaken.Add((CombatMove)CombatMove.Deserialise(child.ChildNodes[0]));
                        }
                    }
                }
            }

            // Goes through the public constructor, which copies these freshly built collections
            // once more.
            return new ClientMessageAskAttackerToAssignLosses(attackingPlayer,
                                                                battleRegionID,
                                                                assault,
                                                                defGSUSelections,
                                                                attGSUSelections,
                                                                numInfantryLosses,
                                                                numArmorLosses,
                                                                counterAttack,
                                                                countriesSpendingSAInBattle,
                                                                combatMovesAlreadyTaken);
        }

        /// <summary>
        /// Target of the delegate that is marshalled to the form's thread; it makes the same
        /// controller call as the direct branch of CallGameController.
        /// </summary>
        private Dictionary<PlayingPiece, int> AttackerAssignLossesServerCallback(GameController server)
        {
            return server.AskAttackerToAssignLosses(attackingPlayer, battleRegionID, assault, defendingGSUSelections, attackingGSUSelections, numInfantryLosses, numArmorLosses, counterAttack, countriesSpendingSAInBattle, combatMovesAlreadyTaken);
        }

        /// <summary>
        /// Runs the loss assignment on the game controller and returns the result as a server
        /// message; both branches wait for the controller's answer.
        /// </summary>
        public ServerMessage CallGameController(GameController server)
        {
            Dictionary<PlayingPiece, int> retVal;
            // InvokeRequired is true when this runs on a thread other than the one that created
            // the main form. In that case the call goes to the form's thread through Invoke, which
            // waits for it and returns the callback's result as an object.
            if (EuropeEngulfedNETForm.MainForm.InvokeRequired)
            {
                EuropeEngulfedNETForm form = (EuropeEngulfedNETForm)EuropeEngulfedNETForm.MainForm;
                ClientMessage.GameControllerAssignLossesCallback d = new ClientMessage.GameControllerAssignLossesCallback(AttackerAssignLossesServerCallback);
                // The object Invoke returns is the callback's return value, cast back to the
                // dictionary type.
                retVal = (Dictionary<PlayingPiece, int>)(form.Invoke(d, new object[] { server }));
            }
            else
            {
                // Already on the form's thread, so the controller is called directly with the same
                // arguments.
                retVal = server.AskAttackerToAssignLosses(attackingPlayer, battleRegionID, assault, defendingGSUSelections, attackingGSUSelections, numInfantryLosses, numArmorLosses, counterAttack, countriesSpendingSAInBattle, combatMovesAlreadyTaken);
            }

            // The piece-to-count dictionary goes back wrapped in ServerMessageAssignLossesReturn.
            return new ServerMessageAssignLossesReturn(retVal);
        }
    }
}
