/*
 * Carries combat-phase requests as XML messages and turns each one into a call on a player object.
 * Each of the five message classes derives from ServerMessagePlayerCall and follows the same
 * cycle. The constructor stores the arguments and sets which client message type it is and which
 * reply it expects. Serialise writes a ServerMessage element tagged with the class name, and the
 * static Deserialise rebuilds an equal message from that element. CallPlayer then passes the
 * stored fields to the matching IPlayer method and wraps the result in the reply message.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace EuropeEngulfed.NET
{
    /// <summary>
    /// Asks a player for a single breakthrough combat, optionally as the follow-up to breakthrough
    /// operations in a given region, and returns that combat as a one-move MovesReturn reply.
    /// </summary>
    class ServerMessageDoBreakThroughCombat : ServerMessagePlayerCall
    {
        GameController.playerType player;
        /// <summary>
        /// Never null after construction: the constructor substitutes an empty list, so Serialise
        /// and CallPlayer can enumerate it without checks.
        /// </summary>
        List<MapInfo.CountryID> countriesSpendingSA;
        bool followingFromBreakThroughOps;
        MapInfo.RegionID breakThroughOpsRegion;

        /// <summary>
        /// Builds the request from game state; the other caller is Deserialise, which rebuilds a
        /// received message through this same constructor.
        /// </summary>
        public ServerMessageDoBreakThroughCombat(GameController.playerType player, List<MapInfo.CountryID> countriesSpendingSA, bool followingFromBreakThroughOps, MapInfo.RegionID breakThroughOpsRegion)
        {
            // These two inherited fields pair the request with its reply: CallPlayer below
            // produces a ClientMessageMovesReturn, matching the MovesReturn request type set here.
            clientMessageToReturn = TCPClient.ClientMessageType.DoBreakThroughCombat;
            serverMessageExpected = TCPServer.ServerRequestMessage.MovesReturn;
            this.player = player;
            // Copies the caller's list so later changes to it do not alter a message already
            // built; a null argument becomes an empty list, which serialises as an empty
            // CountriesSpendingSA element.
            if (countriesSpendingSA != null)
                this.countriesSpendingSA = new List<MapInfo.CountryID>(countriesSpendingSA);
            else
                this.countriesSpendingSA = new List<MapInfo.CountryID>();
            this.followingFromBreakThroughOps = followingFromBreakThroughOps;
            this.breakThroughOpsRegion = breakThroughOpsRegion;
        }

        /// <summary>
        /// Writes every field as a child element named after it, in the order Player,
        /// CountriesSpendingSA, FollowingFromBreakThroughOps, BreakThroughOpsRegion. Deserialise
        /// matches children by name, so this order is not required for reading back.
        /// </summary>
        public override XmlNode Serialise(XmlDocument xml)
        {
            // The ServerMessageType attribute holds the exact class name, which identifies which
            // Deserialise can read this element.
            XmlNode newNode = xml.CreateElement("ServerMessage");
            XmlAttribute typeAttribute = xml.CreateAttribute("ServerMessageType");
            typeAttribute.Value = "ServerMessageDoBreakThroughCombat";
            newNode.Attributes.Append(typeAttribute);

            XmlNode playerNode = xml.CreateElement("Player");
            // Enum values are written as their member names rather than numbers, and Deserialise
            // reads them back with Enum.Parse.
            playerNode.InnerText = Enum.GetName(typeof(GameController.playerType), player);
            newNode.AppendChild(playerNode);

            XmlNode countriesNode = xml.CreateElement("CountriesSpendingSA");
            XmlNode countryNode;
            // One CountrySpendingSA child per list entry, kept in list order; an empty list still
            // produces the wrapper element with no children.
            foreach (MapInfo.CountryID id in countriesSpendingSA)
            {
                countryNode = xml.CreateElement("CountrySpendingSA");
                countryNode.InnerText = Enum.GetName(typeof(MapInfo.CountryID), id);
                countriesNode.AppendChild(countryNode);
            }
            newNode.AppendChild(countriesNode);

            // The playerNode variable is reused for elements that are not players; bool.ToString
            // writes "True" or "False", which bool.Parse in Deserialise accepts.
            playerNode = xml.CreateElement("FollowingFromBreakThroughOps");
            playerNode.InnerText = followingFromBreakThroughOps.ToString();
            newNode.AppendChild(playerNode);

            playerNode = xml.CreateElement("BreakThroughOpsRegion");
            playerNode.InnerText = Enum.GetName(typeof(MapInfo.RegionID), breakThroughOpsRegion);
            newNode.AppendChild(playerNode);

            return newNode;
        }

        /// <summary>
        /// Reads the element produced by Serialise. Any field whose child element is absent keeps
        /// the default set below, so a message missing its Player element is rebuilt for
        /// AlliedPlayer.
        /// </summary>
        public static ServerMessageDoBreakThroughCombat Deserialise(XmlNode node)
        {
            // These defaults apply only when the matching element is missing: AlliedPlayer, an
            // empty list, false and Albania.
            GameController.playerType player = GameController.playerType.AlliedPlayer;
            List<MapInfo.CountryID> countriesSpendingSA = new List<MapInfo.CountryID>();
            bool followingFromBreakThroughOps = false;
            MapInfo.RegionID breakThroughOpsRegion = MapInfo.RegionID.Albania;
            // Children are matched by name, so their order does not matter; unknown names are
            // ignored, and a repeated scalar element overwrites the earlier value.
            foreach (XmlNode childNode in node)
            {
                switch (childNode.Name)
                {
                    case "Player":
                        // Enum.Parse throws ArgumentException when the text is not a member name,
                        // so a malformed Player value aborts the whole deserialisation.
                        player = (GameController.playerType)Enum.Parse(typeof(GameController.playerType), childNode.InnerText);
                        break;
                    case "CountriesSpendingSA":
                        foreach (XmlNode countryNode in childNode)
                        {
                            // Only CountrySpendingSA children are read; any other child inside the
                            // wrapper is skipped.
                            if (countryNode.Name == "CountrySpendingSA")
                            {
                                countriesSpendingSA.Add((MapInfo.CountryID)Enum.Parse(typeof(MapInfo.CountryID),
                                    countryNode.InnerText));
                            }
                        }
                        break;
                    case "FollowingFromBreakThroughOps":
                        // bool.Parse ignores case, so "True" and "true" both read as true; any
                        // other text throws FormatException.
                        followingFromBreakThroughOps = bool.Parse(childNode.InnerText);
                        break;
                    case "BreakThroughOpsRegion":
                        breakThroughOpsRegion = (MapInfo.RegionID)Enum.Parse(typeof(MapInfo.RegionID), childNode.InnerText);
                        break;

                }
            }

            // The rebuilt list is copied once more by the constructor, so the message owns its own
            // copy.
            return new ServerMessageDoBreakThroughCombat(player, countriesSpendingSA, followingFromBreakThroughOps,
                breakThroughOpsRegion);
        }

        /// <summary>
        /// this.player is the side whose combat is requested, while the parameter player is the
        /// IPlayer that answers; the two names differ only by the this qualifier.
        /// </summary>
        public override ClientMessage CallPlayer(IPlayer player)
        {
            CombatMove breakThroughCombatMove = player.DoBreakThroughCombat(this.player, countriesSpendingSA, 
                followingFromBreakThroughOps, breakThroughOpsRegion);
            // DoBreakThroughCombat yields a single CombatMove, and MovesReturn carries a list, so
            // the move is wrapped in a one-element List<Move>.
            List<Move> moves = new List<Move>();
            moves.Add( (Move) breakThroughCombatMove);
            return new ClientMessageMovesReturn(moves);
        }

    }

    /// <summary>
    /// Asks a player for all combat moves of the initial combat phase and returns them as a
    /// MovesReturn reply; the message carries only the acting side.
    /// </summary>
    class ServerMessageDoInitialCombatPhase : ServerMessagePlayerCall
    {
        GameController.playerType player;

        /// <summary>
        /// Uses the same MovesReturn reply pairing as the breakthrough message but a separate
        /// client message type.
        /// </summary>
        public ServerMessageDoInitialCombatPhase(GameController.playerType player)
        {
            clientMessageToReturn = TCPClient.ClientMessageType.DoInitialCombatPhase;
            serverMessageExpected = TCPServer.ServerRequestMessage.MovesReturn;
            this.player = player;
        }

        /// <summary>
        /// Serialises to a ServerMessage element with a single Player child holding the enum member
        /// name.
        /// </summary>
        public override XmlNode Serialise(XmlDocument xml)
        {
            XmlNode newNode = xml.CreateElement("ServerMessage");
            XmlAttribute typeAttribute = xml.CreateAttribute("ServerMessageType");
            typeAttribute.Value = "ServerMessageDoInitialCombatPhase";
            newNode.Attributes.Append(typeAttribute);


            XmlNode playerNode = xml.CreateElement("Player");
            playerNode.InnerText = Enum.GetName(typeof(GameController.playerType), player);
            newNode.AppendChild(playerNode);

            return newNode;
        }

        /// <summary>
        /// A missing Player element leaves the default AlliedPlayer; any other child element is
        /// ignored.
        /// </summary>
        public static ServerMessageDoInitialCombatPhase Deserialise(XmlNode node)
        {
            GameController.playerType player = GameController.playerType.AlliedPlayer;
            foreach (XmlNode childNode in node)
            {
                switch (childNode.Name)
                {
                    case "Player":
                        player = (GameController.playerType) Enum.Parse(typeof(GameController.playerType),
                            childNode.InnerText);
                        break;
                }
            }

            return new ServerMessageDoInitialCombatPhase(player);
        }

        /// <summary>
        /// Forwards the stored side to the IPlayer and reshapes its list of combat moves for the
        /// reply.
        /// </summary>
        public override ClientMessage CallPlayer(IPlayer player)
        {
            List<CombatMove> moves = player.DoInitialCombatPhase(this.player);
            // A List<CombatMove> cannot be passed where a List<Move> is needed because generic
            // lists are not covariant, so each move is copied into a new list in the same order.
            List<Move> actualMoves = new List<Move>();
            foreach (CombatMove move in moves)
            {
                actualMoves.Add( (Move) move);
            }
            return new ClientMessageMovesReturn(actualMoves);
        }
    }

    /// <summary>
    /// Asks a player to choose GSU casualties for a combat, giving the GSU selections and die rolls
    /// of both sides, the region, the breakthrough flag and the countries spending SA. The answer
    /// is a per-country count returned in an AskForGSUCombatCasualtiesReturn reply.
    /// </summary>
    class ServerMessageAskForGSUCombatCasualties : ServerMessagePlayerCall
    {
        GameController.playerType playerAssigningCasualties;
        GameController.playerType defendingPlayer;
        MapInfo.RegionID regionID;
        /// <summary>
        /// Keyed by country, with the selection count as the value; both dictionaries are
        /// serialised as attribute pairs under their own wrapper element.
        /// </summary>
        Dictionary<MapInfo.CountryID, int> defendingGSUSelections;
        Dictionary<MapInfo.CountryID, int> attackingGSUSelections;
        /// <summary>
        /// Die roll lists keep their order through serialisation, so position n of a rebuilt list
        /// is position n of the original.
        /// </summary>
        List<int> defendingDieRolls;
        List<int> attackingDieRolls;
        bool breakThrough;
        List<MapInfo.CountryID> countriesSpendingSA;
 

        /// <summary>
        /// Every collection argument is copied, and each null one becomes empty, so the message
        /// never shares or lacks a collection.
        /// </summary>
        public ServerMessageAskForGSUCombatCasualties(GameController.playerType playerAssigningCasualties, 
            GameController.playerType defendingPlayer, MapInfo.RegionID regionID, 
            Dictionary<MapInfo.CountryID, int> defendingGSUSelections,  Dictionary<MapInfo.CountryID, int> attackingGSUSelections,
            List<int> defendingDieRolls, List<int> attackingDieRolls, bool breakThrough, List<MapInfo.CountryID> countriesSpendingSA)
        {
            clientMessageToReturn = TCPClient.ClientMessageType.AskForGSUCombatCasualties;
            // Unlike the move requests, this one expects its own return type, matching the
            // dictionary reply built in CallPlayer.
            serverMessageExpected = TCPServer.ServerRequestMessage.AskForGSUCombatCasualtiesReturn;
            this.playerAssigningCasualties = playerAssigningCasualties;
            this.defendingPlayer = defendingPlayer;
            this.regionID = regionID;
            // A Dictionary copy constructor copies the key–value pairs, so edits to the caller's
            // dictionary after construction do not reach this message.
            if (defendingGSUSelections != null)
                this.defendingGSUSelections = new Dictionary<MapInfo.CountryID, int>(defendingGSUSelections);
            else
                this.defendingGSUSelections = new Dictionary<MapInfo.CountryID, int>();
            if (attackingGSUSelections != null)
                this.attackingGSUSelections = new Dictionary<MapInfo.CountryID, int>(attackingGSUSelections);
            else
                this.attackingGSUSelections = new Dictionary<MapInfo.CountryID, int>();
            if (defendingDieRolls != null)
                this.defendingDieRolls = new List<int>(defendingDieRolls);
            else
                this.defendingDieRolls = new List<int>();
            if (attackingDieRolls != null)
                this.attackingDieRolls = new List<int>(attackingDieRolls);
            else
                this.attackingDieRolls = new List<int>();
            this.breakThrough = breakThrough;
            if (countriesSpendingSA != null)
                this.countriesSpendingSA = new List<MapInfo.CountryID>(countriesSpendingSA);
            else
                this.countriesSpendingSA = new List<MapInfo.CountryID>();
        }

        /// <summary>
        /// Writes the scalars as text elements, each selection dictionary as GSUSelection elements
        /// with country and number attributes, and each die roll list as DieRoll elements.
        /// </summary>
        public override XmlNode Serialise(XmlDocument xml)
        {
            XmlNode newNode = xml.CreateElement("ServerMessage");
            XmlAttribute typeAttribute = xml.CreateAttribute("ServerMessageType");
            typeAttribute.Value = "ServerMessageAskForGSUCombatCasualties";
            newNode.Attributes.Append(typeAttribute);

            XmlNode playerNode = xml.CreateElement("PlayerAssigningCasualties");
            playerNode.InnerText = Enum.GetName(typeof(GameController.playerType), playerAssigningCasualties);
            newNode.AppendChild(playerNode);

            playerNode = xml.CreateElement("DefendingPlayer");
            playerNode.InnerText = Enum.GetName(typeof(GameController.playerType), defendingPlayer);
            newNode.AppendChild(playerNode);

            playerNode = xml.CreateElement("RegionID");
            playerNode.InnerText = Enum.GetName(typeof(MapInfo.RegionID), regionID);
            newNode.AppendChild(playerNode);


            // Each dictionary entry becomes one GSUSelection element; for example, a country key
            // mapped to 2 becomes an element whose country attribute holds that country's enum
            // member name and whose number attribute is "2".
            playerNode = xml.CreateElement("DefendingGSUSelections");
            MapInfo.CountryID country;
            XmlAttribute attr; XmlAttribute attr2;
            XmlNode node;
            // Dictionary enumeration order sets the element order here, which is harmless because
            // Deserialise rebuilds a dictionary keyed by country.
            foreach (MapInfo.CountryID countryKey in defendingGSUSelections.Keys)
            {
                country = countryKey;
                attr = xml.CreateAttribute("country");
                attr2 = xml.CreateAttribute("number");
                node = xml.CreateElement("GSUSelection");
                attr.Value = Enum.GetName(typeof(MapInfo.CountryID), country);
                attr2.Value = defendingGSUSelections[country].ToString();
                node.Attributes.Append(attr);
                node.Attributes.Append(attr2);
                playerNode.AppendChild(node);
            }
            newNode.AppendChild(playerNode);

            playerNode = xml.CreateElement("AttackingGSUSelections");
            foreach (MapInfo.CountryID countryKey in attackingGSUSelections.Keys)
            {
                country = countryKey;
                attr = xml.CreateAttribute("country");
                attr2 = xml.CreateAttribute("number");
                node = xml.CreateElement("GSUSelection");
                attr.Value = Enum.GetName(typeof(MapInfo.CountryID), country);
                attr2.Value = attackingGSUSelections[country].ToString();
                node.Attributes.Append(attr);
                node.Attributes.Append(attr2);
                playerNode.AppendChild(node);
            }
            newNode.AppendChild(playerNode);

            // Rolls are written in list order; a list of 4 then 6 becomes two DieRoll elements
            // with text "4" and "6", which Deserialise reads back as the same two-element list.
            playerNode = xml.CreateElement("DefendingDieRolls");
            int dieRollToSerialise;
            XmlNode dieRollNode;
            foreach (int dieRoll in defendingDieRolls)
            {
                dieRollToSerialise = dieRoll;
                dieRollNode = xml.CreateElement("DieRoll");
                dieRollNode.InnerText = dieRollToSerialise.ToString();
                playerNode.AppendChild(dieRollNode);
            }
            newNode.AppendChild(playerNode);

            playerNode = xml.CreateElement("AttackingDieRolls");
            foreach (int dieRoll in attackingDieRolls)
            {
                dieRollToSerialise = dieRoll;
                dieRollNode = xml.CreateElement("DieRoll");
                dieRollNode.InnerText = dieRollToSerialise.ToString();
                playerNode.AppendChild(dieRollNode);
            }
            newNode.AppendChild(playerNode);

            playerNode = xml.CreateElement("BreakThrough");
            playerNode.InnerText = breakThrough.ToString();
            newNode.AppendChild(playerNode);

            // Uses the same CountriesSpendingSA and CountrySpendingSA names as the breakthrough
            // message, so both are read with identical loops.
            playerNode = xml.CreateElement("CountriesSpendingSA");
            XmlNode countryNode;
            foreach (MapInfo.CountryID id in countriesSpendingSA)
            {
                country = id;
                countryNode = xml.CreateElement("CountrySpendingSA");
                countryNode.InnerText = Enum.GetName(typeof(MapInfo.CountryID), country);
                playerNode.AppendChild(countryNode);
            }
            newNode.AppendChild(playerNode);

            return newNode;
        }

        /// <summary>
        /// Rebuilds the message by child name, with AlliedPlayer for both players, Albania, empty
        /// collections and false as defaults when elements are missing.
        /// </summary>
        public static ServerMessageAskForGSUCombatCasualties Deserialise(XmlNode node)
        {
            GameController.playerType playerAssigningCasualties = GameController.playerType.AlliedPlayer;
            GameController.playerType defendingPlayer = GameController.playerType.AlliedPlayer;
            MapInfo.RegionID regionID = MapInfo.RegionID.Albania;
            Dictionary<MapInfo.CountryID, int> defendingGSUSelections = new Dictionary<MapInfo.CountryID,int>();
            Dictionary<MapInfo.CountryID, int> attackingGSUSelections = new Dictionary<MapInfo.CountryID, int>();
            List<int> defendingDieRolls = new List<int>();
            List<int> attackingDieRolls = new List<int>();
            bool breakThrough = false;
            List<MapInfo.CountryID> countriesSpendingSA = new List<MapInfo.CountryID>();
            foreach (XmlNode childNode in node)
            {
                switch (childNode.Name)
                {
                    case "PlayerAssigningCasualties":
                        playerAssigningCasualties = (GameController.playerType)Enum.Parse(
                            typeof(GameController.playerType), childNode.InnerText);
                        break;
                    case "DefendingPlayer":
                        defendingPlayer = (GameController.playerType)Enum.Parse(
                            typeof(GameController.playerType), childNode.InnerText);
                        break;
                    case "DefendingGSUSelections":
                        // Every child of the wrapper is read as a selection without checking its
                        // name, so each child must carry both country and number attributes, or
                        // reading the missing attribute's Value throws.
                        foreach (XmlNode selectionNode in childNode)
                        {
                            // Dictionary.Add throws ArgumentException on a repeated country, so a
                            // selection list must name each country at most once; Serialise,
                            // writing from a dictionary, never repeats one.
                            defendingGSUSelections.Add((MapInfo.CountryID)Enum.Parse(typeof(MapInfo.CountryID),
                                selectionNode.Attributes["country"].Value),
                                int.Parse(selectionNode.Attributes["number"].Value));
                        }
                        break;
                    case "AttackingGSUSelections":
                        foreach (XmlNode selectionNode in childNode)
                        {
                            attackingGSUSelections.Add((MapInfo.CountryID)Enum.Parse(typeof(MapInfo.CountryID),
                                selectionNode.Attributes["country"].Value),
                                int.Parse(selectionNode.Attributes["number"].Value));
                        }
                        break;
                    case "DefendingDieRolls":
                        foreach (XmlNode rollNode in childNode)
                        {
                            // Every child of the roll wrapper is parsed as an integer in document
                            // order; non-numeric text throws FormatException.
                            defendingDieRolls.Add(int.Parse(rollNode.InnerText));
                        }
                        break;
                    case "AttackingDieRolls":
                        foreach (XmlNode rollNode in childNode)
                        {
                            attackingDieRolls.Add(int.Parse(rollNode.InnerText));
                        }
                        break;
                    case "BreakThrough":
                        breakThrough = bool.Parse(childNode.InnerText);
                        break;
                    case "CountriesSpendingSA":
                        foreach (XmlNode countryNode in childNode)
                        {
                            if (countryNode.Name == "CountrySpendingSA")
                            {
                                countriesSpendingSA.Add((MapInfo.CountryID)Enum.Parse(typeof(MapInfo.CountryID),
                                    countryNode.InnerText));
                            }
                        }
                        break;
                    case "RegionID":
                        regionID = (MapInfo.RegionID)Enum.Parse(typeof(MapInfo.RegionID), childNode.InnerText);
                        break;
                }

            }

            // The parsed collections are copied again by the constructor, so the rebuilt message
            // owns all of them.
            return new ServerMessageAskForGSUCombatCasualties(playerAssigningCasualties, defendingPlayer,
                regionID, defendingGSUSelections, attackingGSUSelections, defendingDieRolls, attackingDieRolls, 
                breakThrough, countriesSpendingSA);
        }

        /// <summary>
        /// Passes every stored field to the IPlayer in constructor order and returns the
        /// per-country casualty counts it chooses.
        /// </summary>
        public override ClientMessage CallPlayer(IPlayer player)
        {
            Dictionary<MapInfo.CountryID, int>  GSUCasualties = player.AskForGSUCombatCasualties(
                playerAssigningCasualties, defendingPlayer, regionID, defendingGSUSelections, attackingGSUSelections,
                defendingDieRolls, attackingDieRolls, breakThrough, countriesSpendingSA);
            return new ClientMessageAskForGSUCombatCasualtiesReturn(GSUCasualties);
        }
    }

    /// <summary>
    /// Asks the attacking player which pieces take a given number of infantry and armor losses in a
    /// region's combat, with context on assault, counter-attack, GSU selections, SA spending and
    /// the combat moves already made. The answer maps pieces to loss counts.
    /// </summary>
    class ServerMessageAskAttackerToAssignLosses : ServerMessagePlayerCall
    {
        GameController.playerType attackingPlayer;
        MapInfo.RegionID regionID;
        bool assault;
        Dictionary<MapInfo.CountryID, int> defendingGSUSelections;
        Dictionary<MapInfo.CountryID, int> attackingGSUSelections;
        int numInfantryLosses;
        int numArmorLosses;
        bool counterAttack;
        List<MapInfo.CountryID> countriesSpendingSAInBattle;
        /// <summary>
        /// Combat moves already made before this request; each one serialises and deserialises
        /// itself through CombatMove.
        /// </summary>
        List<CombatMove> combatMovesAlreadyTaken;

        /// <summary>
        /// The two selection dictionaries and both lists are copied, with null ones replaced by
        /// empty ones; the loss counts and flags are stored as given.
        /// </summary>
        public ServerMessageAskAttackerToAssignLosses(GameController.playerType attackingPlayer,
            MapInfo.RegionID regionID, bool assault,
            Dictionary<MapInfo.CountryID, int> defendingGSUSelections, Dictionary<MapInfo.CountryID, int> attackingGSUSelections,
            int numInfantryLosses, int numArmorLosses,  bool counterAttack,
            List<MapInfo.CountryID> countriesSpendingSAInBattle,
            List<CombatMove> combatMovesAlreadyTaken)
        {
            clientMessageToReturn = TCPClient.ClientMessageType.AskAttackerToAssignLosses;
            // Paired with the AssignLossesReturn reply, which CallPlayer builds from the
            // piece-to-loss dictionary.
            serverMessageExpected = TCPServer.ServerRequestMessage.AssignLossesReturn;
            this.attackingPlayer = attackingPlayer;
            this.regionID = regionID;
            this.assault = assault;
            if (defendingGSUSelections != null)
                this.defendingGSUSelections = new Dictionary<MapInfo.CountryID, int>(defendingGSUSelections);
            else
                this.defendingGSUSelections = new Dictionary<MapInfo.CountryID, int>();
            if (attackingGSUSelections != null)
                this.attackingGSUSelections = new Dictionary<MapInfo.CountryID, int>(attackingGSUSelections);
            else
                this.attackingGSUSelections = new Dictionary<MapInfo.CountryID, int>();
            this.numInfantryLosses = numInfantryLosses;
            this.numArmorLosses = numArmorLosses;
            this.counterAttack = counterAttack;
            if (countriesSpendingSAInBattle != null)
                this.countriesSpendingSAInBattle = new List<MapInfo.CountryID>(countriesSpendingSAInBattle);
            else
                this.countriesSpendingSAInBattle = new List<MapInfo.CountryID>();
            // Only the list is copied; the CombatMove objects in it are the same instances the
            // caller passed.
            if (combatMovesAlreadyTaken != null)
                this.combatMovesAlreadyTaken = new List<CombatMove>(combatMovesAlreadyTaken);
            else
                this.combatMovesAlreadyTaken = new List<CombatMove>();
        }

        /// <summary>
        /// Follows the same element layout as the casualties message for players, region and GSU
        /// selections, then adds the loss counts, the counter-attack flag, the SA countries and the
        /// nested combat moves.
        /// </summary>
        public override System.Xml.XmlNode Serialise(System.Xml.XmlDocument xml)
        {
            XmlNode newNode = xml.CreateElement("ServerMessage");
            XmlAttribute typeAttribute = xml.CreateAttribute("ServerMessageType");
            typeAttribute.Value = "ServerMessageAskAttackerToAssignLosses";
            newNode.Attributes.Append(typeAttribute);

            XmlNode playerNode = xml.CreateElement("AttackingPlayer");
            playerNode.InnerText = Enum.GetName(typeof(GameController.playerType), attackingPlayer);
            newNode.AppendChild(playerNode);

            XmlNode regionNode = xml.CreateElement("RegionID");
            regionNode.InnerText = Enum.GetName(typeof(MapInfo.RegionID), regionID);
            newNode.AppendChild(regionNode);

            XmlNode assaultNode = xml.CreateElement("Assault");
            assaultNode.InnerText = assault.ToString();
            newNode.AppendChild(assaultNode);
                
            // GSU selections use the same GSUSelection element with country and number attributes
            // as the casualties message, so the two messages can share a reading loop shape.
            XmlNode defendingGSUSelectionsNode = xml.CreateElement("DefendingGSUSelections");
            MapInfo.CountryID countryKey;
            XmlAttribute countryAttribute; XmlAttribute numberAttribute;
            XmlNode selectionNode;
            foreach (MapInfo.CountryID key in defendingGSUSelections.Keys)
            {
                countryKey = key;
                countryAttribute = xml.CreateAttribute("country");
                numberAttribute = xml.CreateAttribute("number");
                selectionNode = xml.CreateElement("GSUSelection");
                countryAttribute.Value = Enum.GetName(typeof(MapInfo.CountryID), countryKey);
                numberAttribute.Value = defendingGSUSelections[countryKey].ToString();
                selectionNode.Attributes.Append(countryAttribute);
                selectionNode.Attributes.Append(numberAttribute);
                defendingGSUSelectionsNode.AppendChild(selectionNode);
            }
            newNode.AppendChild(defendingGSUSelectionsNode);

            XmlNode attackingGSUSelectionsNode = xml.CreateElement("AttackingGSUSelections");
            foreach (MapInfo.CountryID key in attackingGSUSelections.Keys)
            {
                countryKey = key;
                countryAttribute = xml.CreateAttribute("country");
                numberAttribute = xml.CreateAttribute("number");
                selectionNode = xml.CreateElement("GSUSelection");
                countryAttribute.Value = Enum.GetName(typeof(MapInfo.CountryID), countryKey);
                numberAttribute.Value = attackingGSUSelections[countryKey].ToString();
                selectionNode.Attributes.Append(countryAttribute);
                selectionNode.Attributes.Append(numberAttribute);
                attackingGSUSelectionsNode.AppendChild(selectionNode);
            }
            newNode.AppendChild(attackingGSUSelectionsNode);

            // Loss counts are written in decimal with int.ToString and read back with int.Parse,
            // so values such as 0 or 3 round-trip unchanged.
            XmlNode numInfantryLossesNode = xml.CreateElement("NumInfantryLosses");
            numInfantryLossesNode.InnerText = numInfantryLosses.ToString();
            newNode.AppendChild(numInfantryLossesNode);

            XmlNode numArmorLossesNode = xml.CreateElement("NumArmorLosses");
            numArmorLossesNode.InnerText = numArmorLosses.ToString();
            newNode.AppendChild(numArmorLossesNode);

            XmlNode counterAttackNode = xml.CreateElement("CounterAttack");
            counterAttackNode.InnerText = counterAttack.ToString();
            newNode.AppendChild(counterAttackNode);

            // The wrapper is named CountriesSpendingSAInBattle, but its children keep the
            // CountrySpendingSA name, which is the name Deserialise filters on.
            XmlNode countriesSpendingSANode = xml.CreateElement("CountriesSpendingSAInBattle");
            XmlNode countryNode;
            foreach (MapInfo.CountryID id in countriesSpendingSAInBattle)
            {
                countryKey = id;
                countryNode = xml.CreateElement("CountrySpendingSA");
                countryNode.InnerText = Enum.GetName(typeof(MapInfo.CountryID), countryKey);
                countriesSpendingSANode.AppendChild(countryNode);
            }
            newNode.AppendChild(countriesSpendingSANode);

            XmlNode combatMovesAlreadyTakenNode = xml.CreateElement("CombatMovesAlreadyTaken");
            XmlNode combatMoveNode;
            // Each move is wrapped in its own CombatMoveNode element holding whatever element the
            // move's Serialise returns; Deserialise unwraps exactly one level.
            foreach (CombatMove move in combatMovesAlreadyTaken)
            {
                combatMoveNode = xml.CreateElement("CombatMoveNode");
                combatMoveNode.AppendChild(move.Serialise(xml));
                combatMovesAlreadyTakenNode.AppendChild(combatMoveNode);
            }
            newNode.AppendChild(combatMovesAlreadyTakenNode);

            return newNode;
        }

        /// <summary>
        /// Uses a chain of independent if tests on the child name rather than a switch; the effect
        /// is the same, because each child matches at most one name.
        /// </summary>
        public static ServerMessageAskAttackerToAssignLosses Deserialise(XmlNode node)
        {
            GameController.playerType player = GameController.playerType.AlliedPlayer;
            // Here the region default is AtlanticOcean rather than the Albania used by the other
            // messages, and it applies only when RegionID is missing.
            MapInfo.RegionID regionID = MapInfo.RegionID.AtlanticOcean;
            bool assault = false;
            Dictionary<MapInfo.CountryID, int> defendingGSUSelections = new Dictionary<MapInfo.CountryID, int>();
            Dictionary<MapInfo.CountryID, int> attackingGSUSelections = new Dictionary<MapInfo.CountryID, int>();
            int numInfantryLosses = 0, numArmorLosses = 0;
            bool counterAttack = false;
            List<MapInfo.CountryID> countriesSpendingSAInBattle = new List<MapInfo.CountryID>();
            List<CombatMove> combatMovesAlreadyTaken = new List<CombatMove>();
            foreach (XmlNode childNode in node)
            {
                if (childNode.Name == "AttackingPlayer")
                    player = (GameController.playerType)Enum.Parse(typeof(GameController.playerType), childNode.InnerText);
                if (childNode.Name == "RegionID")
                    regionID = (MapInfo.RegionID)Enum.Parse(typeof(MapInfo.RegionID), childNode.InnerText);
                if (childNode.Name == "Assault")
                    assault = bool.Parse(childNode.InnerText);
                if (childNode.Name == "DefendingGSUSelections")
                {
                    foreach (XmlNode selectionNode in childNode)
                    {
                        // As in the casualties message, each child must have country and number
                        // attributes, and a repeated country makes Dictionary.Add throw.
                        defendingGSUSelections.Add((MapInfo.CountryID)Enum.Parse(typeof(MapInfo.CountryID),
                            selectionNode.Attributes["country"].Value),
                            int.Parse(selectionNode.Attributes["number"].Value));
                    }
                }
                if (childNode.Name == "AttackingGSUSelections")
                {
                    foreach (XmlNode selectionNode in childNode)
                    {
                        attackingGSUSelections.Add((MapInfo.CountryID)Enum.Parse(typeof(MapInfo.CountryID),
                            selectionNode.Attributes["country"].Value),
                            int.Parse(selectionNode.Attributes["number"].Value));
                    }
                }
                if (childNode.Name == "NumInfantryLosses")
                    numInfantryLosses = int.Parse(childNode.InnerText);
                if (childNode.Name == "NumArmorLosses")
                    numArmorLosses = int.Parse(childNode.InnerText);
                if (childNode.Name == "CounterAttack")
                    counterAttack = bool.Parse(childNode.InnerText);
                if (childNode.Name == "CountriesSpendingSAInBattle")
                {
                    foreach (XmlNode countryNode in childNode)
                    {
                        if (countryNode.Name == "CountrySpendingSA")
                        {
                            countriesSpendingSAInBattle.Add((MapInfo.CountryID)Enum.Parse(typeof(MapInfo.CountryID),
                                countryNode.InnerText));
                        }
                    }
                }
                if (childNode.Name == "CombatMovesAlreadyTaken")
                {
                    foreach (XmlNode combatMoveNode in childNode)
                    {
                        // Only CombatMoveNode wrappers are read, and only their first child is
                        // handed to CombatMove.Deserialise; the cast throws InvalidCastException
                        // if that returns something that is not a CombatMove.
                        if (combatMoveNode.Name == "CombatMoveNode")
                            combatMovesAlreadyTaken.Add((CombatMove)CombatMove.Deserialise(combatMoveNode.ChildNodes[0]));
                    }
                }
            }

            // Arguments are passed in the constructor's parameter order, with the attacking player
            // first.
            return new ServerMessageAskAttackerToAssignLosses(player, regionID, assault,
                defendingGSUSelections, attackingGSUSelections, numInfantryLosses, numArmorLosses,
                counterAttack, countriesSpendingSAInBattle, combatMovesAlreadyTaken);
        }

        /// <summary>
        /// Forwards every stored field and returns the IPlayer's mapping from each piece to the
        /// losses assigned to it.
        /// </summary>
        public override ClientMessage CallPlayer(IPlayer player)
        {
            Dictionary<PlayingPiece, int> assignedLosses = player.AskAttackerToAssignLosses(attackingPlayer,
                regionID, assault,
                defendingGSUSelections, attackingGSUSelections,
                numInfantryLosses, numArmorLosses, counterAttack,
                countriesSpendingSAInBattle, combatMovesAlreadyTaken);
            return new ClientMessageAssignLossesReturn(assignedLosses);
        }
    }

    /// <summary>
    /// Asks the defending player for operational moves that retreat before combat in a region,
    /// given the combat moves already taken, and returns them as a MovesReturn reply.
    /// </summary>
    class ServerMessageAskDefenderForRetreatBeforeCombatMoves : ServerMessagePlayerCall
    {
        GameController.playerType defendingPlayer;
        MapInfo.RegionID regionID;
        List<CombatMove> combatMovesAlreadyTaken;

        /// <summary>
        /// The move list is copied or replaced by an empty list, matching the other messages'
        /// handling of null collections.
        /// </summary>
        public ServerMessageAskDefenderForRetreatBeforeCombatMoves(GameController.playerType defendingPlayer, MapInfo.RegionID regionID,
            List<CombatMove> combatMovesAlreadyTaken)
        {
            clientMessageToReturn = TCPClient.ClientMessageType.AskDefenderForRetreatBeforeCombatMoves;
            serverMessageExpected = TCPServer.ServerRequestMessage.MovesReturn;
            this.defendingPlayer = defendingPlayer;
            this.regionID = regionID;
            if (combatMovesAlreadyTaken != null)
                this.combatMovesAlreadyTaken = new List<CombatMove>(combatMovesAlreadyTaken);
            else
                this.combatMovesAlreadyTaken = new List<CombatMove>();
        }

        /// <summary>
        /// Writes the defending player, region and each prior combat move nested inside its own
        /// wrapper element.
        /// </summary>
        public override System.Xml.XmlNode Serialise(System.Xml.XmlDocument xml)
        {
            XmlNode newNode = xml.CreateElement("ServerMessage");
            XmlAttribute typeAttribute = xml.CreateAttribute("ServerMessageType");
            typeAttribute.Value = "ServerMessageAskDefenderForRetreatBeforeCombatMoves";
            newNode.Attributes.Append(typeAttribute);

            XmlNode playerNode = xml.CreateElement("DefendingPlayer");
            playerNode.InnerText = Enum.GetName(typeof(GameController.playerType), defendingPlayer);
            newNode.AppendChild(playerNode);

            XmlNode regionNode = xml.CreateElement("RegionID");
            regionNode.InnerText = Enum.GetName(typeof(MapInfo.RegionID), regionID);
            newNode.AppendChild(regionNode);

            XmlNode combatMovesAlreadyTakenNode = xml.CreateElement("CombatMovesAlreadyTaken");
            XmlNode combatMoveNode;
            foreach (CombatMove combatMove in combatMovesAlreadyTaken)
            {
                // Here each move's wrapper element is named CombatMove, not CombatMoveNode as in
                // the attacker message; each Serialise is read only by its own class's
                // Deserialise, so the two names do not meet.
                combatMoveNode = xml.CreateElement("CombatMove");
                combatMoveNode.AppendChild(combatMove.Serialise(xml));
                combatMovesAlreadyTakenNode.AppendChild(combatMoveNode);
            }
            newNode.AppendChild(combatMovesAlreadyTakenNode);

            return newNode;
        }

        /// <summary>
        /// Rebuilds the message from DefendingPlayer, RegionID and CombatMovesAlreadyTaken,
        /// defaulting to AlliedPlayer, Albania and an empty list.
        /// </summary>
        public static ServerMessageAskDefenderForRetreatBeforeCombatMoves Deserialise(XmlNode node)
        {
            GameController.playerType defendingPlayer = GameController.playerType.AlliedPlayer;
            MapInfo.RegionID regionID = MapInfo.RegionID.Albania;
            List<CombatMove> combatMovesAlreadyTaken = new List<CombatMove>();
            foreach (XmlNode childNode in node)
            {
                if (childNode.Name == "DefendingPlayer")
                    defendingPlayer = (GameController.playerType)Enum.Parse(typeof(GameController.playerType), 
                        childNode.InnerText);
                if (childNode.Name == "RegionID")
                    regionID = (MapInfo.RegionID)Enum.Parse(typeof(MapInfo.RegionID), childNode.InnerText);
                if (childNode.Name == "CombatMovesAlreadyTaken")
                {
                    foreach (XmlNode moveNode in childNode)
                    {
                        // Every child of the wrapper is unwrapped without a name check, and its
                        // FirstChild is deserialised and cast to CombatMove, so each child must
                        // contain the serialised move as its first node.
                        combatMovesAlreadyTaken.Add((CombatMove)CombatMove.Deserialise(moveNode.FirstChild));
                    }
                }
            }

            return new ServerMessageAskDefenderForRetreatBeforeCombatMoves(defendingPlayer, regionID, combatMovesAlreadyTaken);
        }

        /// <summary>
        /// The IPlayer answers with operational moves, not combat moves, which are then placed in
        /// the shared MovesReturn reply.
        /// </summary>
        public override ClientMessage CallPlayer(IPlayer player)
        {
            List<OperationalMove> moves = player.AskDefenderForRetreatBeforeCombatMoves(defendingPlayer, regionID,
                combatMovesAlreadyTaken);
            // The OperationalMove list is copied into a List<Move> in order, because a list of a
            // derived type cannot stand in for a list of Move.
            List<Move> actualMoves = new List<Move>();
            foreach (OperationalMove move in moves)
            {
                actualMoves.Add((Move)move);
            }
            return new ClientMessageMovesReturn(actualMoves);
        }
    }
}
