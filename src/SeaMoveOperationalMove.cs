using System;
using System.Collections.Generic;
using System.Xml;
using System.Windows.Forms;
using System.Drawing;

namespace EuropeEngulfed.NET
{
    /// <summary>
    /// Generic base class for any type of sea move where a unit is moved from a land area to a sea
    /// zone and then to another land area.
    /// 
    /// Override this class to define specific piece moves as well.
    /// </summary>
    class SeaMoveOperationalMove : OperationalMove
    {
        #region member variable

        protected GameController.playerType player;

        protected MapInfo.RegionID disembarkationRegion;

        protected MapInfo.RegionID seaRegionTransportedThrough;

        protected bool enemyNavalInterception;

        protected Dictionary<MapInfo.RegionID, List<PlayingPiece>> piecesEmbarked;

        protected int enemyFleetLosses;

        protected int friendlyFleetLosses;

        protected int frenchFleetLosses;

        protected bool retreatBeforeCombat;

        protected Dictionary<MapInfo.RegionID, List<PlayingPiece>> pieceLosses;

        #endregion

        #region properties

        public bool AroundTheCapeAmphibiousAssault
        {
            get { return aroundTheCapeAmphibiousAssault; }
            set { aroundTheCapeAmphibiousAssault = value; }
        }

        protected bool
            aroundTheCapeAmphibiousAssault = false;

        public GameController.playerType Player
        {
            get { return player; }
        }

        public bool EnemyNavalInterception
        {
            get { return enemyNavalInterception; }
            set { enemyNavalInterception = value; }
        }

        public int EnemyFleetLosses
        {
            get { return enemyFleetLosses; }
            set { enemyFleetLosses = value; }
        }

        public int FrenchFleetLosses
        {
            get { return frenchFleetLosses; }
            set { frenchFleetLosses = value; }
        }

        public int FriendlyFleetLosses
        {
            get { return friendlyFleetLosses; }
            set { friendlyFleetLosses = value; }
        }

        public MapInfo.RegionID SeaRegionTransportedThrough
        {
            get { return seaRegionTransportedThrough; }
        }

        public MapInfo.RegionID DisEmbarkationRegion
        {
            get { return disembarkationRegion; }
        }

        public int NumberOfPiecesTransported
        {
            get
            {
                int count = 0;

                foreach (MapInfo.RegionID rID in piecesEmbarked.Keys)
                {
                    count += piecesEmbarked[rID].Count;
                }

                return count;
            }
        }

        public bool BreakThroughMove
        {
            get
            {
                return breakThroughMove;
            }

            set
            {
                breakThroughMove = value;
            }
        }

        #endregion

        #region Constructor

        public SeaMoveOperationalMove(GameTurn.GameDate gameDate, GameTurn.GamePhase gamePhase, GameController.playerType player, MapInfo.RegionID disembarkationRegion, MapInfo.RegionID seaRegionTransportedThrough)
            : base(gameDate, gamePhase, GameTurn.GameSubPhase.InitialOperationalMovement)
        {
            if (!MapInfo.IsLandRegion(disembarkationRegion) || !MapInfo.IsSeaRegion(seaRegionTransportedThrough))
            {
                throw new InvalidOperationException();
            }

            this.player = player;
            this.disembarkationRegion = disembarkationRegion;
            this.seaRegionTransportedThrough = seaRegionTransportedThrough;
            this.enemyNavalInterception = false;
            this.piecesEmbarked = new Dictionary<MapInfo.RegionID, List<PlayingPiece>>();
            this.enemyFleetLosses = 0;
            this.friendlyFleetLosses = 0;
            this.frenchFleetLosses = 0;
            this.pieceLosses = new Dictionary<MapInfo.RegionID, List<PlayingPiece>>();
            this.retreatBeforeCombat = false;
        }

        public SeaMoveOperationalMove(GameTurn.GameDate gameDate, GameTurn.GamePhase gamePhase, GameTurn.GameSubPhase subPhase, GameController.playerType player, MapInfo.RegionID disembarkationRegion, MapInfo.RegionID seaRegionTransportedThrough, bool retreatBeforeCombatMove)
            : base(gameDate, gamePhase, subPhase)
        {
            if (!MapInfo.IsLandRegion(disembarkationRegion) || !MapInfo.IsSeaRegion(seaRegionTransportedThrough))
            {
                throw new InvalidOperationException();
            }

            this.player = player;
            this.disembarkationRegion = disembarkationRegion;
            this.seaRegionTransportedThrough = seaRegionTransportedThrough;
            this.enemyNavalInterception = false;
            this.piecesEmbarked = new Dictionary<MapInfo.RegionID, List<PlayingPiece>>();
            this.enemyFleetLosses = 0;
            this.friendlyFleetLosses = 0;
            this.frenchFleetLosses = 0;
            this.pieceLosses = new Dictionary<MapInfo.RegionID, List<PlayingPiece>>();
            this.retreatBeforeCombat = retreatBeforeCombatMove;
        }
        #endregion

        /// <summary>
        /// adds a piece embarking from the given region to the list of pieces being transported
        /// </summary>
        /// <param name="embarkationRegion"></param>
        /// <param name="pieceEmbarked"></param>
        public virtual void AddNewEmbarkationPiece(MapInfo.RegionID embarkationRegion, PlayingPiece pieceEmbarked)
        {
            //first of all add this piece to the new list of pieces
            if (!piecesEmbarked.ContainsKey(embarkationRegion))
            {
                piecesEmbarked.Add(embarkationRegion, new List<PlayingPiece>());
            }

            piecesEmbarked[embarkationRegion].Add(pieceEmbarked);
        }

        public void AddPieceLost(PlayingPiece pieceLost)
        {
            // Pieces are matched with Equals, not by reference, so equal pieces are told apart by
            // counting. A region can take another loss only while it has more embarked pieces
            // equal to pieceLost than recorded losses. Two equal infantry embarked and one already
            // lost leaves room for one more.
            bool addedToLosses = false;
            int countOfPiecesOfThisTypeInEmbarkationWaitingRegion;

            //go through the embarkation areas and see if we have
            //any pieces embarked from there, if so, see if there are any pieces of this type on the list
            //that have not been lost yet
            //pick out the first one to mark as lost, and put it in the losses list
            foreach (MapInfo.RegionID embarkationRegion in piecesEmbarked.Keys)
            {
                //see if we have any pieces of this type embarked
                countOfPiecesOfThisTypeInEmbarkationWaitingRegion = 0;

                foreach (PlayingPiece piece in piecesEmbarked[embarkationRegion])
                {
                    if (piece.Equals(pieceLost))
                    {
                        countOfPiecesOfThisTypeInEmbarkationWaitingRegion++;
                    }
                }

                if (countOfPiecesOfThisTypeInEmbarkationWaitingRegion > 0)
                {
                    //moving units embarked from here, so see if we have any of these
                    //already lost from this region, as we need to find one that hasen't already
                    //been lost. Of course, if there aren't any in the list already then we are clear
                    //and can use this piece we have been handed
                    if (pieceLosses.ContainsKey(embarkationRegion))
                    {
                        foreach (PlayingPiece piece in pieceLosses[embarkationRegion])
                        {
                            if (piece.Equals(pieceLost))
                            {
                                countOfPiecesOfThisTypeInEmbarkationWaitingRegion--;
                            }
                        }

                        if (countOfPiecesOfThisTypeInEmbarkationWaitingRegion > 0)
                        {
                            //OK, we still have one of this type that has not yet been determined
                            //as lost, so add this one to the losses list, as it must be
                            //included in these ones
                            pieceLosses[embarkationRegion].Add(pieceLost);
                            addedToLosses = true;
                            break;
                        }
                    }
                    else
                    {
                        //no losses recorded for this region yet, so add the list
                        //and add this piece to it
                        pieceLosses.Add(embarkationRegion, new List<PlayingPiece>());

                        pieceLosses[embarkationRegion].Add(pieceLost);
                        addedToLosses = true;
                        break;
                    }
                }
            }

            if (!addedToLosses)
            {
                // A loss that matches no embarked piece with spare capacity is an error, so
                // callers must record losses only for pieces that are actually embarked.
                throw new System.InvalidOperationException("Should not be possible to not find a region to remove a piece lost in naval combat"); 
            }
        }

