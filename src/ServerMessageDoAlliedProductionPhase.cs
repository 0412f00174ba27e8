/*
 * Carries every input of the Allied production phase from server to client: per-country
 * supply-source regions, WERP totals, fleet maintenance, special action counts and limits,
 * build-availability and at-war flags, lend-lease amounts and limits, Russian and British
 * modifiers, force pool adjustments and the UK lend-lease choice. Serialise writes each value as a
 * child element named after it. Deserialise matches those names in a switch, so element order does
 * not matter, and any absent element keeps its default. CallPlayer hands all values to
 * IPlayer.DoAlliedProductionPhase and returns the production moves in a
 * ClientMessageProductionMovesReturn.
 */
using System;
using System.Xml;
using System.Net.Sockets;
using System.Collections.Generic;

namespace EuropeEngulfed.NET
{
    class ServerMessageDoAlliedProductionPhase : ServerMessagePlayerCall
    {

        /// <summary>
        /// Maps each country to the regions listed for it. Only the region IDs cross the wire, and
        /// the receiving side turns them back into Region objects through MapInfo.GetRegion.
        /// </summary>
        Dictionary<MapInfo.CountryID, List<Region>> countryValidSupplySources;
        /// <summary>
        /// Each scalar from here through russianEliteInfantryReinforcements passes through
        /// unchanged. Each one appears in four parallel places: the constructor, a Serialise
        /// element, a Deserialise case and the CallPlayer argument list. Adding or renaming one
        /// means touching all four, or the value silently stays at its default after a round trip.
        /// </summary>
        int UKInitialWERPS;
        int frenchInitialWERPS;
        int USSRInitialWERPS;
        int USAInitialWERPS;
        int strategicWarfareLosses;
        int UKFleetMaintenance;
        int frenchFleetMaintenance;
        int USSRFleetMaintenance;
        int startingUKSpecialActions;
        int startingFrenchSpecialActions;
        int startingUSSRSpecialActions;
        int maxUSSRSpecialActions;
        int startingUSASpecialActions;
        int maxUSASpecialActions;
        bool UKFleetBuildAvailable;
        bool frenchFleetBuildAvailable;
        bool USAFleetBuildAvailable;
        bool USSRFleetBuildAvailable;
        bool FlakBuildable;
        bool ASWBuildAvailable;
        bool USAtWar;
        bool USSRAtWar;
        int lendLeaseFromUSAForUK;
        int lendLeaseFromUSAForUSSR;
        int maxBritishWERPsToUSSR;
        bool britishLendLeaseToUSSRHalved;
        int russianEmergencyConscriptionSteps;
        bool russianCadreBonusInEffect;
        bool russianProductionPenalty;
        bool britishProductionPenalty;
        bool russianEliteInfantryReinforcements;
        /// <summary>
        /// Each entry holds a date, a country, an adjustment type and an optional Block. A null
        /// Block is encoded by leaving out the BlockToAdd child.
        /// </summary>
        List<GameState.ForcePoolAdjustment> listOfForcePoolAdjustments;
        GameController.UKLendLease ukLendLease;

