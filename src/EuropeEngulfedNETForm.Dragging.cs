/*
 * Decides which pieces the player may pick up on the map, and starts those drags.
 * CanBlockBeDragged weighs the current UI mode against the block's owner, whether it has moved,
 * and the state of the mode: the sea move or airborne drop being assembled, the special actions
 * spent per country, the strategic moves left, the reinforcements already listed and the
 * counter-attack choices. SetBlockBeingDragged turns a block into the cursor image and stores it
 * and its source region in playingPieceBeingDragged and regionMovedFrom, the same fields the GSU
 * path fills. The MouseDown handler tries a lone block first, then falls through by mode to pieces
 * to deploy, fleet points or GSUs, while RaiseMapControlMouseUp feeds tooltip releases into the
 * map's MouseUp handler.
 */
#region

using System.Collections.Generic;

using EuropeEngulfed.NET.Properties;

using System;

using System.Drawing;

using System.Windows.Forms;


#endregion

namespace EuropeEngulfed.NET
{
    internal partial class EuropeEngulfedNETForm: Form, IPlayer, IGameStateInfoProvider
    {
        /// <summary>
        /// Returns true only when the current UI mode lets this block, standing in regionID, be
        /// picked up; every mode not matched below returns false. Each branch ends by requiring
        /// that the block has not moved and belongs to the side whose turn the mode names. The
        /// Soviet redeployment branch is the exception: it checks only that the owner is the USSR.
        /// </summary>
        public bool CanBlockBeDragged(Block block, MapInfo.RegionID regionID)
        {
            // Operational movement: a block may move only if the special action of its country is
            // being spent on this move.
            if (currentUIMode == UIMode.AxisInitialOps ||
                currentUIMode == UIMode.AlliedInitialOps ||
                currentUIMode == UIMode.AxisBreakthroughOpsMovement ||
                currentUIMode == UIMode.AlliedBreakthroughOpsMovement)
            {
                var isPieceOnContriesSpendingSAs = false;

                // In the initial ops modes every block counts as covered. The per-country lookup
                // applies only to breakthrough movement.
                if (currentUIMode == UIMode.AxisInitialOps ||
                    currentUIMode == UIMode.AlliedInitialOps)
                    isPieceOnContriesSpendingSAs = true;
                else
                {
                    if (currentUIMode == UIMode.AxisBreakthroughOpsMovement)
                    {
                        // On the Axis side, Italy's spending is recorded under Italy and every
                        // other Axis block's under Germany. A German block, for example, passes
                        // when Germany is in countriesSpendingSAForBreakThroughOpsMove.
                        if (block.CountryOwner == MapInfo.CountryID.Italy)
                            isPieceOnContriesSpendingSAs =
                                countriesSpendingSAForBreakThroughOpsMove.Contains(MapInfo.CountryID.Italy);
                        else
                            isPieceOnContriesSpendingSAs =
                                countriesSpendingSAForBreakThroughOpsMove.Contains(MapInfo.CountryID.Germany);
                    }
                    else
                    {
                        // On the Allied side, Free French blocks follow the entry for the USA, and
                        // any other country is looked up under its own ID.
                        if (block.CountryOwner == MapInfo.CountryID.FreeFrance)
                            isPieceOnContriesSpendingSAs =
                                countriesSpendingSAForBreakThroughOpsMove.Contains(MapInfo.CountryID.USA);
                        else
                            isPieceOnContriesSpendingSAs =
                                countriesSpendingSAForBreakThroughOpsMove.Contains(block.CountryOwner);
                    }
                }

                if (isPieceOnContriesSpendingSAs)
                {
                    // canDrag carries the sea move test and canPlaceBlockHere the airborne drop
                    // test. Both start true, so with neither move in progress only the moved and
                    // owner checks below apply.
                    var canDrag = true;
                    var canPlaceBlockHere = true;

                    // While a sea move is being assembled, the block must be able to join it from
                    // regionID, through the chosen sea region, to the disembarkation region. The
                    // message written into errMessage is not used here.
                    if (seaMoveInProgress != null)
                    {
                        var errMessage = "";

                        if (!SeaMoveOperationalMove.CanPieceMakeSeaMove(this, block, regionID, seaMoveInProgress.SeaRegionTransportedThrough,
                            seaMoveInProgress.DisEmbarkationRegion, ref errMessage, false,
                            seaMoveInProgress.DisEmbarkationRegion == MapInfo.RegionID.UpperEgypt, (seaMoveInProgress is AmphibiousAssaultMove)))
                            canDrag = false;
                        else if (seaMoveInProgress is AmphibiousAssaultMove)
                        {
                            // For an airborne block in an amphibious assault, the edges from
                            // regionID are searched for an AirConnection to the disembarkation
                            // region, and the loop stops at the first one found.
                            if (block.getBlockType() == Block.BlockType.airborne)
                            {
                                foreach (var cur in MapInfo.GetEdgesFromRegion(regionID))
                                {
                                    var edge = cur;
                                    MapInfo.RegionID otherRegionID;

                                    // An edge may list regionID at either end, so the other region
                                    // is whichever end differs from it.
                                    if (edge.Start.RegionID != regionID)
                                        otherRegionID = edge.Start.RegionID;
                                    else
                                        otherRegionID = edge.End.RegionID;

                                    if (otherRegionID == seaMoveInProgress.DisEmbarkationRegion)
                                    {
                                        if (((LandToLandAdjacency) edge.Data).ConnectionType == LandToLandAdjacency.LandConnectionType.AirConnection)
                                        {
                                            canDrag = true;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if (airborneMoveInProgress != null &&
                             (currentUIMode != UIMode.AxisBreakthroughOpsMovement &&
                              currentUIMode != UIMode.AlliedBreakthroughOpsMovement))
                    {
                        // During an airborne drop outside breakthrough movement, placement starts
                        // out refused. It is allowed only for an AirborneBlock at full strength
                        // that has not moved, in Clear or LightMud weather, in a region holding no
                        // enemy blocks, and within reach of the drop zone.
                        canPlaceBlockHere = false;

                        if (block is AirborneBlock)
                        {
                            if (((AirborneBlock) block).CurrentStrength == ((AirborneBlock) block).MaxStrength)
                            {
                                if (!block.Moved)
                                {
                                    if (GetCurrentWeatherAtRegion(regionID) == GameState.Weather.Clear ||
                                        GetCurrentWeatherAtRegion(regionID) == GameState.Weather.LightMud)
                                    {
                                        // True when the region holds no blocks of the other side:
                                        // in AxisInitialOps that means the Allied list, and in any
                                        // other mode the Axis list.
                                        var areAnyEnemyPiecesInRegion = (currentUIMode == UIMode.AxisInitialOps)
                                            ? GetRegionsAlliedBlockList(regionID).Count == 0
                                            : GetRegionsAxisBlockList(regionID).Count == 0;

                                        if (areAnyEnemyPiecesInRegion)
                                        {
                                            // A region adjacent to the drop zone qualifies at
                                            // once, whatever kind of connection joins them.
                                            if (MapInfo.AreRegionsAdjacent(regionID, airborneMoveInProgress.DropZone))
                                            {
                                                canPlaceBlockHere = true;
                                            }
                                            else
                                            {
                                                // Otherwise a two-step path is sought: a land region
                                                // next to regionID that touches the drop zone by a
                                                // connection other than AirConnection. The first
                                                // such neighbour is enough.
                                                foreach (var cur in MapInfo.GetEdgesFromRegion(regionID))
                                                {
                                                    var edge = cur;
                                                    var otherRegionID = edge.Start.RegionID == regionID
                                                        ? edge.End.RegionID
                                                        : edge.Start.RegionID;
                                                    if (MapInfo.IsLandRegion(otherRegionID))
                                                    {
                                                        if (MapInfo.AreRegionsAdjacent(otherRegionID, airborneMoveInProgress.DropZone))
                                                        {
                                                            var edgeBetweenAdjLandRegionAndDropZone =
                                                                new Edge<Region, Adjacency>();

                                                            // GetEdge fills the edge through ref, and its result
                                                            // decides whether an edge was found between the two
                                                            // regions.
                                                            if (MapInfo.GetEdge(ref edgeBetweenAdjLandRegionAndDropZone,
                                                                otherRegionID,
                                                                airborneMoveInProgress.DropZone))
                                                            {
                                                                if (
                                                                    ((LandToLandAdjacency)
                                                                        edgeBetweenAdjLandRegionAndDropZone.Data)
                                                                        .ConnectionType !=
                                                                    LandToLandAdjacency.LandConnectionType.AirConnection)
                                                                {
                                                                    canPlaceBlockHere = true;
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
                    }

                    // With both the sea and the airborne tests passed, the block must still be
                    // unmoved and owned by the moving side.
                    if (canDrag && canPlaceBlockHere)
                    {
                        if (block.Moved == false)
                        {
                            // The Axis modes accept Axis-owned blocks, and the Allied modes accept
                            // Allied ones.
                            var isCorrectPlayer = (currentUIMode == UIMode.AxisInitialOps ||
                                                   currentUIMode == UIMode.AxisBreakthroughOpsMovement)
                                ? europeEngulfedGame.IsAxisCountry(block.CountryOwner)
                                : europeEngulfedGame.IsAlliedCountry(block.CountryOwner);

                            if (isCorrectPlayer)
                                return true;
                        }
                    }
                }
            }
            else if (currentUIMode == UIMode.AlliedInitialStrat ||
                     currentUIMode == UIMode.AxisInitialStrat ||
                     currentUIMode == UIMode.AlliedBreakthroughStrat ||
                     currentUIMode == UIMode.AxisBreakthroughStrat)
            {
                // Strategic movement: a block that has not moved and is in supply may move out of
                // a region not held by both sides, provided its country has strategic moves left.
                if (block.Moved == false)
                {
                    if (!block.OutOfSupply)
                    {
                        // This branch is empty, so a block in a region holding blocks of both
                        // sides makes the method return false.
                        if ((europeEngulfedGame.GetRegionsAxisBlockList(regionID).Count > 0) &&
                            (europeEngulfedGame.GetRegionsAlliedBlockList(regionID).Count > 0))
                        {
                        }
                        else
                        {
                            var isCorrectPlayer = (currentUIMode == UIMode.AxisInitialStrat ||
                                                   currentUIMode == UIMode.AxisBreakthroughStrat)
                                ? europeEngulfedGame.IsAxisCountry(block.CountryOwner)
                                : europeEngulfedGame.IsAlliedCountry(block.CountryOwner);

                            if (isCorrectPlayer)
                            {
                                var stratMovesForCountry = 0;

                                if (currentUIMode == UIMode.AxisInitialStrat ||
                                    currentUIMode == UIMode.AxisBreakthroughStrat)
                                {
                                    // Strategic moves are pooled. Italy has its own count, and
                                    // every other Axis block draws on Germany's. France, the USSR
                                    // and the USA each have their own, and any other Allied block
                                    // draws on Great Britain's; a Free French block, for example,
                                    // uses Great Britain's count.
                                    if (block.CountryOwner == MapInfo.CountryID.Italy)
                                        stratMovesForCountry = GetNumStratMovesForCountry(MapInfo.CountryID.Italy);
                                    else
                                        stratMovesForCountry = GetNumStratMovesForCountry(MapInfo.CountryID.Germany);
                                }
                                else
                                {
                                    if (block.CountryOwner == MapInfo.CountryID.France ||
                                        block.CountryOwner == MapInfo.CountryID.USSR ||
                                        block.CountryOwner == MapInfo.CountryID.USA)
                                        stratMovesForCountry = GetNumStratMovesForCountry(block.CountryOwner);
                                    else
                                        stratMovesForCountry =
                                            GetNumStratMovesForCountry(MapInfo.CountryID.GreatBritain);
                                }

                                if (stratMovesForCountry > 0)
                                    return true;
                            }
                        }
                    }
                }
            }
            else if (currentUIMode == UIMode.AxisRetreatBeforeCombat ||
                     currentUIMode == UIMode.AlliedRetreatBeforeCombat)
            {
                // Retreat before combat: only blocks in the battle region may be picked up. While
                // a retreat by sea is being built, the block must also be able to make that sea
                // move.
                if (regionID == retreatBattleRegion)
                {
                    var canPlace = true;

                    if (retreatSeaMoveInProgress != null)
                    {
                        var errMessage = "";

                        if (!SeaMoveOperationalMove.CanPieceMakeSeaMove(this, block, regionID, retreatSeaMoveInProgress.SeaRegionTransportedThrough,
                            retreatSeaMoveInProgress.DisEmbarkationRegion, ref errMessage, true, false, false))
                            canPlace = false;
                    }

                    if (canPlace)
                    {
                        if (block.Moved == false)
                        {
                            var isCorrectPlayer = (currentUIMode == UIMode.AxisRetreatBeforeCombat)
                                ? europeEngulfedGame.IsAxisCountry(block.CountryOwner)
                                : europeEngulfedGame.IsAlliedCountry(block.CountryOwner);

                            if (isCorrectPlayer)
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            else if (currentUIMode == UIMode.AlliedReinforceBeforeCombat ||
                     currentUIMode == UIMode.AxisReinforceBeforeCombat)
            {
                // Reinforcement: the block's region must be joined to the battle region by a land
                // connection other than AirConnection. Failing any of the nested tests falls
                // through to return false.
                var foo = new Edge<Region, Adjacency>();

                if (MapInfo.GetEdge(ref foo, regionID, reinforceBattleRegion))
                    if (foo.Data is LandToLandAdjacency)
                        if (
                            ((LandToLandAdjacency) foo.Data).ConnectionType !=
                            LandToLandAdjacency.LandConnectionType.AirConnection)
                        {
                            // Counts, per support country, the blocks already listed as
                            // reinforcements that came from this same region. Moves of other
                            // pieces or from other regions are ignored.
                            var numReinforcementsFromCountry = new Dictionary<MapInfo.CountryID, int>();

                            foreach (var cur in listOfReinforcements)
                            {
                                var moveOp = cur as MovePieceOperationalMove;

                                if (moveOp.RegionMovedFrom == regionID && moveOp.PieceMoved is Block)
                                {
                                    // Counts are keyed by GetEquivalentSupportCountry of the
                                    // owner. That is the same key used to look up
                                    // reinforceSAsSpent below, so the two sides of the later
                                    // comparison line up.
                                    if (!numReinforcementsFromCountry.ContainsKey(
                                        CombatMove.GetEquivalentSupportCountry(moveOp.PieceMoved.CountryOwner)))
                                        numReinforcementsFromCountry.Add(
                                            CombatMove.GetEquivalentSupportCountry(moveOp.PieceMoved.CountryOwner), 1);
                                    else
                                    {
                                        var key = CombatMove.GetEquivalentSupportCountry(moveOp.PieceMoved.CountryOwner);
                                        numReinforcementsFromCountry[key] = numReinforcementsFromCountry[key] + 1;
                                    }
                                }
                            }

                            // The block's country needs an entry in reinforceSAsSpent; without
                            // one, it cannot reinforce from here at all.
                            if (
                                reinforceSAsSpent.ContainsKey(
                                    CombatMove.GetEquivalentSupportCountry(block.CountryOwner)))
                            {
                                var countryReinforceCount = 0;

                                if (
                                    numReinforcementsFromCountry.ContainsKey(
                                        CombatMove.GetEquivalentSupportCountry(block.CountryOwner)))
                                    countryReinforceCount =
                                        numReinforcementsFromCountry[
                                            CombatMove.GetEquivalentSupportCountry(block.CountryOwner)];

                                // The stored value must exceed the blocks already listed from this
                                // region. With a stored 2, for example, one listed block leaves
                                // room for another, while two listed allow none.
                                if (
                                    reinforceSAsSpent[CombatMove.GetEquivalentSupportCountry(block.CountryOwner)] >
                                    countryReinforceCount)
                                {
                                    if (block.Moved == false)
                                    {
                                        var isCorrectPlayer = (currentUIMode == UIMode.AxisReinforceBeforeCombat)
                                            ? europeEngulfedGame.IsAxisCountry(block.CountryOwner)
                                            : europeEngulfedGame.IsAlliedCountry(block.CountryOwner);

                                        if (isCorrectPlayer)
                                        {
                                            return true;
                                        }
                                    }
                                }
                            }
                        }
            }
            else if (currentUIMode == UIMode.AxisCounterAttack || currentUIMode == UIMode.AlliedCounterAttack)
            {
                // Counter-attack: the same non-air land connection test, this time against the
                // counter-attack battle region.
                var foo = new Edge<Region, Adjacency>();

                if (MapInfo.GetEdge(ref foo, regionID, counterAttackBattleRegion))
                    if (foo.Data is LandToLandAdjacency)
                        if (
                            ((LandToLandAdjacency) foo.Data).ConnectionType !=
                            LandToLandAdjacency.LandConnectionType.AirConnection)
                        {
                            // Once any block is among the chosen counter-attacking moves, no
                            // further block may be picked up in this mode.
                            var hasAPlayerSelectedACounterAttack = false;

                            foreach (MovePieceOperationalMove cur in counterAttackingOptions.listOfCounterAttackingMoves)
                            {
                                if (cur.PieceMoved is Block)
                                {
                                    hasAPlayerSelectedACounterAttack = true;
                                    break;
                                }
                            }

                            if (!hasAPlayerSelectedACounterAttack)
                            {
                                var canDrag = false;

                                // A country that has not yet spent a special action on the
                                // counter-attack needs at least one available. A country that has
                                // already spent one passes straight on to the moved and owner
                                // checks.
                                if (
                                    !counterAttackingOptions.specialActionsSpent.Contains(
                                        CombatMove.GetEquivalentSupportCountry(block.CountryOwner)))
                                {
                                    if (
                                        GetNumSpecialActions(
                                            CombatMove.GetEquivalentSupportCountry(block.CountryOwner)) > 0)
                                        canDrag = true;
                                }
                                else
                                    canDrag = true;

                                if (canDrag)
                                {
                                    if (block.Moved == false)
                                    {
                                        var isCorrectPlayer = (currentUIMode == UIMode.AxisCounterAttack)
                                            ? europeEngulfedGame.IsAxisCountry(block.CountryOwner)
                                            : europeEngulfedGame.IsAlliedCountry(block.CountryOwner);

                                        if (isCorrectPlayer)
                                        {
                                            return true;
                                        }
                                    }
                                }
                            }
                        }
            }
            else if (currentUIMode == UIMode.AxisRedeploymentOfSovietUpFrontDefences)
            {
                // In the Axis redeployment of the Soviet up-front defences, only ownership
                // matters: any Soviet block qualifies, moved or not, in any region.
                if (block.CountryOwner == MapInfo.CountryID.USSR)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Makes the dragged block the cursor, and records the block and its source region for the
        /// drop. The bitmap is the backing size plus 5 pixels each way, and the block is painted at
        /// half its block width and height, shifted 5 pixels down.
        /// </summary>
        public void SetBlockBeingDragged(Block block, MapInfo.RegionID fromRegion)
        {
            var blockSize = PlayingPieceGraphics.GetBlockSize();
            var blockBackingSize = PlayingPieceGraphics.GetBlockBackingSize();

            var image = new Bitmap(blockBackingSize.Width + 5, blockBackingSize.Height + 5);
            var g = Graphics.FromImage(image);

            PlayingPieceGraphics.PaintBlock(g, block, new Point((blockSize.Width / 2), (blockSize.Height / 2) + 5), 1, false);

            // GetHicon turns the bitmap into an icon handle, and the new Cursor is built from it.
            var hBitmap = image.GetHicon();
            Cursor = new Cursor(hBitmap);

            playingPieceBeingDragged = block;
            regionMovedFrom = fromRegion;
        }

        /// <summary>
        /// Starts the drags that begin on the map itself: a piece waiting to be deployed, a fleet
        /// point in the fleet transfer modes, a ground support unit of the moving side in the
        /// operational and strategic movement modes, one of the retreating side in the battle
        /// region, and a Soviet one in the Axis redeployment of the Soviet up-front defences.
        /// Stacks of blocks are picked up from the pinned BlocksToolTip, and a lone block, which
        /// opens no tooltip, from the map; in that redeployment any Soviet block, from the map.
        /// The cursor leaves Default while a drag is on, which is how
        /// europeEngulfedMapControl_MouseUp knows that one is. A right press marks the stack
        /// under it, whose blocks the right release then steps through.
        /// </summary>
        private void europeEngulfedMapControl_MouseDown(object sender, MouseEventArgs e)
        {
            // A right press only sets the highlight at the press point. The check that follows
            // then returns without starting a drag.
            if (e.Button == MouseButtons.Right)
                europeEngulfedMapControl.SetBlockHilight(e.X, e.Y);
            if (e.Button != MouseButtons.Left)
                return;

            // blockIndex, hidden and blockRegion are passed by ref for GetBlockListAtMousePoint to
            // fill, and blockIndex then picks the block out of the returned list.
            var blockIndex = 0;
            var hidden = false;
            var blockRegion = MapInfo.RegionID.Albania;
            var blockList = europeEngulfedMapControl.GetBlockListAtMousePoint(e.Location, ref hidden, ref blockIndex, ref blockRegion);
            // The Axis player redeploying Soviet up-front defences sees the Soviet stacks hidden,
            // whose tooltip lets no block out, so there the block under the press is picked up.
            if (blockList != null && (blockList.Count == 1 || currentUIMode == UIMode.AxisRedeploymentOfSovietUpFrontDefences) &&
                CanBlockBeDragged(blockList[blockIndex], blockRegion))
            {
                // A draggable block ends the handler, so a piece to deploy, a fleet point or a GSU
                // under the same point is not considered.
                SetBlockBeingDragged(blockList[blockIndex], blockRegion);
                return;
            }

            // Deploy mode picks up any piece to deploy found at the point, setting only the piece
            // and the Hand cursor, with no source region recorded.
            if (currentUIMode == UIMode.DeployMode)
            {
                var piece = europeEngulfedMapControl.GetPlayingPieceToDeployAtMousePoint(e.Location);
                if (piece != null)
                {
                    playingPieceBeingDragged = piece;
                    Cursor = Cursors.Hand;
                }
            }
            else if (currentUIMode == UIMode.AxisFleetTransfer || currentUIMode == UIMode.AlliedFleetTransfer)
            {
                // GetFleetPointAtMousePoint fills seaRegion through ref. The fleet point is taken
                // only when its owner is on the side whose transfer it is, and that sea region is
                // kept as the source.
                var seaRegion = MapInfo.RegionID.AtlanticOcean;
                var fleetPoint = europeEngulfedMapControl.GetFleetPointAtMousePoint(ref seaRegion, e.Location);
                if (fleetPoint != null &&
                    (currentUIMode == UIMode.AxisFleetTransfer ? IsAxisCountry(fleetPoint.CountryOwner) : IsAlliedCountry(fleetPoint.CountryOwner)))
                {
                    fleetPointBeingDragged = fleetPoint;
                    seaRegionMovedFrom = seaRegion;
                    Cursor = Cursors.Hand;
                }
            }
            else if (currentUIMode == UIMode.AxisInitialOps || currentUIMode == UIMode.AlliedInitialOps ||
                     currentUIMode == UIMode.AxisBreakthroughOpsMovement || currentUIMode == UIMode.AlliedBreakthroughOpsMovement ||
                     currentUIMode == UIMode.AxisInitialStrat || currentUIMode == UIMode.AlliedInitialStrat ||
                     currentUIMode == UIMode.AxisBreakthroughStrat || currentUIMode == UIMode.AlliedBreakthroughStrat)
            {
                // In the ops and strat modes a GSU may come from any region; only ownership by the
                // moving side is checked.
                var axisMoving = currentUIMode == UIMode.AxisInitialOps || currentUIMode == UIMode.AxisBreakthroughOpsMovement ||
                                 currentUIMode == UIMode.AxisInitialStrat || currentUIMode == UIMode.AxisBreakthroughStrat;
                PickUpGSU(e.Location, axisMoving, false);
            }
            else if (currentUIMode == UIMode.AxisRetreatBeforeCombat || currentUIMode == UIMode.AlliedRetreatBeforeCombat)
            {
                // A power retreating before combat must take its GSUs out of the battle region too.
                PickUpGSU(e.Location, currentUIMode == UIMode.AxisRetreatBeforeCombat, true);
            }
            else if (currentUIMode == UIMode.AxisRedeploymentOfSovietUpFrontDefences)
            {
                // The Axis player moves the Soviet GSUs, which are Allied.
                PickUpGSU(e.Location, false, false);
            }
        }

        /// <summary>
        /// Picks up the ground support unit shown at the mouse if it belongs to the given side,
        /// and, when battleRegionOnly is set, stands in the region of the retreat.
        /// </summary>
        private void PickUpGSU(Point mousePoint, bool axisSide, bool battleRegionOnly)
        {
            // As in the block lookup, the index and region are ref outputs. The index is range
            // checked before use, so an index outside the list picks up nothing.
            var gsuIndex = 0;
            var regionID = MapInfo.RegionID.Albania;
            var gsuList = europeEngulfedMapControl.GetGSUListAtMousePoint(mousePoint, ref gsuIndex, ref regionID);
            if (gsuList != null && (!battleRegionOnly || regionID == retreatBattleRegion) && gsuIndex >= 0 && gsuIndex < gsuList.Count &&
                (axisSide ? IsAxisCountry(gsuList[gsuIndex].CountryOwner) : IsAlliedCountry(gsuList[gsuIndex].CountryOwner)))
            {
                // Unlike SetBlockBeingDragged, a GSU drag shows the Hand cursor rather than an
                // image of the piece.
                playingPieceBeingDragged = gsuList[gsuIndex];
                regionMovedFrom = regionID;
                Cursor = Cursors.Hand;
            }
        }

        /// <summary>
        /// Hands a release of a block dragged out of the BlocksToolTip to the map's MouseUp
        /// handler. The tooltip passes the release point in screen coordinates, which are turned
        /// into the map control's own.
        /// </summary>
        internal void RaiseMapControlMouseUp(object sender, MouseEventArgs e)
        {
            // Only the position changes: the new MouseEventArgs keeps the button, click count and
            // wheel delta of the tooltip's event.
            var mapPoint = europeEngulfedMapControl.PointToClient(e.Location);
            europeEngulfedMapControl_MouseUp(sender, new MouseEventArgs(e.Button, e.Clicks, mapPoint.X, mapPoint.Y, e.Delta));
        }
    }
}