        /// <summary>
        /// Sea moves process land region blocks when the stack leaves a land region, remove them from the list here
        /// otherwise we would process the list twice - as the move from the land area will process the line
        /// as well as the destination, both would be processed
        /// </summary>
        /// <param name="listToModify"></param>
        /// <param name="region"></param>
        /// <param name="processDisembarkation"></param>
        public virtual void ProcessBlockListModification(List<Block> listToModify, MapInfo.RegionID region, bool processDisembarkation)
        {
            //if this region (need to be a land region, as a sea move does not start in a sea area!)
            //has any pieces being transported from it, now it is time to move those pieces out of that
            //region, so remove them from the list so that we don't process the remove again
            if (piecesEmbarked.ContainsKey(region))
            {
                foreach (PlayingPiece piece in piecesEmbarked[region])
                {
                    if (piece is Block)
                    {
                        foreach (Block b in listToModify)
                        {
                            if (b.Equals((Block)piece))
                            {
                                // Only the first matching block is removed per embarked piece. Two
                                // equal embarked blocks therefore take out two list entries, one
                                // on each pass. The break is needed because removing from a list
                                // during foreach invalidates the enumerator.
                                listToModify.Remove(b);
                                break;
                            }
                        }
                    }
                }
            }

            //now check if this region is the region we are disembarking into, if we are then add all the pieces coming from all regions into this list
            if (processDisembarkation)
            {
                if (disembarkationRegion == region)
                {
                    foreach (MapInfo.RegionID sourceRegion in piecesEmbarked.Keys)
                    {
                        //this type is allowed for, as sea moves only pass GSU and Block type pieces around when moving into the new region
                        foreach (PlayingPiece piece in piecesEmbarked[sourceRegion])
                        {
                            if (piece is Block)
                            {
                                // Blocks are added by reference, so this Moved flag is set on the
                                // embarked instances themselves. GSUs below are copied instead.
                                piece.Moved = true;
                                listToModify.Add((Block)piece);
                            }
                        }
                    }

                    // Losses are removed only after every embarked piece has been added, so one
                    // equal entry leaves the list for each recorded loss.
                    foreach (MapInfo.RegionID lossesFromThisRegion in pieceLosses.Keys)
                    {
                        foreach (PlayingPiece pieceLost in pieceLosses[lossesFromThisRegion])
                        {
                            if (pieceLost is Block)
                            {
                                //find the embarked copy first
                                foreach (PlayingPiece piece in listToModify)
                                {
                                    if (piece.Equals(pieceLost))
                                    {
                                        //found the embarked version
                                        listToModify.Remove((Block)piece);

                                        break;
                                    }
                                }
                            }
                        } //looking through the losses from this source region
                    }//looking through the different regions and losses they had (but not any more, as they are dead!)
                }
            }
        }

        /// <summary>
        /// Sea moves process land region blocks when the stack leaves a land region, remove them from the list here
        /// otherwise we would process the list twice - as the move from the land area will process the line
        /// as well as the destination, both would be processed
        /// </summary>
        /// <param name="listToModify"></param>
        /// <param name="region"></param>
        /// <param name="processDisembarkation"></param>
        public void ProcessGSUListModification(List<GroundSupportUnit> listToModify, MapInfo.RegionID region, bool processDisembarkation)
        {
            //if this region (need to be a land region, as a sea move does not start in a sea area!)
            //has any pieces being transported from it, now it is time to move those pieces out of that
            //region, so remove them from the list so that we don't process the remove again
            if (piecesEmbarked.ContainsKey(region))
            {
                foreach (PlayingPiece piece in piecesEmbarked[region])
                {
                    if (piece is GroundSupportUnit)
                    {
                        foreach (GroundSupportUnit gsu in listToModify)
                        {
                            if (gsu.Equals((GroundSupportUnit)piece))
                            {
                                listToModify.Remove(gsu);
                                break;
                            }
                        }
                    }
                }
            }

            //now check if this region is the region we are disembarking into, if we are then add all the pieces coming from all regions into this list
            if (processDisembarkation)
            {
                if (disembarkationRegion == region)
                {
                    foreach (MapInfo.RegionID sourceRegion in piecesEmbarked.Keys)
                    {
                        //this type is allowed for, as sea moves only pass GSU and Block type pieces around when moving into the new region
                        foreach (PlayingPiece piece in piecesEmbarked[sourceRegion])
                        {
                            if (piece is GroundSupportUnit)
                            {
                                // The copy keeps the moved flag on the destination list, while the
                                // original embarked piece can later be put back to its earlier
                                // state.
                                GroundSupportUnit newPiece = (GroundSupportUnit)piece.Copy();
                                //just note that this is a unique copy of a piece, and not a reference to the original
                                //as the original will be set back to its original state, but this one must retain the moved flag
                                newPiece.Moved = true;
                                listToModify.Add(newPiece);
                            }
                        }
                    }

                    foreach (MapInfo.RegionID lossesFromThisRegion in pieceLosses.Keys)
                    {
                        foreach (PlayingPiece pieceLost in pieceLosses[lossesFromThisRegion])
                        {
                            if (pieceLost is GroundSupportUnit)
                            {
                                //find the embarked copy first
                                foreach (PlayingPiece piece in listToModify)
                                {
                                    if (piece.Equals(pieceLost))
                                    {
                                        //found the embarked version
                                        listToModify.Remove((GroundSupportUnit)piece);

                                        break;
                                    }
                                }
                            }
                        } //looking through the losses from this source region
                    }//looking through the different regions and losses they had (but not any more, as they are dead!)
                }
            }
        }