        /// <summary>
        /// Takes 34 positional parameters, many of them of the same int or bool type. Swapping two
        /// still compiles, so Deserialise and CallPlayer must keep exactly this order.
        /// </summary>
        public ServerMessageDoAlliedProductionPhase(Dictionary<MapInfo.CountryID, List<Region>> countryValidSupplySources, int UKInitialWERPS, int frenchInitialWERPS, int USSRInitialWERPS, int USAInitialWERPS, int strategicWarfareLosses, int UKFleetMaintenance, int frenchFleetMaintenance, int USSRFleetMaintenance, int startingUKSpecialActions, int startingFrenchSpecialActions, int startingUSSRSpecialActions, int maxUSSRSpecialActions, int startingUSASpecialActions, int maxUSASpecialActions, bool UKFleetBuildAvailable, bool frenchFleetBuildAvailable, bool USAFleetBuildAvailable, bool USSRFleetBuildAvailable, bool FlakBuildable, bool ASWBuildAvailable, bool USAtWar, bool USSRAtWar, int lendLeaseFromUSAForUK, int lendLeaseFromUSAForUSSR, int maxBritishWERPsToUSSR, bool britishLendLeaseToUSSRHalved, int russianEmergencyConscriptionSteps, bool russianCadreBonusInEffect, bool russianProductionPenalty, bool britishProductionPenalty, bool russianEliteInfantryReinforcements, List<GameState.ForcePoolAdjustment> listOfForcePoolAdjustments,  GameController.UKLendLease ukLendLease)
        {
            // The reply type is ProductionMovesReturn, which matches the
            // ClientMessageProductionMovesReturn built in CallPlayer.
            this.clientMessageToReturn = TCPClient.ClientMessageType.DoAlliedProductionPhase;
            this.serverMessageExpected = TCPServer.ServerRequestMessage.ProductionMovesReturn;
            // A null argument becomes an empty dictionary, so Serialise can iterate without a null
            // check. Otherwise the outer dictionary is copied, but the Region lists inside it are
            // still the caller's list objects.
            if (countryValidSupplySources != null)
                this.countryValidSupplySources = new Dictionary<MapInfo.CountryID, List<Region>>(countryValidSupplySources);
            else
                this.countryValidSupplySources = new Dictionary<MapInfo.CountryID, List<Region>>();
            this.UKInitialWERPS = UKInitialWERPS;
            this.frenchInitialWERPS = frenchInitialWERPS;
            this.USSRInitialWERPS = USSRInitialWERPS;
            this.USAInitialWERPS = USAInitialWERPS;
            this.strategicWarfareLosses = strategicWarfareLosses;
            this.UKFleetMaintenance = UKFleetMaintenance;
            this.frenchFleetMaintenance = frenchFleetMaintenance;
            this.USSRFleetMaintenance = USSRFleetMaintenance;
            this.startingUKSpecialActions = startingUKSpecialActions;
            this.startingFrenchSpecialActions = startingFrenchSpecialActions;
            this.startingUSSRSpecialActions = startingUSSRSpecialActions;
            this.maxUSSRSpecialActions = maxUSSRSpecialActions;
            this.startingUSASpecialActions = startingUSASpecialActions;
            this.maxUSASpecialActions = maxUSASpecialActions;
            this.UKFleetBuildAvailable = UKFleetBuildAvailable;
            this.frenchFleetBuildAvailable = frenchFleetBuildAvailable;
            this.USAFleetBuildAvailable = USAFleetBuildAvailable;
            this.USSRFleetBuildAvailable = USSRFleetBuildAvailable;
            this.FlakBuildable = FlakBuildable;
            this.ASWBuildAvailable = ASWBuildAvailable;
            this.USAtWar = USAtWar;
            this.USSRAtWar = USSRAtWar;
            this.lendLeaseFromUSAForUK = lendLeaseFromUSAForUK;
            this.lendLeaseFromUSAForUSSR = lendLeaseFromUSAForUSSR;
            this.maxBritishWERPsToUSSR = maxBritishWERPsToUSSR;
            this.britishLendLeaseToUSSRHalved = britishLendLeaseToUSSRHalved;
            this.russianEmergencyConscriptionSteps = russianEmergencyConscriptionSteps;
            this.russianCadreBonusInEffect = russianCadreBonusInEffect;
            this.russianProductionPenalty = russianProductionPenalty;
            this.britishProductionPenalty = britishProductionPenalty;
            this.russianEliteInfantryReinforcements = russianEliteInfantryReinforcements;
            // As with the dictionary, null becomes an empty list and anything else is copied into
            // a new list. The adjustment objects themselves are not copied.
            if (listOfForcePoolAdjustments != null)
                this.listOfForcePoolAdjustments = new List<GameState.ForcePoolAdjustment>(listOfForcePoolAdjustments);
            else
                this.listOfForcePoolAdjustments = new List<GameState.ForcePoolAdjustment>();
            this.ukLendLease = ukLendLease;
        }

