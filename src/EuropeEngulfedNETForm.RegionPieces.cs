using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EuropeEngulfed.NET.Properties;
using System.Runtime.InteropServices;

namespace EuropeEngulfed.NET
{
    partial class EuropeEngulfedNETForm : Form, IPlayer, IGameStateInfoProvider
    {
        // PLAYER:

        #region IPlayer Members

        public List<Block> GetRegionsAlliedBlockList(MapInfo.RegionID regionID)
        {
            // With no game loaded, a new empty list is returned, so callers can always enumerate
            // the result and never get null back.
            if (europeEngulfedGame == null)
                return new List<Block>();
            //We'll get back a list of blocks that contains all friendly and enemy pieces located
            //statically in the region
            List<Block> listOfBlocks = europeEngulfedGame.GetRegionsAlliedBlockList(regionID);

            //Is there any state we're in where we need to modify the
            //normal output?
            if (currentUIMode == UIMode.AlliedProduction)
            {
                foreach (ProductionMove pm in productionMoves)
                {
                    //In this case we want to check for any new build units
                    //or any old units that were comitted to production
                    //and need to be added back on
                    pm.ProcessBlockListModification(listOfBlocks, regionID);
                }
            }
            else if (currentUIMode == UIMode.AlliedInitialOps || currentUIMode == UIMode.AlliedBreakthroughOpsMovement)
            {
                //In this case we want to remove any units that are currently moving
                //and/or add any units that are flown towards here
                foreach (OperationalMove om in OperationalMoves)
                {
                    OperationalMove tempMove = om;
                    // Each operational move subtype has its own modification call. A move of any
                    // other subtype leaves the list unchanged.
                    if (tempMove is MovePieceOperationalMove)
                    {
                        MovePieceOperationalMove operMove = (MovePieceOperationalMove)tempMove;
                        operMove.ProcessBlockListModification(listOfBlocks, regionID);
                    }
                    else if (tempMove is DeclareWarOperationMove)
                    {
                        //WARNING: The code below is not always going to work, simply due
                        //to the design of the game system.
                        //A user will be able to enter into deployment mode and place units
                        //which will fill up their places for the move they selected "declare
                        //war" on initally.
                        DeclareWarOperationMove dwoMove = tempMove as DeclareWarOperationMove;
                        foreach (DeploymentMove dm in dwoMove.DeploymentMoves)
                        {
                            DeploymentMove tempDM = dm;
                            // Only Allied-owned blocks that a war declaration deploys into this
                            // region are added. Deployed pieces that are not blocks are skipped
                            // here.
                            if (IsAlliedCountry(tempDM.PieceDeployed.CountryOwner))
                            {
                                if (tempDM.PieceDeployed is Block)
                                {
                                    if (tempDM.RegionDeployed == regionID)
                                        listOfBlocks.Add((Block)tempDM.PieceDeployed);
                                }
                            }
                        }
                    }
                    else if (tempMove is SeaMoveOperationalMove)
                    {
                        SeaMoveOperationalMove operMove = (SeaMoveOperationalMove)tempMove;
                        operMove.ProcessBlockListModification(listOfBlocks, regionID, true);
                    }
                    else if (tempMove is AirborneAssaultOperationalMove)
                    {
                        AirborneAssaultOperationalMove operMove = (AirborneAssaultOperationalMove)tempMove;
                        operMove.ProcessBlockListModification(listOfBlocks, regionID, true);
                    }
                }

                // Moves already placed in OperationalMoves pass true, and the sea move still being
                // built passes false. Each call is applied on top of the changes from the moves
                // listed before it.
                if (seaMoveInProgress != null)
                {
                    seaMoveInProgress.ProcessBlockListModification(listOfBlocks, regionID, false);
                }
                // An airborne assault still being built is only counted in initial ops. In
                // breakthrough ops movement it is left out of the list, even when one is set.
                if (airborneMoveInProgress != null && currentUIMode != UIMode.AlliedBreakthroughOpsMovement)
                {
                    airborneMoveInProgress.ProcessBlockListModification(listOfBlocks, regionID, true);
                }
            }

            else if (currentUIMode == UIMode.DeployMode)
            {
                //In this case we want to add the deployed pieces to the list of
                //available pieces in the region in which they were deployed
                foreach (DeploymentMove dm in deployMoves)
                {
                    DeploymentMove tempDM = dm;
                    // Deployment moves for both sides share one list, so the owner check keeps
                    // Axis pieces out of the Allied result.
                    if (IsAlliedCountry(tempDM.PieceDeployed.CountryOwner))
                    {
                        if (tempDM.RegionDeployed == regionID)
                        {
                            if (tempDM.PieceDeployed is Block)
                                listOfBlocks.Add((Block)tempDM.PieceDeployed);
                        }
                    }
                }
            }
            else if (currentUIMode == UIMode.AxisInitialOps)
            {
                // During the opponent's initial ops, only the war declarations can change this
                // side's list, because they may deploy this side's blocks.
                foreach (OperationalMove om in OperationalMoves)
                {
                    OperationalMove tempMove = om;
                    //Only just handle this one case here since an AlliedInitialOps move
                    //is really just a one operation move modification
                    if (tempMove is DeclareWarOperationMove)
                    {
                        //WARNING: The code below is not always going to work, simply due
                        //to the design of the game system.
                        //A user will be able to enter into deployment mode and place units
                        //which will fill up their places for the move they selected "declare
                        //war" on initally.
                        DeclareWarOperationMove dwoMove = tempMove as DeclareWarOperationMove;
                        foreach (DeploymentMove dm in dwoMove.DeploymentMoves)
                        {
                            DeploymentMove tempDM = dm;
                            if (IsAlliedCountry(tempDM.PieceDeployed.CountryOwner))
                            {
                                if (tempDM.RegionDeployed == regionID)
                                {
                                    if (tempDM.PieceDeployed is Block)
                                        listOfBlocks.Add((Block)tempDM.PieceDeployed);
                                }
                            }
                        }
                    }
                }
            }
            else if (currentUIMode == UIMode.AlliedInitialStrat || currentUIMode == UIMode.AlliedBreakthroughStrat)
            {
                foreach (StrategicMove sm in listOfStrategicMoves)
                {
                    if (sm.Piece is Block)
                    {
                        if (sm.FromRegion == regionID)
                        {
                            foreach (Block tempBlock in listOfBlocks)
                            {
                                if (tempBlock.Equals((Block)sm.Piece))
                                {
                                    // The list is changed while it is being enumerated, so the
                                    // break right after Remove is required; carrying on the
                                    // foreach after a Remove throws InvalidOperationException.
                                    // Only the first block equal to the moving piece is removed.
                                    listOfBlocks.Remove(tempBlock);
                                    break;
                                }
                            }
                        }
                        else if (sm.ToRegion == regionID)
                        {
                            //We may theoretically subtract so many units
                            //that it might mess up the computer player
                            //by causing him to think he has less units
                            //in the square than he really does, but this 
                            //should only amount to a one day state as the display
                            //will get updated the next day.
                            if (sm.NavalInterdictionLosses < ((Block)sm.Piece).CurrentStrength)
                            {
                                // A copy is shown so the planned move's own piece keeps its full
                                // strength; the naval interdiction losses are taken off the copy
                                // only. With a strength 4 block that loses 1 to interdiction, a
                                // strength 3 block is shown here, marked as moved.
                                Block infl = ((Block)sm.Piece).Copy();
                                // The strict less-than check above keeps this subtraction from
                                // going below zero on the unsigned strength. A block whose losses
                                // equal or exceed its strength is never added at the destination.
                                infl.CurrentStrength -= (uint)sm.NavalInterdictionLosses;
                                infl.Moved = true;

                                listOfBlocks.Add(infl);
                            }
                        }
                    }
                }
            }
            else if (currentUIMode == UIMode.AlliedInitialCombatPhase || currentUIMode == UIMode.AxisInitialCombatPhase)
            {
                foreach (CombatMove cm in combatMoves)
                {
                    CombatMove tempCM = cm;
                    // Combat moves are always applied from the Allied perspective here, whichever
                    // side's combat phase it is.
                    tempCM.ProcessBlockListModification(this, listOfBlocks, regionID, true,
                        GameController.playerType.AlliedPlayer);
                }

                // Once the battle is committed (before a counterattack) it is already in
                // combatMoves and must not be applied twice.
                if (newCombatMove != null && !combatMoves.Contains(newCombatMove))
                {
                    //Currently we only call this method from the Allied combat
                    //player perspective, but in the future we could also call it
                    //with AxisPlayer.
                    newCombatMove.ProcessBlockListModification(this, listOfBlocks, regionID, true,
                        GameController.playerType.AlliedPlayer);
                }
            }
            else if (currentUIMode == UIMode.AlliedRetreatBeforeCombat || currentUIMode == UIMode.AxisRetreatBeforeCombat)
            {
                foreach (CombatMove cm in listOfCombatMovesTakenInCombatPhase)
                {
                    CombatMove tempCM = cm;
                    tempCM.ProcessBlockListModification(this, listOfBlocks, regionID, true,
                        GameController.playerType.AlliedPlayer);
                }

                // Combat moves from this phase are applied first in both retreat modes. Retreats
                // are then applied on top, but only when it is the Allied side that is retreating.
                if (currentUIMode == UIMode.AlliedRetreatBeforeCombat)
                {
                    foreach (OperationalMove om in listOfRetreats)
                    {
                        if (om is MovePieceOperationalMove)
                            ((MovePieceOperationalMove)om).ProcessBlockListModification(listOfBlocks, regionID);
                        else if (om is SeaMoveOperationalMove)
                            ((SeaMoveOperationalMove)om).ProcessBlockListModification(listOfBlocks, regionID, true);
                    }

                    if (retreatSeaMoveInProgress != null)
                        retreatSeaMoveInProgress.ProcessBlockListModification(listOfBlocks, regionID, false);
                }
            }
            else if (currentUIMode == UIMode.AxisReinforceBeforeCombat || currentUIMode == UIMode.AlliedReinforceBeforeCombat)
            {
                foreach (CombatMove cm in listOfCombatMovesTakenInCombatPhase)
                {
                    CombatMove tempCM = cm;
                    tempCM.ProcessBlockListModification(this, listOfBlocks, regionID, true,
                        GameController.playerType.AlliedPlayer);
                }

                if (currentUIMode == UIMode.AlliedReinforceBeforeCombat)
                {
                    // Every reinforcement must be a MovePieceOperationalMove. Any other subtype in
                    // the list throws InvalidCastException at this cast.
                    foreach (OperationalMove om in listOfReinforcements)
                    {
                        ((MovePieceOperationalMove)om).ProcessBlockListModification(listOfBlocks, regionID);
                    }
                }
            }
            else if (currentUIMode == UIMode.CombatModePassive
                    || currentUIMode == UIMode.AskForDefenderOptions
                    || currentUIMode == UIMode.DoDefenderCombat)
            {
                foreach (CombatMove cm in listOfCombatMovesTakenInCombatPhase)
                {
                    CombatMove tempCM = cm;
                    tempCM.ProcessBlockListModification(this, listOfBlocks, regionID, true,
                        GameController.playerType.AlliedPlayer);
                }
            }
            else if (currentUIMode == UIMode.AxisCounterAttack || currentUIMode == UIMode.AlliedCounterAttack)
            {
                foreach (CombatMove cm in listOfCombatMovesTakenInCombatPhase)
                {
                    CombatMove tempCM = cm;
                    tempCM.ProcessBlockListModification(this, listOfBlocks, regionID, true,
                        GameController.playerType.AlliedPlayer);
                }
                if (currentUIMode == UIMode.AlliedCounterAttack)
                {
                    if (counterAttackingOptions.listOfCounterAttackingMoves != null)
                    {
                        // The typed loop variable casts each element, so every counterattacking
                        // move must be a MovePieceOperationalMove. A null list is skipped by the
                        // check above.
                        foreach (MovePieceOperationalMove om in counterAttackingOptions.listOfCounterAttackingMoves)
                        {
                            om.ProcessBlockListModification(listOfBlocks, regionID);
                        }
                    }
                }
            }
            else if (currentUIMode == UIMode.AlliedBreakthroughCombat || currentUIMode ==
                    UIMode.AxisBreakthroughCombat)
            {
                // In breakthrough combat only the single current breakthrough move is applied.
                // Combat moves from the initial phase are not replayed here.
                if (breakThroughCombatMove != null)
                {
                    breakThroughCombatMove.ProcessBlockListModification(this, listOfBlocks, regionID, true,
                        GameController.playerType.AlliedPlayer);
                }
            }
            else if (currentUIMode == UIMode.AxisRedeploymentOfSovietUpFrontDefences)
            {
                // Each redeployment move adjusts the list in turn, so later moves see the changes
                // made by earlier ones.
                foreach (SovietUpFrontDefenseRedeploymentMove redeployMove in listOfUpFrontDefenceRedeployments)
                {
                    redeployMove.ProcessBlockListModification(listOfBlocks, regionID);
                }
            }

            return listOfBlocks;
        }