        protected override void ProcessMove(GameState gameState)
        {
            LandRegionState disembarkationRegionState = (LandRegionState)gameState.GetRegionState(disembarkationRegion);
            SeaRegionState seaRegionState = (SeaRegionState)gameState.GetRegionState(seaRegionTransportedThrough);

            //firstly piece losses and naval combat losses
            //need to remove the pieces from the appropriate regions, back into their supply force pools!
            LandRegionState sourceRegionState;

            // Lost pieces go back to the force pool before any piece moves, while they are still
            // in their source regions.
            foreach (MapInfo.RegionID sourceRegion in pieceLosses.Keys)
            {
                sourceRegionState = (LandRegionState)gameState.GetRegionState(sourceRegion);

                foreach (PlayingPiece piece in pieceLosses[sourceRegion])
                {
                    sourceRegionState.ReturnPlayingPieceToForcePool(gameState, piece);
                }
            }

            //now process the fleet losses, if any, removing points that still have transports
            //first and only then points already without transports
            int fleetLossesRemaining;
            bool removedPoint;
            int fleetIndex;
            bool fleetPointRemovedByType;

            if (enemyFleetLosses > 0 || friendlyFleetLosses > 0)
            {
                // For an Axis mover the enemy losses are split. frenchFleetLosses come from French
                // points and the rest from other Allied points, so 3 enemy losses with 1 French
                // removes 1 French and 2 others. For an Allied mover, frenchFleetLosses is not
                // used here.
                if (enemyFleetLosses > 0)
                {
                    if (player == GameController.playerType.AlliedPlayer)
                    {
                        seaRegionState.RemoveAxisFleetPoints(enemyFleetLosses);
                    }
                    else
                    {
                        seaRegionState.RemoveFrenchFleetPoints(frenchFleetLosses);
                        seaRegionState.RemoveNonFrenchAlliedFleetPoints(enemyFleetLosses - frenchFleetLosses);
                    }
                }

                if (friendlyFleetLosses > 0)
                {
                    fleetLossesRemaining = friendlyFleetLosses;

                    //remove british losses first
                    if (player == GameController.playerType.AlliedPlayer)
                        fleetLossesRemaining -= frenchFleetLosses;

                    for (int loss = 0; loss < fleetLossesRemaining; loss++)
                    {
                        //first remove British or German figures which are non-transports until we run out
                        removedPoint = false;
                        fleetIndex = 0;

                        // GetFleetPointAt returns null past the last point, which ends the scan.
                        // Points that still carry transports are taken first, so flipped points
                        // survive as long as possible.
                        for (; seaRegionState.GetFleetPointAt(fleetIndex) != null; fleetIndex++)
                        {
                            fleetPointRemovedByType = (player == GameController.playerType.AxisPlayer) ?
                                gameState.IsAxisCountry(seaRegionState.GetFleetPointAt(fleetIndex).CountryOwner)
                                : gameState.IsAlliedCountry(seaRegionState.GetFleetPointAt(fleetIndex).CountryOwner) && seaRegionState.GetFleetPointAt(fleetIndex).CountryOwner != MapInfo.CountryID.France;

                                if (fleetPointRemovedByType)
                                {                              
                                    if (!seaRegionState.GetFleetPointAt(fleetIndex).WithoutTransport)
                                    {
                                        seaRegionState.RemoveFleetPoint(seaRegionState.GetFleetPointAt(fleetIndex));
                                        //mark the point as removed
                                        removedPoint = true;
                                        break;
                                    }
                                }
                        }

                        //is true if we removed a fleet point, if no fleet points of this type were available
                        //we need to remove one without transports
                        if (!removedPoint)
                        {
                            fleetIndex = 0;

                            for (; seaRegionState.GetFleetPointAt(fleetIndex) != null; fleetIndex++)
                            {
                                fleetPointRemovedByType = (player == GameController.playerType.AxisPlayer) ?
                                gameState.IsAxisCountry(seaRegionState.GetFleetPointAt(fleetIndex).CountryOwner)
                                : gameState.IsAlliedCountry(seaRegionState.GetFleetPointAt(fleetIndex).CountryOwner) && seaRegionState.GetFleetPointAt(fleetIndex).CountryOwner != MapInfo.CountryID.France;

                                if (fleetPointRemovedByType)
                                {
                                    seaRegionState.RemoveFleetPoint(seaRegionState.GetFleetPointAt(fleetIndex));
                                    break;
                                }
                            }
                        }
                    }


                    //now remove the french losses, if there are any

                    if (player == GameController.playerType.AlliedPlayer && frenchFleetLosses > 0)
                    {
                        for (int loss = 0; loss < frenchFleetLosses; loss++)
                        {
                            //first remove French points which still have transports until we run out
                            removedPoint = false;
                            fleetIndex = 0;

                            for (; seaRegionState.GetFleetPointAt(fleetIndex) != null; fleetIndex++)
                            {
                                if (seaRegionState.GetFleetPointAt(fleetIndex).CountryOwner == MapInfo.CountryID.France)
                                {
                                    if (!seaRegionState.GetFleetPointAt(fleetIndex).WithoutTransport)
                                    {
                                        seaRegionState.RemoveFleetPoint(seaRegionState.GetFleetPointAt(fleetIndex));
                                        //mark the point as removed
                                        removedPoint = true;
                                        break;
                                    }
                                }
                            }

                            //is true if we removed a fleet point, if no fleet points of this type were available
                            //we need to remove one without transports
                            if (!removedPoint)
                            {
                                fleetIndex = 0;

                                for (; seaRegionState.GetFleetPointAt(fleetIndex) != null; fleetIndex++)
                                {
                                    if (seaRegionState.GetFleetPointAt(fleetIndex).CountryOwner == MapInfo.CountryID.France)
                                    {
                                        seaRegionState.RemoveFleetPoint(seaRegionState.GetFleetPointAt(fleetIndex));
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            //now flip the fleet points involved in the transport
            //in the allied player case, French points are flipped for the French pieces transported
            //and British points for the rest
            SeaRegionState atlantic;
            int tilesFlippedForCountryToSwitch;

            if (player == GameController.playerType.AlliedPlayer)
            {
                // Around-the-Cape assaults use British Atlantic transports at two points per
                // piece, so 3 pieces flip 6. A plain Red Sea move flips one per piece.
                if (aroundTheCapeAmphibiousAssault)
                {
                    atlantic = (SeaRegionState)gameState.GetRegionState(MapInfo.RegionID.AtlanticOcean);
                    atlantic.FlipCountryFleetsToWithoutTransports(NumberOfPiecesTransported * 2, MapInfo.CountryID.GreatBritain);
                }
                else if (seaRegionTransportedThrough == MapInfo.RegionID.RedSea)
                {
                    atlantic = (SeaRegionState)gameState.GetRegionState(MapInfo.RegionID.AtlanticOcean);
                    atlantic.FlipCountryFleetsToWithoutTransports(NumberOfPiecesTransported, MapInfo.CountryID.GreatBritain);
                }
                else if (seaRegionTransportedThrough == MapInfo.RegionID.BalticSea || seaRegionTransportedThrough == MapInfo.RegionID.BlackSea)
                {
                    // There the Allies sail on Soviet fleets, as CanPieceMakeSeaMove checks.
                    seaRegionState.FlipAlliedFleetsToWithoutTransports(NumberOfPiecesTransported);
                }
                else
                {
                    //do the french first
                    tilesFlippedForCountryToSwitch = GetNumOfCountryTransported(MapInfo.CountryID.France);

                    seaRegionState.FlipCountryFleetsToWithoutTransports(tilesFlippedForCountryToSwitch, MapInfo.CountryID.France);
                    
                    seaRegionState.FlipCountryFleetsToWithoutTransports(NumberOfPiecesTransported - tilesFlippedForCountryToSwitch, MapInfo.CountryID.GreatBritain);
                }
            }
            else
            {
                seaRegionState.FlipAxisFleetsToWithoutTransports(NumberOfPiecesTransported);
            }

            //now we can add or subtract the blocks being transported, we must remove any ones being transported that
            //were in the loss list. So do this first before doing anything else
            bool foundTransportInLosses;

            bool germanUnitUsedItalianTransports = false;

            LandRegionState sourceLandRegionState;
            List<PlayingPiece> embarkedPieces; //a list of pieces being embarked, but do not know their source...
            List<PlayingPiece> losses;         //...hence this if we need it!

            foreach (MapInfo.RegionID sourceRegion in piecesEmbarked.Keys)
            {
                //... therefore, we need to search all our source regions ...
                sourceLandRegionState = (LandRegionState)gameState.GetRegionState(sourceRegion);

                //we are moving them around in this and removing items, therefore and foreach is not good enough, and we
                //lose the enumerator
                //instead copy the list first and then we can loop through the copy
                embarkedPieces = new List<PlayingPiece>(piecesEmbarked[sourceRegion]);

                //... because we know we have losses from this region ...
                if (pieceLosses.ContainsKey(sourceRegion))
                {
                    losses = new List<PlayingPiece>(pieceLosses[sourceRegion]);

                    if (losses != null)
                    {
                        // Each pass removes one embarked piece and its matching loss, then
                        // restarts, since removing during foreach would break the enumerator.
                        // Passes continue until one finds no match.
                        bool fullyRemovedPass = false;

                        //we need a complete pass of removing matching pieces, 
                        //as the same unit may be lost after an advance so there 
                        //may be multiple instances of that unit we have to remove from the embarked list
                        do
                        {
                            fullyRemovedPass = false;

                            foreach (PlayingPiece piece in embarkedPieces)
                            {
                                PlayingPiece piece2 = piece; //need ANOTHER copy as we will remove pieces inside this loop so the iterator
                                //will end so we end processing straight away...not good!

                                foundTransportInLosses = false;

                                foreach (PlayingPiece lossesPiece in losses)
                                {
                                    if (piece2.Equals(lossesPiece))
                                    {
                                        foundTransportInLosses = true;
                                        //remove it from the losses, as part of removing it!
                                        losses.Remove(lossesPiece);

                                        break;
                                    }
                                }

                                if (foundTransportInLosses)
                                {
                                    //remove from the embarking list, we have lost it
                                    embarkedPieces.Remove(piece2);

                                    fullyRemovedPass = true;

                                    break; //yep, dirty - all that has to happen is to get out of one of the loops so the 
                                    //enumerations can be recalculated and we don't hit an exception
                                }
                            }
                        } while (fullyRemovedPass);
                    }
                }

                //... making sure anything still being transported is taken from the embarkation lists and added to the disembarkation list
                foreach (PlayingPiece piece in embarkedPieces)
                {
                    if (piece is Block)
                    {
                        Block embarkingBlock = (Block)piece;            //add the block to the disembarkation lists and remove it from the embarkation lists
                        // The stored piece is only a description. The real block is removed from
                        // the source by owner, type, strengths and supply state, and that removed
                        // instance is what gets placed at the destination.
                        Block disembarkingBlock = sourceLandRegionState.RemoveBlock(embarkingBlock.CountryOwner, embarkingBlock.getBlockType(), (int)embarkingBlock.CurrentStrength, (int)embarkingBlock.MaxStrength, embarkingBlock.OutOfSupply);

                        // An out-of-supply unit that moves is marked as having moved while out of
                        // supply.
                        if (disembarkingBlock.OutOfSupply)
                            disembarkingBlock.OutOfSupplyState = PlayingPiece.OOSState.OOSMoved;

                        disembarkationRegionState.AddBlock(disembarkingBlock);

                        // This flag is never reset inside the region loop, so once a German block
                        // moves from any region, it stays true for the regions that follow.
                        if (piece.CountryOwner == MapInfo.CountryID.Germany)
                            germanUnitUsedItalianTransports = true;
                    }
                    else if (piece is GroundSupportUnit)
                    {
                        GroundSupportUnit embarkingGSU = (GroundSupportUnit)piece;         //add the GSU to the disembarkation lists and remove it from the embarkation lists
                        GroundSupportUnit disembarkingGSU = sourceLandRegionState.RemoveGSU(embarkingGSU.CountryOwner, embarkingGSU.OutOfSupply);

                        if (disembarkingGSU.OutOfSupply)
                            disembarkingGSU.OutOfSupplyState = PlayingPiece.OOSState.OOSMoved;

                        disembarkationRegionState.AddGSU(disembarkingGSU);
                    }
                }

                //sort the country control on the land where the units have just left
                if (player == GameController.playerType.AlliedPlayer)
                {
                    //check if this is allied controlled
                    if (gameState.IsAlliedCountry(sourceLandRegionState.CountryControl))
                    {
                        //the allied controlled one has just lost all blocks so reset to an axis country, if there is an axis block left
                        if (!sourceLandRegionState.AnyAlliedBlocksRemaining(gameState))
                        {
                            if (sourceLandRegionState.AnyAxisBlocksRemaining(gameState))
                            {
                                //just set it to the first new controlling initial as we don't know which one to pick
                                sourceLandRegionState.CountryControl = sourceLandRegionState.GetBlockAt(0).CountryOwner;
                            }
                        }
                    }
                }
                else if (player == GameController.playerType.AxisPlayer)
                {
                    //check if this is axis controlled
                    if (gameState.IsAxisCountry(sourceLandRegionState.CountryControl))
                    {
                        //the axis controlled one has just lost all blocks so reset to an allied country, if there is an allied block left
                        if (!sourceLandRegionState.AnyAxisBlocksRemaining(gameState))
                        {
                            if (sourceLandRegionState.AnyAlliedBlocksRemaining(gameState))
                            {
                                //just set it to the first new controlling initial as we don't know which one to pick
                                sourceLandRegionState.CountryControl = sourceLandRegionState.GetBlockAt(0).CountryOwner;
                            }
                        }
                    }
                }
                //should not be possible to have a Britsh player find the
                //land region controlled by the axis or a axis player controlled
                //by the allies as you cannot move if that´s the case!

                if (germanUnitUsedItalianTransports && seaRegionTransportedThrough == MapInfo.RegionID.MediteraneanSea)
                    gameState.GermanUnitHasUsedItalianSeaTransport = true;
            }

            //9.31, this all has to come toward the end, as the vichy unit stack may be part of what is being moved
            //so if we were to eliminate it, then the code to move pieces would die, as there'd be nothing to move!
            //if the axis moves into lebanon, then you must eliminate a vichy unit
            if (player == GameController.playerType.AxisPlayer)
            {
                if (disembarkationRegion == MapInfo.RegionID.Lebanon && !gameState.IsNationAtWar(MapInfo.CountryID.VichyFrance) && gameState.GetRegionCountryControl(disembarkationRegion) == MapInfo.CountryID.VichyFrance)
                {
                    LandRegionState lebanonRegionState = (LandRegionState)gameState.GetRegionState(MapInfo.RegionID.Lebanon);
                    LandRegionState syriaRegionState = (LandRegionState)gameState.GetRegionState(MapInfo.RegionID.Syria);

                    //convert all regions to axis in 9.31
                    if (lebanonRegionState.CountryControl == MapInfo.CountryID.VichyFrance)
                        lebanonRegionState.CountryControl = MapInfo.CountryID.Germany;

                    if (syriaRegionState.CountryControl == MapInfo.CountryID.VichyFrance)
                        syriaRegionState.CountryControl = MapInfo.CountryID.Germany;

                    // Only the first Vichy block found in each of Lebanon and Syria goes back to
                    // the force pool.
                    for (int block = 0; lebanonRegionState.GetBlockAt(block) != null; block++)
                    {
                        Block lebanonBlock = lebanonRegionState.GetBlockAt(block);

                        if (lebanonBlock.CountryOwner == MapInfo.CountryID.VichyFrance)
                        {
                            lebanonRegionState.ReturnPlayingPieceToForcePool(gameState, lebanonBlock);

                            //only one vichy unit is removed from this region
                            break;
                        }
                    }

                    for (int block = 0; syriaRegionState.GetBlockAt(block) != null; block++)
                    {
                        Block syriaBlock = syriaRegionState.GetBlockAt(block);

                        if (syriaBlock.CountryOwner == MapInfo.CountryID.VichyFrance)
                        {
                            syriaRegionState.ReturnPlayingPieceToForcePool(gameState, syriaBlock);

                            //only one vichy unit is removed from this region
                            break;
                        }
                    }
                }
                else if (disembarkationRegion == MapInfo.RegionID.Marseille)
                {
                    //9.32 if Vichy France surrenders then all regions come under axis control its stack MUST be eliminated
                    foreach (MapInfo.RegionID regionID in Enum.GetValues(typeof(MapInfo.RegionID)))
                    {
                        if (MapInfo.IsLandRegion(regionID))
                        {
                            LandRegion region = (LandRegion)MapInfo.GetRegion(regionID);

                            //if the region is France, and it´s in the southern zone, then we must eliminate any vichy pieces
                            if (region.OriginalCountry == MapInfo.CountryID.France)
                            {
                                if (region.WeatherZone == MapInfo.weatherZone.southernZone)
                                {
                                    //vichy units in this region die now
                                    LandRegionState vichyRegionState = (LandRegionState)gameState.GetRegionState(regionID);

                                    // The index steps back after a removal, so a Vichy block
                                    // that shifts into the removed slot is still checked. This
                                    // depends on how the block list reindexes.
                                    for (int block = 0; vichyRegionState.GetBlockAt(block) != null; block++)
                                    {
                                        if (vichyRegionState.GetBlockAt(block).CountryOwner == MapInfo.CountryID.VichyFrance)
                                        {
                                            vichyRegionState.ReturnPlayingPieceToForcePool(gameState, vichyRegionState.GetBlockAt(block));
                                            block--;
                                        }
                                    }
                                }
                            }//rule 9.32 vichy france surrenders so the regions come under axis control
                        }
                    }//go through the regionID´s
                }
            }
        }

        private static bool IsAdjacentRegionWithPortOrBeachHead(IGameStateInfoProvider gameStateInfoProvider, MapInfo.RegionID landRegion, MapInfo.RegionID seaRegion, bool amphibiousAssaultMoveInProgress, GameController.playerType playerMoving)
        {
            bool portFound = false;
            bool portFound2 = false;
            bool landingBeachFound2 = false;

            MapInfo.RegionID regionToCheck = landRegion;

            //where the fortress of the region is friendly controlled, its coastline is used instead
            switch (landRegion)
            {
                case MapInfo.RegionID.Marmarica:
                    if ((playerMoving == GameController.playerType.AxisPlayer) ? gameStateInfoProvider.IsAxisCountry(gameStateInfoProvider.GetRegionControl(MapInfo.RegionID.Tobruk)) : gameStateInfoProvider.IsAlliedCountry(gameStateInfoProvider.GetRegionControl(MapInfo.RegionID.Tobruk)))
                        regionToCheck = MapInfo.RegionID.Tobruk;
                    break;
                case MapInfo.RegionID.Crimea:
                    if ((playerMoving == GameController.playerType.AxisPlayer) ? gameStateInfoProvider.IsAxisCountry(gameStateInfoProvider.GetRegionControl(MapInfo.RegionID.Sevastopol)) : gameStateInfoProvider.IsAlliedCountry(gameStateInfoProvider.GetRegionControl(MapInfo.RegionID.Sevastopol)))
                        regionToCheck = MapInfo.RegionID.Sevastopol;
                    break;
                case MapInfo.RegionID.Novgorod:
                    if ((playerMoving == GameController.playerType.AxisPlayer) ? gameStateInfoProvider.IsAxisCountry(gameStateInfoProvider.GetRegionControl(MapInfo.RegionID.Leningrad)) : gameStateInfoProvider.IsAlliedCountry(gameStateInfoProvider.GetRegionControl(MapInfo.RegionID.Leningrad)))
                        regionToCheck = MapInfo.RegionID.Leningrad;
                    break;
            }

            foreach (Edge<Region, Adjacency> edge in MapInfo.GetEdgesFromRegion(regionToCheck))
            {
                // portFound means only that the land and sea regions touch. portFound2 and
                // landingBeachFound2 record the actual port and beach on that shared edge.
                if (edge.Start.RegionID == seaRegion || edge.End.RegionID == seaRegion)
                {
                    portFound = true;

                    if (((SeaLandAdjacency)edge.Data).Port)
                        portFound2 = true;

                    if (((SeaLandAdjacency)edge.Data).LandingBeach > 0)
                        landingBeachFound2 = true;
                }
            }

            if (portFound)
            {
                // && binds before ||, so this reads (beach-head or amphibious) && landing beach,
                // or port. A port alone is always enough; a landing beach counts only with a
                // beach-head or during an amphibious assault.
                if ((gameStateInfoProvider.RegionContainsABeachHead(landRegion) || amphibiousAssaultMoveInProgress) && landingBeachFound2 || portFound2)
                    return true;
            }

            return false;
        }

        public static bool AroundTheCapeMoveOK(MapInfo.RegionID embarkationRegion, PlayingPiece pieceMoving)
        {
            // Only British pieces from the British home areas listed below pass this check.
            if (pieceMoving.CountryOwner == MapInfo.CountryID.GreatBritain)
            {
                switch (embarkationRegion)
                {
                    case MapInfo.RegionID.Glasgow:
                    case MapInfo.RegionID.Liverpool:
                    case MapInfo.RegionID.Wales:
                    case MapInfo.RegionID.London:
                    case MapInfo.RegionID.Southampton:
                        //hurrah, this move is allowed
                        return true;
                }
            }
            
            return false;
        }

        public static bool CanPieceMakeSeaMove(IGameStateInfoProvider gameStateInfoProvider, PlayingPiece pieceMoving, MapInfo.RegionID embarkationRegion, MapInfo.RegionID seaRegion, MapInfo.RegionID disembarkationRegion, ref String ruleString, bool retreatBeforeCombat, bool redSeaamphibiousAssault, bool amphibiousAssaultMove)
        {
            //does a port exist between the embarkation region and the sea region?
            if (IsAdjacentRegionWithPortOrBeachHead(gameStateInfoProvider, embarkationRegion, seaRegion, false, (gameStateInfoProvider.IsAxisCountry(pieceMoving.CountryOwner)) ? GameController.playerType.AxisPlayer : GameController.playerType.AlliedPlayer)
                || (redSeaamphibiousAssault && AroundTheCapeMoveOK(embarkationRegion, pieceMoving)))
            {
                // The double negative reads as: the destination must touch the sea with a usable
                // port or beach. Upper Egypt is also accepted when this is a Red Sea amphibious
                // assault.
                if (!(!IsAdjacentRegionWithPortOrBeachHead(gameStateInfoProvider, disembarkationRegion, seaRegion, amphibiousAssaultMove, (gameStateInfoProvider.IsAxisCountry(pieceMoving.CountryOwner)) ? GameController.playerType.AxisPlayer : GameController.playerType.AlliedPlayer) && (disembarkationRegion != MapInfo.RegionID.UpperEgypt || !redSeaamphibiousAssault)))
                {
                    //now its time to check to see if the region the transport leaves is contested
                    //if it is, the piece has to be able to leave a contested region
                    bool contestedLand = true;

                    bool isAxisMove = false;
                    if (gameStateInfoProvider.IsAxisCountry(pieceMoving.CountryOwner))
                    {
                        contestedLand = gameStateInfoProvider.GetRegionsAlliedBlockList(embarkationRegion).Count > 0;

                        isAxisMove = true;
                    }
                    else
                    {
                        contestedLand = gameStateInfoProvider.GetRegionsAxisBlockList(embarkationRegion).Count > 0;
                    }

                    if (contestedLand)
                    {
                        //see if we can make the sea based move as it has to leave a contested area
                        if (!OperationalMove.CanPieceLeaveContestedRegion(gameStateInfoProvider, pieceMoving, 
                            embarkationRegion, disembarkationRegion, ref ruleString, retreatBeforeCombat))
                        {
                            return false;
                        }
                    }

                    //now see if there is an adequate fleet to transport this piece...
                    if (isAxisMove)
                    {
                        //...transporting by Italian fleet...
                        List<FleetPoint> fleet = null;

                        // In the Baltic Sea and the Atlantic Ocean, Axis pieces travel on German
                        // fleet points; in every other sea zone they travel on Italian ones.
                        if (seaRegion == MapInfo.RegionID.BalticSea || seaRegion == MapInfo.RegionID.AtlanticOcean)
                        {
                            fleet = gameStateInfoProvider.GetFleetPointList(MapInfo.CountryID.Germany, seaRegion);
                        }
                        else
                        {
                            fleet = gameStateInfoProvider.GetFleetPointList(MapInfo.CountryID.Italy, seaRegion);
                        }

                        //add the check for the fleet existing with transport points available
                        //if all fleets have 0 transport points then we cannot move, not even if there is an escort piece in there!
                        foreach (FleetPoint fleetPoint in fleet)
                        {
                            if (!fleetPoint.WithoutTransport)
                            {
                                //OK, continue, as we have found at least one fleet with at least one transport point available
                                return true;
                            }
                        }

                        // This second pass checks the same list the same way, so it can never
                        // return true where the first pass did not.
                        foreach (FleetPoint fleetPoint in fleet)
                        {
                            if (!fleetPoint.WithoutTransport)
                            {
                                //OK, continue, as we have found at least one fleet with at least one transport point available
                                return true;
                            }
                        }
                        
                        //...end of checking for Italian fleet present
                    }
                    else
                    {
                        if (seaRegion == MapInfo.RegionID.BalticSea || seaRegion == MapInfo.RegionID.BlackSea)
                        {
                            List<FleetPoint> russianFleet = gameStateInfoProvider.GetFleetPointList(MapInfo.CountryID.USSR, seaRegion);

                            foreach(FleetPoint fleetPoint in russianFleet)
                            {
                                if (!fleetPoint.WithoutTransport)
                                {
                                    //OK, continue, as we have found at least one fleet with at least one transport point available
                                    return true;
                                }
                            }
                        }
                        else
                        {
                            //rule 7.25, units moved around the cape by amphibious assault must be British
                            //and must come from British Home Areas
                            if (redSeaamphibiousAssault)
                            {
                                //special case, only GB points are available from round the cape, so check against
                                //GB here
                                int numFleetPointsAvailable = 0;
                                List<FleetPoint> britishFleetThroughCape = gameStateInfoProvider.GetFleetPointList(MapInfo.CountryID.GreatBritain, MapInfo.RegionID.AtlanticOcean);

                                //special case, at least two British transport points must be available to make it around
                                //the cape
                                foreach (FleetPoint fleetPoint in britishFleetThroughCape)
                                {
                                    if (!fleetPoint.WithoutTransport)
                                    {
                                        numFleetPointsAvailable++;

                                        if (numFleetPointsAvailable >= 2)
                                        {
                                            return true;
                                        }
                                    }
                                }
                                // This check is reached only when fewer than two British Atlantic
                                // transport points were found. Even when it succeeds, control
                                // falls through to the "No fleets found" message and false.
                                if (((LandRegion)MapInfo.GetRegion(embarkationRegion)).OriginalCountry == MapInfo.CountryID.GreatBritain
                                    && ((LandRegion)MapInfo.GetRegion(embarkationRegion)).HomeRegion)
                                {
                                    //success!
                                }
                                else
                                {
                                    ruleString = "7.25... and all such units must be British and must come from British Home Areas.";

                                    return false;
                                }
                            }
                            else if (seaRegion == MapInfo.RegionID.RedSea)
                            {
                                //special case, only GB points are available from round the cape, so check against
                                //GB here - that means ANY British units are allowed to make the move around the cape,
                                //not just ones coming from the British home regions!
                                List<FleetPoint> britishFleetThroughCape = gameStateInfoProvider.GetFleetPointList(MapInfo.CountryID.GreatBritain, MapInfo.RegionID.AtlanticOcean);

                                foreach (FleetPoint fleetPoint in britishFleetThroughCape)
                                {
                                    if (!fleetPoint.WithoutTransport)
                                    {
                                        //OK, continue, as we have found at least one British fleet with at least one transport point available
                                        return true;
                                    }
                                }
                            }
                            else
                            {
                                //french pieces are moved by french fleets, all others by british fleets
                                List<FleetPoint> frenchFleet = gameStateInfoProvider.GetFleetPointList(MapInfo.CountryID.France, seaRegion);
                                List<FleetPoint> britishFleet = gameStateInfoProvider.GetFleetPointList(MapInfo.CountryID.GreatBritain, seaRegion);

                                if (pieceMoving.CountryOwner == MapInfo.CountryID.France)
                                {
                                    //a french piece is being moved, only french fleets will do
                                    foreach (FleetPoint fleetPoint in frenchFleet)
                                    {
                                        //add the check for the fleet existing with transport points available
                                        //if all fleets have 0 transport points then we cannot move, not even if there is an escort piece in there!
                                        if (!fleetPoint.WithoutTransport)
                                        {
                                            //OK, continue, as we have found at least one fleet with at least one transport point available
                                            return true;
                                        }
                                    }
                                }
                                else
                                {
                                    //any other piece is being moved, only british fleets will do
                                    foreach (FleetPoint fleetPoint in britishFleet)
                                    {
                                        //add the check for the fleet existing with transport points available
                                        //if all fleets have 0 transport points then we cannot move, not even if there is an escort piece in there!
                                        if (!fleetPoint.WithoutTransport)
                                        {
                                            //OK, continue, as we have found at least one fleet with at least one transport point available
                                            return true;
                                        }
                                    }
                                }

                            }
                        }
                    }//end of check for allied presence

                    ruleString = "No fleets found to transport unit";
                }
                else ruleString = "A sea move can only be made to a region adjacent to the sea region you are passing through and with at least a port or a landing beach";
            }
            else ruleString = "A sea move can only be made to a region adjacent to the sea region you are passing through and with at least a port or a landing beach";

            return false;
        }

        public override bool IsLegal(IGameStateInfoProvider gameStateInfoProvider, ref string ruleString)
        {
            // The destination is checked for breakthrough weather here, and each embarkation
            // region is checked later in the loop.
            if (moveBlockedByBreakthroughWeather(disembarkationRegion, ref ruleString, gameStateInfoProvider))
                return false;

            //check there isn´t a fort stacking limit being infringed
            if (disembarkationRegion == MapInfo.RegionID.Tobruk || disembarkationRegion == MapInfo.RegionID.Sevastopol || disembarkationRegion == MapInfo.RegionID.Leningrad
                || disembarkationRegion == MapInfo.RegionID.Gibraltar)
            {
                //fort stacking limits apply to the blocks at this destination
                int destinationCount = (player == GameController.playerType.AxisPlayer) ? gameStateInfoProvider.GetRegionsAxisBlockList(disembarkationRegion).Count
                    : gameStateInfoProvider.GetRegionsAlliedBlockList(disembarkationRegion).Count;

                int destinationGSUCount = (player == GameController.playerType.AxisPlayer) ? gameStateInfoProvider.GetRegionsAxisGSUList(disembarkationRegion).Count
                    : gameStateInfoProvider.GetRegionsAlliedGSUList(disembarkationRegion).Count;

                //count the GSU's and blocks being moved
                int gsuCount = 0;
                int blockCount = 0;

                foreach (MapInfo.RegionID region in piecesEmbarked.Keys)
                {
                    MapInfo.RegionID location = region;

                    foreach (PlayingPiece piece in piecesEmbarked[location])
                    {
                        PlayingPiece pieceMoving = piece;

                        // Anything that is not a GSU is counted as a block toward the fortress
                        // limit.
                        if (pieceMoving is GroundSupportUnit)
                            gsuCount++;
                        else
                            blockCount++;
                    }
                }

                if (gsuCount > 0)
                {
                    ruleString = "GSU's may not move to an fortress unless it is to launch an attack, see 5.5 Stacking Limits";
                    return false;
                }

                //get the fortress limits for this land region
                LandRegion destination = (LandRegion)MapInfo.GetRegion(disembarkationRegion);

                if (destinationCount + blockCount > (int)destination.Fortress)
                {
                    ruleString = "The stacking limit for a fortress cannot be exceeded, see 5.5 Stacking Limits";
                    return false;
                }
            }

            //a standard sea move may only go to an area already controlled or contested by the moving side
            if (player == GameController.playerType.AxisPlayer)
            {
                if (!gameStateInfoProvider.IsAxisCountry(gameStateInfoProvider.GetRegionControl(disembarkationRegion))
                    && gameStateInfoProvider.GetRegionsAxisBlockList(disembarkationRegion).Count == 0)
                {
                    ruleString = "A standard sea move cannot be made to newly contest an area or to gain control of an area";
                    return false;
                }
            }
            else
            {
                if (!gameStateInfoProvider.IsAlliedCountry(gameStateInfoProvider.GetRegionControl(disembarkationRegion))
                    && gameStateInfoProvider.GetRegionsAlliedBlockList(disembarkationRegion).Count == 0)
                {
                    ruleString = "A standard sea move cannot be made to newly contest an area or to gain control of an area";
                    return false;
                }
            }

            //now ensure each piece can actually make this move from the embarkation point to the 
            //disembarkation point!
            int numOfGermansEmbarking = 0;
            bool russianUnitSelected = false;

            foreach (MapInfo.RegionID region in piecesEmbarked.Keys)
            {
                MapInfo.RegionID sourceRegion = region;

                // Despite its name, this variable is the embarkation region; the swamp rule
                // applies to where the units start.
                LandRegion destination = (LandRegion)MapInfo.GetRegion(sourceRegion);

                if (breakThroughMove && destination.Terrain == MapInfo.terrainType.swamp)
                {
                    ruleString = "5.15 Swamp Terrain has the following effects:...b) Units in swamp areas may not use Breakthrough Movement Phases.";
                    return false;
                }

                if (moveBlockedByBreakthroughWeather(sourceRegion, ref ruleString, gameStateInfoProvider))
                    return false;

                foreach (PlayingPiece piece in piecesEmbarked[sourceRegion])
                {
                    PlayingPiece pieceMoving = piece;

                    //checking russian units can move there
                    if (pieceMoving.CountryOwner == MapInfo.CountryID.USSR)
                        russianUnitSelected = true;

                    //checking for german unit count...
                    if (pieceMoving.CountryOwner == MapInfo.CountryID.Germany && pieceMoving is Block)
                        numOfGermansEmbarking++;

                    // Checking stops at the first piece that fails, and that piece's reason is
                    // left in ruleString.
                    if (!CanPieceMakeSeaMove(gameStateInfoProvider, pieceMoving, sourceRegion, seaRegionTransportedThrough, disembarkationRegion, ref ruleString, retreatBeforeCombat,
                        aroundTheCapeAmphibiousAssault, false))
                    {
                        //no move means no move!
                        return false;
                    }

                    //trap for "exceeds movement limits"
                    if (!IsWithinOperationLimits(gameStateInfoProvider, sourceRegion, DisEmbarkationRegion, pieceMoving, ref ruleString))
                    {
                        return false;
                    }
                }
            }


            //russian units have to respect the Brest-Litovsk treaty requirements
            if (russianUnitSelected)
                if (!CheckRussianRequirementToOccupyRegionsAfterBrestLitovskTreaty(gameStateInfoProvider, ref ruleString, disembarkationRegion, breakThroughMove))
                    return false;

            //German ground units using Italian sea transport in the Mediterranean
            if (seaRegionTransportedThrough == MapInfo.RegionID.MediteraneanSea)
            {
                //only one allowed per TURN, so if one used and vichy vailable the second will fail.
                if ((numOfGermansEmbarking > 1
                    || (numOfGermansEmbarking > 0 && gameStateInfoProvider.HasGermanUnitUsedItalianSeaTransportThisTurn()))
                    && gameStateInfoProvider.HasVichyBeenDeclared() && !gameStateInfoProvider.IsNationAtWar(MapInfo.CountryID.VichyFrance)
                    && !gameStateInfoProvider.IsNationConquered(MapInfo.CountryID.VichyFrance))
                {
                    ruleString = "9.12...Only one German ground unit may move using Italian Sea-transport per game-turn (Operational or Strategic Movement)";
                    return false;
                }

                //9.13 if Italian Sea-transport(s) is used to move a German unit (or units), then there must be at least one more Italian
                //ground unit than German ground unit available within Africa at the instant the movement is made.
                //Note that if the movement Into Africa takes more than one game-turn then the above criterion will be re-evaluated each game-turn.
                //The definition of "ground units" for this rule is infantry, mountain and armor units only: artillery and Ground Support Units are NOT considered "ground units."
                //Note: Ground Support Units are not considered "units".
                if (numOfGermansEmbarking > 0 && MapInfo.IsInAfrica(disembarkationRegion))
                {
                    int italianUnitsInAfrica = 0;
                    int germanUnitsInAfrica = 0;

                    System.Collections.IEnumerator regionEnumerator = MapInfo.GetEuropeEngulfedRegions();

                    while (regionEnumerator.MoveNext())
                    {
                        Region region = (Region)regionEnumerator.Current;

                        if (MapInfo.IsInAfrica(region.RegionID))
                        {
                            foreach (Block block in gameStateInfoProvider.GetRegionsAxisBlockList(region.RegionID))
                            {
                                if (block.CountryOwner == MapInfo.CountryID.Italy)
                                    italianUnitsInAfrica++;
                                else if (block.CountryOwner == MapInfo.CountryID.Germany)
                                    germanUnitsInAfrica++;
                            }
                        }
                    }

                    // Italian blocks in Africa must strictly outnumber German ones, so 2 Italian
                    // and 2 German blocks block the move. Every Axis block is counted, whatever
                    // its type.
                    if (!(germanUnitsInAfrica < italianUnitsInAfrica))
                    {
                        ruleString = "9.12...No German ground unit may move into Africa via Sea-transport unless, at the instant the move is made, there are more Italian ground units than German ground units already in Africa.";
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// returns all the pieces being transported, from every embarkation region
        /// </summary>
        /// <returns></returns>
        public List<PlayingPiece> GetListOfPiecesBeingTransported()
        {
            List<PlayingPiece> list = new List<PlayingPiece>();

            foreach (MapInfo.RegionID region in piecesEmbarked.Keys)
            {
                foreach (PlayingPiece piece in piecesEmbarked[region])
                {
                    list.Add(piece);
                }
            }

            return list;
        }

        /// <summary>
        /// returns the list of losses from every embarkation region
        /// we use a generic pieces list, as subtypes list of losses cannot be converted
        /// back to types as is well-known in C#...
        /// </summary>
        /// <returns></returns>
        public List<PlayingPiece> GetListOfLostPieces()
        {
            List<PlayingPiece> list = new List<PlayingPiece>();

            foreach (MapInfo.RegionID region in pieceLosses.Keys)
            {
                foreach (PlayingPiece piece in pieceLosses[region])
                {
                    list.Add(piece);
                }
            }

            return list;
        }

        public bool HasAGermanGroundUnitEmbarking()
        {
            foreach (MapInfo.RegionID region in piecesEmbarked.Keys)
            {
                foreach (PlayingPiece piece in piecesEmbarked[region])
                {
                    if (piece.CountryOwner == MapInfo.CountryID.Germany && piece is Block)
                        return true;
                }
            }

            return false;
        }

        public int GetNumOfCountryTransported(MapInfo.CountryID country)
        {
            int count = 0;

            foreach (MapInfo.RegionID region in piecesEmbarked.Keys)
            {
                foreach (PlayingPiece piece in piecesEmbarked[region])
                {
                    if (piece.CountryOwner == country)
                        count++;
                }
            }

            return count;
        }

        /// <summary>
        /// This returns the same count as GetNumOfCountryTransported.
        /// </summary>
        public int GetNumberOfPiecesTransportedForCountry(MapInfo.CountryID country)
        {
            int count = 0;

            foreach (MapInfo.RegionID region in piecesEmbarked.Keys)
            {
                foreach (PlayingPiece piece in piecesEmbarked[region])
                {
                    if (piece.CountryOwner == country)
                        count++;
                }
            }

            return count;
        }

        /// <summary>
        /// converts this object into XML code for network and save game capability
        /// includes the day object
        /// </summary>
        /// <param name="xml"></param>
        /// <returns></returns>
        public override XmlNode Serialise(System.Xml.XmlDocument xml)
        {
            XmlNode moveNode = xml.CreateElement("Move");

            XmlNode xmlNodePieceLosses = xml.CreateElement("pieceLosses");
            XmlNode xmlNodePiecesEmbarked = xml.CreateElement("piecesEmbarked");

            //type is needed for abstract class to know what class to decode it into
            XmlAttribute xmlAttributeType = xml.CreateAttribute("Type");

            XmlAttribute xmlAttributeBreakThroughGround = xml.CreateAttribute("breakThroughMove");

            XmlAttribute xmlAttributePlayer = xml.CreateAttribute("player");

            XmlAttribute xmlAttributeDisembarkationRegion = xml.CreateAttribute("disembarkationRegion");

            XmlAttribute xmlAttributeSeaRegionTransportedThrough = xml.CreateAttribute("seaRegionTransportedThrough");

            XmlAttribute xmlAttributeEnemyNavalInterception = xml.CreateAttribute("enemyNavalInterception");

            XmlAttribute xmlAttributeAroundTheCape = xml.CreateAttribute("aroundTheCapeAmphibiousAssault");

            XmlAttribute xmlAttributeEnemyFleetLosses = xml.CreateAttribute("enemyFleetLosses");

            XmlAttribute xmlAttributeFriendlyFleetLosses = xml.CreateAttribute("friendlyFleetLosses");

            XmlAttribute xmlAttributeFrenchFleetLosses = xml.CreateAttribute("frenchFleetLosses");

            XmlAttribute xmlAttributeRetreatBeforeCombat = xml.CreateAttribute("retreatBeforeCombat");

            // The full type name written here is what Deserialise compares against to choose the
            // concrete class.
            xmlAttributeType.Value = this.GetType().ToString();

            xmlAttributeBreakThroughGround.Value = breakThroughMove.ToString();

            xmlAttributePlayer.Value = Enum.GetName(player.GetType(), player);

            xmlAttributeDisembarkationRegion.Value = Enum.GetName(disembarkationRegion.GetType(), disembarkationRegion);

            xmlAttributeSeaRegionTransportedThrough.Value = Enum.GetName(seaRegionTransportedThrough.GetType(), seaRegionTransportedThrough);

            xmlAttributeEnemyNavalInterception.Value = enemyNavalInterception.ToString();

            xmlAttributeAroundTheCape.Value = aroundTheCapeAmphibiousAssault.ToString();

            xmlAttributeEnemyFleetLosses.Value = enemyFleetLosses.ToString();

            xmlAttributeFriendlyFleetLosses.Value = friendlyFleetLosses.ToString();

            xmlAttributeFrenchFleetLosses.Value = frenchFleetLosses.ToString();

            xmlAttributeRetreatBeforeCombat.Value = retreatBeforeCombat.ToString();

            // The GameTurn child is added before the loss and embarkation nodes. Deserialise finds
            // each of these by name.
            moveNode.AppendChild(gameTurn.Serialise(xml));
            moveNode.Attributes.Append(xmlAttributeType);
            moveNode.Attributes.Append(xmlAttributeBreakThroughGround);
            moveNode.Attributes.Append(xmlAttributePlayer);
            moveNode.Attributes.Append(xmlAttributeDisembarkationRegion);
            moveNode.Attributes.Append(xmlAttributeSeaRegionTransportedThrough);
            moveNode.Attributes.Append(xmlAttributeEnemyNavalInterception);
            moveNode.Attributes.Append(xmlAttributeAroundTheCape);
            moveNode.Attributes.Append(xmlAttributeEnemyFleetLosses);
            moveNode.Attributes.Append(xmlAttributeFriendlyFleetLosses);
            moveNode.Attributes.Append(xmlAttributeFrenchFleetLosses);
            moveNode.Attributes.Append(xmlAttributeRetreatBeforeCombat);

            //losses in naval combat
            foreach (MapInfo.RegionID loss in pieceLosses.Keys)
            {
                MapInfo.RegionID regionID = loss;

                XmlNode xmlNodePieceLoss = xml.CreateElement("pieceLoss");

                //add an attribute of the regionID for later loading into the piece code
                XmlAttribute xmlAttributeRegion = xml.CreateAttribute("regionID");
                xmlAttributeRegion.Value = Enum.GetName(regionID.GetType(), regionID);
                xmlNodePieceLoss.Attributes.Append(xmlAttributeRegion);

                foreach (PlayingPiece piece in pieceLosses[regionID])
                {
                    PlayingPiece pieceLost = piece;

                    if (pieceLost is Block)
                    {
                        xmlNodePieceLoss.AppendChild(((Block)pieceLost).Serialise(xml));
                    }
                    else if (pieceLost is GroundSupportUnit)
                    {
                        xmlNodePieceLoss.AppendChild(((GroundSupportUnit)pieceLost).Serialise(xml));
                    }
                }

                xmlNodePieceLosses.AppendChild(xmlNodePieceLoss);
            }

            moveNode.AppendChild(xmlNodePieceLosses);

            //the pieces, sorted by embarkation regions
            foreach (MapInfo.RegionID loss in piecesEmbarked.Keys)
            {
                MapInfo.RegionID regionID = loss;

                XmlNode xmlNodePieceEmbarked = xml.CreateElement("pieceEmbarked");

                //add an attribute of the regionID for later loading into the piece code
                XmlAttribute xmlAttributeRegion = xml.CreateAttribute("regionID");
                xmlAttributeRegion.Value = Enum.GetName(regionID.GetType(), regionID);
                xmlNodePieceEmbarked.Attributes.Append(xmlAttributeRegion);

                foreach (PlayingPiece piece in piecesEmbarked[regionID])
                {
                    PlayingPiece pieceMoving = piece;

                    if (pieceMoving is Block)
                    {
                        xmlNodePieceEmbarked.AppendChild(((Block)pieceMoving).Serialise(xml));
                    }
                    else if (pieceMoving is GroundSupportUnit)
                    {
                        xmlNodePieceEmbarked.AppendChild(((GroundSupportUnit)pieceMoving).Serialise(xml));
                    }
                }

                xmlNodePiecesEmbarked.AppendChild(xmlNodePieceEmbarked);
            }

            moveNode.AppendChild(xmlNodePiecesEmbarked);

            return moveNode;
        }

        /// <summary>
        /// creates the move from its XML node - for loading from disk or the network
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        public new static Move Deserialise(XmlNode node)
        {
            if (node.Attributes["Type"].Value == typeof(SeaMoveOperationalMove).ToString()
                && node.Name == "Move")
            {
                GameTurn gameTurn = GameTurn.Deserialise(node.SelectSingleNode("GameTurn"));

                XmlNode losses = node.SelectSingleNode("pieceLosses");
                XmlNode embarkedPieces = node.SelectSingleNode("piecesEmbarked");

                // The deserialising constructor fixes the sub-phase at InitialOperationalMovement,
                // so the saved sub-phase is copied back in afterwards.
                SeaMoveOperationalMove move = new SeaMoveOperationalMove(gameTurn.CurrentGameDate, gameTurn.CurrentGamePhase,
                    (GameController.playerType)Enum.Parse(typeof(GameController.playerType), node.Attributes["player"].Value),
                    (MapInfo.RegionID)Enum.Parse(typeof(MapInfo.RegionID), node.Attributes["disembarkationRegion"].Value),
                    (MapInfo.RegionID)Enum.Parse(typeof(MapInfo.RegionID), node.Attributes["seaRegionTransportedThrough"].Value));

                move.breakThroughMove = Boolean.Parse(node.Attributes["breakThroughMove"].Value);

                move.gameTurn.CurrentGameSubPhase = gameTurn.CurrentGameSubPhase;

                move.enemyNavalInterception = Boolean.Parse(node.Attributes["enemyNavalInterception"].Value);

                move.aroundTheCapeAmphibiousAssault = Boolean.Parse(node.Attributes["aroundTheCapeAmphibiousAssault"].Value);

                move.enemyFleetLosses = Int32.Parse(node.Attributes["enemyFleetLosses"].Value);

                move.friendlyFleetLosses = Int32.Parse(node.Attributes["friendlyFleetLosses"].Value);

                move.frenchFleetLosses = Int32.Parse(node.Attributes["frenchFleetLosses"].Value);

                // retreatBeforeCombat is set after construction because this constructor always
                // starts it as false.
                move.retreatBeforeCombat = Boolean.Parse(node.Attributes["retreatBeforeCombat"].Value);

                foreach(XmlNode lossNode in losses)
                {
                    MapInfo.RegionID region = (MapInfo.RegionID)Enum.Parse(typeof(MapInfo.RegionID), lossNode.Attributes["regionID"].Value);

                    // Region keys are unique when written, so Add does not throw for a well-formed
                    // node; a repeated regionID would.
                    move.pieceLosses.Add(region, new List<PlayingPiece>());

                    foreach(XmlNode pieceLossNode in lossNode)
                    {
                        move.pieceLosses[region].Add(PlayingPiece.Deserialise(pieceLossNode));
                    }
                }

                foreach (XmlNode embarkedNode in embarkedPieces)
                {
                    MapInfo.RegionID region = (MapInfo.RegionID)Enum.Parse(typeof(MapInfo.RegionID), embarkedNode.Attributes["regionID"].Value);

                    move.piecesEmbarked.Add(region, new List<PlayingPiece>());

                    foreach (XmlNode pieceEmbarkedNode in embarkedNode)
                    {
                        move.piecesEmbarked[region].Add(PlayingPiece.Deserialise(pieceEmbarkedNode));
                    }
                }

                return move;
            }
            else if (node.Attributes["Type"].Value == typeof(AmphibiousAssaultMove).ToString()
                && node.Name == "Move")
            {
                return AmphibiousAssaultMove.Deserialise(node);
            }
            else throw new System.InvalidOperationException();
        }

        public override TreeNode GetMoveTreeNode(TreeView treeView)
        {
            TreeNode treeNode = new TreeNode("Sea move to " + MapInfo.GetRegionName(disembarkationRegion));

            if (enemyNavalInterception)
            {
                TreeNode node = new TreeNode("Naval Interception - friendly fleet losses = " + friendlyFleetLosses.ToString() + " enemy fleet losses " +
                    enemyFleetLosses.ToString());

                treeNode.Nodes.Add(node);

            }

            foreach (MapInfo.RegionID regionID in piecesEmbarked.Keys)
            {
                TreeNode movingTreeNode = new TreeNode("Unit(s) coming from " + MapInfo.GetRegionName(regionID));

                foreach (PlayingPiece piece in piecesEmbarked[regionID])
                {
                    TreeNode pieceToCopyNode = new TreeNode("Embarking Piece");

                    //add if not already there
                    if (!treeView.ImageList.Images.ContainsKey(piece.GetTreeViewImageListKey(true)))
                    {
                        if (piece is Block)
                        {
                            Bitmap blockBitmap = new Bitmap(treeView.ImageList.ImageSize.Width, treeView.ImageList.ImageSize.Height);
                            Graphics g = Graphics.FromImage(blockBitmap);

                            PlayingPieceGraphics.PaintBlockFace(g, (Block)piece, new Rectangle(0, 0,
                                treeView.ImageList.ImageSize.Width, treeView.ImageList.ImageSize.Height),
                                true);

                            treeView.ImageList.Images.Add(piece.GetTreeViewImageListKey(true), blockBitmap);
                        }
                        else if (piece is GroundSupportUnit)
                        {
                            Bitmap gsuBitmap = new Bitmap(treeView.ImageList.ImageSize.Width, treeView.ImageList.ImageSize.Height);
                            Graphics g = Graphics.FromImage(gsuBitmap);

                            PlayingPieceGraphics.PaintGSUFace(g, (GroundSupportUnit)piece, new Rectangle(0, 0,
                                treeView.ImageList.ImageSize.Width, treeView.ImageList.ImageSize.Height),
                                false);

                            treeView.ImageList.Images.Add(piece.GetTreeViewImageListKey(true), gsuBitmap);
                        }
                    }

                    pieceToCopyNode.ImageIndex = treeView.ImageList.Images.IndexOfKey(piece.GetTreeViewImageListKey(true));
                    pieceToCopyNode.SelectedImageIndex = pieceToCopyNode.ImageIndex;

                    movingTreeNode.Nodes.Add(pieceToCopyNode);
                }

                treeNode.Nodes.Add(movingTreeNode);
            }

            return treeNode;
        }

        public override string GetStringForNetworkMessage()
        {
            string moveString = "Sea Operational Move To " + Enum.GetName(typeof(MapInfo.RegionID), disembarkationRegion) + " with ";

            bool firstTime = true;

            foreach (MapInfo.RegionID regionID in piecesEmbarked.Keys)
            {
                if (!firstTime)
                    moveString += ", ";

                firstTime = false;

                // Only the count per embarkation region is sent, not the pieces themselves.
                moveString += piecesEmbarked[regionID].Count.ToString() + " pieces from " + Enum.GetName(typeof(MapInfo.RegionID), regionID);
            }

            return moveString;
        }
    }


}