        /// <summary>
        /// Builds a ServerMessage element whose ServerMessageType attribute names this class. All
        /// data sits in child elements whose names must match the Deserialise cases exactly.
        /// </summary>
        public override XmlNode Serialise(XmlDocument xml)
        {
            XmlNode node = xml.CreateElement("ServerMessage");
            XmlAttribute att = xml.CreateAttribute("ServerMessageType");
            att.Value = "ServerMessageDoAlliedProductionPhase";
            node.Attributes.Append(att);

            // The nesting is CountryValidSupplySources, then one ValidSupplySources per country
            // carrying a Country attribute, then Region children. For example, two countries with
            // three and zero regions give two ValidSupplySources elements, the second one empty.
            // Deserialise then rebuilds both keys, the second with an empty list.
            XmlNode countryValidSupplySourcesNode = xml.CreateElement("CountryValidSupplySources");
            foreach (MapInfo.CountryID countryID in this.countryValidSupplySources.Keys)
            {
                XmlNode lrNode = xml.CreateElement("ValidSupplySources");
                att = xml.CreateAttribute("Country");
                att.Value = Enum.GetName(typeof(MapInfo.CountryID),countryID);
                lrNode.Attributes.Append(att);
                foreach (Region r in this.countryValidSupplySources[countryID])
                {
                    XmlNode rNode = xml.CreateElement("Region");
                    // Only the region's ID is written, as an enum name. No other Region state
                    // travels.
                    rNode.InnerText = Enum.GetName(typeof(MapInfo.RegionID),r.RegionID);
                    lrNode.AppendChild(rNode);
                }
                countryValidSupplySourcesNode.AppendChild(lrNode);
            }
            node.AppendChild(countryValidSupplySourcesNode);

            // Integers are written with ToString and read back with int.Parse. The intNode
            // variable is reused for every scalar element, including the bool ones below.
            XmlNode intNode = xml.CreateElement("UKInitialWERPS");
            intNode.InnerText = UKInitialWERPS.ToString();
            node.AppendChild(intNode);

            intNode = xml.CreateElement("FrenchInitialWERPS");
            intNode.InnerText = frenchInitialWERPS.ToString();
            node.AppendChild(intNode);

            intNode = xml.CreateElement("USSRInitialWERPS");
            intNode.InnerText = USSRInitialWERPS.ToString();
            node.AppendChild(intNode);

            intNode = xml.CreateElement("USAInitialWERPS");
            intNode.InnerText = USAInitialWERPS.ToString();
            node.AppendChild(intNode);

            intNode = xml.CreateElement("StrategicWarfareLosses");
            intNode.InnerText = strategicWarfareLosses.ToString();
            node.AppendChild(intNode);

            intNode = xml.CreateElement("UKFleetMaintenance");
            intNode.InnerText = UKFleetMaintenance.ToString();
            node.AppendChild(intNode);

            intNode = xml.CreateElement("FrenchFleetMaintenance");
            intNode.InnerText = frenchFleetMaintenance.ToString();
            node.AppendChild(intNode);

            intNode = xml.CreateElement("USSRFleetMaintenance");
            intNode.InnerText = USSRFleetMaintenance.ToString();
            node.AppendChild(intNode);

            intNode = xml.CreateElement("StartingUKSpecialActions");
            intNode.InnerText = startingUKSpecialActions.ToString();
            node.AppendChild(intNode);

            intNode = xml.CreateElement("StartingFrenchSpecialActions");
            intNode.InnerText = startingFrenchSpecialActions.ToString();
            node.AppendChild(intNode);

            intNode = xml.CreateElement("StartingUSSRSpecialActions");
            intNode.InnerText = startingUSSRSpecialActions.ToString();
            node.AppendChild(intNode);

            intNode = xml.CreateElement("MaxUSSRSpecialActions");
            intNode.InnerText = maxUSSRSpecialActions.ToString();
            node.AppendChild(intNode);

            intNode = xml.CreateElement("StartingUSASpecialActions");
            intNode.InnerText = startingUSASpecialActions.ToString();
            node.AppendChild(intNode);

            intNode = xml.CreateElement("MaxUSASpecialActions");
            intNode.InnerText = maxUSASpecialActions.ToString();
            node.AppendChild(intNode);

            // bool.ToString produces True or False, which bool.Parse in Deserialise accepts.
            intNode = xml.CreateElement("UKFleetBuildAvailable");
            intNode.InnerText = UKFleetBuildAvailable.ToString();
            node.AppendChild(intNode);

            intNode = xml.CreateElement("FrenchFleetBuildAvailable");
            intNode.InnerText = frenchFleetBuildAvailable.ToString();
            node.AppendChild(intNode);

            intNode = xml.CreateElement("USAFleetBuildAvailable");
            intNode.InnerText = USAFleetBuildAvailable.ToString();
            node.AppendChild(intNode);

            intNode = xml.CreateElement("USSRFleetBuildAvailable");
            intNode.InnerText = USSRFleetBuildAvailable.ToString();
            node.AppendChild(intNode);

            intNode = xml.CreateElement("FlakBuildable");
            intNode.InnerText = FlakBuildable.ToString();
            node.AppendChild(intNode);

            intNode = xml.CreateElement("ASWBuildAvailable");
            intNode.InnerText = ASWBuildAvailable.ToString();
            node.AppendChild(intNode);

            intNode = xml.CreateElement("USAtWar");
            intNode.InnerText = USAtWar.ToString();
            node.AppendChild(intNode);

            intNode = xml.CreateElement("USSRAtWar");
            intNode.InnerText = USSRAtWar.ToString();
            node.AppendChild(intNode);

            intNode = xml.CreateElement("LendLeaseFromUSAForUK");
            intNode.InnerText = lendLeaseFromUSAForUK.ToString();
            node.AppendChild(intNode);

            intNode = xml.CreateElement("LendLeaseFromUSAForUSSR");
            intNode.InnerText = lendLeaseFromUSAForUSSR.ToString();
            node.AppendChild(intNode);

            intNode = xml.CreateElement("MaxBritishWERPsToUSSR");
            intNode.InnerText = maxBritishWERPsToUSSR.ToString();
            node.AppendChild(intNode);

            intNode = xml.CreateElement("BritishLendLeaseToUSSRHalved");
            intNode.InnerText = britishLendLeaseToUSSRHalved.ToString();
            node.AppendChild(intNode);

            intNode = xml.CreateElement("RussianEmergencyConscriptionSteps");
            intNode.InnerText = russianEmergencyConscriptionSteps.ToString();
            node.AppendChild(intNode);

            intNode = xml.CreateElement("RussianCadreBonusInEffect");
            intNode.InnerText = russianCadreBonusInEffect.ToString();
            node.AppendChild(intNode);

            intNode = xml.CreateElement("RussianProductionPenalty");
            intNode.InnerText = russianProductionPenalty.ToString();
            node.AppendChild(intNode);

            intNode = xml.CreateElement("BritishProductionPenalty");
            intNode.InnerText = britishProductionPenalty.ToString();
            node.AppendChild(intNode);

            intNode = xml.CreateElement("RussianEliteInfantryReinforcements");
            intNode.InnerText = russianEliteInfantryReinforcements.ToString();
            node.AppendChild(intNode);

            // Each adjustment becomes one ForcePoolAdjustment element. Its GameDate, Country and
            // ForcePoolAjustmentType are stored as attributes holding enum names.
            XmlNode probListNode = xml.CreateElement("ListOfForcePoolAdjustments");
            foreach (GameState.ForcePoolAdjustment forcePoolAdjustment in listOfForcePoolAdjustments)
            {
                XmlNode probNode = xml.CreateElement("ForcePoolAdjustment");
                att = xml.CreateAttribute("GameDate");
                att.Value = Enum.GetName(typeof(GameTurn.GameDate),forcePoolAdjustment.gameDate);
                probNode.Attributes.Append(att);
                att = xml.CreateAttribute("Country");
                att.Value = Enum.GetName(typeof(MapInfo.CountryID),forcePoolAdjustment.country);
                probNode.Attributes.Append(att);
                att = xml.CreateAttribute("ForcePoolAjustmentType");
                att.Value = Enum.GetName(typeof(GameState.ForcePoolAjustmentType),forcePoolAdjustment.forcePoolAjustmentType);
                probNode.Attributes.Append(att);
                // A BlockToAdd wrapper is written only for a non-null block. It contains the
                // single node returned by Block.Serialise, which Deserialise reads back as
                // FirstChild.
                if (forcePoolAdjustment.blockToAdd != null)
                {
                    XmlNode probChildNode = xml.CreateElement("BlockToAdd");
                    probChildNode.AppendChild(forcePoolAdjustment.blockToAdd.Serialise(xml));
                    probNode.AppendChild(probChildNode);
                }
                probListNode.AppendChild(probNode);
            }
            node.AppendChild(probListNode);
            // The lend-lease choice is stored by enum name, like the other enums in this message.
            intNode = xml.CreateElement("UkLendLease");
            intNode.InnerText = Enum.GetName(typeof(GameController.UKLendLease),ukLendLease);
            node.AppendChild(intNode);
            return (node);
        }