        public List<Block> GetRegionsAxisBlockList(MapInfo.RegionID regionID)
        {
            // With no game loaded, a new empty list is returned, so callers can always enumerate
            // the result and never get null back.
            if (europeEngulfedGame == null)
                return new List<Block>();
            //We'll get back a list of blocks that contains all friendly and enemy pieces located
            //statically in the region
            List<Block> listOfBlocks = europeEngulfedGame.GetRegionsAxisBlockList(regionID);

            //Is there any state we're in where we need to modify the
            //normal output?
            if (currentUIMode == UIMode.AxisProduction)
            {
                foreach (ProductionMove pm in productionMoves)
                {
                    //In this case we want to check for any new build units
                    //or any old units that were comitted to production
                    //and need to be added back on
                    pm.ProcessBlockListModification(listOfBlocks, regionID);
                }
            }
            else if (currentUIMode == UIMode.AxisInitialOps || currentUIMode == UIMode.AxisBreakthroughOpsMovement)
            {
                //In this case we want to remove any units that are currently moving
                //and/or add any units that are flown towards here
                foreach (OperationalMove om in OperationalMoves)
                {
                    OperationalMove tempMove = om;
                    // Each operational move subtype has its own modification call. A move of any
                    // other subtype leaves the list unchanged.
                    if (tempMove is MovePieceOperationalMove)
                    {
                        MovePieceOperationalMove operMove = (MovePieceOperationalMove)tempMove;
                        operMove.ProcessBlockListModification(listOfBlocks, regionID);
                    }
                    else if (tempMove is DeclareWarOperationMove)
                    {
                        //WARNING: The code below is not always going to work, simply due
                        //to the design of the game system.
                        //A user will be able to enter into deployment mode and place units
                        //which will fill up their places for the move they selected "declare
                        //war" on initally.
                        DeclareWarOperationMove dwoMove = tempMove as DeclareWarOperationMove;
                        foreach (DeploymentMove dm in dwoMove.DeploymentMoves)
                        {
                            DeploymentMove tempDM = dm;
                            // Only Axis-owned blocks that a war declaration deploys into this
                            // region are added. Deployed pieces that are not blocks are skipped
                            // here.
                            if (IsAxisCountry(tempDM.PieceDeployed.CountryOwner))
                            {
                                if (tempDM.RegionDeployed == regionID)
                                {
                                    if (tempDM.PieceDeployed is Block)
                                        listOfBlocks.Add((Block)tempDM.PieceDeployed);
                                }
                            }
                        }
                    }
                    else if (tempMove is SeaMoveOperationalMove)
                    {
                        SeaMoveOperationalMove operMove = (SeaMoveOperationalMove)tempMove;
                        operMove.ProcessBlockListModification(listOfBlocks, regionID, true);
                    }
                    else if (tempMove is AirborneAssaultOperationalMove)
                    {
                        AirborneAssaultOperationalMove operMove = (AirborneAssaultOperationalMove)tempMove;
                        operMove.ProcessBlockListModification(listOfBlocks, regionID, true);
                    }
                }

                // Moves already placed in OperationalMoves pass true, and the sea move still being
                // built passes false. Each call is applied on top of the changes from the moves
                // listed before it.
                if (seaMoveInProgress != null)
                {
                    seaMoveInProgress.ProcessBlockListModification(listOfBlocks, regionID, false);
                }
                // An airborne assault still being built is only counted in initial ops. In
                // breakthrough ops movement it is left out of the list, even when one is set.
                if (airborneMoveInProgress != null && currentUIMode != UIMode.AxisBreakthroughOpsMovement)
                {
                    airborneMoveInProgress.ProcessBlockListModification(listOfBlocks, regionID, true);
                }
            }
            else if (currentUIMode == UIMode.DeployMode)
            {
                //In this case we want to add the deployed pieces to the list of
                //available pieces in the region in which they were deployed
                foreach (DeploymentMove dm in deployMoves)
                {
                    DeploymentMove tempDM = dm;
                    // Deployment moves for both sides share one list, so the owner check keeps
                    // Allied pieces out of the Axis result.
                    if (IsAxisCountry(tempDM.PieceDeployed.CountryOwner))
                    {
                        if (tempDM.RegionDeployed == regionID)
                        {
                            if (tempDM.PieceDeployed is Block)
                                listOfBlocks.Add((Block)tempDM.PieceDeployed);
                        }
                    }
                }
            }
            else if (currentUIMode == UIMode.AlliedInitialOps)
            {
                // During the opponent's initial ops, only the war declarations can change this
                // side's list, because they may deploy this side's blocks.
                foreach (OperationalMove om in OperationalMoves)
                {
                    OperationalMove tempMove = om;
                    if (tempMove is DeclareWarOperationMove)
                    {
                        DeclareWarOperationMove dwoMove = tempMove as DeclareWarOperationMove;
                        foreach (DeploymentMove dm in dwoMove.DeploymentMoves)
                        {
                            DeploymentMove tempDM = dm;
                            if (IsAxisCountry(tempDM.PieceDeployed.CountryOwner))
                            {
                                if (tempDM.RegionDeployed == regionID)
                                {
                                    if (tempDM.PieceDeployed is Block)
                                        listOfBlocks.Add((Block)tempDM.PieceDeployed);
                                }
                            }
                        }
                    }
                }
            }
            else if (currentUIMode == UIMode.AxisInitialStrat || currentUIMode == UIMode.AxisBreakthroughStrat)
            {
                foreach (StrategicMove sm in listOfStrategicMoves)
                {
                    if (sm.Piece is Block)
                    {
                        if (sm.FromRegion == regionID)
                        {
                            foreach (Block tempBlock in listOfBlocks)
                            {
                                if (tempBlock.Equals((Block)sm.Piece))
                                {
                                    // The list is changed while it is being enumerated, so the
                                    // break right after Remove is required; carrying on the
                                    // foreach after a Remove throws InvalidOperationException.
                                    // Only the first block equal to the moving piece is removed.
                                    listOfBlocks.Remove(tempBlock);
                                    break;
                                }
                            }
                        }
                        else if (sm.ToRegion == regionID)
                        {
                            //We may theoretically subtract so many units
                            //that it might mess up the computer player
                            //by causing him to think he has less units
                            //in the square than he really does, but this 
                            //should only amount to a one day state as the display
                            //will get updated the next day.
                            if (sm.NavalInterdictionLosses < ((Block)sm.Piece).CurrentStrength)
                            {
                                // A copy is shown so the planned move's own piece keeps its full
                                // strength; the naval interdiction losses are taken off the copy
                                // only. With a strength 4 block that loses 1 to interdiction, a
                                // strength 3 block is shown here, marked as moved.
                                Block infl = ((Block)sm.Piece).Copy();
                                // The strict less-than check above keeps this subtraction from
                                // going below zero on the unsigned strength. A block whose losses
                                // equal or exceed its strength is never added at the destination.
                                infl.CurrentStrength -= (uint)sm.NavalInterdictionLosses;
                                infl.Moved = true;

                                listOfBlocks.Add(infl);
                            }
                        }
                    }
                }
            }
            else if (currentUIMode == UIMode.AlliedInitialCombatPhase || currentUIMode == UIMode.AxisInitialCombatPhase)
            {
                foreach (CombatMove cm in combatMoves)
                {
                    CombatMove tempCM = cm;
                    // Combat moves are always applied from the Axis perspective here, whichever
                    // side's combat phase it is.
                    tempCM.ProcessBlockListModification(this, listOfBlocks, regionID, true,
                        GameController.playerType.AxisPlayer);
                }

                // Once the battle is committed (before a counterattack) it is already in
                // combatMoves and must not be applied twice.
                if (newCombatMove != null && !combatMoves.Contains(newCombatMove))
                {
                    newCombatMove.ProcessBlockListModification(this, listOfBlocks, regionID, true,
                        GameController.playerType.AxisPlayer);
                }
            }
            else if (currentUIMode == UIMode.AlliedRetreatBeforeCombat || currentUIMode == UIMode.AxisRetreatBeforeCombat)
            {
                foreach (CombatMove cm in listOfCombatMovesTakenInCombatPhase)
                {
                    CombatMove tempCM = cm;
                    tempCM.ProcessBlockListModification(this, listOfBlocks, regionID, true,
                        GameController.playerType.AxisPlayer);
                }

                // Combat moves from this phase are applied first in both retreat modes. Retreats
                // are then applied on top, but only when it is the Axis side that is retreating.
                if (currentUIMode == UIMode.AxisRetreatBeforeCombat)
                {
                    foreach (OperationalMove om in listOfRetreats)
                    {
                        if (om is MovePieceOperationalMove)
                            ((MovePieceOperationalMove)om).ProcessBlockListModification(listOfBlocks, regionID);
                        else if (om is SeaMoveOperationalMove)
                            ((SeaMoveOperationalMove)om).ProcessBlockListModification(listOfBlocks, regionID, true);
                    }

                    if (retreatSeaMoveInProgress != null)
                        retreatSeaMoveInProgress.ProcessBlockListModification(listOfBlocks, regionID, false);
                }
            }
            else if (currentUIMode == UIMode.AlliedReinforceBeforeCombat || currentUIMode == UIMode.AxisReinforceBeforeCombat)
            {
                foreach (CombatMove cm in listOfCombatMovesTakenInCombatPhase)
                {
                    CombatMove tempCM = cm;
                    tempCM.ProcessBlockListModification(this, listOfBlocks, regionID, true,
                        GameController.playerType.AxisPlayer);
                }

                if (currentUIMode == UIMode.AxisReinforceBeforeCombat)
                {
                    // Every reinforcement must be a MovePieceOperationalMove. Any other subtype in
                    // the list throws InvalidCastException at this cast.
                    foreach (OperationalMove om in listOfReinforcements)
                    {
                        ((MovePieceOperationalMove)om).ProcessBlockListModification(listOfBlocks, regionID);
                    }
                }
            }
            else if (currentUIMode == UIMode.CombatModePassive
                    || currentUIMode == UIMode.AskForDefenderOptions
                    || currentUIMode == UIMode.DoDefenderCombat)
            {
                foreach (CombatMove cm in listOfCombatMovesTakenInCombatPhase)
                {
                    CombatMove tempCM = cm;
                    tempCM.ProcessBlockListModification(this, listOfBlocks, regionID, true,
                        GameController.playerType.AxisPlayer);
                }
            }
            else if (currentUIMode == UIMode.AlliedCounterAttack || currentUIMode == UIMode.AxisCounterAttack)
            {
                foreach (CombatMove cm in listOfCombatMovesTakenInCombatPhase)
                {
                    CombatMove tempCM = cm;
                    tempCM.ProcessBlockListModification(this, listOfBlocks, regionID, true,
                        GameController.playerType.AxisPlayer);
                }
                if (currentUIMode == UIMode.AxisCounterAttack)
                {
                    if (counterAttackingOptions.listOfCounterAttackingMoves != null)
                    {
                        // The typed loop variable casts each element, so every counterattacking
                        // move must be a MovePieceOperationalMove. A null list is skipped by the
                        // check above.
                        foreach (MovePieceOperationalMove om in counterAttackingOptions.listOfCounterAttackingMoves)
                        {
                            om.ProcessBlockListModification(listOfBlocks, regionID);
                        }
                    }
                }
            }
            else if (currentUIMode == UIMode.AlliedBreakthroughCombat || currentUIMode ==
                    UIMode.AxisBreakthroughCombat)
            {
                // In breakthrough combat only the single current breakthrough move is applied.
                // Combat moves from the initial phase are not replayed here.
                if (breakThroughCombatMove != null)
                {
                    breakThroughCombatMove.ProcessBlockListModification(this, listOfBlocks, regionID, true,
                        GameController.playerType.AxisPlayer);
                }
            }

            return listOfBlocks;
        }

