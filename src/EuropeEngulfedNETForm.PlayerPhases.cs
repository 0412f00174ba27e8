/*
 * Each player phase (production, operational movement, strategic movement) runs from this part of
 * the form. Every phase method resets shared form state: the move lists, the UI mode, the map
 * display mode and the undo button. It then shows any dialogs and blocks its caller in an
 * Application.DoEvents loop until a UI handler sets nextPhase or exit is set. It returns the list
 * of moves gathered meanwhile. The production phases also turn dialog purchases into
 * ProductionMove entries and queue each one's network string as it is added. The Allied
 * remaining-budget calculation and the Russian frontier check read the stored phase parameters and
 * the current block placement.
 */
namespace EuropeEngulfed.NET
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Windows.Forms;

    internal partial class EuropeEngulfedNETForm : Form, IPlayer, IGameStateInfoProvider
    {
        /// <summary>
        /// Recomputes what each Allied nation has left to spend and pushes the totals to the map
        /// control. It starts from the phase parameters stored by DoAlliedProductionPhase and the
        /// dialog result in alliedProduction, so it must run only after both are set. It then
        /// subtracts the cost of every move already in productionMoves, which makes it safe to call
        /// again after each map-made production move.
        /// </summary>
        private void SetAlliedRemaingWERPSAndSpecialActions()
        {
            List<MapInfo.CountryID> countriesUsingSA = new List<MapInfo.CountryID>();
            // Special actions left equal the starting count plus those bought in the dialog this
            // phase; unlimited-replacement moves in the loop below then use them up one by one.
            int remainingUKSA = startingUKSpecialActions + this.alliedProduction.UKSpecialActions;
            int remainingFrenchSA = this.startingFrenchSpecialActions + this.alliedProduction.frenchSpecialActions;
            int remainingUSSRSA = this.startingUSSRSpecialActions + this.alliedProduction.USSRSpecialActions;
            int remainingUSSA = this.startingUSASpecialActions + this.alliedProduction.USSpecialActions;
            // UK budget: initial WERPs less fleet maintenance and strategic warfare losses, less
            // the loan sent to the USSR, plus the US loan received, then less dialog purchases at
            // 5 per special action, 10 for flak, 10 for a fleet, 15 for ASW, 3 per fighter and 5
            // per bomber. Example: 100 initial, 5 maintenance, 10 losses, no loans, 2 special
            // actions and 2 fighters gives 100-5-10-10-6 = 69.
            int remainingUKWERPS = (((((((((this.UKInitialWERPS - this.UKFleetMaintenance) - this.strategicWarfareLosses) - this.alliedProduction.UKloanToUSSR) + this.alliedProduction.USloanToUK) - (this.alliedProduction.UKSpecialActions * 5)) - (this.alliedProduction.UKFlakBuild ? 10 : 0)) - (this.alliedProduction.UKFleetBuild ? 10 : 0)) - (this.alliedProduction.UKASWBuild ? 15 : 0)) - (this.alliedProduction.UKFighters * 3)) - (this.alliedProduction.UKbombers * 5);
            // France pays only fleet maintenance, 5 per special action and 10 for a fleet build;
            // strategic warfare losses are not taken from the French total.
            int remainingFrenchWERPs = ((this.frenchInitialWERPS - this.frenchFleetMaintenance) - (this.alliedProduction.frenchSpecialActions * 5)) - (this.alliedProduction.frenchFleetBuild ? 10 : 0);
            // The USSR receives the UK loan, halved with integer division when
            // britishLendLeaseToUSSRHalved is set (a loan of 15 arrives as 7), plus US lend-lease,
            // while the UK side above is charged the full loan.
            int remainingUSSRWERPs = (((this.USSRInitialWERPS - this.USSRFleetMaintenance) + (this.britishLendLeaseToUSSRHalved ? (((int)this.alliedProduction.UKloanToUSSR) / 2) : ((int)this.alliedProduction.UKloanToUSSR))) + ((int)this.alliedProduction.lendLeaseFromUSAToUSSR)) - (this.alliedProduction.USSRSpecialActions * 5) - (this.alliedProduction.USSRFleetBuild ? 10 : 0);
            // The US loan to the UK is only charged to the US total while the USA is at war; the
            // remaining terms mirror the UK costs for special actions, fleet, ASW, fighters and
            // bombers.
            int remainingUSWERPS = (((this.USAInitialWERPS - (this.IsNationAtWar(MapInfo.CountryID.USA) ? ((int)this.alliedProduction.USloanToUK) : 0)) - (this.alliedProduction.USSpecialActions * 5)) - (this.alliedProduction.USFleetBuild ? 10 : 0)) - (this.alliedProduction.USASWBuild ? 15 : 0) - (this.alliedProduction.USFighters * 3) - (this.alliedProduction.USbombers * 5);
            // Emergency conscription is tracked as a separate pool of steps, not WERPs, starting
            // from the steps granted for this phase.
            int remainingRussianCEWERPs = russianEmergencyConscriptionSteps;

            // Each production move lowers its own nation's WERPs by GetProductionMoveCost; an
            // unlimited-replacement move also uses one special action of that nation. Moves for
            // any other country are ignored here.
            foreach (ProductionMove move in productionMoves)
            {
                if (move.Country == MapInfo.CountryID.GreatBritain)
                {
                    if (move.MoveType == ProductionMove.ProductionMoveType.specialActionUnlimitedReplacement)
                    {
                        remainingUKSA--;
                    }
                    remainingUKWERPS -= move.GetProductionMoveCost();
                }
                else if (move.Country == MapInfo.CountryID.France)
                {
                    if (move.MoveType == ProductionMove.ProductionMoveType.specialActionUnlimitedReplacement)
                    {
                        remainingFrenchSA--;
                    }
                    remainingFrenchWERPs -= move.GetProductionMoveCost();
                }
                else if (move.Country == MapInfo.CountryID.USSR)
                {
                    if (move.MoveType == ProductionMove.ProductionMoveType.specialActionUnlimitedReplacement)
                    {
                        remainingUSSRSA--;
                    }
                    // A USSR move flagged as emergency conscription uses one conscription step
                    // instead of WERPs, so it never lowers the USSR WERP total.
                    if (move.RussianEmergencyConscription)
                    {
                        remainingRussianCEWERPs--;
                    }
                    else
                    {
                        remainingUSSRWERPs -= move.GetProductionMoveCost();
                    }
                }
                else if ((move.Country == MapInfo.CountryID.USA) || (move.Country == MapInfo.CountryID.FreeFrance))
                {
                    if (move.MoveType == ProductionMove.ProductionMoveType.specialActionUnlimitedReplacement)
                    {
                        remainingUSSA--;
                    }
                    remainingUSWERPS -= move.GetProductionMoveCost();
                }
            }
            // The totals are written as computed; nothing here clamps them, so overspending shows
            // up as negative values on the map control.
            this.europeEngulfedMapControl.CurrentUKWERPs = remainingUKWERPS;
            this.europeEngulfedMapControl.CurrentFrenchWERPs = remainingFrenchWERPs;
            this.europeEngulfedMapControl.CurrentUSSRWERPs = remainingUSSRWERPs;
            this.europeEngulfedMapControl.CurrentUSWERPs = remainingUSWERPS;
            this.europeEngulfedMapControl.CurrentUKSA = remainingUKSA;
            this.europeEngulfedMapControl.CurrentFrenchSA = remainingFrenchSA;
            this.europeEngulfedMapControl.CurrentUSSRSA = remainingUSSRSA;
            this.europeEngulfedMapControl.CurrentUSSA = remainingUSSA;
            this.europeEngulfedMapControl.CurrentUSSREmergencyConscription = remainingRussianCEWERPs;
        }

        //ProductionPhase
        public List<ProductionMove> DoAxisProductionPhase(Dictionary<MapInfo.CountryID, List<Region>> countryValidSupplySources, int germanInitialWERPS, int ItalianInitialWERPS, int strategicWarfareLosses, int germanFleetMaintenance, int italianFleetMaintenance, int startingGermanSpecialActions, int maxGermanSpecialActions, int startingItalianSpecialActions, int maxItalianSpecialActions, bool germanFleetBuildAvailable, bool italianFleetBuildAvailable, bool FlakBuildable, bool V1BuildAvailable, bool V2BuildAvailable, bool PloestiRestrictionsInEffect, List<GameState.ForcePoolAdjustment> listOfForcePoolAdjustments)
        {
            // Resets the state shared with the UI handlers before the phase starts: no weather
            // display, no undo, axis production mode, and empty production moves and
            // unlimited-replacement regions, so that nothing from an earlier phase is returned or
            // charged again.
            this.weatherDeterminationPhaseDisplayed = false;
            this.DoChangeOfPhaseForHotSeatPlay(GameController.playerType.AxisPlayer, "");
            this.undoToolStripButton.Enabled = false;
            this.currentUIMode = UIMode.AxisProduction;
            this.productionMoves.Clear();
            this.UnlimitedReplacementRegions.Clear();
            this.Invalidate();
            // The parameters are copied into fields because the UI handlers and the
            // remaining-budget calculation run during the wait loop below and read them from there
            // rather than from this call.
            this.countryValidSupplySources = countryValidSupplySources;
            this.germanInitialWERPS = germanInitialWERPS;
            this.ItalianInitialWERPS = ItalianInitialWERPS;
            this.strategicWarfareLosses = strategicWarfareLosses;
            this.germanFleetMaintenance = germanFleetMaintenance;
            this.italianFleetMaintenance = italianFleetMaintenance;
            this.startingGermanSpecialActions = startingGermanSpecialActions;
            this.maxGermanSpecialActions = maxGermanSpecialActions;
            this.startingItalianSpecialActions = startingItalianSpecialActions;
            this.maxItalianSpecialActions = maxItalianSpecialActions;
            this.germanFleetBuildAvailable = germanFleetBuildAvailable;
            this.italianFleetBuildAvailable = italianFleetBuildAvailable;
            this.FlakBuildable = FlakBuildable;
            this.V1BuildAvailable = V1BuildAvailable;
            this.V2BuildAvailable = V2BuildAvailable;
            this.PloestiRestrictionsInEffect = PloestiRestrictionsInEffect;

            // The dialog receives the same budget inputs plus the current German U-boat points,
            // cast to int from the game's value.
            AxisProductionDialog productionDialog = new AxisProductionDialog(germanInitialWERPS, germanFleetMaintenance, strategicWarfareLosses, 0, ItalianInitialWERPS, italianFleetMaintenance, 0, startingGermanSpecialActions, maxGermanSpecialActions, startingItalianSpecialActions, maxItalianSpecialActions, germanFleetBuildAvailable, italianFleetBuildAvailable, FlakBuildable, V1BuildAvailable, V2BuildAvailable,(int) this.europeEngulfedGame.GetGermanUBoatPoints());
            // axisProduction is assigned before the modal ShowDialog and again after it closes, so
            // the field holds the dialog's information at close time, which the purchase moves
            // below are built from.
            axisProduction = productionDialog.dialogInfo;
            productionDialog.ShowDialog();
            axisProduction = productionDialog.dialogInfo;

            // The map switches to production display before the remaining totals are set, so the
            // totals appear as soon as the player returns to the map.
            this.europeEngulfedMapControl.DisplayMode = MapControl.displayMode.AxisProduction;
            this.SetAxisRemaingWERPSAndSpecialActions();
            // The force pool dialog is shown only when the game reports adjustments for this turn;
            // an empty list skips it.
            if (listOfForcePoolAdjustments.Count > 0)
            {
                ForcePoolAdditionsDialog forceAdjustmentDialog = new ForcePoolAdditionsDialog(this.europeEngulfedGame.GetCurrentGameDate(), listOfForcePoolAdjustments);
                forceAdjustmentDialog.ShowDialog();
            }

            // nextPhase is cleared first, then DoEvents pumps window messages so the player can
            // click the map while this call blocks the game controller. The loop ends when a
            // handler sets nextPhase or the form sets exit.
            this.nextPhase = false;
            while (((!this.exit) && (!this.nextPhase)))
            {
                Application.DoEvents();
            }
            // The date and phase are read after the wait loop and stamped on every purchase move
            // built below.
            GameTurn.GameDate CurrentGameDate = this.europeEngulfedGame.GetCurrentGameDate();
            GameTurn.GamePhase CurrentGamePhase = this.europeEngulfedGame.GetCurrentGamePhase();

            // Dialog purchases are appended after any moves the player made on the map during the
            // wait loop, so the returned list holds map moves first and then purchases in this
            // fixed order. Each add is followed by queueing the network string of the last
            // element, which is the move just added.
            if (axisProduction.bombers > 0)
            {
                this.productionMoves.Add(ProductionMove.CreateStratWarfarePurchaseMove(CurrentGameDate, CurrentGamePhase, MapInfo.CountryID.Germany, ProductionMove.ProductionMoveType.bombers, axisProduction.bombers));
                this.networkMessagesToSend.Enqueue(this.productionMoves[this.productionMoves.Count - 1].GetStringForNetworkMessage());
            }
            if (axisProduction.fighters > 0)
            {
                this.productionMoves.Add(ProductionMove.CreateStratWarfarePurchaseMove(CurrentGameDate, CurrentGamePhase, MapInfo.CountryID.Germany, ProductionMove.ProductionMoveType.fighters, axisProduction.fighters));
                this.networkMessagesToSend.Enqueue(this.productionMoves[this.productionMoves.Count - 1].GetStringForNetworkMessage());
            }
            if (axisProduction.germanFleetBuild)
            {
                // A German fleet build is always placed in the Baltic Sea and an Italian one in
                // the Mediterranean; the dialog picks no region for either.
                this.productionMoves.Add(ProductionMove.CreateNewFleetMove(CurrentGameDate, CurrentGamePhase, MapInfo.CountryID.Germany, MapInfo.RegionID.BalticSea));
                this.networkMessagesToSend.Enqueue(this.productionMoves[this.productionMoves.Count - 1].GetStringForNetworkMessage());
            }

            // Special actions become one separate move per action, each with its own network
            // message, rather than a single move with a count.
            if (axisProduction.germanSpecialActions > 0)
            {
                for (int i = 0; i < axisProduction.germanSpecialActions; i++)
                {
                    this.productionMoves.Add(ProductionMove.CreateSpecialActionMove(CurrentGameDate, CurrentGamePhase, MapInfo.CountryID.Germany));
                    this.networkMessagesToSend.Enqueue(this.productionMoves[this.productionMoves.Count - 1].GetStringForNetworkMessage());
                }
            }

            if (axisProduction.italianFleetBuild)
            {
                this.productionMoves.Add(ProductionMove.CreateNewFleetMove(CurrentGameDate, CurrentGamePhase, MapInfo.CountryID.Italy, MapInfo.RegionID.MediteraneanSea));
                this.networkMessagesToSend.Enqueue(this.productionMoves[this.productionMoves.Count - 1].GetStringForNetworkMessage());
            }
            if (axisProduction.italianSpecialActions > 0)
            {
                for (int i = 0; i < axisProduction.italianSpecialActions; i++)
                {
                    this.productionMoves.Add(ProductionMove.CreateSpecialActionMove(CurrentGameDate, CurrentGamePhase, MapInfo.CountryID.Italy));
                    this.networkMessagesToSend.Enqueue(this.productionMoves[this.productionMoves.Count - 1].GetStringForNetworkMessage());
                }
            }
            if (axisProduction.UBoats > 0)
            {
                this.productionMoves.Add(ProductionMove.CreateStratWarfarePurchaseMove(CurrentGameDate, CurrentGamePhase, MapInfo.CountryID.Germany, ProductionMove.ProductionMoveType.uboats, axisProduction.UBoats));
                this.networkMessagesToSend.Enqueue(this.productionMoves[this.productionMoves.Count - 1].GetStringForNetworkMessage());
            }
            if (axisProduction.V1 > 0)
            {
                this.productionMoves.Add(ProductionMove.CreateStratWarfarePurchaseMove(CurrentGameDate, CurrentGamePhase, MapInfo.CountryID.Germany, ProductionMove.ProductionMoveType.V1, axisProduction.V1));
                this.networkMessagesToSend.Enqueue(this.productionMoves[this.productionMoves.Count - 1].GetStringForNetworkMessage());
            }
            if (axisProduction.V2 > 0)
            {
                this.productionMoves.Add(ProductionMove.CreateStratWarfarePurchaseMove(CurrentGameDate, CurrentGamePhase, MapInfo.CountryID.Germany, ProductionMove.ProductionMoveType.V2, axisProduction.V2));
                this.networkMessagesToSend.Enqueue(this.productionMoves[this.productionMoves.Count - 1].GetStringForNetworkMessage());
            }
            if (axisProduction.germanFlakBuild)
            {
                // Flak is a yes/no build, so it is recorded with a quantity of 1.
                this.productionMoves.Add(ProductionMove.CreateStratWarfarePurchaseMove(CurrentGameDate, CurrentGamePhase, MapInfo.CountryID.Germany, ProductionMove.ProductionMoveType.flak, 1));
                this.networkMessagesToSend.Enqueue(this.productionMoves[this.productionMoves.Count - 1].GetStringForNetworkMessage());
            }
            // The map returns to normal display before the list is handed back; the caller
            // receives the same list object this form keeps in productionMoves.
            this.europeEngulfedMapControl.DisplayMode = MapControl.displayMode.Normal;
            return this.productionMoves;
        }

        public List<ProductionMove> DoAlliedProductionPhase(Dictionary<MapInfo.CountryID, List<Region>> countryValidSupplySources, int UKInitialWERPS, int frenchInitialWERPS, int USSRInitialWERPS, int USAInitialWERPS, int strategicWarfareLosses, int UKFleetMaintenance, int frenchFleetMaintenance, int USSRFleetMaintenance, int startingUKSpecialActions, int startingFrenchSpecialActions, int startingUSSRSpecialActions, int maxUSSRSpecialActions, int startingUSASpecialActions, int maxUSASpecialActions, bool UKFleetBuildAvailable, bool frenchFleetBuildAvailable, bool USAFleetBuildAvailable, bool USSRFleetBuildAvailable, bool FlakBuildable, bool ASWBuildAvailable, bool USAtWar, bool USSRAtWar, int lendLeaseFromUSAForUK, int lendLeaseFromUSAForUSSR, int maxBritishWERPsToUSSR, bool britishLendLeaseToUSSRHalved, int russianEmergencyConscriptionSteps, bool russianCadreBonusInEffect, bool russianProductionPenalty, bool britishProductionPenalty, bool russianEliteInfantryReinforcements, List<GameState.ForcePoolAdjustment> listOfForcePoolAdjustments, GameController.UKLendLease ukLendLease)
        {
            // The same reset as the Axis phase: clears the production moves and
            // unlimited-replacement regions so that SetAlliedRemaingWERPSAndSpecialActions and the
            // returned list start empty.
            this.weatherDeterminationPhaseDisplayed = false;
            this.DoChangeOfPhaseForHotSeatPlay(GameController.playerType.AlliedPlayer, "");
            this.undoToolStripButton.Enabled = false;
            this.currentUIMode = UIMode.AlliedProduction;
            this.productionMoves.Clear();
            this.UnlimitedReplacementRegions.Clear();
            this.Invalidate();
            // Stored in fields for the UI handlers and for SetAlliedRemaingWERPSAndSpecialActions,
            // which reads the initial WERPs, maintenance, starting special actions, halving flag
            // and conscription steps from these fields.
            this.countryValidSupplySources = countryValidSupplySources;
            this.UKInitialWERPS = UKInitialWERPS;
            this.frenchInitialWERPS = frenchInitialWERPS;
            this.USSRInitialWERPS = USSRInitialWERPS;
            this.USAInitialWERPS = USAInitialWERPS;
            this.strategicWarfareLosses = strategicWarfareLosses;
            this.UKFleetMaintenance = UKFleetMaintenance;
            this.frenchFleetMaintenance = frenchFleetMaintenance;
            this.USSRFleetMaintenance = USSRFleetMaintenance;
            this.startingUKSpecialActions = startingUKSpecialActions;
            this.startingFrenchSpecialActions = startingFrenchSpecialActions;
            this.startingUSSRSpecialActions = startingUSSRSpecialActions;
            this.maxUSSRSpecialActions = maxUSSRSpecialActions;
            this.startingUSASpecialActions = startingUSASpecialActions;
            this.maxUSASpecialActions = maxUSASpecialActions;
            this.UKFleetBuildAvailable = UKFleetBuildAvailable;
            this.frenchFleetBuildAvailable = frenchFleetBuildAvailable;
            this.USAFleetBuildAvailable = USAFleetBuildAvailable;
            this.USSRFleetBuildAvailable = USSRFleetBuildAvailable;
            this.FlakBuildable = FlakBuildable;
            this.ASWBuildAvailable = ASWBuildAvailable;
            this.USAtWar = USAtWar;
            this.USSRAtWar = USSRAtWar;
            this.lendLeaseFromUSAForUK = lendLeaseFromUSAForUK;
            this.lendLeaseFromUSAForUSSR = lendLeaseFromUSAForUSSR;
            this.maxBritishWERPsToUSSR = maxBritishWERPsToUSSR;
            this.britishLendLeaseToUSSRHalved = britishLendLeaseToUSSRHalved;
            this.russianEmergencyConscriptionSteps = russianEmergencyConscriptionSteps;
            this.russianCadreBonusInEffect = russianCadreBonusInEffect;
            this.russianProductionPenalty = russianProductionPenalty;
            this.britishProductionPenalty = britishProductionPenalty;
            this.russianEliteInfantryReinforcements = russianEliteInfantryReinforcements;
            this.ukLendLease = ukLendLease;
            // The free elite infantry notice is shown before the production dialog, so the player
            // knows of it while spending.
            if (this.russianEliteInfantryReinforcements)
                MessageBox.Show(this, "Russia receives 4 4-step Elite Infantry Reinforcements free of WERP cost", "Jan/Feb 42 Russian Elite Reinforcements", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

            // The dialog is also told whether Great Britain is at war. Emergency conscription is
            // offered only when the USSR is at war, not conquered, has never taken it and has no
            // steps pending. A separate flag tells the dialog whether conscription steps are
            // already in hand.
            AlliedProductionDialog productionDialog = new AlliedProductionDialog(UKInitialWERPS, frenchInitialWERPS, USSRInitialWERPS, USAInitialWERPS, strategicWarfareLosses, UKFleetMaintenance, frenchFleetMaintenance, USSRFleetMaintenance, startingUKSpecialActions, startingFrenchSpecialActions, startingUSSRSpecialActions, maxUSSRSpecialActions, startingUSASpecialActions, maxUSASpecialActions, UKFleetBuildAvailable, frenchFleetBuildAvailable, USAFleetBuildAvailable, USSRFleetBuildAvailable, FlakBuildable, ASWBuildAvailable, USAtWar, USSRAtWar, lendLeaseFromUSAForUK, lendLeaseFromUSAForUSSR, this.IsNationAtWar(MapInfo.CountryID.GreatBritain), maxBritishWERPsToUSSR, britishLendLeaseToUSSRHalved,
                                                                                                                                      (this.IsNationAtWar(MapInfo.CountryID.USSR) && !this.IsNationConquered(MapInfo.CountryID.USSR) && !this.europeEngulfedGame.HasRussianEmergencyConscriptionBeenTaken() && (this.russianEmergencyConscriptionSteps == 0)),
                                                                                                                                      (this.russianEmergencyConscriptionSteps > 0),
                                                                                                                                      this.ukLendLease);
            // Unlike the Axis phase, alliedProduction is read only after the dialog closes, so it
            // is unset or stale while the dialog is open.
            productionDialog.ShowDialog();
            alliedProduction = productionDialog.productionInfo;

            // Choosing emergency conscription grants the first turn's steps. This must happen
            // before the remaining totals are set below so the display shows them.
            if (this.alliedProduction.instituteRussianEmergency)
                this.russianEmergencyConscriptionSteps = ProductionMove.RUSSIAN_EMERGENCYCONSCRIPTION_TURN1;
            // Display mode is switched before the totals are computed so the Allied budgets show
            // on the map straight away.
            this.europeEngulfedMapControl.DisplayMode = MapControl.displayMode.AlliedProduction;
            this.SetAlliedRemaingWERPSAndSpecialActions();

            // The force pool dialog appears only when there are adjustments, after the budgets are
            // in place.
            if (listOfForcePoolAdjustments.Count > 0)
            {
                ForcePoolAdditionsDialog forceAdjustmentDialog = new ForcePoolAdditionsDialog(this.europeEngulfedGame.GetCurrentGameDate(), listOfForcePoolAdjustments);
                forceAdjustmentDialog.ShowDialog();
            }

            // The same blocking wait as the Axis phase: UI handlers add map moves to
            // productionMoves until nextPhase or exit is set.
            this.nextPhase = false;
            while (((!this.exit) && (!this.nextPhase)))
            {
                Application.DoEvents();
            }
            GameTurn.GameDate CurrentGameDate = this.europeEngulfedGame.GetCurrentGameDate();
            GameTurn.GamePhase CurrentGamePhase = this.europeEngulfedGame.GetCurrentGamePhase();

            // Purchases follow the map moves in a fixed order: France, then UK, US and USSR.
            // French and USSR fleets go to the region chosen in the dialog, while UK and US fleets
            // always go to the Atlantic Ocean. Each add is paired with queueing that move's
            // network string.
            if (alliedProduction.frenchFleetBuild)
            {
                this.productionMoves.Add(ProductionMove.CreateNewFleetMove(CurrentGameDate, CurrentGamePhase, MapInfo.CountryID.France, alliedProduction.frenchFleetBuildRegion));
                this.networkMessagesToSend.Enqueue(this.productionMoves[this.productionMoves.Count - 1].GetStringForNetworkMessage());
            }
            if (alliedProduction.frenchSpecialActions > 0)
            {
                for (int i = 0; i < alliedProduction.frenchSpecialActions; i++)
                {
                    this.productionMoves.Add(ProductionMove.CreateSpecialActionMove(CurrentGameDate, CurrentGamePhase, MapInfo.CountryID.France));
                    this.networkMessagesToSend.Enqueue(this.productionMoves[this.productionMoves.Count - 1].GetStringForNetworkMessage());
                }
            }
            if (alliedProduction.UKASWBuild)
            {
                // ASW and flak are yes/no builds and are recorded with a quantity of 1.
                this.productionMoves.Add(ProductionMove.CreateStratWarfarePurchaseMove(CurrentGameDate, CurrentGamePhase, MapInfo.CountryID.GreatBritain, ProductionMove.ProductionMoveType.ASW, 1));
                this.networkMessagesToSend.Enqueue(this.productionMoves[this.productionMoves.Count - 1].GetStringForNetworkMessage());
            }
            if (alliedProduction.UKbombers > 0)
            {
                this.productionMoves.Add(ProductionMove.CreateStratWarfarePurchaseMove(CurrentGameDate, CurrentGamePhase, MapInfo.CountryID.GreatBritain, ProductionMove.ProductionMoveType.bombers, alliedProduction.UKbombers));
                this.networkMessagesToSend.Enqueue(this.productionMoves[this.productionMoves.Count - 1].GetStringForNetworkMessage());
            }
            if (alliedProduction.UKFighters > 0)
            {
                this.productionMoves.Add(ProductionMove.CreateStratWarfarePurchaseMove(CurrentGameDate, CurrentGamePhase, MapInfo.CountryID.GreatBritain, ProductionMove.ProductionMoveType.fighters, alliedProduction.UKFighters));
                this.networkMessagesToSend.Enqueue(this.productionMoves[this.productionMoves.Count - 1].GetStringForNetworkMessage());
            }
            if (alliedProduction.UKFlakBuild)
            {
                this.productionMoves.Add(ProductionMove.CreateStratWarfarePurchaseMove(CurrentGameDate, CurrentGamePhase, MapInfo.CountryID.GreatBritain, ProductionMove.ProductionMoveType.flak, 1));
                this.networkMessagesToSend.Enqueue(this.productionMoves[this.productionMoves.Count - 1].GetStringForNetworkMessage());
            }
            if (alliedProduction.UKFleetBuild)
            {
                this.productionMoves.Add(ProductionMove.CreateNewFleetMove(CurrentGameDate, CurrentGamePhase, MapInfo.CountryID.GreatBritain, MapInfo.RegionID.AtlanticOcean));
                this.networkMessagesToSend.Enqueue(this.productionMoves[this.productionMoves.Count - 1].GetStringForNetworkMessage());
            }
            if (alliedProduction.UKSpecialActions > 0)
            {
                // One special action move is added per purchased action, matching the
                // one-per-action charging in SetAlliedRemaingWERPSAndSpecialActions.
                for (int i = 0; i < alliedProduction.UKSpecialActions; i++)
                {
                    this.productionMoves.Add(ProductionMove.CreateSpecialActionMove(CurrentGameDate, CurrentGamePhase, MapInfo.CountryID.GreatBritain));
                    this.networkMessagesToSend.Enqueue(this.productionMoves[this.productionMoves.Count - 1].GetStringForNetworkMessage());
                }
            }
            if (alliedProduction.USASWBuild)
            {
                this.productionMoves.Add(ProductionMove.CreateStratWarfarePurchaseMove(CurrentGameDate, CurrentGamePhase, MapInfo.CountryID.USA, ProductionMove.ProductionMoveType.ASW, 1));
                this.networkMessagesToSend.Enqueue(this.productionMoves[this.productionMoves.Count - 1].GetStringForNetworkMessage());
            }
            if (alliedProduction.USbombers > 0)
            {
                this.productionMoves.Add(ProductionMove.CreateStratWarfarePurchaseMove(CurrentGameDate, CurrentGamePhase, MapInfo.CountryID.USA, ProductionMove.ProductionMoveType.bombers, alliedProduction.USbombers));
                this.networkMessagesToSend.Enqueue(this.productionMoves[this.productionMoves.Count - 1].GetStringForNetworkMessage());
            }
            if (alliedProduction.USFighters > 0)
            {
                this.productionMoves.Add(ProductionMove.CreateStratWarfarePurchaseMove(CurrentGameDate, CurrentGamePhase, MapInfo.CountryID.USA, ProductionMove.ProductionMoveType.fighters, alliedProduction.USFighters));
                this.networkMessagesToSend.Enqueue(this.productionMoves[this.productionMoves.Count - 1].GetStringForNetworkMessage());
            }
            if (alliedProduction.USFleetBuild)
            {
                this.productionMoves.Add(ProductionMove.CreateNewFleetMove(CurrentGameDate, CurrentGamePhase, MapInfo.CountryID.USA, MapInfo.RegionID.AtlanticOcean));
                this.networkMessagesToSend.Enqueue(this.productionMoves[this.productionMoves.Count - 1].GetStringForNetworkMessage());
            }
            if (alliedProduction.USSpecialActions > 0)
            {
                for (int i = 0; i < alliedProduction.USSpecialActions; i++)
                {
                    this.productionMoves.Add(ProductionMove.CreateSpecialActionMove(CurrentGameDate, CurrentGamePhase, MapInfo.CountryID.USA));
                    this.networkMessagesToSend.Enqueue(this.productionMoves[this.productionMoves.Count - 1].GetStringForNetworkMessage());
                }
            }
            if (alliedProduction.USSRFleetBuild)
            {
                this.productionMoves.Add(ProductionMove.CreateNewFleetMove(CurrentGameDate, CurrentGamePhase, MapInfo.CountryID.USSR, alliedProduction.USSRFleetBuildRegion));
                this.networkMessagesToSend.Enqueue(this.productionMoves[this.productionMoves.Count - 1].GetStringForNetworkMessage());
            }
            if (alliedProduction.USSRSpecialActions > 0)
            {
                for (int i = 0; i < alliedProduction.USSRSpecialActions; i++)
                {
                    this.productionMoves.Add(ProductionMove.CreateSpecialActionMove(CurrentGameDate, CurrentGamePhase, MapInfo.CountryID.USSR));
                    this.networkMessagesToSend.Enqueue(this.productionMoves[this.productionMoves.Count - 1].GetStringForNetworkMessage());
                }
            }
            // Returns the form's own productionMoves list, which now holds both the map moves and
            // the dialog purchases.
            return this.productionMoves;
        }

        /// <summary>
        /// Shows the acting side's blocks and hides the opponent's. Any player other than the Axis
        /// player is treated as the Allied player.
        /// </summary>
        private void HideMapAccordingToPlayer(GameController.playerType player)
        {
            if (player == GameController.playerType.AxisPlayer)
            {
                this.europeEngulfedMapControl.HideAlliedBlocks();
                this.europeEngulfedMapControl.ShowAxisBlocks();
            }
            else
            {
                this.europeEngulfedMapControl.HideAxisBlocks();
                this.europeEngulfedMapControl.ShowAlliedBlocks();
            }
        }

        /// <summary>
        /// Asks through a modal dialog whether to intercept; only a Yes result counts, so No or
        /// closing the dialog returns false.
        /// </summary>
        public bool AskForStrategicWarfareInterception(GameController.playerType player)
        {
            StrategicWarFighterInterceptionDialog dialog = new StrategicWarFighterInterceptionDialog(player, this.europeEngulfedGame);
            return dialog.ShowDialog() == DialogResult.Yes;
        }

        //Operational Phase
        public List<OperationalMove> DoInitialOps(GameController.playerType player)
        {
            // Prepares operational movement: the map gets the form's OperationalMoves list, and
            // the list is then cleared in place, so the map and the form share one empty list. Any
            // unfinished sea or airborne move is dropped so it cannot carry over from an earlier
            // phase.
            this.DoChangeOfPhaseForHotSeatPlay(player, "");
            this.undoToolStripButton.Enabled = false;
            this.europeEngulfedMapControl.DisplayMode = MapControl.displayMode.OperationalMovement;
            this.europeEngulfedMapControl.ListOfOpsMoves = this.OperationalMoves;
            // Only the initial operations phase forces the map to be visible again.
            this.europeEngulfedMapControl.HideMap = false;
            this.OperationalMoves.Clear();
            this.seaMoveInProgress = null;
            this.airborneMoveInProgress = null;
            this.europeEngulfedMapControl.ListOfOpsMoves = this.OperationalMoves;
            this.europeEngulfedMapControl.Invalidate();
            if (player == GameController.playerType.AxisPlayer)
                this.currentUIMode = UIMode.AxisInitialOps;
            else
                this.currentUIMode = UIMode.AlliedInitialOps;
            // Blocks until the player ends the phase, then restores normal display and returns the
            // shared list of moves made during the loop.
            this.nextPhase = false;
            while (((!this.exit) && (!this.nextPhase)))
            {
                Application.DoEvents();
            }
            this.europeEngulfedMapControl.DisplayMode = MapControl.displayMode.Normal;
            return this.OperationalMoves;
        }

        public List<OperationalMove> DoBreakThroughOps(GameController.playerType player, List<MapInfo.CountryID> countriesSpendingSA)
        {
            // Same reset as initial operations, with two additions: the target-region flag is
            // cleared, and the countries spending special actions are copied so later changes to
            // the caller's list do not reach the handlers.
            this.DoChangeOfPhaseForHotSeatPlay(player, "");
            this.undoToolStripButton.Enabled = false;
            this.europeEngulfedMapControl.DisplayMode = MapControl.displayMode.OperationalMovement;
            this.europeEngulfedMapControl.ListOfOpsMoves = this.OperationalMoves;
            this.OperationalMoves.Clear();
            this.seaMoveInProgress = null;
            this.airborneMoveInProgress = null;
            this.europeEngulfedMapControl.ListOfOpsMoves = this.OperationalMoves;
            this.europeEngulfedMapControl.Invalidate();
            this.targetRegionSelected = false;
            this.countriesSpendingSAForBreakThroughOpsMove = new List<MapInfo.CountryID>(countriesSpendingSA);
            if (player == GameController.playerType.AxisPlayer)
                this.currentUIMode = UIMode.AxisBreakthroughOpsMovement;
            else
                this.currentUIMode = UIMode.AlliedBreakthroughOpsMovement;
            // Waits for nextPhase or exit while the handlers fill OperationalMoves, then restores
            // normal display and returns that list.
            this.nextPhase = false;
            while (((!this.exit) && (!this.nextPhase)))
            {
                Application.DoEvents();
            }
            this.europeEngulfedMapControl.DisplayMode = MapControl.displayMode.Normal;
            return this.OperationalMoves;
        }

        public List<StrategicMove> DoBreakThroughStrategicMovement(GameController.playerType player)
        {
            // Clears the strategic move list and selects the breakthrough strategic UI mode and
            // the matching side's strategic map display; unlike the operational phases, the
            // display mode is left as it is when this returns.
            this.DoChangeOfPhaseForHotSeatPlay(player, "");
            this.undoToolStripButton.Enabled = false;
            this.listOfStrategicMoves.Clear();
            if (player == GameController.playerType.AxisPlayer)
            {
                this.currentUIMode = UIMode.AxisBreakthroughStrat;
                this.europeEngulfedMapControl.DisplayMode = MapControl.displayMode.AxisStratMove;
            }
            else
            {
                this.currentUIMode = UIMode.AlliedBreakthroughStrat;
                this.europeEngulfedMapControl.DisplayMode = MapControl.displayMode.AlliedStratMove;
            }

            // The handlers add to listOfStrategicMoves during the wait; the same list object is
            // returned.
            this.nextPhase = false;
            while (((!this.exit) && (!this.nextPhase)))
            {
                Application.DoEvents();
            }
            return this.listOfStrategicMoves;
        }

        /// <summary>
        /// Checks the Soviet frontier garrison rule and reports the details through the two ref
        /// flags and the caller's list, which is cleared first. The rule applies only while Poland
        /// is conquered and the USSR is not yet at war; otherwise both flags stay true, the list
        /// stays empty and the result is true.
        /// </summary>
        private bool CheckRussianUpFrontDefenseRequirement(ref bool blockRequirementMet, ref bool GSURequirementMet, List<MapInfo.RegionID> emptyUpFrontRegions)
        {
            blockRequirementMet = true;
            GSURequirementMet = true;
            emptyUpFrontRegions.Clear();
            if (this.IsNationConquered(MapInfo.CountryID.Poland) && (!this.IsNationAtWar(MapInfo.CountryID.USSR)))
            {
                int numOfHomelandBlocks = 0;
                int numOfUpFrontBlocks = 0;
                int tempNumber;
                // Each of the four frontier regions is counted for Allied blocks, and any with no
                // Allied block at all is recorded as empty.
                tempNumber = this.GetRegionsAlliedBlockList(MapInfo.RegionID.Bessarabia).Count;
                if (tempNumber == 0)
                    emptyUpFrontRegions.Add(MapInfo.RegionID.Bessarabia);
                numOfUpFrontBlocks += tempNumber;
                tempNumber = this.GetRegionsAlliedBlockList(MapInfo.RegionID.Lvov).Count;
                if (tempNumber == 0)
                    emptyUpFrontRegions.Add(MapInfo.RegionID.Lvov);
                numOfUpFrontBlocks += tempNumber;
                tempNumber = this.GetRegionsAlliedBlockList(MapInfo.RegionID.BrestLitovsk).Count;
                if (tempNumber == 0)
                    emptyUpFrontRegions.Add(MapInfo.RegionID.BrestLitovsk);
                numOfUpFrontBlocks += tempNumber;
                tempNumber = this.GetRegionsAlliedBlockList(MapInfo.RegionID.Lithuania).Count;
                if (tempNumber == 0)
                    emptyUpFrontRegions.Add(MapInfo.RegionID.Lithuania);
                numOfUpFrontBlocks += tempNumber;

                // Before Jan/Feb 41 an empty frontier region does not count against the rule; the
                // block and GSU tests below still apply.
                if (this.GetCurrentGameDate() < GameTurn.GameDate.JanFeb41)
                    emptyUpFrontRegions.Clear();

                // Scans every land region, counting Allied blocks in Soviet home regions plus
                // Latvia and Estonia. Any Allied GSU in one of these regions fails the GSU
                // requirement.
                foreach (MapInfo.RegionID currentRegionID in Enum.GetValues(typeof(MapInfo.RegionID)))
                {
                    if (MapInfo.IsLandRegion(currentRegionID))
                    {
                        LandRegion currentRegion = ((LandRegion)MapInfo.GetRegion(currentRegionID));
                        if ((currentRegion.HomeRegion && (currentRegion.OriginalCountry == MapInfo.CountryID.USSR)) || (currentRegionID == MapInfo.RegionID.Latvia || currentRegionID == MapInfo.RegionID.Estonia))
                        {
                            numOfHomelandBlocks += this.GetRegionsAlliedBlockList(currentRegionID).Count;
                            if (this.GetRegionsAlliedGSUList(currentRegionID).Count > 0)
                                GSURequirementMet = false;
                        }
                    }
                }

                // Passes when Allied blocks in the four frontier regions are at least as many as
                // those in the Soviet home regions, Latvia and Estonia, since 2*A < H + A reduces
                // to A < H.
                if ((numOfUpFrontBlocks * 2) < (numOfHomelandBlocks + numOfUpFrontBlocks))
                    blockRequirementMet = false;
            }

            // True only when the block count passes, no GSU sits in the counted home regions, and
            // no frontier region is left empty. Example: 3 frontier blocks against 5 in the home
            // regions gives 6 < 8, so the block requirement fails.
            return (blockRequirementMet && (GSURequirementMet != false) && (emptyUpFrontRegions.Count <= 0));
        }
        /// <summary>
        /// Gives a yes/no warning signal by running the full check and inverting it, so true means
        /// the frontier requirement is not met. The detailed flags and empty-region list are built
        /// locally and discarded.
        /// </summary>
        public bool ShouldWarnAboutRussianUpFrontDefenseRequirement()
        {
            List<MapInfo.RegionID> emptyUpFrontRegions = new System.Collections.Generic.List<MapInfo.RegionID>();
            bool blockRequirementMet = true;
            bool GSURequirementMet = true;

            return !this.CheckRussianUpFrontDefenseRequirement(ref blockRequirementMet, ref GSURequirementMet, emptyUpFrontRegions);
        }

        public List<StrategicMove> DoInitialStrategicMovement(GameController.playerType player)
        {
            // Initial strategic movement clears the shared strategic move list and picks the
            // side's strategic map display and UI mode. It then waits for the handlers to finish
            // and returns the moves they added.
            this.DoChangeOfPhaseForHotSeatPlay(player, "");
            this.undoToolStripButton.Enabled = false;
            this.listOfStrategicMoves.Clear();
            if (player == GameController.playerType.AxisPlayer)
            {
                this.europeEngulfedMapControl.DisplayMode = MapControl.displayMode.AxisStratMove;
            }
            else
            {
                this.europeEngulfedMapControl.DisplayMode = MapControl.displayMode.AlliedStratMove;
            }
            if (player == GameController.playerType.AxisPlayer)
                this.currentUIMode = UIMode.AxisInitialStrat;
            else
                this.currentUIMode = UIMode.AlliedInitialStrat;
            this.nextPhase = false;
            while (((!this.exit) && (!this.nextPhase)))
            {
                Application.DoEvents();
            }
            return this.listOfStrategicMoves;
        }
    }
}