        /// <summary>
        /// Starts every value at a default and then overwrites it from whichever child elements are
        /// present. Missing elements therefore yield zero, false, empty collections or Murmansk
        /// rather than an error.
        /// </summary>
        public new static ServerMessageDoAlliedProductionPhase Deserialise(XmlNode node)
        {
            Dictionary<MapInfo.CountryID,List<Region>> countryValidSupplySources = new Dictionary<MapInfo.CountryID, List<Region>>();
            int UKInitialWERPS = 0;
            int frenchInitialWERPS = 0;
            int USSRInitialWERPS = 0;
            int USAInitialWERPS = 0;
            int strategicWarfareLosses = 0;
            int UKFleetMaintenance = 0;
            int frenchFleetMaintenance = 0;
            int USSRFleetMaintenance = 0;
            int startingUKSpecialActions = 0;
            int startingFrenchSpecialActions = 0;
            int startingUSSRSpecialActions = 0;
            int maxUSSRSpecialActions = 0;
            int startingUSASpecialActions = 0;
            int maxUSASpecialActions = 0;
            bool UKFleetBuildAvailable = false;
            bool frenchFleetBuildAvailable = false;
            bool USAFleetBuildAvailable = false;
            bool USSRFleetBuildAvailable = false;
            bool FlakBuildable = false;
            bool ASWBuildAvailable = false;
            bool USAtWar = false;
            bool USSRAtWar = false;
            int lendLeaseFromUSAForUK = 0;
            int lendLeaseFromUSAForUSSR = 0;
            int maxBritishWERPsToUSSR = 0;
            bool britishLendLeaseToUSSRHalved = false;
            int russianEmergencyConscriptionSteps = 0;
            bool russianCadreBonusInEffect = false;
            bool russianProductionPenalty = false;
            bool britishProductionPenalty = false;
            bool russianEliteInfantryReinforcements = false;
            List<GameState.ForcePoolAdjustment> listOfForcePoolAdjustments = new List<GameState.ForcePoolAdjustment>();
            GameController.UKLendLease ukLendLease = GameController.UKLendLease.Murmansk;

            // Unrecognised child names match no case and are skipped.
            foreach (XmlNode child in node)
            {
                switch (child.Name)
                {
                    case "CountryValidSupplySources":
                        foreach (XmlNode crNode in child)
                        {
                            // Every child here is treated as a country entry. A missing Country
                            // attribute makes the Value access throw. A repeated country makes
                            // Dictionary.Add throw, because keys must be unique.
                            MapInfo.CountryID countryID = (MapInfo.CountryID)Enum.Parse(typeof(MapInfo.CountryID),crNode.Attributes["Country"].Value);
                            countryValidSupplySources.Add(countryID,new List<Region>());
                            foreach (XmlNode rNode in crNode)
                            {
                                // Children of a country entry that are not named Region are
                                // ignored.
                                if (rNode.Name == "Region")
                                {
                                    // The region ID is parsed and resolved through
                                    // MapInfo.GetRegion, so the list holds whatever Region objects
                                    // MapInfo returns, not copies of the sender's objects.
                                    countryValidSupplySources[countryID].Add(MapInfo.GetRegion((MapInfo.RegionID)Enum.Parse(typeof(MapInfo.RegionID),rNode.InnerText)));
                                }
                            }
                        }
                        break;
                    case "UKInitialWERPS":
                        // int.Parse throws on text that is not a valid integer. The same holds for
                        // every integer case below.
                        UKInitialWERPS = int.Parse(child.InnerText);
                        break;
                    case "FrenchInitialWERPS":
                        frenchInitialWERPS = int.Parse(child.InnerText);
                        break;
                    case "USSRInitialWERPS":
                        USSRInitialWERPS = int.Parse(child.InnerText);
                        break;
                    case "USAInitialWERPS":
                        USAInitialWERPS = int.Parse(child.InnerText);
                        break;
                    case "StrategicWarfareLosses":
                        strategicWarfareLosses = int.Parse(child.InnerText);
                        break;
                    case "UKFleetMaintenance":
                        UKFleetMaintenance = int.Parse(child.InnerText);
                        break;
                    case "FrenchFleetMaintenance":
                        frenchFleetMaintenance = int.Parse(child.InnerText);
                        break;
                    case "USSRFleetMaintenance":
                        USSRFleetMaintenance = int.Parse(child.InnerText);
                        break;
                    case "StartingUKSpecialActions":
                        startingUKSpecialActions = int.Parse(child.InnerText);
                        break;
                    case "StartingFrenchSpecialActions":
                        startingFrenchSpecialActions = int.Parse(child.InnerText);
                        break;
                    case "StartingUSSRSpecialActions":
                        startingUSSRSpecialActions = int.Parse(child.InnerText);
                        break;
                    case "MaxUSSRSpecialActions":
                        maxUSSRSpecialActions = int.Parse(child.InnerText);
                        break;
                    case "StartingUSASpecialActions":
                        startingUSASpecialActions = int.Parse(child.InnerText);
                        break;
                    case "MaxUSASpecialActions":
                        maxUSASpecialActions = int.Parse(child.InnerText);
                        break;
                    case "UKFleetBuildAvailable":
                        // bool.Parse accepts True or False regardless of case and throws on
                        // anything else. The same holds for every bool case below.
                        UKFleetBuildAvailable = bool.Parse(child.InnerText);
                        break;
                    case "FrenchFleetBuildAvailable":
                        frenchFleetBuildAvailable = bool.Parse(child.InnerText);
                        break;
                    case "USAFleetBuildAvailable":
                        USAFleetBuildAvailable = bool.Parse(child.InnerText);
                        break;
                    case "USSRFleetBuildAvailable":
                        USSRFleetBuildAvailable = bool.Parse(child.InnerText);
                        break;
                    case "FlakBuildable":
                        FlakBuildable = bool.Parse(child.InnerText);
                        break;
                    case "ASWBuildAvailable":
                        ASWBuildAvailable = bool.Parse(child.InnerText);
                        break;
                    case "USAtWar":
                        USAtWar = bool.Parse(child.InnerText);
                        break;
                    case "USSRAtWar":
                        USSRAtWar = bool.Parse(child.InnerText);
                        break;
                    case "LendLeaseFromUSAForUK":
                        lendLeaseFromUSAForUK = int.Parse(child.InnerText);
                        break;
                    case "LendLeaseFromUSAForUSSR":
                        lendLeaseFromUSAForUSSR = int.Parse(child.InnerText);
                        break;
                    case "MaxBritishWERPsToUSSR":
                        maxBritishWERPsToUSSR = int.Parse(child.InnerText);
                        break;
                    case "BritishLendLeaseToUSSRHalved":
                        britishLendLeaseToUSSRHalved = bool.Parse(child.InnerText);
                        break;
                    case "RussianEmergencyConscriptionSteps":
                        russianEmergencyConscriptionSteps = int.Parse(child.InnerText);
                        break;
                    case "RussianCadreBonusInEffect":
                        russianCadreBonusInEffect = bool.Parse(child.InnerText);
                        break;
                    case "RussianProductionPenalty":
                        russianProductionPenalty = bool.Parse(child.InnerText);
                        break;
                    case "BritishProductionPenalty":
                        britishProductionPenalty = bool.Parse(child.InnerText);
                        break;
                    case "RussianEliteInfantryReinforcements":
                        russianEliteInfantryReinforcements = bool.Parse(child.InnerText);
                        break;


                    // Every child is read as an adjustment whatever its name. All three attributes
                    // are required, and a missing one makes its Value access throw.
                    case "ListOfForcePoolAdjustments":
                        foreach (XmlNode probNode in child)
                        {
                            GameTurn.GameDate gameDate = (GameTurn.GameDate)Enum.Parse(typeof(GameTurn.GameDate),probNode.Attributes["GameDate"].Value);
                            MapInfo.CountryID country = (MapInfo.CountryID)Enum.Parse(typeof(MapInfo.CountryID),probNode.Attributes["Country"].Value);
                            GameState.ForcePoolAjustmentType probType = (GameState.ForcePoolAjustmentType)Enum.Parse(typeof(GameState.ForcePoolAjustmentType),probNode.Attributes["ForcePoolAjustmentType"].Value);
                            Block blockToAdd = null;
                            // Only the first child is inspected. If it is not BlockToAdd, the
                            // block stays null, just as when there are no children.
                            if (probNode.ChildNodes.Count > 0)
                            {
                                if (probNode.ChildNodes[0].Name == "BlockToAdd")
                                {
                                    // FirstChild is the node Block.Serialise produced inside the
                                    // BlockToAdd wrapper.
                                    blockToAdd = Block.Deserialise(probNode.ChildNodes[0].FirstChild);
                                }
                            }
                            listOfForcePoolAdjustments.Add(new GameState.ForcePoolAdjustment(gameDate,country,probType,blockToAdd));
                        }
                        break;
                    case "UkLendLease":
                        // If this element is absent, the Murmansk default set above is kept.
                        ukLendLease = (GameController.UKLendLease)Enum.Parse(typeof(GameController.UKLendLease),child.InnerText);
                        break;
                }
            }


            // The arguments follow the constructor's positional order exactly. A mismatch here
            // would not fail to compile when the two swapped values share a type.
            return new ServerMessageDoAlliedProductionPhase(countryValidSupplySources, UKInitialWERPS, frenchInitialWERPS, USSRInitialWERPS, USAInitialWERPS, strategicWarfareLosses, UKFleetMaintenance, frenchFleetMaintenance, USSRFleetMaintenance, startingUKSpecialActions, startingFrenchSpecialActions, startingUSSRSpecialActions, maxUSSRSpecialActions, startingUSASpecialActions, maxUSASpecialActions, UKFleetBuildAvailable, frenchFleetBuildAvailable, USAFleetBuildAvailable, USSRFleetBuildAvailable, FlakBuildable, ASWBuildAvailable, USAtWar, USSRAtWar, lendLeaseFromUSAForUK, lendLeaseFromUSAForUSSR, maxBritishWERPsToUSSR, britishLendLeaseToUSSRHalved, russianEmergencyConscriptionSteps, russianCadreBonusInEffect, russianProductionPenalty, britishProductionPenalty, russianEliteInfantryReinforcements, listOfForcePoolAdjustments, ukLendLease);
        }  //end of deserialse

