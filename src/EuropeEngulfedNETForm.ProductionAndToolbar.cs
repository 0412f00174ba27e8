/*
 * Handles building units and fortifications during the production phase, plus the toolbar actions
 * for starting, saving, loading, zooming, undoing and viewing force pools. Production choices
 * collect in the shared productionMoves list. After each change, remaining WERPs and special
 * actions are recomputed, and most additions are also queued in networkMessagesToSend, which the
 * other side drains through GetInfoMessagesToSend. BuildNewUnit_Click filters a force pool by
 * cost, Ploesti limits and terrain before showing a dialog. That dialog asks
 * CanBlockBeBuiltAtFullStrength whether a full-strength build fits the budget; the check adds
 * trial moves, then restores the list. Starting or loading a game creates the controller,
 * registers this form as the local player, and for network games starts a 500 ms timer that shows
 * incoming info messages.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml;
using System.Media;
using System.Net.Sockets;
using System.IO;
using System.Threading;
using EuropeEngulfed.NET.Resources;

namespace EuropeEngulfed.NET
{
    partial class EuropeEngulfedNETForm : Form, IPlayer, IGameStateInfoProvider
    {
        /// <summary>
        /// Static handle to the form instance; it stays null until something assigns it.
        /// </summary>
        public static EuropeEngulfedNETForm MainForm = null;

        /// <summary>
        /// Holds one spent flag for each of six nations for the SA used for unlimited replacements;
        /// the constructor sets all six at once.
        /// </summary>
        private struct SASpentForUnlimitedReplacements
        {
            public SASpentForUnlimitedReplacements(bool italianSASpent, bool germanSASpent, bool frenchSASpent,
                bool UKSASpent, bool USSASpent, bool USSRSASpent)
            {
                this.italianSASpent = italianSASpent;
                this.germanSASpent = germanSASpent;
                this.frenchSASpent = frenchSASpent;
                this.UKSASpent = UKSASpent;
                this.USSASpent = USSASpent;
                this.USSRSASpent = USSRSASpent;
            }

            public bool italianSASpent;
            public bool germanSASpent;
            public bool frenchSASpent;
            public bool UKSASpent;
            public bool USSASpent;
            public bool USSRSASpent;
        }

        /// <summary>
        /// Field layout matching the Win32 TRACKMOUSEEVENT structure passed to the TrackMouseEvent
        /// API; cbSize must hold the structure's size in bytes before the call.
        /// </summary>
        private struct TRACKMOUSEEVENT
        {
            public uint cbSize;
            public uint dwFlags;
            public IntPtr hwndTrack;
            public uint dwHoverTime;
        }

        /// <summary>
        /// The interaction stage the form is in. Axis and Allied forms of most phases are separate
        /// members, so handlers can tell whose input is being entered, as DoUndo and the WERP
        /// refresh calls do by comparing against AxisProduction and AlliedProduction.
        /// </summary>
        private enum UIMode
        {
            Normal = 0,
            AxisProduction = 1,
            AlliedProduction = 2,
            AxisInitialOps = 3,
            AlliedInitialOps = 4,
            AxisInitialStrat = 5,
            AlliedInitialStrat = 6,
            AxisInitialCombatPhase = 7,
            AlliedInitialCombatPhase = 8,
            AxisRetreatBeforeCombat = 9,
            AlliedRetreatBeforeCombat = 10,
            AxisReinforceBeforeCombat = 11,
            AlliedReinforceBeforeCombat = 12,
            AxisCounterAttack = 13,
            AlliedCounterAttack = 14,
            AxisBreakthroughStrat = 15,
            AlliedBreakthroughStrat = 16,
            AxisBreakthroughCombat = 17,
            AlliedBreakthroughCombat = 18,
            AxisBreakthroughOpsMovement = 19,
            AlliedBreakthroughOpsMovement = 20,
            DeployMode = 21,
            AxisFleetTransfer = 22,
            AlliedFleetTransfer = 23,
            AxisRedeploymentOfSovietUpFrontDefences = 24,
            CombatModePassive = 25,
            DoDefenderCombat = 26,
            AskForDefenderOptions = 27,
            WaitingForNextPhase = 28
        }

        public delegate void cancelSeaMove();
        public delegate void doDisembarkation();

        /// <summary>
        /// Counts what the pending production moves have already used against the Ploesti limits.
        /// All three outputs are reset to zero first, so callers may pass any values. A new block
        /// counts one step; a replacement counts NumBought steps. Example: a new German armor block
        /// plus a replacement buying 2 elite armor steps gives 1 non-militia unit, 3 German armor
        /// steps and 2 elite armor steps.
        /// </summary>
        private void GetPloestiImportantStats(ref int numNewNonMilitaUnitsAlreadyBuilt,
            ref int numGermanArmorStepsBuilt, ref int numEliteArmorStepsBuilt)
        {
            numNewNonMilitaUnitsAlreadyBuilt = 0;
            numGermanArmorStepsBuilt = 0;
            numEliteArmorStepsBuilt = 0;

            foreach (ProductionMove productionMove in productionMoves)
            {
                if (productionMove.MoveType == ProductionMove.ProductionMoveType.newBlock)
                {
                    // Militia never counts toward the new-unit limit; every other block type does,
                    // whatever its country.
                    if (productionMove.ProductionBlockType != Block.BlockType.militia)
                        numNewNonMilitaUnitsAlreadyBuilt++;
                    if ((productionMove.ProductionBlockType == Block.BlockType.armor
                        || productionMove.ProductionBlockType == Block.BlockType.eliteArmor) &&
                        productionMove.Country == MapInfo.CountryID.Germany)
                    {
                        numGermanArmorStepsBuilt++;
                        if (productionMove.ProductionBlockType == Block.BlockType.eliteArmor)
                            numEliteArmorStepsBuilt++;
                    }
                }
                else if (productionMove.MoveType == ProductionMove.ProductionMoveType.newGSU)
                {
                    // Every new GSU counts as a non-militia unit.
                    numNewNonMilitaUnitsAlreadyBuilt++;
                }
                else if (productionMove.MoveType == ProductionMove.ProductionMoveType.blockReplacement)
                {
                    // Replacements change only the German armor counts, never the new-unit count.
                    if (productionMove.Country == MapInfo.CountryID.Germany)
                    {
                        if (productionMove.ProductionBlockType == Block.BlockType.armor
                        || productionMove.ProductionBlockType == Block.BlockType.eliteArmor)
                        {
                            numGermanArmorStepsBuilt += productionMove.NumBought;
                            if (productionMove.ProductionBlockType == Block.BlockType.eliteArmor)
                                numEliteArmorStepsBuilt += productionMove.NumBought;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds a new-block move followed by one replacement move per missing step. A block with
        /// MaxStrength 4 therefore yields four moves: the new block, then replacements for steps 1,
        /// 2 and 3. When check is set, nothing is queued for the network, so
        /// CanBlockBeBuiltAtFullStrength can add the moves just to measure their cost.
        /// </summary>
        private void BuildFullStrengthBlock(Block block, bool check)
        {
            productionMoves.Add(PrepareNewUnitProductionMove(block));
            if (!check)
                networkMessagesToSend.Enqueue(productionMoves[productionMoves.Count - 1].GetStringForNetworkMessage());

            // Starts at 1 because the new-block move already supplies the first step.
            for (int i = 1; i < block.MaxStrength; i++)
            {
                // Each replacement names the step i it adds, the block's MaxStrength and the
                // context-menu region.
                ProductionMove productionMove = ProductionMove.CreateBlockReplacementMove(
                                        europeEngulfedGame.GetCurrentGameDate(),
                                        europeEngulfedGame.GetCurrentGamePhase(),
                                        block.CountryOwner,
                                        block.getBlockType(),
                                        i,
                                        contextMenuRegionID,
                                        block.MaxStrength
                                        );
                // USSR infantry steps use emergency conscription while any remains; each flagged
                // step lowers the map control's counter by one.
                if (productionMove.Country == MapInfo.CountryID.USSR
                                 && productionMove.ProductionBlockType == Block.BlockType.infantry
                                 && europeEngulfedMapControl.CurrentUSSREmergencyConscription > 0)
                {
                    productionMove.RussianEmergencyConscription = true;
                    europeEngulfedMapControl.CurrentUSSREmergencyConscription--;
                }
                productionMoves.Add(productionMove);

                if (!check)
                    networkMessagesToSend.Enqueue(productionMoves[productionMoves.Count - 1].GetStringForNetworkMessage());
            }
        }

        /// <summary>
        /// Decides whether a block can be bought at full strength. It first applies the Free France
        /// and Ploesti rules, then tries the build against a snapshot of productionMoves and checks
        /// that no nation of the current player falls below zero WERPs. The list is put back
        /// afterwards.
        /// </summary>
        private bool CanBlockBeBuiltAtFullStrength(Block block)
        {
            bool okToBuild = false;

            // Snapshot taken before the trial build so productionMoves can be restored exactly.
            List<ProductionMove> tentativeProductionMoves = new List<ProductionMove>(productionMoves);

            // Any Free French move already in the pending list refuses a Free French full-strength
            // build.
            if (block.CountryOwner == MapInfo.CountryID.FreeFrance)
            {
                foreach (ProductionMove productionMove in productionMoves)
                {
                    if (productionMove.Country == MapInfo.CountryID.FreeFrance)
                        return false;
                }
            }
            else if ((block.CountryOwner == MapInfo.CountryID.Italy
                    || block.CountryOwner == MapInfo.CountryID.Germany
                    )
                    && PloestiRestrictionsInEffect)
            {
                int numNewNonMilitaUnitsAlreadyBuilt = 0;
                int numGermanArmorStepsBuilt = 0;
                int numEliteArmorStepsBuilt = 0;

                GetPloestiImportantStats(ref numNewNonMilitaUnitsAlreadyBuilt,
                    ref numGermanArmorStepsBuilt, ref numEliteArmorStepsBuilt);

                // With two non-militia units already pending, only militia may still be built at
                // full strength.
                if (numNewNonMilitaUnitsAlreadyBuilt >= 2
                                    && block.getBlockType() != Block.BlockType.militia)
                    return false;

                if (block.CountryOwner == MapInfo.CountryID.Germany)
                {
                    // Example: a German armor-class block with MaxStrength 4 is always refused.
                    // One with MaxStrength 3 is refused once any German armor step is already
                    // pending. Elite armor is refused in every case.
                    if (block.IsArmorClass() && (block.MaxStrength >= 4
                        || numGermanArmorStepsBuilt >= 1))
                        return false;
                    if (block.getBlockType() == Block.BlockType.eliteArmor)
                        return false;
                }
            }

            // Trial build: adds the moves without queuing network messages, then recomputes
            // remaining WERPs so the map control's counters include them.
            BuildFullStrengthBlock(block, true);
            if (currentUIMode == UIMode.AxisProduction)
                SetAxisRemaingWERPSAndSpecialActions();
            else
                SetAlliedRemaingWERPSAndSpecialActions();

            // The Axis checks only German and Italian WERPs; the Allies check French, UK, US and
            // USSR WERPs.
            if (currentPlayer == GameController.playerType.AxisPlayer)
                okToBuild = (europeEngulfedMapControl.CurrentGermanWERPs >= 0 && europeEngulfedMapControl.CurrentItalianWERPs >= 0);
            else
                okToBuild = (europeEngulfedMapControl.CurrentFrenchWERPs >= 0 && europeEngulfedMapControl.CurrentUKWERPs >= 0
                              && europeEngulfedMapControl.CurrentUSWERPs >= 0 && europeEngulfedMapControl.CurrentUSSRWERPs >= 0);

            // Restores the snapshot and recomputes again so the displayed WERPs no longer include
            // the trial moves.
            productionMoves.Clear();
            productionMoves.AddRange(tentativeProductionMoves);
            if (currentUIMode == UIMode.AxisProduction)
                SetAxisRemaingWERPSAndSpecialActions();
            else
                SetAlliedRemaingWERPSAndSpecialActions();

            return okToBuild;
        }

        /// <summary>
        /// Builds a single-step new-unit move for a block or GSU. It uses the country and region
        /// the context menu was opened on, not the piece's CountryOwner. Any other piece type
        /// throws ArgumentException.
        /// </summary>
        private ProductionMove PrepareNewUnitProductionMove(PlayingPiece piece)
        {
            ProductionMove productionMove;
            if (piece is Block)
            {
                Block block = (Block)piece;
                productionMove = ProductionMove.CreateNewBlockMove(
                                            europeEngulfedGame.GetCurrentGameDate(),
                                            europeEngulfedGame.GetCurrentGamePhase(),
                                            contextMenuCountryID,
                                            block.getBlockType(),
                                            contextMenuRegionID,
                                            block.MaxStrength
                                        );
                // USSR infantry under emergency conscription gets only the conscription flag.
                // Other USSR blocks carry the cadre bonus and production penalty flags, whichever
                // are in effect.
                if (block.CountryOwner == MapInfo.CountryID.USSR)
                {
                    if (europeEngulfedMapControl.CurrentUSSREmergencyConscription > 0
                        && block.getBlockType() == Block.BlockType.infantry)
                        productionMove.RussianEmergencyConscription = true;
                    else
                    {
                        if (russianCadreBonusInEffect)
                            productionMove.RussianCadreBonus = true;
                        if (russianProductionPenalty)
                            productionMove.RussianBritishProductionPenalty = true;
                    }
                }
                else if (block.CountryOwner == MapInfo.CountryID.GreatBritain
                            && britishProductionPenalty)
                {
                    // Great Britain uses the same RussianBritishProductionPenalty flag when
                    // britishProductionPenalty is set.
                    productionMove.RussianBritishProductionPenalty = true;
                }
                return productionMove;
            }
            else if (piece is GroundSupportUnit)
            {
                GroundSupportUnit gsu = (GroundSupportUnit)piece;

                productionMove = ProductionMove.CreateNewGSUMove(
                                            europeEngulfedGame.GetCurrentGameDate(),
                                            europeEngulfedGame.GetCurrentGamePhase(),
                                            contextMenuCountryID,
                                            contextMenuRegionID
                                        );
                return productionMove;
            }
            else
            {
                throw new ArgumentException("Unsupported playing piece type", "piece");
            }
        }

        /// <summary>
        /// Context-menu handler for building in a region. It gathers the candidate force pool for
        /// contextMenuCountryID and removes every piece that cannot be built now. If any pieces
        /// remain, it shows ForcePoolDialog and records the chosen piece as one move or as a
        /// full-strength build.
        /// </summary>
        private void BuildNewUnit_Click(object sender, EventArgs e)
        {
            int numNewNonMilitaUnitsAlreadyBuilt = 0;
            int numGermanArmorStepsBuilt = 0;
            int numEliteArmorStepsBuilt = 0;
            // The counts are gathered only while Ploesti restrictions apply; otherwise they stay
            // zero and the Ploesti checks below are skipped.
            if (PloestiRestrictionsInEffect)
            {
                GetPloestiImportantStats(ref numNewNonMilitaUnitsAlreadyBuilt,
                    ref numGermanArmorStepsBuilt, ref numEliteArmorStepsBuilt);
            }

            List<PlayingPiece> newUnitsForcePool;
            // The UK and France get a fresh list: the UK pool only while UK WERPs are positive,
            // the French pool only while France is not conquered.
            if (contextMenuCountryID == MapInfo.CountryID.GreatBritain
                || contextMenuCountryID == MapInfo.CountryID.France
                )
            {
                newUnitsForcePool = new List<PlayingPiece>();
                if (contextMenuCountryID == MapInfo.CountryID.GreatBritain)
                {
                    if (europeEngulfedMapControl.CurrentUKWERPs > 0)
                    {
                        newUnitsForcePool.AddRange(GetForcePoolList(MapInfo.CountryID.GreatBritain));
                    }
                }
                else if (contextMenuCountryID == MapInfo.CountryID.France)
                {
                    if (!IsNationConquered(MapInfo.CountryID.France))
                    {
                        newUnitsForcePool.AddRange(GetForcePoolList(MapInfo.CountryID.France));
                    }
                }

                // Once France is conquered, Free French pieces come from the US force pool. This
                // happens only if a new Free French unit may be built and US WERPs are positive;
                // those pieces are then priced against US WERPs.
                if (IsNationConquered(MapInfo.CountryID.France))
                {
                    if (newFreeFrenchUnitCanBeBuilt() && europeEngulfedMapControl.CurrentUSWERPs > 0)
                    {
                        List<PlayingPiece> forcePool = GetForcePoolList(MapInfo.CountryID.USA);
                        foreach (PlayingPiece playingPiece in forcePool)
                        {
                            PlayingPiece tmpPlayingPiece = playingPiece;
                            if (tmpPlayingPiece.CountryOwner == MapInfo.CountryID.FreeFrance)
                                newUnitsForcePool.Add(tmpPlayingPiece);
                        }
                    }
                }
            }
            else
                newUnitsForcePool = GetForcePoolList(contextMenuCountryID);

            // Removing from a list while enumerating it with foreach breaks the enumerator, so
            // each removal leaves the pass and the scan restarts from the first piece. The loop
            // ends after a full pass removes nothing. Example: with A, B and C where B and C fail,
            // pass one removes B, pass two removes C, and pass three removes nothing.
            bool removedAPlayingPiece = true;
            while (removedAPlayingPiece)
            {
                removedAPlayingPiece = false;
                foreach (PlayingPiece playingPiece in newUnitsForcePool)
                {
                    PlayingPiece tmpPlayingPiece = playingPiece;
                    if (tmpPlayingPiece.CountryOwner == MapInfo.CountryID.France)
                    {
                        if (europeEngulfedMapControl.CurrentFrenchWERPs <
                            ProductionMove.GetNewUnitProductionCost(tmpPlayingPiece, false))
                        {
                            removedAPlayingPiece = true;
                            newUnitsForcePool.Remove(tmpPlayingPiece);
                            break;
                        }
                    }
                    else if (tmpPlayingPiece.CountryOwner == MapInfo.CountryID.GreatBritain)
                    {
                        if (europeEngulfedMapControl.CurrentUKWERPs <
                            ProductionMove.GetNewUnitProductionCost(tmpPlayingPiece, false))
                        {
                            removedAPlayingPiece = true;
                            newUnitsForcePool.Remove(tmpPlayingPiece);
                            break;
                        }
                    }
                    else if (tmpPlayingPiece.CountryOwner == MapInfo.CountryID.USSR)
                    {
                        // The USSR passes russianCadreBonusInEffect to the cost function where the
                        // other nations pass false.
                        if (europeEngulfedMapControl.CurrentUSSRWERPs <
                            ProductionMove.GetNewUnitProductionCost(tmpPlayingPiece, russianCadreBonusInEffect))
                        {
                            // Check if the only reason the USSR cannot afford this unit is because 
                            //infantry units can be procured for zero WERPs
                            bool isInfForEmergConscripCost = false;
                            if (tmpPlayingPiece is Block)
                            {
                                if (((Block)tmpPlayingPiece).getBlockType() == Block.BlockType.infantry)
                                {
                                    if (europeEngulfedMapControl.CurrentUSSREmergencyConscription > 0)
                                    {
                                        isInfForEmergConscripCost = true;
                                    }
                                }
                            }
                            // Infantry that emergency conscription can cover stays in the list
                            // even when USSR WERPs fall short.
                            if (!(isInfForEmergConscripCost))
                            {
                                removedAPlayingPiece = true;
                                newUnitsForcePool.Remove(tmpPlayingPiece);
                                break;
                            }
                        }
                    }
                    else if (tmpPlayingPiece.CountryOwner == MapInfo.CountryID.USA
                              || tmpPlayingPiece.CountryOwner == MapInfo.CountryID.FreeFrance)
                    {
                        if (europeEngulfedMapControl.CurrentUSWERPs <
                            ProductionMove.GetNewUnitProductionCost(tmpPlayingPiece, false))
                        {
                            removedAPlayingPiece = true;
                            newUnitsForcePool.Remove(tmpPlayingPiece);
                            break;
                        }
                    }
                    else if (tmpPlayingPiece.CountryOwner == MapInfo.CountryID.Italy)
                    {
                        if (europeEngulfedMapControl.CurrentItalianWERPs <
                            ProductionMove.GetNewUnitProductionCost(tmpPlayingPiece, false))
                        {
                            removedAPlayingPiece = true;
                            newUnitsForcePool.Remove(tmpPlayingPiece);
                            break;
                        }
                        // Italy is held to the two-unit Ploesti limit for every piece type, since
                        // this check does not look at the piece.
                        if (PloestiRestrictionsInEffect && numNewNonMilitaUnitsAlreadyBuilt >= 2)
                        {
                            removedAPlayingPiece = true;
                            newUnitsForcePool.Remove(tmpPlayingPiece);
                            break;
                        }
                    }
                    else if ((tmpPlayingPiece.CountryOwner == MapInfo.CountryID.Germany
                                    || MapInfo.IsAxisMinorPower(tmpPlayingPiece.CountryOwner)
                                        ) && currentUIMode == UIMode.AxisProduction)
                    {
                        // A piece is dropped only when German WERPs fall short and no free minor
                        // step covers it.
                        if (europeEngulfedMapControl.CurrentGermanWERPs <
                                ProductionMove.GetNewUnitProductionCost(tmpPlayingPiece, false)
                                && !freeMinorStepAvailable(tmpPlayingPiece, tmpPlayingPiece.CountryOwner)
                            )
                        {
                            removedAPlayingPiece = true;
                            newUnitsForcePool.Remove(tmpPlayingPiece);
                            break;
                        }
                        // Ploesti limits for German and minor pieces: no non-militia block or GSU
                        // once two new non-militia units are pending; no armor or elite armor once
                        // three German armor steps are pending; no elite armor once one elite step
                        // is pending. Example: with 3 armor steps and one unit pending, armor is
                        // removed but infantry stays.
                        if (PloestiRestrictionsInEffect)
                        {
                            bool ploestiRestrictionPreventsConstruction = false;
                            if (tmpPlayingPiece is Block)
                            {
                                if (numNewNonMilitaUnitsAlreadyBuilt >= 2
                                    && ((Block)tmpPlayingPiece).getBlockType() != Block.BlockType.militia)
                                    ploestiRestrictionPreventsConstruction = true;
                                if ((((Block)tmpPlayingPiece).getBlockType() == Block.BlockType.armor
                                     || ((Block)tmpPlayingPiece).getBlockType() == Block.BlockType.eliteArmor)
                                    && numGermanArmorStepsBuilt >= 3)
                                    ploestiRestrictionPreventsConstruction = true;
                                if (((Block)tmpPlayingPiece).getBlockType() == Block.BlockType.eliteArmor
                                    && numEliteArmorStepsBuilt >= 1)
                                    ploestiRestrictionPreventsConstruction = true;
                            }
                            else if (tmpPlayingPiece is GroundSupportUnit)
                            {
                                if (numNewNonMilitaUnitsAlreadyBuilt >= 2)
                                    ploestiRestrictionPreventsConstruction = true;
                            }

                            if (ploestiRestrictionPreventsConstruction)
                            {
                                removedAPlayingPiece = true;
                                newUnitsForcePool.Remove(tmpPlayingPiece);
                                break;
                            }

                        }
                    }
                    else if (!freeMinorStepAvailable(tmpPlayingPiece, tmpPlayingPiece.CountryOwner))
                    {
                        removedAPlayingPiece = true;
                        newUnitsForcePool.Remove(tmpPlayingPiece);
                        break;
                    }

                    // Armor-class blocks are refused in swamp regions of the context-menu region;
                    // non-land regions skip this terrain check.
                    if (tmpPlayingPiece is Block)
                    {
                        if (((Block)tmpPlayingPiece).IsArmorClass())
                        {
                            Region region = MapInfo.GetRegion(contextMenuRegionID);
                            if (region.IsLandRegion())
                            {
                                if (((LandRegion)region).Terrain == MapInfo.terrainType.swamp)
                                {
                                    removedAPlayingPiece = true;
                                    newUnitsForcePool.Remove(tmpPlayingPiece);
                                    break;
                                }
                            }
                        }
                    }
                }

            }
            // The modal dialog receives CanBlockBeBuiltAtFullStrength as a delegate so it can test
            // full-strength builds before offering them.
            if (newUnitsForcePool.Count > 0)
            {
                ForcePoolDialog forcePoolDialog = new ForcePoolDialog(newUnitsForcePool, new ForcePoolDialog.CanBlockBeBuiltAtFullStrength(this.CanBlockBeBuiltAtFullStrength));
                forcePoolDialog.ShowDialog();
                if (forcePoolDialog.SelectedPiece != null)
                {
                    // Full-strength builds queue their network messages inside
                    // BuildFullStrengthBlock; a single-step build adds just its one move here.
                    if (forcePoolDialog.BuildAtFullStrength
                        && forcePoolDialog.SelectedPiece is Block)
                    {
                        BuildFullStrengthBlock((Block)forcePoolDialog.SelectedPiece, false);
                    }
                    else
                    {
                        ProductionMove productionMove = PrepareNewUnitProductionMove(forcePoolDialog.SelectedPiece);
                        productionMoves.Add(productionMove);
                    }
                    // Enables undo once a move exists, recomputes remaining WERPs for whichever
                    // side is producing, and redraws the map.
                    undoToolStripButton.Enabled = true;
                    if (currentUIMode == UIMode.AxisProduction)
                        SetAxisRemaingWERPSAndSpecialActions();
                    else
                        SetAlliedRemaingWERPSAndSpecialActions();
                    europeEngulfedMapControl.Invalidate();
                }
            }
        }
        /// <summary>
        /// Records a fortification purchase for the context-menu region, queues it for the network,
        /// and refreshes the remaining WERPs.
        /// </summary>
        private void BuildFieldFortification_Click(object sender, EventArgs e)
        {
            MapInfo.CountryID fortifyingCountry = contextMenuCountryID;
            // When more than one Allied country may pay, the player picks the payer. With a single
            // candidate, or on the Axis side, the context-menu country pays.
            if (currentUIMode == UIMode.AlliedProduction
                && listOfCountriesThatCanBuyFortificattion.Count > 1)
            {
                CountrySelectionDialog countrySelectionDialog = new CountrySelectionDialog(listOfCountriesThatCanBuyFortificattion);
                countrySelectionDialog.ShowDialog();
                fortifyingCountry = countrySelectionDialog.SelectedCountry;
            }


            productionMoves.Add(ProductionMove.CreateFortificationMove(
                                        europeEngulfedGame.GetCurrentGameDate(),
                                        europeEngulfedGame.GetCurrentGamePhase(),
                                        fortifyingCountry,
                                        contextMenuRegionID
                                    )
                                );
            networkMessagesToSend.Enqueue(productionMoves[productionMoves.Count - 1].GetStringForNetworkMessage());
            undoToolStripButton.Enabled = true;
            if (currentUIMode == UIMode.AxisProduction)
                SetAxisRemaingWERPSAndSpecialActions();
            else
                SetAlliedRemaingWERPSAndSpecialActions();
            europeEngulfedMapControl.Invalidate();
        }
        /// <summary>
        /// Centres the map on Germany and enables the save and force-pool buttons before showing
        /// StartGameDialog. A new 1939 campaign is started only if the dialog returns OK.
        /// </summary>
        private void newCampaignButton_Click(object sender, EventArgs e)
        {
            europeEngulfedMapControl.HScroll = CENTRED_ON_GERMANY_X;
            hMainScrollBar.Value = europeEngulfedMapControl.HScroll;
            europeEngulfedMapControl.VScroll = CENTRED_ON_GERMANY_Y;
            vMainScrollBar.Value = europeEngulfedMapControl.VScroll;
            saveButton.Enabled = true;
            forcePooltoolStripDropDownButton.Enabled = true;
            StartGameDialog startGameDialog = new StartGameDialog();
            startGameDialog.ShowDialog();
            if (startGameDialog.DialogResult == DialogResult.OK)
            {
                // The historic player stops only once a game is actually being started.
                historicPlayer.Stop();
                if (startGameDialog.StartOption == StartGameDialog.StartOptions.hotSeat)
                {
                    // Hot seat: this form is registered as both the Axis and the Allied player of
                    // a local controller.
                    hotSeat = true;
                    europeEngulfedGame = new GameController();
                    europeEngulfedGame.StartBlankGame();
                    europeEngulfedGame.SetAlliedPlayer(this);
                    europeEngulfedGame.SetAxisPlayer(this);
                    europeEngulfedGame.Start39CampaignGame();
                }
                else if (startGameDialog.StartOption == StartGameDialog.StartOptions.networkConnect)
                {
                    // Network client: the game runs through a RemoteGameController over TCP. If
                    // the first connection fails, the player may retry until Connect succeeds or
                    // they answer No. The poll timer starts either way.
                    europeEngulfedGame = new RemoteGameController(new TCPClient(startGameDialog.IPAddressToConnectTo), this);
                    if (!((RemoteGameController)europeEngulfedGame).Connected)
                    {
                        while (MessageBox.Show("Failed to connect to remote game at " + startGameDialog.IPAddressToConnectTo.ToString()
                            + ". Try Again?", "Network Game",
                            MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            if (((RemoteGameController)europeEngulfedGame).Connect())
                                break;
                        }
                    }
                    // Every 500 ms the client schedules a poll of the server and shows any info
                    // messages received.
                    clientSideTimer = new System.Windows.Forms.Timer();
                    clientSideTimer.Interval = 500;
                    clientSideTimer.Tick += new EventHandler(clientSideTimer_Tick);
                    clientSideTimer.Start();
                }
                else // host
                {
                    // Host: a local controller is exposed through a TCPServer, and the remote
                    // side's player is a RemotePlayer wrapping that server.
                    // HideMapAccordingToPlayer is called for the local side, and HideMap is
                    // cleared just before the campaign starts.
                    europeEngulfedGame = new GameController();
                    TCPServer europeEngulfedNetworkServer = new TCPServer(europeEngulfedGame);
                    europeEngulfedNetworkServer.Start();
                    europeEngulfedGame.StartBlankGame();
                    if (startGameDialog.StartOption == StartGameDialog.StartOptions.networkHostAsAllies)
                    {
                        europeEngulfedGame.SetAlliedPlayer(this);
                        europeEngulfedGame.SetAxisPlayer(new RemotePlayer(europeEngulfedNetworkServer, GameController.playerType.AxisPlayer));
                        HideMapAccordingToPlayer(GameController.playerType.AlliedPlayer);
                    }
                    else
                    {
                        europeEngulfedGame.SetAlliedPlayer(new RemotePlayer(europeEngulfedNetworkServer, GameController.playerType.AlliedPlayer));
                        europeEngulfedGame.SetAxisPlayer(this);
                        HideMapAccordingToPlayer(GameController.playerType.AxisPlayer);
                    }
                    // Waits on the UI thread, which keeps handling its messages, until the remote
                    // player connects; the game starts only after that, unless the window closes.
                    while (!europeEngulfedNetworkServer.Connected)
                    {
                        Thread.Sleep(500);
                        Application.DoEvents();
                        if (exit)
                            return;
                    }
                    // The host timer only shows received info messages; it does not poll.
                    serverSideTimer = new System.Windows.Forms.Timer();
                    serverSideTimer.Interval = 500;
                    serverSideTimer.Tick += new EventHandler(serverSideTimer_Tick);
                    serverSideTimer.Start();
                    europeEngulfedMapControl.HideMap = false;
                    europeEngulfedGame.Start39CampaignGame();
                }
                europeEngulfedMapControl.Invalidate();

            }
        }

        /// <summary>
        /// Moves every queued incoming info message onto the map as a fading network message,
        /// leaving the queue empty.
        /// </summary>
        private void serverSideTimer_Tick(object sender, EventArgs e)
        {
            while (networkMessagesToDisplay.Count > 0)
            {
                string infoMessage = networkMessagesToDisplay.Dequeue();
                europeEngulfedMapControl.AddFadingMessage(infoMessage, MapControl.fadingMessageType.networkmessage);
            }
        }

        /// <summary>
        /// Client tick: schedules a poll when the controller is a RemoteGameController, then shows
        /// queued info messages the same way the server tick does.
        /// </summary>
        private void clientSideTimer_Tick(object sender, EventArgs e)
        {
            if (europeEngulfedGame is RemoteGameController)
            {
                // Polled from the message queue, not inside the tick: Mono's timer does not tick
                // again until its handler returns, which would stop the polls while the player
                // answers a request.
                BeginInvoke(new MethodInvoker(delegate { ((RemoteGameController)europeEngulfedGame).PollRemoteServer(this); }));
            }
            while (networkMessagesToDisplay.Count > 0)
            {
                string infoMessage = networkMessagesToDisplay.Dequeue();
                europeEngulfedMapControl.AddFadingMessage(infoMessage, MapControl.fadingMessageType.networkmessage);
            }
        }

        /// <summary>
        /// Hands the pending outgoing messages to the caller and empties the queue, so each message
        /// is returned once; an empty queue yields an empty list.
        /// </summary>
        public List<string> GetInfoMessagesToSend() 
        {
            List<string> infoMessagesCopy = new List<string>(networkMessagesToSend);
            networkMessagesToSend.Clear();
            return infoMessagesCopy;
        }

        /// <summary>
        /// Queues messages from the other side for display; they appear on the next timer tick.
        /// </summary>
        public void QueueInfoMessages(List<string> infoMessages) 
        {
            foreach (string infoMessage in infoMessages) 
            {
                networkMessagesToDisplay.Enqueue(infoMessage);
            }
        }

        /// <summary>
        /// Asks for a file name, starting in the last save folder or the temp folder when none is
        /// stored. It writes the controller's XML with indentation and remembers the chosen folder
        /// in the settings.
        /// </summary>
        public void SaveGame()
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            if (EENet.Default.LastSave == "")
                saveFileDialog.InitialDirectory = Path.GetTempPath();
            else
                saveFileDialog.InitialDirectory = EENet.Default.LastSave;
            saveFileDialog.Filter = "XML File|*.xml";
            saveFileDialog.Title = "Save Europe Engulfed Game";
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                if (saveFileDialog.FileName != "")
                {
                    // The XML is first built in a string, then written to the chosen file in one
                    // write.
                    StringWriter myWriter = new StringWriter();
                    XmlTextWriter xmlTextWriter = new XmlTextWriter(myWriter);
                    xmlTextWriter.Formatting = Formatting.Indented;
                    europeEngulfedGame.SaveGame().WriteTo(xmlTextWriter);
                    xmlTextWriter.Close();
                    StreamWriter myStreamWriter = new StreamWriter(saveFileDialog.FileName);
                    myStreamWriter.Write(myWriter.ToString());
                    myStreamWriter.Close();
                    EENet.Default.LastSave = Path.GetDirectoryName(saveFileDialog.FileName);
                    EENet.Default.Save();
                }
            }
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            SaveGame();
        }

        /// <summary>
        /// Loads a saved XML game after the player chooses a file and a start option. The folder is
        /// remembered even if the start dialog is then cancelled.
        /// </summary>
        private void loadButton_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            XmlDocument xmlDocument = new XmlDocument();
            // With a null resolver, XmlDocument does not fetch external resources the file refers
            // to.
            xmlDocument.XmlResolver = null;

            if (EENet.Default.LastLoad == "")
                openFileDialog.InitialDirectory = Path.GetTempPath();
            else
                openFileDialog.InitialDirectory = EENet.Default.LastLoad;
            openFileDialog.Filter = "XML File|*.xml";
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                EENet.Default.LastLoad = Path.GetDirectoryName(openFileDialog.FileName);
                EENet.Default.Save();

                // StartGameDialog is constructed with true for the load case.
                StartGameDialog startGameDialog = new StartGameDialog(true);
                startGameDialog.ShowDialog();
                if (startGameDialog.DialogResult == DialogResult.OK)
                {
                    historicPlayer.Stop();
                    xmlDocument.Load(openFileDialog.FileName);

                    europeEngulfedMapControl.HScroll = CENTRED_ON_GERMANY_X;
                    hMainScrollBar.Value = europeEngulfedMapControl.HScroll;
                    europeEngulfedMapControl.VScroll = CENTRED_ON_GERMANY_Y;
                    vMainScrollBar.Value = europeEngulfedMapControl.VScroll;
                    saveButton.Enabled = true;
                    forcePooltoolStripDropDownButton.Enabled = true;

                    // Hot seat loads and starts in one call; hosting loads first and calls Start
                    // only after the remote player connects.
                    if (startGameDialog.StartOption == StartGameDialog.StartOptions.hotSeat)
                    {
                        hotSeat = true;
                        europeEngulfedGame = new GameController();
                        europeEngulfedGame.StartBlankGame();
                        europeEngulfedGame.SetAlliedPlayer(this);
                        europeEngulfedGame.SetAxisPlayer(this);
                        europeEngulfedGame.LoadGameAndStart(xmlDocument);
                    }
                    else
                    {
                        europeEngulfedGame = new GameController();
                        TCPServer europeEngulfedNetworkServer = new TCPServer(europeEngulfedGame);
                        europeEngulfedNetworkServer.Start();
                        europeEngulfedGame.StartBlankGame();
                        europeEngulfedGame.LoadGame(xmlDocument);
                        if (startGameDialog.StartOption == StartGameDialog.StartOptions.networkHostAsAllies)
                        {
                            europeEngulfedGame.SetAlliedPlayer(this);
                            europeEngulfedGame.SetAxisPlayer(new RemotePlayer(europeEngulfedNetworkServer, GameController.playerType.AxisPlayer));
                            HideMapAccordingToPlayer(GameController.playerType.AlliedPlayer);
                        }
                        else
                        {
                            europeEngulfedGame.SetAlliedPlayer(new RemotePlayer(europeEngulfedNetworkServer, GameController.playerType.AlliedPlayer));
                            europeEngulfedGame.SetAxisPlayer(this);
                            HideMapAccordingToPlayer(GameController.playerType.AxisPlayer);
                        }
                        // Waits on the UI thread, checking every 500 ms, until the remote player
                        // connects.
                        while (!europeEngulfedNetworkServer.Connected) { Thread.Sleep(500); }
                        serverSideTimer = new System.Windows.Forms.Timer();
                        serverSideTimer.Interval = 500;
                        serverSideTimer.Tick += new EventHandler(serverSideTimer_Tick);
                        serverSideTimer.Start();
                        europeEngulfedMapControl.HideMap = false;
                        europeEngulfedGame.Start();
                    }
                }
            }
        }

        /// <summary>
        /// Zooms in and disables the zoom-in button at the deepest level; after zooming in, zooming
        /// out is always possible again.
        /// </summary>
        private void zoomInMapControl()
        {
            europeEngulfedMapControl.ZoomIn();
            if (europeEngulfedMapControl.MaxZoomInLevel)
                zoomInButton.Enabled = false;
            zoomOutButton.Enabled = true;
            europeEngulfedMapControl.Invalidate();
        }

        private void zoomInButton_Click(object sender, EventArgs e)
        {
            zoomInMapControl();
        }

        /// <summary>
        /// Mirror of zoomInMapControl: disables zoom out at the widest level and re-enables zoom
        /// in.
        /// </summary>
        private void zoomOutMapControl()
        {
            europeEngulfedMapControl.ZoomOut();
            if (europeEngulfedMapControl.MaxZoomOutLevel)
                zoomOutButton.Enabled = false;
            zoomInButton.Enabled = true;
            europeEngulfedMapControl.Invalidate();
        }

        private void zoomOutButton_Click(object sender, EventArgs e)
        {
            zoomOutMapControl();
        }



        private void viewForcePoolsButton_Click(object sender, EventArgs e)
        {

        }

        private void EuropeEngulfedNETForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Sets the exit flag before ending the game. The form may close inside the game's
            // DoEvents loops, which under Mono take the message loop's quit message, so the quit
            // is posted again here.
            exit = true;
            if (europeEngulfedGame != null)
                europeEngulfedGame.EndGame();
            Application.Exit();
        }

        private void exitButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// After the settings dialog closes, the two cached preferences are re-read from the stored
        /// settings so changes take effect at once.
        /// </summary>
        private void settingsToolStripButton_Click(object sender, EventArgs e)
        {
            EESettings eeSettings = new EESettings();
            eeSettings.ShowDialog();
            hotSeatTransitionDialogOn = EENet.Default.HotSeatDialogOn;
            axisMinorStepWarningOn = EENet.Default.AxisMinorStepWarning;
        }

        /// <summary>
        /// Removes the most recent pending move and tells the other side with an "UNDO - " message
        /// built from the move's string form. Does nothing while a block tooltip is shown.
        /// </summary>
        private void DoUndo()
        {
            if (blockToolTip != null)
                return;
            // In production, undo removes the last move of any kind, disables itself when the list
            // becomes empty, and recomputes remaining WERPs.
            if (currentUIMode == UIMode.AlliedProduction || currentUIMode == UIMode.AxisProduction)
            {
                networkMessagesToSend.Enqueue("UNDO - " + productionMoves[productionMoves.Count - 1]);
                productionMoves.RemoveAt(productionMoves.Count - 1);
                if (productionMoves.Count == 0)
                    undoToolStripButton.Enabled = false;
                europeEngulfedMapControl.Invalidate();
                if (currentUIMode == UIMode.AlliedProduction)
                    SetAlliedRemaingWERPSAndSpecialActions();
                else if (currentUIMode == UIMode.AxisProduction)
                    SetAxisRemaingWERPSAndSpecialActions();
            }
            else if (currentUIMode == UIMode.AxisInitialOps || currentUIMode == UIMode.AlliedInitialOps)
            {
                // During initial operational movement only piece moves can be undone. The button
                // is disabled once the new last move is of another type, so undo never goes past
                // it.
                if (OperationalMoves[OperationalMoves.Count - 1] is MovePieceOperationalMove)
                {
                    networkMessagesToSend.Enqueue("UNDO - " + OperationalMoves[OperationalMoves.Count - 1]);
                    OperationalMoves.RemoveAt(OperationalMoves.Count - 1);
                    if (OperationalMoves.Count <= 0)
                        undoToolStripButton.Enabled = false;
                    else if (!(OperationalMoves[OperationalMoves.Count - 1] is MovePieceOperationalMove))
                        undoToolStripButton.Enabled = false;
                    europeEngulfedMapControl.Invalidate();
                }
                else
                    undoToolStripButton.Enabled = false;
            }
        }

        private void undoToolStripButton_Click(object sender, EventArgs e)
        {
            DoUndo();
        }

        /// <summary>
        /// Shows the French force pool in a dialog built with false rather than a full-strength
        /// check delegate; the handlers below do the same for their own nation.
        /// </summary>
        private void viewFrenchForcePoolToolStripMenuItem_Click(object sender, EventArgs e)
        {
            List<PlayingPiece> frenchPieces = GetForcePoolList(MapInfo.CountryID.France);
            ForcePoolDialog forcePoolDialog = new ForcePoolDialog(frenchPieces, false);
            forcePoolDialog.ShowDialog();
        }

        private void viewUKForcePoolToolStripMenuItem_Click(object sender, EventArgs e)
        {
            List<PlayingPiece> ukPieces = GetForcePoolList(MapInfo.CountryID.GreatBritain);
            ForcePoolDialog forcePoolDialog = new ForcePoolDialog(ukPieces, false);
            forcePoolDialog.ShowDialog();
        }

        private void viewUSForcePoolToolStripMenuItem_Click(object sender, EventArgs e)
        {
            List<PlayingPiece> usPieces = GetForcePoolList(MapInfo.CountryID.USA);
            ForcePoolDialog forcePoolDialog = new ForcePoolDialog(usPieces, false);
            forcePoolDialog.ShowDialog();
        }

        private void viewUSSRForcePoolToolStripMenuItem_Click(object sender, EventArgs e)
        {
            List<PlayingPiece> ussrPieces = GetForcePoolList(MapInfo.CountryID.USSR);
            ForcePoolDialog forcePoolDialog = new ForcePoolDialog(ussrPieces, false);
            forcePoolDialog.ShowDialog();
        }

        private void viewGermanForcePoolToolStripMenuItem_Click(object sender, EventArgs e)
        {
            List<PlayingPiece> germanPieces = GetForcePoolList(MapInfo.CountryID.Germany);
            ForcePoolDialog forcePoolDialog = new ForcePoolDialog(germanPieces, false);
            forcePoolDialog.ShowDialog();
        }

        private void viewItalianForcePoolToolStripMenuItem_Click(object sender, EventArgs e)
        {
            List<PlayingPiece> italianPieces = GetForcePoolList(MapInfo.CountryID.Italy);
            ForcePoolDialog forcePoolDialog = new ForcePoolDialog(italianPieces, false);
            forcePoolDialog.ShowDialog();
        }

        /// <summary>
        /// Shows the controller's list of moves in a modal history dialog.
        /// </summary>
        private void historyToolStripButton_Click(object sender, EventArgs e)
        {
            ViewGameHistoryDialog historyDialog
                = new ViewGameHistoryDialog(europeEngulfedGame.GetListOfMoves());
            historyDialog.ShowDialog();
        }
    }
    
}
