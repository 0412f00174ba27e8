/*
 * Turns a right-clicked map region (contextMenuRegionID) into game moves: production builds,
 * special-action spends for retreat, airborne and amphibious assaults, sea moves and war
 * declarations. Each finished move is appended to productionMoves, OperationalMoves or
 * listOfRetreats, its network string is queued, the undo button is set and the map is repainted.
 * Sea and amphibious moves take two steps: the click handler finds the sea zone, stores the move
 * in seaMoveInProgress or retreatSeaMoveInProgress and opens a TransportDialog. That dialog's
 * DoDisembarkation callback then checks legality, runs naval interception and combat, and records
 * the move. currentUIMode decides which side acts in almost every handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace EuropeEngulfed.NET
{
    internal partial class EuropeEngulfedNETForm : Form, IPlayer, IGameStateInfoProvider
    {
        /// <summary>
        /// Adds a Russian elite infantry reinforcement for the clicked region, stamped with the
        /// current date and phase. Undo is enabled afterwards, unlike the operational-move handlers
        /// below, which disable it.
        /// </summary>
        void BuildNewRussianEliteReinforcement_Click(object sender, EventArgs e)
        {
            productionMoves.Add(ProductionMove.CreateRussianEliteInfantryReinforcementMove(europeEngulfedGame.GetCurrentGameDate(), europeEngulfedGame.GetCurrentGamePhase(), contextMenuRegionID));

            // Reading the last list element sends exactly the move just appended. The same
            // add-then-send-last pattern is used by every recording step in this file.
            networkMessagesToSend.Enqueue(productionMoves[productionMoves.Count - 1].GetStringForNetworkMessage());

            undoToolStripButton.Enabled = true;
            europeEngulfedMapControl.Invalidate();
        }

        /// <summary>
        /// Adds a heavy field fortification in the clicked region. Unlike the Russian
        /// reinforcement, it also calls SetAlliedRemaingWERPSAndSpecialActions before the repaint.
        /// </summary>
        private void BuildHeavyFieldFortification_Click(object sender, EventArgs e)
        {
            productionMoves.Add(ProductionMove.CreateHeavyFortificationMove(europeEngulfedGame.GetCurrentGameDate(), europeEngulfedGame.GetCurrentGamePhase(), contextMenuRegionID));

            networkMessagesToSend.Enqueue(productionMoves[productionMoves.Count - 1].GetStringForNetworkMessage());

            undoToolStripButton.Enabled = true;

            SetAlliedRemaingWERPSAndSpecialActions();

            europeEngulfedMapControl.Invalidate();
        }

        /// <summary>
        /// Records which nation spends a special action so that its units in the clicked region can
        /// retreat without a rear guard. It collects the nations that own blocks there, drops those
        /// that already spent one in this region, and lets the player pick one of the rest.
        /// </summary>
        private void spendSAForRetreat_Click(object sender, EventArgs e)
        {
            List<MapInfo.CountryID> nationsRemaining = new List<MapInfo.CountryID>();

            List<Block> listOfBlocks;
            Block b;

            // Only AxisInitialOps counts as the Axis side. Any other UI mode reads the Allied
            // block list.
            if (currentUIMode == UIMode.AxisInitialOps)
            {
                listOfBlocks = GetRegionsAxisBlockList(contextMenuRegionID);

                foreach (Block block in listOfBlocks)
                {
                    b = block;

                    // Italian blocks map to Italy, and every other Axis owner is counted as
                    // Germany. The Contains check keeps each nation in the list once.
                    switch (b.CountryOwner)
                    {
                        case MapInfo.CountryID.Italy:
                            if (!nationsRemaining.Contains(MapInfo.CountryID.Italy)) nationsRemaining.Add(MapInfo.CountryID.Italy);
                            break;
                        default:
                            if (!nationsRemaining.Contains(MapInfo.CountryID.Germany)) nationsRemaining.Add(MapInfo.CountryID.Germany);
                            break;
                    }
                }
            }
            else
            {
                listOfBlocks = GetRegionsAlliedBlockList(contextMenuRegionID);

                foreach (Block block in listOfBlocks)
                {
                    b = block;

                    // France, USSR and USA each stand for themselves, and any other Allied owner
                    // is counted as GreatBritain. Example: a region with two French blocks and one
                    // USSR block yields [France, USSR].
                    switch (b.CountryOwner)
                    {
                        case MapInfo.CountryID.France:
                            if (!nationsRemaining.Contains(MapInfo.CountryID.France)) nationsRemaining.Add(MapInfo.CountryID.France);
                            break;
                        case MapInfo.CountryID.USSR:
                            if (!nationsRemaining.Contains(MapInfo.CountryID.USSR)) nationsRemaining.Add(MapInfo.CountryID.USSR);
                            break;
                        case MapInfo.CountryID.USA:
                            if (!nationsRemaining.Contains(MapInfo.CountryID.USA)) nationsRemaining.Add(MapInfo.CountryID.USA);
                            break;
                        default:
                            if (!nationsRemaining.Contains(MapInfo.CountryID.GreatBritain)) nationsRemaining.Add(MapInfo.CountryID.GreatBritain);
                            break;
                    }
                }
            }

            // Removes nations that already have a recorded spend for this same region, so through
            // this menu each nation spends at most once per region. Example: [France, USSR] with
            // an existing French spend here leaves [USSR].
            foreach(OperationalMove opMove in OperationalMoves)
            {
                if (opMove is SpendSAForRetreatWithoutRearGuard)
                {
                    if (((SpendSAForRetreatWithoutRearGuard)opMove).RegionSpentIn == contextMenuRegionID)
                    {
                        if (nationsRemaining.Contains(((SpendSAForRetreatWithoutRearGuard)opMove).CountrySpent))
                        {
                            nationsRemaining.Remove(((SpendSAForRetreatWithoutRearGuard)opMove).CountrySpent);
                        }
                    }
                }
            }

            // If no nation is left, the handler repaints and returns without showing the dialog or
            // recording anything.
            if (nationsRemaining.Count == 0)
            {
                europeEngulfedMapControl.Invalidate();
                return;
            }

            CountrySelectionDialog csd = new CountrySelectionDialog(nationsRemaining);

            if (csd.ShowDialog() != DialogResult.OK)
            {
                europeEngulfedMapControl.Invalidate();
                return;
            }

            // Only a confirmed choice of csd.SelectedCountry is recorded. Once recorded, the move
            // cannot be undone.
            OperationalMoves.Add(new SpendSAForRetreatWithoutRearGuard(GetCurrentGameDate(), GetCurrentGamePhase(), GameTurn.GameSubPhase.InitialOperationalMovement, contextMenuRegionID, csd.SelectedCountry));

            // Queues the new spend for the network peer in the same way as the other recorded
            // moves.
            networkMessagesToSend.Enqueue(OperationalMoves[OperationalMoves.Count - 1].GetStringForNetworkMessage());

            undoToolStripButton.Enabled = false;
            europeEngulfedMapControl.Invalidate();
        }

        private void airborneMenuItem_Click(object sender, EventArgs e)
        {
            // Only creates airborneMoveInProgress for the clicked region and marks the status bar.
            // Nothing is recorded or sent here. The side is Axis in AxisInitialOps and Allied
            // otherwise.
            airborneMoveInProgress = new AirborneAssaultOperationalMove(GetCurrentGameDate(), GetCurrentGamePhase(), contextMenuRegionID, (currentUIMode == UIMode.AxisInitialOps) ? GameController.playerType.AxisPlayer : GameController.playerType.AlliedPlayer);

            // The text is appended to the current status text instead of replacing it.
            toolStripCurrentStatusLabel.Text = toolStripCurrentStatusLabel.Text + " - Launch Airborne Assault against " + Enum.GetName(typeof(MapInfo.RegionID), contextMenuRegionID);
        }

        /// <summary>
        /// Starts an amphibious assault on the clicked region. The assault is launched from the
        /// first adjacent sea zone whose edge has a landing beach. When there is none, an Allied
        /// player in initial ops may still assault Upper Egypt Around The Cape. In every other case
        /// only the status text changes.
        /// </summary>
        private void amphibiousAssaultMenuItem_Click(object sender, EventArgs e)
        {
            bool validMove = false;
            toolStripCurrentStatusLabel.Text = toolStripCurrentStatusLabel.Text + " - Launch Amphibious Assault against " + Enum.GetName(typeof(MapInfo.RegionID), contextMenuRegionID);

            // When the edge search finds no beach, this starting value is left in place. It is the
            // value the Around The Cape move receives.
            MapInfo.RegionID regionMoveFrom = MapInfo.RegionID.MediteraneanSea;
            MapInfo.RegionID adjacentRegion;

            foreach (Edge<Region, Adjacency> edge in MapInfo.GetEdgesFromRegion(contextMenuRegionID))
            {
                // An edge can list the clicked region at either end, so the other endpoint is
                // taken as the neighbour.
                if (edge.Start.RegionID == contextMenuRegionID)
                    adjacentRegion = edge.End.RegionID;
                else
                    adjacentRegion = edge.Start.RegionID;

                if (MapInfo.IsSeaRegion(adjacentRegion))
                {
                    // For sea neighbours the edge data is treated as a SeaLandAdjacency. A
                    // LandingBeach value above zero marks a beach. The loop stops at the first
                    // match, so edge order decides the zone when several qualify.
                    if (((SeaLandAdjacency)edge.Data).LandingBeach > 0)
                    {
                        validMove = true;
                        regionMoveFrom = adjacentRegion;
                        break;
                    }
                }
            }

            //allow Around The Cape
            if ((!validMove) && (contextMenuRegionID == MapInfo.RegionID.UpperEgypt))
            {
                // Around The Cape is offered only in AlliedInitialOps, so the player expression
                // below always yields AlliedPlayer on this path.
                if (currentUIMode == UIMode.AlliedInitialOps)
                {
                    seaMoveInProgress = new AmphibiousAssaultMove(GetCurrentGameDate(), GetCurrentGamePhase(), (currentUIMode == UIMode.AxisInitialOps) ? GameController.playerType.AxisPlayer : GameController.playerType.AlliedPlayer, contextMenuRegionID, regionMoveFrom);
                    seaMoveInProgress.AroundTheCapeAmphibiousAssault = true;
                    // The dialog receives DoDisembarkation and CancelCurrentSeaMove as callbacks
                    // and is shown modeless, owned by this form. The move completes later, in
                    // DoDisembarkation.
                    transportTo = new TransportDialog(contextMenuRegionID, new doDisembarkation(DoDisembarkation), new cancelSeaMove(CancelCurrentSeaMove), seaMoveInProgress);
                    transportTo.Show(this);
                }
            }
            else if (validMove)
            {
                seaMoveInProgress = new AmphibiousAssaultMove(GetCurrentGameDate(), GetCurrentGamePhase(), (currentUIMode == UIMode.AxisInitialOps) ? GameController.playerType.AxisPlayer : GameController.playerType.AlliedPlayer, contextMenuRegionID, regionMoveFrom);
                transportTo = new TransportDialog(contextMenuRegionID, new doDisembarkation(DoDisembarkation), new cancelSeaMove(CancelCurrentSeaMove), seaMoveInProgress);
                transportTo.Show(this);
            }
        }

        /// <summary>
        /// Starts a sea move into the clicked region. Five coastal regions that touch two sea zones
        /// ask the player which zone to use. Every other region takes the first adjacent sea zone
        /// reached through a port, or through a landing beach when the target holds a beachhead.
        /// Retreat modes build a retreat sea move, and all other modes build an ordinary one.
        /// </summary>
        private void seaMoveMenuItem_Click(object sender, EventArgs e)
        {
            bool validMove = false;
            toolStripCurrentStatusLabel.Text = toolStripCurrentStatusLabel.Text + " - Sea Move to " + Enum.GetName(typeof(MapInfo.RegionID), contextMenuRegionID);

            MapInfo.RegionID regionMoveFrom = MapInfo.RegionID.MediteraneanSea;
            List<MapInfo.RegionID> availableRegions;
            RegionSelectionDialog rsd;
            MapInfo.RegionID originRegion, adjacentRegion;
            
            // Denmark can be reached through the Baltic or the Atlantic. The other named regions
            // below differ only in their two offered zones.
            if (contextMenuRegionID == MapInfo.RegionID.Denmark)
            {
                availableRegions = new List<MapInfo.RegionID>();
                validMove = true;

                availableRegions.Add(MapInfo.RegionID.BalticSea);
                availableRegions.Add(MapInfo.RegionID.AtlanticOcean);

                rsd = new RegionSelectionDialog(availableRegions, "What sea zone do you want to move through?");
                rsd.ShowDialog();

                // Cancelling the zone choice abandons the whole sea move.
                if (rsd.DialogResult != DialogResult.OK)
                {
                    europeEngulfedMapControl.Invalidate();
                    return;
                }

                regionMoveFrom = rsd.SelectedRegion;
            }
            else if (contextMenuRegionID == MapInfo.RegionID.Andalucia)
            {
                validMove = true;
                availableRegions = new List<MapInfo.RegionID>();

                availableRegions.Add(MapInfo.RegionID.MediteraneanSea);
                availableRegions.Add(MapInfo.RegionID.AtlanticOcean);

                rsd = new RegionSelectionDialog(availableRegions, "What sea zone do you want to move through?");
                rsd.ShowDialog();

                if (rsd.DialogResult != DialogResult.OK)
                {
                    europeEngulfedMapControl.Invalidate();
                    return;
                }

                regionMoveFrom = rsd.SelectedRegion;
            }
            else if (contextMenuRegionID == MapInfo.RegionID.Izmir)
            {
                availableRegions = new List<MapInfo.RegionID>();
                validMove = true;

                availableRegions.Add(MapInfo.RegionID.MediteraneanSea);
                availableRegions.Add(MapInfo.RegionID.BlackSea);

                rsd = new RegionSelectionDialog(availableRegions, "What sea zone do you want to move through?");
                rsd.ShowDialog();

                if (rsd.DialogResult != DialogResult.OK)
                {
                    europeEngulfedMapControl.Invalidate();
                    return;
                }

                regionMoveFrom = rsd.SelectedRegion;
            }
            else if (contextMenuRegionID == MapInfo.RegionID.Istanbul)
            {
                availableRegions = new List<MapInfo.RegionID>();
                validMove = true;

                availableRegions.Add(MapInfo.RegionID.MediteraneanSea);
                availableRegions.Add(MapInfo.RegionID.BlackSea);

                rsd = new RegionSelectionDialog(availableRegions, "What sea zone do you want to move through?");
                rsd.ShowDialog();

                if (rsd.DialogResult != DialogResult.OK)
                {
                    europeEngulfedMapControl.Invalidate();
                    return;
                }

                regionMoveFrom = rsd.SelectedRegion;
            }
            else if (contextMenuRegionID == MapInfo.RegionID.Gibraltar)
            {
                availableRegions = new List<MapInfo.RegionID>();
                validMove = true;

                availableRegions.Add(MapInfo.RegionID.MediteraneanSea);
                availableRegions.Add(MapInfo.RegionID.AtlanticOcean);

                rsd = new RegionSelectionDialog(availableRegions, "What sea zone do you want to move through?");
                rsd.ShowDialog();

                if (rsd.DialogResult != DialogResult.OK)
                {
                    europeEngulfedMapControl.Invalidate();
                    return;
                }

                regionMoveFrom = rsd.SelectedRegion;
            }
            else
            {
                // Marmarica, Crimea and Novgorod search the edges of Tobruk, Sevastopol and
                // Leningrad instead, while the move still targets the clicked region. Example:
                // clicking Crimea scans Sevastopol's sea edges for a port.
                originRegion = contextMenuRegionID;

                switch (contextMenuRegionID)
                {
                    case MapInfo.RegionID.Marmarica: originRegion = MapInfo.RegionID.Tobruk;
                        break;
                    case MapInfo.RegionID.Crimea: originRegion = MapInfo.RegionID.Sevastopol;
                        break;
                    case MapInfo.RegionID.Novgorod: originRegion = MapInfo.RegionID.Leningrad;
                        break;
                }

                foreach (Edge<Region, Adjacency> edge in MapInfo.GetEdgesFromRegion(originRegion))
                {
                    if (edge.Start.RegionID == originRegion)
                        adjacentRegion = edge.End.RegionID;
                    else
                        adjacentRegion = edge.Start.RegionID;

                    if (MapInfo.IsSeaRegion(adjacentRegion))
                    {
                        // A port is accepted at once. A beach counts only if the clicked region,
                        // not originRegion, contains a beachhead.
                        if (((SeaLandAdjacency)edge.Data).Port)
                        {
                            validMove = true;
                            regionMoveFrom = adjacentRegion;
                            break;
                        }
                        else if (((SeaLandAdjacency)edge.Data).LandingBeach > 0)
                        {
                            if (RegionContainsABeachHead(contextMenuRegionID))
                            {
                                validMove = true;
                                regionMoveFrom = adjacentRegion;
                                break;
                            }
                        }
                    }
                }
            }

            if (validMove)
            {
                // During retreat before combat, the move is built for the InitialCombat subphase
                // with the extra true argument and kept in retreatSeaMoveInProgress. Every other
                // mode uses seaMoveInProgress.
                if ((currentUIMode == UIMode.AlliedRetreatBeforeCombat) || (currentUIMode == UIMode.AxisRetreatBeforeCombat))
                {
                    retreatSeaMoveInProgress = new SeaMoveOperationalMove(GetCurrentGameDate(), GetCurrentGamePhase(), GameTurn.GameSubPhase.InitialCombat, (currentUIMode == UIMode.AxisRetreatBeforeCombat) ? GameController.playerType.AxisPlayer : GameController.playerType.AlliedPlayer, contextMenuRegionID, regionMoveFrom, true);
                    transportTo = new TransportDialog(contextMenuRegionID, new doDisembarkation(DoDisembarkation), new cancelSeaMove(CancelCurrentSeaMove), retreatSeaMoveInProgress);                    
                }
                else
                {
                    GameController.playerType p;

                    // Only AxisInitialOps and AxisBreakthroughOpsMovement act as Axis. Every other
                    // mode counts as Allied.
                    if ((currentUIMode == UIMode.AxisInitialOps) || (currentUIMode == UIMode.AxisBreakthroughOpsMovement))
                        p = GameController.playerType.AxisPlayer;
                    else
                        p = GameController.playerType.AlliedPlayer;

                    seaMoveInProgress = new SeaMoveOperationalMove(GetCurrentGameDate(), GetCurrentGamePhase(), p, contextMenuRegionID, regionMoveFrom);
                    transportTo = new TransportDialog(contextMenuRegionID, new doDisembarkation(DoDisembarkation), new cancelSeaMove(CancelCurrentSeaMove), seaMoveInProgress);
                }

                // The dialog is shown without an owner here, unlike the amphibious handler.
                transportTo.Show();
            }
            else if (contextMenuRegionID == MapInfo.RegionID.UpperEgypt)
            {
                // Upper Egypt can still be reached Around The Cape during Allied breakthrough
                // movement. This needs a beachhead there under Axis control. regionMoveFrom then
                // still holds its starting value, because no branch above changed it.
                if (currentUIMode == UIMode.AlliedBreakthroughOpsMovement)
                {
                    if ((RegionContainsABeachHead(MapInfo.RegionID.UpperEgypt)) && (IsAxisCountry(GetRegionControl(MapInfo.RegionID.UpperEgypt))))
                    {
                        seaMoveInProgress = new SeaMoveOperationalMove(GetCurrentGameDate(), GetCurrentGamePhase(), GameController.playerType.AlliedPlayer, contextMenuRegionID, regionMoveFrom);
                        seaMoveInProgress.AroundTheCapeAmphibiousAssault = true;
                        transportTo = new TransportDialog(contextMenuRegionID, new doDisembarkation(DoDisembarkation), new cancelSeaMove(CancelCurrentSeaMove), seaMoveInProgress);
                        transportTo.Show();
                    }
                }
            }
        }

        /// <summary>
        /// Callback run when the TransportDialog confirms a sea move. It takes the move out of its
        /// field and checks legality. For retreats it confirms the special actions, then lets the
        /// enemy intercept if one of its fleets qualifies, plays any naval combat and records the
        /// move. Failure at any check closes the dialog and cancels the move.
        /// </summary>
        private void DoDisembarkation()
        {
            List<MapInfo.CountryID> listOfNewSAsSpent = new List<MapInfo.CountryID>();
            
            bool commandAlreadyOnMap, containsSEA;
            string failedMoveReason = "";
            SeaMoveOperationalMove seaMove;
            MapInfo.CountryID countryNeeded;
            
            // The in-progress field is cleared while the move is being checked. It is put back
            // before the move is cancelled or recorded.
            if ((currentUIMode == UIMode.AlliedRetreatBeforeCombat) || (currentUIMode == UIMode.AxisRetreatBeforeCombat))
            {
                seaMove = retreatSeaMoveInProgress;
                retreatSeaMoveInProgress = null;
            }
            else
            {
                seaMove = seaMoveInProgress;
                seaMoveInProgress = null;
            }
            if ((currentUIMode == UIMode.AxisBreakthroughOpsMovement) || (currentUIMode == UIMode.AlliedBreakthroughOpsMovement))
            {
                seaMove.BreakThroughMove = true;
            }

            // IsLegal receives this form as game-state provider and writes the reason into
            // failedMoveReason. On failure the move is placed in seaMoveInProgress, even in
            // retreat modes, before the dialog closes and CancelCurrentSeaMove runs.
            if (!seaMove.IsLegal(this, ref failedMoveReason))
            {
                seaMoveInProgress = seaMove;
                europeEngulfedMapControl.AddFadingMessage(failedMoveReason, MapControl.fadingMessageType.rules);
                transportTo.Close();

                CancelCurrentSeaMove();
            }
            else
            {
                if ((currentUIMode == UIMode.AlliedRetreatBeforeCombat) || (currentUIMode == UIMode.AxisRetreatBeforeCombat))
                {
                    // This starting value only gives the variable a value. The loop overwrites it
                    // for each piece, and after a break it names the country that lacks a special
                    // action.
                    countryNeeded = MapInfo.CountryID.BalticStates;
                    commandAlreadyOnMap = true;

                    foreach (PlayingPiece playingPiece in seaMove.GetListOfPiecesBeingTransported())
                    {
                        // Each piece's owner maps to its support country. A country already
                        // committed in listOfSAsToSpendForRetreats, or earlier in this loop, costs
                        // nothing more. Example: two pieces with the same support country need
                        // GetNumSpecialActions above zero only once, because the second is skipped
                        // by the Contains checks.
                        countryNeeded = MapInfo.GetEquivalentSupportCountry(playingPiece.CountryOwner);

                        if ((!listOfSAsToSpendForRetreats.Contains(countryNeeded)) && (!listOfNewSAsSpent.Contains(countryNeeded)))
                        {
                            if (GetNumSpecialActions(countryNeeded) > 0)
                                listOfNewSAsSpent.Add(countryNeeded);
                            else
                            {
                                commandAlreadyOnMap = false;
                                break;
                            }
                        }

                    }

                    // One missing special action aborts the whole retreat, and the message names
                    // that country.
                    if (!commandAlreadyOnMap)
                    {
                        seaMoveInProgress = seaMove;
                        europeEngulfedMapControl.AddFadingMessage("There is no special action from the power " + Enum.GetName(countryNeeded.GetType(), countryNeeded) + " to spend to retreat that unit.", MapControl.fadingMessageType.rules);
                        transportTo.Close();

                        CancelCurrentSeaMove();
                        return;
                    }
                }

                // The move goes back into its field because the recording steps below read it from
                // there.
                if ((currentUIMode == UIMode.AlliedRetreatBeforeCombat) || (currentUIMode == UIMode.AxisRetreatBeforeCombat))
                    retreatSeaMoveInProgress = seaMove;
                else
                    seaMoveInProgress = seaMove;

                containsSEA = false;
                List<FleetPoint> listFleetPoints = new List<FleetPoint>();

                // For an Axis transport, the enemy fleets checked are the USSR in the Baltic, and
                // Britain plus France in the Atlantic and the Mediterranean. Other zones leave the
                // list empty, so no interception is possible.
                if ((currentUIMode == UIMode.AxisInitialOps) || (currentUIMode == UIMode.AxisBreakthroughOpsMovement))
                {
                    switch(seaMove.SeaRegionTransportedThrough)
                    {
                        case MapInfo.RegionID.BalticSea:
                            listFleetPoints = GetFleetPointList(MapInfo.CountryID.USSR, seaMove.SeaRegionTransportedThrough);
                            break;
                        case MapInfo.RegionID.AtlanticOcean:
                            listFleetPoints = GetFleetPointList(MapInfo.CountryID.GreatBritain, seaMove.SeaRegionTransportedThrough);
                            listFleetPoints.AddRange(GetFleetPointList(MapInfo.CountryID.France, seaMove.SeaRegionTransportedThrough));
                            break;
                        case MapInfo.RegionID.MediteraneanSea:
                            listFleetPoints = GetFleetPointList(MapInfo.CountryID.GreatBritain, seaMove.SeaRegionTransportedThrough);
                            listFleetPoints.AddRange(GetFleetPointList(MapInfo.CountryID.France, seaMove.SeaRegionTransportedThrough));
                            break;
                    }

                    foreach (FleetPoint fp in listFleetPoints)
                    {
                        if (IsNationAtWar(fp.CountryOwner))
                        {
                            if (IsAlliedCountry(fp.CountryOwner))
                            {
                                // An at-war Allied fleet can intercept. In the Mediterranean,
                                // Italy must also be at war. Only the first qualifying fleet
                                // triggers a request, then the loop breaks.
                                if (seaMove.SeaRegionTransportedThrough != MapInfo.RegionID.MediteraneanSea || IsNationAtWar(MapInfo.CountryID.Italy))
                                {
                                    transportTo.Close();
                                    // currentUIMode is saved and restored around the request, so
                                    // the mode checks later in this method still see the mode the
                                    // move started in.
                                    UIMode origUIMode = currentUIMode;
                                    containsSEA = europeEngulfedGame.AskForNavalInterception(GameController.playerType.AlliedPlayer, seaMove);
                                    currentUIMode = origUIMode;

                                    // After the interception request, hot-seat control returns to
                                    // the moving Axis player and undo is turned off.
                                    DoChangeOfPhaseForHotSeatPlay(GameController.playerType.AxisPlayer, "");
                                    undoToolStripButton.Enabled = false;
                                    break;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // For an Allied transport, Germany's fleets are checked in the Baltic and
                    // Atlantic, and Italy's in the Mediterranean.
                    switch (seaMove.SeaRegionTransportedThrough)
                    {
                        case MapInfo.RegionID.BalticSea:
                            listFleetPoints = GetFleetPointList(MapInfo.CountryID.Germany, seaMove.SeaRegionTransportedThrough);
                            break;
                        case MapInfo.RegionID.AtlanticOcean:
                            listFleetPoints = GetFleetPointList(MapInfo.CountryID.Germany, seaMove.SeaRegionTransportedThrough);
                            break;
                        case MapInfo.RegionID.MediteraneanSea:
                            listFleetPoints = GetFleetPointList(MapInfo.CountryID.Italy, seaMove.SeaRegionTransportedThrough);
                            break;
                    }

                    foreach (FleetPoint fp in listFleetPoints)
                    {
                        if (IsNationAtWar(fp.CountryOwner))
                        {
                            if (IsAxisCountry(fp.CountryOwner))
                            {
                                // Mediterranean interception stops once Italian morale has
                                // collapsed. Baltic interception needs the USSR at war.
                                if (seaMove.SeaRegionTransportedThrough != MapInfo.RegionID.MediteraneanSea || !ItalianMoraleHasCollapsed())
                                {
                                    if (seaMove.SeaRegionTransportedThrough != MapInfo.RegionID.BalticSea || IsNationAtWar(MapInfo.CountryID.USSR))
                                    {
                                        transportTo.Close();
                                        UIMode origUIMode = currentUIMode;
                                        containsSEA = europeEngulfedGame.AskForNavalInterception(GameController.playerType.AxisPlayer, seaMove);
                                        currentUIMode = origUIMode;

                                        DoChangeOfPhaseForHotSeatPlay(GameController.playerType.AlliedPlayer, "");
                                        undoToolStripButton.Enabled = false;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }

                // containsSEA is true only when an interception request returned true. The naval
                // combat dialog then runs modally with the form's shared random. Outside hot-seat
                // play, its hit counts and lost pieces are reported for the opponent of
                // currentPlayer while the UI mode is set to Normal.
                if (containsSEA)
                {
                    NavalCombatDialog ncd = new NavalCombatDialog(this, seaMove, random);
                    ncd.ShowDialog();
                    UIMode origUIMode;

                    if (!hotSeat)
                    {
                        origUIMode = currentUIMode;
                        currentUIMode = UIMode.Normal;
                        europeEngulfedGame.ReportNavalInterception(GameController.GetOppositePlayer(currentPlayer), seaMove.SeaRegionTransportedThrough, ncd.NumFriendlyHitsOn6, ncd.NumFriendlyHitsOn56, ncd.NumEnemyHitsOn6, ncd.NumEnemyHitsOn56, seaMove.GetListOfPiecesBeingTransported(), seaMove.GetListOfLostPieces());
                        currentUIMode = origUIMode;
                    }
                }

                // Retreats go to listOfRetreats. The newly needed special actions are committed
                // only now, so a failed check leaves listOfSAsToSpendForRetreats unchanged.
                if ((currentUIMode == UIMode.AlliedRetreatBeforeCombat) || (currentUIMode == UIMode.AxisRetreatBeforeCombat))
                {                    
                    listOfRetreats.Add(retreatSeaMoveInProgress);

                    networkMessagesToSend.Enqueue(listOfRetreats[listOfRetreats.Count - 1].GetStringForNetworkMessage());

                    listOfSAsToSpendForRetreats.AddRange(listOfNewSAsSpent);
                }
                else if ((currentUIMode == UIMode.AxisBreakthroughOpsMovement) || (currentUIMode == UIMode.AlliedBreakthroughOpsMovement))
                {
                    // A breakthrough sea move also sets the disembarkation region as the selected
                    // target region.
                    OperationalMoves.Add(seaMoveInProgress);

                    networkMessagesToSend.Enqueue(OperationalMoves[OperationalMoves.Count - 1].GetStringForNetworkMessage());

                    undoToolStripButton.Enabled = false;
                    targetRegionSelected = true;
                    targetRegion = seaMoveInProgress.DisEmbarkationRegion;
                }
                else
                {
                    OperationalMoves.Add(seaMoveInProgress);

                    networkMessagesToSend.Enqueue(OperationalMoves[OperationalMoves.Count - 1].GetStringForNetworkMessage());

                    undoToolStripButton.Enabled = false;
                }

                // CancelCurrentSeaMove also runs after a successful recording.
                CancelCurrentSeaMove();
            }
        }

        /// <summary>
        /// Completes the pending declareWarMove. For most target countries, the new country's
        /// deployment is requested first. Belgium and the Netherlands are declared together through
        /// a second Axis move. The UI mode, display mode, status text and player are saved before
        /// the deployment prompts and hot-seat phase change, then restored. After that, both
        /// declarations are recorded and sent.
        /// </summary>
        private void declareWarMenuItem_Click(object sender, EventArgs e)
        {
            DeclareWarOperationMove declareWarMove2 = null;

            UIMode origUIMode = currentUIMode;
            MapControl.displayMode origDisplayMode = europeEngulfedMapControl.DisplayMode;
            string origStatus = toolStripCurrentStatusLabel.Text;

            GameController.playerType origPlayer = currentPlayer;

            // Declarations on VichyFrance and the USSR skip the deployment request.
            if ((declareWarMove.CountryBeingDeclaredWarOn != MapInfo.CountryID.VichyFrance) && (declareWarMove.CountryBeingDeclaredWarOn != MapInfo.CountryID.USSR))
            {
                declareWarMove.AddListOfDeploymentMoves(europeEngulfedGame.AskForNewCountryDeployment(declareWarMove.Player, declareWarMove.CountryBeingDeclaredWarOn));

                // War on Belgium also creates an Axis declaration on the Netherlands, and the
                // reverse. Each of the two moves gets its own deployment.
                if (declareWarMove.CountryBeingDeclaredWarOn == MapInfo.CountryID.Belgium)
                {
                    declareWarMove2 = new DeclareWarOperationMove(GetCurrentGameDate(), GetCurrentGamePhase(), GameController.playerType.AxisPlayer, MapInfo.CountryID.Netherlands);
                    declareWarMove2.AddListOfDeploymentMoves(europeEngulfedGame.AskForNewCountryDeployment(declareWarMove2.Player, declareWarMove2.CountryBeingDeclaredWarOn));
                }
                else if (declareWarMove.CountryBeingDeclaredWarOn == MapInfo.CountryID.Netherlands)
                {
                    declareWarMove2 = new DeclareWarOperationMove(GetCurrentGameDate(), GetCurrentGamePhase(), GameController.playerType.AxisPlayer, MapInfo.CountryID.Belgium);
                    declareWarMove2.AddListOfDeploymentMoves(europeEngulfedGame.AskForNewCountryDeployment(declareWarMove2.Player, declareWarMove2.CountryBeingDeclaredWarOn));
                }
            }

            // Hands the hot-seat turn back to the declaring player before the saved UI state is
            // restored over any changes made by the prompts.
            DoChangeOfPhaseForHotSeatPlay(origPlayer, "");
            undoToolStripButton.Enabled = false;

            currentUIMode = origUIMode;
            europeEngulfedMapControl.DisplayMode = origDisplayMode;
            toolStripCurrentStatusLabel.Text = origStatus;
            nextPhase = false;
            // The map is hidden according to the declaring player.
            HideMapAccordingToPlayer(declareWarMove.Player);

            OperationalMoves.Add(declareWarMove);

            networkMessagesToSend.Enqueue(OperationalMoves[OperationalMoves.Count - 1].GetStringForNetworkMessage());

            undoToolStripButton.Enabled = false;

            // The paired declaration is recorded and sent after the main one, so the peer receives
            // them in the same order.
            if (declareWarMove2 != null)
            {
                OperationalMoves.Add(declareWarMove2);

                networkMessagesToSend.Enqueue(OperationalMoves[OperationalMoves.Count - 1].GetStringForNetworkMessage());
            }

            europeEngulfedMapControl.Invalidate();
        }
    }
}
