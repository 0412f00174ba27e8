using System.Drawing.Imaging;
using System.Windows.Forms;

namespace EuropeEngulfed.NET
{
    /// <summary>
    /// This is the UI for the Europe Engulfed .NET application. It allows
    /// you to play a game of Europe Engulfed.
    /// </summary>
    internal partial class EuropeEngulfedNETForm: Form, IPlayer, IGameStateInfoProvider
    {
        #region Overriden functions that retrieve data from other elements in the game

        /// <summary>
        /// Reports which country is in control of a region on the map
        /// </summary>
        public MapInfo.CountryID GetRegionControl(MapInfo.RegionID regionID)
        {
            //if a game is not being played, simply return the info from the MapInfo class
            if (europeEngulfedGame == null)
            {
                //if it's a land region, return it's original country
                if (MapInfo.IsLandRegion(regionID))
                    return ((LandRegion)MapInfo.GetRegion(regionID)).OriginalCountry;
                
                //otherwise it's a sea region, and the Baltic came inhabit all sea regions for now...
                else
                    return MapInfo.CountryID.BalticStates;
            }

            //otherwise a game is being played, and we need to look for pending operational moves that might have affected the region
            else
            {
                //Axis movement
                if (currentUIMode == UIMode.AxisInitialOps || currentUIMode == UIMode.AxisBreakthroughOpsMovement)
                {
                    //first find all operational moves moving to the specified region
                    foreach (OperationalMove move in OperationalMoves)
                    {
                        //make sure it's a piece movement, and check if it is passing thru our region, if so, return the country you're fighting for
                        if (move is MovePieceOperationalMove)
                        {
                            // The type test above guarantees this cast succeeds.
                            MovePieceOperationalMove movePieceMove = (MovePieceOperationalMove)move;

                            // A double move passes through InBetweenRegion, so that region is
                            // claimed as well as the destination. A single move never claims its
                            // in-between region.
                            if (movePieceMove.RegionMovedTo == regionID || (movePieceMove.InBetweenRegion == regionID && movePieceMove.DoubleMove == true))
                            {
                                // Only blocks take control of regions, so other pieces never
                                // change the reported controller.
                                if (movePieceMove.PieceMoved is Block)
                                {
                                    // The region can be claimed if it is not held by an Axis
                                    // country, or if its controller is a conquered nation.
                                    if (europeEngulfedGame.IsAxisCountry(europeEngulfedGame.GetRegionControl(regionID)) == false || europeEngulfedGame.IsNationConquered(europeEngulfedGame.GetRegionControl(regionID)) == true)
                                    {
                                        //and no opposing pieces we'd have to fight through
                                        if (europeEngulfedGame.GetRegionsAlliedBlockList(regionID).Count == 0)
                                        {
                                            // The first matching move in list order decides the
                                            // controller, and later moves in the list are not
                                            // consulted.
                                            return movePieceMove.PieceMoved.CountryOwner;
                                        }
                                    }
                                }
                            }

                            //if it's one of the regions accessible via a pass, then test for movement through them (this is almost a verbatim copy of the code abovew)

                            //Tobruk has a pass to Marmarica
                            else if (regionID == MapInfo.RegionID.Tobruk)
                            {
                                // This branch is reached only when the move does not touch Tobruk
                                // itself. A block entering or passing through Marmarica also
                                // claims Tobruk across the pass.
                                if (movePieceMove.RegionMovedTo == MapInfo.RegionID.Marmarica || (movePieceMove.InBetweenRegion == MapInfo.RegionID.Marmarica && movePieceMove.DoubleMove == true))
                                {
                                    if (movePieceMove.PieceMoved is Block)
                                    {
                                        if (europeEngulfedGame.IsAxisCountry(europeEngulfedGame.GetRegionControl(MapInfo.RegionID.Tobruk)) == false)
                                        {
                                            // Across a pass, both the pass region and its
                                            // neighbour must be free of Allied blocks before
                                            // control changes.
                                            if (europeEngulfedGame.GetRegionsAlliedBlockList(MapInfo.RegionID.Tobruk).Count == 0 && europeEngulfedGame.GetRegionsAlliedBlockList(MapInfo.RegionID.Marmarica).Count == 0)
                                                return movePieceMove.PieceMoved.CountryOwner;
                                        }
                                    }
                                }
                            }

                            //Gibraltar has a pass to Andalucia
                            else if (regionID == MapInfo.RegionID.Gibraltar)
                            {
                                // A block entering or passing through Andalucia also claims
                                // Gibraltar, but only when the move does not touch Gibraltar
                                // directly.
                                if (movePieceMove.RegionMovedTo == MapInfo.RegionID.Andalucia || (movePieceMove.InBetweenRegion == MapInfo.RegionID.Andalucia && movePieceMove.DoubleMove == true))
                                {
                                    if (movePieceMove.PieceMoved is Block)
                                    {
                                        if (europeEngulfedGame.IsAxisCountry(europeEngulfedGame.GetRegionControl(MapInfo.RegionID.Gibraltar)) == false)
                                        {
                                            if (europeEngulfedGame.GetRegionsAlliedBlockList(MapInfo.RegionID.Gibraltar).Count == 0 && europeEngulfedGame.GetRegionsAlliedBlockList(MapInfo.RegionID.Andalucia).Count == 0)
                                                return movePieceMove.PieceMoved.CountryOwner;
                                        }
                                    }
                                }
                            }

                            //Sevastopol has a pass to Crimea
                            else if (regionID == MapInfo.RegionID.Sevastopol)
                            {
                                // A block entering or passing through Crimea also claims
                                // Sevastopol, but only when the move does not touch Sevastopol
                                // directly.
                                if (movePieceMove.RegionMovedTo == MapInfo.RegionID.Crimea || (movePieceMove.InBetweenRegion == MapInfo.RegionID.Crimea && movePieceMove.DoubleMove == true))
                                {
                                    if (movePieceMove.PieceMoved is Block)
                                    {
                                        if (europeEngulfedGame.IsAxisCountry(europeEngulfedGame.GetRegionControl(MapInfo.RegionID.Sevastopol)) == false)
                                        {
                                            if (europeEngulfedGame.GetRegionsAlliedBlockList(MapInfo.RegionID.Sevastopol).Count == 0 && europeEngulfedGame.GetRegionsAlliedBlockList(MapInfo.RegionID.Crimea).Count == 0)
                                                return movePieceMove.PieceMoved.CountryOwner;
                                        }
                                    }
                                }
                            }

                            //Leningrad has a pass to Novgorod
                            else if (regionID == MapInfo.RegionID.Leningrad)
                            {
                                // A block entering or passing through Novgorod also claims
                                // Leningrad, but only when the move does not touch Leningrad
                                // directly.
                                if (movePieceMove.RegionMovedTo == MapInfo.RegionID.Novgorod || (movePieceMove.InBetweenRegion == MapInfo.RegionID.Novgorod && movePieceMove.DoubleMove == true))
                                {
                                    if (movePieceMove.PieceMoved is Block)
                                    {
                                        if (europeEngulfedGame.IsAxisCountry(europeEngulfedGame.GetRegionControl(MapInfo.RegionID.Leningrad)) == false)
                                        {
                                            if (europeEngulfedGame.GetRegionsAlliedBlockList(MapInfo.RegionID.Leningrad).Count == 0 && europeEngulfedGame.GetRegionsAlliedBlockList(MapInfo.RegionID.Novgorod).Count == 0)
                                                return movePieceMove.PieceMoved.CountryOwner;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                //Allied movement, the mirror image of the Axis checks above
                else if (currentUIMode == UIMode.AlliedInitialOps || currentUIMode == UIMode.AlliedBreakthroughOpsMovement)
                {
                    // Here the moving side is Allied, so the tests use Allied control and Axis
                    // blocks in place of Axis control and Allied blocks.
                    foreach (OperationalMove move in OperationalMoves)
                    {
                        if (move is MovePieceOperationalMove)
                        {
                            MovePieceOperationalMove movePieceMove = (MovePieceOperationalMove)move;

                            if (movePieceMove.RegionMovedTo == regionID || (movePieceMove.InBetweenRegion == regionID && movePieceMove.DoubleMove == true))
                            {
                                if (movePieceMove.PieceMoved is Block)
                                {
                                    // The region can be claimed if it is not held by an Allied
                                    // country, or if its controller is a conquered nation.
                                    if (europeEngulfedGame.IsAlliedCountry(europeEngulfedGame.GetRegionControl(regionID)) == false || europeEngulfedGame.IsNationConquered(europeEngulfedGame.GetRegionControl(regionID)) == true)
                                    {
                                        //and no opposing pieces we'd have to fight through
                                        if (europeEngulfedGame.GetRegionsAxisBlockList(regionID).Count == 0)
                                        {
                                            // The first matching move in list order decides the
                                            // controller.
                                            return movePieceMove.PieceMoved.CountryOwner;
                                        }
                                    }
                                }
                            }

                            //Tobruk has a pass to Marmarica
                            else if (regionID == MapInfo.RegionID.Tobruk)
                            {
                                // A block entering or passing through Marmarica also claims
                                // Tobruk, provided neither region holds Axis blocks.
                                if (movePieceMove.RegionMovedTo == MapInfo.RegionID.Marmarica || (movePieceMove.InBetweenRegion == MapInfo.RegionID.Marmarica && movePieceMove.DoubleMove == true))
                                {
                                    if (movePieceMove.PieceMoved is Block)
                                    {
                                        if (europeEngulfedGame.IsAlliedCountry(europeEngulfedGame.GetRegionControl(MapInfo.RegionID.Tobruk)) == false)
                                        {
                                            // Both the pass region and its neighbour must be free
                                            // of Axis blocks.
                                            if (europeEngulfedGame.GetRegionsAxisBlockList(MapInfo.RegionID.Tobruk).Count == 0 && europeEngulfedGame.GetRegionsAxisBlockList(MapInfo.RegionID.Marmarica).Count == 0)
                                                return movePieceMove.PieceMoved.CountryOwner;
                                        }
                                    }
                                }
                            }

                            //Gibraltar has a pass to Andalucia
                            else if (regionID == MapInfo.RegionID.Gibraltar)
                            {
                                // A block entering or passing through Andalucia also claims
                                // Gibraltar, provided neither region holds Axis blocks.
                                if (movePieceMove.RegionMovedTo == MapInfo.RegionID.Andalucia || (movePieceMove.InBetweenRegion == MapInfo.RegionID.Andalucia && movePieceMove.DoubleMove == true))
                                {
                                    if (movePieceMove.PieceMoved is Block)
                                    {
                                        if (europeEngulfedGame.IsAlliedCountry(europeEngulfedGame.GetRegionControl(MapInfo.RegionID.Gibraltar)) == false)
                                        {
                                            if (europeEngulfedGame.GetRegionsAxisBlockList(MapInfo.RegionID.Gibraltar).Count == 0 && europeEngulfedGame.GetRegionsAxisBlockList(MapInfo.RegionID.Andalucia).Count == 0)
                                                return movePieceMove.PieceMoved.CountryOwner;
                                        }
                                    }
                                }
                            }

                            //Sevastopol has a pass to Crimea
                            else if (regionID == MapInfo.RegionID.Sevastopol)
                            {
                                // A block entering or passing through Crimea also claims
                                // Sevastopol, provided neither region holds Axis blocks.
                                if (movePieceMove.RegionMovedTo == MapInfo.RegionID.Crimea || (movePieceMove.InBetweenRegion == MapInfo.RegionID.Crimea && movePieceMove.DoubleMove == true))
                                {
                                    if (movePieceMove.PieceMoved is Block)
                                    {
                                        if (europeEngulfedGame.IsAlliedCountry(europeEngulfedGame.GetRegionControl(MapInfo.RegionID.Sevastopol)) == false)
                                        {
                                            if (europeEngulfedGame.GetRegionsAxisBlockList(MapInfo.RegionID.Sevastopol).Count == 0 && europeEngulfedGame.GetRegionsAxisBlockList(MapInfo.RegionID.Crimea).Count == 0)
                                                return movePieceMove.PieceMoved.CountryOwner;
                                        }
                                    }
                                }
                            }

                            //Leningrad has a pass to Novgorod
                            else if (regionID == MapInfo.RegionID.Leningrad)
                            {
                                // A block entering or passing through Novgorod also claims
                                // Leningrad, provided neither region holds Axis blocks.
                                if (movePieceMove.RegionMovedTo == MapInfo.RegionID.Novgorod || (movePieceMove.InBetweenRegion == MapInfo.RegionID.Novgorod && movePieceMove.DoubleMove == true))
                                {
                                    if (movePieceMove.PieceMoved is Block)
                                    {
                                        if (europeEngulfedGame.IsAlliedCountry(europeEngulfedGame.GetRegionControl(MapInfo.RegionID.Leningrad)) == false)
                                        {
                                            if (europeEngulfedGame.GetRegionsAxisBlockList(MapInfo.RegionID.Leningrad).Count == 0 && europeEngulfedGame.GetRegionsAxisBlockList(MapInfo.RegionID.Novgorod).Count == 0)
                                                return movePieceMove.PieceMoved.CountryOwner;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                //if no pending operation moves apply to the specified region, ask the game who controls it
                return europeEngulfedGame.GetRegionControl(regionID);    
            }
        }

        /// <summary>
        /// Returns if a region contains a beachhead in a game being played
        /// </summary>
        public bool RegionContainsABeachHead(MapInfo.RegionID regionID)
        {
            //if this is not a game being played, stall
            if (europeEngulfedGame == null)
                return false;

            //if a game is being played
            else
            {
                //we only need to check pending assaults if it initial placement

                //Kludge, kludge, the game always exists if we're doing initial placement
                if (currentUIMode == UIMode.AxisInitialOps || currentUIMode == UIMode.AlliedInitialOps)
                {       
                    //check the operational move list
                    foreach (OperationalMove move in OperationalMoves)
                    {
                        // Pending amphibious assaults put a beachhead on the map before they are
                        // confirmed, so the player sees it while still planning.
                        if (move is AmphibiousAssaultMove)
                        {
                            // A match on the landing region of any pending assault is enough,
                            // whoever owns it.
                            if (((AmphibiousAssaultMove)move).DisEmbarkationRegion == regionID)
                                return true;
                        }
                    }

                    //check the operational move in progress (which needs confirmation)
                    if (seaMoveInProgress is AmphibiousAssaultMove)
                    {
                        // The sea move still awaiting confirmation also shows its beachhead, so
                        // the landing appears as soon as it is chosen.
                        if (seaMoveInProgress.DisEmbarkationRegion == regionID)
                            return true;
                    }
                }

                //otherwise we have a game being played, and we need to ask it what the answer is..
                return europeEngulfedGame.RegionContainsABeachHead(regionID);
            }
        }

        /// <summary>
        /// Returns what country is the owner of the beachhead in the region in a game being played
        /// </summary>
        public MapInfo.CountryID GetRegionBeachHeadCountry(MapInfo.RegionID regionID)
        {
            // With no game, Great Britain is returned as the default owner.
            if (europeEngulfedGame == null)
                return MapInfo.CountryID.GreatBritain;
            else
            {
                //check the operational move list for pending beachheads
                if (currentUIMode == UIMode.AxisInitialOps)
                {
                    // During Axis initial ops every pending beachhead belongs to Germany.
                    foreach (OperationalMove move in OperationalMoves)
                    {
                        // Only amphibious assaults create beachheads.
                        if (move is AmphibiousAssaultMove)
                        {
                            if (((AmphibiousAssaultMove)move).DisEmbarkationRegion == regionID)
                                return MapInfo.CountryID.Germany;
                        }
                    }
                }
                else if (currentUIMode == UIMode.AlliedInitialOps)
                {
                    // During Allied initial ops the landing region decides which Allied country
                    // owns the beachhead.
                    foreach (OperationalMove move in OperationalMoves)
                    {
                        if (move is AmphibiousAssaultMove)
                        {
                            if (((AmphibiousAssaultMove)move).DisEmbarkationRegion == regionID)
                            {
                                //figure out if it's a Russian or a British beach head
                                LandRegion landRegion=(LandRegion)MapInfo.GetRegion(regionID);

                                // An Allied beachhead in the eastern weather zone is Soviet, and
                                // any other is British. The cast above requires the landing region
                                // to be a land region.
                                if (landRegion.WeatherZone == MapInfo.weatherZone.easternZone)
                                    return MapInfo.CountryID.USSR;
                                else
                                    return MapInfo.CountryID.GreatBritain;
                            }
                        }


                    }
                }

                //otherwise ask the game what the answer is...
                return europeEngulfedGame.GetRegionBeachHeadCountry(regionID);
            }
        }

        /// <summary>
        /// Returns if there are any beachheads available for more initial placement during intial placement
        /// </summary>
        /// <param name="country"></param>
        public int beachHeadAvailable(MapInfo.CountryID country)
        {
            // With no game there is nothing to place, so no beachheads are available.
            if (europeEngulfedGame == null)
                return 0;
            else if (currentUIMode == UIMode.AxisInitialOps || currentUIMode == UIMode.AlliedInitialOps)
            {
                //ask the game what the count is
                int beachheadsAvailable=europeEngulfedGame.beachHeadAvailable(country);

                //check out how many beach heads have been placed in op moves
                foreach (OperationalMove move in OperationalMoves)
                {
                    // Only amphibious assaults use up beachheads, so other pending moves leave the
                    // count unchanged.
                    if (move is AmphibiousAssaultMove)
                    {
                        //figure out if it's a Russian or a British beach head
                        LandRegion landRegion=(LandRegion)MapInfo.GetRegion(((AmphibiousAssaultMove)move).DisEmbarkationRegion);

                        // During Axis initial ops every pending assault is charged to Germany, and
                        // any other country keeps the count the game reports.
                        if (currentUIMode == UIMode.AxisInitialOps)
                        {
                            if (country== MapInfo.CountryID.Germany)
                                beachheadsAvailable--;
                        }
                        else    //Allied Inital Ops
                        {
                            // Each pending assault lowers the count by one. For the USSR only
                            // assaults landing in the eastern weather zone count. For example, if
                            // the game reports 2 for USSR and there are three pending assaults,
                            // one of them eastern, the method returns 1.
                            if (country== MapInfo.CountryID.USSR)
                            {
                                if (landRegion.WeatherZone == MapInfo.weatherZone.easternZone)
                                        beachheadsAvailable--;
                            }
                            else if (country==MapInfo.CountryID.France)
                            {
                                // The first transported piece decides whether the beachhead counts
                                // as French, so every pending assault must carry at least one
                                // piece or this index throws.
                                if (((AmphibiousAssaultMove)move).GetListOfPiecesBeingTransported()[0].CountryOwner == MapInfo.CountryID.France)
                                        beachheadsAvailable--;
                            }
                            else
                                beachheadsAvailable--;

                        }
                    }
                }

                //return the acutal count remaining
                return beachheadsAvailable;
            }
            else
                return europeEngulfedGame.beachHeadAvailable(country);
        }
        #endregion
    }
}
