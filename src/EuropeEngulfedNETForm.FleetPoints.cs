#region Using directives
using System.Collections.Generic;
using System.Windows.Forms;
using System.Resources;
using System.Media;

#endregion

namespace EuropeEngulfed.NET
{
    internal partial class EuropeEngulfedNETForm : System.Windows.Forms.Form, IPlayer, IGameStateInfoProvider
    {

        #region Game State Info Provider
        // this region actually allows clients to get private members (so the client can show the state of the game)
        
        public List<FleetPoint> GetFleetPointList(MapInfo.CountryID countryRequested, MapInfo.RegionID regionID)
        {
            // With no game loaded, an empty list comes back, so callers can always enumerate the
            // result. Never return null here.
            if (europeEngulfedGame == null)
                return new List<FleetPoint>();

            else
            {

                // Every later comparison against a point's owner uses this lookup ID, not
                // countryRequested. A USA request therefore matches points owned by GreatBritain.
                // Some branches still test countryRequested directly, so a USA request takes their
                // non-French path.
                MapInfo.CountryID countryRequestedLookupID;

                // we know they request Great Britain who has the subsumed the US in some circumstances

                if (countryRequested == MapInfo.CountryID.USA)        
                    countryRequestedLookupID = MapInfo.CountryID.GreatBritain;
                else
                    countryRequestedLookupID = countryRequested;

                // This list is what the routine changes and returns. Every adjustment below either
                // adds to it, removes from it, or flips WithoutTransport on its entries, so the
                // engine's point-in-time answer is reshaped to match the moves the player has
                // entered but not yet committed.
                List<FleetPoint> fleetPoints = europeEngulfedGame.GetFleetPointList(countryRequestedLookupID, regionID);


                // if we are in the production phase, we have to change back to the point-in-time locations of the fleets
                // that are being transported... that is, if a fleet is being produced in India, show it there...

                if (currentUIMode == UIMode.AxisProduction || currentUIMode == UIMode.AlliedProduction)
                {
                    // these are the tricky ones to get right for each country
                    // get pieces which are in the path of the move relative to when we are deciding what to do with afterwards...
                    foreach (ProductionMove productionMove in productionMoves)
                    {
                        // A new fleet being produced is shown as one extra point in its production
                        // region, but only for the country that built it. A count of N such moves
                        // for this region and country adds N points.
                        if (productionMove.MoveType == ProductionMove.ProductionMoveType.newfleet)
                            if (productionMove.ProductionRegion == regionID)
                                if (productionMove.Country == countryRequestedLookupID)
                                    fleetPoints.Add(new FleetPoint(productionMove.Country));
                    }
                }
                else
                {
                    // The ops and breakthrough-movement modes share one path. Sea transports
                    // already entered, plus the one still being set up, are reflected in the
                    // points.
                    if ((currentUIMode == UIMode.AxisInitialOps) || (currentUIMode == UIMode.AlliedInitialOps) ||
                        (currentUIMode == UIMode.AxisBreakthroughOpsMovement) || (currentUIMode == UIMode.AlliedBreakthroughOpsMovement))
                    {
                        // Each recorded move is checked on its own. Two sea transports through the
                        // same region each subtract and mark points, so their effects add up.
                        foreach (OperationalMove move in OperationalMoves)
                        {
                            // see if this region matches a sea transport (which gets special handling)
                            if (move is SeaMoveOperationalMove)
                            {
                                // The is test just above guarantees this as-cast is not null.
                                SeaMoveOperationalMove opsMoveSeaTransport = move as SeaMoveOperationalMove;

                                // A transport through the Red Sea is also counted against the
                                // Atlantic Ocean. This applies only in the ops branch; the retreat
                                // branches compare the region alone.
                                if (opsMoveSeaTransport.SeaRegionTransportedThrough == regionID
                                    || (opsMoveSeaTransport.SeaRegionTransportedThrough == MapInfo.RegionID.RedSea && regionID == MapInfo.RegionID.AtlanticOcean) // a hack because of convoys...
                                    )
                                {
                                    // ok, subtract any fleet from this one to be fair (the last fleet to enter the transport...)

                                    int totalPiecesToReturnFromOtherCounties = 0;

                                    // France's share of friendly losses is reported separately.
                                    // France uses only FrenchFleetLosses. Great Britain in an
                                    // Allied mode uses the rest: with 3 friendly losses and 1
                                    // French, Britain loses 2. Anyone else, including Great
                                    // Britain in an Axis mode, uses the full friendly count.
                                    if (countryRequestedLookupID == MapInfo.CountryID.France)
                                        totalPiecesToReturnFromOtherCounties = opsMoveSeaTransport.FrenchFleetLosses;
                                    else if (countryRequestedLookupID == MapInfo.CountryID.GreatBritain && (currentUIMode == UIMode.AlliedInitialOps || currentUIMode == UIMode.AlliedBreakthroughOpsMovement))
                                        totalPiecesToReturnFromOtherCounties = opsMoveSeaTransport.FriendlyFleetLosses - opsMoveSeaTransport.FrenchFleetLosses;
                                    else
                                        totalPiecesToReturnFromOtherCounties = opsMoveSeaTransport.FriendlyFleetLosses;

                                    // One point is removed per loss. If the list has too few
                                    // matching points, the extra passes do nothing instead of
                                    // failing.
                                    for (int i = 0; i < totalPiecesToReturnFromOtherCounties; ++i)
                                    {
                                        // This flag records whether the first search found a
                                        // point. It decides whether the fallback search below
                                        // runs.
                                        bool foundOne = false;
                                        // The first search prefers a point still carrying
                                        // transport, so that points already switched to
                                        // WithoutTransport by earlier moves are spared.
                                        foreach (FleetPoint fleetPoint in fleetPoints)
                                        {

                                            // Which side counts as friendly depends only on the UI
                                            // mode. Axis modes mean Germany or Italy; all other
                                            // modes here mean USSR, France or Great Britain.
                                            bool friendlyTransport = false;
                                            // find fleetpoint of a friendly country...
                                            if (currentUIMode == UIMode.AxisInitialOps || currentUIMode == UIMode.AxisBreakthroughOpsMovement)
                                                friendlyTransport = fleetPoint.CountryOwner == MapInfo.CountryID.Germany ||
                                                            fleetPoint.CountryOwner == MapInfo.CountryID.Italy;
                                            else
                                                friendlyTransport = fleetPoint.CountryOwner == MapInfo.CountryID.USSR ||
                                                            fleetPoint.CountryOwner == MapInfo.CountryID.France ||
                                                            fleetPoint.CountryOwner == MapInfo.CountryID.GreatBritain;

                                            // Only a friendly point owned by the requested country
                                            // may be removed. Points of allies in the same region
                                            // stay.
                                            if (friendlyTransport)
                                            {
                                                // found one in the fleet points returned bu the engine...
                                                if (!fleetPoint.WithoutTransport)
                                                    if (fleetPoint.CountryOwner == countryRequestedLookupID)
                                                    {
                                                        // found one...
                                                        fleetPoints.Remove(fleetPoint);
                                                        // Setting this flag keeps the fallback search from
                                                        // removing a second point for the same loss.
                                                        foundOne = true;
                                                        // The break has to come straight after Remove,
                                                        // because changing a List<T> while a foreach is
                                                        // still walking it makes the next MoveNext throw
                                                        // InvalidOperationException. Leaving the loop at
                                                        // once keeps the removal legal and takes off exactly
                                                        // one point per outer pass.
                                                        break; // we are done with this fleet point, so go to the next one
                                                    }
                                            }
                                        }

                                        // the foundOne is here because France has weird rules...

                                        // ooh, now we are in real trouble.  The transported pieces are still 
                                        // there and we really have to fake things out...

                                        if (!foundOne)
                                        {
                                            // The fallback search drops the WithoutTransport
                                            // condition. A loss can then still be shown when every
                                            // remaining point of this country has already been
                                            // marked as transporting.
                                            foreach (FleetPoint fleetPoint in fleetPoints)
                                            {
                                                // This is the same friendly test as the first
                                                // search, so the fallback can only widen the choice
                                                // to points that are already marked.
                                                bool friendlyTransport = false;
                                                // find fleetpoint of a friendly country...
                                                if (currentUIMode == UIMode.AxisInitialOps || currentUIMode == UIMode.AxisBreakthroughOpsMovement)
                                                    friendlyTransport = fleetPoint.CountryOwner == MapInfo.CountryID.Germany ||
                                                                fleetPoint.CountryOwner == MapInfo.CountryID.Italy;
                                                else
                                                    friendlyTransport = fleetPoint.CountryOwner == MapInfo.CountryID.USSR ||
                                                                fleetPoint.CountryOwner == MapInfo.CountryID.France ||
                                                                fleetPoint.CountryOwner == MapInfo.CountryID.GreatBritain;

                                                // As in the first search, only the requested
                                                // country's friendly points are candidates.
                                                if (friendlyTransport)
                                                {
                                                    // found one in the fleet points returned bu the engine...
                                                    {
                                                        if (fleetPoint.CountryOwner == countryRequestedLookupID)
                                                        {
                                                            // found one...
                                                            fleetPoints.Remove(fleetPoint);
                                                            // This flag is not read again after the fallback. It
                                                            // is set for symmetry with the first search.
                                                            foundOne = true;
                                                            // Leaving the loop right after Remove is what keeps
                                                            // the List<T> enumerator valid. Without this break,
                                                            // the next step of the foreach would throw.
                                                            break; // we are done with this fleet point, so go to the next one
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    // the potential enemy losses - all are to be removed for these players...

                                    if (opsMoveSeaTransport.EnemyFleetLosses > 0)
                                    {
                                        // This mirrors the friendly-loss split, but the Great
                                        // Britain case applies in the opposite modes: enemy losses
                                        // minus French losses when the mode is not Allied. For
                                        // France the count is FrenchFleetLosses even though the
                                        // loop that follows deletes non-friendly points.
                                        int howManyFleetsShouldIBreakHere = 0;

                                        if (countryRequestedLookupID == MapInfo.CountryID.France)
                                            howManyFleetsShouldIBreakHere = opsMoveSeaTransport.FrenchFleetLosses;
                                        else if (countryRequestedLookupID == MapInfo.CountryID.GreatBritain && (currentUIMode != UIMode.AlliedInitialOps && currentUIMode != UIMode.AlliedBreakthroughOpsMovement))
                                            howManyFleetsShouldIBreakHere = opsMoveSeaTransport.EnemyFleetLosses - opsMoveSeaTransport.FrenchFleetLosses;
                                        else
                                            howManyFleetsShouldIBreakHere = opsMoveSeaTransport.EnemyFleetLosses;

                                        // One non-friendly point owned by the requested country is
                                        // removed per pass. If none exists, the pass leaves the
                                        // list unchanged.
                                        for (int i = 0; i < howManyFleetsShouldIBreakHere; ++i)
                                        {
                                            foreach (FleetPoint fleetPoint in fleetPoints)
                                            {
                                                bool friendlyTransport = false;
                                                // find fleetpoint of a friendly country...
                                                if (currentUIMode == UIMode.AxisInitialOps || currentUIMode == UIMode.AxisBreakthroughOpsMovement)
                                                    friendlyTransport = fleetPoint.CountryOwner == MapInfo.CountryID.Germany ||
                                                                fleetPoint.CountryOwner == MapInfo.CountryID.Italy;
                                                else
                                                    friendlyTransport = fleetPoint.CountryOwner == MapInfo.CountryID.USSR ||
                                                                fleetPoint.CountryOwner == MapInfo.CountryID.France ||
                                                                fleetPoint.CountryOwner == MapInfo.CountryID.GreatBritain;

                                                // Here the test is inverted. Only points whose owner
                                                // is outside the moving side's set are removed, so
                                                // these are the opponent's points for the given
                                                // mode.
                                                if (!friendlyTransport) // note the "!"
                                                {
                                                    // found one in the fleet points returned bu the engine...
                                                    {
                                                        if (fleetPoint.CountryOwner == countryRequestedLookupID)
                                                        {
                                                            // found one...
                                                            fleetPoints.Remove(fleetPoint);
                                                            // Each outer pass removes at most one point, and the
                                                            // break after Remove is what keeps the foreach from
                                                            // throwing. If nothing matches, the pass removes
                                                            // nothing, so the count of removals can end up below
                                                            // howManyFleetsShouldIBreakHere.
                                                            break; // we are done with this fleet point, so go to the next one
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }



                                    // now, add the number of fleet points associated with the sea transport to the battle that
                                    // are pieces that are being transported...  be paranoid, only take the number of pieces
                                    // that correspond to the given country (not all of the pieces)...

                                    int numPiecesTransported = opsMoveSeaTransport.NumberOfPiecesTransported;
                                    // France and Britiain gets extra treatment...
                                    if (countryRequestedLookupID == MapInfo.CountryID.France ||
                                        countryRequestedLookupID == MapInfo.CountryID.GreatBritain)
                                    {
                                        // For France and Great Britain, only that country's own
                                        // share of the transported pieces is counted, not the
                                        // move's total. Every other country uses
                                        // NumberOfPiecesTransported as it stands.
                                        numPiecesTransported = opsMoveSeaTransport.GetNumOfCountryTransported(countryRequestedLookupID);

                                        if (countryRequestedLookupID == MapInfo.CountryID.GreatBritain)
                                        {
                                            // may also be USA and Free French assets...
                                            numPiecesTransported += opsMoveSeaTransport.GetNumOfCountryTransported(MapInfo.CountryID.USA);
                                            // Great Britain also carries the USA and Free France
                                            // shares. For example, 2 British, 1 USA and 1 Free
                                            // French pieces give 4.
                                            numPiecesTransported += opsMoveSeaTransport.GetNumOfCountryTransported(MapInfo.CountryID.FreeFrance);
                                        }

                                        // must take this into account for amphibious assault

                                        if (opsMoveSeaTransport.AroundTheCapeAmphibiousAssault)
                                            numPiecesTransported *= 2;
                                    }

                                    // Each transported piece marks one friendly point as
                                    // WithoutTransport. Points already marked are skipped, so
                                    // earlier moves and this move never mark the same point twice.
                                    // When the points run out, the extra passes do nothing.
                                    for (int i = 0; i < numPiecesTransported; ++i)
                                    {
                                        foreach (FleetPoint fleetPoint in fleetPoints)
                                        {
                                            // find fleetpoint of a friendly country...
                                            if (currentUIMode == UIMode.AxisInitialOps || currentUIMode == UIMode.AxisBreakthroughOpsMovement)
                                            {
                                                // In Axis modes, only German or Italian points can
                                                // be marked for an Axis transport.
                                                if (fleetPoint.CountryOwner == MapInfo.CountryID.Germany ||
                                                    fleetPoint.CountryOwner == MapInfo.CountryID.Italy)
                                                {
                                                    if (!fleetPoint.WithoutTransport)
                                                    {
                                                        // The point stays in the list and only changes its
                                                        // state. Later searches that look for
                                                        // !WithoutTransport will skip it.
                                                        fleetPoint.WithoutTransport = true; // now, take it away from the transport...
                                                        break;
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // On the Allied side, USA is a possible owner here,
                                                // although the friendly test used for losses leaves
                                                // it out. Free France is never matched.
                                                if (fleetPoint.CountryOwner == MapInfo.CountryID.France ||
                                                    fleetPoint.CountryOwner == MapInfo.CountryID.GreatBritain ||
                                                    fleetPoint.CountryOwner == MapInfo.CountryID.USSR ||
                                                    fleetPoint.CountryOwner == MapInfo.CountryID.USA) // NOTE: THIS CAN NEVER BE FREE FRENCH
                                                {
                                                    if (!fleetPoint.WithoutTransport) // was not set already by removal of transported pieces...
                                                    {
                                                        fleetPoint.WithoutTransport = true; // now, take it away from the transport...
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // if here, then this sea region might be under the mouse, but not a part of the ops move in question


                        // now for the problems with having the convoys visible in real time for the Axis, the sea move in progress...

                        if (seaMoveInProgress != null)
                        {
                            // The transport still being set up gets the same region test as
                            // recorded ones, including the Red Sea to Atlantic link.
                            if (seaMoveInProgress.SeaRegionTransportedThrough == regionID
                                    || (seaMoveInProgress.SeaRegionTransportedThrough == MapInfo.RegionID.RedSea && regionID == MapInfo.RegionID.AtlanticOcean) // a hack because of convoys...
                                    )
                            {
                                // OK, we cannot do the same code as we did before, since the seaMove may not have all fleets removed given the convoy
                                // was interfered with by enemy subs, for example, so we have to cut to the chase and simply 
                                    
                                // now, add the number of fleet points associated with the sea transport to the battle that
                                // are pieces that are being transported...  be paranoid, only take the number of pieces
                                // that correspond to the given country (not all of the pieces)...

                                int numPiecesTransported = seaMoveInProgress.NumberOfPiecesTransported;
                                // France and GB get extra treatment...
                                if (countryRequestedLookupID == MapInfo.CountryID.France ||
                                    countryRequestedLookupID == MapInfo.CountryID.GreatBritain)                               
                                {
                                    // Only pieces are marked here, never removed. Losses are not
                                    // known yet for a move still in progress, so no subtraction
                                    // steps come first.
                                    numPiecesTransported = seaMoveInProgress.GetNumOfCountryTransported(countryRequestedLookupID);

                                    if (countryRequestedLookupID == MapInfo.CountryID.GreatBritain)
                                    {
                                        // may also be USA and Free French assets...
                                        numPiecesTransported += seaMoveInProgress.GetNumOfCountryTransported(MapInfo.CountryID.USA);
                                        // As for recorded moves, Great Britain's count takes in
                                        // the USA and Free France shares. An around-the-Cape
                                        // assault then doubles it: 3 becomes 6.
                                        numPiecesTransported += seaMoveInProgress.GetNumOfCountryTransported(MapInfo.CountryID.FreeFrance);
                                    }

                                    // must take this into account for amphibious assault
                                    if (seaMoveInProgress.AroundTheCapeAmphibiousAssault)
                                        numPiecesTransported *= 2;
                                }


                                // Each counted piece marks one friendly point that is still
                                // unmarked. The points are marked in list order.
                                for (int i = 0; i < numPiecesTransported; ++i)
                                {
                                    foreach (FleetPoint fleetPoint in fleetPoints)
                                    {
                                        // find fleetpoint of a friendly country...
                                        if (currentUIMode == UIMode.AxisInitialOps || currentUIMode == UIMode.AxisBreakthroughOpsMovement)
                                        {
                                            // Only Axis points are candidates in Axis modes.
                                            if (fleetPoint.CountryOwner == MapInfo.CountryID.Germany ||
                                                fleetPoint.CountryOwner == MapInfo.CountryID.Italy)
                                            {
                                                // Points already marked by recorded moves above are
                                                // skipped, so their effects add up.
                                                if (!fleetPoint.WithoutTransport)
                                                {
                                                    // Marking the point, not removing it, keeps it in
                                                    // the list but shows it as carrying a transport.
                                                    fleetPoint.WithoutTransport = true; // now, take it away from the transport...
                                                    // Stopping after one mark makes each pass of the
                                                    // outer loop match exactly one piece.
                                                    break;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // On the Allied side, USA points may be marked, but
                                            // Free French points never are.
                                            if (fleetPoint.CountryOwner == MapInfo.CountryID.France ||
                                                fleetPoint.CountryOwner == MapInfo.CountryID.GreatBritain ||
                                                fleetPoint.CountryOwner == MapInfo.CountryID.USSR ||
                                                fleetPoint.CountryOwner == MapInfo.CountryID.USA) // NOTE: THIS CAN NEVER BE FREE FRENCH
                                            {
                                                // Stopping at the first unmarked point here is what
                                                // spreads the marks one piece at a time.
                                                if (!fleetPoint.WithoutTransport) // was not set already by removal of transported pieces...
                                                {
                                                    // The point stays in the returned list, only flipped
                                                    // to WithoutTransport.
                                                    fleetPoint.WithoutTransport = true; // now, take it away from the transport...
                                                    // One mark per outer pass.
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }                               
                            }
                        }
                    }

                    else if ((currentUIMode == UIMode.AxisInitialCombatPhase) || (currentUIMode == UIMode.AlliedInitialCombatPhase))
                    {
                        // we may have to change the points because of a retreat before combat

                        
                        foreach (CombatMove combatMove in combatMoves)
                        {
                            // Only combat moves that retreat before combat can have moved fleets
                            // through a sea region, so all others are ignored.
                            if (combatMove.RetreatBeforeCombat)
                            {
                                // Each retreat is checked like an ops move, but without the Red
                                // Sea to Atlantic link.
                                foreach (OperationalMove move in combatMove.GetListOfRetreats())
                                {
                                    // see if this region matches a sea transport (which gets special handling)
                                    if (move is SeaMoveOperationalMove)
                                    {
                                        // The is test above guarantees this cast succeeds.
                                        SeaMoveOperationalMove opsMoveSeaTransport = move as SeaMoveOperationalMove;

                                        // Only an exact region match counts in the retreat
                                        // branches.
                                        if (opsMoveSeaTransport.SeaRegionTransportedThrough == regionID
                                        )
                                        {
                                            // OK now, this is the tricky bit...

                                            // ok, subtract any fleet from this one to be fair (the last fleet to enter the transport...)

                                            int totalPiecesToReturnFromOtherCounties = 0;

                                            // The friendly side is flipped in this branch compared
                                            // to the ops branch. Great Britain's reduced count
                                            // applies in the Axis combat phase, where the
                                            // retreating side is Allied.
                                            if (countryRequestedLookupID == MapInfo.CountryID.France)
                                                totalPiecesToReturnFromOtherCounties = opsMoveSeaTransport.FrenchFleetLosses;
                                            else if (countryRequestedLookupID == MapInfo.CountryID.GreatBritain && currentUIMode == UIMode.AxisInitialCombatPhase)
                                                totalPiecesToReturnFromOtherCounties = opsMoveSeaTransport.FriendlyFleetLosses - opsMoveSeaTransport.FrenchFleetLosses;
                                            else
                                                totalPiecesToReturnFromOtherCounties = opsMoveSeaTransport.FriendlyFleetLosses;

                                            // One removal per friendly loss. Passes that find no
                                            // match change nothing.
                                            for (int i = 0; i < totalPiecesToReturnFromOtherCounties; ++i)
                                            {
                                                // This flag starts each loss unresolved, so the
                                                // fallback runs only when the first search fails.
                                                bool foundOne = false;
                                                // The first search again looks for an unmarked point
                                                // of the requested country.
                                                foreach (FleetPoint fleetPoint in fleetPoints)
                                                {

                                                    // In the Allied combat phase, the retreating
                                                    // friendly side is the Axis, so Germany and Italy
                                                    // count as friendly here.
                                                    bool friendlyTransport = false;
                                                    // find fleetpoint of a friendly country...
                                                    if (currentUIMode == UIMode.AlliedInitialCombatPhase)
                                                        friendlyTransport = fleetPoint.CountryOwner == MapInfo.CountryID.Germany ||
                                                                    fleetPoint.CountryOwner == MapInfo.CountryID.Italy;
                                                    else
                                                        friendlyTransport = fleetPoint.CountryOwner == MapInfo.CountryID.USSR ||
                                                                    fleetPoint.CountryOwner == MapInfo.CountryID.France ||
                                                                    fleetPoint.CountryOwner == MapInfo.CountryID.GreatBritain;

                                                    // Only friendly points of the requested country
                                                    // qualify.
                                                    if (friendlyTransport)
                                                    {
                                                        // found one in the fleet points returned bu the engine...
                                                        if (!fleetPoint.WithoutTransport)
                                                            if (fleetPoint.CountryOwner == countryRequestedLookupID)
                                                            {
                                                                // found one...
                                                                fleetPoints.Remove(fleetPoint);
                                                                // This keeps the fallback from removing a second
                                                                // point.
                                                                foundOne = true;
                                                                // The break right after Remove is needed to avoid an
                                                                // enumeration exception.
                                                                break; // we are done with this fleet point, so go to the next one
                                                            }
                                                    }
                                                }

                                                // the foundOne is here because France has weird rules...

                                                // ooh, now we are in real trouble.  The transported pieces are still 
                                                // there and we really have to fake things out...

                                                if (!foundOne)
                                                {
                                                    // The fallback accepts points already marked
                                                    // WithoutTransport.
                                                    foreach (FleetPoint fleetPoint in fleetPoints)
                                                    {
                                                        // This uses the same mode-flipped friendly test.
                                                        bool friendlyTransport = false;
                                                        // find fleetpoint of a friendly country...
                                                        if (currentUIMode == UIMode.AlliedInitialCombatPhase)
                                                            friendlyTransport = fleetPoint.CountryOwner == MapInfo.CountryID.Germany ||
                                                                        fleetPoint.CountryOwner == MapInfo.CountryID.Italy;
                                                        else
                                                            friendlyTransport = fleetPoint.CountryOwner == MapInfo.CountryID.USSR ||
                                                                        fleetPoint.CountryOwner == MapInfo.CountryID.France ||
                                                                        fleetPoint.CountryOwner == MapInfo.CountryID.GreatBritain;

                                                        // Only friendly points of the requested country
                                                        // qualify.
                                                        if (friendlyTransport)
                                                        {
                                                            // found one in the fleet points returned bu the engine...
                                                            {
                                                                if (fleetPoint.CountryOwner == countryRequestedLookupID)
                                                                {
                                                                    // found one...
                                                                    fleetPoints.Remove(fleetPoint);
                                                                    // The flag is not read again after the fallback.
                                                                    foundOne = true;
                                                                    // The break right after Remove keeps the foreach
                                                                    // legal.
                                                                    break; // we are done with this fleet point, so go to the next one
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }

                                            // the potential enemy losses - all are to be removed for these players...

                                            if (opsMoveSeaTransport.EnemyFleetLosses > 0)
                                            {
                                                // The Great Britain reduction applies in the
                                                // opposite mode from the friendly-loss split.
                                                int howManyFleetsShouldIBreakHere = 0;

                                                // For France, FrenchFleetLosses is used here as
                                                // well.
                                                if (countryRequestedLookupID == MapInfo.CountryID.France)
                                                    howManyFleetsShouldIBreakHere = opsMoveSeaTransport.FrenchFleetLosses;
                                                else if (countryRequestedLookupID == MapInfo.CountryID.GreatBritain && currentUIMode != UIMode.AxisInitialCombatPhase)
                                                    howManyFleetsShouldIBreakHere = opsMoveSeaTransport.EnemyFleetLosses - opsMoveSeaTransport.FrenchFleetLosses;
                                                else
                                                    howManyFleetsShouldIBreakHere = opsMoveSeaTransport.EnemyFleetLosses;

                                                // One non-friendly point of the requested country is
                                                // removed per pass.
                                                for (int i = 0; i < howManyFleetsShouldIBreakHere; ++i)
                                                {
                                                    // The search runs in list order, and the first match
                                                    // is taken.
                                                    foreach (FleetPoint fleetPoint in fleetPoints)
                                                    {
                                                        // The friendly side is the same as above, so the
                                                        // inverted test selects the opposing side.
                                                        bool friendlyTransport = false;
                                                        // find fleetpoint of a friendly country...
                                                        if (currentUIMode == UIMode.AlliedInitialCombatPhase)
                                                            friendlyTransport = fleetPoint.CountryOwner == MapInfo.CountryID.Germany ||
                                                                        fleetPoint.CountryOwner == MapInfo.CountryID.Italy;
                                                        else
                                                            friendlyTransport = fleetPoint.CountryOwner == MapInfo.CountryID.USSR ||
                                                                        fleetPoint.CountryOwner == MapInfo.CountryID.France ||
                                                                        fleetPoint.CountryOwner == MapInfo.CountryID.GreatBritain;

                                                        // Only points outside the friendly set are taken.
                                                        if (!friendlyTransport) // note the "!"
                                                        {
                                                            // found one in the fleet points returned bu the engine...
                                                            {
                                                                // Only points owned by the requested country are
                                                                // removed.
                                                                if (fleetPoint.CountryOwner == countryRequestedLookupID)
                                                                {
                                                                    // found one...
                                                                    fleetPoints.Remove(fleetPoint);
                                                                    // The break after Remove is required while
                                                                    // iterating.
                                                                    break; // we are done with this fleet point, so go to the next one
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }

                                            // now, add the number of fleet points associated with the sea transport to the battle that
                                            // are pieces that are being transported...  be paranoid, only take the number of pieces
                                            // that correspond to the given country (not all of the pieces)...

                                            int numPiecesTransported = opsMoveSeaTransport.NumberOfPiecesTransported;

                                            // For Great Britain, the engine's own count of
                                            // unmarked British points in the region is subtracted
                                            // first. For example, 5 pieces with 2 unmarked British
                                            // points leaves 3 marks. The result can fall to zero
                                            // or below, and then the loop below does nothing.
                                            if (countryRequestedLookupID == MapInfo.CountryID.GreatBritain)
                                            {
                                                // must remove fleetpoints of british fleets here...
                                                List<FleetPoint> foundFleetPoints = europeEngulfedGame.GetFleetPointList(countryRequestedLookupID, regionID);

                                                // This second engine query is read, not changed, so
                                                // fleetPoints is unaffected by it.
                                                foreach (FleetPoint fleetPoint in foundFleetPoints)
                                                {
                                                    // Each point still carrying transport reduces the
                                                    // number left to mark by one.
                                                    if (!fleetPoint.WithoutTransport)
                                                        --numPiecesTransported;
                                                }
                                            }

                                            // One friendly point is marked per remaining piece.
                                            for (int i = 0; i < numPiecesTransported; ++i)
                                            {
                                                foreach (FleetPoint fleetPoint in fleetPoints)
                                                {
                                                    // find fleetpoint of a friendly country...
                                                    if (currentUIMode == UIMode.AlliedInitialCombatPhase)
                                                    {
                                                        // The Allied combat phase marks Axis points, in
                                                        // keeping with the flipped friendly side.
                                                        if (fleetPoint.CountryOwner == MapInfo.CountryID.Germany ||
                                                            fleetPoint.CountryOwner == MapInfo.CountryID.Italy)
                                                        {
                                                            // Points already marked are skipped.
                                                            if (!fleetPoint.WithoutTransport)
                                                            {
                                                                // The point stays in the list but is now marked as
                                                                // carrying a transport.
                                                                fleetPoint.WithoutTransport = true; // now, take it away from the transport...
                                                                // One mark per pass.
                                                                break;
                                                            }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // In the Axis combat phase, Allied points including
                                                        // USA are marked. Free French points never are.
                                                        if (fleetPoint.CountryOwner == MapInfo.CountryID.France ||
                                                            fleetPoint.CountryOwner == MapInfo.CountryID.GreatBritain ||
                                                            fleetPoint.CountryOwner == MapInfo.CountryID.USSR ||
                                                            fleetPoint.CountryOwner == MapInfo.CountryID.USA) // NOTE: THIS CAN NEVER BE FREE FRENCH
                                                        {
                                                            // Points already marked are skipped.
                                                            if (!fleetPoint.WithoutTransport) // was not set already by removal of transported pieces...
                                                            {
                                                                // The point is flipped, not removed.
                                                                fleetPoint.WithoutTransport = true; // now, take it away from the transport...
                                                                // One mark per pass.
                                                                break;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if ((currentUIMode == UIMode.AlliedRetreatBeforeCombat) || (currentUIMode == UIMode.AxisRetreatBeforeCombat))
                    {

                        // stored combat moves...

                        foreach (CombatMove combatMove in listOfCombatMovesTakenInCombatPhase)
                        {                            
                            // Combat moves stored from the combat phase are replayed first. The
                            // player's current retreats and the one in progress are then added on
                            // top.
                            foreach (OperationalMove move in combatMove.GetListOfRetreats())
                            {
                                // see if this region matches a sea transport (which gets special handling)
                                if (move is SeaMoveOperationalMove)
                                {
                                    // The is test guarantees the cast succeeds.
                                    SeaMoveOperationalMove opsMoveSeaTransport = move as SeaMoveOperationalMove;

                                    // Only an exact region match counts.
                                    if (opsMoveSeaTransport.SeaRegionTransportedThrough == regionID
                                    )
                                    {
                                        // OK now, this is the tricky bit...

                                        // ok, subtract any fleet from this one to be fair (the last fleet to enter the transport...)

                                        int totalPiecesToReturnFromOtherCounties = 0;

                                        // Great Britain's reduced friendly count applies only in
                                        // the Allied retreat mode.
                                        if (countryRequestedLookupID == MapInfo.CountryID.France)
                                            totalPiecesToReturnFromOtherCounties = opsMoveSeaTransport.FrenchFleetLosses;
                                        else if (countryRequestedLookupID == MapInfo.CountryID.GreatBritain && currentUIMode == UIMode.AlliedRetreatBeforeCombat)
                                            totalPiecesToReturnFromOtherCounties = opsMoveSeaTransport.FriendlyFleetLosses - opsMoveSeaTransport.FrenchFleetLosses;
                                        else
                                            totalPiecesToReturnFromOtherCounties = opsMoveSeaTransport.FriendlyFleetLosses;

                                        // One removal per friendly loss. Passes without a match
                                        // change nothing.
                                        for (int i = 0; i < totalPiecesToReturnFromOtherCounties; ++i)
                                        {
                                            // This flag controls the fallback search.
                                            bool foundOne = false;
                                            // The first search prefers unmarked points.
                                            foreach (FleetPoint fleetPoint in fleetPoints)
                                            {

                                                // In Axis retreat, Germany and Italy are friendly;
                                                // otherwise the Allied three are.
                                                bool friendlyTransport = false;
                                                // find fleetpoint of a friendly country...
                                                if (currentUIMode == UIMode.AxisRetreatBeforeCombat)
                                                    friendlyTransport = fleetPoint.CountryOwner == MapInfo.CountryID.Germany ||
                                                                fleetPoint.CountryOwner == MapInfo.CountryID.Italy;
                                                else
                                                    friendlyTransport = fleetPoint.CountryOwner == MapInfo.CountryID.USSR ||
                                                                fleetPoint.CountryOwner == MapInfo.CountryID.France ||
                                                                fleetPoint.CountryOwner == MapInfo.CountryID.GreatBritain;

                                                // Only friendly points of the requested country
                                                // qualify.
                                                if (friendlyTransport)
                                                {
                                                    // found one in the fleet points returned bu the engine...
                                                    if (!fleetPoint.WithoutTransport)
                                                        if (fleetPoint.CountryOwner == countryRequestedLookupID)
                                                        {
                                                            // found one...
                                                            fleetPoints.Remove(fleetPoint);
                                                            // This stops the fallback for this loss.
                                                            foundOne = true;
                                                            // The break after Remove keeps the enumerator valid.
                                                            break; // we are done with this fleet point, so go to the next one
                                                        }
                                                }
                                            }

                                            // the foundOne is here because France has weird rules...

                                            // ooh, now we are in real trouble.  The transported pieces are still 
                                            // there and we really have to fake things out...

                                            if (!foundOne)
                                            {
                                                // The fallback ignores the WithoutTransport flag.
                                                foreach (FleetPoint fleetPoint in fleetPoints)
                                                {
                                                    // This is the same friendly test.
                                                    bool friendlyTransport = false;
                                                    // find fleetpoint of a friendly country...
                                                    if (currentUIMode == UIMode.AxisRetreatBeforeCombat)
                                                        friendlyTransport = fleetPoint.CountryOwner == MapInfo.CountryID.Germany ||
                                                                    fleetPoint.CountryOwner == MapInfo.CountryID.Italy;
                                                    else
                                                        friendlyTransport = fleetPoint.CountryOwner == MapInfo.CountryID.USSR ||
                                                                    fleetPoint.CountryOwner == MapInfo.CountryID.France ||
                                                                    fleetPoint.CountryOwner == MapInfo.CountryID.GreatBritain;
                                                    
                                                    // Only friendly points of the requested country
                                                    // qualify.
                                                    if (friendlyTransport)
                                                    {
                                                        // found one in the fleet points returned bu the engine...
                                                        {
                                                            if (fleetPoint.CountryOwner == countryRequestedLookupID)
                                                            {
                                                                // found one...
                                                                fleetPoints.Remove(fleetPoint);
                                                                // The flag is not read again after the fallback.
                                                                foundOne = true;
                                                                // The break after Remove keeps the enumerator valid.
                                                                break; // we are done with this fleet point, so go to the next one
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }


                                        // the potential enemy losses - all are to be removed for these players...

                                        if (opsMoveSeaTransport.EnemyFleetLosses > 0)
                                        {
                                            // Great Britain subtracts French losses from enemy
                                            // losses outside the Allied retreat mode.
                                            int howManyFleetsShouldIBreakHere = 0;

                                            // France uses FrenchFleetLosses.
                                            if (countryRequestedLookupID == MapInfo.CountryID.France)
                                                howManyFleetsShouldIBreakHere = opsMoveSeaTransport.FrenchFleetLosses;
                                            else if (countryRequestedLookupID == MapInfo.CountryID.GreatBritain && currentUIMode != UIMode.AlliedRetreatBeforeCombat)
                                                howManyFleetsShouldIBreakHere = opsMoveSeaTransport.EnemyFleetLosses - opsMoveSeaTransport.FrenchFleetLosses;
                                            else
                                                howManyFleetsShouldIBreakHere = opsMoveSeaTransport.EnemyFleetLosses;

                                            // One removal per pass, when a match exists.
                                            for (int i = 0; i < howManyFleetsShouldIBreakHere; ++i)
                                            {
                                                // The first match in list order is removed.
                                                foreach (FleetPoint fleetPoint in fleetPoints)
                                                {
                                                    // This is the same friendly set as above.
                                                    bool friendlyTransport = false;
                                                    // find fleetpoint of a friendly country...
                                                    if (currentUIMode == UIMode.AxisRetreatBeforeCombat)
                                                        friendlyTransport = fleetPoint.CountryOwner == MapInfo.CountryID.Germany ||
                                                                    fleetPoint.CountryOwner == MapInfo.CountryID.Italy;
                                                    else
                                                        friendlyTransport = fleetPoint.CountryOwner == MapInfo.CountryID.USSR ||
                                                                    fleetPoint.CountryOwner == MapInfo.CountryID.France ||
                                                                    fleetPoint.CountryOwner == MapInfo.CountryID.GreatBritain;

                                                    // Only non-friendly points are taken.
                                                    if (!friendlyTransport) // note the "!"
                                                    {
                                                        // found one in the fleet points returned bu the engine...
                                                        {
                                                            // Only points owned by the requested country are
                                                            // removed.
                                                            if (fleetPoint.CountryOwner == countryRequestedLookupID)
                                                            {
                                                                // found one...
                                                                fleetPoints.Remove(fleetPoint);
                                                                // The break after Remove is required while
                                                                // iterating.
                                                                break; // we are done with this fleet point, so go to the next one
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }


                                        // now, add the number of fleet points associated with the sea transport to the battle that
                                        // are pieces that are being transported...  be paranoid, only take the number of pieces
                                        // that correspond to the given country (not all of the pieces)...
                                        int numPiecesTransported;
                                        // The test is on countryRequested, not the lookup ID.
                                        // France counts only its own pieces, while everyone else
                                        // counts the total minus France's: with 5 total and 2
                                        // French, that gives 3.
                                        if (countryRequested == MapInfo.CountryID.France)
                                            numPiecesTransported = opsMoveSeaTransport.GetNumberOfPiecesTransportedForCountry(countryRequested);
                                        else
                                            numPiecesTransported = opsMoveSeaTransport.NumberOfPiecesTransported - opsMoveSeaTransport.GetNumberOfPiecesTransportedForCountry(MapInfo.CountryID.France);

                                        // One point is marked per counted piece.
                                        for (int i = 0; i < numPiecesTransported; ++i)
                                        {
                                            // Points are scanned in list order.
                                            foreach (FleetPoint fleetPoint in fleetPoints)
                                            {
                                                // find fleetpoint of a friendly country...
                                                if (currentUIMode == UIMode.AxisRetreatBeforeCombat)
                                                {
                                                    // In Axis retreat, German or Italian points are
                                                    // the ones marked.
                                                    if (fleetPoint.CountryOwner == MapInfo.CountryID.Germany ||
                                                        fleetPoint.CountryOwner == MapInfo.CountryID.Italy)
                                                    {
                                                        // Points already marked are skipped.
                                                        if (!fleetPoint.WithoutTransport)
                                                        {
                                                            // The point is flipped, not removed.
                                                            fleetPoint.WithoutTransport = true; // now, take it away from the transport...
                                                            // One mark per pass.
                                                            break;
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    // This Allied set includes USA but never Free
                                                    // France.
                                                    if (fleetPoint.CountryOwner == MapInfo.CountryID.France ||
                                                        fleetPoint.CountryOwner == MapInfo.CountryID.GreatBritain ||
                                                        fleetPoint.CountryOwner == MapInfo.CountryID.USSR ||
                                                        fleetPoint.CountryOwner == MapInfo.CountryID.USA) // NOTE: THIS CAN NEVER BE FREE FRENCH
                                                    {
                                                        // Points already marked by stored moves are skipped.
                                                        if (!fleetPoint.WithoutTransport) // was not set already by removal of transported pieces...
                                                        {
                                                            // The point stays in the list.
                                                            fleetPoint.WithoutTransport = true; // now, take it away from the transport...
                                                            // One mark per pass.
                                                            break;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // now, do the same sort of thing with the actual moves from the player...

                        foreach (OperationalMove move in listOfRetreats)
                        {
                            // see if this region matches a sea transport (which gets special handling)
                            if (move is SeaMoveOperationalMove)
                            {
                                // The is test guarantees the cast succeeds.
                                SeaMoveOperationalMove opsMoveSeaTransport = move as SeaMoveOperationalMove;

                                // Only an exact region match counts.
                                if (opsMoveSeaTransport.SeaRegionTransportedThrough == regionID
                                )
                                {
                                    // OK now, this is the tricky bit...

                                    // ok, subtract any fleet from this one to be fair (the last fleet to enter the transport...)

                                    int totalPiecesToReturnFromOtherCounties = 0;

                                    // This split matches the stored-move loop, so Great Britain's
                                    // reduced count applies only in Allied retreat mode.
                                    if (countryRequestedLookupID == MapInfo.CountryID.France)
                                        totalPiecesToReturnFromOtherCounties = opsMoveSeaTransport.FrenchFleetLosses;
                                    else if (countryRequestedLookupID == MapInfo.CountryID.GreatBritain && currentUIMode == UIMode.AlliedRetreatBeforeCombat)
                                        totalPiecesToReturnFromOtherCounties = opsMoveSeaTransport.FriendlyFleetLosses - opsMoveSeaTransport.FrenchFleetLosses;
                                    else
                                        totalPiecesToReturnFromOtherCounties = opsMoveSeaTransport.FriendlyFleetLosses;

                                    // One removal per friendly loss.
                                    for (int i = 0; i < totalPiecesToReturnFromOtherCounties; ++i)
                                    {
                                        // This flag controls the fallback.
                                        bool foundOne = false;
                                        // The first search prefers unmarked points.
                                        foreach (FleetPoint fleetPoint in fleetPoints)
                                        {

                                            // In Axis retreat, Germany and Italy are friendly.
                                            bool friendlyTransport = false;
                                            // find fleetpoint of a friendly country...
                                            if (currentUIMode == UIMode.AxisRetreatBeforeCombat)
                                                friendlyTransport = fleetPoint.CountryOwner == MapInfo.CountryID.Germany ||
                                                            fleetPoint.CountryOwner == MapInfo.CountryID.Italy;
                                            else
                                                friendlyTransport = fleetPoint.CountryOwner == MapInfo.CountryID.USSR ||
                                                            fleetPoint.CountryOwner == MapInfo.CountryID.France ||
                                                            fleetPoint.CountryOwner == MapInfo.CountryID.GreatBritain;

                                            // Only friendly points of the requested country
                                            // qualify.
                                            if (friendlyTransport)
                                            {
                                                // found one in the fleet points returned bu the engine...
                                                if (!fleetPoint.WithoutTransport)
                                                    if (fleetPoint.CountryOwner == countryRequestedLookupID)
                                                    {
                                                        // found one...
                                                        fleetPoints.Remove(fleetPoint);
                                                        // This stops the fallback for this loss.
                                                        foundOne = true;
                                                        // The break after Remove keeps the enumerator valid.
                                                        break; // we are done with this fleet point, so go to the next one
                                                    }
                                            }
                                        }

                                        // the foundOne is here because France has weird rules...

                                        // ooh, now we are in real trouble.  The transported pieces are still 
                                        // there and we really have to fake things out...

                                        if (!foundOne)
                                        {
                                            // The fallback accepts marked points.
                                            foreach (FleetPoint fleetPoint in fleetPoints)
                                            {
                                                // This is the same friendly test.
                                                bool friendlyTransport = false;
                                                // find fleetpoint of a friendly country...
                                                if (currentUIMode == UIMode.AxisRetreatBeforeCombat)
                                                    friendlyTransport = fleetPoint.CountryOwner == MapInfo.CountryID.Germany ||
                                                                fleetPoint.CountryOwner == MapInfo.CountryID.Italy;
                                                else
                                                    friendlyTransport = fleetPoint.CountryOwner == MapInfo.CountryID.USSR ||
                                                                fleetPoint.CountryOwner == MapInfo.CountryID.France ||
                                                                fleetPoint.CountryOwner == MapInfo.CountryID.GreatBritain;


                                                // Only friendly points of the requested country
                                                // qualify.
                                                if (friendlyTransport)
                                                {
                                                    // found one in the fleet points returned bu the engine...
                                                    {
                                                        if (fleetPoint.CountryOwner == countryRequestedLookupID)
                                                        {
                                                            // found one...
                                                            fleetPoints.Remove(fleetPoint);
                                                            // The flag is not read again after the fallback.
                                                            foundOne = true;
                                                            // The break after Remove keeps the enumerator valid.
                                                            break; // we are done with this fleet point, so go to the next one
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    // the potential enemy losses - all are to be removed for these players...

                                    if (opsMoveSeaTransport.EnemyFleetLosses > 0)
                                    {
                                        // Great Britain subtracts French losses outside Allied
                                        // retreat mode.
                                        int howManyFleetsShouldIBreakHere = 0;

                                        // France uses FrenchFleetLosses.
                                        if (countryRequestedLookupID == MapInfo.CountryID.France)
                                            howManyFleetsShouldIBreakHere = opsMoveSeaTransport.FrenchFleetLosses;
                                        else if (countryRequestedLookupID == MapInfo.CountryID.GreatBritain && currentUIMode != UIMode.AlliedRetreatBeforeCombat)
                                            howManyFleetsShouldIBreakHere = opsMoveSeaTransport.EnemyFleetLosses - opsMoveSeaTransport.FrenchFleetLosses;
                                        else
                                            howManyFleetsShouldIBreakHere = opsMoveSeaTransport.EnemyFleetLosses;

                                        // One non-friendly removal per pass.
                                        for (int i = 0; i < howManyFleetsShouldIBreakHere; ++i)
                                        {
                                            // The first match in list order is removed.
                                            foreach (FleetPoint fleetPoint in fleetPoints)
                                            {
                                                // This is the same friendly set.
                                                bool friendlyTransport = false;
                                                // find fleetpoint of a friendly country...
                                                if (currentUIMode == UIMode.AxisRetreatBeforeCombat)
                                                    friendlyTransport = fleetPoint.CountryOwner == MapInfo.CountryID.Germany ||
                                                                fleetPoint.CountryOwner == MapInfo.CountryID.Italy;
                                                else
                                                    friendlyTransport = fleetPoint.CountryOwner == MapInfo.CountryID.USSR ||
                                                                fleetPoint.CountryOwner == MapInfo.CountryID.France ||
                                                                fleetPoint.CountryOwner == MapInfo.CountryID.GreatBritain;

                                                // Only non-friendly points are taken.
                                                if (!friendlyTransport) // note the "!"
                                                {
                                                    // found one in the fleet points returned bu the engine...
                                                    {
                                                        // Only points owned by the requested country are
                                                        // removed.
                                                        if (fleetPoint.CountryOwner == countryRequestedLookupID)
                                                        {
                                                            // found one...
                                                            fleetPoints.Remove(fleetPoint);
                                                            // The break after Remove is required while
                                                            // iterating.
                                                            break; // we are done with this fleet point, so go to the next one
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    // now, add the number of fleet points associated with the sea transport to the battle that
                                    // are pieces that are being transported...  be paranoid, only take the number of pieces
                                    // that correspond to the given country (not all of the pieces)...
                                    int numPiecesTransported;
                                    // France counts its own share, and others count the total
                                    // minus France's share, tested on countryRequested.
                                    if (countryRequested == MapInfo.CountryID.France)
                                        numPiecesTransported = opsMoveSeaTransport.GetNumberOfPiecesTransportedForCountry(countryRequested);
                                    else
                                        numPiecesTransported = opsMoveSeaTransport.NumberOfPiecesTransported - opsMoveSeaTransport.GetNumberOfPiecesTransportedForCountry(MapInfo.CountryID.France);

                                    // One point is marked per counted piece, on top of the marks
                                    // from stored moves.
                                    for (int i = 0; i < numPiecesTransported; ++i)
                                    {
                                        // Points are scanned in list order.
                                        foreach (FleetPoint fleetPoint in fleetPoints)
                                        {
                                            // find fleetpoint of a friendly country...
                                            if (currentUIMode == UIMode.AxisRetreatBeforeCombat)
                                            {
                                                // In Axis retreat, German or Italian points are
                                                // the ones marked.
                                                if (fleetPoint.CountryOwner == MapInfo.CountryID.Germany ||
                                                    fleetPoint.CountryOwner == MapInfo.CountryID.Italy)
                                                {
                                                    // Points already marked are skipped.
                                                    if (!fleetPoint.WithoutTransport)
                                                    {
                                                        // The point is flipped, not removed.
                                                        fleetPoint.WithoutTransport = true; // now, take it away from the transport...
                                                        // One mark per pass.
                                                        break;
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // This set includes USA but never Free France.
                                                if (fleetPoint.CountryOwner == MapInfo.CountryID.France ||
                                                    fleetPoint.CountryOwner == MapInfo.CountryID.GreatBritain ||
                                                    fleetPoint.CountryOwner == MapInfo.CountryID.USSR ||
                                                    fleetPoint.CountryOwner == MapInfo.CountryID.USA) // NOTE: THIS CAN NEVER BE FREE FRENCH
                                                {
                                                    // Marks from earlier loops are respected.
                                                    if (!fleetPoint.WithoutTransport) // was not set already by removal of transported pieces...
                                                    {
                                                        // The point stays in the list.
                                                        fleetPoint.WithoutTransport = true; // now, take it away from the transport...
                                                        // One mark per pass.
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // now, do the same thing about retreat combats, if there is one...

                        if (retreatSeaMoveInProgress != null)
                        {
                            // The retreat still being set up has no losses yet, so only marking is
                            // done, with the same count split as above.
                            if (retreatSeaMoveInProgress.SeaRegionTransportedThrough == regionID
                                )
                            {
                                // this isn't quite true, but because of how hard it is to recreate on screen, we will simply
                                // make them reappear as ops points...

                                int numPiecesTransported;
                                // France counts its own pieces, and others count the total minus
                                // France's.
                                if (countryRequested == MapInfo.CountryID.France)
                                    numPiecesTransported = retreatSeaMoveInProgress.GetNumberOfPiecesTransportedForCountry(countryRequested);
                                else
                                    numPiecesTransported = retreatSeaMoveInProgress.NumberOfPiecesTransported - retreatSeaMoveInProgress.GetNumberOfPiecesTransportedForCountry(MapInfo.CountryID.France);

                                // One point is marked per counted piece.
                                for (int i = 0; i < numPiecesTransported; ++i)
                                {
                                    // Points are scanned in list order.
                                    foreach (FleetPoint fleetPoint in fleetPoints)
                                    {
                                        // find fleetpoint of a friendly country...
                                        if (currentUIMode == UIMode.AxisRetreatBeforeCombat)
                                        {
                                            // In Axis retreat, German or Italian points are the
                                            // ones marked.
                                            if (fleetPoint.CountryOwner == MapInfo.CountryID.Germany ||
                                                fleetPoint.CountryOwner == MapInfo.CountryID.Italy)
                                            {
                                                // Points already marked are skipped.
                                                if (!fleetPoint.WithoutTransport)
                                                {
                                                    // The point is flipped, not removed.
                                                    fleetPoint.WithoutTransport = true; // now, take it away from the transport...
                                                    // One mark per pass.
                                                    break;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // USA may be matched, Free France never.
                                            if (fleetPoint.CountryOwner == MapInfo.CountryID.France ||
                                                fleetPoint.CountryOwner == MapInfo.CountryID.GreatBritain ||
                                                fleetPoint.CountryOwner == MapInfo.CountryID.USSR ||
                                                fleetPoint.CountryOwner == MapInfo.CountryID.USA) // NOTE: THIS CAN NEVER BE FREE FRENCH
                                            {
                                                // Marks from the loops above are respected.
                                                if (!fleetPoint.WithoutTransport) // was not set already by removal of transported pieces...
                                                {
                                                    // The point stays in the list.
                                                    fleetPoint.WithoutTransport = true; // now, take it away from the transport...
                                                    // One mark per pass.
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    else if ((currentUIMode == UIMode.AlliedInitialStrat) || (currentUIMode == UIMode.AxisInitialStrat) ||
                        (currentUIMode == UIMode.AxisBreakthroughStrat) || (currentUIMode == UIMode.AlliedBreakthroughStrat)
                        )
                    {
                        // Strategic moves never remove points. They only mark them as
                        // transporting.
                        foreach (StrategicMove move in listOfStrategicMoves)
                        {
                            // An around-the-Cape move shows in the Atlantic only for Great
                            // Britain. It marks up to four unmarked points of any owner in the
                            // list, and any move of this kind takes this branch regardless of its
                            // sea regions.
                            if (move.AroundTheCape && regionID == MapInfo.RegionID.AtlanticOcean && countryRequestedLookupID == MapInfo.CountryID.GreatBritain)
                            {
                                // This counts only points newly marked by this move, so points
                                // already marked do not use up the four.
                                int numberActuallyTransformed = 0;

                                // The marking runs over the whole list in order.
                                foreach (FleetPoint fp in fleetPoints)
                                {
                                    // Already-marked points are passed over without counting.
                                    if (!fp.WithoutTransport)
                                    {
                                        // The point is flipped to show it is carrying the
                                        // transport.
                                        fp.WithoutTransport = true;
                                        // Each newly marked point counts toward the cap.
                                        ++numberActuallyTransformed;
                                    }
                                    
                                    // The cap is checked after each point, so at most four are
                                    // marked per move. If fewer are unmarked, all of them are
                                    // marked.
                                    if (numberActuallyTransformed >= 4)
                                        break;
                                }
                            }
                            else
                            {
                                // A move passing through several sea regions affects each one it
                                // lists. Matching this region marks one point.
                                foreach (MapInfo.RegionID seaRegion in move.SeaRegions)
                                {
                                    // Only the region being asked about is changed.
                                    if (seaRegion == regionID)
                                    {
                                        // Axis strategic modes mark German or Italian points.
                                        if (currentUIMode == UIMode.AxisInitialStrat || currentUIMode == UIMode.AxisBreakthroughStrat)
                                        {
                                            // The first unmarked point is taken.
                                            foreach (FleetPoint fleetPoint in fleetPoints)
                                            {
                                                // Only Axis points are candidates.
                                                if (fleetPoint.CountryOwner == MapInfo.CountryID.Germany || fleetPoint.CountryOwner == MapInfo.CountryID.Italy)
                                                {
                                                    // Already-marked points are skipped.
                                                    if (!fleetPoint.WithoutTransport)
                                                    {
                                                        // The point is flipped, not removed.
                                                        fleetPoint.WithoutTransport = true; // now, take it away from the transport...
                                                        // One mark per matching region.
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // On the Allied side, the owner of the moving piece
                                            // decides which points may be marked.
                                            foreach (FleetPoint fleetPoint in fleetPoints)
                                            {
                                                // A French piece can only mark a French point.
                                                if (move.Piece.CountryOwner == MapInfo.CountryID.France)
                                                {
                                                    // Only French points qualify.
                                                    if (fleetPoint.CountryOwner == MapInfo.CountryID.France)
                                                    {
                                                        // Already-marked points are skipped.
                                                        if (!fleetPoint.WithoutTransport)
                                                        {
                                                            // The point is flipped, not removed.
                                                            fleetPoint.WithoutTransport = true; // now, take it away from the transport...
                                                            // One mark per matching region.
                                                            break;
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    // Any other Allied piece marks a British or Soviet
                                                    // point. USA and French points are not candidates
                                                    // here.
                                                    if (fleetPoint.CountryOwner == MapInfo.CountryID.GreatBritain || fleetPoint.CountryOwner == MapInfo.CountryID.USSR
                                                        )
                                                    {
                                                        // Already-marked points are skipped.
                                                        if (!fleetPoint.WithoutTransport)
                                                        {
                                                            // The point is flipped, not removed.
                                                            fleetPoint.WithoutTransport = true; // now, take it away from the transport...
                                                            // One mark per matching region.
                                                            break;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if ((currentUIMode == UIMode.AlliedBreakthroughCombat) || (currentUIMode == UIMode.AxisBreakthroughCombat))
                    {                                                
                        // Without a breakthrough combat move, the engine's points are returned
                        // unchanged in these modes.
                        if (breakThroughCombatMove != null)
                        {
                            // Each retreat of the breakthrough combat is handled like a
                            // combat-phase retreat.
                            foreach (OperationalMove move in breakThroughCombatMove.GetListOfRetreats())
                            {
                                // see if this region matches a sea transport (which gets special handling)
                                if (move is SeaMoveOperationalMove)
                                {
                                    // The is test guarantees the cast succeeds.
                                    SeaMoveOperationalMove opsMoveSeaTransport = move as SeaMoveOperationalMove;

                                    // Only an exact region match counts.
                                    if (opsMoveSeaTransport.SeaRegionTransportedThrough == regionID
                                        )
                                    {
                                        // OK now, this is the tricky bit...

                                        // ok, subtract any fleet from this one to be fair (the last fleet to enter the transport...)

                                        int totalPiecesToReturnFromOtherCounties = 0;

                                        // Great Britain's reduced count applies in Axis
                                        // breakthrough combat, where the retreating side is
                                        // Allied.
                                        if (countryRequestedLookupID == MapInfo.CountryID.France)
                                            totalPiecesToReturnFromOtherCounties = opsMoveSeaTransport.FrenchFleetLosses;
                                        else if (countryRequestedLookupID == MapInfo.CountryID.GreatBritain && currentUIMode == UIMode.AxisBreakthroughCombat)
                                            totalPiecesToReturnFromOtherCounties = opsMoveSeaTransport.FriendlyFleetLosses - opsMoveSeaTransport.FrenchFleetLosses;
                                        else
                                            totalPiecesToReturnFromOtherCounties = opsMoveSeaTransport.FriendlyFleetLosses;

                                        // One removal per friendly loss.
                                        for (int i = 0; i < totalPiecesToReturnFromOtherCounties; ++i)
                                        {
                                            // This flag controls the fallback.
                                            bool foundOne = false;
                                            foreach (FleetPoint fleetPoint in fleetPoints)
                                            {

                                                // In Allied breakthrough combat, the retreating
                                                // friendly side is the Axis.
                                                bool friendlyTransport = false;
                                                // find fleetpoint of a friendly country...
                                                if (currentUIMode == UIMode.AlliedBreakthroughCombat)
                                                    friendlyTransport = fleetPoint.CountryOwner == MapInfo.CountryID.Germany ||
                                                                fleetPoint.CountryOwner == MapInfo.CountryID.Italy;
                                                else
                                                    friendlyTransport = fleetPoint.CountryOwner == MapInfo.CountryID.USSR ||
                                                                fleetPoint.CountryOwner == MapInfo.CountryID.France ||
                                                                fleetPoint.CountryOwner == MapInfo.CountryID.GreatBritain;

                                                // Only friendly points of the requested country
                                                // qualify.
                                                if (friendlyTransport)
                                                {
                                                    // found one in the fleet points returned bu the engine...
                                                    if (!fleetPoint.WithoutTransport)
                                                        if (fleetPoint.CountryOwner == countryRequestedLookupID)
                                                        {
                                                            // found one...
                                                            fleetPoints.Remove(fleetPoint);
                                                            // This stops the fallback for this loss.
                                                            foundOne = true;
                                                            // The break after Remove keeps the enumerator valid.
                                                            break; // we are done with this fleet point, so go to the next one
                                                        }
                                                }
                                            }

                                            // the foundOne is here because France has weird rules...

                                            // ooh, now we are in real trouble.  The transported pieces are still 
                                            // there and we really have to fake things out...

                                            if (!foundOne)
                                            {
                                                // The fallback accepts marked points.
                                                foreach (FleetPoint fleetPoint in fleetPoints)
                                                {
                                                    // This is the same friendly test.
                                                    bool friendlyTransport = false;
                                                    // find fleetpoint of a friendly country...
                                                    if (currentUIMode == UIMode.AlliedBreakthroughCombat)
                                                        friendlyTransport = fleetPoint.CountryOwner == MapInfo.CountryID.Germany ||
                                                                    fleetPoint.CountryOwner == MapInfo.CountryID.Italy;
                                                    else
                                                        friendlyTransport = fleetPoint.CountryOwner == MapInfo.CountryID.USSR ||
                                                                    fleetPoint.CountryOwner == MapInfo.CountryID.France ||
                                                                    fleetPoint.CountryOwner == MapInfo.CountryID.GreatBritain;


                                                    // Only friendly points of the requested country
                                                    // qualify.
                                                    if (friendlyTransport)
                                                    {
                                                        // found one in the fleet points returned bu the engine...
                                                        {
                                                            if (fleetPoint.CountryOwner == countryRequestedLookupID)
                                                            {
                                                                // found one...
                                                                fleetPoints.Remove(fleetPoint);
                                                                // The flag is not read again after the fallback.
                                                                foundOne = true;
                                                                // The break after Remove keeps the enumerator valid.
                                                                break; // we are done with this fleet point, so go to the next one
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }

                                        // the potential enemy losses - all are to be removed for these players...

                                        if (opsMoveSeaTransport.EnemyFleetLosses > 0)
                                        {
                                            // Great Britain takes enemy losses minus French
                                            // losses outside Axis breakthrough combat.
                                            int howManyFleetsShouldIBreakHere = 0;

                                            // France uses FrenchFleetLosses.
                                            if (countryRequestedLookupID == MapInfo.CountryID.France)
                                                howManyFleetsShouldIBreakHere = opsMoveSeaTransport.FrenchFleetLosses;
                                            else if (countryRequestedLookupID == MapInfo.CountryID.GreatBritain && currentUIMode != UIMode.AxisBreakthroughCombat)
                                                howManyFleetsShouldIBreakHere = opsMoveSeaTransport.EnemyFleetLosses - opsMoveSeaTransport.FrenchFleetLosses;
                                            else
                                                howManyFleetsShouldIBreakHere = opsMoveSeaTransport.EnemyFleetLosses;

                                            // One non-friendly removal per pass.
                                            for (int i = 0; i < howManyFleetsShouldIBreakHere; ++i)
                                            {
                                                // The first match in list order is removed.
                                                foreach (FleetPoint fleetPoint in fleetPoints)
                                                {
                                                    // This is the same friendly set as above.
                                                    bool friendlyTransport = false;
                                                    // find fleetpoint of a friendly country...
                                                    if (currentUIMode == UIMode.AlliedBreakthroughCombat)
                                                        friendlyTransport = fleetPoint.CountryOwner == MapInfo.CountryID.Germany ||
                                                                    fleetPoint.CountryOwner == MapInfo.CountryID.Italy;
                                                    else
                                                        friendlyTransport = fleetPoint.CountryOwner == MapInfo.CountryID.USSR ||
                                                                    fleetPoint.CountryOwner == MapInfo.CountryID.France ||
                                                                    fleetPoint.CountryOwner == MapInfo.CountryID.GreatBritain;

                                                    // Only non-friendly points are taken.
                                                    if (!friendlyTransport) // note the "!"
                                                    {
                                                        // found one in the fleet points returned bu the engine...
                                                        {
                                                            // Only points owned by the requested country are
                                                            // removed.
                                                            if (fleetPoint.CountryOwner == countryRequestedLookupID)
                                                            {
                                                                // found one...
                                                                fleetPoints.Remove(fleetPoint);
                                                                // The break after Remove is required while
                                                                // iterating.
                                                                break; // we are done with this fleet point, so go to the next one
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }

                                        // now, add the number of fleet points associated with the sea transport to the battle that
                                        // are pieces that are being transported...  be paranoid, only take the number of pieces
                                        // that correspond to the given country (not all of the pieces)...
                                        int numPiecesTransported = opsMoveSeaTransport.NumberOfPiecesTransported;
                                        
                                        // The move's full piece count is used here, with no
                                        // per-country split. One point is marked per piece.
                                        for (int i = 0; i < numPiecesTransported; ++i)
                                        {
                                            // Points are scanned in list order.
                                            foreach (FleetPoint fleetPoint in fleetPoints)
                                            {
                                                // find fleetpoint of a friendly country...
                                                if (currentUIMode == UIMode.AlliedBreakthroughCombat)
                                                {
                                                    // In Allied breakthrough combat, Axis points are the
                                                    // ones marked.
                                                    if (fleetPoint.CountryOwner == MapInfo.CountryID.Germany ||
                                                        fleetPoint.CountryOwner == MapInfo.CountryID.Italy)
                                                    {
                                                        // Points already marked are skipped.
                                                        if (!fleetPoint.WithoutTransport)
                                                        {
                                                            // The point is flipped, not removed.
                                                            fleetPoint.WithoutTransport = true; // now, take it away from the transport...
                                                            // One mark per pass.
                                                            break;
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    // In Axis breakthrough combat, Allied points
                                                    // including USA are marked. Free French points never
                                                    // are.
                                                    if (fleetPoint.CountryOwner == MapInfo.CountryID.France ||
                                                        fleetPoint.CountryOwner == MapInfo.CountryID.GreatBritain ||
                                                        fleetPoint.CountryOwner == MapInfo.CountryID.USSR ||
                                                        fleetPoint.CountryOwner == MapInfo.CountryID.USA) // NOTE: THIS CAN NEVER BE FREE FRENCH
                                                    {
                                                        // Points already marked are skipped.
                                                        if (!fleetPoint.WithoutTransport) // was not set already by removal of transported pieces...
                                                        {
                                                            // The point stays in the list.
                                                            fleetPoint.WithoutTransport = true; // now, take it away from the transport...
                                                            // One mark per pass.
                                                            break;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if ((currentUIMode == UIMode.AlliedFleetTransfer) || (currentUIMode == UIMode.AxisFleetTransfer))
                    {
                        // Each transfer removes one point in its origin region and adds one in its
                        // destination, so both ends reflect the move before it is committed.
                        foreach (FleetTransferMove fleetTransferMove in fleetTransfers)
                        {
                            // find outgoing fleet transport and nuke one of those points..

                            if (fleetTransferMove.SeaRegionIDFrom == regionID)
                            {
                                // check if the fleet or fleet point in question passed...
                                if (fleetTransferMove.CountryOfFleet == countryRequested)
                                    foreach (FleetPoint fleetPoint in fleetPoints)
                                    {
                                        // Only a point still carrying transport can leave, so a
                                        // point already marked stays. This removal matches any
                                        // owner in the list, not just the transfer's country.
                                        if (!fleetPoint.WithoutTransport)
                                        {
                                            // The point is removed outright, not marked.
                                            fleetPoints.Remove(fleetPoint);
                                            // Removing from the list being walked is only legal
                                            // because the loop ends here. This takes off exactly
                                            // one point for each transfer leaving this region.
                                            break;
                                        }
                                    }
                            }

                            else if (fleetTransferMove.SeaRegionIDTo == regionID)
                            {
                                // fake it by adding a fleet point...
                                if (fleetTransferMove.CountryOfFleet == countryRequested ||
                                    (countryRequested == MapInfo.CountryID.Germany && fleetTransferMove.CountryOfFleet == MapInfo.CountryID.Italy) ||
                                     (countryRequested == MapInfo.CountryID.Italy && fleetTransferMove.SeaRegionIDTo == MapInfo.RegionID.MediteraneanSea &&
                                     fleetTransferMove.CountryOfFleet == MapInfo.CountryID.Germany))
                                {
                                    // The added point belongs to the requested country, even when
                                    // an Italian fleet is shown for Germany, or a German fleet in
                                    // the Mediterranean is shown for Italy.
                                    FleetPoint fp = new FleetPoint(countryRequested);
                                    // A transferred fleet is shown as not carrying a transport.
                                    fp.WithoutTransport = true;
                                    // The Moved flag marks this point as having arrived by
                                    // transfer.
                                    fp.Moved = true;
                                    // One point is added per matching transfer, so two transfers
                                    // in give two points.
                                    fleetPoints.Add(fp);
                                }
                            }
                        }
                    }
                }

                // The list returned reflects every adjustment for the current mode. Modes not
                // handled above return the engine's list as it was fetched.
                return fleetPoints;
            }
        }

        #endregion
    }
}