        public List<GroundSupportUnit> GetRegionsAlliedGSUList(MapInfo.RegionID regionID)
        {
            // With no game loaded, a new empty list is returned, so callers can always enumerate
            // the result and never get null back.
            if (europeEngulfedGame == null)
                return new List<GroundSupportUnit>();
            //We'll get back a list of ground support units that contains all pieces located
            //statically in the region
            List<GroundSupportUnit> listOfGroundSupport = europeEngulfedGame.GetRegionsAlliedGSUList(regionID);

            //Is there any state we're in where we need to modify the
            //normal output?
            if (currentUIMode == UIMode.AlliedProduction)
            {
                foreach (ProductionMove pm in productionMoves)
                {
                    //In this case we want to check for any new build GSUs
                    //or any old units that were comitted to production
                    //and need to be added back on
                    //Currently we don't show productionMoves where the GSU
                    //is only moved from place to place, so all entities are
                    //newGSU production moves
                    if (pm.MoveType == ProductionMove.ProductionMoveType.newGSU)
                        if (pm.ProductionRegion == regionID)
                            if (pm.Country == MapInfo.CountryID.GreatBritain ||
                                pm.Country == MapInfo.CountryID.USA ||
                                pm.Country == MapInfo.CountryID.USSR ||
                                pm.Country == MapInfo.CountryID.France)
                                listOfGroundSupport.Add(new GroundSupportUnit(pm.Country));
                }
            }
            else if (currentUIMode == UIMode.AlliedInitialOps || currentUIMode == UIMode.AlliedBreakthroughOpsMovement)
            {
                //In this case we want to remove any units that are currently moving
                //and/or add any units that are flown towards here
                foreach (OperationalMove om in OperationalMoves)
                {
                    //Remember that GSUs don't fly so we don't have to check here for
                    //airborne units moved
                    if (om is MovePieceOperationalMove)
                    {
                        MovePieceOperationalMove operMove = (MovePieceOperationalMove)om;
                        operMove.ProcessGSUListModification(listOfGroundSupport, regionID);
                    }
                    else if (om is SeaMoveOperationalMove)
                    {
                        SeaMoveOperationalMove operMove = (SeaMoveOperationalMove)om;
                        operMove.ProcessGSUListModification(listOfGroundSupport, regionID, true);
                    }
                }

                // The sea move still being built passes false, while the moves already placed
                // above pass true.
                if (seaMoveInProgress != null)
                {
                    seaMoveInProgress.ProcessGSUListModification(listOfGroundSupport, regionID, false);
                }
            }
            else if (currentUIMode == UIMode.AlliedInitialStrat || currentUIMode == UIMode.AlliedBreakthroughStrat)
            {
                foreach (StrategicMove sm in listOfStrategicMoves)
                {
                    // Only GSU strategic moves change this list. Block moves are handled in the
                    // block list methods.
                    if (sm.Piece is GroundSupportUnit)
                    {
                        if (sm.FromRegion == regionID)
                        {
                            foreach (GroundSupportUnit tempGSU in listOfGroundSupport)
                            {
                                if (tempGSU.Equals((GroundSupportUnit)sm.Piece))
                                {
                                    // Removing inside the foreach is only allowed because the loop
                                    // breaks at once. Only the first matching GSU is taken out.
                                    listOfGroundSupport.Remove(tempGSU);
                                    break;
                                }
                            }
                        }
                        else if (sm.ToRegion == regionID)
                        {
                            // A GSU shows up at its destination only when the strategic move took
                            // no naval interdiction losses at all. Any loss above zero leaves it
                            // out of this list, whereas a block would only be left out when its
                            // losses reach its whole strength.
                            if (sm.NavalInterdictionLosses == 0)
                            {
                                GroundSupportUnit gsu = ((GroundSupportUnit)sm.Piece).Copy();
                                gsu.Moved = true;
                                listOfGroundSupport.Add(gsu);
                            }
                        }
                    }
                }
            }
            else if (currentUIMode == UIMode.AlliedInitialCombatPhase || currentUIMode == UIMode.AxisInitialCombatPhase)
            {
                foreach (CombatMove cm in combatMoves)
                {
                    CombatMove tempCM = cm;
                    tempCM.ProcessGSUListModification(this, listOfGroundSupport, regionID, true,
                        GameController.playerType.AlliedPlayer);
                }

                // Once the battle is committed (before a counterattack) it is already in
                // combatMoves and must not be applied twice.
                if (newCombatMove != null && !combatMoves.Contains(newCombatMove))
                {
                    //Currently we only call this method from the Allied combat
                    //player perspective, but in the future we could also call it
                    //with AxisPlayer.
                    newCombatMove.ProcessGSUListModification(this, listOfGroundSupport, regionID, true,
                        GameController.playerType.AlliedPlayer);
                }
            }
            else if (currentUIMode == UIMode.AlliedRetreatBeforeCombat || currentUIMode == UIMode.AxisRetreatBeforeCombat)
            {
                foreach (CombatMove cm in listOfCombatMovesTakenInCombatPhase)
                {
                    CombatMove tempCM = cm;
                    tempCM.ProcessGSUListModification(this, listOfGroundSupport, regionID, true,
                        GameController.playerType.AlliedPlayer);
                }

                // Retreats change this list only in the Allied retreat mode. The combat moves
                // above apply in both modes.
                if (currentUIMode == UIMode.AlliedRetreatBeforeCombat)
                {
                    foreach (OperationalMove om in listOfRetreats)
                    {
                        if (om is MovePieceOperationalMove)
                            ((MovePieceOperationalMove)om).ProcessGSUListModification(listOfGroundSupport, regionID);
                        else if (om is SeaMoveOperationalMove)
                            ((SeaMoveOperationalMove)om).ProcessGSUListModification(listOfGroundSupport, regionID,
                                true);
                    }

                    if (retreatSeaMoveInProgress != null)
                        retreatSeaMoveInProgress.ProcessGSUListModification(listOfGroundSupport, regionID, false);
                }
            }
            else if (currentUIMode == UIMode.AlliedReinforceBeforeCombat || currentUIMode == UIMode.AxisReinforceBeforeCombat)
            {
                foreach (CombatMove cm in listOfCombatMovesTakenInCombatPhase)
                {
                    CombatMove tempCM = cm;
                    tempCM.ProcessGSUListModification(this, listOfGroundSupport, regionID, true,
                        GameController.playerType.AlliedPlayer);
                }

                if (currentUIMode == UIMode.AlliedReinforceBeforeCombat)
                {
                    // Every reinforcement must be a MovePieceOperationalMove. Any other subtype in
                    // the list throws InvalidCastException at this cast.
                    foreach (OperationalMove om in listOfReinforcements)
                    {
                        ((MovePieceOperationalMove)om).ProcessGSUListModification(listOfGroundSupport, regionID);
                    }
                }
            }
            else if (currentUIMode == UIMode.CombatModePassive 
                    || currentUIMode == UIMode.AskForDefenderOptions 
                    || currentUIMode == UIMode.DoDefenderCombat)
            {
                foreach (CombatMove cm in listOfCombatMovesTakenInCombatPhase)
                {
                    CombatMove tempCM = cm;
                    tempCM.ProcessGSUListModification(this, listOfGroundSupport, regionID, true,
                        GameController.playerType.AlliedPlayer);
                }
            }
            else if (currentUIMode == UIMode.AlliedCounterAttack || currentUIMode == UIMode.AxisCounterAttack)
            {
                foreach (CombatMove cm in listOfCombatMovesTakenInCombatPhase)
                {
                    CombatMove tempCM = cm;
                    tempCM.ProcessGSUListModification(this, listOfGroundSupport, regionID, true,
                        GameController.playerType.AlliedPlayer);
                }
                if (currentUIMode == UIMode.AlliedCounterAttack)
                {
                    if (counterAttackingOptions.listOfCounterAttackingMoves != null)
                    {
                        // The typed loop variable casts each element, so every counterattacking
                        // move must be a MovePieceOperationalMove. A null list is skipped by the
                        // check above.
                        foreach (MovePieceOperationalMove om in counterAttackingOptions.listOfCounterAttackingMoves)
                        {
                            om.ProcessGSUListModification(listOfGroundSupport, regionID);
                        }
                    }
                }
            }
            else if (currentUIMode == UIMode.AlliedBreakthroughCombat || currentUIMode ==
                    UIMode.AxisBreakthroughCombat)
            {
                if (breakThroughCombatMove != null)
                {
                    breakThroughCombatMove.ProcessGSUListModification(this, listOfGroundSupport, regionID, true,
                        GameController.playerType.AlliedPlayer);
                }
            }
            else if (currentUIMode == UIMode.AxisRedeploymentOfSovietUpFrontDefences)
            {
                foreach (SovietUpFrontDefenseRedeploymentMove redeployMove in listOfUpFrontDefenceRedeployments)
                {
                    redeployMove.ProcessGSUListModification(listOfGroundSupport, regionID);
                }
            }

            return listOfGroundSupport;
        }