        /// <summary>
        /// Runs on the receiving side and passes the decoded values to the player in the same order
        /// as the constructor.
        /// </summary>
        public override ClientMessage CallPlayer(IPlayer player)
        {
            // The list of production moves the player returns becomes the body of the reply. Its
            // type agrees with the ProductionMovesReturn set in serverMessageExpected.
            List<ProductionMove> theProductionMoves = player.DoAlliedProductionPhase(countryValidSupplySources, UKInitialWERPS, frenchInitialWERPS, USSRInitialWERPS, USAInitialWERPS, strategicWarfareLosses, UKFleetMaintenance, frenchFleetMaintenance, USSRFleetMaintenance, startingUKSpecialActions, startingFrenchSpecialActions, startingUSSRSpecialActions, maxUSSRSpecialActions, startingUSASpecialActions, maxUSASpecialActions, UKFleetBuildAvailable, frenchFleetBuildAvailable, USAFleetBuildAvailable, USSRFleetBuildAvailable, FlakBuildable, ASWBuildAvailable, USAtWar, USSRAtWar, lendLeaseFromUSAForUK, lendLeaseFromUSAForUSSR, maxBritishWERPsToUSSR, britishLendLeaseToUSSRHalved, russianEmergencyConscriptionSteps, russianCadreBonusInEffect, russianProductionPenalty, britishProductionPenalty, russianEliteInfantryReinforcements, listOfForcePoolAdjustments, ukLendLease);
            return new ClientMessageProductionMovesReturn(theProductionMoves);
        }

    }  //end of servermessage class




}
