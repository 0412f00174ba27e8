/*
 * Answers the game controller's requests to a player through the main form, one request per public
 * method. Each request sets the UI mode and map display, then either shows a modal dialog or spins
 * in an Application.DoEvents loop until the form's own event handling sets nextPhase or exit. It
 * then returns what was collected meanwhile in shared fields such as deployMoves, combatMoves,
 * listOfRetreats or fleetTransfers. Most requests first call DoChangeOfPhaseForHotSeatPlay with
 * the acting player and turn off the undo button. Fields read during a wait are filled before
 * nextPhase is reset and the loop starts, and nextPhase is cleared again before each new wait.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Threading;

namespace EuropeEngulfed.NET
{
    using CountryID = MapInfo.CountryID;
    using RegionID = MapInfo.RegionID;

    internal partial class EuropeEngulfedNETForm : Form, IPlayer, IGameStateInfoProvider
    {
        #region Thread methods - These methods run their own event processing loops.

        /// <summary>
        /// Empties deployMoves, fills playingPiecesToDeploy from GameState for the country, and
        /// puts the map into DeployNewCountry mode with that list. It then waits until the phase
        /// ends and returns deployMoves. The returned list is the form's own field, which the next
        /// call clears, so a caller that keeps it across calls must copy it.
        /// </summary>
        public List<DeploymentMove> DoNewCountryDeployment(GameController.playerType player,
                                                           CountryID country)
        {
            DoChangeOfPhaseForHotSeatPlay(player, " DEPLOY UNITS FOR " +
                                          Enum.GetName(typeof(CountryID), country).ToUpper());

            // Undo is unavailable for as long as the controller is waiting on this request.
            undoToolStripButton.Enabled = false;

            // Both lists are reused from call to call, so they are emptied before new entries
            // arrive.
            deployMoves.Clear();

            playingPiecesToDeploy.Clear();

            // Populate the playingPiecesToDeploy list.
            GameState.GetListOfPlayingPiecesToDeploy(playingPiecesToDeploy, country);

            // Initialize nextPhase.
            nextPhase = false;

            // The mode is set before the wait so that input handled during DoEvents is treated as
            // deployment.
            currentUIMode = UIMode.DeployMode;

            europeEngulfedMapControl.DisplayMode = MapControl.displayMode.DeployNewCountry;

            europeEngulfedMapControl.ListOfPlayingPiecesToDeploy = playingPiecesToDeploy;

            // Kept in a field because the deployment target is needed by code that runs during the
            // wait below.
            countryBeingDeployedInto = country;

            // Invalidate only queues a repaint; it is painted with the new display mode when
            // DoEvents processes messages.
            europeEngulfedMapControl.Invalidate();

            // Runs on the UI thread, so nextPhase and exit can only change inside event handlers
            // dispatched by DoEvents; the loop ends when either becomes true.
            while (!exit && !nextPhase)
            {
                // Prevents freezing when mouse is over form.
                Application.DoEvents();
            }

            // Restored before returning so that later clicks are no longer taken as deployment
            // actions.
            currentUIMode = UIMode.Normal;

            return deployMoves;
        }

        /// <summary>
        /// Shows the interception dialog. While its result is Cancel, the form waits for the next
        /// phase and shows the same dialog again. The method returns true only for Yes, and false
        /// for any other result or when exit is set during a wait.
        /// </summary>
        public bool AskForNavalInterception(GameController.playerType player,
                                            SeaMoveOperationalMove seaMove)
        {
            DoChangeOfPhaseForHotSeatPlay(player, "NAVAL INTERCEPTION");

            undoToolStripButton.Enabled = false;

            AskForNavalInterceptionDialog askForNavalInterceptionDialog =
                new AskForNavalInterceptionDialog(seaMove, this);

            askForNavalInterceptionDialog.ShowDialog();

            // Set once before the loop; each pass through the loop waits in this mode.
            currentUIMode = UIMode.WaitingForNextPhase;

            while (askForNavalInterceptionDialog.DialogResult ==
                   DialogResult.Cancel)
            {
                // Cleared on every pass so that a nextPhase left over from an earlier wait does
                // not skip this one.
                nextPhase = false;

                while (!nextPhase && !exit)
                {
                    // Prevents freezing when mouse is over form.
                    Application.DoEvents();
                }

                if (exit)
                    return false;

                // Reuses the same dialog instance, whose new DialogResult is read again by the
                // loop condition.
                askForNavalInterceptionDialog.ShowDialog();
            }

            return (askForNavalInterceptionDialog.DialogResult ==
                    DialogResult.Yes);
        }

        /// <summary>
        /// Shows the naval combat report with the hit counts and the transported and lost pieces.
        /// It always returns true, whatever the dialog's result.
        /// </summary>
        public bool ReportNavalInterception(GameController.playerType player,
                                            RegionID regionID, int
                                            numFriendlyHitsOn6, int
                                            numFriendlyHitsOn56, int
                                            numEnemyHitsOn6, int
                                            numEnemyHitsOn56, List<PlayingPiece>
                                            piecesTransported, List<PlayingPiece>
                                            piecesLost)
        {
            DoChangeOfPhaseForHotSeatPlay(player, " NAVAL INTERCEPTION");

            undoToolStripButton.Enabled = false;

            NavalCombatDialog navalCombatDialog = new NavalCombatDialog(
                this, player, regionID, numFriendlyHitsOn6,
                numFriendlyHitsOn56, numEnemyHitsOn6, numEnemyHitsOn56,
                piecesTransported, piecesLost);

            navalCombatDialog.ShowDialog();

            return true;
        }

        /// <summary>
        /// Gathers the defender's choices before a battle. The first InitiateCombatDialog either
        /// asks for a Retry (wait and show again), or chooses to reinforce, or gives GSU selections
        /// and the retreat choice. When reinforcing, the form waits while reinforcements are
        /// collected into listOfReinforcements, copies them, and shows a second dialog for GSU
        /// selections. If exit is set during a Retry wait, the options are returned with
        /// retreatBeforeCombat false and nothing else filled in.
        /// </summary>
        public GameController.defenderOptions
            AskDefenderForDefenderOptions(GameController.playerType
                                          defendingPlayer,
                                          RegionID regionID,
                                          bool selectGSUs,
                                          bool breakThroughCombat,
                                          bool assault,
                                          List<CountryID> countriesSpendingSA,
                                          List<CombatMove>
                                          combatMovesAlreadyTaken)
        {
            DoChangeOfPhaseForHotSeatPlay(defendingPlayer, "");

            undoToolStripButton.Enabled = false;

            //Remember combat Moves for future reference.
            listOfCombatMovesTakenInCombatPhase.Clear();
            // Replaces the shared record of this phase's combat moves so that code running during
            // the waits can consult it.
            listOfCombatMovesTakenInCombatPhase.AddRange(combatMovesAlreadyTaken);

            GameController.defenderOptions defOptions = new GameController.defenderOptions();
            defOptions.retreatBeforeCombat = false;

            currentUIMode = UIMode.AskForDefenderOptions;

            // The player argument is the defender's opponent: an Allied defender gives AxisPlayer,
            // and any other value gives AlliedPlayer.
            InitiateCombatDialog initiateCombatDialog =
                new InitiateCombatDialog(regionID, this,
                                         (defendingPlayer ==
                                          GameController.playerType.AlliedPlayer) ?
                                          GameController.playerType.AxisPlayer :
                                         GameController.playerType.AlliedPlayer, false,
                                         selectGSUs, false, breakThroughCombat, countriesSpendingSA, assault);

            initiateCombatDialog.ShowDialog();

            // Retry means the player wants to return to the map; the same dialog is shown again
            // after the next phase signal.
            while (initiateCombatDialog.DialogResult == DialogResult.Retry)
            {
                nextPhase = false;
                // Set Ui mode
                currentUIMode = UIMode.AskForDefenderOptions;

                // Prevents freezing up UI
                while (!exit && !nextPhase)
                {
                    // Prevents freezing when mouse is over form.
                    Application.DoEvents();
                }

                if (exit)
                    return defOptions;

                initiateCombatDialog.ShowDialog();
            }

            // Cleared so that the reinforcement wait below does not end at once on the flag that
            // closed the Retry loop.
            nextPhase = false;

            if (initiateCombatDialog.ReinforceBeforeBattle)
            {
                defOptions.defenderReinforceBattle = true;

                currentUIMode = (defendingPlayer ==
                                 GameController.playerType.AlliedPlayer) ?
                                UIMode.AlliedReinforceBeforeCombat :
                                UIMode.AxisReinforceBeforeCombat;

                // The field keeps the spent special actions for use during the wait, while the
                // options get a copy made by the Dictionary constructor, so later changes to the
                // field do not alter the returned options.
                reinforceSAsSpent = initiateCombatDialog.GetReinforcementSAsSpent();
                defOptions.specialActionsSpentOnReinforcements =
                    new Dictionary<CountryID, int>(this.reinforceSAsSpent);

                // Reinforcement moves made during the wait are gathered into this list, so it must
                // be empty first.
                listOfReinforcements.Clear();

                reinforceBattleRegion = regionID;

                // Status text is the current game date followed by the battle region's name.
                toolStripCurrentStatusLabel.Text = 
                    GameTurn.GameDateToString(GetCurrentGameDate()) +
                    " Reinforce Battle in " + Enum.GetName(
                        regionID.GetType(), regionID);

                while (!exit && !nextPhase)
                {
                    // Prevents freezing when mouse is over form.
                    Application.DoEvents();
                }

                // Reset so that the next request that waits starts from false.
                nextPhase = false;

                // A copy is returned, so clearing listOfReinforcements on a later call does not
                // empty these moves.
                defOptions.defenderReinforceBattleMoves =
                    new List<OperationalMove>(listOfReinforcements);

                // Same arguments as the first dialog except that the sixth flag is true and no
                // assault argument is passed.
                InitiateCombatDialog newInitiateCombatDialog =
                    new InitiateCombatDialog(regionID, this,
                                             (defendingPlayer == GameController.playerType.AlliedPlayer) ?
                                             GameController.playerType.AxisPlayer :
                                             GameController.playerType.AlliedPlayer, false,
                                             selectGSUs, true, breakThroughCombat, countriesSpendingSA);

                newInitiateCombatDialog.ShowDialog();

                // In this branch retreatBeforeCombat keeps its initial false, since it is read
                // from the dialog only in the else branch.
                if (selectGSUs)
                    defOptions.defenderGSUSelections =
                        newInitiateCombatDialog.GetGSUSelections();
            }
            else
            {
                // GSU selections
                if (selectGSUs)
                    defOptions.defenderGSUSelections =
                        initiateCombatDialog.GetGSUSelections();

                // retreat before combat
                defOptions.retreatBeforeCombat =
                    initiateCombatDialog.RetreatBeforeCombat;
            }

            return defOptions;
        }

        /// <summary>
        /// Builds the Allied and Axis GSU lists for the region and shows the GSU results dialog,
        /// returning its casualty selections per country. In breakthrough combat only the
        /// attacker's lists are filtered by who spends special actions, and the defender's GSUs are
        /// all kept. Afterwards the GSUs matching OOSGroundSupportUnit are dropped from both lists.
        /// </summary>
        public Dictionary<CountryID, int> AskForGSUCombatCasualties(GameController.playerType playerAssigningCasualties,
                                                                    GameController.playerType defendingPlayer,
                                                                    RegionID regionID,
                                                                    Dictionary<CountryID, int> defendingGSUSelections,
                                                                    Dictionary<CountryID, int> attackingGSUSelections,
                                                                    List<int> defendingDieRolls,
                                                                    List<int> attackingDieRolls,
                                                                    bool breakThrough,
                                                                    List<CountryID> countriesSpendingSA)
        {
            DoChangeOfPhaseForHotSeatPlay(playerAssigningCasualties, "");

            undoToolStripButton.Enabled = false;

            List<GroundSupportUnit> alliedGSUs = new List<GroundSupportUnit>();
            List<GroundSupportUnit> axisGSUs = new List<GroundSupportUnit>();

            // Add the Allied GSUS that are on the map and in the battle. EXCLUDES OOs
            foreach (GroundSupportUnit gsu in
                     GetRegionsAlliedGSUList(regionID))
            {
                GroundSupportUnit tempGSU = gsu;

                // A breakthrough with a defender other than Allied means the Allies are attacking,
                // so their GSUs are filtered.
                if (breakThrough &&
                    defendingPlayer != GameController.playerType.AlliedPlayer)
                {
                    // Because && binds tighter than ||, this reads as: the owner spends an action,
                    // or USA spends one and the owner is FreeFrance. With countriesSpendingSA =
                    // [USA], USA and FreeFrance GSUs are kept and every other Allied GSU is
                    // skipped.
                    if (countriesSpendingSA.Contains(tempGSU.CountryOwner) ||
                        countriesSpendingSA.Contains(CountryID.USA) &&
                        tempGSU.CountryOwner == CountryID.FreeFrance)
                        alliedGSUs.Add(tempGSU);
                }
                else
                    alliedGSUs.Add(tempGSU);
            }

            // Add the Axis GSUs that are on the map and in the battle. EXCLUDES OOs
            foreach (GroundSupportUnit gsu in
                     GetRegionsAxisGSUList(regionID))
            {
                GroundSupportUnit tempGSU = gsu;

                if (breakThrough &&
                    defendingPlayer != GameController.playerType.AxisPlayer)
                {
                    // An Italian GSU is kept only if Italy spends an action; any non-Italian Axis
                    // GSU is kept only if Germany spends one. With [Germany], German GSUs stay and
                    // Italian ones go.
                    if ((tempGSU.CountryOwner == CountryID.Italy &&
                        countriesSpendingSA.Contains(tempGSU.CountryOwner)) ||
                        countriesSpendingSA.Contains(CountryID.Germany) &&
                        tempGSU.CountryOwner != CountryID.Italy)
                        axisGSUs.Add(tempGSU);
                }
                else
                    axisGSUs.Add(tempGSU);
            }

            // The method group is used as a Predicate, so every GSU for which OOSGroundSupportUnit
            // returns true is removed.
            alliedGSUs.RemoveAll(OOSGroundSupportUnit);
            axisGSUs.RemoveAll(OOSGroundSupportUnit);

            // The attacker's GSUs go first: an Allied defender gives the Axis list here and the
            // Allied list second. The die rolls likewise go attacking first, while the selections
            // go defending first. The boolean is true when the player assigning casualties is not
            // the defender.
            GSUResultsDialog gsuResultsDialog =
                new GSUResultsDialog((defendingPlayer ==
                                      GameController.playerType.AlliedPlayer) ?
                                     axisGSUs : alliedGSUs,
                                     (defendingPlayer ==
                                      GameController.playerType.AlliedPlayer) ?
                                     alliedGSUs : axisGSUs,
                                     attackingDieRolls,
                                     defendingDieRolls,
                                     defendingGSUSelections,
                                     attackingGSUSelections,
                                     !(playerAssigningCasualties == defendingPlayer),
                                     regionID);

            gsuResultsDialog.ShowDialog();

            return gsuResultsDialog.GetCombatCasualtySelections();
        }

        /// <summary>
        /// Works out the two sides, shows the combat dialog (waiting for the next phase and
        /// reshowing while it returns Cancel), then hands its infantry and armor hits to
        /// europeEngulfedGame.AskAttackerToAssignLosses and returns that result. If exit is set
        /// during a wait, an empty dictionary is returned.
        /// </summary>
        public Dictionary<PlayingPiece, int>
            DoDefenderCombat(GameController.playerType defendingPlayer,
                             RegionID regionID, bool assault,
                             Dictionary<CountryID, int> defendingGSUSelections,
                             Dictionary<CountryID, int> attackingGSUSelections,
                             bool counterAttack,
                             List<CountryID> countriesSpendingSAForBreakThroughCombat,
                             List<CombatMove> combatMovesAlreadyTaken)
        {
            DoChangeOfPhaseForHotSeatPlay(defendingPlayer, "");

            undoToolStripButton.Enabled = false;

            GameController.playerType attackingPlayer;
            GameController.playerType defPlayer;

            // With counterAttack, defPlayer stays defendingPlayer and the opponent attacks.
            // Otherwise the roles swap: for defendingPlayer Allied, defPlayer is Axis and
            // attackingPlayer is Allied.
            if (counterAttack)
            {
                defPlayer = defendingPlayer;
                attackingPlayer = (defendingPlayer == GameController.playerType.AlliedPlayer) ?
                                  GameController.playerType.AxisPlayer : GameController.playerType.AlliedPlayer;
            }
            else
            {
                defPlayer = (defendingPlayer == GameController.playerType.AlliedPlayer) ?
                        GameController.playerType.AxisPlayer : GameController.playerType.AlliedPlayer;
                attackingPlayer = defendingPlayer;
            }

            currentUIMode = UIMode.DoDefenderCombat;

            // Remember combat moves for future reference
            listOfCombatMovesTakenInCombatPhase.Clear();
            // Refreshes the shared record of this phase's combat moves for use while the dialog
            // and waits run.
            listOfCombatMovesTakenInCombatPhase.AddRange(combatMovesAlreadyTaken);

            // counterAttack is passed twice, and the form's random generator is shared with the
            // dialog.
            CombatDialog combatDialog =
                new CombatDialog(this, regionID, counterAttack, defPlayer, assault,
                attackingGSUSelections, defendingGSUSelections, counterAttack,
                countriesSpendingSAForBreakThroughCombat, random);

            combatDialog.ShowDialog();

            while (combatDialog.DialogResult == DialogResult.Cancel)
            {
                nextPhase = false;

                currentUIMode = UIMode.DoDefenderCombat;

                while (!exit && !nextPhase)
                {
                    // Prevents freezing when mouse is over form.
                    Application.DoEvents();
                }

                // Reset after the wait so that the next waiter starts clean.
                nextPhase = false;

                if (exit)
                    return new Dictionary<PlayingPiece, int>();

                combatDialog.ShowDialog();
            }

            // Both branches of the choice yield the opponent of defendingPlayer: with
            // counterAttack that is attackingPlayer, and without it defPlayer.
            return europeEngulfedGame.AskAttackerToAssignLosses(
                   counterAttack ? attackingPlayer : defPlayer,
                   regionID, assault,
                   defendingGSUSelections,
                   attackingGSUSelections,
                   combatDialog.InfantryHits,
                   combatDialog.ArmorHits,
                   counterAttack,
                   countriesSpendingSAForBreakThroughCombat,
                   combatMovesAlreadyTaken);
        }

        /// <summary>
        /// Shows the loss assignment dialog in passive combat mode and returns the losses it
        /// records per piece. With counterAttack the side passed to the dialog is flipped, so an
        /// Allied attackingPlayer becomes Axis, and the dialog's third argument is !counterAttack.
        /// </summary>
        public Dictionary<PlayingPiece, int>
            AskAttackerToAssignLosses(GameController.playerType attackingPlayer,
                                      RegionID regionID, bool assault,
                                      Dictionary<CountryID, int> defendingGSUSelections,
                                      Dictionary<CountryID, int> attackingGSUSelections,
                                      int numInfantryLosses, int numArmorLosses,
                                      bool counterAttack,
                                      List<CountryID> countriesSpendingSAInBattle,
                                      List<CombatMove> combatMovesAlreadyTaken)
        {
            DoChangeOfPhaseForHotSeatPlay(attackingPlayer, "");

            undoToolStripButton.Enabled = false;

            listOfCombatMovesTakenInCombatPhase.Clear();
            listOfCombatMovesTakenInCombatPhase.AddRange(combatMovesAlreadyTaken);

            currentUIMode = UIMode.CombatModePassive;

            GameController.playerType atkPlayer;

            // The ternary sends any value other than AlliedPlayer to AlliedPlayer, and
            // AlliedPlayer to AxisPlayer.
            if (counterAttack)
            {
                atkPlayer = (attackingPlayer == GameController.playerType.AlliedPlayer) ?
                             GameController.playerType.AxisPlayer : GameController.playerType.AlliedPlayer;
            }
            else
            {
                atkPlayer = attackingPlayer;
            }

            AssignCombatLossesDialog assignCombatLossesDialog =
                new AssignCombatLossesDialog(this, regionID, !counterAttack,
                                             atkPlayer, assault,
                                             attackingGSUSelections,
                                             defendingGSUSelections,
                                             numInfantryLosses, numArmorLosses,
                                             countriesSpendingSAInBattle);

            assignCombatLossesDialog.ShowDialog();

            return assignCombatLossesDialog.GetAssignedLosses();
        }
         
        /// <summary>
        /// Counterpart of AskAttackerToAssignLosses for the defender. The dialog gets counterAttack
        /// as is and null in place of a list of countries spending special actions.
        /// </summary>
        public Dictionary<PlayingPiece, int>
            AskDefenderToAssignLosses(GameController.playerType defendingPlayer,
                                      RegionID battleRegionID, bool assault,
                                      Dictionary<CountryID, int> defendingGSUSelections,
                                      Dictionary<CountryID, int> attackingGSUSelections,
                                      int numInfantryLosses, int numArmorLosses,
                                      bool counterAttack,
                                      List<CombatMove> combatMovesAlreadyTaken)
        {
            DoChangeOfPhaseForHotSeatPlay(defendingPlayer, "");

            undoToolStripButton.Enabled = false;

            listOfCombatMovesTakenInCombatPhase.Clear();
            listOfCombatMovesTakenInCombatPhase.AddRange(combatMovesAlreadyTaken);

            currentUIMode = UIMode.CombatModePassive;

            GameController.playerType defPlayer;

            // With counterAttack this maps Allied to Allied and any other value to Axis. Without
            // it the side flips, so an Allied defendingPlayer yields Axis.
            if (counterAttack)
            {
                defPlayer = (defendingPlayer == GameController.playerType.AlliedPlayer) ?
                             GameController.playerType.AlliedPlayer : GameController.playerType.AxisPlayer;
            }
            else
            {
                defPlayer = (defendingPlayer == GameController.playerType.AlliedPlayer) ?
                             GameController.playerType.AxisPlayer : GameController.playerType.AlliedPlayer;
            }

            AssignCombatLossesDialog assignCombatLossesDialog =
                new AssignCombatLossesDialog(this, battleRegionID,
                                             counterAttack, defPlayer,assault,
                                             attackingGSUSelections, defendingGSUSelections,
                                             numInfantryLosses, numArmorLosses, null);
                                      
            assignCombatLossesDialog.ShowDialog();
                                       
            return assignCombatLossesDialog.GetAssignedLosses();
        }
        
        /// <summary>
        /// Clears the retreat state, marks the battle region and enters the side's
        /// retreat-before-combat mode. It then waits until the phase ends and returns
        /// listOfRetreats as filled during the wait. The list is the form's field and is cleared on
        /// the next call.
        /// </summary>
        public List<OperationalMove>
            AskDefenderForRetreatBeforeCombatMoves(GameController.playerType defendingPlayer,
                                                   RegionID regionID,
                                                   List<CombatMove> combatMovesDuringPhase)
        {
            DoChangeOfPhaseForHotSeatPlay(defendingPlayer, "");

            undoToolStripButton.Enabled = false;
            
            // Dropped so that a sea retreat left unfinished by an earlier call is not carried into
            // this one.
            retreatSeaMoveInProgress = null;
            
            //Remember combat moves for future reference
            listOfCombatMovesTakenInCombatPhase.Clear();
            listOfCombatMovesTakenInCombatPhase.AddRange(combatMovesDuringPhase);
            listOfRetreats.Clear();
    
            // Emptied here with the retreats, though this method returns only listOfRetreats.
            listOfSAsToSpendForRetreats.Clear();
            
            // Set battle region on which to focus. shaded over etc.
            retreatBattleRegion = regionID;
            
            // Change UI
            currentUIMode = (defendingPlayer ==
                 GameController.playerType.AlliedPlayer) ?
                UIMode.AlliedRetreatBeforeCombat
                : UIMode.AxisRetreatBeforeCombat;
                
            europeEngulfedMapControl.Invalidate();
                
            // Initialize nextPhase.
            nextPhase = false;

            while (!exit && !nextPhase)
            {
                // Prevents freezing when mouse is over form.
                Application.DoEvents();
            }
            return listOfRetreats;
        }

        /// <summary>
        /// Offers the defender a counterattack only if every country that must spend a special
        /// action has one. Blocks and GSUs of the defending side in the region are mapped to
        /// support countries through GetEquivalentSupportCountry and collected without duplicates.
        /// If any count is 0, or the player answers No, the result has defenderCounterAttacked
        /// false. Otherwise the form waits for the counterattack moves, then asks for GSU
        /// selections and whether to assault.
        /// </summary>
        public GameController.defenderCounterAttackOptions
            AskDefenderForCounterAttack(GameController.playerType defendingPlayer,
                                        RegionID battleRegion,
                                        List<CombatMove> combatMovesAlreadyTaken)
        {
            bool enoughSpecialActions = true;

            // Change UI
            currentUIMode = (defendingPlayer ==
                             GameController.playerType.AlliedPlayer) ?
                            UIMode.AlliedCounterAttack : UIMode.AxisCounterAttack;

            // Note combat moves for future reference
            listOfCombatMovesTakenInCombatPhase.Clear();

            listOfCombatMovesTakenInCombatPhase.AddRange(combatMovesAlreadyTaken);

            // Despite their names, alliedBlocks and alliedGroundSupportUnits hold the defending
            // player's pieces, Axis or Allied.
            List<Block> alliedBlocks = (defendingPlayer ==
                                        GameController.playerType.AlliedPlayer) ?
                                       GetRegionsAlliedBlockList(battleRegion) :
                                       GetRegionsAxisBlockList(battleRegion);

            List<GroundSupportUnit> alliedGroundSupportUnits = (defendingPlayer ==
                                                                GameController.playerType.AlliedPlayer) ?
                                                               GetRegionsAlliedGSUList(battleRegion) :
                                                               GetRegionsAxisGSUList(battleRegion);

            List<CountryID> listOfSASToBeSpent = new List<CountryID>();

            europeEngulfedMapControl.Invalidate();

            counterAttackBattleRegion = battleRegion;

            // Kept in a field instead of a local, so code running during the wait below can add
            // moves to it.
            counterAttackingOptions = new GameController.defenderCounterAttackOptions();

            counterAttackingOptions.defenderCounterAttacked = false;
            
            CountryID gsuCountryID;

            // Make list of countries whose special actions need to be spent.
            foreach (Block alliedBlock in alliedBlocks)
            {
                gsuCountryID = CombatMove.GetEquivalentSupportCountry(
                               alliedBlock.CountryOwner);

                // A country is listed once even if several blocks map to it; two blocks whose
                // owners share a support country add one entry.
                if (!listOfSASToBeSpent.Contains(gsuCountryID))
                    listOfSASToBeSpent.Add(gsuCountryID);
            }

            foreach (GroundSupportUnit alliedGroundSupportUnit in
                     alliedGroundSupportUnits)
            {
                gsuCountryID =
                    CombatMove.GetEquivalentSupportCountry(
                        alliedGroundSupportUnit.CountryOwner);

                if (!listOfSASToBeSpent.Contains(gsuCountryID))
                    listOfSASToBeSpent.Add(gsuCountryID);
            }

            // Check if enough special actions to do counter attack
            foreach (CountryID countryID in listOfSASToBeSpent)
            {
                // If the region holds no defending pieces the list is empty and the check passes,
                // so the counterattack prompt is still shown.
                if (!(GetNumSpecialActions(countryID) > 0))
                {
                    enoughSpecialActions = false;
                    break;
                }
            }

            if (enoughSpecialActions)
            {
                // The hot-seat phase change and disabling undo happen only when a counterattack is
                // possible, not before the early return.
                DoChangeOfPhaseForHotSeatPlay(defendingPlayer, " COUNTERATTACK IN " +
                                              Enum.GetName(typeof(RegionID),
                                              battleRegion).ToUpper());

                undoToolStripButton.Enabled = false;

                if (MessageBox.Show(this, "Counter Attack in " +
                    Enum.GetName(battleRegion.GetType(), battleRegion),
                    "Counter-Attack", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    // Defender does counter attack
                    counterAttackingOptions.defenderCounterAttacked = true;

                    // Make empty dictionary and list of moves
                    counterAttackingOptions.defenderGSUSelections =
                        new Dictionary<CountryID, int>();

                    // Starts empty; it is left for code running during the wait to fill.
                    counterAttackingOptions.listOfCounterAttackingMoves =
                        new List<MovePieceOperationalMove>();

                    // The same list object that was checked above, not a copy.
                    counterAttackingOptions.specialActionsSpent =
                        listOfSASToBeSpent;

                    nextPhase = false;

                    while (!exit && !nextPhase)
                    {
                        // Prevents freezing when mouse is over form.
                        Application.DoEvents();
                    }

                    nextPhase = false;

                    // Unlike the pre-battle dialog, this one receives defendingPlayer itself
                    // rather than its opponent.
                    InitiateCombatDialog initiateCombatDialog =
                        new InitiateCombatDialog(battleRegion, this,
                                                 defendingPlayer,
                                                 true, true, false);

                    initiateCombatDialog.ShowDialog(this);

                    counterAttackingOptions.defenderGSUSelections =
                        initiateCombatDialog.GetGSUSelections();

                    // Assault is a separate Yes/No prompt asked after the GSU selections.
                    counterAttackingOptions.assault =
                        MessageBox.Show(this, "Assault in " +
                        Enum.GetName(battleRegion.GetType(), battleRegion),
                        "Counter-Attack", MessageBoxButtons.YesNo) ==
                        DialogResult.Yes;
                }
            }

            // Returns the field; members other than defenderCounterAttacked are left at their
            // defaults when no counterattack happens.
            return counterAttackingOptions;
        }

        /// <summary>
        /// Returns the map to normal display and returns whatever breakthrough choice the dialog
        /// reports.
        /// </summary>
        public GameController.breakThroughSelection
            AskForBreakThroughOption(GameController.playerType player,
                                     bool canBreakthroughCombat)
        {
            DoChangeOfPhaseForHotSeatPlay(player, "");

            undoToolStripButton.Enabled = false;

            europeEngulfedMapControl.DisplayMode = MapControl.displayMode.Normal;

            AskForBreakThroughDialog askForBreakThroughDialog =
                new AskForBreakThroughDialog(player, canBreakthroughCombat, this);

            askForBreakThroughDialog.ShowDialog();

            return askForBreakThroughDialog.GetSelection();
        }

        /// <summary>
        /// Stores the inputs the form needs while the player picks a breakthrough battle, enters
        /// the side's breakthrough mode, and waits. It returns breakThroughCombatMove, which stays
        /// null unless it is set during the wait, for example when exit ends the wait first.
        /// </summary>
        public CombatMove
            DoBreakThroughCombat(GameController.playerType player,
                                 List<CountryID> countriesSpendingSA,
                                 bool followingFromBreakThroughOps,
                                 RegionID breakThroughOpsRegion)
        {
            DoChangeOfPhaseForHotSeatPlay(player, "");

            undoToolStripButton.Enabled = false;

            breakThroughCombatMove = null;

            // A copy, so later changes to the caller's list do not reach the form's field.
            countriesSpendingSAForBreakThroughCombat =
                new List<CountryID>(countriesSpendingSA);

            this.followingFromBreakThroughOps = followingFromBreakThroughOps;

            this.breakThroughOpsRegion = breakThroughOpsRegion;

            // Invalidate only queues the repaint, so it is drawn with the display mode set just
            // below once DoEvents runs.
            europeEngulfedMapControl.Invalidate();

            if (player == GameController.playerType.AxisPlayer)
            {
                europeEngulfedMapControl.DisplayMode =
                    MapControl.displayMode.AxisInitialCombatPhase;

                currentUIMode = UIMode.AxisBreakthroughCombat;
            }
            else
            {
                europeEngulfedMapControl.DisplayMode =
                    MapControl.displayMode.AlliedInitialCombatPhase;

                currentUIMode = UIMode.AlliedBreakthroughCombat;
            }
                
            nextPhase = false;

            while (!exit && !nextPhase)
            {
                // Prevents freezing when mouse is over form.
                Application.DoEvents();
            }

            return breakThroughCombatMove;
        }

        /// <summary>
        /// Clears combatMoves, shows only the acting side's blocks, enters its initial combat mode
        /// and waits for the phase to end. It returns combatMoves, the form's own list, which the
        /// next call clears.
        /// </summary>
        public List<CombatMove>
            DoInitialCombatPhase(GameController.playerType player)
        {
            DoChangeOfPhaseForHotSeatPlay(player, "");

            undoToolStripButton.Enabled = false;

            combatMoves.Clear();

            europeEngulfedMapControl.Invalidate();

            if (player == GameController.playerType.AxisPlayer)
            {
                europeEngulfedMapControl.DisplayMode =
                    MapControl.displayMode.AxisInitialCombatPhase;

                europeEngulfedMapControl.HideAlliedBlocks();
                europeEngulfedMapControl.ShowAxisBlocks();
            }
            else
            {
                europeEngulfedMapControl.DisplayMode =
                    MapControl.displayMode.AlliedInitialCombatPhase;

                europeEngulfedMapControl.HideAxisBlocks();
                europeEngulfedMapControl.ShowAlliedBlocks();
            }

            // AxisPlayer gets the Axis mode; every other value gets the Allied one.
            if (player == GameController.playerType.AxisPlayer)
                currentUIMode = UIMode.AxisInitialCombatPhase;
            else
                currentUIMode = UIMode.AlliedInitialCombatPhase;

            nextPhase = false;

            while (!exit && !nextPhase)
            {
                // Prevents freezing when mouse is over form.
                Application.DoEvents();
            }

            return combatMoves;
        }

        /// <summary>
        /// Shows the surrender message only when surrenderHasBeenInformed is false, then sets it; a
        /// call made while it is true just clears it. Three calls in a row therefore show, skip,
        /// then show again. Poland gets a longer message than other countries.
        /// </summary>
        public void InformPlayerOfConquest(GameController.playerType player,
                                           CountryID country)
        {
            if (!surrenderHasBeenInformed)
            {
                DoChangeOfPhaseForHotSeatPlay(player, "");

                undoToolStripButton.Enabled = false;

                currentUIMode = UIMode.Normal;

                if (country == CountryID.Poland)
                    MessageBox.Show(this, Enum.GetName(country.GetType(), country) +
                                    " has surrendered. World shocked at the secret clause" +
                                    " of Nazi-Soviet non-agression pact allowing for Soviet" +
                                    " occupation of East Poland and Baltic States." +
                                    " Soviet Forces must occupy Baltic States, Brest-Litovsk," +
                                    " Lvov and Bessarabia.", "Nation Conquest", MessageBoxButtons.OK,
                                    MessageBoxIcon.Information);
                else
                    MessageBox.Show(this, Enum.GetName(country.GetType(), country) +
                                    " has surrendered", "Nation Conquest", MessageBoxButtons.OK,
                                    MessageBoxIcon.Information);


                surrenderHasBeenInformed = true;
            }
            else
                surrenderHasBeenInformed = false;
        }

        /// <summary>
        /// Asks whether to transfer fleets. On No it returns the emptied list at once, without
        /// changing the UI mode; on Yes it enters the side's fleet transfer mode and waits for the
        /// phase to end. It returns fleetTransfers, the form's own list.
        /// </summary>
        public List<FleetTransferMove>
            DoFleetPointTransfers(GameController.playerType player)
        {
            DoChangeOfPhaseForHotSeatPlay(player, "");

            undoToolStripButton.Enabled = false;

            fleetTransfers.Clear();

            // Clears any drag left from an earlier transfer phase.
            fleetPointBeingDragged = null;
            
            europeEngulfedMapControl.Invalidate();

            HideMapAccordingToPlayer(player);
            
            europeEngulfedMapControl.DisplayMode = MapControl.displayMode.Normal;
            
            if (EEMessageBox.Show("Do you wish to transfer fleets?", player) ==
                DialogResult.Yes)
            {
                if (player == GameController.playerType.AxisPlayer)
                    currentUIMode = UIMode.AxisFleetTransfer;
                else
                    currentUIMode = UIMode.AlliedFleetTransfer;

                nextPhase = false;

                while (!exit && !nextPhase)
                {
                    // Prevents freezing when mouse is over form.
                    Application.DoEvents();
                }
            }

            return fleetTransfers;
        }

        /// <summary>
        /// Picks a destination region for blocks forced out of an over-stacked fortress, lets the
        /// player choose the blocks, and turns each chosen block into a move from the fortress to
        /// that region. The moves are stamped with the current date, phase and sub-phase. Regions
        /// that no case matches keep the initial Crimea.
        /// </summary>
        public List<MovePieceOperationalMove> DoFortressOverStackMoves(GameController.playerType player, RegionID regionID, int numBlocksToMove)
        {
            DoChangeOfPhaseForHotSeatPlay(player, "");

            undoToolStripButton.Enabled = false;

            List<MovePieceOperationalMove> forcedMoveOperationalMoves = new List<MovePieceOperationalMove>();
            List<Block> selectedBlocks;

            RegionID defaultStartID = RegionID.Crimea;
            switch (regionID)
            {
                case RegionID.Leningrad:
                    defaultStartID = RegionID.Novgorod;
                    break;
                case RegionID.Sevastopol:
                    defaultStartID = RegionID.Crimea;
                    break;
                case RegionID.Tobruk:
                    defaultStartID = RegionID.Marmarica;
                    break;
                case RegionID.Gibraltar:
                    defaultStartID = RegionID.Andalucia;
                    break;
                // Malta goes to Sicily if Sicily is controlled by a country on the player's side
                // and holds no enemy blocks. Otherwise it goes to the first port region bordering
                // the Mediterranean Sea that passes the same test, or stays at Crimea if none
                // passes.
                case RegionID.Malta:
                    //Try Sicily first
                    if ((player == GameController.playerType.AlliedPlayer ? IsAlliedCountry(GetRegionControl(RegionID.Sicily)) : IsAxisCountry(GetRegionControl(RegionID.Sicily))) && (player == GameController.playerType.AlliedPlayer ? GetRegionsAxisBlockList(RegionID.Sicily).Count <= 0 : GetRegionsAlliedBlockList(RegionID.Sicily).Count <= 0))
                    {
                        defaultStartID = RegionID.Sicily;
                    }
                    else
                    {
                        //Try other possibilities. 
                        foreach (Edge<Region, Adjacency> edge in
                             MapInfo.GetEdgesFromRegion(RegionID.MediteraneanSea))
                        {
                            Region adjacentRegion;

                            // The sea may be at either end of an edge, so the other endpoint is
                            // taken as the neighbour.
                            if (edge.Start.RegionID != RegionID.MediteraneanSea)
                                adjacentRegion = edge.Start;
                            else
                                adjacentRegion = edge.End;

                            // Only sea-land adjacencies marked as ports are candidates.
                            if (edge.Data is SeaLandAdjacency)
                            {
                                if (((SeaLandAdjacency)edge.Data).Port)
                                {
                                    if ((player == GameController.playerType.AlliedPlayer ? IsAlliedCountry(GetRegionControl(adjacentRegion.RegionID)) : IsAxisCountry(GetRegionControl(adjacentRegion.RegionID))) && (player == GameController.playerType.AlliedPlayer ? GetRegionsAxisBlockList(adjacentRegion.RegionID).Count <= 0 : GetRegionsAlliedBlockList(adjacentRegion.RegionID).Count <= 0))
                                    {
                                        defaultStartID = adjacentRegion.RegionID;
                                        // Leaves the foreach only; the break after it then leaves
                                        // the switch.
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    break;
            }

            // The dialog lists the player's own blocks in the fortress region and is told how many
            // must leave.
            SelectFortressOverStackBlocks selectBlocksDialog = new SelectFortressOverStackBlocks(defaultStartID, numBlocksToMove, player == GameController.playerType.AxisPlayer ? GetRegionsAxisBlockList(regionID) : GetRegionsAlliedBlockList(regionID));
            selectBlocksDialog.ShowDialog(this);

            selectedBlocks = selectBlocksDialog.GetListOfBlocksSelected();

            // Every selected block gets the same destination, defaultStartID, and false as the
            // final constructor argument.
            foreach (Block block in selectedBlocks)
            {
                // move the blocks off to their new location.
                forcedMoveOperationalMoves.Add(new MovePieceOperationalMove(europeEngulfedGame.GetCurrentGameDate(),
                                                                        europeEngulfedGame.GetCurrentGamePhase(), europeEngulfedGame.GetCurrentGameSubPhase(), block,
                                                                        regionID, defaultStartID, false));
            }
            return forcedMoveOperationalMoves;
        }

        /// <summary>
        /// Asks the Axis player about the armistice and returns true only on Yes.
        /// </summary>
        public bool AskAxisPlayerForVichy()
        {
            DoChangeOfPhaseForHotSeatPlay(GameController.playerType.AxisPlayer,
                                          "");

            undoToolStripButton.Enabled = false;

            return MessageBox.Show("French military leaders and politicians" +
                                   " are requesting an armistice. Accept?", "Vichy France",
                                   MessageBoxButtons.YesNo) == DialogResult.Yes;
        }

        /// <summary>
        /// Returns the form to normal mode and display and repaints before showing the message, so
        /// the map is not left in a combat or deployment state.
        /// </summary>
        public void InformPlayer(GameController.playerType player, string information)
        {
            DoChangeOfPhaseForHotSeatPlay(player, "");

            undoToolStripButton.Enabled = false;

            currentUIMode = UIMode.Normal;

            europeEngulfedMapControl.DisplayMode = MapControl.displayMode.Normal;

            europeEngulfedMapControl.Invalidate();

            MessageBox.Show(information);
        }
     
        /// <summary>
        /// Tells the Axis player the Soviet up-front defense requirement failed, clears the
        /// redeployment list, enters the redeployment mode and waits for the phase to end. It
        /// returns the redeployments collected in the meantime.
        /// </summary>
        public List<SovietUpFrontDefenseRedeploymentMove> DoAxisRedeploymentOfSovietUpFrontDefenses()
        {
            DoChangeOfPhaseForHotSeatPlay(GameController.playerType.AxisPlayer, "");

            undoToolStripButton.Enabled = false;

            europeEngulfedMapControl.DisplayMode = MapControl.displayMode.Normal;
            europeEngulfedMapControl.Invalidate();
            MessageBox.Show(this, "The Soviet Up Front Defense requirement was not met. You may re-deploy units from within soviet home areas until the requirement is met.", "Soviet Up Front Defenses");

            nextPhase = false;

            listOfUpFrontDefenceRedeployments.Clear();

            currentUIMode = UIMode.AxisRedeploymentOfSovietUpFrontDefences;

            while (!exit && !nextPhase)
            {
                Application.DoEvents();
            }

            return listOfUpFrontDefenceRedeployments;
        }

        #endregion

        /// <summary>
        /// Only shows the victory dialog; no phase change or undo handling is done here.
        /// </summary>
        public void InformPlayerOfVictory(GameController.playerType player, GameController.Victory victory)
        {
            VictoryDialog victoryDialog = new VictoryDialog(player, victory);
            victoryDialog.ShowDialog();
        }

        /// <summary>
        /// Returns true if the Rumanian limit is exceeded (at the start of the turn
        /// doesn't count units that enter Germany).
        /// </summary>
        /// <returns></returns>
        private bool IsRumanianLimitExceeded()
        {
            // The limit is checked only when Germany and the USSR have not been at war since the
            // start of the turn; otherwise the result is false. Any Axis GSU in Ploesti or
            // Bucharest exceeds it at once. Otherwise German blocks in both regions are counted:
            // more than 3 in all or more than 1 armor exceeds it.
            if (!HasGermanyAndUSSRBeenAtWarSinceStartOfTurn())
            {
                int numGermanUnitsInRumania = 0;
                int numGermanArmorUnitsInRumania = 0;
                // The loop body returns on the first GSU, so these loops only test whether the
                // lists are empty, whatever the GSU's owner.
                foreach (GroundSupportUnit gsu in GetRegionsAxisGSUList(RegionID.Ploesti))
                {
                    //A german gsu is in Rumania
                    return true;
                }
                foreach (GroundSupportUnit gsu in GetRegionsAxisGSUList(RegionID.Bucharest))
                {
                    //A german gsu is in Rumania
                    return true;
                }
                // Only German-owned blocks count toward either total.
                foreach (Block block in GetRegionsAxisBlockList(RegionID.Ploesti))
                {
                    if (block.CountryOwner == CountryID.Germany)
                    {
                        numGermanUnitsInRumania++;
                        if (block.IsArmorClass())
                            numGermanArmorUnitsInRumania++;
                    }
                }
                foreach (Block block in GetRegionsAxisBlockList(RegionID.Bucharest))
                {
                    if (block.CountryOwner == CountryID.Germany)
                    {
                        numGermanUnitsInRumania++;
                        if (block.IsArmorClass())
                            numGermanArmorUnitsInRumania++;
                    }
                }
                // Example: 2 infantry and 1 armor give 3 and 1, so the result is false; 3 infantry
                // and 1 armor give 4, and 2 armor give an armor count of 2, so both of those are
                // true.
                if (numGermanUnitsInRumania > 3 || numGermanArmorUnitsInRumania > 1)
                    return true;
            }
            return false;
        }
    }
}
