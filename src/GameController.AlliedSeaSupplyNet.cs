/*
 * Spreads an Allied sea supply route inland by recursive flood fill over a supply map keyed by
 * region. Each land region reached that is not already supplied by land gets a copy of the route
 * and is marked as supplied by sea. The fill then moves to neighbours only from regions under
 * Allied control that pass the partisan and at-war checks. A region that already holds the same
 * route, with the same or a preferred beachhead flag, is skipped, and that is what stops the
 * recursion on map cycles.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace EuropeEngulfed.NET
{
    partial class GameController
    {
        /// <summary>
        /// Every region reached, including each neighbour looked up below, must have an entry in
        /// supplyNet, since the dictionary indexer throws on a missing key.
        /// </summary>
        private void AlliedGrowSupplyNetBySea(
    bool westernAllies,
    Dictionary<MapInfo.RegionID, RegionSupplyInfo> supplyNet,
    Region region,
    SeaSupplySolution seaSupplySolution)
        {
            if (MapInfo.IsLandRegion(region.RegionID))
            {
                // For the Western Allies any region whose original country is not the USSR
                // qualifies; for the other side every land region qualifies except Persia when its
                // original country is the USSR.
                if ((westernAllies && ((LandRegion)region).OriginalCountry != MapInfo.CountryID.USSR) || (!westernAllies && ((((LandRegion)region).OriginalCountry != MapInfo.CountryID.USSR) || (region.RegionID != MapInfo.RegionID.Persia))))
                {
                    RegionSupplyInfo regionSupplyInfoOrigin = supplyNet[region.RegionID];

                    // Land supply always wins, so a region already supplied by land is neither
                    // changed nor used to spread further.
                    if (regionSupplyInfoOrigin.regionSupplyStatus != RegionSupplyStatus.SuppliedByLand)
                    {
                        bool addSeaSupplyPath = false;

                        // Only routes with the same sea path are compared. A duplicate is skipped,
                        // and a beachhead route never displaces a non-beachhead one. For example,
                        // an existing non-beachhead route plus a new beachhead one on the same
                        // path hits the second branch and nothing is added.
                        foreach (SeaSupplySolution supplySolution in regionSupplyInfoOrigin.listOfSeaSupplySolutions)
                        {
                            if ((GameController.IsSeaSupplyPathTheSame(supplySolution.seaRegionPath, seaSupplySolution.seaRegionPath)) && (supplySolution.fromBeachHead == seaSupplySolution.fromBeachHead))
                            {
                                addSeaSupplyPath = true;
                                break;
                            }
                            else if ((GameController.IsSeaSupplyPathTheSame(supplySolution.seaRegionPath, seaSupplySolution.seaRegionPath)) && (seaSupplySolution.fromBeachHead))
                            {
                                addSeaSupplyPath = true;
                                break;
                            }
                            else if ((GameController.IsSeaSupplyPathTheSame(supplySolution.seaRegionPath, seaSupplySolution.seaRegionPath)) && (!seaSupplySolution.fromBeachHead) && (supplySolution.fromBeachHead))
                            {
                                // A new non-beachhead route replaces a beachhead route on the same
                                // path; the loop breaks right after Remove, so the enumerator is
                                // not advanced over the changed list.
                                regionSupplyInfoOrigin.listOfSeaSupplySolutions.Remove(supplySolution);
                                break;
                            }
                        }

                        if (!addSeaSupplyPath)
                        {
                            // Overwritten with the length of whichever route was added most
                            // recently.
                            GameController.maxNumberOfSeaRegions = seaSupplySolution.seaRegionPath.Count;

                            // A copy is stored, so each region keeps its own instance of the
                            // route.
                            regionSupplyInfoOrigin.listOfSeaSupplySolutions.Add(new SeaSupplySolution(seaSupplySolution));

                            regionSupplyInfoOrigin.regionSupplyStatus = RegionSupplyStatus.SuppliedBySea;

                            // Writing the entry back keeps the map correct even if
                            // RegionSupplyInfo is a value type.
                            supplyNet[region.RegionID] = regionSupplyInfoOrigin;

                            LandRegionState landRegionState = (LandRegionState)this.currentEuropeEngulfedGameState.GetRegionState(region.RegionID);

                            // A region can receive sea supply yet pass it no further unless it is
                            // Allied-controlled, not blocked by partisans, and its original nation
                            // is at war or is the USSR.
                            if (this.currentEuropeEngulfedGameState.IsAlliedCountry(landRegionState.CountryControl) && !this.IsAlliedRegionBlockedForSupplyByPartisanEffect( region.RegionID) && (this.currentEuropeEngulfedGameState.IsNationAtWar(((LandRegion)region).OriginalCountry) || (((LandRegion)region).OriginalCountry == MapInfo.CountryID.USSR)))
                            {
                                foreach (Edge<Region,Adjacency> edge in MapInfo.GetEdgesFromRegion(region.RegionID))
                                {
                                    Region neighbor;

                                    if (edge.Start.RegionID != region.RegionID)
                                        neighbor = edge.Start;
                                    else
                                        neighbor = edge.End;

                                    // The other end of each edge is found by comparing its start
                                    // with the current region, so edges stored in either direction
                                    // work.
                                    if (supplyNet[neighbor.RegionID].regionSupplyStatus != RegionSupplyStatus.SuppliedByLand)
                                    {
                                        if (MapInfo.IsLandRegion(neighbor.RegionID))
                                        {
                                            LandToLandAdjacency landToLandAdjacency =
                                                (LandToLandAdjacency)edge.Data;

                                            // Land neighbours are entered only across Normal,
                                            // River or Straits connections.
                                            if (landToLandAdjacency.ConnectionType == LandToLandAdjacency.LandConnectionType.Normal
                                                || landToLandAdjacency.ConnectionType == LandToLandAdjacency.LandConnectionType.River
                                                || landToLandAdjacency.ConnectionType == LandToLandAdjacency.LandConnectionType.Straits)
                                            {
                                                AlliedGrowSupplyNetBySea(westernAllies, supplyNet, neighbor, seaSupplySolution);
                                            }
                                        }
                                        else if (MapInfo.IsSeaRegion(neighbor.RegionID))
                                        {
                                            SeaLandAdjacency seaLandAdjacency =
                                                (SeaLandAdjacency)edge.Data;

                                            // A sea neighbour is entered only where the adjacency
                                            // has a port.
                                            if (seaLandAdjacency.Port)
                                            {
                                                AlliedGrowSupplyNetBySea(westernAllies, supplyNet, neighbor, seaSupplySolution);
                                            }
                                        }
                                    }
                                } // foreach neighbor
                            } // if region is it for country that is at war or country is USSR
                        } // do not add already added
                    }
                }
            }
            return;
        } // AlliedGrowSupplyNetBySea
    }
}
