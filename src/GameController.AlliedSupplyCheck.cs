/*
 * Computes Allied supply for the current game state and, from it, the French, British, Soviet and
 * American WERP totals. For each Allied country at war, and for the USSR in every case, it builds
 * a per-region table that starts all NotSupplied. GrowSupplyNetByLand grows that table over land
 * from the country's valid sources, and AlliedGrowSupplyNetBySea then extends it to ports and
 * beachheads along fixed sea paths. A second pass walks every land region's pieces. It marks
 * land-supplied pieces in supply and charges each sea-supplied piece against a local copy of the
 * Allied sea capacities, picking one route per piece. A final pass uses the remaining capacities
 * to confirm or withhold sea supply, sums resource points into the WERP totals, marks fleets
 * beside supplied ports in supply, and records regions with unsupplied or sea-dependent units in
 * the caller's dictionary. Along the way it removes beachheads it reaches where no Axis blocks
 * remain, so it changes game state beyond the supply flags.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace EuropeEngulfed.NET
{
    internal partial class GameController
    {
        /// <summary>
        /// Returns true when an Allied unit sits in a region its country cannot supply at all, or
        /// when sea-supplied units are left unconfirmed because some sea's capacity went below
        /// zero. countryValidSupplySources is cleared and refilled with each processed country's
        /// sources. regionsCountryOOSorUSingSeaToReturn is never cleared here; it is only added to
        /// or overwritten per key pair, so entries the caller already holds survive unless this
        /// call touches the same region and country.
        /// </summary>
        private bool DoAlliedInitialSupplyCheckAndSetInitialWERPS(Dictionary<MapInfo.CountryID, List<Region>> countryValidSupplySources, Dictionary<MapInfo.RegionID, Dictionary<MapInfo.CountryID, List<SeaSupplySolution>>> regionsCountryOOSorUSingSeaToReturn)
        {
            // Set in the final pass when a piece of a processed country sits in a region that
            // country's table leaves NotSupplied; it is combined with anyRegionOOS for the return
            // value.
            bool anyCountryOOS = false;    //A country or countries is out of supply for this selection
            // Set in the final pass for each sea-supplied piece that cannot be confirmed because
            // at least one sea's remaining capacity ended below zero.
            bool anyRegionOOS = false;     //A region or regions are out of supply for this selection

            // Keyed first by country, then by every RegionID. It is local to this call, and only
            // countries passing the at-war-or-USSR test below get an entry.
            Dictionary<MapInfo.CountryID, Dictionary<MapInfo.RegionID, RegionSupplyInfo>> countrySupplyInfoDatabase = new Dictionary<MapInfo.CountryID, Dictionary<MapInfo.RegionID, RegionSupplyInfo>>();

            //clear this
            countryValidSupplySources.Clear();

            //foreach ally
            foreach (MapInfo.CountryID country in Enum.GetValues(typeof(MapInfo.CountryID)))
            {
                //ally only
                if (currentEuropeEngulfedGameState.IsAlliedCountry(country))
                {
                    //ally major power active at war OR USSR
                    if (currentEuropeEngulfedGameState.IsNationAtWar(country) || country == MapInfo.CountryID.USSR)
                    {
                        //new entry in supply info database begin all as unsupplied
                        countrySupplyInfoDatabase.Add(country, new Dictionary<MapInfo.RegionID, RegionSupplyInfo>());
                        // Every RegionID, sea regions included, gets an entry. That way the sea
                        // checks below can read the Atlantic, Mediterranean, Baltic and Black Sea
                        // statuses for this country without a missing key.
                        foreach (MapInfo.RegionID key in Enum.GetValues(typeof(MapInfo.RegionID)))
                        {
                            // The table is local and is only handed to GrowSupplyNetByLand and
                            // AlliedGrowSupplyNetBySea, so only code reached through those calls
                            // can raise an entry above NotSupplied.
                            countrySupplyInfoDatabase[country].Add(key, new RegionSupplyInfo(RegionSupplyStatus.NotSupplied));
                        }
                        //~new entry in supply info database begin all as unsupplied

                        //valid supply sources
                        List<Region> validSupplySources = GetValidSupplySources(country);

                        // Added even when the list is empty. In that case no land growth runs, no
                        // sea entry becomes SuppliedByLand, every sea step below is skipped, and
                        // the country's table stays entirely NotSupplied.
                        countryValidSupplySources.Add(country, validSupplySources);

                        //first, all land mass adjacent to valid source get marked land supplied for this country
                        foreach (Region sourceRegion in validSupplySources)
                        {
                            // Land growth runs for all sources before any sea step. Each sea step
                            // below is gated on that sea's own entry already reading
                            // SuppliedByLand in this table, so running them earlier would see
                            // nothing supplied.
                            GrowSupplyNetByLand(playerType.AlliedPlayer, countrySupplyInfoDatabase[country], sourceRegion);
                        }
                        //~first, all land mass adjacent to valid source get marked land supplied for this country

                        SeaRegionState mediteraneanSeaState = (SeaRegionState)currentEuropeEngulfedGameState.GetRegionState(MapInfo.RegionID.MediteraneanSea);
                        // Only the Allied fleet point counts of these states are used, to gate the
                        // sea steps. No Red Sea state is fetched, so the Red Sea path below has no
                        // fleet requirement of its own.
                        SeaRegionState atlanticOceanState = (SeaRegionState)currentEuropeEngulfedGameState.GetRegionState(MapInfo.RegionID.AtlanticOcean);
                        SeaRegionState balticSeaState = (SeaRegionState)currentEuropeEngulfedGameState.GetRegionState(MapInfo.RegionID.BalticSea);
                        SeaRegionState blackSeaState = (SeaRegionState)currentEuropeEngulfedGameState.GetRegionState(MapInfo.RegionID.BlackSea);

                        //second, all countries land mass connected 
                        //to any land mass previously flagged land supplied 
                        //because of a land connection to a valid source OR because of previous calculations
                        //over connected sea OR connected port OR connected beachhead will then get flagged land supplied
                        //for that country

                        if (countrySupplyInfoDatabase[country][MapInfo.RegionID.AtlanticOcean].regionSupplyStatus == RegionSupplyStatus.SuppliedByLand)
                        {
                            // Atlantic supply is tried only for Great Britain, France, Free France
                            // and the USA, and only while at least one Allied fleet point is in
                            // the Atlantic. Because the USSR never passes this test, every
                            // AlliedGrowSupplyNetBySea call inside this block gets true as its
                            // first argument.
                            if (atlanticOceanState.GetNumberOfAlliedFleetPoints() > 0 && (country == MapInfo.CountryID.GreatBritain || country == MapInfo.CountryID.France || country == MapInfo.CountryID.FreeFrance || country == MapInfo.CountryID.USA))
                            {
                                // seaBattlePath is reused. It holds [Atlantic] here and gains the
                                // Mediterranean below. It is then cleared and rebuilt for the Red
                                // Sea and Alexandria paths, so each solution is constructed from
                                // whatever the list holds at that moment.
                                List<SeaRegion> seaBattlePath = new List<SeaRegion>();
                                // The path holds map regions obtained through MapInfo.GetRegion
                                // and cast to SeaRegion, not their game states; the second pass
                                // reads only their RegionIDs.
                                seaBattlePath.Add((SeaRegion)MapInfo.GetRegion(MapInfo.RegionID.AtlanticOcean));

                                // An edge may list the Atlantic as either Start or End, so the
                                // connected region is whichever endpoint is not the Atlantic.
                                foreach (Edge<Region, Adjacency> edge in MapInfo.GetEdgesFromRegion(MapInfo.RegionID.AtlanticOcean))
                                {
                                    Edge<Region, Adjacency> e = edge;
                                    Region connectedRegion;
                                    if (e.Start.RegionID != MapInfo.RegionID.AtlanticOcean)
                                        connectedRegion = e.Start;
                                    else
                                        connectedRegion = e.End;

                                    // Only land neighbours matter, and sea-to-sea edges are
                                    // skipped. For a land neighbour, the edge data is cast to
                                    // SeaLandAdjacency to learn whether that coast has a port.
                                    if (MapInfo.IsLandRegion(connectedRegion.RegionID))
                                    {
                                        SeaLandAdjacency seaLand = (SeaLandAdjacency)e.Data;
                                        LandRegionState landMassState = (LandRegionState)currentEuropeEngulfedGameState.GetRegionState(connectedRegion.RegionID);
                                        // First case: a port in an Allied-controlled region.
                                        // fromBeachHead keeps whatever the constructor set unless
                                        // the region also carries a beachhead with no Axis blocks
                                        // left. In that case the beachhead is removed and the
                                        // route is marked as not from a beachhead.
                                        if (seaLand.Port && currentEuropeEngulfedGameState.IsAlliedCountry(landMassState.CountryControl))
                                        {
                                            // Each port gets its own solution object, so each can
                                            // carry its own fromBeachHead setting even though all
                                            // of them are built from the same path list.
                                            SeaSupplySolution initialAtlanticSeaSolution = new SeaSupplySolution(seaBattlePath);
                                            //unconnected resets beacheads

                                            if (!landMassState.AnyAxisBlocksRemaining(currentEuropeEngulfedGameState)
                                            && landMassState.BeachHead)
                                            {
                                                // Clearing fromBeachHead halves the later capacity
                                                // charge for pieces on this route: 1 instead of 2
                                                // per sea, or 4 instead of 8 on the Atlantic when it
                                                // is charged as a Red Sea route.
                                                initialAtlanticSeaSolution.fromBeachHead = false;
                                                // RemoveBeachHead changes the shared game state in
                                                // the middle of the check, so the beachhead is
                                                // already gone for every later country and later
                                                // pass in this call.
                                                currentEuropeEngulfedGameState.RemoveBeachHead(landMassState.RegionID);
                                            }
                                            // Extends this country's table from the port by sea,
                                            // carrying the solution that describes the path used.
                                            // The second pass later reads the solutions stored per
                                            // region in listOfSeaSupplySolutions.
                                            AlliedGrowSupplyNetBySea(
                                                !(country == MapInfo.CountryID.USSR), //no bargeups in initial setup
                                                countrySupplyInfoDatabase[country],
                                                connectedRegion,
                                                initialAtlanticSeaSolution);
                                        }
                                        else if (landMassState.BeachHead
                                            && currentEuropeEngulfedGameState.IsAlliedCountry(landMassState.BeachHeadCountry))
                                        {
                                            // Second case: no Allied port, but an Allied
                                            // beachhead. The route starts out as from a beachhead,
                                            // which doubles its later charge. It drops to a normal
                                            // route only when no Axis blocks remain, and the
                                            // beachhead is removed at the same time. A region with
                                            // neither a usable port nor an Allied beachhead is not
                                            // reached from this sea.
                                            SeaSupplySolution initialAtlanticSeaSolution = new SeaSupplySolution(seaBattlePath);
                                            initialAtlanticSeaSolution.fromBeachHead = true;
                                            if (!landMassState.AnyAxisBlocksRemaining(currentEuropeEngulfedGameState))
                                            {
                                                initialAtlanticSeaSolution.fromBeachHead = false;
                                                currentEuropeEngulfedGameState.RemoveBeachHead(landMassState.RegionID);
                                            }
                                            AlliedGrowSupplyNetBySea(
                                                !(country == MapInfo.CountryID.USSR), //no bargeups in initial setup
                                                countrySupplyInfoDatabase[country],
                                                connectedRegion,
                                                initialAtlanticSeaSolution);
                                        }
                                    }
                                }
                                // The Atlantic-to-Mediterranean leg is tried only when this
                                // country does not already have the Mediterranean as
                                // SuppliedByLand; if it does, this whole extension is skipped.
                                if (!(countrySupplyInfoDatabase[country][MapInfo.RegionID.MediteraneanSea].regionSupplyStatus == RegionSupplyStatus.SuppliedByLand))
                                {
                                    // Reaching the Mediterranean from the Atlantic needs at least
                                    // one Allied fleet point in the Mediterranean as well as the
                                    // Atlantic fleets already checked.
                                    if (mediteraneanSeaState.GetNumberOfAlliedFleetPoints() > 0)
                                    {
                                        // Gibraltar's controller, not any fleet there, gates this
                                        // leg. The cast treats Gibraltar's state as a
                                        // LandRegionState.
                                        LandRegionState gibState = (LandRegionState)currentEuropeEngulfedGameState.GetRegionState(MapInfo.RegionID.Gibraltar);
                                        if (currentEuropeEngulfedGameState.IsAlliedCountry(gibState.CountryControl))
                                        {
                                            // The path becomes [Atlantic, Mediterranean], so a
                                            // piece later charged on a solution from this loop
                                            // pays on both seas.
                                            seaBattlePath.Add((SeaRegion)MapInfo.GetRegion(MapInfo.RegionID.MediteraneanSea));
                                            foreach (Edge<Region, Adjacency> edge in MapInfo.GetEdgesFromRegion(MapInfo.RegionID.MediteraneanSea))
                                            {
                                                Edge<Region, Adjacency> e = edge;
                                                Region connectedRegion;
                                                // Same endpoint choice as for the Atlantic, now
                                                // relative to the Mediterranean.
                                                if (e.Start.RegionID != MapInfo.RegionID.MediteraneanSea)
                                                    connectedRegion = e.Start;
                                                else
                                                    connectedRegion = e.End;

                                                if (MapInfo.IsLandRegion(connectedRegion.RegionID))
                                                {
                                                    SeaLandAdjacency seaLand = (SeaLandAdjacency)e.Data;
                                                    LandRegionState landMassState = (LandRegionState)currentEuropeEngulfedGameState.GetRegionState(connectedRegion.RegionID);
                                                    if (seaLand.Port && currentEuropeEngulfedGameState.IsAlliedCountry(landMassState.CountryControl))
                                                    {
                                                        // Built on the two-sea path. Unless a Red Sea route
                                                        // is preferred for a piece, a piece supplied through
                                                        // this port is later charged 1 on the Atlantic and 1
                                                        // on the Mediterranean, or 2 on each from a
                                                        // beachhead.
                                                        SeaSupplySolution initialMediteraneanSeaSolution = new SeaSupplySolution(seaBattlePath);
                                                        //unconnected resets beacheads

                                                        if (!landMassState.AnyAxisBlocksRemaining(currentEuropeEngulfedGameState)
                                                            && landMassState.BeachHead)
                                                        {
                                                            // Same beachhead reset as on the Atlantic: an Allied
                                                            // port region whose beachhead has no Axis blocks
                                                            // left loses the beachhead, and the route is charged
                                                            // at the normal rate.
                                                            initialMediteraneanSeaSolution.fromBeachHead = false;
                                                            currentEuropeEngulfedGameState.RemoveBeachHead(landMassState.RegionID);
                                                        }
                                                        AlliedGrowSupplyNetBySea(
                                                            !(country == MapInfo.CountryID.USSR), //no bargeups in initial setup
                                                            countrySupplyInfoDatabase[country],
                                                            connectedRegion,
                                                            initialMediteraneanSeaSolution);
                                                    }
                                                    else if (landMassState.BeachHead
                                                            && currentEuropeEngulfedGameState.IsAlliedCountry(landMassState.BeachHeadCountry))
                                                    {
                                                        // A beachhead-only landing on the Mediterranean
                                                        // starts as a beachhead route. It keeps that flag
                                                        // while Axis blocks remain there, which doubles the
                                                        // cost of each piece supplied through it.
                                                        SeaSupplySolution initialMediteraneanSeaSolution = new SeaSupplySolution(seaBattlePath);
                                                        initialMediteraneanSeaSolution.fromBeachHead = true;
                                                        if (!landMassState.AnyAxisBlocksRemaining(currentEuropeEngulfedGameState))
                                                        {
                                                            initialMediteraneanSeaSolution.fromBeachHead = false;
                                                            currentEuropeEngulfedGameState.RemoveBeachHead(landMassState.RegionID);
                                                        }
                                                        AlliedGrowSupplyNetBySea(
                                                            !(country == MapInfo.CountryID.USSR), //no bargeups in initial setup
                                                            countrySupplyInfoDatabase[country],
                                                            connectedRegion,
                                                            initialMediteraneanSeaSolution);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }

                                // Red Sea path [Atlantic, Red Sea]. It needs no fleet points or
                                // control check of its own, only the outer Atlantic conditions
                                // already met in this block.
                                seaBattlePath.Clear();
                                seaBattlePath.Add((SeaRegion)MapInfo.GetRegion(MapInfo.RegionID.AtlanticOcean));
                                seaBattlePath.Add((SeaRegion)MapInfo.GetRegion(MapInfo.RegionID.RedSea));
                                // Routes built here contain the Red Sea, so the second pass can
                                // take them as its Red Sea route. That route is charged a flat 4
                                // on the Atlantic, or 8 from a beachhead, rather than 1 per sea.
                                foreach (Edge<Region, Adjacency> edge in MapInfo.GetEdgesFromRegion(MapInfo.RegionID.RedSea))
                                {
                                    Edge<Region, Adjacency> e = edge;
                                    Region connectedRegion;
                                    if (e.Start.RegionID != MapInfo.RegionID.RedSea)
                                        connectedRegion = e.Start;
                                    else
                                        connectedRegion = e.End;

                                    if (MapInfo.IsLandRegion(connectedRegion.RegionID))
                                    {
                                        SeaLandAdjacency seaLand = (SeaLandAdjacency)e.Data;
                                        LandRegionState landMassState = (LandRegionState)currentEuropeEngulfedGameState.GetRegionState(connectedRegion.RegionID);
                                        // Red Sea coasts accept the same two cases as the other
                                        // seas: an Allied-controlled port, or failing that an
                                        // Allied beachhead.
                                        if (seaLand.Port && currentEuropeEngulfedGameState.IsAlliedCountry(landMassState.CountryControl))
                                        {
                                            SeaSupplySolution initialAtlanticSeaSolution = new SeaSupplySolution(seaBattlePath);
                                            //unconnected resets beacheads

                                            if (!landMassState.AnyAxisBlocksRemaining(currentEuropeEngulfedGameState)
                                            && landMassState.BeachHead)
                                            {
                                                initialAtlanticSeaSolution.fromBeachHead = false;
                                                currentEuropeEngulfedGameState.RemoveBeachHead(landMassState.RegionID);
                                            }
                                            AlliedGrowSupplyNetBySea(
                                                !(country == MapInfo.CountryID.USSR), //no bargeups in initial setup
                                                countrySupplyInfoDatabase[country],
                                                connectedRegion,
                                                initialAtlanticSeaSolution);
                                        }
                                        else if (landMassState.BeachHead
                                            && currentEuropeEngulfedGameState.IsAlliedCountry(landMassState.BeachHeadCountry))
                                        {
                                            // If this beachhead route is later picked as the Red
                                            // Sea route for a piece while the beachhead remains,
                                            // it costs the Atlantic 8 for that piece instead of 4.
                                            SeaSupplySolution initialAtlanticSeaSolution = new SeaSupplySolution(seaBattlePath);
                                            initialAtlanticSeaSolution.fromBeachHead = true;
                                            if (!landMassState.AnyAxisBlocksRemaining(currentEuropeEngulfedGameState))
                                            {
                                                initialAtlanticSeaSolution.fromBeachHead = false;
                                                currentEuropeEngulfedGameState.RemoveBeachHead(landMassState.RegionID);
                                            }
                                            AlliedGrowSupplyNetBySea(
                                                !(country == MapInfo.CountryID.USSR), //no bargeups in initial setup
                                                countrySupplyInfoDatabase[country],
                                                connectedRegion,
                                                initialAtlanticSeaSolution);
                                        }
                                    }
                                }

                                // Alexandria path [Atlantic, Red Sea, Mediterranean]. It needs
                                // only Alexandria in Allied hands, so it is tried even when
                                // Gibraltar is lost or the Mediterranean has no Allied fleets.
                                // GetRegionControl and IsAlliedCountry are called on this
                                // controller here, not on currentEuropeEngulfedGameState.
                                seaBattlePath.Clear();
                                if (IsAlliedCountry(GetRegionControl(MapInfo.RegionID.Alexandria)))
                                {
                                    // This is the only three-sea path built in this method. The
                                    // second pass detects it by seaRegionPath.Count == 3 when it
                                    // adds a Mediterranean charge to a Red Sea route.
                                    seaBattlePath.Add((SeaRegion)MapInfo.GetRegion(MapInfo.RegionID.AtlanticOcean));
                                    seaBattlePath.Add((SeaRegion)MapInfo.GetRegion(MapInfo.RegionID.RedSea));
                                    seaBattlePath.Add((SeaRegion)MapInfo.GetRegion(MapInfo.RegionID.MediteraneanSea));

                                    // Mediterranean ports are enumerated again. A port reachable
                                    // on both [Atlantic, Mediterranean] and this path is offered
                                    // to AlliedGrowSupplyNetBySea twice, once with each path.
                                    foreach (Edge<Region, Adjacency> edge in MapInfo.GetEdgesFromRegion(MapInfo.RegionID.MediteraneanSea))
                                    {
                                        Edge<Region, Adjacency> e = edge;
                                        Region connectedRegion;
                                        if (e.Start.RegionID != MapInfo.RegionID.MediteraneanSea)
                                            connectedRegion = e.Start;
                                        else
                                            connectedRegion = e.End;

                                        if (MapInfo.IsLandRegion(connectedRegion.RegionID))
                                        {
                                            SeaLandAdjacency seaLand = (SeaLandAdjacency)e.Data;
                                            LandRegionState landMassState = (LandRegionState)currentEuropeEngulfedGameState.GetRegionState(connectedRegion.RegionID);
                                            if (seaLand.Port && currentEuropeEngulfedGameState.IsAlliedCountry(landMassState.CountryControl))
                                            {
                                                // When charged as a Red Sea route, a solution from
                                                // this loop costs 4 on the Atlantic plus 1 on the
                                                // Mediterranean per piece; the Red Sea itself is
                                                // never charged.
                                                SeaSupplySolution initialMediteraneanSeaSolution = new SeaSupplySolution(seaBattlePath);
                                                //unconnected resets beacheads

                                                if (!landMassState.AnyAxisBlocksRemaining(currentEuropeEngulfedGameState)
                                                    && landMassState.BeachHead)
                                                {
                                                    initialMediteraneanSeaSolution.fromBeachHead = false;
                                                    currentEuropeEngulfedGameState.RemoveBeachHead(landMassState.RegionID);
                                                }
                                                AlliedGrowSupplyNetBySea(
                                                    !(country == MapInfo.CountryID.USSR), //no bargeups in initial setup
                                                    countrySupplyInfoDatabase[country],
                                                    connectedRegion,
                                                    initialMediteraneanSeaSolution);
                                            }
                                            else if (landMassState.BeachHead
                                                    && currentEuropeEngulfedGameState.IsAlliedCountry(landMassState.BeachHeadCountry))
                                            {
                                                // A beachhead on this route that still has Axis
                                                // blocks costs 8 on the Atlantic and 2 on the
                                                // Mediterranean per piece when it is picked as the
                                                // Red Sea route.
                                                SeaSupplySolution initialMediteraneanSeaSolution = new SeaSupplySolution(seaBattlePath);
                                                initialMediteraneanSeaSolution.fromBeachHead = true;
                                                if (!landMassState.AnyAxisBlocksRemaining(currentEuropeEngulfedGameState))
                                                {
                                                    initialMediteraneanSeaSolution.fromBeachHead = false;
                                                    currentEuropeEngulfedGameState.RemoveBeachHead(landMassState.RegionID);
                                                }
                                                AlliedGrowSupplyNetBySea(
                                                    !(country == MapInfo.CountryID.USSR), //no bargeups in initial setup
                                                    countrySupplyInfoDatabase[country],
                                                    connectedRegion,
                                                    initialMediteraneanSeaSolution);
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        //med connection to sea for fr
                        if (countrySupplyInfoDatabase[country][MapInfo.RegionID.MediteraneanSea].regionSupplyStatus == RegionSupplyStatus.SuppliedByLand)
                        {
                            // A separate single-sea path [Mediterranean] exists for France alone.
                            // It applies when France's own table already has the Mediterranean as
                            // SuppliedByLand and Allied fleets are present there. Great Britain,
                            // Free France and the USA get no such path in this method.
                            if (mediteraneanSeaState.GetNumberOfAlliedFleetPoints() > 0 && country == MapInfo.CountryID.France)
                            {
                                // A fresh list, independent of the Atlantic paths built above.
                                List<SeaRegion> seaBattlePath = new List<SeaRegion>();
                                seaBattlePath.Add((SeaRegion)MapInfo.GetRegion(MapInfo.RegionID.MediteraneanSea));
                                foreach (Edge<Region, Adjacency> edge in MapInfo.GetEdgesFromRegion(MapInfo.RegionID.MediteraneanSea))
                                {
                                    Edge<Region, Adjacency> e = edge;
                                    Region connectedRegion;
                                    if (e.Start.RegionID != MapInfo.RegionID.MediteraneanSea)
                                        connectedRegion = e.Start;
                                    else
                                        connectedRegion = e.End;

                                    if (MapInfo.IsLandRegion(connectedRegion.RegionID))
                                    {
                                        SeaLandAdjacency seaLand = (SeaLandAdjacency)e.Data;
                                        LandRegionState landMassState = (LandRegionState)currentEuropeEngulfedGameState.GetRegionState(connectedRegion.RegionID);
                                        if (seaLand.Port && currentEuropeEngulfedGameState.IsAlliedCountry(landMassState.CountryControl))
                                        {
                                            // Solutions from this block carry only the
                                            // Mediterranean, so a piece using one is charged on
                                            // the Mediterranean alone, 1 per piece or 2 from a
                                            // beachhead.
                                            SeaSupplySolution initialMediteraneanSeaSolution = new SeaSupplySolution(seaBattlePath);
                                            //unconnected resets beacheads

                                            if (!landMassState.AnyAxisBlocksRemaining(currentEuropeEngulfedGameState)
                                                && landMassState.BeachHead)
                                            {
                                                initialMediteraneanSeaSolution.fromBeachHead = false;
                                                currentEuropeEngulfedGameState.RemoveBeachHead(landMassState.RegionID);
                                            }
                                            AlliedGrowSupplyNetBySea(
                                                !(country == MapInfo.CountryID.USSR), //no bargeups in initial setup
                                                countrySupplyInfoDatabase[country],
                                                connectedRegion,
                                                initialMediteraneanSeaSolution);
                                        }
                                        else if (landMassState.BeachHead
                                            && currentEuropeEngulfedGameState.IsAlliedCountry(landMassState.BeachHeadCountry))
                                        {
                                            SeaSupplySolution initialMediteraneanSeaSolution = new SeaSupplySolution(seaBattlePath);
                                            initialMediteraneanSeaSolution.fromBeachHead = true;
                                            if (!landMassState.AnyAxisBlocksRemaining(currentEuropeEngulfedGameState))
                                            {
                                                initialMediteraneanSeaSolution.fromBeachHead = false;
                                                currentEuropeEngulfedGameState.RemoveBeachHead(landMassState.RegionID);
                                            }
                                            AlliedGrowSupplyNetBySea(
                                                !(country == MapInfo.CountryID.USSR), //no bargeups in initial setup
                                                countrySupplyInfoDatabase[country],
                                                connectedRegion,
                                                initialMediteraneanSeaSolution);
                                        }
                                    }
                                }
                            }
                        }
                        //~med connection to sea for fr

                        //BaltSea
                        if (countrySupplyInfoDatabase[country][MapInfo.RegionID.BalticSea].regionSupplyStatus == RegionSupplyStatus.SuppliedByLand)
                        {
                            // The Baltic and Black Sea paths are processed only for the USSR, so
                            // every AlliedGrowSupplyNetBySea call in these two blocks gets false
                            // as its first argument.
                            if (balticSeaState.GetNumberOfAlliedFleetPoints() > 0 && country == MapInfo.CountryID.USSR)
                            {
                                List<SeaRegion> seaBattlePath = new List<SeaRegion>();
                                // Single-sea path [Baltic]. A piece using it is later charged 1 on
                                // the Baltic, or 2 from a beachhead, and because this path
                                // contains neither the Atlantic, the Red Sea nor the
                                // Mediterranean, it can only be chosen as easiestRoute or as the
                                // lone solution.
                                seaBattlePath.Add((SeaRegion)MapInfo.GetRegion(MapInfo.RegionID.BalticSea));
                                foreach (Edge<Region, Adjacency> edge in MapInfo.GetEdgesFromRegion(MapInfo.RegionID.BalticSea))
                                {
                                    Edge<Region, Adjacency> e = edge;
                                    Region connectedRegion;
                                    if (e.Start.RegionID != MapInfo.RegionID.BalticSea)
                                        connectedRegion = e.Start;
                                    else
                                        connectedRegion = e.End;

                                    if (MapInfo.IsLandRegion(connectedRegion.RegionID))
                                    {
                                        SeaLandAdjacency seaLand = (SeaLandAdjacency)e.Data;
                                        LandRegionState landMassState = (LandRegionState)currentEuropeEngulfedGameState.GetRegionState(connectedRegion.RegionID);
                                        // The port test uses IsAlliedCountry on the region's
                                        // controller, so a Baltic port held by any Allied country
                                        // qualifies for the USSR, not only a Soviet-held one.
                                        if (seaLand.Port && currentEuropeEngulfedGameState.IsAlliedCountry(landMassState.CountryControl))
                                        {
                                            SeaSupplySolution initialBalticSeaSolution = new SeaSupplySolution(seaBattlePath);
                                            //unconnected resets beacheads

                                            if (!landMassState.AnyAxisBlocksRemaining(currentEuropeEngulfedGameState)
                                                && landMassState.BeachHead)
                                            {
                                                initialBalticSeaSolution.fromBeachHead = false;
                                                currentEuropeEngulfedGameState.RemoveBeachHead(landMassState.RegionID);
                                            }
                                            AlliedGrowSupplyNetBySea(
                                                !(country == MapInfo.CountryID.USSR), //no bargeups in initial setup
                                                countrySupplyInfoDatabase[country],
                                                connectedRegion,
                                                initialBalticSeaSolution);
                                        }
                                        else if (landMassState.BeachHead
                                            && currentEuropeEngulfedGameState.IsAlliedCountry(landMassState.BeachHeadCountry))
                                        {
                                            SeaSupplySolution initialBalticSeaSolution = new SeaSupplySolution(seaBattlePath);
                                            initialBalticSeaSolution.fromBeachHead = true;
                                            if (!landMassState.AnyAxisBlocksRemaining(currentEuropeEngulfedGameState))
                                            {
                                                initialBalticSeaSolution.fromBeachHead = false;
                                                currentEuropeEngulfedGameState.RemoveBeachHead(landMassState.RegionID);
                                            }
                                            AlliedGrowSupplyNetBySea(
                                                !(country == MapInfo.CountryID.USSR), //no bargeups in initial setup
                                                countrySupplyInfoDatabase[country],
                                                connectedRegion,
                                                initialBalticSeaSolution);
                                        }
                                    }
                                }
                            }
                        }
                        //~BaltSea

                        //BlackSea
                        if (countrySupplyInfoDatabase[country][MapInfo.RegionID.BlackSea].regionSupplyStatus == RegionSupplyStatus.SuppliedByLand)
                        {
                            // Mirrors the Baltic block for the Black Sea: USSR only, with Allied
                            // fleet points required in the Black Sea itself.
                            if (blackSeaState.GetNumberOfAlliedFleetPoints() > 0 && country == MapInfo.CountryID.USSR)
                            {
                                List<SeaRegion> seaBattlePath = new List<SeaRegion>();
                                // Single-sea path [Black Sea]. A piece using it is charged 1 on
                                // the Black Sea, or 2 from a beachhead.
                                seaBattlePath.Add((SeaRegion)MapInfo.GetRegion(MapInfo.RegionID.BlackSea));
                                foreach (Edge<Region, Adjacency> edge in MapInfo.GetEdgesFromRegion(MapInfo.RegionID.BlackSea))
                                {
                                    Edge<Region, Adjacency> e = edge;
                                    Region connectedRegion;
                                    if (e.Start.RegionID != MapInfo.RegionID.BlackSea)
                                        connectedRegion = e.Start;
                                    else
                                        connectedRegion = e.End;

                                    if (MapInfo.IsLandRegion(connectedRegion.RegionID))
                                    {
                                        SeaLandAdjacency seaLand = (SeaLandAdjacency)e.Data;
                                        LandRegionState landMassState = (LandRegionState)currentEuropeEngulfedGameState.GetRegionState(connectedRegion.RegionID);
                                        if (seaLand.Port && currentEuropeEngulfedGameState.IsAlliedCountry(landMassState.CountryControl))
                                        {
                                            SeaSupplySolution initialBlackSeaSolution = new SeaSupplySolution(seaBattlePath);
                                            //unconnected resets beacheads

                                            if (!landMassState.AnyAxisBlocksRemaining(currentEuropeEngulfedGameState)
                                                && landMassState.BeachHead)
                                            {
                                                initialBlackSeaSolution.fromBeachHead = false;
                                                currentEuropeEngulfedGameState.RemoveBeachHead(landMassState.RegionID);
                                            }
                                            AlliedGrowSupplyNetBySea(
                                                !(country == MapInfo.CountryID.USSR), //no bargeups in initial setup
                                                countrySupplyInfoDatabase[country],
                                                connectedRegion,
                                                initialBlackSeaSolution);
                                        }
                                        else if (landMassState.BeachHead
                                            && currentEuropeEngulfedGameState.IsAlliedCountry(landMassState.BeachHeadCountry))
                                        {
                                            SeaSupplySolution initialBlackSeaSolution = new SeaSupplySolution(seaBattlePath);
                                            initialBlackSeaSolution.fromBeachHead = true;
                                            if (!landMassState.AnyAxisBlocksRemaining(currentEuropeEngulfedGameState))
                                            {
                                                initialBlackSeaSolution.fromBeachHead = false;
                                                currentEuropeEngulfedGameState.RemoveBeachHead(landMassState.RegionID);
                                            }
                                            AlliedGrowSupplyNetBySea(
                                                !(country == MapInfo.CountryID.USSR), //no bargeups in initial setup
                                                countrySupplyInfoDatabase[country],
                                                connectedRegion,
                                                initialBlackSeaSolution);
                                        }
                                    }
                                }
                            }
                        }
                        //~BlackSea
                    }
                }
            }

            //get sea supply capacity for allies as second int
            Dictionary<MapInfo.RegionID, int> alliedSeaSupplyCapacityCopy = new Dictionary<MapInfo.RegionID, int>();
            // Working copy of Allied capacity for the four chargeable seas. Pieces spend it in the
            // second pass, and its signs decide the third pass. The Red Sea has no entry, which is
            // why the open check below skips RedSea when it looks up capacity.
            alliedSeaSupplyCapacityCopy.Add(MapInfo.RegionID.MediteraneanSea, currentEuropeEngulfedGameState.GetAlliedSeaSupplyCapacity(MapInfo.RegionID.MediteraneanSea));
            alliedSeaSupplyCapacityCopy.Add(MapInfo.RegionID.AtlanticOcean, currentEuropeEngulfedGameState.GetAlliedSeaSupplyCapacity(MapInfo.RegionID.AtlanticOcean));
            alliedSeaSupplyCapacityCopy.Add(MapInfo.RegionID.BalticSea, currentEuropeEngulfedGameState.GetAlliedSeaSupplyCapacity(MapInfo.RegionID.BalticSea));
            alliedSeaSupplyCapacityCopy.Add(MapInfo.RegionID.BlackSea, currentEuropeEngulfedGameState.GetAlliedSeaSupplyCapacity(MapInfo.RegionID.BlackSea));

            // Untyped enumerator over all region states. Each Current is cast to RegionState, and
            // to LandRegionState once IsLandRegion has confirmed it.
            System.Collections.IEnumerator EnumerateRegionState = currentEuropeEngulfedGameState.GetRegionStates();
            //set all unsupplied
            currentEuropeEngulfedGameState.SetAllAlliedPlayingPiecesAsUnSupplied();

            // Second pass: each land region is scanned once, and each Allied piece in it is either
            // marked in supply by land or charged against the capacity copy. Sea-supplied pieces
            // are not marked in supply here; that waits for the third pass, once all charges are
            // known.
            while (EnumerateRegionState.MoveNext())
            {
                // Only land region states are scanned for pieces here; sea states are skipped in
                // this pass.
                if (MapInfo.IsLandRegion(((RegionState)EnumerateRegionState.Current).RegionID))
                {
                    //for all countries all playing pieces in region
                    int playingPieceIndex = 0;
                    // Pieces are read by index until GetPlayingPieceAt returns null, so the first
                    // null ends the scan of a region.
                    for (; ((LandRegionState)EnumerateRegionState.Current).GetPlayingPieceAt(playingPieceIndex) != null; playingPieceIndex++)
                    {
                        PlayingPiece currentPlayingPiece = ((LandRegionState)EnumerateRegionState.Current).GetPlayingPieceAt(playingPieceIndex);
                        if (currentEuropeEngulfedGameState.IsAlliedCountry(currentPlayingPiece.CountryOwner))
                        {
                            // Each piece is checked against its owner's own table, not against the
                            // region's controller. A Free France piece therefore uses Free
                            // France's table in this pass.
                            if (countrySupplyInfoDatabase[currentPlayingPiece.CountryOwner][((RegionState)EnumerateRegionState.Current).RegionID].regionSupplyStatus == RegionSupplyStatus.SuppliedByLand)
                            {
                                // A piece in OOSMoved state is restored to InSupply only if the
                                // region is friendly-controlled for the Allied player. Any other
                                // land-supplied piece is restored unconditionally. A moved piece
                                // in an unfriendly region is left as it is.
                                if (currentPlayingPiece.OutOfSupplyState != PlayingPiece.OOSState.OOSMoved)
                                    currentPlayingPiece.OutOfSupplyState = PlayingPiece.OOSState.InSupply;
                                else
                                {
                                    LandRegionState temp = ((LandRegionState)EnumerateRegionState.Current);
                                    if (temp.IsFriendlyControlled(currentEuropeEngulfedGameState, playerType.AlliedPlayer))
                                        currentPlayingPiece.OutOfSupplyState = PlayingPiece.OOSState.InSupply;
                                }
                            }
                            else
                                if (countrySupplyInfoDatabase[currentPlayingPiece.CountryOwner][((RegionState)EnumerateRegionState.Current).RegionID].regionSupplyStatus == RegionSupplyStatus.SuppliedBySea)
                                {
                                    // shouldMarkSolutionFromBeachhead selects the flat Red Sea
                                    // charging scheme below; it does not touch the route's own
                                    // fromBeachHead flag. bestSeaRoute defaults to the first
                                    // solution.
                                    bool shouldMarkSolutionFromBeachhead = false;
                                    int bestSeaRoute = 0;

                                    //set current best route
                                    if (countrySupplyInfoDatabase[currentPlayingPiece.CountryOwner][((RegionState)EnumerateRegionState.Current).RegionID].listOfSeaSupplySolutions.Count > 1)
                                    {
                                        // -1 means no route of that kind was found. bestAirRoute
                                        // holds a Red Sea route, closestSeaRoute an
                                        // Atlantic-plus-Mediterranean route without the Red Sea,
                                        // and closestAirRoute an Atlantic-only route.
                                        int bestAirRoute = -1;
                                        int closestSeaRoute = -1;
                                        int closestAirRoute = -1;
                                        // easiestRoute tracks the shortest route whose chargeable
                                        // seas all still have capacity.
                                        int easiestRoute = 0;

                                        for (int i = 0; i < countrySupplyInfoDatabase[currentPlayingPiece.CountryOwner][((RegionState)EnumerateRegionState.Current).RegionID].listOfSeaSupplySolutions.Count; i++)
                                        {
                                            // allOpened becomes false when any sea other than the
                                            // Red Sea on this path has zero or negative capacity
                                            // left in the copy, as charged by the pieces processed
                                            // so far.
                                            bool allOpened = true;
                                            bool hasRedSea = false;
                                            bool hasMedSea = false;
                                            bool hasAtlantic = false;
                                            List<SeaRegion> currentSeaRegionPath = countrySupplyInfoDatabase[currentPlayingPiece.CountryOwner][((RegionState)EnumerateRegionState.Current).RegionID].listOfSeaSupplySolutions[i].seaRegionPath;
                                            foreach (SeaRegion currentSeaRegion in currentSeaRegionPath)
                                            {
                                                if (currentSeaRegion.RegionID == MapInfo.RegionID.RedSea) hasRedSea = true;
                                                else if (currentSeaRegion.RegionID == MapInfo.RegionID.MediteraneanSea) hasMedSea = true;
                                                else if (currentSeaRegion.RegionID == MapInfo.RegionID.AtlanticOcean) hasAtlantic = true;
                                                // RedSea is excluded because the capacity copy has
                                                // no RedSea key, and indexing a missing key in a
                                                // Dictionary throws KeyNotFoundException.
                                                if (currentSeaRegion.RegionID != MapInfo.RegionID.RedSea &&
                                                    (alliedSeaSupplyCapacityCopy[currentSeaRegion.RegionID] <= 0)) allOpened = false;
                                            }
                                            // The first route with both the Red Sea and the
                                            // Mediterranean is kept, but any later Red Sea route
                                            // without the Mediterranean overwrites it, the last
                                            // one winning. For example, [Atl,Red,Med], [Atl,Red],
                                            // [Atl,Red,Med] gives bestAirRoute 1. A path with none
                                            // of these seas, such as [Baltic], is classified as
                                            // nothing.
                                            if ((hasRedSea && hasMedSea) && bestAirRoute == -1) bestAirRoute = i;
                                            else if (hasRedSea && !hasMedSea) bestAirRoute = i;
                                            else if (hasAtlantic && hasMedSea && !hasRedSea) closestSeaRoute = i;
                                            else if (hasAtlantic && !hasMedSea && !hasRedSea) closestAirRoute = i;
                                            // Ties on path length go to the later route because of
                                            // <=. easiestRoute starts at 0 even if route 0 is not
                                            // fully open, so when no route is open, route 0 stays.
                                            // For example, open routes of lengths 2, 1, 1 give
                                            // easiestRoute 2.
                                            if (allOpened && countrySupplyInfoDatabase[currentPlayingPiece.CountryOwner][((RegionState)EnumerateRegionState.Current).RegionID].listOfSeaSupplySolutions[i].seaRegionPath.Count
                                                <= countrySupplyInfoDatabase[currentPlayingPiece.CountryOwner][((RegionState)EnumerateRegionState.Current).RegionID].listOfSeaSupplySolutions[easiestRoute].seaRegionPath.Count)
                                                easiestRoute = i;
                                        }
                                        // Where a Red Sea route exists, an Axis-held Gibraltar
                                        // forces it, whatever the other conditions say. Without
                                        // that, it is chosen only when no Atlantic-only route
                                        // exists and the Mediterranean has no capacity left.
                                        if (bestAirRoute != -1 && (closestAirRoute == -1 && alliedSeaSupplyCapacityCopy[MapInfo.RegionID.MediteraneanSea] <= 0
                                            || IsAxisCountry(GetRegionControl(MapInfo.RegionID.Gibraltar))))
                                        {
                                            // Choosing the Red Sea route switches this piece to
                                            // the flat Atlantic charge below.
                                            bestSeaRoute = bestAirRoute;
                                            shouldMarkSolutionFromBeachhead = true;
                                        }
                                        else if (closestAirRoute != -1) bestSeaRoute = closestAirRoute;
                                        else if (closestSeaRoute != -1) bestSeaRoute = closestSeaRoute;
                                        else bestSeaRoute = easiestRoute;
                                    }
                                    else
                                    {
                                        // Single solution: its path is scanned only for the Red
                                        // Sea, and bestSeaRoute stays 0. A lone Red Sea route
                                        // always gets the flat charge, with no Gibraltar or
                                        // capacity test.
                                        List<SeaRegion> currentSeaRegionPath = countrySupplyInfoDatabase[currentPlayingPiece.CountryOwner][((RegionState)EnumerateRegionState.Current).RegionID].listOfSeaSupplySolutions[0].seaRegionPath;
                                        foreach (SeaRegion currentSeaRegion in currentSeaRegionPath)
                                        {
                                            if (currentSeaRegion.RegionID == MapInfo.RegionID.RedSea)
                                            {
                                                // One Red Sea entry is enough, so the scan stops
                                                // there.
                                                shouldMarkSolutionFromBeachhead = true;
                                                break;
                                            }
                                        }
                                    }

                                    if (shouldMarkSolutionFromBeachhead)
                                    {
                                        // Flat Red Sea charge. A three-sea path, as built for the
                                        // Alexandria route, also costs the Mediterranean 1, or 2
                                        // from a beachhead. The Red Sea itself is never charged.
                                        if (countrySupplyInfoDatabase[currentPlayingPiece.CountryOwner][((RegionState)EnumerateRegionState.Current).RegionID].listOfSeaSupplySolutions[bestSeaRoute].seaRegionPath.Count == 3)
                                        {
                                            if (countrySupplyInfoDatabase[currentPlayingPiece.CountryOwner][((RegionState)EnumerateRegionState.Current).RegionID].listOfSeaSupplySolutions[bestSeaRoute].fromBeachHead)
                                                alliedSeaSupplyCapacityCopy[MapInfo.RegionID.MediteraneanSea] -= 2;
                                            else
                                                alliedSeaSupplyCapacityCopy[MapInfo.RegionID.MediteraneanSea] -= 1;
                                        }
                                        // The Atlantic is charged 4 per piece, or 8 from a
                                        // beachhead, whatever the path length. For example, two
                                        // pieces on a [Atlantic, Red Sea, Mediterranean] beachhead
                                        // route cost the Atlantic 16 and the Mediterranean 4.
                                        if (countrySupplyInfoDatabase[currentPlayingPiece.CountryOwner][((RegionState)EnumerateRegionState.Current).RegionID].listOfSeaSupplySolutions[bestSeaRoute].fromBeachHead)
                                            alliedSeaSupplyCapacityCopy[MapInfo.RegionID.AtlanticOcean] -= 8;
                                        else
                                            alliedSeaSupplyCapacityCopy[MapInfo.RegionID.AtlanticOcean] -= 4;
                                    }
                                    else
                                    {
                                        // Normal charge: each sea on the chosen path loses 1 per
                                        // piece, or 2 from a beachhead. For example, three pieces
                                        // on [Atlantic, Mediterranean] not from a beachhead take 3
                                        // from each sea. Charging is per piece, so one crowded
                                        // region can drive a capacity negative on its own.
                                        foreach (Region currentSeaRegion in countrySupplyInfoDatabase[currentPlayingPiece.CountryOwner][((RegionState)EnumerateRegionState.Current).RegionID].listOfSeaSupplySolutions[bestSeaRoute].seaRegionPath)
                                        {
                                            if (countrySupplyInfoDatabase[currentPlayingPiece.CountryOwner][((RegionState)EnumerateRegionState.Current).RegionID].listOfSeaSupplySolutions[bestSeaRoute].fromBeachHead)
                                                alliedSeaSupplyCapacityCopy[currentSeaRegion.RegionID] -= 2;
                                            else
                                                alliedSeaSupplyCapacityCopy[currentSeaRegion.RegionID] -= 1;
                                        }
                                    }
                                }
                        }
                    }
                }
            }
            // The totals are rebuilt from zero in the third pass, so any values set before this
            // call are discarded.
            currentEuropeEngulfedGameState.CurrentFrenchWERPs = 0;
            currentEuropeEngulfedGameState.CurrentUKWERPs = 0;
            currentEuropeEngulfedGameState.CurrentUSSRWERPs = 0;
            currentEuropeEngulfedGameState.CurrentUSAWERPs = 0;

            // One flag covers all four seas. If any sea's copy ended below zero, no sea-supplied
            // piece of any country is confirmed, not just pieces using the overdrawn sea. Zero
            // counts as open. For example, an Atlantic at 10 charged by 11 pieces ends at -1 and
            // blocks Baltic routes too.
            bool allSeaSupplyOpenClearingMed =
                alliedSeaSupplyCapacityCopy[MapInfo.RegionID.MediteraneanSea] >= 0
                && alliedSeaSupplyCapacityCopy[MapInfo.RegionID.AtlanticOcean] >= 0
                && alliedSeaSupplyCapacityCopy[MapInfo.RegionID.BalticSea] >= 0
                && alliedSeaSupplyCapacityCopy[MapInfo.RegionID.BlackSea] >= 0;

            //revalidate OOS/SUPPLY playing pieces with beachhead allowance and capacity
            foreach (MapInfo.CountryID country in countrySupplyInfoDatabase.Keys)
            {
                // Third pass, run for each processed country over every region in its table. Land
                // regions feed the WERP totals and unit supply; sea regions decide fleet supply.
                foreach (MapInfo.RegionID testKey in countrySupplyInfoDatabase[country].Keys)
                {
                    if (MapInfo.IsLandRegion(testKey)) //LAND
                    {
                        // The cast is valid because testKey passed IsLandRegion. The state is
                        // needed both for the control checks and for the piece scans below.
                        LandRegionState currentRegion = (LandRegionState)currentEuropeEngulfedGameState.GetRegionState(testKey);
                        // Resource points count only for regions this country supplies by land or
                        // sea, while the region is Allied-controlled and the country is an
                        // unconquered major power. A sea-supplied region counts here even when the
                        // capacity check fails.
                        if (countrySupplyInfoDatabase[country][testKey].regionSupplyStatus == RegionSupplyStatus.SuppliedByLand ||
                            countrySupplyInfoDatabase[country][testKey].regionSupplyStatus == RegionSupplyStatus.SuppliedBySea)
                        {
                            // The map region supplies the fixed data (resource points, home flag
                            // and original country), while currentRegion tells who controls the
                            // region now.
                            LandRegion validLandRegion = (LandRegion)MapInfo.GetRegion(testKey);
                            if (currentEuropeEngulfedGameState.IsAlliedCountry(currentRegion.CountryControl) && MapInfo.IsMajorPower(country) && !currentEuropeEngulfedGameState.IsNationConquered(country))
                            {
                                if (validLandRegion.ResourcePoints != 0)
                                {
                                    // Home regions, and Alexandria, add their full resource points
                                    // to their original owner's total when that owner is the
                                    // country being processed. A country outside the four switch
                                    // cases adds nothing. Since the owner must equal the processed
                                    // country, no region is counted twice across countries.
                                    if ((validLandRegion.HomeRegion || validLandRegion.RegionID == MapInfo.RegionID.Alexandria) && validLandRegion.OriginalCountry == country)
                                    {
                                        switch (validLandRegion.OriginalCountry)
                                        {
                                            case MapInfo.CountryID.France:
                                                currentEuropeEngulfedGameState.CurrentFrenchWERPs += (int)validLandRegion.ResourcePoints;
                                                break;
                                            case MapInfo.CountryID.GreatBritain:
                                                currentEuropeEngulfedGameState.CurrentUKWERPs += (int)validLandRegion.ResourcePoints;
                                                break;
                                            case MapInfo.CountryID.USSR:
                                                currentEuropeEngulfedGameState.CurrentUSSRWERPs += (int)validLandRegion.ResourcePoints;
                                                break;
                                            case MapInfo.CountryID.USA:
                                                currentEuropeEngulfedGameState.CurrentUSAWERPs += (int)validLandRegion.ResourcePoints;
                                                break;
                                        }
                                    }
                                    else if (currentRegion.CountryControl == MapInfo.CountryID.USSR && country == MapInfo.CountryID.USSR)
                                    {
                                        // Reached only when the home-region test fails. The USSR
                                        // gains from regions it controls whose original owner is
                                        // not Allied.
                                        if (validLandRegion.ResourcePoints != 0)
                                        {
                                            //Only if original country is not allied
                                            if (!currentEuropeEngulfedGameState.IsAlliedCountry(validLandRegion.OriginalCountry))
                                            {
                                                // GetBlockAt(0) is non-null when the region holds at
                                                // least one block, whatever its owner. The gain is
                                                // capped at 2 per region: a region worth 3 adds 2,
                                                // and one worth 1 adds 1.
                                                if (currentRegion.GetBlockAt(0) != null)
                                                    currentEuropeEngulfedGameState.CurrentUSSRWERPs += (int)Math.Min(2u, validLandRegion.ResourcePoints);
                                            }
                                        }

                                    }

                                    else if (!MapInfo.IsMajorPower(validLandRegion.OriginalCountry) && country == MapInfo.CountryID.GreatBritain && //we know validlandregion resource > 0
                                        currentEuropeEngulfedGameState.IsNationAtWar(validLandRegion.OriginalCountry) && !currentEuropeEngulfedGameState.IsNationConquered(validLandRegion.OriginalCountry) && currentEuropeEngulfedGameState.IsAlliedCountry(validLandRegion.OriginalCountry))
                                    {
                                        // Great Britain collects the full resource points of each
                                        // supplied region originally belonging to a minor Allied
                                        // country, provided that country is at war and
                                        // unconquered. This applies only when neither earlier
                                        // branch matched.
                                        currentEuropeEngulfedGameState.CurrentUKWERPs += (int)validLandRegion.ResourcePoints;
                                    }
                                }
                            }
                        }
                        // Sea-supplied region: this country's pieces, plus Free France pieces when
                        // the country is the USA, are confirmed only if every sea capacity stayed
                        // non-negative.
                        if (countrySupplyInfoDatabase[country][testKey].regionSupplyStatus == RegionSupplyStatus.SuppliedBySea)
                        {
                            int playingPieceIndex;
                            bool regionSeaUnitsUnsupplied = false;
                            // Pieces are scanned by index until the first null, as in the second
                            // pass.
                            for (playingPieceIndex = 0; currentRegion.GetPlayingPieceAt(playingPieceIndex) != null; playingPieceIndex++)
                            {
                                PlayingPiece currentPlayingPiece = currentRegion.GetPlayingPieceAt(playingPieceIndex);
                                if (currentPlayingPiece.CountryOwner == country || (country == MapInfo.CountryID.USA && currentPlayingPiece.CountryOwner == MapInfo.CountryID.FreeFrance))
                                {
                                    if (allSeaSupplyOpenClearingMed)
                                    {
                                        // Same OOSMoved rule as for land supply: a moved
                                        // out-of-supply piece needs an Allied-friendly region to
                                        // be restored.
                                        if (currentPlayingPiece.OutOfSupplyState != PlayingPiece.OOSState.OOSMoved)
                                            currentPlayingPiece.OutOfSupplyState = PlayingPiece.OOSState.InSupply;
                                        else
                                        {
                                            LandRegionState temp = currentRegion;
                                            if (temp.IsFriendlyControlled(currentEuropeEngulfedGameState, playerType.AlliedPlayer))
                                                currentPlayingPiece.OutOfSupplyState = PlayingPiece.OOSState.InSupply;
                                        }
                                    }
                                    else
                                    {
                                        // When the capacity test fails, both flags are set per
                                        // matching piece. The pieces themselves are not changed
                                        // here, so they keep whatever state they had at this
                                        // point.
                                        anyRegionOOS = true;
                                        regionSeaUnitsUnsupplied = true;
                                    }
                                }
                            }
                            // When a region's units are unconfirmed, the region and country are
                            // recorded with every sea solution the region had, passed through the
                            // SeaSupplySolution constructor. The caller therefore gets all routes,
                            // not just the one picked in the second pass.
                            if (allSeaSupplyOpenClearingMed == false && regionSeaUnitsUnsupplied)
                            {
                                if (!regionsCountryOOSorUSingSeaToReturn.ContainsKey(testKey))
                                {
                                    // Keys are created on demand because the caller's dictionary
                                    // may already hold this region from another country or from an
                                    // earlier call.
                                    regionsCountryOOSorUSingSeaToReturn.Add(testKey, new Dictionary<MapInfo.CountryID, List<SeaSupplySolution>>());
                                }

                                if (!regionsCountryOOSorUSingSeaToReturn[testKey].ContainsKey(country))
                                {
                                    regionsCountryOOSorUSingSeaToReturn[testKey].Add(country, new List<SeaSupplySolution>());
                                }

                                // Replacing the list drops anything already stored for this key
                                // pair, including entries from an earlier call, so only the
                                // solutions added below remain.
                                regionsCountryOOSorUSingSeaToReturn[testKey][country] = new List<SeaSupplySolution>();
                                foreach (SeaSupplySolution solution in countrySupplyInfoDatabase[country][testKey].listOfSeaSupplySolutions)
                                {
                                    SeaSupplySolution actualSolution = solution;
                                    SeaSupplySolution solutionCopy = new SeaSupplySolution(actualSolution);
                                    regionsCountryOOSorUSingSeaToReturn[testKey][country].Add(solutionCopy);
                                }
                            }
                        }
                        else if (countrySupplyInfoDatabase[country][testKey].regionSupplyStatus == RegionSupplyStatus.NotSupplied)
                        {
                            // NotSupplied region: only pieces owned by exactly this country count.
                            // Free France pieces are not grouped under the USA here, unlike in the
                            // sea case.
                            int playingPieceIndex;
                            bool regionUnitsNotSupplied = false;
                            for (playingPieceIndex = 0; currentRegion.GetPlayingPieceAt(playingPieceIndex) != null; playingPieceIndex++)
                            {
                                PlayingPiece currentPlayingPiece = currentRegion.GetPlayingPieceAt(playingPieceIndex);
                                if (currentPlayingPiece.CountryOwner == country)
                                {
                                    // Any one such piece is enough to make the method return true.
                                    anyCountryOOS = true;
                                    regionUnitsNotSupplied = true;
                                }
                            }

                            // When newly added, the key pair holds an empty solution list, so the
                            // entry carries no sea routes. A list already stored for the pair is
                            // left untouched.
                            if (regionUnitsNotSupplied)
                            {
                                if (!regionsCountryOOSorUSingSeaToReturn.ContainsKey(testKey))
                                {
                                    regionsCountryOOSorUSingSeaToReturn.Add(testKey, new Dictionary<MapInfo.CountryID, List<SeaSupplySolution>>());
                                }
                                if (!regionsCountryOOSorUSingSeaToReturn[testKey].ContainsKey(country))
                                {
                                    regionsCountryOOSorUSingSeaToReturn[testKey].Add(country, new List<SeaSupplySolution>());
                                }
                            }
                        }
                    }
                    else if (MapInfo.IsSeaRegion(testKey)) //SEA
                    {
                        // Sea region: its fleet points are marked in supply when any port on this
                        // sea lies in a region this country supplies by land or sea.
                        SeaRegionState currentRegion = (SeaRegionState)currentEuropeEngulfedGameState.GetRegionState(testKey);

                        foreach (Edge<Region, Adjacency> edge in MapInfo.GetEdgesFromRegion(testKey))
                        {
                            Edge<Region, Adjacency> local_edge = edge;
                            Region connectedRegion;
                            if (local_edge.Start.RegionID != testKey)
                                connectedRegion = local_edge.Start;
                            else
                                connectedRegion = local_edge.End;
                            // Non-land neighbours are ignored. For a land neighbour, Port is read
                            // from the edge's SeaLandAdjacency, and a coast without a port does
                            // not supply fleets.
                            if (connectedRegion.IsLandRegion())
                            {
                                if (((SeaLandAdjacency)local_edge.Data).Port)
                                {
                                    // A port region supplied by sea counts the same as one
                                    // supplied by land, and the sea capacity flag is not applied
                                    // to fleets.
                                    if (countrySupplyInfoDatabase[country][connectedRegion.RegionID].regionSupplyStatus == RegionSupplyStatus.SuppliedByLand ||
                                        countrySupplyInfoDatabase[country][connectedRegion.RegionID].regionSupplyStatus == RegionSupplyStatus.SuppliedBySea)
                                    {
                                        int fleetPointIndex;
                                        // Every fleet point in the sea is marked, whatever its
                                        // owner. The same sea is revisited for each processed
                                        // country, so one Allied country's supplied port is
                                        // enough.
                                        for (fleetPointIndex = 0; currentRegion.GetFleetPointAt(fleetPointIndex) != null; fleetPointIndex++)
                                        {
                                            FleetPoint fleetPoint = currentRegion.GetFleetPointAt(fleetPointIndex);
                                            fleetPoint.OutOfSupplyState = PlayingPiece.OOSState.InSupply;
                                        }
                                        break;        //one port connected means all supplied
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // The USA's summed total is discarded while the USA is not at war.
            if (!currentEuropeEngulfedGameState.IsNationAtWar(MapInfo.CountryID.USA))
                currentEuropeEngulfedGameState.CurrentUSAWERPs = 0;
            // In NovDev39 the USSR gets 0. Before MayJun41 a USSR not at war gets a flat 9, and after
            // that a flat 17. A USSR at war keeps its scanned total plus 17.
            if (currentEuropeEngulfedGameState.CurrentGameTurn.CurrentGameDate == GameTurn.GameDate.NovDev39)
                currentEuropeEngulfedGameState.CurrentUSSRWERPs = 0;
            else if (currentEuropeEngulfedGameState.CurrentGameTurn.CurrentGameDate < GameTurn.GameDate.MayJun41
                && !currentEuropeEngulfedGameState.IsNationAtWar(MapInfo.CountryID.USSR))
                currentEuropeEngulfedGameState.CurrentUSSRWERPs = 9;
            else if (!currentEuropeEngulfedGameState.IsNationAtWar(MapInfo.CountryID.USSR))
                currentEuropeEngulfedGameState.CurrentUSSRWERPs = 17;
            else
            {
                // For example, a USA-style scan summing 12 for a USSR at war ends at 29. The
                // NovDev39 test comes first, so even a USSR at war gets 0 on that date. The < test
                // compares the GameDate enum's underlying values.
                currentEuropeEngulfedGameState.CurrentUSSRWERPs += 17;
            }

            // Equivalent to anyRegionOOS || anyCountryOOS: true if any unit was left unconfirmed
            // for sea supply or cut off entirely.
            return anyRegionOOS ? true : anyCountryOOS;
        }
    }
}
