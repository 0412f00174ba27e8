/*
 * Turns a mouse-button release over the map into game actions, chosen by button and currentUIMode.
 * A right-click rebuilds EEContextMenu with the actions whose rules pass for the clicked land
 * region, or queues a block replacement directly, and shows the menu only when an item was added.
 * A left-click completes a drag held in fields such as playingPieceBeingDragged and
 * regionMovedFrom: the drop becomes a move that must pass IsLegal before it joins its list,
 * usually with its network string queued. In combat modes a click on a contested region runs a
 * whole battle, restoring currentUIMode after each Ask and Do call into europeEngulfedGame.
 * Rejected moves appear as fading rules messages.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace EuropeEngulfed.NET
{
    internal partial class EuropeEngulfedNETForm : Form, IPlayer, IGameStateInfoProvider
    {
        /// <summary>
        /// Runs once per button release and reads its drag state from form fields. In the modes
        /// that test playingPieceBeingDragged, that field is set back to null once a drop is
        /// handled, so a later release with no piece held does nothing there. Deploy and
        /// fleet-transfer modes use a non-default Cursor as their drag marker instead and reset the
        /// cursor here.
        /// </summary>
        private void europeEngulfedMapControl_MouseUp(object sender, MouseEventArgs e)
        {
            // Starts as the default value. Each combat branch resets its retreat and reinforcement
            // flags and gives it an empty reinforcement list, then replaces the whole value with
            // the defender's answer before reading it.
            GameController.defenderOptions defenderOptions = default(GameController.defenderOptions);
            // An equality test rather than a flag test, so this is true only when Shift is the
            // sole modifier; Shift+Ctrl gives false. On a left drop it blocks the direct adjacent
            // move, which sends pieces able to double move into the through-region search, and it
            // forces the through-region dialog even when only one candidate exists.
            bool shiftPressed = Control.ModifierKeys == Keys.Shift;

            // Right-click: the map's GSU and block indices are updated and any block highlight
            // cleared first, then only the production, operational and retreat-before-combat modes
            // add menu items.
            if (e.Button == MouseButtons.Right)
            {
                // Both index updates receive the click point and the Shift state and run before
                // any mode test, so they happen even in modes that add nothing to the menu.
                europeEngulfedMapControl.IncrementUIGSUIndex(e.X, e.Y, shiftPressed);
                europeEngulfedMapControl.IncrementUIBlockIndex(e.X, e.Y, shiftPressed);
                europeEngulfedMapControl.UnSetBlockHilight();
                // Emptied on every right-click so items and Click handlers from an earlier menu
                // never carry over; the item count at the end decides whether the menu is shown at
                // all.
                EEContextMenu.MenuItems.Clear();
                // Production: an empty spot in a land region offers build actions in the menu,
                // while a right-click on a lone block queues a replacement at once without adding
                // any item.
                if (currentUIMode == UIMode.AxisProduction || currentUIMode == UIMode.AlliedProduction)
                {
                    // Both are form fields passed by ref to the lookups below, so they keep
                    // whatever values those calls leave in them after this method returns. Seeding
                    // them first makes every right-click start from the same values.
                    contextMenuRegionID = MapInfo.RegionID.Albania;
                    contextMenuCountryID = MapInfo.CountryID.BalticStates;
                    // Sea regions, and clicks outside any region, end here with an empty menu that
                    // is never shown.
                    if (europeEngulfedMapControl.IsMouseOverRegion(ref contextMenuRegionID, e.Location) && MapInfo.IsLandRegion(contextMenuRegionID))
                    {
                        int blockIndex = 0;
                        bool blockSelected = false;
                        int gsuIndex = 0;
                        List<GroundSupportUnit> gsuList = europeEngulfedMapControl.GetGSUListAtMousePoint(e.Location, ref gsuIndex, ref contextMenuRegionID);
                        List<Block> blockList = europeEngulfedMapControl.GetBlockListAtMousePoint(e.Location, ref blockSelected, ref blockIndex, ref contextMenuRegionID);
                        // Branch choice: no block list and no GSUs means an empty spot and build
                        // actions; exactly one block means a replacement; any other mix, such as
                        // several blocks or GSUs alone, does nothing.
                        if (blockList == null && (gsuList == null || gsuList.Count <= 0))
                        {
                            // Both sides' block lists are built once here and handed to
                            // NewUnitCanBeBuilt below.
                            List<Block> alliedBlocks = GetRegionsAlliedBlockList(contextMenuRegionID);
                            List<Block> axisBlocks = GetRegionsAxisBlockList(contextMenuRegionID);
                            // The checking player follows the mode: AxisProduction checks for the
                            // Axis player, AlliedProduction for the Allied. contextMenuCountryID
                            // goes by ref here and again to NewUnitCanBeBuilt, so the USSR test
                            // below sees whatever country the later call left in it.
                            if (FieldFortificationCanBeBuilt(currentUIMode == UIMode.AxisProduction ? GameController.playerType.AxisPlayer : GameController.playerType.AlliedPlayer, contextMenuRegionID, ref contextMenuCountryID))
                            {
                                MenuItem fortificationItem = new MenuItem("Build Field Fortification");
                                fortificationItem.Click += new EventHandler(BuildFieldFortification_Click);
                                EEContextMenu.MenuItems.Add(fortificationItem);
                            }
                            // Heavy fortifications are offered only in AlliedProduction; the Axis
                            // never sees this item.
                            if (currentUIMode == UIMode.AlliedProduction && HeavyFieldFortificationCanBeBuilt(contextMenuRegionID))
                            {
                                MenuItem heavyFortificationItem = new MenuItem("Build Heavy Field Fortification");
                                heavyFortificationItem.Click += new EventHandler(BuildHeavyFieldFortification_Click);
                                EEContextMenu.MenuItems.Add(heavyFortificationItem);
                            }
                            // The Russian elite item is nested inside this test, so it can appear
                            // only when a new unit can be built in the region at all.
                            if (NewUnitCanBeBuilt(currentUIMode == UIMode.AxisProduction ? GameController.playerType.AxisPlayer : GameController.playerType.AlliedPlayer, contextMenuRegionID, ref contextMenuCountryID, alliedBlocks, axisBlocks))
                            {
                                MenuItem newUnitItem = new MenuItem("Build New Unit");
                                newUnitItem.Click += new EventHandler(BuildNewUnit_Click);
                                EEContextMenu.MenuItems.Add(newUnitItem);
                                // Needs both the USSR as the resolved country and the
                                // russianEliteInfantryReinforcements flag set.
                                if (contextMenuCountryID == MapInfo.CountryID.USSR && russianEliteInfantryReinforcements)
                                {
                                    int numEliteReinforcements = 0;
                                    // Counts the elite reinforcements already present in
                                    // productionMoves; at most four are allowed. With three queued
                                    // the count is 3, 3 < 4, and the item is offered; with four it
                                    // is withheld.
                                    foreach (ProductionMove productionMove in productionMoves)
                                    {
                                        if (productionMove.MoveType == ProductionMove.ProductionMoveType.russianEliteInfantryReinforcement)
                                            numEliteReinforcements++;
                                    }
                                    if (numEliteReinforcements < 4)
                                    {
                                        MenuItem eliteItem = new MenuItem("Enter New Russian Elite Infantry Reinforcement");
                                        eliteItem.Click += new EventHandler(BuildNewRussianEliteReinforcement_Click);
                                        EEContextMenu.MenuItems.Add(eliteItem);
                                    }
                                }
                            }
                            // Tested on its own, with null as the third argument, so this item can
                            // appear even when no build item does.
                            if (SpecialActionForUnlimitedReplacementsCanBeSpent(currentUIMode == UIMode.AxisProduction ? GameController.playerType.AxisPlayer : GameController.playerType.AlliedPlayer, contextMenuRegionID, null))
                            {
                                MenuItem unlimitedReplacementsItem = new MenuItem("SA For Unlimited Replacements");
                                unlimitedReplacementsItem.Click += new EventHandler(SAForUnlimitedReplacements_Click);
                                EEContextMenu.MenuItems.Add(unlimitedReplacementsItem);
                            }
                        }
                        else if (blockList != null && blockList.Count == 1)
                        {
                            // A single block under the cursor adds no menu item, so the menu stays
                            // empty and is not shown; the replacement is attempted immediately
                            // instead.
                            Block block = blockList[0];
                            // The block must belong to the side whose production this is, checked
                            // with IsAxisCountry, before any replacement rule is tested.
                            if (currentUIMode == UIMode.AxisProduction)
                            {
                                if (IsAxisCountry(block.CountryOwner) && CanAxisBlockReceiveReplacement(block, contextMenuRegionID))
                                {
                                    // The move records date, phase, owner, block type, current
                                    // strength truncated to int, region and maximum strength; its
                                    // price comes from GetProductionMoveCost.
                                    ProductionMove replacementMove = ProductionMove.CreateBlockReplacementMove(europeEngulfedGame.GetCurrentGameDate(), europeEngulfedGame.GetCurrentGamePhase(), block.CountryOwner, block.getBlockType(), (int)block.CurrentStrength, contextMenuRegionID, block.MaxStrength);
                                    // Axis payment: Italy pays from Italian WERPs, Germany and
                                    // Axis minor powers from German WERPs, and
                                    // freeMinorStepAvailable lets the move through regardless of
                                    // either pool. Example: a cost of 3 with 2 German WERPs left
                                    // fails the German test and passes only if a free minor step
                                    // is available for that block.
                                    if ((replacementMove.Country == MapInfo.CountryID.Italy && europeEngulfedMapControl.CurrentItalianWERPs >= replacementMove.GetProductionMoveCost())
                                        || (europeEngulfedMapControl.CurrentGermanWERPs >= replacementMove.GetProductionMoveCost() && (replacementMove.Country == MapInfo.CountryID.Germany || MapInfo.IsAxisMinorPower(replacementMove.Country)))
                                        || freeMinorStepAvailable(block, block.CountryOwner))
                                    {
                                        // Accepted moves are stored, sent to the other side as a
                                        // network string, and make undo available.
                                        productionMoves.Add(replacementMove);
                                        networkMessagesToSend.Enqueue(replacementMove.GetStringForNetworkMessage());
                                        undoToolStripButton.Enabled = true;
                                    }
                                    // Runs whether or not the move was accepted, so the WERP and
                                    // special-action display and the map refresh after every
                                    // replacement attempt.
                                    SetAxisRemaingWERPSAndSpecialActions();
                                    europeEngulfedMapControl.Invalidate();
                                }
                            }
                            else
                            {
                                // Allied side: the block must be Allied and eligible for
                                // replacement in this region.
                                if (IsAlliedCountry(block.CountryOwner) && CanAlliedBlockReceiveReplacement(block, contextMenuRegionID))
                                {
                                    // Built exactly as the Axis replacement; its Country and
                                    // ProductionBlockType drive the conscription test below.
                                    ProductionMove replacementMove = ProductionMove.CreateBlockReplacementMove(europeEngulfedGame.GetCurrentGameDate(), europeEngulfedGame.GetCurrentGamePhase(), block.CountryOwner, block.getBlockType(), (int)block.CurrentStrength, contextMenuRegionID, block.MaxStrength);
                                    // Soviet infantry is tried first against emergency
                                    // conscription: while CurrentUSSREmergencyConscription is
                                    // above zero the move is flagged RussianEmergencyConscription
                                    // and accepted with no WERP test. Only when this test fails do
                                    // the WERP pools apply.
                                    if (replacementMove.Country == MapInfo.CountryID.USSR && replacementMove.ProductionBlockType == Block.BlockType.infantry && europeEngulfedMapControl.CurrentUSSREmergencyConscription > 0)
                                    {
                                        replacementMove.RussianEmergencyConscription = true;
                                        productionMoves.Add(replacementMove);
                                        networkMessagesToSend.Enqueue(replacementMove.GetStringForNetworkMessage());
                                        undoToolStripButton.Enabled = true;
                                    }
                                    else if ((replacementMove.Country == MapInfo.CountryID.GreatBritain && europeEngulfedMapControl.CurrentUKWERPs >= replacementMove.GetProductionMoveCost())
                                        || (replacementMove.Country == MapInfo.CountryID.France && europeEngulfedMapControl.CurrentFrenchWERPs >= replacementMove.GetProductionMoveCost())
                                        || (replacementMove.Country == MapInfo.CountryID.USSR && europeEngulfedMapControl.CurrentUSSRWERPs >= replacementMove.GetProductionMoveCost())
                                        || ((replacementMove.Country == MapInfo.CountryID.USA || replacementMove.Country == MapInfo.CountryID.FreeFrance) && europeEngulfedMapControl.CurrentUSWERPs >= replacementMove.GetProductionMoveCost())
                                        || freeMinorStepAvailable(block, block.CountryOwner))
                                    {
                                        // Reached when the owner's own pool covers the cost: Great
                                        // Britain pays from UK WERPs, France from French, the USSR
                                        // from USSR WERPs, and both USA and FreeFrance from the US
                                        // pool. Any other owner gets through only by
                                        // freeMinorStepAvailable.
                                        productionMoves.Add(replacementMove);
                                        networkMessagesToSend.Enqueue(replacementMove.GetStringForNetworkMessage());
                                        undoToolStripButton.Enabled = true;
                                    }
                                    // As on the Axis side, the remaining-WERP display and the map
                                    // refresh even when the replacement was rejected.
                                    SetAlliedRemaingWERPSAndSpecialActions();
                                    europeEngulfedMapControl.Invalidate();
                                }
                            }
                        }
                    }
                }
                else if (currentUIMode == UIMode.AxisInitialOps || currentUIMode == UIMode.AlliedInitialOps || currentUIMode == UIMode.AxisBreakthroughOpsMovement || currentUIMode == UIMode.AlliedBreakthroughOpsMovement)
                {
                    // Seeded again before being passed by ref; contextMenuCountryID is not touched
                    // in these modes.
                    contextMenuRegionID = MapInfo.RegionID.Albania;
                    if (europeEngulfedMapControl.IsMouseOverRegion(ref contextMenuRegionID, e.Location) && MapInfo.IsLandRegion(contextMenuRegionID))
                    {
                        int blockIndex = 0;
                        bool blockSelected = false;
                        int gsuIndex = 0;
                        List<GroundSupportUnit> gsuList = europeEngulfedMapControl.GetGSUListAtMousePoint(e.Location, ref gsuIndex, ref contextMenuRegionID);
                        List<Block> blockList = europeEngulfedMapControl.GetBlockListAtMousePoint(e.Location, ref blockSelected, ref blockIndex, ref contextMenuRegionID);
                        // Items are offered only for an empty spot; right-clicking a block or a
                        // GSU in these modes adds nothing.
                        if (blockList == null && (gsuList == null || gsuList.Count <= 0))
                        {
                            // Region actions need no sea move and no airborne assault in progress;
                            // otherwise only the airborne cancel branch further down applies.
                            if (seaMoveInProgress == null && airborneMoveInProgress == null)
                            {
                                // breakthroughMovement removes the airborne, declare-war, retreat
                                // and amphibious items, leaving only a possible sea move.
                                // axisMoving decides which side's control counts as friendly in
                                // the tests below.
                                bool breakthroughMovement = currentUIMode == UIMode.AlliedBreakthroughOpsMovement || currentUIMode == UIMode.AxisBreakthroughOpsMovement;
                                bool axisMoving = currentUIMode == UIMode.AxisInitialOps || currentUIMode == UIMode.AxisBreakthroughOpsMovement;
                                // Shared by the airborne and declare-war legality checks; each
                                // check that fails shows its message on the map.
                                string errorMessage = "";
                                if (!breakthroughMovement)
                                {
                                    // A trial airborne assault targeting the clicked region exists
                                    // only to run IsLegal; airborneMoveInProgress is set back to
                                    // null just below in every case, so a right-click never leaves
                                    // an assault in progress.
                                    airborneMoveInProgress = new AirborneAssaultOperationalMove(GetCurrentGameDate(), GetCurrentGamePhase(), contextMenuRegionID, currentUIMode == UIMode.AxisInitialOps ? GameController.playerType.AxisPlayer : GameController.playerType.AlliedPlayer);
                                    if (airborneMoveInProgress.IsLegal(this, ref errorMessage))
                                    {
                                        MenuItem airborneItem = new MenuItem("Launch Airborne Assault on " + Enum.GetName(typeof(MapInfo.RegionID), contextMenuRegionID));
                                        airborneItem.Click += new EventHandler(airborneMenuItem_Click);
                                        EEContextMenu.MenuItems.Add(airborneItem);
                                    }
                                    else
                                        europeEngulfedMapControl.AddFadingMessage(errorMessage, MapControl.fadingMessageType.rules);
                                }
                                airborneMoveInProgress = null;
                                // The cast relies on the IsLandRegion check at the top of this
                                // branch; the region's OriginalCountry drives the war and sea
                                // tests that follow.
                                LandRegion landRegion = (LandRegion)MapInfo.GetRegion(contextMenuRegionID);
                                if (!breakthroughMovement)
                                {
                                    // declareWarMove is a form field aimed at the region's
                                    // original country by default. Two cases change it: an Allied
                                    // click on an originally German region marks it as a USSR
                                    // declaration, and a French region in the southern weather
                                    // zone becomes a declaration on VichyFrance once Vichy has
                                    // been declared.
                                    declareWarMove = new DeclareWarOperationMove(GetCurrentGameDate(), GetCurrentGamePhase(), currentUIMode == UIMode.AxisInitialOps ? GameController.playerType.AxisPlayer : GameController.playerType.AlliedPlayer, landRegion.OriginalCountry);
                                    if (landRegion.OriginalCountry == MapInfo.CountryID.Germany && currentUIMode == UIMode.AlliedInitialOps)
                                        declareWarMove.USSRDeclaration = true;
                                    else if (landRegion.OriginalCountry == MapInfo.CountryID.France && landRegion.WeatherZone == MapInfo.weatherZone.southernZone && HasVichyBeenDeclared())
                                        declareWarMove.CountryBeingDeclaredWarOn = MapInfo.CountryID.VichyFrance;
                                    if (declareWarMove.IsLegal(this, ref errorMessage))
                                    {
                                        MenuItem declareWarItem;
                                        // A USSR declaration names the region's original country;
                                        // any other names CountryBeingDeclaredWarOn, which differs
                                        // from the original country in the Vichy case.
                                        if (declareWarMove.USSRDeclaration)
                                            declareWarItem = new MenuItem("USSR Declare War on " + Enum.GetName(typeof(MapInfo.CountryID), landRegion.OriginalCountry));
                                        else
                                            declareWarItem = new MenuItem("Declare War on " + Enum.GetName(typeof(MapInfo.CountryID), declareWarMove.CountryBeingDeclaredWarOn));
                                        declareWarItem.Click += new EventHandler(declareWarMenuItem_Click);
                                        EEContextMenu.MenuItems.Add(declareWarItem);
                                    }
                                    else
                                        europeEngulfedMapControl.AddFadingMessage(errorMessage, MapControl.fadingMessageType.rules);
                                }
                                // Offered only in initial operations and only where both Allied
                                // and Axis blocks stand in the region.
                                if (!breakthroughMovement && GetRegionsAlliedBlockList(contextMenuRegionID).Count > 0 && GetRegionsAxisBlockList(contextMenuRegionID).Count > 0)
                                {
                                    MenuItem retreatItem = new MenuItem("Spend Special Action for Unrestricted Retreat in " + Enum.GetName(typeof(MapInfo.RegionID), contextMenuRegionID));
                                    retreatItem.Click += new EventHandler(spendSAForRetreat_Click);
                                    EEContextMenu.MenuItems.Add(retreatItem);
                                }
                                // Sea and amphibious moves need the region's original country at
                                // war, though the Axis may also target originally Italian regions
                                // whatever their war state.
                                if (IsNationAtWar(landRegion.OriginalCountry) || (axisMoving && landRegion.OriginalCountry == MapInfo.CountryID.Italy))
                                {
                                    // An existing sea move already disembarking in this region
                                    // suppresses both the sea-move and the amphibious items. The
                                    // search is skipped in AlliedBreakthroughOpsMovement, where
                                    // the flag stays false.
                                    bool seaMoveAlreadyTargetsRegion = false;
                                    if (currentUIMode != UIMode.AlliedBreakthroughOpsMovement)
                                    {
                                        foreach (OperationalMove operationalMove in OperationalMoves)
                                        {
                                            if (operationalMove is SeaMoveOperationalMove && ((SeaMoveOperationalMove)operationalMove).DisEmbarkationRegion == contextMenuRegionID)
                                            {
                                                seaMoveAlreadyTargetsRegion = true;
                                                break;
                                            }
                                        }
                                    }
                                    if (!seaMoveAlreadyTargetsRegion)
                                    {
                                        // Walks every edge touching the region; both item branches
                                        // break after adding, so this loop adds at most one sea or
                                        // amphibious item.
                                        foreach (Edge<Region, Adjacency> edge in MapInfo.GetEdgesFromRegion(contextMenuRegionID))
                                        {
                                            bool friendlyFortressAdjacent = false;
                                            // Edges are stored with either end first, so the
                                            // neighbour is whichever end is not the clicked
                                            // region.
                                            MapInfo.RegionID adjacentRegion = edge.Start.RegionID != contextMenuRegionID ? edge.Start.RegionID : edge.End.RegionID;
                                            // Gibraltar, Tobruk, Sevastopol and Leningrad count
                                            // like a sea connection when the moving side controls
                                            // them.
                                            if (adjacentRegion == MapInfo.RegionID.Gibraltar || adjacentRegion == MapInfo.RegionID.Tobruk || adjacentRegion == MapInfo.RegionID.Sevastopol || adjacentRegion == MapInfo.RegionID.Leningrad)
                                            {
                                                bool fortressFriendly;
                                                if (axisMoving)
                                                    fortressFriendly = IsAxisCountry(GetRegionControl(adjacentRegion));
                                                else
                                                    fortressFriendly = IsAlliedCountry(GetRegionControl(adjacentRegion));
                                                if (fortressFriendly)
                                                    friendlyFortressAdjacent = true;
                                            }
                                            // Only sea neighbours and friendly fortresses are
                                            // considered; ordinary land neighbours are skipped.
                                            if (MapInfo.IsSeaRegion(adjacentRegion) || friendlyFortressAdjacent)
                                            {
                                                bool regionFriendly;
                                                if (axisMoving)
                                                    regionFriendly = IsAxisCountry(GetRegionControl(contextMenuRegionID));
                                                else
                                                    regionFriendly = IsAlliedCountry(GetRegionControl(contextMenuRegionID));
                                                // Any one rule suffices for a sea move: a friendly
                                                // fortress next door, a port on this edge with the
                                                // region itself friendly, or a beachhead already in
                                                // the region with a landing beach on this edge. The
                                                // SeaLandAdjacency casts here and below are reached
                                                // only for sea neighbours, because a friendly
                                                // fortress makes this test true at its first operand
                                                // and the loop then breaks.
                                                if (friendlyFortressAdjacent
                                                    || (((SeaLandAdjacency)edge.Data).Port && regionFriendly)
                                                    || (RegionContainsABeachHead(contextMenuRegionID) && ((SeaLandAdjacency)edge.Data).LandingBeach > 0))
                                                {
                                                    MenuItem seaMoveItem = new MenuItem("Make a sea move to " + Enum.GetName(typeof(MapInfo.RegionID), contextMenuRegionID));
                                                    seaMoveItem.Click += new EventHandler(seaMoveMenuItem_Click);
                                                    EEContextMenu.MenuItems.Add(seaMoveItem);
                                                    break;
                                                }
                                                // Amphibious assaults are for initial operations
                                                // only and need a landing beach on this sea edge.
                                                if (((SeaLandAdjacency)edge.Data).LandingBeach > 0 && !breakthroughMovement)
                                                {
                                                    GameState.Weather weather = europeEngulfedGame.GetCurrentWeatherAtRegion(contextMenuRegionID);
                                                    // Only Clear or LightMud weather in the target
                                                    // region allows an amphibious assault.
                                                    if (weather == GameState.Weather.Clear || weather == GameState.Weather.LightMud)
                                                    {
                                                        bool beachHeadAvailable = false;
                                                        // Beachhead pool by side and zone: the Axis always
                                                        // draws on Germany's; the Allies use Great Britain's
                                                        // in the western zone except Gotaland and Oslo,
                                                        // which use the USSR's, Great Britain's in the
                                                        // southern zone and the USSR's in the eastern zone.
                                                        // Any other zone leaves beachHeadAvailable false.
                                                        // Example: an Allied right-click on Oslo with no
                                                        // USSR beachheads adds no item even if Great Britain
                                                        // has some.
                                                        if (currentUIMode == UIMode.AxisInitialOps)
                                                            beachHeadAvailable = europeEngulfedGame.GetNumBeachHeads(MapInfo.CountryID.Germany) > 0;
                                                        else
                                                        {
                                                            LandRegion targetLandRegion = (LandRegion)MapInfo.GetRegion(contextMenuRegionID);
                                                            if (targetLandRegion.WeatherZone == MapInfo.weatherZone.westernZone)
                                                            {
                                                                if (contextMenuRegionID == MapInfo.RegionID.Gotaland || contextMenuRegionID == MapInfo.RegionID.Oslo)
                                                                    beachHeadAvailable = europeEngulfedGame.GetNumBeachHeads(MapInfo.CountryID.USSR) > 0;
                                                                else
                                                                    beachHeadAvailable = europeEngulfedGame.GetNumBeachHeads(MapInfo.CountryID.GreatBritain) > 0;
                                                            }
                                                            else if (targetLandRegion.WeatherZone == MapInfo.weatherZone.southernZone)
                                                                beachHeadAvailable = europeEngulfedGame.GetNumBeachHeads(MapInfo.CountryID.GreatBritain) > 0;
                                                            else if (targetLandRegion.WeatherZone == MapInfo.weatherZone.easternZone)
                                                                beachHeadAvailable = europeEngulfedGame.GetNumBeachHeads(MapInfo.CountryID.USSR) > 0;
                                                        }
                                                        if (beachHeadAvailable)
                                                        {
                                                            MenuItem amphibiousItem = new MenuItem("Launch Amphibious Assault against " + Enum.GetName(typeof(MapInfo.RegionID), contextMenuRegionID));
                                                            amphibiousItem.Click += new EventHandler(amphibiousAssaultMenuItem_Click);
                                                            EEContextMenu.MenuItems.Add(amphibiousItem);
                                                            break;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else if (airborneMoveInProgress != null)
                            {
                                // While an airborne assault is being assembled, right-clicking its
                                // drop zone cancels it; other regions do nothing.
                                if (contextMenuRegionID == airborneMoveInProgress.DropZone)
                                    CancelCurrentAirborneAssaultMove();
                            }
                        }
                    }
                }
                else if (currentUIMode == UIMode.AlliedRetreatBeforeCombat || currentUIMode == UIMode.AxisRetreatBeforeCombat)
                {
                    // Retreat before combat: an empty spot in a land region can offer a sea move
                    // for the retreat. The region field is seeded and filled by ref as in the
                    // other modes.
                    contextMenuRegionID = MapInfo.RegionID.Albania;
                    if (europeEngulfedMapControl.IsMouseOverRegion(ref contextMenuRegionID, e.Location) && MapInfo.IsLandRegion(contextMenuRegionID))
                    {
                        int blockIndex = 0;
                        bool blockSelected = false;
                        int gsuIndex = 0;
                        List<GroundSupportUnit> gsuList = europeEngulfedMapControl.GetGSUListAtMousePoint(e.Location, ref gsuIndex, ref contextMenuRegionID);
                        List<Block> blockList = europeEngulfedMapControl.GetBlockListAtMousePoint(e.Location, ref blockSelected, ref blockIndex, ref contextMenuRegionID);
                        // Unlike the operational menu, a retreat sea move already in progress
                        // stops the menu at the same test as blocks and GSUs.
                        if (blockList == null && (gsuList == null || gsuList.Count <= 0) && retreatSeaMoveInProgress == null)
                        {
                            LandRegion landRegion = (LandRegion)MapInfo.GetRegion(contextMenuRegionID);
                            // Same war test as in operations, with the Italian exception applying
                            // to the Axis retreat mode.
                            if (IsNationAtWar(landRegion.OriginalCountry) || (currentUIMode == UIMode.AxisRetreatBeforeCombat && landRegion.OriginalCountry == MapInfo.CountryID.Italy))
                            {
                                bool seaMoveAlreadyTargetsRegion = false;
                                // Existing sea moves are looked for among listOfRetreats here, not
                                // OperationalMoves.
                                foreach (OperationalMove retreatMove in listOfRetreats)
                                {
                                    if (retreatMove is SeaMoveOperationalMove && ((SeaMoveOperationalMove)retreatMove).DisEmbarkationRegion == contextMenuRegionID)
                                    {
                                        seaMoveAlreadyTargetsRegion = true;
                                        break;
                                    }
                                }
                                if (!seaMoveAlreadyTargetsRegion)
                                {
                                    foreach (Edge<Region, Adjacency> edge in MapInfo.GetEdgesFromRegion(contextMenuRegionID))
                                    {
                                        bool friendlyFortressAdjacent = false;
                                        // The neighbour is the edge end that is not the clicked
                                        // region, as in the operational menu.
                                        MapInfo.RegionID adjacentRegion = edge.Start.RegionID != contextMenuRegionID ? edge.Start.RegionID : edge.End.RegionID;
                                        // The fortress side test follows the retreating side:
                                        // AxisRetreatBeforeCombat checks Axis control, the Allied
                                        // mode Allied control.
                                        if (adjacentRegion == MapInfo.RegionID.Gibraltar || adjacentRegion == MapInfo.RegionID.Tobruk || adjacentRegion == MapInfo.RegionID.Sevastopol || adjacentRegion == MapInfo.RegionID.Leningrad)
                                        {
                                            bool fortressFriendly;
                                            if (currentUIMode == UIMode.AxisRetreatBeforeCombat)
                                                fortressFriendly = IsAxisCountry(GetRegionControl(adjacentRegion));
                                            else
                                                fortressFriendly = IsAlliedCountry(GetRegionControl(adjacentRegion));
                                            if (fortressFriendly)
                                                friendlyFortressAdjacent = true;
                                        }
                                        if (MapInfo.IsSeaRegion(adjacentRegion) || friendlyFortressAdjacent)
                                        {
                                            // A friendly fortress, a port or a beachhead in the
                                            // region is required before the fuller test below is
                                            // made. Unlike the operational version, this loop does
                                            // not stop at the first match, so several qualifying
                                            // edges can add duplicate items.
                                            if (friendlyFortressAdjacent || ((SeaLandAdjacency)edge.Data).Port || RegionContainsABeachHead(contextMenuRegionID))
                                            {
                                                bool regionFriendly;
                                                if (currentUIMode == UIMode.AxisRetreatBeforeCombat)
                                                    regionFriendly = IsAxisCountry(GetRegionControl(contextMenuRegionID));
                                                else
                                                    regionFriendly = IsAlliedCountry(GetRegionControl(contextMenuRegionID));
                                                // Same three rules as the operational sea move; a
                                                // friendly fortress again satisfies the test at its
                                                // first operand, so the SeaLandAdjacency casts are
                                                // not evaluated for that edge.
                                                if (friendlyFortressAdjacent
                                                    || (((SeaLandAdjacency)edge.Data).Port && regionFriendly)
                                                    || (RegionContainsABeachHead(contextMenuRegionID) && ((SeaLandAdjacency)edge.Data).LandingBeach > 0))
                                                {
                                                    MenuItem seaMoveItem = new MenuItem("Make a sea move to " + Enum.GetName(typeof(MapInfo.RegionID), contextMenuRegionID));
                                                    seaMoveItem.Click += new EventHandler(seaMoveMenuItem_Click);
                                                    EEContextMenu.MenuItems.Add(seaMoveItem);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Right-clicks that acted directly, such as a replacement or an airborne cancel,
                // leave the menu empty and show nothing.
                if (EEContextMenu.MenuItems.Count > 0)
                    EEContextMenu.Show(this, e.Location);
            }
            else if (e.Button == MouseButtons.Left)
            {
                // Left release in operational movement modes: finishes a piece drag, or, with no
                // piece held, commits a pending airborne assault by clicking its drop zone.
                if (currentUIMode == UIMode.AxisInitialOps || currentUIMode == UIMode.AxisBreakthroughOpsMovement || currentUIMode == UIMode.AlliedInitialOps || currentUIMode == UIMode.AlliedBreakthroughOpsMovement)
                {
                    if (playingPieceBeingDragged != null)
                    {
                        // The drag cursor is reset before the drop is examined, whatever the
                        // outcome.
                        this.Cursor = Cursors.Default;
                        // While a sea move is being assembled, drops feed it instead of moving
                        // pieces on the map.
                        if (seaMoveInProgress != null)
                        {
                            // e.X and e.Y are relative to the map control; adding this form's
                            // DesktopBounds origin puts them in desktop coordinates so Contains
                            // can test them against the transport window's DesktopBounds.
                            System.Drawing.Rectangle transportBounds = transportTo.DesktopBounds;
                            if (transportBounds.Contains(e.X + DesktopBounds.Left, e.Y + DesktopBounds.Top))
                            {
                                // Dropping on the transport window embarks the piece from
                                // regionMovedFrom and refreshes the window's unit list.
                                seaMoveInProgress.AddNewEmbarkationPiece(regionMovedFrom, playingPieceBeingDragged);
                                transportTo.RefreshUnitsBeingTransported();
                                europeEngulfedMapControl.Invalidate();
                            }
                            else if (seaMoveInProgress is AmphibiousAssaultMove)
                            {
                                // For an amphibious assault, a full-strength airborne block
                                // dropped outside the transport window can join as airborne
                                // support. The as-cast yields null for anything that is not a
                                // Block, which the test rejects.
                                Block draggedBlock = playingPieceBeingDragged as Block;
                                if (draggedBlock != null && draggedBlock.getBlockType() == Block.BlockType.airborne && draggedBlock.CurrentStrength == draggedBlock.MaxStrength)
                                {
                                    foreach (Edge<Region, Adjacency> edge in MapInfo.GetEdgesFromRegion(regionMovedFrom))
                                    {
                                        MapInfo.RegionID adjacentRegion = edge.Start.RegionID != regionMovedFrom ? edge.Start.RegionID : edge.End.RegionID;
                                        // The region must have an AirConnection edge to the
                                        // disembarkation region; the LandToLandAdjacency cast runs
                                        // only for the edge whose other end is that region, thanks
                                        // to the short-circuit &&.
                                        if (adjacentRegion == seaMoveInProgress.DisEmbarkationRegion && ((LandToLandAdjacency)edge.Data).ConnectionType == LandToLandAdjacency.LandConnectionType.AirConnection)
                                        {
                                            ((AmphibiousAssaultMove)seaMoveInProgress).AddNewAirbornePiece(regionMovedFrom, draggedBlock);
                                            europeEngulfedMapControl.Invalidate();
                                            // One matching edge is enough, so the piece is added
                                            // once.
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        else if (airborneMoveInProgress != null)
                        {
                            // With an airborne assault being assembled, a drop on its drop zone
                            // adds the dragged piece; the direct cast throws InvalidCastException
                            // for any piece that is not an AirborneBlock.
                            UIRegion releasedRegion = europeEngulfedMapControl.GetUIRegionClicked(e.X, e.Y);
                            if (releasedRegion != null && releasedRegion.RegionID == (uint)airborneMoveInProgress.DropZone)
                            {
                                airborneMoveInProgress.AddNewAirborneBlock(regionMovedFrom, (AirborneBlock)playingPieceBeingDragged);
                                europeEngulfedMapControl.Invalidate();
                            }
                        }
                        else
                        {
                            // Ordinary move: the drop must land on a region other than the one the
                            // piece left; the released ID is a uint and is cast back to a
                            // RegionID.
                            UIRegion releasedRegion = europeEngulfedMapControl.GetUIRegionClicked(e.X, e.Y);
                            if (releasedRegion != null && releasedRegion.RegionID != (uint)regionMovedFrom)
                            {
                                MapInfo.RegionID destinationRegion = (MapInfo.RegionID)releasedRegion.RegionID;
                                bool breakthroughMovement = currentUIMode == UIMode.AlliedBreakthroughOpsMovement || currentUIMode == UIMode.AxisBreakthroughOpsMovement;
                                bool axisMoving = currentUIMode == UIMode.AxisInitialOps || currentUIMode == UIMode.AxisBreakthroughOpsMovement;
                                GameController.playerType movingPlayer = axisMoving ? GameController.playerType.AxisPlayer : GameController.playerType.AlliedPlayer;
                                bool breakthroughMoveAllowed = false;
                                // Breakthrough target rule. Before a target exists any destination
                                // passes, and the first legal breakthrough move then fixes
                                // targetRegion. After that the destination must be the target, or,
                                // for a double-move piece without Shift, a friendly-controlled
                                // region free of enemy blocks that is adjacent under the fortress
                                // rule to both the target and the origin.
                                if (breakthroughMovement)
                                {
                                    if (targetRegionSelected)
                                    {
                                        if (destinationRegion == targetRegion)
                                            breakthroughMoveAllowed = true;
                                        else if (playingPieceBeingDragged.CanDoDoubleMovement())
                                        {
                                            if (MapInfo.AreRegionsAdjacentWithFortressRule(movingPlayer, this, targetRegion, destinationRegion) && !shiftPressed
                                                && MapInfo.AreRegionsAdjacentWithFortressRule(movingPlayer, this, regionMovedFrom, destinationRegion) && !shiftPressed)
                                            {
                                                MapInfo.CountryID destinationControl = GetRegionControl(destinationRegion);
                                                if (currentUIMode == UIMode.AlliedBreakthroughOpsMovement ? IsAlliedCountry(destinationControl) : IsAxisCountry(destinationControl))
                                                {
                                                    // For the Allied mode enemy means Axis blocks, for
                                                    // the Axis mode Allied blocks.
                                                    if (currentUIMode == UIMode.AlliedBreakthroughOpsMovement ? GetRegionsAxisBlockList(destinationRegion).Count <= 0 : GetRegionsAlliedBlockList(destinationRegion).Count <= 0)
                                                        breakthroughMoveAllowed = true;
                                                }
                                            }
                                        }
                                    }
                                    else
                                        breakthroughMoveAllowed = true;
                                }
                                // Initial operations skip the breakthrough rule entirely.
                                if (currentUIMode == UIMode.AlliedInitialOps || currentUIMode == UIMode.AxisInitialOps || breakthroughMoveAllowed)
                                {
                                    // A single-step move when the regions are adjacent under the
                                    // fortress rule and Shift is not held; otherwise a piece able
                                    // to double move looks for a two-step route through a middle
                                    // region.
                                    if (MapInfo.AreRegionsAdjacentWithFortressRule(movingPlayer, this, regionMovedFrom, destinationRegion) && !shiftPressed)
                                    {
                                        string errorMessage = "";
                                        // The last argument is false here, while the retreat drop
                                        // in the retreat-before-combat mode passes true.
                                        MovePieceOperationalMove pieceMove = new MovePieceOperationalMove(europeEngulfedGame.GetCurrentGameDate(), europeEngulfedGame.GetCurrentGamePhase(), europeEngulfedGame.GetCurrentGameSubPhase(), playingPieceBeingDragged, regionMovedFrom, destinationRegion, false);
                                        if (breakthroughMovement)
                                            pieceMove.BreakThroughMove = true;
                                        // Only a legal move is stored, sent and made undoable;
                                        // otherwise the rule message from IsLegal is shown.
                                        if (pieceMove.IsLegal(this, ref errorMessage))
                                        {
                                            OperationalMoves.Add(pieceMove);
                                            // Indexing the last element sends the move just added.
                                            networkMessagesToSend.Enqueue(OperationalMoves[OperationalMoves.Count - 1].GetStringForNetworkMessage());
                                            undoToolStripButton.Enabled = true;
                                            // The first accepted breakthrough move sets the target
                                            // every later breakthrough move must respect.
                                            if (breakthroughMovement && !targetRegionSelected)
                                            {
                                                targetRegionSelected = true;
                                                targetRegion = destinationRegion;
                                            }
                                        }
                                        else
                                            europeEngulfedMapControl.AddFadingMessage(errorMessage, MapControl.fadingMessageType.rules);
                                    }
                                    else if (playingPieceBeingDragged.CanDoDoubleMovement())
                                    {
                                        // The through-region search starts from the destination,
                                        // or from the land around a friendly fortress when that
                                        // land is friendly and holds no enemy blocks: Sevastopol
                                        // uses Crimea, Tobruk Marmarica, Leningrad Novgorod,
                                        // Gibraltar Andalucia. Example: an Axis drop on Axis-held
                                        // Tobruk, with Marmarica Axis-controlled and free of
                                        // Allied blocks, searches Marmarica's neighbours.
                                        MapInfo.RegionID searchRegion = destinationRegion;
                                        if (searchRegion == MapInfo.RegionID.Tobruk || searchRegion == MapInfo.RegionID.Sevastopol || searchRegion == MapInfo.RegionID.Leningrad || searchRegion == MapInfo.RegionID.Gibraltar)
                                        {
                                            bool fortressFriendly = axisMoving ? IsAxisCountry(GetRegionControl(searchRegion)) : IsAlliedCountry(GetRegionControl(searchRegion));
                                            if (fortressFriendly)
                                            {
                                                // Each fortress accepted by the test above has its
                                                // own case, so the switch always sets
                                                // surroundingRegion explicitly.
                                                MapInfo.RegionID surroundingRegion = MapInfo.RegionID.Crimea;
                                                switch (searchRegion)
                                                {
                                                    case MapInfo.RegionID.Sevastopol:
                                                        surroundingRegion = MapInfo.RegionID.Crimea;
                                                        break;
                                                    case MapInfo.RegionID.Tobruk:
                                                        surroundingRegion = MapInfo.RegionID.Marmarica;
                                                        break;
                                                    case MapInfo.RegionID.Leningrad:
                                                        surroundingRegion = MapInfo.RegionID.Novgorod;
                                                        break;
                                                    case MapInfo.RegionID.Gibraltar:
                                                        surroundingRegion = MapInfo.RegionID.Andalucia;
                                                        break;
                                                }
                                                // Enemy blocks are Allied for an Axis move and Axis
                                                // for an Allied move.
                                                bool enemyInSurroundingRegion = axisMoving ? GetRegionsAlliedBlockList(surroundingRegion).Count > 0 : GetRegionsAxisBlockList(surroundingRegion).Count > 0;
                                                if ((axisMoving ? IsAxisCountry(GetRegionControl(surroundingRegion)) : IsAlliedCountry(GetRegionControl(surroundingRegion))) && !enemyInSurroundingRegion)
                                                    searchRegion = surroundingRegion;
                                            }
                                        }
                                        // Candidate middle regions are land neighbours of
                                        // searchRegion with no enemy blocks that either pass the
                                        // fortress-rule adjacency test with the origin or share
                                        // any map edge with it. The second test admits a neighbour
                                        // the fortress rule turned down. The origin itself is
                                        // never a candidate.
                                        List<MapInfo.RegionID> possibleThroughRegions = new List<MapInfo.RegionID>();
                                        foreach (Edge<Region, Adjacency> edge in MapInfo.GetEdgesFromRegion(searchRegion))
                                        {
                                            MapInfo.RegionID neighbourRegion = edge.Start.RegionID == searchRegion ? edge.End.RegionID : edge.Start.RegionID;
                                            if (MapInfo.IsLandRegion(neighbourRegion) && (axisMoving ? GetRegionsAlliedBlockList(neighbourRegion).Count <= 0 : GetRegionsAxisBlockList(neighbourRegion).Count <= 0))
                                            {
                                                if (neighbourRegion != regionMovedFrom && MapInfo.AreRegionsAdjacentWithFortressRule(movingPlayer, this, regionMovedFrom, neighbourRegion))
                                                    possibleThroughRegions.Add(neighbourRegion);
                                                else
                                                {
                                                    foreach (Edge<Region, Adjacency> neighbourEdge in MapInfo.GetEdgesFromRegion(neighbourRegion))
                                                    {
                                                        if ((neighbourEdge.Start.RegionID == regionMovedFrom || neighbourEdge.End.RegionID == regionMovedFrom) && neighbourRegion != regionMovedFrom)
                                                        {
                                                            possibleThroughRegions.Add(neighbourRegion);
                                                            break;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        // With no candidate nothing is stored or shown; only the
                                        // redraw below follows.
                                        if (possibleThroughRegions.Count > 0)
                                        {
                                            string errorMessage = "";
                                            MapInfo.RegionID throughRegion = MapInfo.RegionID.Albania;
                                            // One candidate is taken without asking unless Shift
                                            // is held; several candidates, or Shift, open
                                            // RegionSelectionDialog.
                                            if (possibleThroughRegions.Count == 1 && !shiftPressed)
                                                throughRegion = possibleThroughRegions[0];
                                            else
                                            {
                                                // The dialog lists every candidate, and
                                                // SelectedRegion is read only after an OK result.
                                                RegionSelectionDialog regionSelectionDialog = new RegionSelectionDialog(possibleThroughRegions, "What region do you want to move through?");
                                                regionSelectionDialog.ShowDialog();
                                                // Cancelling the dialog abandons the move: the map
                                                // is redrawn and the handler returns.
                                                if (regionSelectionDialog.DialogResult != DialogResult.OK)
                                                {
                                                    europeEngulfedMapControl.Invalidate();
                                                    return;
                                                }
                                                throughRegion = regionSelectionDialog.SelectedRegion;
                                            }
                                            // The double move names origin, middle region and
                                            // destination, and goes through the same IsLegal,
                                            // store, send and undo steps as a single move.
                                            MovePieceOperationalMove doubleMove = new MovePieceOperationalMove(europeEngulfedGame.GetCurrentGameDate(), europeEngulfedGame.GetCurrentGamePhase(), europeEngulfedGame.GetCurrentGameSubPhase(), playingPieceBeingDragged, regionMovedFrom, throughRegion, destinationRegion);
                                            if (currentUIMode == UIMode.AlliedBreakthroughOpsMovement || currentUIMode == UIMode.AxisBreakthroughOpsMovement)
                                                doubleMove.BreakThroughMove = true;
                                            // A failed check shows its rule message and stores
                                            // nothing.
                                            if (doubleMove.IsLegal(this, ref errorMessage))
                                            {
                                                OperationalMoves.Add(doubleMove);
                                                networkMessagesToSend.Enqueue(OperationalMoves[OperationalMoves.Count - 1].GetStringForNetworkMessage());
                                                undoToolStripButton.Enabled = true;
                                                if ((currentUIMode == UIMode.AxisBreakthroughOpsMovement || currentUIMode == UIMode.AlliedBreakthroughOpsMovement) && !targetRegionSelected)
                                                {
                                                    targetRegionSelected = true;
                                                    targetRegion = destinationRegion;
                                                }
                                            }
                                            else
                                                europeEngulfedMapControl.AddFadingMessage(errorMessage, MapControl.fadingMessageType.rules);
                                        }
                                    }
                                }
                            }
                            // Redraws after every ordinary drop attempt, legal or not.
                            europeEngulfedMapControl.Invalidate();
                        }
                        // Clears the drag for the sea-move, airborne and ordinary cases alike.
                        playingPieceBeingDragged = null;
                    }
                    else if (airborneMoveInProgress != null)
                    {
                        // No piece held but an airborne assault pending: a left click on its drop
                        // zone commits it if IsLegal passes and it holds units; clicks elsewhere
                        // are ignored.
                        string errorMessage = "";
                        UIRegion releasedRegion = europeEngulfedMapControl.GetUIRegionClicked(e.X, e.Y);
                        if (releasedRegion != null && releasedRegion.RegionID == (uint)airborneMoveInProgress.DropZone)
                        {
                            // When only ContainsUnits fails, the message shown is whatever IsLegal
                            // left in errorMessage.
                            if (airborneMoveInProgress.IsLegal(this, ref errorMessage) && airborneMoveInProgress.ContainsUnits())
                            {
                                // On success the assault joins OperationalMoves and its network
                                // string is queued.
                                OperationalMoves.Add(airborneMoveInProgress);
                                networkMessagesToSend.Enqueue(OperationalMoves[OperationalMoves.Count - 1].GetStringForNetworkMessage());
                                // Undo is switched off after an airborne assault is committed,
                                // unlike ordinary moves.
                                undoToolStripButton.Enabled = false;
                            }
                            else
                                europeEngulfedMapControl.AddFadingMessage(errorMessage, MapControl.fadingMessageType.rules);
                            // Runs after both outcomes; a committed assault stays in
                            // OperationalMoves.
                            CancelCurrentAirborneAssaultMove();
                            playingPieceBeingDragged = null;
                        }
                    }
                }
                else if (currentUIMode == UIMode.AlliedInitialStrat || currentUIMode == UIMode.AxisInitialStrat || currentUIMode == UIMode.AxisBreakthroughStrat || currentUIMode == UIMode.AlliedBreakthroughStrat)
                {
                    // Strategic movement modes: a drop on another region becomes a StrategicMove,
                    // sent around the Cape or along chosen sea regions, with naval interdiction
                    // resolved at once.
                    if (playingPieceBeingDragged != null)
                    {
                        // Drops on the origin region, or outside any region, just reset the cursor
                        // and the drag.
                        UIRegion releasedRegion = europeEngulfedMapControl.GetUIRegionClicked(e.X, e.Y);
                        if (releasedRegion != null && releasedRegion.RegionID != (uint)regionMovedFrom)
                        {
                            string errorMessage = "";
                            // Every strategic move is built for the InitialStrategicMovement
                            // subphase; breakthrough modes only add the BreakThroughMove flag.
                            StrategicMove strategicMove = new StrategicMove(GetCurrentGameDate(), GetCurrentGamePhase(), GameTurn.GameSubPhase.InitialStrategicMovement, regionMovedFrom, (MapInfo.RegionID)releasedRegion.RegionID, playingPieceBeingDragged);
                            if (currentUIMode == UIMode.AlliedBreakthroughStrat || currentUIMode == UIMode.AxisBreakthroughStrat)
                                strategicMove.BreakThroughMove = true;
                            // Legality is checked before any routing; a failure shows the rule
                            // message and nothing is asked.
                            if (strategicMove.IsLegal(this, ref errorMessage))
                            {
                                // For a British piece, any earlier Great Britain entry in
                                // listOfStrategicMoves rules out the Cape route; pieces of other
                                // owners are never blocked by this check.
                                bool britishUnitAlreadyMoved = false;
                                List<List<MapInfo.RegionID>> possibleRoutes = new List<List<MapInfo.RegionID>>();
                                if (playingPieceBeingDragged.CountryOwner == MapInfo.CountryID.GreatBritain)
                                {
                                    foreach (StrategicMove previousMove in listOfStrategicMoves)
                                    {
                                        if (previousMove.Country == MapInfo.CountryID.GreatBritain)
                                        {
                                            britishUnitAlreadyMoved = true;
                                            break;
                                        }
                                    }
                                }
                                // The && order means the Yes/No box appears only when the Cape
                                // route is possible and not ruled out; answering No falls through
                                // to normal route finding.
                                if (strategicMove.AroundTheCapePossible(this) && !britishUnitAlreadyMoved && MessageBox.Show("Send Unit Around the Cape?", "Around the Cape", MessageBoxButtons.YesNo) == DialogResult.Yes)
                                {
                                    // The Cape route's only sea region is the Atlantic Ocean.
                                    List<MapInfo.RegionID> capeSeaRegions = new List<MapInfo.RegionID>();
                                    capeSeaRegions.Add(MapInfo.RegionID.AtlanticOcean);
                                    strategicMove.SeaRegions = capeSeaRegions;
                                    strategicMove.AroundTheCape = true;
                                    // DoNavalInterdiction rolls with the form's shared random; the
                                    // results dialog appears only when it returns true, and the
                                    // move is stored and sent either way.
                                    if (strategicMove.DoNavalInterdiction(this, random))
                                    {
                                        NavalInterdictionResultsDialog interdictionDialog = new NavalInterdictionResultsDialog(currentUIMode == UIMode.AxisInitialStrat ? GameController.playerType.AxisPlayer : GameController.playerType.AlliedPlayer, strategicMove.SeaRegions, this, strategicMove.NavalInterdictionLosses);
                                        interdictionDialog.ShowDialog();
                                    }
                                    // Stored in listOfStrategicMoves and sent; undo is not touched
                                    // in strategic modes.
                                    listOfStrategicMoves.Add(strategicMove);
                                    networkMessagesToSend.Enqueue(listOfStrategicMoves[listOfStrategicMoves.Count - 1].GetStringForNetworkMessage());
                                    europeEngulfedMapControl.Invalidate();
                                }
                                else
                                {
                                    bool routeFound = false;
                                    // The western-zone limit applies to German or Axis-minor
                                    // pieces in Axis strategic modes while
                                    // GetOperationOverlordEffect is above zero.
                                    bool westernZoneLimited = (currentUIMode == UIMode.AxisInitialStrat || currentUIMode == UIMode.AxisBreakthroughStrat)
                                        && GetOperationOverlordEffect() > 0
                                        && (playingPieceBeingDragged.CountryOwner == MapInfo.CountryID.Germany || MapInfo.IsAxisMinorPower(playingPieceBeingDragged.CountryOwner));
                                    if (westernZoneLimited)
                                    {
                                        int movesThroughWesternZone = 0;
                                        foreach (StrategicMove previousMove in listOfStrategicMoves)
                                        {
                                            if (previousMove.GoesThroughWesternWeatherZone)
                                                movesThroughWesternZone++;
                                        }
                                        // The fourth FindRoute argument is true when 7 minus the
                                        // German strategic warfare effect, the Overlord effect and
                                        // the earlier western-zone moves reaches zero or less.
                                        // Example: effects 2 and 3 with 2 earlier western moves
                                        // give 7 - 2 - 3 - 2 = 0, so true; with one earlier move
                                        // the result is 1 and it is false.
                                        routeFound = strategicMove.FindRoute(possibleRoutes, this, true, 7 - GetGermanStratWarfareEffectOnStratMoves() - GetOperationOverlordEffect() - movesThroughWesternZone <= 0);
                                    }
                                    else
                                        routeFound = strategicMove.FindRoute(possibleRoutes, this, false, false);
                                    // If no route is found the move is dropped without a message;
                                    // the cursor and drag are still reset below.
                                    if (routeFound)
                                    {
                                        // A route list is applied only when FindRoute filled one:
                                        // a single route is used directly, several go to
                                        // PathSelectionDialog.
                                        if (possibleRoutes.Count > 0)
                                        {
                                            if (possibleRoutes.Count == 1)
                                                strategicMove.SeaRegions = possibleRoutes[0];
                                            else
                                            {
                                                // IndexSelected indexes possibleRoutes directly, in
                                                // the order FindRoute produced them.
                                                PathSelectionDialog pathSelectionDialog = new PathSelectionDialog("Select Sea Regions To Pass Through", possibleRoutes);
                                                pathSelectionDialog.ShowDialog();
                                                strategicMove.SeaRegions = possibleRoutes[pathSelectionDialog.IndexSelected];
                                            }
                                        }
                                        // Interdiction and storage follow the same steps as the
                                        // Cape route.
                                        if (strategicMove.DoNavalInterdiction(this, random))
                                        {
                                            NavalInterdictionResultsDialog interdictionDialog = new NavalInterdictionResultsDialog(currentUIMode == UIMode.AxisInitialStrat ? GameController.playerType.AxisPlayer : GameController.playerType.AlliedPlayer, strategicMove.SeaRegions, this, strategicMove.NavalInterdictionLosses);
                                            interdictionDialog.ShowDialog();
                                        }
                                        listOfStrategicMoves.Add(strategicMove);
                                        networkMessagesToSend.Enqueue(listOfStrategicMoves[listOfStrategicMoves.Count - 1].GetStringForNetworkMessage());
                                        europeEngulfedMapControl.Invalidate();
                                    }
                                }
                            }
                            else
                                europeEngulfedMapControl.AddFadingMessage(errorMessage, MapControl.fadingMessageType.rules);
                        }
                        // Cursor and drag reset on every release in these modes, including drops
                        // back on the origin region.
                        this.Cursor = Cursors.Default;
                        playingPieceBeingDragged = null;
                    }
                }
                else if (currentUIMode == UIMode.AxisInitialCombatPhase || currentUIMode == UIMode.AlliedInitialCombatPhase)
                {
                    // Initial combat: clicking a land region with both Allied and Axis blocks
                    // whose battle is not done runs the whole battle here, from defender options
                    // to counterattack. A click outside any region does nothing.
                    UIRegion clickedRegion = europeEngulfedMapControl.GetUIRegionClicked(e.X, e.Y);
                    if (clickedRegion != null)
                    {
                        MapInfo.RegionID battleRegion = (MapInfo.RegionID)clickedRegion.RegionID;
                        if (MapInfo.IsLandRegion(battleRegion) && !IsBattleDone(battleRegion) && GetRegionsAlliedBlockList(battleRegion).Count > 0 && GetRegionsAxisBlockList(battleRegion).Count > 0)
                        {
                            // OK starts a normal attack and Yes an assault; any other result ends
                            // the click with nothing recorded.
                            InitiateCombatDialog initiateCombatDialog = new InitiateCombatDialog(battleRegion, this, currentUIMode == UIMode.AxisInitialCombatPhase ? GameController.playerType.AxisPlayer : GameController.playerType.AlliedPlayer, true, false, false);
                            initiateCombatDialog.ShowDialog();
                            if (initiateCombatDialog.DialogResult == DialogResult.OK || initiateCombatDialog.DialogResult == DialogResult.Yes)
                            {
                                bool assault = initiateCombatDialog.DialogResult == DialogResult.Yes;
                                // Remembers whose turn it was; it is passed to each
                                // DoChangeOfPhaseForHotSeatPlay call made after a defender step.
                                GameController.playerType playerBeforeCombat = currentPlayer;
                                bool defenderOptionsAsked = false;
                                // Both stay null unless GSU combat runs, and in that case null is
                                // what the defender fire and loss calls receive.
                                Dictionary<MapInfo.CountryID, int> defenderGSUSelections = null;
                                Dictionary<MapInfo.CountryID, int> attackerGSUSelections = null;
                                defenderOptions.retreatBeforeCombat = false;
                                defenderOptions.defenderReinforceBattle = false;
                                defenderOptions.defenderReinforceBattleMoves = new List<OperationalMove>();
                                // newCombatMove is a form field holding the battle being built; it
                                // uses the InitialCombat subphase, its attacker follows the mode,
                                // and it is set back to null once stored.
                                newCombatMove = new CombatMove(GetCurrentGameDate(), GetCurrentGamePhase(), GameTurn.GameSubPhase.InitialCombat, battleRegion, currentUIMode == UIMode.AlliedInitialCombatPhase ? GameController.playerType.AlliedPlayer : GameController.playerType.AxisPlayer);
                                GameState.Weather battleWeather = GetCurrentWeatherAtRegion(battleRegion);
                                // Clear or LightMud weather asks the defender now, with GSU combat
                                // possible; in other weather the defender is asked later with the
                                // third argument false and no GSU combat happens.
                                // defenderOptionsAsked keeps the defender from being asked twice.
                                if (battleWeather == GameState.Weather.Clear || battleWeather == GameState.Weather.LightMud)
                                {
                                    // Saving and restoring currentUIMode around the prompt keeps
                                    // the mode tests below deciding attacker and defender from the
                                    // attacking side.
                                    UIMode savedUIMode = currentUIMode;
                                    defenderOptions = europeEngulfedGame.AskDefenderForDefenderOptions(currentUIMode == UIMode.AlliedInitialCombatPhase ? GameController.playerType.AxisPlayer : GameController.playerType.AlliedPlayer, battleRegion, true, false, assault, null, combatMoves);
                                    currentUIMode = savedUIMode;
                                    defenderOptionsAsked = true;
                                    if (defenderOptions.defenderReinforceBattle)
                                    {
                                        newCombatMove.DefenderReinforced = true;
                                        foreach (OperationalMove reinforceMove in defenderOptions.defenderReinforceBattleMoves)
                                            newCombatMove.AddReinforceBeforeCombatMove(reinforceMove);
                                    }
                                    // Special actions spent on reinforcement are recorded even
                                    // when defenderReinforceBattle is false.
                                    newCombatMove.SetReinforceSpecialActionsSpent(defenderOptions.specialActionsSpentOnReinforcements);
                                    List<GroundSupportUnit> alliedGSUs = GetRegionsAlliedGSUList(battleRegion);
                                    List<GroundSupportUnit> axisGSUs = GetRegionsAxisGSUList(battleRegion);
                                    // GSUs for which OOSGroundSupportUnit returns true are removed
                                    // from both lists before the sides are compared.
                                    alliedGSUs.RemoveAll(new Predicate<GroundSupportUnit>(OOSGroundSupportUnit));
                                    axisGSUs.RemoveAll(new Predicate<GroundSupportUnit>(OOSGroundSupportUnit));
                                    // After a retreat before combat, the defender's GSU list is
                                    // read again once the retreat moves are collected. With
                                    // AlliedInitialCombatPhase the defender is the Axis, so
                                    // axisGSUs is the list reloaded.
                                    if (defenderOptions.retreatBeforeCombat)
                                    {
                                        savedUIMode = currentUIMode;
                                        List<OperationalMove> retreatMoves = europeEngulfedGame.AskDefenderForRetreatBeforeCombatMoves(currentUIMode == UIMode.AlliedInitialCombatPhase ? GameController.playerType.AxisPlayer : GameController.playerType.AlliedPlayer, battleRegion, combatMoves);
                                        nextPhase = false;
                                        currentUIMode = savedUIMode;
                                        // The retreat prompt is followed by a hand-back with an
                                        // empty label, and undo stays disabled from here on.
                                        DoChangeOfPhaseForHotSeatPlay(playerBeforeCombat, "");
                                        undoToolStripButton.Enabled = false;
                                        newCombatMove.RetreatBeforeCombat = true;
                                        foreach (OperationalMove retreatMove in retreatMoves)
                                            newCombatMove.AddRetreatBeforeCombatMove(retreatMove);
                                        if (currentUIMode == UIMode.AlliedInitialCombatPhase)
                                        {
                                            axisGSUs = GetRegionsAxisGSUList(battleRegion);
                                            axisGSUs.RemoveAll(new Predicate<GroundSupportUnit>(OOSGroundSupportUnit));
                                        }
                                        else
                                        {
                                            alliedGSUs = GetRegionsAlliedGSUList(battleRegion);
                                            alliedGSUs.RemoveAll(new Predicate<GroundSupportUnit>(OOSGroundSupportUnit));
                                        }
                                    }
                                    // GSU combat needs GSUs on both sides after filtering.
                                    if (axisGSUs.Count > 0 && alliedGSUs.Count > 0)
                                    {
                                        List<int> defenderGSUResults = new List<int>();
                                        List<int> attackerGSUResults = new List<int>();
                                        if (currentUIMode == UIMode.AlliedInitialCombatPhase)
                                            toolStripCurrentStatusLabel.Text = GameTurn.GameDateToString(GetCurrentGameDate()) + " ALLIED INITIAL COMBAT PHASE";
                                        else
                                            toolStripCurrentStatusLabel.Text = GameTurn.GameDateToString(GetCurrentGameDate()) + " AXIS INITIAL COMBAT PHASE";
                                        // After a retreat, GSU combat still happens only if
                                        // defending blocks remain in the region.
                                        if (!defenderOptions.retreatBeforeCombat || (currentUIMode == UIMode.AlliedInitialCombatPhase ? GetRegionsAxisBlockList(battleRegion).Count > 0 : GetRegionsAlliedBlockList(battleRegion).Count > 0))
                                        {
                                            // The defender's picks come from its options; the
                                            // attacker then picks in a second
                                            // InitiateCombatDialog. Each total is a sum over
                                            // per-country selections: 2 for one country and 1 for
                                            // another give 3.
                                            defenderGSUSelections = defenderOptions.defenderGSUSelections;
                                            int attackerGSUCount = 0;
                                            int defenderGSUCount = 0;
                                            DoChangeOfPhaseForHotSeatPlay(playerBeforeCombat, "GSU Combat");
                                            undoToolStripButton.Enabled = false;
                                            InitiateCombatDialog gsuSelectionDialog = new InitiateCombatDialog(battleRegion, this, currentUIMode == UIMode.AlliedInitialCombatPhase ? GameController.playerType.AlliedPlayer : GameController.playerType.AxisPlayer, true, true, false);
                                            gsuSelectionDialog.ShowDialog();
                                            attackerGSUSelections = gsuSelectionDialog.GetGSUSelections();
                                            foreach (MapInfo.CountryID country in defenderGSUSelections.Keys)
                                                defenderGSUCount += defenderGSUSelections[country];
                                            foreach (MapInfo.CountryID country in attackerGSUSelections.Keys)
                                                attackerGSUCount += attackerGSUSelections[country];
                                            // DoGSUCombat gets the two counts, the shared random
                                            // and the two empty result lists, which the results
                                            // dialog and the casualty prompt read afterwards.
                                            newCombatMove.DoGSUCombat(this, defenderGSUCount, attackerGSUCount, defenderGSUResults, attackerGSUResults, false, random);
                                            GSUResultsDialog gsuResultsDialog = new GSUResultsDialog(currentUIMode == UIMode.AlliedInitialCombatPhase ? alliedGSUs : axisGSUs, currentUIMode == UIMode.AlliedInitialCombatPhase ? axisGSUs : alliedGSUs, attackerGSUResults, defenderGSUResults, defenderGSUSelections, attackerGSUSelections, true, battleRegion);
                                            gsuResultsDialog.ShowDialog();
                                            // The attacker picks its GSU casualties in the dialog,
                                            // the defender through AskForGSUCombatCasualties,
                                            // which here gets the defender player type for both of
                                            // its first two arguments.
                                            Dictionary<MapInfo.CountryID, int> attackerGSUCasualties = gsuResultsDialog.GetCombatCasualtySelections();
                                            savedUIMode = currentUIMode;
                                            Dictionary<MapInfo.CountryID, int> defenderGSUCasualties = europeEngulfedGame.AskForGSUCombatCasualties(currentUIMode == UIMode.AlliedInitialCombatPhase ? GameController.playerType.AxisPlayer : GameController.playerType.AlliedPlayer, currentUIMode == UIMode.AlliedInitialCombatPhase ? GameController.playerType.AxisPlayer : GameController.playerType.AlliedPlayer, battleRegion, defenderGSUSelections, attackerGSUSelections, defenderGSUResults, attackerGSUResults, false, null);
                                            currentUIMode = savedUIMode;
                                            DoChangeOfPhaseForHotSeatPlay(playerBeforeCombat, "GSU Combat");
                                            undoToolStripButton.Enabled = false;
                                            // Each casualty count becomes that many one-step
                                            // losses, each on a new GroundSupportUnit of that
                                            // country: a count of 2 for one country means two
                                            // AssignLoss calls.
                                            foreach (MapInfo.CountryID country in attackerGSUCasualties.Keys)
                                            {
                                                for (int i = 0; i < attackerGSUCasualties[country]; i++)
                                                    newCombatMove.AssignLoss(new GroundSupportUnit(country), 1);
                                            }
                                            foreach (MapInfo.CountryID country in defenderGSUCasualties.Keys)
                                            {
                                                for (int i = 0; i < defenderGSUCasualties[country]; i++)
                                                    newCombatMove.AssignLoss(new GroundSupportUnit(country), 1);
                                            }
                                        }
                                    }
                                }
                                // Bad-weather path: the defender is asked with the third argument
                                // false and no GSU combat follows; reinforcement and retreat are
                                // recorded as above and the status label is reset for the
                                // attacking side.
                                if (!defenderOptionsAsked)
                                {
                                    UIMode savedUIMode = currentUIMode;
                                    defenderOptions = europeEngulfedGame.AskDefenderForDefenderOptions(currentUIMode == UIMode.AlliedInitialCombatPhase ? GameController.playerType.AxisPlayer : GameController.playerType.AlliedPlayer, battleRegion, false, false, assault, null, combatMoves);
                                    currentUIMode = savedUIMode;
                                    newCombatMove.SetReinforceSpecialActionsSpent(defenderOptions.specialActionsSpentOnReinforcements);
                                    if (defenderOptions.defenderReinforceBattle)
                                    {
                                        newCombatMove.DefenderReinforced = true;
                                        foreach (OperationalMove reinforceMove in defenderOptions.defenderReinforceBattleMoves)
                                            newCombatMove.AddReinforceBeforeCombatMove(reinforceMove);
                                    }
                                    if (currentUIMode == UIMode.AlliedInitialCombatPhase)
                                        toolStripCurrentStatusLabel.Text = GameTurn.GameDateToString(GetCurrentGameDate()) + " ALLIED INITIAL COMBAT PHASE";
                                    else
                                        toolStripCurrentStatusLabel.Text = GameTurn.GameDateToString(GetCurrentGameDate()) + " AXIS INITIAL COMBAT PHASE";
                                    if (defenderOptions.retreatBeforeCombat)
                                    {
                                        savedUIMode = currentUIMode;
                                        List<OperationalMove> retreatMoves = europeEngulfedGame.AskDefenderForRetreatBeforeCombatMoves(currentUIMode == UIMode.AlliedInitialCombatPhase ? GameController.playerType.AxisPlayer : GameController.playerType.AlliedPlayer, battleRegion, combatMoves);
                                        nextPhase = false;
                                        currentUIMode = savedUIMode;
                                        DoChangeOfPhaseForHotSeatPlay(playerBeforeCombat, "");
                                        undoToolStripButton.Enabled = false;
                                        newCombatMove.RetreatBeforeCombat = true;
                                        foreach (OperationalMove retreatMove in retreatMoves)
                                            newCombatMove.AddRetreatBeforeCombatMove(retreatMove);
                                    }
                                }
                                // The main exchange of fire runs unless the defender retreated
                                // away completely; blocks that stayed behind still fight.
                                if (!newCombatMove.RetreatBeforeCombat || (currentUIMode == UIMode.AlliedInitialCombatPhase ? GetRegionsAxisBlockList(battleRegion).Count > 0 : GetRegionsAlliedBlockList(battleRegion).Count > 0))
                                {
                                    // A copy of combatMoves plus the new battle is handed to the
                                    // defender calls, so they see this battle before it joins
                                    // combatMoves.
                                    List<CombatMove> battleCombatMoves = new List<CombatMove>(combatMoves);
                                    battleCombatMoves.Add(newCombatMove);
                                    UIMode savedUIMode = currentUIMode;
                                    // Order of fire: defender fire is resolved and applied first,
                                    // then the attacker's CombatDialog, then the defender assigns
                                    // losses from that dialog's hits.
                                    Dictionary<PlayingPiece, int> defenderFireLosses = europeEngulfedGame.DoDefenderCombat(currentUIMode == UIMode.AlliedInitialCombatPhase ? GameController.playerType.AxisPlayer : GameController.playerType.AlliedPlayer, battleRegion, assault, defenderGSUSelections, attackerGSUSelections, false, battleCombatMoves);
                                    currentUIMode = savedUIMode;
                                    DoChangeOfPhaseForHotSeatPlay(playerBeforeCombat, "");
                                    undoToolStripButton.Enabled = false;
                                    // Each entry maps a piece to the steps it loses, applied with
                                    // AssignLoss.
                                    foreach (PlayingPiece piece in defenderFireLosses.Keys)
                                        newCombatMove.AssignLoss(piece, defenderFireLosses[piece]);
                                    CombatDialog combatDialog = new CombatDialog(this, battleRegion, true, currentUIMode == UIMode.AlliedInitialCombatPhase ? GameController.playerType.AlliedPlayer : GameController.playerType.AxisPlayer, assault, attackerGSUSelections, defenderGSUSelections, false, random);
                                    combatDialog.ShowDialog();
                                    // Re-captured after the attacker's dialog for the hand-backs
                                    // that follow.
                                    playerBeforeCombat = currentPlayer;
                                    savedUIMode = currentUIMode;
                                    // InfantryHits and ArmorHits from the attacker's CombatDialog
                                    // are what the defender must absorb.
                                    Dictionary<PlayingPiece, int> defenderAssignedLosses = europeEngulfedGame.AskDefenderToAssignLosses(currentUIMode == UIMode.AlliedInitialCombatPhase ? GameController.playerType.AxisPlayer : GameController.playerType.AlliedPlayer, battleRegion, assault, defenderGSUSelections, attackerGSUSelections, combatDialog.InfantryHits, combatDialog.ArmorHits, false, battleCombatMoves);
                                    currentUIMode = savedUIMode;
                                    foreach (PlayingPiece piece in defenderAssignedLosses.Keys)
                                        newCombatMove.AssignLoss(piece, defenderAssignedLosses[piece]);
                                }
                                // The battle is stored and sent in every case, including a
                                // complete retreat before combat.
                                combatMoves.Add(newCombatMove);
                                networkMessagesToSend.Enqueue(combatMoves[combatMoves.Count - 1].GetStringForNetworkMessage());
                                // A counterattack is possible only when the battle was fought and
                                // both sides still have blocks in the region afterwards.
                                if (!newCombatMove.RetreatBeforeCombat || (currentUIMode == UIMode.AlliedInitialCombatPhase ? GetRegionsAxisBlockList(battleRegion).Count > 0 : GetRegionsAlliedBlockList(battleRegion).Count > 0))
                                {
                                    if (GetRegionsAlliedBlockList(newCombatMove.BattleRegion).Count > 0 && GetRegionsAxisBlockList(newCombatMove.BattleRegion).Count > 0)
                                    {
                                        UIMode savedUIMode = currentUIMode;
                                        // Roles swap for the counterattack: the original defender
                                        // answers AskDefenderForCounterAttack, and its moves and
                                        // special actions are copied onto the combat move.
                                        GameController.defenderCounterAttackOptions counterAttackResponse = europeEngulfedGame.AskDefenderForCounterAttack(currentUIMode == UIMode.AlliedInitialCombatPhase ? GameController.playerType.AxisPlayer : GameController.playerType.AlliedPlayer, battleRegion, combatMoves);
                                        currentUIMode = savedUIMode;
                                        DoChangeOfPhaseForHotSeatPlay(playerBeforeCombat, "");
                                        undoToolStripButton.Enabled = false;
                                        // If the defender declines, the battle ends with no
                                        // counterattack data on the move.
                                        if (counterAttackResponse.defenderCounterAttacked)
                                        {
                                            newCombatMove.CounterAttack = true;
                                            newCombatMove.SetCounterAttackingSAsSpent(counterAttackResponse.specialActionsSpent);
                                            foreach (MovePieceOperationalMove counterAttackMove in counterAttackResponse.listOfCounterAttackingMoves)
                                                newCombatMove.AddCounterAttackMove(counterAttackMove);
                                            // Counterattack GSU combat again needs Clear or
                                            // LightMud weather and GSUs on both sides, judged on
                                            // freshly read lists.
                                            if (battleWeather == GameState.Weather.Clear || battleWeather == GameState.Weather.LightMud)
                                            {
                                                List<GroundSupportUnit> alliedGSUs = GetRegionsAlliedGSUList(battleRegion);
                                                List<GroundSupportUnit> axisGSUs = GetRegionsAxisGSUList(battleRegion);
                                                if (axisGSUs.Count > 0 && alliedGSUs.Count > 0)
                                                {
                                                    List<int> defenderGSUResults = new List<int>();
                                                    List<int> attackerGSUResults = new List<int>();
                                                    int attackerGSUCount = 0;
                                                    int defenderGSUCount = 0;
                                                    // The dialog's selections overwrite
                                                    // defenderGSUSelections and are totalled as the
                                                    // defender count, while
                                                    // counterAttackResponse.defenderGSUSelections
                                                    // supplies the attacker count for DoGSUCombat.
                                                    InitiateCombatDialog counterAttackGSUDialog = new InitiateCombatDialog(battleRegion, this, currentUIMode == UIMode.AlliedInitialCombatPhase ? GameController.playerType.AxisPlayer : GameController.playerType.AlliedPlayer, false, true, true);
                                                    counterAttackGSUDialog.ShowDialog();
                                                    defenderGSUSelections = counterAttackGSUDialog.GetGSUSelections();
                                                    foreach (MapInfo.CountryID country in defenderGSUSelections.Keys)
                                                        defenderGSUCount += defenderGSUSelections[country];
                                                    foreach (MapInfo.CountryID country in counterAttackResponse.defenderGSUSelections.Keys)
                                                        attackerGSUCount += counterAttackResponse.defenderGSUSelections[country];
                                                    newCombatMove.DoGSUCombat(this, defenderGSUCount, attackerGSUCount, defenderGSUResults, attackerGSUResults, true, random);
                                                    GSUResultsDialog gsuResultsDialog = new GSUResultsDialog(currentUIMode == UIMode.AlliedInitialCombatPhase ? axisGSUs : alliedGSUs, currentUIMode == UIMode.AlliedInitialCombatPhase ? alliedGSUs : axisGSUs, attackerGSUResults, defenderGSUResults, defenderGSUSelections, counterAttackResponse.defenderGSUSelections, false, battleRegion);
                                                    gsuResultsDialog.ShowDialog();
                                                    Dictionary<MapInfo.CountryID, int> counterAttackerGSUCasualties = gsuResultsDialog.GetCombatCasualtySelections();
                                                    playerBeforeCombat = currentPlayer;
                                                    savedUIMode = currentUIMode;
                                                    Dictionary<MapInfo.CountryID, int> counterAttackDefenderGSUCasualties = europeEngulfedGame.AskForGSUCombatCasualties(currentUIMode == UIMode.AlliedInitialCombatPhase ? GameController.playerType.AxisPlayer : GameController.playerType.AlliedPlayer, currentUIMode == UIMode.AlliedInitialCombatPhase ? GameController.playerType.AlliedPlayer : GameController.playerType.AxisPlayer, battleRegion, defenderGSUSelections, counterAttackResponse.defenderGSUSelections, defenderGSUResults, attackerGSUResults, false, null);
                                                    currentUIMode = savedUIMode;
                                                    DoChangeOfPhaseForHotSeatPlay(playerBeforeCombat, "");
                                                    undoToolStripButton.Enabled = false;
                                                    // Counterattack GSU losses go through
                                                    // AssignCounterAttackLoss rather than AssignLoss,
                                                    // one call per unit lost.
                                                    foreach (MapInfo.CountryID country in counterAttackDefenderGSUCasualties.Keys)
                                                    {
                                                        for (int i = 0; i < counterAttackDefenderGSUCasualties[country]; i++)
                                                            newCombatMove.AssignCounterAttackLoss(new GroundSupportUnit(country), 1);
                                                    }
                                                    foreach (MapInfo.CountryID country in counterAttackerGSUCasualties.Keys)
                                                    {
                                                        for (int i = 0; i < counterAttackerGSUCasualties[country]; i++)
                                                            newCombatMove.AssignCounterAttackLoss(new GroundSupportUnit(country), 1);
                                                    }
                                                }
                                            }
                                            // The counterattack reverses the main battle's order:
                                            // the counterattacker's CombatDialog fires first,
                                            // losses are assigned from its hits, and defender fire
                                            // is resolved last.
                                            CombatDialog counterAttackDialog = new CombatDialog(this, battleRegion, false, currentUIMode == UIMode.AlliedInitialCombatPhase ? GameController.playerType.AxisPlayer : GameController.playerType.AlliedPlayer, counterAttackResponse.assault, counterAttackResponse.defenderGSUSelections, defenderGSUSelections, true, random);
                                            counterAttackDialog.ShowDialog();
                                            // combatMoves already holds this battle, so the copy
                                            // passed to the counterattack calls includes it.
                                            List<CombatMove> counterAttackCombatMoves = new List<CombatMove>(combatMoves);
                                            savedUIMode = currentUIMode;
                                            Dictionary<PlayingPiece, int> counterAttackAssignedLosses = europeEngulfedGame.AskDefenderToAssignLosses(currentUIMode == UIMode.AlliedInitialCombatPhase ? GameController.playerType.AxisPlayer : GameController.playerType.AlliedPlayer, battleRegion, counterAttackResponse.assault, defenderGSUSelections, counterAttackResponse.defenderGSUSelections, counterAttackDialog.InfantryHits, counterAttackDialog.ArmorHits, true, counterAttackCombatMoves);
                                            currentUIMode = savedUIMode;
                                            foreach (PlayingPiece piece in counterAttackAssignedLosses.Keys)
                                                newCombatMove.AssignCounterAttackLoss(piece, counterAttackAssignedLosses[piece]);
                                            savedUIMode = currentUIMode;
                                            Dictionary<PlayingPiece, int> counterAttackDefenderFireLosses = europeEngulfedGame.DoDefenderCombat(currentUIMode == UIMode.AlliedInitialCombatPhase ? GameController.playerType.AxisPlayer : GameController.playerType.AlliedPlayer, battleRegion, counterAttackResponse.assault, defenderGSUSelections, counterAttackResponse.defenderGSUSelections, true, counterAttackCombatMoves);
                                            currentUIMode = savedUIMode;
                                            foreach (PlayingPiece piece in counterAttackDefenderFireLosses.Keys)
                                                newCombatMove.AssignCounterAttackLoss(piece, counterAttackDefenderFireLosses[piece]);
                                            DoChangeOfPhaseForHotSeatPlay(playerBeforeCombat, "");
                                            undoToolStripButton.Enabled = false;
                                        }
                                    }
                                    else
                                    {
                                        DoChangeOfPhaseForHotSeatPlay(playerBeforeCombat, "");
                                        undoToolStripButton.Enabled = false;
                                    }
                                }
                                else
                                {
                                    DoChangeOfPhaseForHotSeatPlay(playerBeforeCombat, "");
                                    undoToolStripButton.Enabled = false;
                                }
                                // Cleared once the battle is stored in combatMoves and sent.
                                newCombatMove = null;
                            }
                        }
                    }
                }
                else if ((currentUIMode == UIMode.AxisBreakthroughCombat || currentUIMode == UIMode.AlliedBreakthroughCombat) && breakThroughCombatMove == null)
                {
                    // Breakthrough combat runs one battle per click while breakThroughCombatMove
                    // is null; this handler sets it and never clears it, so later clicks skip this
                    // branch while it stays set.
                    UIRegion clickedRegion = europeEngulfedMapControl.GetUIRegionClicked(e.X, e.Y);
                    // While followingFromBreakThroughOps is set, only breakThroughOpsRegion can be
                    // clicked.
                    if (clickedRegion != null && (!followingFromBreakThroughOps || clickedRegion.RegionID == (uint)breakThroughOpsRegion))
                    {
                        MapInfo.RegionID battleRegion = (MapInfo.RegionID)clickedRegion.RegionID;
                        if (MapInfo.IsLandRegion(battleRegion))
                        {
                            List<Block> axisBlocks = null;
                            List<Block> alliedBlocks = null;
                            // The attacker counts only blocks activated by the special actions of
                            // countriesSpendingSAForBreakThroughCombat; the defender counts all
                            // its blocks in the region.
                            if (currentUIMode == UIMode.AxisBreakthroughCombat)
                            {
                                axisBlocks = europeEngulfedGame.GetRegionsAxisBlockListActivatedBySAs(battleRegion, countriesSpendingSAForBreakThroughCombat);
                                alliedBlocks = GetRegionsAlliedBlockList(battleRegion);
                            }
                            else
                            {
                                alliedBlocks = europeEngulfedGame.GetRegionsAlliedBlockListActivatedBySAs(battleRegion, countriesSpendingSAForBreakThroughCombat);
                                axisBlocks = GetRegionsAxisBlockList(battleRegion);
                            }
                            // Both sides need blocks, the attacker counting only activated ones;
                            // otherwise nothing starts.
                            if (alliedBlocks.Count > 0 && axisBlocks.Count > 0)
                            {
                                // The extra arguments pass the activating countries to the dialog;
                                // OK and Yes again mean attack and assault.
                                InitiateCombatDialog initiateCombatDialog = new InitiateCombatDialog(battleRegion, this, currentUIMode == UIMode.AxisBreakthroughCombat ? GameController.playerType.AxisPlayer : GameController.playerType.AlliedPlayer, true, false, false, true, countriesSpendingSAForBreakThroughCombat);
                                initiateCombatDialog.ShowDialog();
                                if (initiateCombatDialog.DialogResult == DialogResult.OK || initiateCombatDialog.DialogResult == DialogResult.Yes)
                                {
                                    bool assault = initiateCombatDialog.DialogResult == DialogResult.Yes;
                                    GameController.playerType playerBeforeCombat = currentPlayer;
                                    bool defenderOptionsAsked = false;
                                    Dictionary<MapInfo.CountryID, int> defenderGSUSelections = null;
                                    Dictionary<MapInfo.CountryID, int> attackerGSUSelections = null;
                                    defenderOptions.retreatBeforeCombat = false;
                                    defenderOptions.defenderReinforceBattle = false;
                                    defenderOptions.defenderReinforceBattleMoves = new List<OperationalMove>();
                                    // Stored in a field, with the InitialCombat subphase like an
                                    // ordinary battle.
                                    breakThroughCombatMove = new CombatMove(GetCurrentGameDate(), GetCurrentGamePhase(), GameTurn.GameSubPhase.InitialCombat, battleRegion, currentUIMode == UIMode.AlliedBreakthroughCombat ? GameController.playerType.AlliedPlayer : GameController.playerType.AxisPlayer);
                                    GameState.Weather battleWeather = GetCurrentWeatherAtRegion(battleRegion);
                                    if (battleWeather == GameState.Weather.Clear || battleWeather == GameState.Weather.LightMud)
                                    {
                                        UIMode savedUIMode = currentUIMode;
                                        // Breakthrough battles give the defender prompt a new
                                        // empty list instead of combatMoves, plus the activating
                                        // countries.
                                        defenderOptions = europeEngulfedGame.AskDefenderForDefenderOptions(currentUIMode == UIMode.AlliedBreakthroughCombat ? GameController.playerType.AxisPlayer : GameController.playerType.AlliedPlayer, battleRegion, true, true, assault, countriesSpendingSAForBreakThroughCombat, new List<CombatMove>());
                                        currentUIMode = savedUIMode;
                                        defenderOptionsAsked = true;
                                        // In this path the hand-back comes straight after the
                                        // defender prompt, before reinforcements are recorded.
                                        DoChangeOfPhaseForHotSeatPlay(playerBeforeCombat, "");
                                        if (defenderOptions.defenderReinforceBattle)
                                        {
                                            breakThroughCombatMove.DefenderReinforced = true;
                                            foreach (OperationalMove reinforceMove in defenderOptions.defenderReinforceBattleMoves)
                                                breakThroughCombatMove.AddReinforceBeforeCombatMove(reinforceMove);
                                        }
                                        undoToolStripButton.Enabled = false;
                                        breakThroughCombatMove.SetReinforceSpecialActionsSpent(defenderOptions.specialActionsSpentOnReinforcements);
                                        // Attacker GSUs are also limited to those activated by
                                        // special actions; defender GSUs are all those in the
                                        // region.
                                        List<GroundSupportUnit> alliedGSUs = currentUIMode == UIMode.AlliedBreakthroughCombat ? europeEngulfedGame.GetRegionsAlliedGSUListActivatedBySAs(battleRegion, countriesSpendingSAForBreakThroughCombat) : GetRegionsAlliedGSUList(battleRegion);
                                        List<GroundSupportUnit> axisGSUs = currentUIMode == UIMode.AlliedBreakthroughCombat ? GetRegionsAxisGSUList(battleRegion) : europeEngulfedGame.GetRegionsAxisGSUListActivatedBySAs(battleRegion, countriesSpendingSAForBreakThroughCombat);
                                        alliedGSUs.RemoveAll(new Predicate<GroundSupportUnit>(OOSGroundSupportUnit));
                                        axisGSUs.RemoveAll(new Predicate<GroundSupportUnit>(OOSGroundSupportUnit));
                                        if (defenderOptions.retreatBeforeCombat)
                                        {
                                            // Defender calls in breakthrough combat see only this
                                            // battle.
                                            List<CombatMove> breakThroughCombatMoves = new List<CombatMove>();
                                            breakThroughCombatMoves.Add(breakThroughCombatMove);
                                            savedUIMode = currentUIMode;
                                            List<OperationalMove> retreatMoves = europeEngulfedGame.AskDefenderForRetreatBeforeCombatMoves(currentUIMode == UIMode.AlliedBreakthroughCombat ? GameController.playerType.AxisPlayer : GameController.playerType.AlliedPlayer, battleRegion, breakThroughCombatMoves);
                                            DoChangeOfPhaseForHotSeatPlay(playerBeforeCombat, "");
                                            undoToolStripButton.Enabled = false;
                                            nextPhase = false;
                                            currentUIMode = savedUIMode;
                                            if (currentUIMode == UIMode.AlliedBreakthroughCombat)
                                                toolStripCurrentStatusLabel.Text = GameTurn.GameDateToString(GetCurrentGameDate()) + " ALLIED AlliedBreakthroughCombat COMBAT PHASE";
                                            else
                                                toolStripCurrentStatusLabel.Text = GameTurn.GameDateToString(GetCurrentGameDate()) + " AXIS AlliedBreakthroughCombat COMBAT PHASE";
                                            // After a retreat the map is set for the attacking
                                            // player and redrawn.
                                            HideMapAccordingToPlayer(currentUIMode == UIMode.AlliedBreakthroughCombat ? GameController.playerType.AlliedPlayer : GameController.playerType.AxisPlayer);
                                            europeEngulfedMapControl.Invalidate();
                                            breakThroughCombatMove.RetreatBeforeCombat = true;
                                            foreach (OperationalMove retreatMove in retreatMoves)
                                                breakThroughCombatMove.AddRetreatBeforeCombatMove(retreatMove);
                                            if (currentUIMode == UIMode.AlliedBreakthroughCombat)
                                            {
                                                axisGSUs = GetRegionsAxisGSUList(battleRegion);
                                                axisGSUs.RemoveAll(new Predicate<GroundSupportUnit>(OOSGroundSupportUnit));
                                            }
                                            else
                                            {
                                                alliedGSUs = GetRegionsAlliedGSUList(battleRegion);
                                                alliedGSUs.RemoveAll(new Predicate<GroundSupportUnit>(OOSGroundSupportUnit));
                                            }
                                        }
                                        if (axisGSUs.Count > 0 && alliedGSUs.Count > 0)
                                        {
                                            List<int> defenderGSUResults = new List<int>();
                                            List<int> attackerGSUResults = new List<int>();
                                            if (!defenderOptions.retreatBeforeCombat || (currentUIMode == UIMode.AlliedBreakthroughCombat ? GetRegionsAxisBlockList(battleRegion).Count > 0 : GetRegionsAlliedBlockList(battleRegion).Count > 0))
                                            {
                                                defenderGSUSelections = defenderOptions.defenderGSUSelections;
                                                int attackerGSUCount = 0;
                                                int defenderGSUCount = 0;
                                                InitiateCombatDialog gsuSelectionDialog = new InitiateCombatDialog(battleRegion, this, currentUIMode == UIMode.AlliedBreakthroughCombat ? GameController.playerType.AlliedPlayer : GameController.playerType.AxisPlayer, true, true, false, true, countriesSpendingSAForBreakThroughCombat);
                                                gsuSelectionDialog.ShowDialog();
                                                attackerGSUSelections = gsuSelectionDialog.GetGSUSelections();
                                                foreach (MapInfo.CountryID country in defenderGSUSelections.Keys)
                                                    defenderGSUCount += defenderGSUSelections[country];
                                                foreach (MapInfo.CountryID country in attackerGSUSelections.Keys)
                                                    attackerGSUCount += attackerGSUSelections[country];
                                                // DoBreakThroughGSUCombat also receives the
                                                // activating countries; the rest matches
                                                // initial-combat GSU handling.
                                                breakThroughCombatMove.DoBreakThroughGSUCombat(this, defenderGSUCount, attackerGSUCount, defenderGSUResults, attackerGSUResults, false, countriesSpendingSAForBreakThroughCombat, random);
                                                GSUResultsDialog gsuResultsDialog = new GSUResultsDialog(currentUIMode == UIMode.AlliedBreakthroughCombat ? alliedGSUs : axisGSUs, currentUIMode == UIMode.AlliedBreakthroughCombat ? axisGSUs : alliedGSUs, attackerGSUResults, defenderGSUResults, defenderGSUSelections, attackerGSUSelections, true, battleRegion);
                                                gsuResultsDialog.ShowDialog();
                                                Dictionary<MapInfo.CountryID, int> attackerGSUCasualties = gsuResultsDialog.GetCombatCasualtySelections();
                                                savedUIMode = currentUIMode;
                                                Dictionary<MapInfo.CountryID, int> defenderGSUCasualties = europeEngulfedGame.AskForGSUCombatCasualties(currentUIMode == UIMode.AlliedBreakthroughCombat ? GameController.playerType.AxisPlayer : GameController.playerType.AlliedPlayer, currentUIMode == UIMode.AlliedBreakthroughCombat ? GameController.playerType.AxisPlayer : GameController.playerType.AlliedPlayer, battleRegion, defenderGSUSelections, attackerGSUSelections, defenderGSUResults, attackerGSUResults, true, countriesSpendingSAForBreakThroughCombat);
                                                currentUIMode = savedUIMode;
                                                DoChangeOfPhaseForHotSeatPlay(playerBeforeCombat, "");
                                                undoToolStripButton.Enabled = false;
                                                foreach (MapInfo.CountryID country in attackerGSUCasualties.Keys)
                                                {
                                                    for (int i = 0; i < attackerGSUCasualties[country]; i++)
                                                        breakThroughCombatMove.AssignLoss(new GroundSupportUnit(country), 1);
                                                }
                                                foreach (MapInfo.CountryID country in defenderGSUCasualties.Keys)
                                                {
                                                    for (int i = 0; i < defenderGSUCasualties[country]; i++)
                                                        breakThroughCombatMove.AssignLoss(new GroundSupportUnit(country), 1);
                                                }
                                            }
                                        }
                                    }
                                    // Bad-weather path: same defender prompt without GSU combat; a
                                    // retreat is handled exactly as in the weather path.
                                    if (!defenderOptionsAsked)
                                    {
                                        UIMode savedUIMode = currentUIMode;
                                        defenderOptions = europeEngulfedGame.AskDefenderForDefenderOptions(currentUIMode == UIMode.AlliedBreakthroughCombat ? GameController.playerType.AxisPlayer : GameController.playerType.AlliedPlayer, battleRegion, false, true, assault, countriesSpendingSAForBreakThroughCombat, new List<CombatMove>());
                                        currentUIMode = savedUIMode;
                                        breakThroughCombatMove.SetReinforceSpecialActionsSpent(defenderOptions.specialActionsSpentOnReinforcements);
                                        if (defenderOptions.defenderReinforceBattle)
                                        {
                                            breakThroughCombatMove.DefenderReinforced = true;
                                            foreach (OperationalMove reinforceMove in defenderOptions.defenderReinforceBattleMoves)
                                                breakThroughCombatMove.AddReinforceBeforeCombatMove(reinforceMove);
                                        }
                                        if (defenderOptions.retreatBeforeCombat)
                                        {
                                            List<CombatMove> breakThroughCombatMoves = new List<CombatMove>();
                                            breakThroughCombatMoves.Add(breakThroughCombatMove);
                                            savedUIMode = currentUIMode;
                                            List<OperationalMove> retreatMoves = europeEngulfedGame.AskDefenderForRetreatBeforeCombatMoves(currentUIMode == UIMode.AlliedBreakthroughCombat ? GameController.playerType.AxisPlayer : GameController.playerType.AlliedPlayer, battleRegion, breakThroughCombatMoves);
                                            DoChangeOfPhaseForHotSeatPlay(playerBeforeCombat, "");
                                            undoToolStripButton.Enabled = false;
                                            nextPhase = false;
                                            currentUIMode = savedUIMode;
                                            if (currentUIMode == UIMode.AlliedBreakthroughCombat)
                                                toolStripCurrentStatusLabel.Text = GameTurn.GameDateToString(GetCurrentGameDate()) + " ALLIED AlliedBreakthroughCombat COMBAT PHASE";
                                            else
                                                toolStripCurrentStatusLabel.Text = GameTurn.GameDateToString(GetCurrentGameDate()) + " AXIS AlliedBreakthroughCombat COMBAT PHASE";
                                            HideMapAccordingToPlayer(currentUIMode == UIMode.AlliedBreakthroughCombat ? GameController.playerType.AlliedPlayer : GameController.playerType.AxisPlayer);
                                            europeEngulfedMapControl.Invalidate();
                                            breakThroughCombatMove.RetreatBeforeCombat = true;
                                            foreach (OperationalMove retreatMove in retreatMoves)
                                                breakThroughCombatMove.AddRetreatBeforeCombatMove(retreatMove);
                                        }
                                    }
                                    // Same fire order as initial combat, using
                                    // DoDefenderBreakThroughCombat with the activating countries;
                                    // the hand-back comes after the defender assigns losses and
                                    // before they are applied.
                                    if (!breakThroughCombatMove.RetreatBeforeCombat || (currentUIMode == UIMode.AlliedBreakthroughCombat ? GetRegionsAxisBlockList(battleRegion).Count > 0 : GetRegionsAlliedBlockList(battleRegion).Count > 0))
                                    {
                                        List<CombatMove> breakThroughCombatMoves = new List<CombatMove>();
                                        breakThroughCombatMoves.Add(breakThroughCombatMove);
                                        UIMode savedUIMode = currentUIMode;
                                        Dictionary<PlayingPiece, int> defenderFireLosses = europeEngulfedGame.DoDefenderBreakThroughCombat(currentUIMode == UIMode.AlliedBreakthroughCombat ? GameController.playerType.AxisPlayer : GameController.playerType.AlliedPlayer, battleRegion, assault, defenderGSUSelections, attackerGSUSelections, false, countriesSpendingSAForBreakThroughCombat, breakThroughCombatMoves);
                                        currentUIMode = savedUIMode;
                                        foreach (PlayingPiece piece in defenderFireLosses.Keys)
                                            breakThroughCombatMove.AssignLoss(piece, defenderFireLosses[piece]);
                                        CombatDialog combatDialog = new CombatDialog(this, battleRegion, true, currentUIMode == UIMode.AlliedBreakthroughCombat ? GameController.playerType.AlliedPlayer : GameController.playerType.AxisPlayer, assault, attackerGSUSelections, defenderGSUSelections, false, countriesSpendingSAForBreakThroughCombat, random);
                                        combatDialog.ShowDialog();
                                        playerBeforeCombat = currentPlayer;
                                        savedUIMode = currentUIMode;
                                        Dictionary<PlayingPiece, int> defenderAssignedLosses = europeEngulfedGame.AskDefenderToAssignLosses(currentUIMode == UIMode.AlliedBreakthroughCombat ? GameController.playerType.AxisPlayer : GameController.playerType.AlliedPlayer, battleRegion, assault, defenderGSUSelections, attackerGSUSelections, combatDialog.InfantryHits, combatDialog.ArmorHits, false, breakThroughCombatMoves);
                                        currentUIMode = savedUIMode;
                                        DoChangeOfPhaseForHotSeatPlay(playerBeforeCombat, "");
                                        undoToolStripButton.Enabled = false;
                                        foreach (PlayingPiece piece in defenderAssignedLosses.Keys)
                                            breakThroughCombatMove.AssignLoss(piece, defenderAssignedLosses[piece]);
                                    }
                                    // A counterattack follows as in initial combat when defending
                                    // blocks remain.
                                    if (!breakThroughCombatMove.RetreatBeforeCombat || (currentUIMode == UIMode.AlliedBreakthroughCombat ? GetRegionsAxisBlockList(battleRegion).Count > 0 : GetRegionsAlliedBlockList(battleRegion).Count > 0))
                                    {
                                        bool defenderStillPresent = currentUIMode == UIMode.AxisBreakthroughCombat ? GetRegionsAlliedBlockList(breakThroughCombatMove.BattleRegion).Count > 0 : GetRegionsAxisBlockList(breakThroughCombatMove.BattleRegion).Count > 0;
                                        if (defenderStillPresent)
                                        {
                                            List<CombatMove> breakThroughCombatMoves = new List<CombatMove>();
                                            breakThroughCombatMoves.Add(breakThroughCombatMove);
                                            UIMode savedUIMode = currentUIMode;
                                            GameController.defenderCounterAttackOptions counterAttackResponse = europeEngulfedGame.AskDefenderForCounterAttack(currentUIMode == UIMode.AlliedBreakthroughCombat ? GameController.playerType.AxisPlayer : GameController.playerType.AlliedPlayer, battleRegion, breakThroughCombatMoves);
                                            currentUIMode = savedUIMode;
                                            DoChangeOfPhaseForHotSeatPlay(playerBeforeCombat, "");
                                            undoToolStripButton.Enabled = false;
                                            if (counterAttackResponse.defenderCounterAttacked)
                                            {
                                                breakThroughCombatMove.CounterAttack = true;
                                                breakThroughCombatMove.SetCounterAttackingSAsSpent(counterAttackResponse.specialActionsSpent);
                                                foreach (MovePieceOperationalMove counterAttackMove in counterAttackResponse.listOfCounterAttackingMoves)
                                                    breakThroughCombatMove.AddCounterAttackMove(counterAttackMove);
                                                if (battleWeather == GameState.Weather.Clear || battleWeather == GameState.Weather.LightMud)
                                                {
                                                    List<GroundSupportUnit> alliedGSUs = GetRegionsAlliedGSUList(battleRegion);
                                                    List<GroundSupportUnit> axisGSUs = GetRegionsAxisGSUList(battleRegion);
                                                    if (axisGSUs.Count > 0 && alliedGSUs.Count > 0)
                                                    {
                                                        List<int> defenderGSUResults = new List<int>();
                                                        List<int> attackerGSUResults = new List<int>();
                                                        int attackerGSUCount = 0;
                                                        int defenderGSUCount = 0;
                                                        InitiateCombatDialog counterAttackGSUDialog = new InitiateCombatDialog(battleRegion, this, currentUIMode == UIMode.AlliedBreakthroughCombat ? GameController.playerType.AxisPlayer : GameController.playerType.AlliedPlayer, false, true, true);
                                                        counterAttackGSUDialog.ShowDialog();
                                                        defenderGSUSelections = counterAttackGSUDialog.GetGSUSelections();
                                                        foreach (MapInfo.CountryID country in defenderGSUSelections.Keys)
                                                            defenderGSUCount += defenderGSUSelections[country];
                                                        foreach (MapInfo.CountryID country in counterAttackResponse.defenderGSUSelections.Keys)
                                                            attackerGSUCount += counterAttackResponse.defenderGSUSelections[country];
                                                        breakThroughCombatMove.DoGSUCombat(this, defenderGSUCount, attackerGSUCount, defenderGSUResults, attackerGSUResults, true, random);
                                                        GSUResultsDialog gsuResultsDialog = new GSUResultsDialog(currentUIMode == UIMode.AxisBreakthroughCombat ? alliedGSUs : axisGSUs, currentUIMode == UIMode.AxisBreakthroughCombat ? axisGSUs : alliedGSUs, attackerGSUResults, defenderGSUResults, defenderGSUSelections, counterAttackResponse.defenderGSUSelections, false, battleRegion);
                                                        gsuResultsDialog.ShowDialog();
                                                        Dictionary<MapInfo.CountryID, int> counterAttackerGSUCasualties = gsuResultsDialog.GetCombatCasualtySelections();
                                                        savedUIMode = currentUIMode;
                                                        Dictionary<MapInfo.CountryID, int> counterAttackDefenderGSUCasualties = europeEngulfedGame.AskForGSUCombatCasualties(currentUIMode == UIMode.AxisBreakthroughCombat ? GameController.playerType.AlliedPlayer : GameController.playerType.AxisPlayer, currentUIMode == UIMode.AxisBreakthroughCombat ? GameController.playerType.AxisPlayer : GameController.playerType.AlliedPlayer, battleRegion, defenderGSUSelections, counterAttackResponse.defenderGSUSelections, defenderGSUResults, attackerGSUResults, false, null);
                                                        currentUIMode = savedUIMode;
                                                        DoChangeOfPhaseForHotSeatPlay(playerBeforeCombat, "");
                                                        undoToolStripButton.Enabled = false;
                                                        foreach (MapInfo.CountryID country in counterAttackDefenderGSUCasualties.Keys)
                                                        {
                                                            for (int i = 0; i < counterAttackDefenderGSUCasualties[country]; i++)
                                                                breakThroughCombatMove.AssignCounterAttackLoss(new GroundSupportUnit(country), 1);
                                                        }
                                                        foreach (MapInfo.CountryID country in counterAttackerGSUCasualties.Keys)
                                                        {
                                                            for (int i = 0; i < counterAttackerGSUCasualties[country]; i++)
                                                                breakThroughCombatMove.AssignCounterAttackLoss(new GroundSupportUnit(country), 1);
                                                        }
                                                    }
                                                }
                                                CombatDialog counterAttackDialog = new CombatDialog(this, battleRegion, false, currentUIMode == UIMode.AxisBreakthroughCombat ? GameController.playerType.AlliedPlayer : GameController.playerType.AxisPlayer, counterAttackResponse.assault, counterAttackResponse.defenderGSUSelections, defenderGSUSelections, true, random);
                                                counterAttackDialog.ShowDialog();
                                                // The list is reset to hold only this battle before
                                                // the loss and fire calls.
                                                breakThroughCombatMoves.Clear();
                                                breakThroughCombatMoves.Add(breakThroughCombatMove);
                                                savedUIMode = currentUIMode;
                                                Dictionary<PlayingPiece, int> counterAttackAssignedLosses = europeEngulfedGame.AskDefenderToAssignLosses(currentUIMode == UIMode.AxisBreakthroughCombat ? GameController.playerType.AlliedPlayer : GameController.playerType.AxisPlayer, battleRegion, counterAttackResponse.assault, defenderGSUSelections, counterAttackResponse.defenderGSUSelections, counterAttackDialog.InfantryHits, counterAttackDialog.ArmorHits, true, breakThroughCombatMoves);
                                                currentUIMode = savedUIMode;
                                                foreach (PlayingPiece piece in counterAttackAssignedLosses.Keys)
                                                    breakThroughCombatMove.AssignCounterAttackLoss(piece, counterAttackAssignedLosses[piece]);
                                                savedUIMode = currentUIMode;
                                                // Counterattack fire uses DoDefenderCombat, without
                                                // the activating countries.
                                                Dictionary<PlayingPiece, int> counterAttackDefenderFireLosses = europeEngulfedGame.DoDefenderCombat(currentUIMode == UIMode.AxisBreakthroughCombat ? GameController.playerType.AlliedPlayer : GameController.playerType.AxisPlayer, battleRegion, counterAttackResponse.assault, defenderGSUSelections, counterAttackResponse.defenderGSUSelections, true, breakThroughCombatMoves);
                                                currentUIMode = savedUIMode;
                                                foreach (PlayingPiece piece in counterAttackDefenderFireLosses.Keys)
                                                    breakThroughCombatMove.AssignCounterAttackLoss(piece, counterAttackDefenderFireLosses[piece]);
                                                DoChangeOfPhaseForHotSeatPlay(playerBeforeCombat, "");
                                                undoToolStripButton.Enabled = false;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else if (currentUIMode == UIMode.AlliedRetreatBeforeCombat || currentUIMode == UIMode.AxisRetreatBeforeCombat)
                {
                    // Retreat before combat: a drop either embarks the piece on the retreat sea
                    // move being assembled or becomes a retreat out of retreatBattleRegion.
                    if (playingPieceBeingDragged != null)
                    {
                        this.Cursor = Cursors.Default;
                        if (retreatSeaMoveInProgress != null)
                        {
                            // Same conversion to desktop coordinates as the operational transport
                            // drop.
                            System.Drawing.Rectangle transportBounds = transportTo.DesktopBounds;
                            if (transportBounds.Contains(e.X + DesktopBounds.Left, e.Y + DesktopBounds.Top))
                            {
                                // Embarkation comes from retreatBattleRegion, not regionMovedFrom.
                                retreatSeaMoveInProgress.AddNewEmbarkationPiece(retreatBattleRegion, playingPieceBeingDragged);
                                transportTo.RefreshUnitsBeingTransported();
                                europeEngulfedMapControl.Invalidate();
                            }
                        }
                        else
                        {
                            // The destination must differ from the battle region and be adjacent
                            // to it under the fortress rule.
                            UIRegion releasedRegion = europeEngulfedMapControl.GetUIRegionClicked(e.X, e.Y);
                            if (releasedRegion != null && releasedRegion.RegionID != (uint)retreatBattleRegion
                                && MapInfo.AreRegionsAdjacentWithFortressRule(GameController.playerType.AxisPlayer, this, retreatBattleRegion, (MapInfo.RegionID)releasedRegion.RegionID))
                            {
                                string errorMessage = "";
                                // Retreats always start from retreatBattleRegion, use the
                                // InitialCombat subphase and pass true as the last argument.
                                MovePieceOperationalMove retreatMove = new MovePieceOperationalMove(europeEngulfedGame.GetCurrentGameDate(), europeEngulfedGame.GetCurrentGamePhase(), GameTurn.GameSubPhase.InitialCombat, playingPieceBeingDragged, retreatBattleRegion, (MapInfo.RegionID)releasedRegion.RegionID, true);
                                if (retreatMove.IsLegal(this, ref errorMessage))
                                {
                                    // Each support country pays one special action for all its
                                    // retreats: the first retreat reserves it in
                                    // listOfSAsToSpendForRetreats if GetNumSpecialActions is above
                                    // zero, and later retreats of pieces with the same support
                                    // country reuse that entry. Example: with one action left, two
                                    // such retreats both pass; with none left, the first is
                                    // refused with a message.
                                    bool specialActionAvailable = true;
                                    MapInfo.CountryID supportCountry = MapInfo.GetEquivalentSupportCountry(playingPieceBeingDragged.CountryOwner);
                                    if (!listOfSAsToSpendForRetreats.Contains(supportCountry))
                                    {
                                        if (GetNumSpecialActions(supportCountry) > 0)
                                            listOfSAsToSpendForRetreats.Add(supportCountry);
                                        else
                                            specialActionAvailable = false;
                                    }
                                    if (specialActionAvailable)
                                    {
                                        listOfRetreats.Add(retreatMove);
                                        networkMessagesToSend.Enqueue(listOfRetreats[listOfRetreats.Count - 1].GetStringForNetworkMessage());
                                    }
                                    else
                                        europeEngulfedMapControl.AddFadingMessage("There is no special action from the power " + Enum.GetName(typeof(MapInfo.CountryID), supportCountry) + " to spend to retreat that unit.", MapControl.fadingMessageType.rules);
                                }
                                else
                                    europeEngulfedMapControl.AddFadingMessage(errorMessage, MapControl.fadingMessageType.rules);
                            }
                            europeEngulfedMapControl.Invalidate();
                        }
                        // Cleared after both the embark and the map-drop cases.
                        playingPieceBeingDragged = null;
                    }
                }
                else if (currentUIMode == UIMode.AxisReinforceBeforeCombat || currentUIMode == UIMode.AlliedReinforceBeforeCombat)
                {
                    // Reinforce before combat: only a drop onto reinforceBattleRegion counts, and
                    // the move runs from regionMovedFrom into that battle.
                    if (playingPieceBeingDragged != null)
                    {
                        this.Cursor = Cursors.Default;
                        UIRegion releasedRegion = europeEngulfedMapControl.GetUIRegionClicked(e.X, e.Y);
                        if (releasedRegion != null && releasedRegion.RegionID == (uint)reinforceBattleRegion
                            && MapInfo.AreRegionsAdjacentWithFortressRule(currentUIMode == UIMode.AxisReinforceBeforeCombat ? GameController.playerType.AxisPlayer : GameController.playerType.AlliedPlayer, this, (MapInfo.RegionID)releasedRegion.RegionID, reinforceBattleRegion))
                        {
                            string errorMessage = "";
                            MovePieceOperationalMove reinforceMove = new MovePieceOperationalMove(europeEngulfedGame.GetCurrentGameDate(), europeEngulfedGame.GetCurrentGamePhase(), GameTurn.GameSubPhase.InitialCombat, playingPieceBeingDragged, regionMovedFrom, reinforceBattleRegion, false);
                            // Accepted reinforcements go to listOfReinforcements and are sent;
                            // undo is not touched.
                            if (reinforceMove.IsLegal(this, ref errorMessage))
                            {
                                listOfReinforcements.Add(reinforceMove);
                                networkMessagesToSend.Enqueue(listOfReinforcements[listOfReinforcements.Count - 1].GetStringForNetworkMessage());
                            }
                            else
                                europeEngulfedMapControl.AddFadingMessage(errorMessage, MapControl.fadingMessageType.rules);
                        }
                        europeEngulfedMapControl.Invalidate();
                        playingPieceBeingDragged = null;
                    }
                }
                else if (currentUIMode == UIMode.AxisCounterAttack || currentUIMode == UIMode.AlliedCounterAttack)
                {
                    // Counterattack selection: a drop onto counterAttackBattleRegion builds a move
                    // carrying playingPieceBeingDragged.Copy() rather than the dragged piece
                    // itself.
                    if (playingPieceBeingDragged != null)
                    {
                        this.Cursor = Cursors.Default;
                        UIRegion releasedRegion = europeEngulfedMapControl.GetUIRegionClicked(e.X, e.Y);
                        if (releasedRegion != null && releasedRegion.RegionID == (uint)counterAttackBattleRegion
                            && MapInfo.AreRegionsAdjacentWithFortressRule(currentUIMode == UIMode.AxisCounterAttack ? GameController.playerType.AxisPlayer : GameController.playerType.AlliedPlayer, this, (MapInfo.RegionID)releasedRegion.RegionID, counterAttackBattleRegion))
                        {
                            string errorMessage = "";
                            MovePieceOperationalMove counterAttackMove = new MovePieceOperationalMove(europeEngulfedGame.GetCurrentGameDate(), europeEngulfedGame.GetCurrentGamePhase(), GameTurn.GameSubPhase.InitialCombat, playingPieceBeingDragged.Copy(), regionMovedFrom, counterAttackBattleRegion, false);
                            if (counterAttackMove.IsLegal(this, ref errorMessage))
                            {
                                // Moves go into counterAttackingOptions, not a move list, and no
                                // network message is queued here; each support country is recorded
                                // once in specialActionsSpent however many of its pieces join.
                                counterAttackingOptions.listOfCounterAttackingMoves.Add(counterAttackMove);
                                if (!counterAttackingOptions.specialActionsSpent.Contains(CombatMove.GetEquivalentSupportCountry(playingPieceBeingDragged.CountryOwner)))
                                    counterAttackingOptions.specialActionsSpent.Add(CombatMove.GetEquivalentSupportCountry(playingPieceBeingDragged.CountryOwner));
                            }
                            else
                                europeEngulfedMapControl.AddFadingMessage(errorMessage, MapControl.fadingMessageType.rules);
                        }
                        europeEngulfedMapControl.Invalidate();
                        playingPieceBeingDragged = null;
                    }
                }
                else if (currentUIMode == UIMode.DeployMode)
                {
                    // Deploy mode treats a non-default cursor as its drag marker; a legal
                    // deployment is stored, sent and removes the piece from playingPiecesToDeploy.
                    if (this.Cursor != Cursors.Default)
                    {
                        this.Cursor = Cursors.Default;
                        UIRegion releasedRegion = europeEngulfedMapControl.GetUIRegionClicked(e.X, e.Y);
                        if (releasedRegion != null && MapInfo.IsLandRegion((MapInfo.RegionID)releasedRegion.RegionID))
                        {
                            LandRegion deployRegion = (LandRegion)MapInfo.GetRegion((MapInfo.RegionID)releasedRegion.RegionID);
                            string errorMessage = "";
                            // Deploys for countryBeingDeployedInto into the land region dropped
                            // on.
                            DeploymentMove deploymentMove = new DeploymentMove(europeEngulfedGame.GetCurrentGameDate(), europeEngulfedGame.GetCurrentGamePhase(), europeEngulfedGame.GetCurrentGameSubPhase(), countryBeingDeployedInto, playingPieceBeingDragged, deployRegion.RegionID);
                            if (deploymentMove.IsLegal(this, ref errorMessage))
                            {
                                deployMoves.Add(deploymentMove);
                                networkMessagesToSend.Enqueue(deployMoves[deployMoves.Count - 1].GetStringForNetworkMessage());
                                playingPiecesToDeploy.Remove(playingPieceBeingDragged);
                                europeEngulfedMapControl.Invalidate();
                            }
                            else
                                europeEngulfedMapControl.AddFadingMessage(errorMessage, MapControl.fadingMessageType.rules);
                        }
                    }
                }
                else if (currentUIMode == UIMode.AlliedFleetTransfer || currentUIMode == UIMode.AxisFleetTransfer)
                {
                    // Fleet transfer: also marked by a non-default cursor, and the fleet is
                    // identified by fleetPointBeingDragged's owner.
                    if (this.Cursor != Cursors.Default)
                    {
                        this.Cursor = Cursors.Default;
                        UIRegion releasedRegion = europeEngulfedMapControl.GetUIRegionClicked(e.X, e.Y);
                        // The release must be on a sea region other than seaRegionMovedFrom.
                        if (releasedRegion != null && MapInfo.IsSeaRegion((MapInfo.RegionID)releasedRegion.RegionID) && releasedRegion.RegionID != (uint)seaRegionMovedFrom)
                        {
                            // Limits: the Axis gets one transfer in total. The Allies, with
                            // Gibraltar controlled, may transfer a British or French fleet while
                            // that country has at most one earlier transfer, so up to two each;
                            // otherwise, holding both Alexandria and Sinai, one each; otherwise
                            // none. Example: with Gibraltar held and two British transfers
                            // recorded, a third British fleet is refused.
                            bool transferAllowed = true;
                            if (currentUIMode == UIMode.AxisFleetTransfer)
                            {
                                if (fleetTransfers.Count > 0)
                                    transferAllowed = false;
                            }
                            else if (IsAlliedCountry(GetRegionControl(MapInfo.RegionID.Gibraltar)))
                            {
                                int britishTransfers = 0;
                                int frenchTransfers = 0;
                                foreach (FleetTransferMove transfer in fleetTransfers)
                                {
                                    if (transfer.CountryOfFleet == MapInfo.CountryID.France)
                                        frenchTransfers++;
                                    else if (transfer.CountryOfFleet == MapInfo.CountryID.GreatBritain)
                                        britishTransfers++;
                                }
                                if (britishTransfers > 1 && fleetPointBeingDragged.CountryOwner == MapInfo.CountryID.GreatBritain)
                                    transferAllowed = false;
                                else if (frenchTransfers > 1 && fleetPointBeingDragged.CountryOwner == MapInfo.CountryID.France)
                                    transferAllowed = false;
                            }
                            else if (IsAlliedCountry(GetRegionControl(MapInfo.RegionID.Alexandria)) && IsAlliedCountry(GetRegionControl(MapInfo.RegionID.Sinai)))
                            {
                                int britishTransfers = 0;
                                int frenchTransfers = 0;
                                foreach (FleetTransferMove transfer in fleetTransfers)
                                {
                                    if (transfer.CountryOfFleet == MapInfo.CountryID.France)
                                        frenchTransfers++;
                                    else if (transfer.CountryOfFleet == MapInfo.CountryID.GreatBritain)
                                        britishTransfers++;
                                }
                                if (britishTransfers > 0 && fleetPointBeingDragged.CountryOwner == MapInfo.CountryID.GreatBritain)
                                    transferAllowed = false;
                                else if (frenchTransfers > 0 && fleetPointBeingDragged.CountryOwner == MapInfo.CountryID.France)
                                    transferAllowed = false;
                            }
                            else
                                transferAllowed = false;
                            if (transferAllowed)
                            {
                                string errorMessage = "";
                                // Accepted transfers are stored in fleetTransfers only; no network
                                // message is queued here.
                                FleetTransferMove fleetTransferMove = new FleetTransferMove(europeEngulfedGame.GetCurrentGameDate(), europeEngulfedGame.GetCurrentGamePhase(), europeEngulfedGame.GetCurrentGameSubPhase(), seaRegionMovedFrom, (MapInfo.RegionID)releasedRegion.RegionID, fleetPointBeingDragged.CountryOwner);
                                if (fleetTransferMove.IsLegal(this, ref errorMessage))
                                {
                                    fleetTransfers.Add(fleetTransferMove);
                                    europeEngulfedMapControl.Invalidate();
                                }
                                else
                                    europeEngulfedMapControl.AddFadingMessage(errorMessage, MapControl.fadingMessageType.rules);
                            }
                        }
                    }
                }
                else if (currentUIMode == UIMode.AxisRedeploymentOfSovietUpFrontDefences)
                {
                    // Soviet up-front defence redeployment: a drop on a different region becomes a
                    // redeployment move, stored in listOfUpFrontDefenceRedeployments when legal,
                    // with no network message queued here.
                    if (playingPieceBeingDragged != null)
                    {
                        this.Cursor = Cursors.Default;
                        UIRegion releasedRegion = europeEngulfedMapControl.GetUIRegionClicked(e.X, e.Y);
                        if (releasedRegion != null && releasedRegion.RegionID != (uint)regionMovedFrom)
                        {
                            string errorMessage = "";
                            SovietUpFrontDefenseRedeploymentMove redeploymentMove = new SovietUpFrontDefenseRedeploymentMove(europeEngulfedGame.GetCurrentGameDate(), europeEngulfedGame.GetCurrentGamePhase(), europeEngulfedGame.GetCurrentGameSubPhase(), regionMovedFrom, (MapInfo.RegionID)releasedRegion.RegionID, playingPieceBeingDragged);
                            if (redeploymentMove.IsLegal(this, ref errorMessage))
                                listOfUpFrontDefenceRedeployments.Add(redeploymentMove);
                            else
                                europeEngulfedMapControl.AddFadingMessage(errorMessage, MapControl.fadingMessageType.rules);
                        }
                        playingPieceBeingDragged = null;
                        europeEngulfedMapControl.Invalidate();
                    }
                }
            }
        }
    }
}
