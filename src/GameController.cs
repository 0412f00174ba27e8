/*
 * Computes Axis supply for the current game state, marks Axis pieces and fleets as in or out of
 * supply, and resets the German and Italian WERPs from the supplied regions. Each Axis country
 * that takes part gets its own per-region supply map. Land supply is grown from that country's
 * valid supply sources. Sea supply is then pushed across the Mediterranean, Atlantic and Baltic to
 * ports and beachheads, including two-sea routes where fleet points can transfer. Sea-supplied
 * pieces use up the shared Axis capacity of each sea. Pieces that end up unsupplied, or
 * sea-supplied when that capacity was overrun, are reported through the second dictionary and the
 * boolean result.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
namespace EuropeEngulfed.NET
{
    partial class GameController
    {
        /// <summary>
        /// Fills countryValidSupplySources with each included country's supply sources; the
        /// dictionary is cleared first. Adds region-to-country entries to
        /// regionsCountryOOSorUSingSeaToReturn without clearing it first. An entry holds copies of
        /// the sea routes when sea capacity overran, or an empty list when there was no supply at
        /// all. The method also changes game state: it removes beachheads, sets the Ploesti flag,
        /// sets piece supply states and sets WERPs. It returns true when any such out-of-supply
        /// entry was produced in this call.
        /// </summary>
        private bool DoAxisInitialSupplyCheckAndSetInitialWERPS(Dictionary<MapInfo.CountryID, List<Region>> countryValidSupplySources, Dictionary<MapInfo.RegionID, Dictionary<MapInfo.CountryID, List<SeaSupplySolution>>> regionsCountryOOSorUSingSeaToReturn)
        {
            // Becomes true when a sea-supplied piece cannot be marked in supply because at least
            // one sea's capacity went below zero; the region is not checked here.
            bool sweden_Norway_unsupplied_OOS = false;
            // Becomes true when any included Axis piece stands in a region its own country has
            // marked NotSupplied.
            bool notSupplied = false;
            // One full region map per Axis country, so a region supplied for Italy does not count
            // as supplied for Germany; the piece loop and the WERP loop both index it by the piece
            // owner or the country.
            Dictionary<MapInfo.CountryID, Dictionary<MapInfo.RegionID, RegionSupplyInfo>> regionSupplyInfo = new Dictionary<MapInfo.CountryID, Dictionary<MapInfo.RegionID, RegionSupplyInfo>>();
            // Cleared so that only the sources found in this call remain; the Add below would
            // throw on a key left over from an earlier call.
            countryValidSupplySources.Clear();

            // Go through each country
            foreach (MapInfo.CountryID axisCountry in Enum.GetValues(typeof(MapInfo.CountryID)))
            {
                // Vichy France never gets a supply map, so its pieces are filtered out again in
                // the piece loops below.
                if (IsAxisCountry(axisCountry) && axisCountry != MapInfo.CountryID.VichyFrance)
                {
                    // Italy is included even when not at war, so its pieces still get a supply map
                    // and the lookup in the piece loop finds a key for them.
                    if (currentEuropeEngulfedGameState.IsNationAtWar(axisCountry) || axisCountry == MapInfo.CountryID.Italy)
                    {
                        // Add the country's Region Info
                        regionSupplyInfo.Add(axisCountry, new Dictionary<MapInfo.RegionID, RegionSupplyInfo>());

                        // Set up the Region Info so it's set to "not supplied" first.
                        foreach (MapInfo.RegionID region in Enum.GetValues(typeof(MapInfo.RegionID)))
                        {
                            // Every RegionID, sea regions included, starts as NotSupplied. Later
                            // lookups by region therefore never miss for an included country, and
                            // regions that no growth step reaches stay NotSupplied.
                            regionSupplyInfo[axisCountry].Add(region, new RegionSupplyInfo(RegionSupplyStatus.NotSupplied));
                        }

                        // Find the valid initial supply sources (aka capitals, etc.)
                        List<Region> vValidSupplySources = GetValidSupplySources(axisCountry);
                        // Stored before growth so the caller gets the sources even if nothing
                        // beyond them is reached.
                        countryValidSupplySources.Add(axisCountry, vValidSupplySources);

                        // Then Go through each main supply source ~ usually capitals
                        foreach (Region supplySource in vValidSupplySources)
                        {
                            // Every source grows into the same per-country map, so overlapping
                            // land nets from several sources merge. The sea checks below read the
                            // sea-region entries this growth leaves behind.
                            GrowSupplyNetByLand(playerType.AxisPlayer, regionSupplyInfo[axisCountry], supplySource);
                        }

                        // Fetched once per country and used only for the Axis fleet-point counts.
                        // Each sea step needs more than zero fleet points in every sea on its
                        // route.
                        SeaRegionState mediteraneanSea_SRState = (SeaRegionState)currentEuropeEngulfedGameState.GetRegionState(MapInfo.RegionID.MediteraneanSea);
                        SeaRegionState atlanticSea_SRState = (SeaRegionState)currentEuropeEngulfedGameState.GetRegionState(MapInfo.RegionID.AtlanticOcean);
                        SeaRegionState balticSea_SRState = (SeaRegionState)currentEuropeEngulfedGameState.GetRegionState(MapInfo.RegionID.BalticSea);

                        // A sea route from the Mediterranean starts only when this country's land
                        // net has reached the Mediterranean itself and Axis fleets are there.
                        if (regionSupplyInfo[axisCountry][MapInfo.RegionID.MediteraneanSea].regionSupplyStatus == RegionSupplyStatus.SuppliedByLand)
                        {
                            if (mediteraneanSea_SRState.GetNumberOfAxisFleetPoints() > 0)
                            {
                                // The route list holds the seas a supply line crosses, in order.
                                // Each SeaSupplySolution built below is made from it, and later
                                // every sea on the chosen route is charged capacity.
                                List<SeaRegion> vSeaRegions = new List<SeaRegion>();

                                vSeaRegions.Add((SeaRegion)MapInfo.GetRegion(MapInfo.RegionID.MediteraneanSea));

                                // Walks every map edge touching the Mediterranean; an edge may be
                                // stored in either direction, so the end that is not the sea
                                // itself is taken as the neighbour.
                                foreach (Edge<Region, Adjacency> adjacentRegions in MapInfo.GetEdgesFromRegion(MapInfo.RegionID.MediteraneanSea))
                                {
                                    Region nextRegion;

                                    if (!(adjacentRegions.Start.RegionID == MapInfo.RegionID.MediteraneanSea))
                                        nextRegion = adjacentRegions.Start;
                                    else
                                        nextRegion = adjacentRegions.End;

                                    // Sea-to-sea edges are skipped here. The cast to
                                    // SeaLandAdjacency is done only for land neighbours, whose
                                    // edge data is expected to carry the port flag.
                                    if (MapInfo.IsLandRegion(nextRegion.RegionID))
                                    {
                                        SeaLandAdjacency seaAdjacent = (SeaLandAdjacency)adjacentRegions.Data;
                                        LandRegionState landRegionState = (LandRegionState)currentEuropeEngulfedGameState.GetRegionState(nextRegion.RegionID);

                                        // First case: an Axis-controlled port. This is ordinary
                                        // sea supply, and it also covers ports where a beachhead
                                        // marker still lies.
                                        if (seaAdjacent.Port && currentEuropeEngulfedGameState.IsAxisCountry(landRegionState.CountryControl))
                                        {
                                            SeaSupplySolution supplySources = new SeaSupplySolution(vSeaRegions);

                                            // A beachhead in an Axis-held port with no Allied
                                            // blocks left is cleared from the game state while
                                            // supply is computed. The solution is explicitly
                                            // marked as not coming from a beachhead.
                                            if (!landRegionState.AnyAlliedBlocksRemaining(currentEuropeEngulfedGameState) && landRegionState.BeachHead)
                                            {
                                                supplySources.fromBeachHead = false;
                                                currentEuropeEngulfedGameState.RemoveBeachHead(landRegionState.RegionID);
                                            }
                                            // Growth continues inland from the reached land
                                            // region, recording the solution as one way this
                                            // country's regions can be supplied by sea.
                                            AxisGrowSupplyNetBySea(regionSupplyInfo[axisCountry], nextRegion, supplySources);
                                        }

                                        else if (landRegionState.BeachHead && currentEuropeEngulfedGameState.IsAxisCountry(landRegionState.BeachHeadCountry))
                                        {
                                            // Second case: no usable port, but an Axis beachhead.
                                            // The solution is flagged fromBeachHead, so each piece
                                            // supplied through it later costs 2 capacity in every
                                            // sea on the route instead of 1.
                                            SeaSupplySolution supplySource = new SeaSupplySolution(vSeaRegions);

                                            supplySource.fromBeachHead = true;

                                            // Once no Allied blocks remain, the beachhead is
                                            // removed and the supply is charged like ordinary port
                                            // supply.
                                            if (!landRegionState.AnyAlliedBlocksRemaining(currentEuropeEngulfedGameState))
                                            {
                                                supplySource.fromBeachHead = false;
                                                currentEuropeEngulfedGameState.RemoveBeachHead(landRegionState.RegionID);
                                            }
                                            AxisGrowSupplyNetBySea(regionSupplyInfo[axisCountry], nextRegion, supplySource);
                                        }
                                    }
                                }

                                // Extends the Mediterranean route into the Atlantic only when the
                                // land net has not already reached the Atlantic. If it had, the
                                // Atlantic block below handles it as a one-sea route.
                                if (regionSupplyInfo[axisCountry][MapInfo.RegionID.AtlanticOcean].regionSupplyStatus != RegionSupplyStatus.SuppliedByLand)
                                {
                                    if (atlanticSea_SRState.GetNumberOfAxisFleetPoints() > 0)
                                    {
                                        // The Atlantic also needs Axis fleets, and the fleet
                                        // points must be able to transfer from the Mediterranean
                                        // into it before ports there count.
                                        if (AxisPlayerCanTranferFleetPoints(MapInfo.RegionID.MediteraneanSea, MapInfo.RegionID.AtlanticOcean))
                                        {
                                            // The route becomes Mediterranean then Atlantic, so a
                                            // piece supplied this way uses up capacity in both
                                            // seas.
                                            vSeaRegions.Add((SeaRegion)MapInfo.GetRegion(MapInfo.RegionID.AtlanticOcean));

                                            // Same two cases as for the Mediterranean, now for
                                            // ports and beachheads on the Atlantic, with the
                                            // two-sea route attached.
                                            foreach (Edge<Region, Adjacency> adjacentRegions in MapInfo.GetEdgesFromRegion(MapInfo.RegionID.AtlanticOcean))
                                            {
                                                Region nextRegion;

                                                if (!(adjacentRegions.Start.RegionID == MapInfo.RegionID.AtlanticOcean))
                                                    nextRegion = adjacentRegions.Start;
                                                else
                                                    nextRegion = adjacentRegions.End;

                                                if (MapInfo.IsLandRegion(nextRegion.RegionID))
                                                {
                                                    SeaLandAdjacency seaAdjacent = (SeaLandAdjacency)adjacentRegions.Data;
                                                    LandRegionState landRegionState = (LandRegionState)currentEuropeEngulfedGameState.GetRegionState(nextRegion.RegionID);

                                                    if (seaAdjacent.Port && currentEuropeEngulfedGameState.IsAxisCountry(landRegionState.CountryControl))
                                                    {
                                                        SeaSupplySolution supplySources = new SeaSupplySolution(vSeaRegions);

                                                        if (!landRegionState.AnyAlliedBlocksRemaining(currentEuropeEngulfedGameState) && landRegionState.BeachHead)
                                                        {
                                                            supplySources.fromBeachHead = false;
                                                            currentEuropeEngulfedGameState.RemoveBeachHead(landRegionState.RegionID);
                                                        }
                                                        AxisGrowSupplyNetBySea(regionSupplyInfo[axisCountry], nextRegion, supplySources);
                                                    }

                                                    else if (landRegionState.BeachHead && currentEuropeEngulfedGameState.IsAxisCountry(landRegionState.BeachHeadCountry))
                                                    {
                                                        SeaSupplySolution supplySource = new SeaSupplySolution(vSeaRegions);

                                                        supplySource.fromBeachHead = true;

                                                        if (!landRegionState.AnyAlliedBlocksRemaining(currentEuropeEngulfedGameState))
                                                        {
                                                            supplySource.fromBeachHead = false;
                                                            currentEuropeEngulfedGameState.RemoveBeachHead(landRegionState.RegionID);
                                                        }
                                                        AxisGrowSupplyNetBySea(regionSupplyInfo[axisCountry], nextRegion, supplySource);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // The Atlantic is handled like the Mediterranean, starting from the land
                        // net reaching it directly with Axis fleets present.
                        if (regionSupplyInfo[axisCountry][MapInfo.RegionID.AtlanticOcean].regionSupplyStatus == RegionSupplyStatus.SuppliedByLand)
                        {
                            if (atlanticSea_SRState.GetNumberOfAxisFleetPoints() > 0)
                            {
                                List<SeaRegion> vSeaRegions = new List<SeaRegion>();

                                vSeaRegions.Add((SeaRegion)MapInfo.GetRegion(MapInfo.RegionID.AtlanticOcean));

                                foreach (Edge<Region, Adjacency> adjacentRegions in MapInfo.GetEdgesFromRegion(MapInfo.RegionID.AtlanticOcean))
                                {
                                    Region nextRegion;

                                    if (!(adjacentRegions.Start.RegionID == MapInfo.RegionID.AtlanticOcean))
                                        nextRegion = adjacentRegions.Start;
                                    else
                                        nextRegion = adjacentRegions.End;

                                    if (MapInfo.IsLandRegion(nextRegion.RegionID))
                                    {
                                        SeaLandAdjacency seaAdjacent = (SeaLandAdjacency)adjacentRegions.Data;
                                        LandRegionState landRegionState = (LandRegionState)currentEuropeEngulfedGameState.GetRegionState(nextRegion.RegionID);

                                        // Unlike the other sea steps, both cases here also skip
                                        // land regions controlled by Vichy France, so Vichy
                                        // Atlantic ports give no supply even though Vichy counts
                                        // as Axis in the control test.
                                        if (seaAdjacent.Port && currentEuropeEngulfedGameState.IsAxisCountry(landRegionState.CountryControl) && landRegionState.CountryControl != MapInfo.CountryID.VichyFrance)
                                        {
                                            SeaSupplySolution supplySources = new SeaSupplySolution(vSeaRegions);

                                            if (!landRegionState.AnyAlliedBlocksRemaining(currentEuropeEngulfedGameState) && landRegionState.BeachHead)
                                            {
                                                supplySources.fromBeachHead = false;
                                                currentEuropeEngulfedGameState.RemoveBeachHead(landRegionState.RegionID);
                                            }
                                            AxisGrowSupplyNetBySea(regionSupplyInfo[axisCountry], nextRegion, supplySources);
                                        }

                                        else if (landRegionState.BeachHead && currentEuropeEngulfedGameState.IsAxisCountry(landRegionState.BeachHeadCountry) && landRegionState.CountryControl != MapInfo.CountryID.VichyFrance)
                                        {
                                            SeaSupplySolution supplySource = new SeaSupplySolution(vSeaRegions);

                                            supplySource.fromBeachHead = true;

                                            if (!landRegionState.AnyAlliedBlocksRemaining(currentEuropeEngulfedGameState))
                                            {
                                                supplySource.fromBeachHead = false;
                                                currentEuropeEngulfedGameState.RemoveBeachHead(landRegionState.RegionID);
                                            }
                                            AxisGrowSupplyNetBySea(regionSupplyInfo[axisCountry], nextRegion, supplySource);
                                        }
                                    }
                                }

                                // Atlantic-to-Mediterranean extension, taken only when the
                                // Mediterranean was not reached by land. It mirrors the
                                // Mediterranean-to-Atlantic extension above.
                                if (regionSupplyInfo[axisCountry][MapInfo.RegionID.MediteraneanSea].regionSupplyStatus != RegionSupplyStatus.SuppliedByLand)
                                {
                                    if (mediteraneanSea_SRState.GetNumberOfAxisFleetPoints() > 0)
                                    {
                                        if (AxisPlayerCanTranferFleetPoints(MapInfo.RegionID.AtlanticOcean, MapInfo.RegionID.MediteraneanSea))
                                        {
                                            // Route becomes Atlantic then Mediterranean.
                                            vSeaRegions.Add((SeaRegion)MapInfo.GetRegion(MapInfo.RegionID.MediteraneanSea));

                                            foreach (Edge<Region, Adjacency> adjacentRegions in MapInfo.GetEdgesFromRegion(MapInfo.RegionID.MediteraneanSea))
                                            {
                                                Region nextRegion;

                                                if (!(adjacentRegions.Start.RegionID == MapInfo.RegionID.MediteraneanSea))
                                                    nextRegion = adjacentRegions.Start;
                                                else
                                                    nextRegion = adjacentRegions.End;

                                                if (MapInfo.IsLandRegion(nextRegion.RegionID))
                                                {
                                                    SeaLandAdjacency seaAdjacent = (SeaLandAdjacency)adjacentRegions.Data;
                                                    LandRegionState landRegionState = (LandRegionState)currentEuropeEngulfedGameState.GetRegionState(nextRegion.RegionID);

                                                    if (seaAdjacent.Port && currentEuropeEngulfedGameState.IsAxisCountry(landRegionState.CountryControl))
                                                    {
                                                        SeaSupplySolution supplySources = new SeaSupplySolution(vSeaRegions);

                                                        if (!landRegionState.AnyAlliedBlocksRemaining(currentEuropeEngulfedGameState) && landRegionState.BeachHead)
                                                        {
                                                            supplySources.fromBeachHead = false;
                                                            currentEuropeEngulfedGameState.RemoveBeachHead(landRegionState.RegionID);
                                                        }
                                                        AxisGrowSupplyNetBySea(regionSupplyInfo[axisCountry], nextRegion, supplySources);
                                                    }

                                                    else if (landRegionState.BeachHead && currentEuropeEngulfedGameState.IsAxisCountry(landRegionState.BeachHeadCountry))
                                                    {
                                                        SeaSupplySolution supplySource = new SeaSupplySolution(vSeaRegions);

                                                        supplySource.fromBeachHead = true;

                                                        if (!landRegionState.AnyAlliedBlocksRemaining(currentEuropeEngulfedGameState))
                                                        {
                                                            supplySource.fromBeachHead = false;
                                                            currentEuropeEngulfedGameState.RemoveBeachHead(landRegionState.RegionID);
                                                        }
                                                        AxisGrowSupplyNetBySea(regionSupplyInfo[axisCountry], nextRegion, supplySource);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }

                                // The Baltic can also be reached from a land-supplied Atlantic,
                                // checked whether or not the Mediterranean extension just ran.
                                if (regionSupplyInfo[axisCountry][MapInfo.RegionID.BalticSea].regionSupplyStatus != RegionSupplyStatus.SuppliedByLand)
                                {
                                    if (balticSea_SRState.GetNumberOfAxisFleetPoints() > 0)
                                    {
                                        if (AxisPlayerCanTranferFleetPoints(MapInfo.RegionID.AtlanticOcean, MapInfo.RegionID.BalticSea))
                                        {
                                            // The list may already hold Atlantic and Mediterranean
                                            // from the step above. It is rebuilt so a Baltic route
                                            // charges only the Atlantic and the Baltic. Without
                                            // the clear, the Mediterranean would also be charged.
                                            vSeaRegions.Clear();
                                            vSeaRegions.Add((SeaRegion)MapInfo.GetRegion(MapInfo.RegionID.AtlanticOcean));
                                            vSeaRegions.Add((SeaRegion)MapInfo.GetRegion(MapInfo.RegionID.BalticSea));

                                            foreach (Edge<Region, Adjacency> adjacentRegions in MapInfo.GetEdgesFromRegion(MapInfo.RegionID.BalticSea))
                                            {
                                                Region nextRegion;

                                                if (!(adjacentRegions.Start.RegionID == MapInfo.RegionID.BalticSea))
                                                    nextRegion = adjacentRegions.Start;
                                                else
                                                    nextRegion = adjacentRegions.End;

                                                if (MapInfo.IsLandRegion(nextRegion.RegionID))
                                                {
                                                    SeaLandAdjacency seaAdjacent = (SeaLandAdjacency)adjacentRegions.Data;
                                                    LandRegionState landRegionState = (LandRegionState)currentEuropeEngulfedGameState.GetRegionState(nextRegion.RegionID);

                                                    if (seaAdjacent.Port && currentEuropeEngulfedGameState.IsAxisCountry(landRegionState.CountryControl))
                                                    {
                                                        SeaSupplySolution supplySources = new SeaSupplySolution(vSeaRegions);

                                                        if (!landRegionState.AnyAlliedBlocksRemaining(currentEuropeEngulfedGameState) && landRegionState.BeachHead)
                                                        {
                                                            supplySources.fromBeachHead = false;
                                                            currentEuropeEngulfedGameState.RemoveBeachHead(landRegionState.RegionID);
                                                        }
                                                        AxisGrowSupplyNetBySea(regionSupplyInfo[axisCountry], nextRegion, supplySources);
                                                    }

                                                    else if (landRegionState.BeachHead && currentEuropeEngulfedGameState.IsAxisCountry(landRegionState.BeachHeadCountry))
                                                    {
                                                        SeaSupplySolution supplySource = new SeaSupplySolution(vSeaRegions);

                                                        supplySource.fromBeachHead = true;

                                                        if (!landRegionState.AnyAlliedBlocksRemaining(currentEuropeEngulfedGameState))
                                                        {
                                                            supplySource.fromBeachHead = false;
                                                            currentEuropeEngulfedGameState.RemoveBeachHead(landRegionState.RegionID);
                                                        }
                                                        AxisGrowSupplyNetBySea(regionSupplyInfo[axisCountry], nextRegion, supplySource);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // Baltic start: reached by land with Axis fleets present. From here only a
                        // one-hop extension into the Atlantic is tried; the Mediterranean is not
                        // reached from the Baltic.
                        if (regionSupplyInfo[axisCountry][MapInfo.RegionID.BalticSea].regionSupplyStatus == RegionSupplyStatus.SuppliedByLand)
                        {
                            if (balticSea_SRState.GetNumberOfAxisFleetPoints() > 0)
                            {
                                List<SeaRegion> vSeaRegions = new List<SeaRegion>();

                                vSeaRegions.Add((SeaRegion)MapInfo.GetRegion(MapInfo.RegionID.BalticSea));

                                foreach (Edge<Region, Adjacency> adjacentRegions in MapInfo.GetEdgesFromRegion(MapInfo.RegionID.BalticSea))
                                {
                                    Region nextRegion;

                                    if (!(adjacentRegions.Start.RegionID == MapInfo.RegionID.BalticSea))
                                        nextRegion = adjacentRegions.Start;
                                    else
                                        nextRegion = adjacentRegions.End;

                                    if (MapInfo.IsLandRegion(nextRegion.RegionID))
                                    {
                                        SeaLandAdjacency seaAdjacent = (SeaLandAdjacency)adjacentRegions.Data;
                                        LandRegionState landRegionState = (LandRegionState)currentEuropeEngulfedGameState.GetRegionState(nextRegion.RegionID);

                                        if (seaAdjacent.Port && currentEuropeEngulfedGameState.IsAxisCountry(landRegionState.CountryControl))
                                        {
                                            SeaSupplySolution supplySources = new SeaSupplySolution(vSeaRegions);

                                            if (!landRegionState.AnyAlliedBlocksRemaining(currentEuropeEngulfedGameState) && landRegionState.BeachHead)
                                            {
                                                supplySources.fromBeachHead = false;
                                                currentEuropeEngulfedGameState.RemoveBeachHead(landRegionState.RegionID);
                                            }
                                            AxisGrowSupplyNetBySea(regionSupplyInfo[axisCountry], nextRegion, supplySources);
                                        }

                                        else if (landRegionState.BeachHead && currentEuropeEngulfedGameState.IsAxisCountry(landRegionState.BeachHeadCountry))
                                        {
                                            SeaSupplySolution supplySource = new SeaSupplySolution(vSeaRegions);

                                            supplySource.fromBeachHead = true;

                                            if (!landRegionState.AnyAlliedBlocksRemaining(currentEuropeEngulfedGameState))
                                            {
                                                supplySource.fromBeachHead = false;
                                                currentEuropeEngulfedGameState.RemoveBeachHead(landRegionState.RegionID);
                                            }
                                            AxisGrowSupplyNetBySea(regionSupplyInfo[axisCountry], nextRegion, supplySource);
                                        }
                                    }
                                }

                                // Baltic-to-Atlantic extension, only when the Atlantic was not
                                // reached by land. The transfer test comes before the fleet test
                                // here, which does not change the outcome.
                                if (regionSupplyInfo[axisCountry][MapInfo.RegionID.AtlanticOcean].regionSupplyStatus != RegionSupplyStatus.SuppliedByLand)
                                {
                                    if (AxisPlayerCanTranferFleetPoints(MapInfo.RegionID.BalticSea, MapInfo.RegionID.AtlanticOcean))
                                    {
                                        if (atlanticSea_SRState.GetNumberOfAxisFleetPoints() > 0)
                                        {
                                            // Route becomes Baltic then Atlantic.
                                            vSeaRegions.Add((SeaRegion)MapInfo.GetRegion(MapInfo.RegionID.AtlanticOcean));

                                            foreach (Edge<Region, Adjacency> adjacentRegions in MapInfo.GetEdgesFromRegion(MapInfo.RegionID.AtlanticOcean))
                                            {
                                                Region nextRegion;

                                                if (!(adjacentRegions.Start.RegionID == MapInfo.RegionID.AtlanticOcean))
                                                    nextRegion = adjacentRegions.Start;
                                                else
                                                    nextRegion = adjacentRegions.End;

                                                if (MapInfo.IsLandRegion(nextRegion.RegionID))
                                                {
                                                    SeaLandAdjacency seaAdjacent = (SeaLandAdjacency)adjacentRegions.Data;
                                                    LandRegionState landRegionState = (LandRegionState)currentEuropeEngulfedGameState.GetRegionState(nextRegion.RegionID);

                                                    if (seaAdjacent.Port && currentEuropeEngulfedGameState.IsAxisCountry(landRegionState.CountryControl))
                                                    {
                                                        SeaSupplySolution supplySources = new SeaSupplySolution(vSeaRegions);

                                                        if (!landRegionState.AnyAlliedBlocksRemaining(currentEuropeEngulfedGameState) && landRegionState.BeachHead)
                                                        {
                                                            supplySources.fromBeachHead = false;
                                                            currentEuropeEngulfedGameState.RemoveBeachHead(landRegionState.RegionID);
                                                        }
                                                        AxisGrowSupplyNetBySea(regionSupplyInfo[axisCountry], nextRegion, supplySources);
                                                    }
                                                    else if (landRegionState.BeachHead && currentEuropeEngulfedGameState.IsAxisCountry(landRegionState.BeachHeadCountry))
                                                    {
                                                        SeaSupplySolution supplySource = new SeaSupplySolution(vSeaRegions);

                                                        supplySource.fromBeachHead = true;

                                                        if (!landRegionState.AnyAlliedBlocksRemaining(currentEuropeEngulfedGameState))
                                                        {
                                                            supplySource.fromBeachHead = false;
                                                            currentEuropeEngulfedGameState.RemoveBeachHead(landRegionState.RegionID);
                                                        }
                                                        AxisGrowSupplyNetBySea(regionSupplyInfo[axisCountry], nextRegion, supplySource);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }


                    } /* End if country is at war */
                } /* End if country is an Axis country */
            } /* End iterating through all Axis countries */



            // one last check at the end to see if ploesti restrictions are in effect
            if (currentEuropeEngulfedGameState.CurrentGameTurn.CurrentGameDate >= GameTurn.GameDate.MayJun42)
            {
                // From MayJun42 onward the restriction is switched on by default. It is lifted
                // only when Germany's map shows Ploesti as supplied by any means and an Axis
                // country controls it.
                currentEuropeEngulfedGameState.PloestiRestrictionsInEffet = true;

                // Germany has no map when it is not at war, and then the restriction stays on. The
                // ContainsKey on Ploesti always succeeds, because every region was added at the
                // start.
                if( regionSupplyInfo.ContainsKey(MapInfo.CountryID.Germany))
                    if(regionSupplyInfo[MapInfo.CountryID.Germany].ContainsKey(MapInfo.RegionID.Ploesti))
                        if (!(regionSupplyInfo[MapInfo.CountryID.Germany][MapInfo.RegionID.Ploesti].regionSupplyStatus == RegionSupplyStatus.NotSupplied))
                        {
                            if (currentEuropeEngulfedGameState.IsAxisCountry(currentEuropeEngulfedGameState.GetRegionCountryControl(MapInfo.RegionID.Ploesti)))
                                currentEuropeEngulfedGameState.PloestiRestrictionsInEffet = false;
                        }
            }
            else
                currentEuropeEngulfedGameState.PloestiRestrictionsInEffet = false;


            // Working copy of the Axis sea-supply capacity of the three seas. The piece loop below
            // counts it down, and it may go negative.
            Dictionary<MapInfo.RegionID, int> seaSupplyCounts = new Dictionary<MapInfo.RegionID, int>();

            seaSupplyCounts.Add(MapInfo.RegionID.MediteraneanSea, currentEuropeEngulfedGameState.GetAxisSeaSupplyCapacity(MapInfo.RegionID.MediteraneanSea));
            seaSupplyCounts.Add(MapInfo.RegionID.AtlanticOcean, currentEuropeEngulfedGameState.GetAxisSeaSupplyCapacity(MapInfo.RegionID.AtlanticOcean));
            seaSupplyCounts.Add(MapInfo.RegionID.BalticSea, currentEuropeEngulfedGameState.GetAxisSeaSupplyCapacity(MapInfo.RegionID.BalticSea));

            // The enumerator is taken before the reset on the next line, and the reset runs before
            // iteration starts. Every Axis piece therefore begins unsupplied, and only the checks
            // below can restore InSupply.
            System.Collections.IEnumerator iterateStates = currentEuropeEngulfedGameState.GetRegionStates();

            currentEuropeEngulfedGameState.SetAllAxisPlayingPiecesAsUnSupplied();

            while (iterateStates.MoveNext())
            {
                // Only land regions hold pieces here; fleets in sea regions are handled later in
                // the WERP loop.
                if (MapInfo.IsLandRegion(((RegionState)iterateStates.Current).RegionID))
                {
                    int pieceOn_I = 0;

                    // Pieces are read by index until GetPlayingPieceAt returns null, which marks
                    // the end of the region's piece list.
                    while (((LandRegionState)iterateStates.Current).GetPlayingPieceAt(pieceOn_I) != null)
                    {
                        PlayingPiece vPiece = ((LandRegionState)iterateStates.Current).GetPlayingPieceAt(pieceOn_I);

                        // Repeats the first loop's filter (at war or Italy, not Vichy), since the
                        // lookup below relies on the owner having a supply map.
                        if( currentEuropeEngulfedGameState.IsAxisCountry(vPiece.CountryOwner))
                            if( currentEuropeEngulfedGameState.IsNationAtWar(vPiece.CountryOwner) || vPiece.CountryOwner == MapInfo.CountryID.Italy)
                                if (vPiece.CountryOwner != MapInfo.CountryID.VichyFrance)
                                {
                                    // Land-supplied pieces are restored at once. Sea-supplied
                                    // pieces are only charged against capacity here; their state
                                    // is set later, once it is known whether every sea stayed
                                    // within capacity.
                                    if (regionSupplyInfo[vPiece.CountryOwner][((RegionState)iterateStates.Current).RegionID].regionSupplyStatus == RegionSupplyStatus.SuppliedByLand)
                                    {
                                        // A piece that moved while out of supply (OOSMoved) gets
                                        // back into supply only if the region is
                                        // friendly-controlled for the Axis. Otherwise it keeps the
                                        // state the reset gave it.
                                        if (vPiece.OutOfSupplyState != PlayingPiece.OOSState.OOSMoved)
                                            vPiece.OutOfSupplyState = PlayingPiece.OOSState.InSupply;
                                        else if( ((LandRegionState)iterateStates.Current).IsFriendlyControlled(this.currentEuropeEngulfedGameState, playerType.AxisPlayer))
                                            vPiece.OutOfSupplyState = PlayingPiece.OOSState.InSupply;
                                    }

                                    else if (regionSupplyInfo[vPiece.CountryOwner][((RegionState)iterateStates.Current).RegionID].regionSupplyStatus == RegionSupplyStatus.SuppliedBySea)
                                    {
                                        // Picks, for this piece, the recorded route whose tightest
                                        // sea has the most capacity left. The region's solution
                                        // list must not be empty, since the first solution is read
                                        // before the loop.
                                        int bestSolution = 0;
                                        int solnCap = seaSupplyCounts[regionSupplyInfo[vPiece.CountryOwner][((RegionState)iterateStates.Current).RegionID].listOfSeaSupplySolutions[0].seaRegionPath[0].RegionID];

                                        for (int i = 0; i < regionSupplyInfo[vPiece.CountryOwner][((RegionState)iterateStates.Current).RegionID].listOfSeaSupplySolutions.Count; i++ )
                                        {
                                            List<SeaRegion> listOfSeaRegions = regionSupplyInfo[vPiece.CountryOwner][((RegionState)iterateStates.Current).RegionID].listOfSeaSupplySolutions[i].seaRegionPath;

                                            // A route's capacity is the minimum of the remaining
                                            // counts over its seas. For example, with Atlantic 1
                                            // and Mediterranean 3, the route Atlantic then
                                            // Mediterranean has capacity 1.
                                            int currSolnCap = seaSupplyCounts[listOfSeaRegions[0].RegionID];

                                            foreach (SeaRegion seaReg in listOfSeaRegions)
                                            {
                                                if (currSolnCap > seaSupplyCounts[seaReg.RegionID])
                                                {
                                                    currSolnCap = seaSupplyCounts[seaReg.RegionID];
                                                }
                                            }

                                            // The first route always sets the baseline. Later
                                            // routes replace it only when strictly better, so on a
                                            // tie the earlier route is kept. Example: routes [Med]
                                            // with 3 and [Atlantic, Med] with 1 give bestSolution
                                            // 0.
                                            if (i == 0 || currSolnCap > solnCap)
                                            {
                                                solnCap = currSolnCap;
                                                bestSolution = i;
                                            }
                                        }

                                        // Every piece pays separately. Each sea on the chosen
                                        // route loses 2 for a beachhead route or 1 otherwise.
                                        // Continuing the example, a port piece takes the
                                        // Mediterranean from 3 to 2; a beachhead piece takes it to
                                        // 1.
                                        foreach (SeaRegion seaReg in regionSupplyInfo[vPiece.CountryOwner][((RegionState)iterateStates.Current).RegionID].listOfSeaSupplySolutions[bestSolution].seaRegionPath)
                                        {
                                            if( regionSupplyInfo[vPiece.CountryOwner][((RegionState)iterateStates.Current).RegionID].listOfSeaSupplySolutions[bestSolution].fromBeachHead)
                                                seaSupplyCounts[seaReg.RegionID] -= 2;
                                            else
                                                seaSupplyCounts[seaReg.RegionID] -= 1;
                                        }
                                    }
                                }

                        ++pieceOn_I;
                    }
                }
            }


            // Both totals are rebuilt from scratch below, so values from a previous turn do not
            // carry over.
            currentEuropeEngulfedGameState.CurrentItalianWERPs = 0;
            currentEuropeEngulfedGameState.CurrentGermanWERPs = 0;


            // All-or-nothing: if any one sea was overdrawn by the charges above, no sea-supplied
            // piece anywhere is restored, whatever route it used.
            bool completeSupplySolution = seaSupplyCounts[MapInfo.RegionID.MediteraneanSea] >= 0 && seaSupplyCounts[MapInfo.RegionID.AtlanticOcean] >= 0 && seaSupplyCounts[MapInfo.RegionID.BalticSea] >= 0;

            // Runs over every included country and every region in its map, so the same region can
            // be visited once per country. Each visit only adds to that country's own WERP total.
            foreach (MapInfo.CountryID unitCountry in regionSupplyInfo.Keys)
            {
                foreach (MapInfo.RegionID region in regionSupplyInfo[unitCountry].Keys)
                {
                    if( MapInfo.IsLandRegion(region))
                    {
                        LandRegionState landRegionOn_I = (LandRegionState)currentEuropeEngulfedGameState.GetRegionState(region);

                        // Only regions supplied by land or by sea earn resource points, and only
                        // when an Axis country controls them.
                        if (regionSupplyInfo[unitCountry][region].regionSupplyStatus == RegionSupplyStatus.SuppliedByLand || regionSupplyInfo[unitCountry][region].regionSupplyStatus == RegionSupplyStatus.SuppliedBySea)
                        {
                            LandRegion thisLandRegion = (LandRegion)MapInfo.GetRegion(region);

                            if (currentEuropeEngulfedGameState.IsAxisCountry(landRegionOn_I.CountryControl))
                            {
                                // While Italy is at war, Italian home regions pay only into the
                                // Italian total, and only through Italy's own map. The else-if
                                // keeps them out of Germany's total even when Germany also
                                // supplies them.
                                if (thisLandRegion.OriginalCountry == MapInfo.CountryID.Italy && currentEuropeEngulfedGameState.IsNationAtWar(MapInfo.CountryID.Italy))
                                {
                                    if (unitCountry == MapInfo.CountryID.Italy)
                                    {
                                        currentEuropeEngulfedGameState.CurrentItalianWERPs += (int)thisLandRegion.ResourcePoints;
                                    }
                                }

                                else if (currentEuropeEngulfedGameState.IsAxisCountry(landRegionOn_I.CountryControl) && landRegionOn_I.CountryControl != MapInfo.CountryID.VichyFrance)
                                {
                                    if (unitCountry == MapInfo.CountryID.Germany)
                                    {
                                        if (thisLandRegion.ResourcePoints != 0)
                                        {
                                            // German home regions pay their full resource points.
                                            if (thisLandRegion.OriginalCountry == MapInfo.CountryID.Germany)
                                            {
                                                currentEuropeEngulfedGameState.CurrentGermanWERPs += (int)thisLandRegion.ResourcePoints;
                                            }
                                            else if (thisLandRegion.OriginalCountry != MapInfo.CountryID.Italy || currentEuropeEngulfedGameState.IsNationConquered(MapInfo.CountryID.Italy))
                                            {
                                                // Conquered regions pay at most 2, and only when a
                                                // block stands there or the region is Ploesti.
                                                // Italian home regions count here only once Italy is
                                                // conquered. For example, a region worth 5 adds 2,
                                                // and one worth 1 adds 1.
                                                if (landRegionOn_I.GetBlockAt(0) != null || thisLandRegion.RegionID == MapInfo.RegionID.Ploesti)
                                                    currentEuropeEngulfedGameState.CurrentGermanWERPs += (int)Math.Min(2, thisLandRegion.ResourcePoints);
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // Sea-supplied regions: this country's pieces are restored only if every
                        // sea stayed within capacity. The same OOSMoved rule as for land supply
                        // applies.
                        if (regionSupplyInfo[unitCountry][region].regionSupplyStatus == RegionSupplyStatus.SuppliedBySea)
                        {
                            int pieceOn_I = 0;
                            bool regionSeaUnitsUnsupplied = false;

                            while (landRegionOn_I.GetPlayingPieceAt(pieceOn_I) != null)
                            {
                                PlayingPiece vPiece = landRegionOn_I.GetPlayingPieceAt(pieceOn_I);

                                if (vPiece.CountryOwner == unitCountry)
                                {
                                    if (completeSupplySolution)
                                    {
                                        if (vPiece.OutOfSupplyState != PlayingPiece.OOSState.OOSMoved)
                                            vPiece.OutOfSupplyState = PlayingPiece.OOSState.InSupply;
                                        else if (landRegionOn_I.IsFriendlyControlled(this.currentEuropeEngulfedGameState, playerType.AxisPlayer))
                                            vPiece.OutOfSupplyState = PlayingPiece.OOSState.InSupply;
                                    }
                                    else
                                    {
                                        // Pieces that were charged against an overdrawn sea stay
                                        // in the state the reset gave them, and the region is
                                        // reported below.
                                        sweden_Norway_unsupplied_OOS = true;
                                        regionSeaUnitsUnsupplied = true;
                                    }
                                }

                                pieceOn_I++;
                            }

                            // The region is reported with copies of every sea route it had, so the
                            // caller can act on them without changing this call's supply map.
                            if (!completeSupplySolution && regionSeaUnitsUnsupplied)
                            {
                                if (!regionsCountryOOSorUSingSeaToReturn.ContainsKey(region))
                                {
                                    regionsCountryOOSorUSingSeaToReturn.Add(region, new Dictionary<MapInfo.CountryID, List<SeaSupplySolution>>());
                                }
                                if (!regionsCountryOOSorUSingSeaToReturn[region].ContainsKey(unitCountry))
                                {
                                    regionsCountryOOSorUSingSeaToReturn[region].Add(unitCountry, new List<SeaSupplySolution>());
                                }

                                // Replaces any list already stored for this region and country,
                                // including one left from an earlier call. The entry then holds
                                // only this call's routes.
                                regionsCountryOOSorUSingSeaToReturn[region][unitCountry] = new List<SeaSupplySolution>();

                                foreach (SeaSupplySolution clonedSeaSSolution in regionSupplyInfo[unitCountry][region].listOfSeaSupplySolutions)
                                {
                                    // Made with the copy constructor, so each reported solution is
                                    // a separate SeaSupplySolution object from the one in the
                                    // supply map.
                                    SeaSupplySolution newSeaSolution = new SeaSupplySolution(clonedSeaSSolution);

                                    regionsCountryOOSorUSingSeaToReturn[region][unitCountry].Add(newSeaSolution);
                                }
                            }
                        }
                        else if (regionSupplyInfo[unitCountry][region].regionSupplyStatus == RegionSupplyStatus.NotSupplied)
                        {
                            // Regions this country could not supply at all: any of its own pieces
                            // there makes the call return true.
                            int pieceOn_I = 0;
                            bool regionUnitsNotSupplied = false;

                            while (landRegionOn_I.GetPlayingPieceAt(pieceOn_I) != null)
                            {
                                PlayingPiece vPiece = landRegionOn_I.GetPlayingPieceAt(pieceOn_I);

                                if (vPiece.CountryOwner == unitCountry)
                                {
                                    notSupplied = true;
                                    regionUnitsNotSupplied = true;
                                }
                                
                                pieceOn_I++;
                            }

                            // Reported with an empty route list. This separates units with no
                            // supply at all from sea-supplied units whose entry holds routes.
                            if( regionUnitsNotSupplied )
                            {
                                // I need to launch the "retreat out of supply units" event
                                if (!regionsCountryOOSorUSingSeaToReturn.ContainsKey(region))
                                {
                                    regionsCountryOOSorUSingSeaToReturn.Add(region, new Dictionary<MapInfo.CountryID, List<SeaSupplySolution>>());
                                }
                                if (!regionsCountryOOSorUSingSeaToReturn[region].ContainsKey(unitCountry))
                                {
                                    regionsCountryOOSorUSingSeaToReturn[region].Add(unitCountry, new List<SeaSupplySolution>());
                                }

                            }

                        }
                    }
                    else if( MapInfo.IsSeaRegion(region))
                    {
                        SeaRegionState seaRegionOn_I = (SeaRegionState)currentEuropeEngulfedGameState.GetRegionState(region);

                        // Only a sea region reached by the land net restores its fleet points, all
                        // of them regardless of owner. Fleets in other seas keep whatever state
                        // they already had.
                        if (regionSupplyInfo[unitCountry][region].regionSupplyStatus == RegionSupplyStatus.SuppliedByLand)
                        {
                            int fleetpointOn_I = 0;

                            // Fleet points are read by index until null, in the same way as
                            // pieces.
                            while (seaRegionOn_I.GetFleetPointAt(fleetpointOn_I) != null)
                            {
                                seaRegionOn_I.GetFleetPointAt(fleetpointOn_I).OutOfSupplyState = PlayingPiece.OOSState.InSupply;
                                ++fleetpointOn_I;
                            }
                        }
                    }
                }
            }


            // Now do italian/German starting WERPs

            if (!currentEuropeEngulfedGameState.IsNationAtWar(MapInfo.CountryID.Italy))
            {
                // Italy at peace gets a flat 5, overriding anything summed above.
                currentEuropeEngulfedGameState.CurrentItalianWERPs = 5;
            }

            // With Sweden neutral, Germany gets 2 more. This needs Norway to be neutral, or Oslo
            // to be German-held with no Allied blocks. It also needs Baltic capacity above zero,
            // read fresh from the game state rather than from the counts used up above.
            if(!currentEuropeEngulfedGameState.IsNationAtWar(MapInfo.CountryID.Sweden))
            {
                LandRegionState osloRegionState = (LandRegionState)currentEuropeEngulfedGameState.GetRegionState(MapInfo.RegionID.Oslo);

                if(!currentEuropeEngulfedGameState.IsNationAtWar(MapInfo.CountryID.Norway) || (osloRegionState.CountryControl == MapInfo.CountryID.Germany && GetRegionsAlliedBlockList(MapInfo.RegionID.Oslo).Count == 0))
                    if( currentEuropeEngulfedGameState.GetAxisSeaSupplyCapacity(MapInfo.RegionID.BalticSea) > 0)
                        currentEuropeEngulfedGameState.CurrentGermanWERPs += 2;
            }

            // True means the caller has out-of-supply units to deal with. Both flags give the same
            // result; the entries in the second dictionary show which kind each region is.
            if (sweden_Norway_unsupplied_OOS)
                return true;
            if (notSupplied)
                return true;

            return false;
        }
    }
}