        public List<GroundSupportUnit> GetRegionsAxisGSUList(MapInfo.RegionID regionID)
        {
            // With no game loaded, a new empty list is returned, so callers can always enumerate
            // the result and never get null back.
            if (europeEngulfedGame == null)
                return new List<GroundSupportUnit>();
            //We'll get back a list of ground support units that contains all pieces located
            //statically in the region
            List<GroundSupportUnit> listOfGroundSupport = europeEngulfedGame.GetRegionsAxisGSUList(regionID);

            //Is there any state we're in where we need to modify the
            //normal output?
            if (currentUIMode == UIMode.AxisProduction)
            {
                foreach (ProductionMove pm in productionMoves)
                {
                    //In this case we want to check for any new build GSUs
                    //or any old units that were comitted to production
                    //and need to be added back on
                    //Currently we don't show productionMoves where the GSU
                    //is only moved from place to place, so all entities are
                    //newGSU production moves
                    if (pm.MoveType == ProductionMove.ProductionMoveType.newGSU)
                        if (pm.ProductionRegion == regionID)
                            if (pm.Country == MapInfo.CountryID.Germany ||
                                pm.Country == MapInfo.CountryID.Italy)
                                listOfGroundSupport.Add(new GroundSupportUnit(pm.Country));
                }
            }
            else if (currentUIMode == UIMode.AxisInitialOps || currentUIMode == UIMode.AxisBreakthroughOpsMovement)
            {
                //In this case we want to remove any units that are currently moving
                //and/or add any units that are flown towards here
                foreach (OperationalMove om in OperationalMoves)
                {
                    //Remember that GSUs don't fly so we don't have to check here for
                    //airborne units moved
                    if (om is MovePieceOperationalMove)
                    {
                        MovePieceOperationalMove operMove = (MovePieceOperationalMove)om;
                        operMove.ProcessGSUListModification(listOfGroundSupport, regionID);
                    }
                    else if (om is SeaMoveOperationalMove)
                    {
                        SeaMoveOperationalMove operMove = (SeaMoveOperationalMove)om;
                        operMove.ProcessGSUListModification(listOfGroundSupport, regionID, true);
                    }
                }

                // The sea move still being built passes false, while the moves already placed
                // above pass true.
                if (seaMoveInProgress != null)
                {
                    seaMoveInProgress.ProcessGSUListModification(listOfGroundSupport, regionID, false);
                }
            }
            else if (currentUIMode == UIMode.AxisInitialStrat || currentUIMode == UIMode.AxisBreakthroughStrat)
            {
                foreach (StrategicMove sm in listOfStrategicMoves)
                {
                    if (sm.Piece is GroundSupportUnit)
                    {
                        if (sm.FromRegion == regionID)
                        {
                            foreach (GroundSupportUnit tempGSU in listOfGroundSupport)
                            {
                                if (tempGSU.Equals((GroundSupportUnit)sm.Piece))
                                {
                                    // Removing inside the foreach is only allowed because the loop
                                    // breaks at once. Only the first matching GSU is taken out.
                                    listOfGroundSupport.Remove(tempGSU);
                                    break;
                                }
                            }
                        }
                        else if (sm.ToRegion == regionID)
                        {
                            // A GSU shows up at its destination only when the strategic move took
                            // no naval interdiction losses at all. Any loss above zero leaves it
                            // out of this list, whereas a block would only be left out when its
                            // losses reach its whole strength.
                            if (sm.NavalInterdictionLosses == 0)
                            {
                                GroundSupportUnit gsu = ((GroundSupportUnit)sm.Piece).Copy();
                                gsu.Moved = true;
                                listOfGroundSupport.Add(gsu);
                            }
                        }
                    }
                }
            }
            else if (currentUIMode == UIMode.AlliedInitialCombatPhase || currentUIMode == UIMode.AxisInitialCombatPhase)
            {
                foreach (CombatMove cm in combatMoves)
                {
                    CombatMove tempCM = cm;
                    tempCM.ProcessGSUListModification(this, listOfGroundSupport, regionID, true,
                        GameController.playerType.AxisPlayer);
                }

                // Once the battle is committed (before a counterattack) it is already in
                // combatMoves and must not be applied twice.
                if (newCombatMove != null && !combatMoves.Contains(newCombatMove))
                {
                    newCombatMove.ProcessGSUListModification(this, listOfGroundSupport, regionID, true,
                        GameController.playerType.AxisPlayer);
                }
            }
            else if (currentUIMode == UIMode.AlliedRetreatBeforeCombat || currentUIMode == UIMode.AxisRetreatBeforeCombat)
            {
                foreach (CombatMove cm in listOfCombatMovesTakenInCombatPhase)
                {
                    CombatMove tempCM = cm;
                    tempCM.ProcessGSUListModification(this, listOfGroundSupport, regionID, true,
                        GameController.playerType.AxisPlayer);
                }

                // Retreats change this list only in the Axis retreat mode. The combat moves above
                // apply in both modes.
                if (currentUIMode == UIMode.AxisRetreatBeforeCombat)
                {
                    foreach (OperationalMove om in listOfRetreats)
                    {
                        if (om is MovePieceOperationalMove)
                            ((MovePieceOperationalMove)om).ProcessGSUListModification(listOfGroundSupport, regionID);
                        else if (om is SeaMoveOperationalMove)
                            ((SeaMoveOperationalMove)om).ProcessGSUListModification(listOfGroundSupport, regionID,
                                true);
                    }

                    if (retreatSeaMoveInProgress != null)
                        retreatSeaMoveInProgress.ProcessGSUListModification(listOfGroundSupport, regionID, false);
                }
            }
            else if (currentUIMode == UIMode.AxisReinforceBeforeCombat || currentUIMode == UIMode.AlliedReinforceBeforeCombat)
            {
                foreach (CombatMove cm in listOfCombatMovesTakenInCombatPhase)
                {
                    CombatMove tempCM = cm;
                    tempCM.ProcessGSUListModification(this, listOfGroundSupport, regionID, true,
                        GameController.playerType.AxisPlayer);
                }

                if (currentUIMode == UIMode.AxisReinforceBeforeCombat)
                {
                    // Every reinforcement must be a MovePieceOperationalMove. Any other subtype in
                    // the list throws InvalidCastException at this cast.
                    foreach (OperationalMove om in listOfReinforcements)
                    {
                        ((MovePieceOperationalMove)om).ProcessGSUListModification(listOfGroundSupport, regionID);
                    }
                }
            }
            else if (currentUIMode == UIMode.CombatModePassive 
                    || currentUIMode == UIMode.AskForDefenderOptions 
                    || currentUIMode == UIMode.DoDefenderCombat)
            {
                foreach (CombatMove cm in listOfCombatMovesTakenInCombatPhase)
                {
                    CombatMove tempCM = cm;
                    tempCM.ProcessGSUListModification(this, listOfGroundSupport, regionID, true,
                        GameController.playerType.AxisPlayer);
                }
            }
            else if (currentUIMode == UIMode.AxisCounterAttack || currentUIMode == UIMode.AlliedCounterAttack)
            {
                foreach (CombatMove cm in listOfCombatMovesTakenInCombatPhase)
                {
                    CombatMove tempCM = cm;
                    tempCM.ProcessGSUListModification(this, listOfGroundSupport, regionID, true,
                        GameController.playerType.AxisPlayer);
                }
                if (currentUIMode == UIMode.AxisCounterAttack)
                {
                    if (counterAttackingOptions.listOfCounterAttackingMoves != null)
                    {
                        // The typed loop variable casts each element, so every counterattacking
                        // move must be a MovePieceOperationalMove. A null list is skipped by the
                        // check above.
                        foreach (MovePieceOperationalMove om in counterAttackingOptions.listOfCounterAttackingMoves)
                        {
                            om.ProcessGSUListModification(listOfGroundSupport, regionID);
                        }
                    }
                }
            }
            else if (currentUIMode == UIMode.AlliedBreakthroughCombat || currentUIMode ==
                    UIMode.AxisBreakthroughCombat)
            {
                if (breakThroughCombatMove != null)
                {
                    breakThroughCombatMove.ProcessGSUListModification(this, listOfGroundSupport, regionID, true,
                        GameController.playerType.AxisPlayer);
                }
            }

            return listOfGroundSupport;
        }

        #endregion
    }
}
