/*
 * Drives the game's start-of-turn phases and whole turns through the controller, the dialogs and
 * the main form. Private members are read, written and invoked by name through the TestGame
 * helpers. Dice replaces the game's random source so that rolls come out as scripted. Each test
 * class builds a fresh 1939 campaign and takes its GameState from the controller, so a change made
 * to that state shows in what the controller, dialogs and form then do. GameControllerTurnTests
 * runs the campaign with scripted players that log every call, then checks the order of the
 * sub-phases.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Xunit;
using static EuropeEngulfed.NET.Tests.TestGame;
using R = EuropeEngulfed.NET.MapInfo.RegionID;
using C = EuropeEngulfed.NET.MapInfo.CountryID;
using P = EuropeEngulfed.NET.GameController.playerType;

namespace EuropeEngulfed.NET.Tests
{
    /// <summary>
    /// Dice that roll the given faces in turn (1 to 6), for the game's own random rolls.
    /// </summary>
    class Dice : Random
    {
        /// <summary>
        /// The scripted faces, each expected to be 1 to 6, are reused in a cycle once they run out.
        /// </summary>
        readonly int[] faces;
        int next;
        public Dice(params int[] faces) { this.faces = faces; }
        /// <summary>
        /// The requested maxValue is ignored, and the face minus one is returned so a roll stays
        /// 0-based like Random.Next. With faces (6, 1), the calls return 5, 0, 5, 0 and so on. Only
        /// this overload is scripted, so code that calls other Random members gets real random
        /// values.
        /// </summary>
        public override int Next(int maxValue) { return faces[next++ % faces.Length] - 1; }
    }

    /// <summary>
    /// The phases at the start of a player turn: weather, initial supply, strategic warfare and
    /// production, each through the classes the program joins them with.
    /// </summary>
    public class TurnStartPhasesTests
    {
        GameController game = new GameController();
        GameState state;

        /// <summary>
        /// xUnit creates a new instance for each test, so every test gets its own freshly set-up
        /// campaign and its own state.
        /// </summary>
        public TurnStartPhasesTests()
        {
            TestGame.Start();
            game.UnitTest_Setup39Campaign();
            state = game.UnitTest_GetGameState();
        }

        void RollWeather(params int[] faces)
        {
            // The controller's member named random is replaced, so the weather rolls in
            // DoWeatherDetermination come from these faces in order.
            Set(game, "random", new Dice(faces));
            // The arguments are kept in an array so they can be passed by reflection: variable
            // weather, then two zero die-roll values.
            object[] args = { MapInfo.gameDateWeatherType.variableWeather, 0u, 0u };
            Call(game, "DoWeatherDetermination", args);
        }

        [Fact]
        public void WeatherIsFixedBySomeDatesAndRolledForOthers()
        {
            // The opening turn is rolled with 6 then 1, and the eastern zone must come out clear.
            RollWeather(6, 1);
            Assert.Equal(GameState.Weather.Clear, state.CurrentEasternZoneWeather);

            GameTurn turn = state.CurrentGameTurn;
            // Seventeen increments step through the phases and sub-phases to the NovDev39 date,
            // which the next line checks before the rolls below.
            for (int i = 0; i < 17; i++)
                turn++;
            Assert.Equal(GameTurn.GameDate.NovDev39, turn.CurrentGameDate);
            // The same date is rolled twice with different faces, and each pair of faces gives its
            // own mix of zone weather.
            RollWeather(5, 2);
            Assert.Equal(GameState.Weather.Snow, state.CurrentWesternZoneWeather);
            Assert.Equal(GameState.Weather.Clear, state.CurrentSouthernZoneWeather);
            RollWeather(3, 3);
            Assert.Equal(GameState.Weather.Mud, state.CurrentEasternZoneWeather);
            Assert.Equal(GameState.Weather.LightMud, state.CurrentSouthernZoneWeather);
        }

        [Fact]
        public void TheSupplyCheckMarksBlocksCutOffFromTheirSourceOutOfSupply()
        {
            // The supply check fills this dictionary with the regions whose pieces rely on sea
            // supply, keyed by region and then by country.
            var seaSupply = new Dictionary<R, Dictionary<C, List<GameController.SeaSupplySolution>>>();
            game.UnitTest_DoAxisInitialSupplyCheckAndSetInitialWERPS(new Dictionary<C, List<Region>>(), seaSupply);
            // In the opening position, every Axis block in East Prussia is in supply.
            Assert.All(game.GetRegionsAxisBlockList(R.EastPrussia), b => Assert.False(b.OutOfSupply));

            // The German fleet points are moved out of the Baltic, so East Prussia loses the sea
            // route its supply depended on.
            var transfer = new FleetTransferMove(GameTurn.GameDate.SepOct39, GameTurn.GamePhase.AxisPlayerTurn, GameTurn.GameSubPhase.InitialSupplyDetermination, R.BalticSea, R.AtlanticOcean, C.Germany);
            state.ProcessListOfMoves(new List<Move> { transfer });
            // The dictionary is emptied so that only the second check's findings are asserted
            // below.
            seaSupply.Clear();
            // This time the check returns true, and East Prussia is both marked out of supply and
            // reported in the sea-supply dictionary.
            Assert.True(game.UnitTest_DoAxisInitialSupplyCheckAndSetInitialWERPS(new Dictionary<C, List<Region>>(), seaSupply));
            Assert.All(game.GetRegionsAxisBlockList(R.EastPrussia), b => Assert.True(b.OutOfSupply));
            Assert.True(seaSupply.ContainsKey(R.EastPrussia));
            // Only regions holding the reported country's pieces are reported.
            Assert.All(seaSupply, region => Assert.All(region.Value.Keys, country => Assert.Contains(game.GetRegionsAxisBlockList(region.Key), b => b.CountryOwner == country)));

            // With Gibraltar and Alexandria in Axis hands no supply route crosses the Red Sea.
            ((LandRegionState)state.GetRegionState(R.Gibraltar)).CountryControl = C.Italy;
            ((LandRegionState)state.GetRegionState(R.Alexandria)).CountryControl = C.Italy;
            ((LandRegionState)state.GetRegionState(R.Algiers)).AddBlock(new InfantryBlock(C.France, 3));
            // No assertion follows, so this part passes as long as the Allied check finishes
            // without throwing in this position.
            game.UnitTest_DoAlliedInitialSupplyCheckAndSetInitialWERPS(new Dictionary<C, List<Region>>(), seaSupply);
        }

        [Fact]
        public void AUnitSuppliedByASpecialActionKeepsItWhenItsSupplyIsOpenedAgain()
        {
            // The supply solution uses only the Baltic, with five supply points available in every
            // sea below.
            var baltic = new GameController.SeaSupplySolution(new List<SeaRegion> { (SeaRegion)MapInfo.GetRegion(R.BalticSea) });
            var item = new SupplySelectionDialog.supplySelectionItem(R.EastPrussia, new InfantryBlock(C.Germany, 3),
                SupplySelectionDialog.supplySelectionItemState.suppliedBySpecialAction, new List<GameController.SeaSupplySolution> { baltic }, true);
            var seaSupply = new Dictionary<R, int> { { R.BalticSea, 5 }, { R.AtlanticOcean, 5 }, { R.MediteraneanSea, 5 }, { R.BlackSea, 5 }, { R.RedSea, 5 } };
            // The dialog is only built and then disposed, so this checks that its constructor
            // alone leaves a special-action supply state on the item untouched.
            new UnitSupplySelectionDialog(item, seaSupply, true, new Dictionary<C, int> { { C.Germany, 1 } }).Dispose();
            Assert.Equal(SupplySelectionDialog.supplySelectionItemState.suppliedBySpecialAction, item.state);
        }

        [Fact]
        public void BombingWithoutInterceptionMeetsTheFlakAndCostsBombersAndWERPs()
        {
            // No German fighters, so no interception; flak level 4 rolls once for every 2 bombers.
            var dialog = new StrategicBombingWarfareDialog(P.AlliedPlayer, game, 10, 3, 0, 0, 0, 4, 30, GameState.Weather.Clear, GameTurn.GameDate.NovDev39, GameTurn.GamePhase.AxisPlayerTurn, false, false, false, new Dice(6));
            // Bombing is clicked first and then Continue after the flak, in the order the dialog
            // expects, which leaves the strategic warfare moves ready to be read.
            Call(dialog, "StrategicBombingButton_Click", null, EventArgs.Empty);
            Call(dialog, "ContinueAfterFlakFireButton_Click", null, EventArgs.Empty);
            List<StratWarfareMove> moves = dialog.GetListOfMoves();
            StratWarfareMove result = moves.Last();
            // All dice show 6, so every flak roll hits: 10 bombers at one roll per 2 give 5 rolls
            // and 5 bombers shot down. The WERP hits depend on further rolls, so only a range is
            // checked.
            Assert.Equal(5, result.NumBombersShotDownByFlak);
            Assert.InRange(result.WERPHits, 1, 5);

            // The state's bomber count is set to the dialog's starting 10, so processing the moves
            // can be checked as 10 minus 5.
            state.WesternAlliedBomberPoints = 10;
            int germanWERPs = state.CurrentGermanWERPs;
            state.ProcessListOfMoves(moves.Cast<Move>().ToList());
            Assert.Equal(5u, state.WesternAlliedBomberPoints);
            Assert.Equal(germanWERPs - result.WERPHits, state.CurrentGermanWERPs);
        }

        [Fact]
        public void AFlakLevelBuiltMarksTheTurnOfTheNextFlakBuildOnTheTurnTrack()
        {
            // The next German fleet may come in JanFeb40, the flak level built then a year later.
            Set(state, "currentGameTurn", new GameTurn(GameTurn.GameDate.JanFeb40, GameTurn.GamePhase.AxisPlayerTurn, GameTurn.GameSubPhase.Production));
            // A flak level is built during JanFeb40 production, which should put the next-flak
            // marker on the JanFeb41 box.
            state.BuildGermanFlakLevel();
            Bitmap marker = EEGraphics.GermanNextFlakAllowed;
            // The marker is swapped for a solid red bitmap of the same size, so its pixels can be
            // recognised in the painted map.
            EEGraphics.GermanNextFlakAllowed = new Bitmap(marker.Width, marker.Height);
            using (Graphics g = Graphics.FromImage(EEGraphics.GermanNextFlakAllowed))
                g.Clear(Color.Red);
            // The original bitmap is a static member that other tests and forms draw with, so it
            // is restored in finally even when an assertion fails.
            try
            {
                using (var form = FormPlaying(game))
                using (Bitmap painted = new Bitmap(3200, 2400))
                using (Graphics g = Graphics.FromImage(painted))
                {
                    MapControl map = Get<MapControl>(form, "europeEngulfedMapControl");
                    map.HideMap = false;
                    // An identity transform makes map coordinates equal bitmap pixels, so the
                    // turn-track point can be looked up directly in the painted image.
                    Set(map, "europeEngulfedMapTransform", new Matrix());
                    Call(map, "OnPaint", new PaintEventArgs(g, new Rectangle(0, 0, 3200, 2400)));
                    Point turn = Get<EuropeEngulfedColourMappedUIImage>(map, "europeEngulfedMapImage").GetTurnMarkerPoint(GameTurn.GameDate.JanFeb41);
                    // Pixels are searched one column in from the box, from ten marker heights
                    // above it to one below, so a marker drawn anywhere in that span is found.
                    Assert.Contains(Enumerable.Range(-10 * marker.Height, 11 * marker.Height),
                        dy => painted.GetPixel(turn.X + 1, turn.Y + 1 + dy).ToArgb() == Color.Red.ToArgb());
                }
            }
            finally
            {
                EEGraphics.GermanNextFlakAllowed = marker;
            }
        }

        [Fact]
        public void AReplacementStepIsTakenOnlyWhileTheWERPsLeftCoverItsCost()
        {
            using (var form = FormPlaying(game))
            {
                // The form is put into Axis production mode so that right-clicks on the map buy
                // replacement steps.
                Mode(form, "AxisProduction");
                var slovakia = (LandRegionState)state.GetRegionState(R.Slovakia);
                // Two blocks are removed so that the block left at index 0 is the one tested.
                slovakia.RemoveBlock(slovakia.GetBlockAt(0));
                slovakia.RemoveBlock(slovakia.GetBlockAt(0));
                Block block = slovakia.GetBlockAt(0);
                // At strength 1, the block can take a replacement step, whose cost for one step is
                // computed next.
                block.CurrentStrength = 1;
                int cost = ProductionMove.CreateBlockReplacementMove(GameTurn.GameDate.SepOct39, GameTurn.GamePhase.AxisPlayerTurn, C.Germany, block.getBlockType(), 1, R.Slovakia, block.MaxStrength).GetProductionMoveCost();
                // Two V2s bought in the production dialog leave exactly one step's cost.
                Set(form, "germanInitialWERPS", cost + 2);
                // Writing the changed object back through Set covers a value-typed field, where a
                // change made only through the copy Get returned would not reach the form.
                object bought = Get<object>(form, "axisProduction");
                bought.GetType().GetField("V2").SetValue(bought, 2);
                Set(form, "axisProduction", bought);
                // The remaining WERPs are recalculated from the initial WERPs minus what has been
                // bought, so the next click sees exactly one step's cost.
                Call(form, "SetAxisRemaingWERPSAndSpecialActions");

                var moves = Get<List<ProductionMove>>(form, "productionMoves");
                // The same right-click is made twice: the first click buys one replacement step.
                var rightClick = new MouseEventArgs(MouseButtons.Right, 1, 1021, 1264, 0);
                Call(form, "europeEngulfedMapControl_MouseUp", null, rightClick);
                Assert.Equal(ProductionMove.ProductionMoveType.blockReplacement, moves.Single().MoveType);
                // The second click must add nothing, because the WERPs left after the first step
                // no longer cover another one.
                Call(form, "europeEngulfedMapControl_MouseUp", null, rightClick);
                Assert.Single(moves);
            }
        }
    }

    /// <summary>
    /// GameController carries the 1939 campaign through whole turns with players that answer
    /// every call with no moves.
    /// </summary>
    public class GameControllerTurnTests
    {
        /// <summary>
        /// A player that answers every interface call with an empty or default result and logs the
        /// call. The test reads that log to see the order of the phases.
        /// </summary>
        class ScriptedPlayer : IPlayer
        {
            internal GameController Game;
            internal List<string> Calls = new List<string>();

            /// <summary>
            /// Each entry is the date, phase, sub-phase and calling member name, separated by
            /// spaces. CallerMemberName fills in the interface method's name without any code in
            /// the callers.
            /// </summary>
            T Note<T>(T answer, [CallerMemberName] string call = "")
            {
                Calls.Add(Game.GetCurrentGameDate() + " " + Game.GetCurrentGamePhase() + " " + Game.GetCurrentGameSubPhase() + " " + call);
                return answer;
            }

            public bool DisplayWeatherDetermination(P player, GameState.Weather southernWeather, GameState.Weather westernWeather, GameState.Weather easternWeather, MapInfo.gameDateWeatherType weatherType, uint axisDieRoll, uint alliedDieRoll)
            {
                // Ending the game when the JanFeb40 weather is shown stops Start39CampaignGame
                // after two whole turns. The Note after EndGame makes this weather call the last
                // entry in the log.
                if (Game.GetCurrentGameDate() == GameTurn.GameDate.JanFeb40)
                    Game.EndGame();
                return Note(true);
            }
            /// <summary>
            /// Void members pass a dummy 0 to Note only to log the call, and the value is
            /// discarded.
            /// </summary>
            public void DisplayCalculatingSupply(P player) { Note(0); }
            public List<StratWarfareMove> DoStrategicBombingWarfare(P player, uint originalWesternAlliedBombers, uint originalWesternAlliedFighters, uint WesternAlliedFlak, uint originalGermanBombers, uint originalGermanFighters, uint GermanFlak, uint targetedWERPProduction, GameState.Weather currentWesternWeather, GameTurn.GameDate currentGameDate, GameTurn.GamePhase currentGamePhase, bool upgradedEscorts, bool upgradeBombers) { return Note(new List<StratWarfareMove>()); }
            public bool ReportStrategicBombingWarfare(P player, uint originalWesternAlliedBombers, uint originalWesternAlliedFighters, uint WesternAlliedFlak, uint originalGermanBombers, uint originalGermanFighters, uint GermanFlak, uint targetedWERPProduction, GameState.Weather currentWesternWeather, GameTurn.GameDate currentGameDate, GameTurn.GamePhase currentGamePhase, bool upgradedEscorts, bool upgradeBombers, bool operationOverlord, int numEscortsShotDown, int numInterceptorsShotDownByEscorts, int numInterceptorsShotDownByBombers, int numBombersShotDownByInterceptors, int numBombersShotDownByFlak, int numStrategicBombHits) { return Note(true); }
            public StratWarfareMove DoStrategicUBoatWarfare(int numGermanUBoats, int numBritishASWLevel, int UKWERPProduction) { return Note(StratWarfareMove.CreateNewSubWarfareResultsMove(Game.GetCurrentGameDate(), numGermanUBoats, 0, 0)); }
            public bool ReportStrategicUBoatWarfare(int numGermanUBoats, int numBritishASWLevel, int UKWERPProduction, int numASWHits, int numWERPHits) { return Note(true); }
            public List<StratWarfareMove> DoStrategicVWeaponWarfare(int numV1s, int numV2s, int numFigthers, int flakLevel, int WERPs) { return Note(new List<StratWarfareMove>()); }
            public bool ReportStrategicVWeaponWarfare(int numV1s, int numV2s, int numFigthers, int flakLevel, int WERPs, int numV1sLaunched, int numV2sLaunched, int NumV1sShotDownByFighters, int NumV1sShotDownByFlak, int numWERPsShotDownByV1s, int numWERPsShotDownByV2s) { return Note(true); }
            public List<ProductionMove> DoAxisProductionPhase(Dictionary<C, List<Region>> countryValidSupplySources, int germanInitialWERPS, int ItalianInitialWERPS, int strategicWarfareLosses, int germanFleetMaintenance, int italianFleetMaintenance, int startingGermanSpecialActions, int maxGermanSpecialActions, int startingItalianSpecialActions, int maxItalianSpecialActions, bool germanFleetBuildAvailable, bool italianFleetBuildAvailable, bool FlakBuildable, bool V1BuildAvailable, bool V2BuildAvailable, bool PloestiRestrictionsInEffect, List<GameState.ForcePoolAdjustment> listOfForcePoolAdjustments) { return Note(new List<ProductionMove>()); }
            public List<ProductionMove> DoAlliedProductionPhase(Dictionary<C, List<Region>> countryValidSupplySources, int UKInitialWERPS, int frenchInitialWERPS, int USSRInitialWERPS, int USAInitialWERPS, int strategicWarfareLosses, int UKFleetMaintenance, int frenchFleetMaintenance, int USSRFleetMaintenance, int startingUKSpecialActions, int startingFrenchSpecialActions, int startingUSSRSpecialActions, int maxUSSRSpecialActions, int startingUSASpecialActions, int maxUSASpecialActions, bool UKFleetBuildAvailable, bool frenchFleetBuildAvailable, bool USAFleetBuildAvailable, bool USSRFleetBuildAvailable, bool FlakBuildable, bool ASWBuildAvailable, bool USAtWar, bool USSRAtWar, int lendLeaseFromUSAForUK, int lendLeaseFromUSAForUSSR, int maxBritishWERPsToUSSR, bool britishLendLeaseToUSSRHalved, int russianEmergencyConscriptionSteps, bool russianCadreBonusInEffect, bool russianProductionPenalty, bool britishProductionPenalty, bool russianEliteInfantryReinforcements, List<GameState.ForcePoolAdjustment> listOfForcePoolAdjustments, GameController.UKLendLease ukLendLease) { return Note(new List<ProductionMove>()); }
            public bool AskForStrategicWarfareInterception(P player) { return Note(false); }
            public List<SupplySelectionMove> DoSupplySelection(P player, bool finalSupply, Dictionary<R, Dictionary<C, List<GameController.SeaSupplySolution>>> regionsCountryOOSorUSingSeaToReturn, Dictionary<R, int> seaSupplyPoints) { return Note(new List<SupplySelectionMove>()); }
            public List<OperationalMove> DoInitialOps(P player) { return Note(new List<OperationalMove>()); }
            public List<OperationalMove> DoBreakThroughOps(P player, List<C> countriesSpendingSA) { return Note(new List<OperationalMove>()); }
            public List<StrategicMove> DoInitialStrategicMovement(P player) { return Note(new List<StrategicMove>()); }
            public List<DeploymentMove> DoNewCountryDeployment(P player, C country) { return Note(new List<DeploymentMove>()); }
            public bool AskForNavalInterception(P player, SeaMoveOperationalMove seaMove) { return Note(false); }
            public bool ReportNavalInterception(P player, R regionID, int numFriendlyHitsOn6, int numFriendlyHitsOn56, int numEnemyHitsOn6, int numEnemyHitsOn56, List<PlayingPiece> piecesTransported, List<PlayingPiece> piecesLost) { return Note(true); }
            /// <summary>
            /// The type argument is given explicitly because a bare null gives Note nothing to
            /// infer T from.
            /// </summary>
            public CombatMove DoBreakThroughCombat(P player, List<C> countriesSpendingSA, bool followingFromBreakThroughOps, R breakThroughOpsRegion) { return Note<CombatMove>(null); }
            public List<CombatMove> DoInitialCombatPhase(P player) { return Note(new List<CombatMove>()); }
            public GameController.defenderOptions AskDefenderForDefenderOptions(P defendingPlayer, R regionID, bool selectGSUs, bool breakThroughCombat, bool assault, List<C> countriesSpendingSA, List<CombatMove> combatMovesAlreadyTaken) { return Note(new GameController.defenderOptions()); }
            public Dictionary<C, int> AskForGSUCombatCasualties(P playerAssigningCasualties, P defendingPlayer, R regionID, Dictionary<C, int> defendingGSUSelections, Dictionary<C, int> attackingGSUSelections, List<int> defendingDieRolls, List<int> attackingDieRolls, bool breakThrough, List<C> countriesSpendingSA) { return Note(new Dictionary<C, int>()); }
            public Dictionary<PlayingPiece, int> DoDefenderCombat(P defendingPlayer, R regionID, bool assault, Dictionary<C, int> defendingGSUSelections, Dictionary<C, int> attackingGSUSelections, bool counterAttack, List<C> countriesSpendingSAForBreakThroughCombat, List<CombatMove> combatMovesAlreadyTaken) { return Note(new Dictionary<PlayingPiece, int>()); }
            public Dictionary<PlayingPiece, int> AskAttackerToAssignLosses(P attackingPlayer, R regionID, bool assault, Dictionary<C, int> defendingGSUSelections, Dictionary<C, int> attackingGSUSelections, int numInfantryLosses, int numArmorLosses, bool counterAttack, List<C> countriesSpendingSAInBattle, List<CombatMove> combatMovesAlreadyTaken) { return Note(new Dictionary<PlayingPiece, int>()); }
            public Dictionary<PlayingPiece, int> AskDefenderToAssignLosses(P defendingPlayer, R battleRegionID, bool assault, Dictionary<C, int> defendingGSUSelections, Dictionary<C, int> attackingGSUSelections, int numInfantryLosses, int numArmorLosses, bool counterAttack, List<CombatMove> combatMovesAlreadyTaken) { return Note(new Dictionary<PlayingPiece, int>()); }
            public List<OperationalMove> AskDefenderForRetreatBeforeCombatMoves(P defendingPlayer, R regionID, List<CombatMove> combatMovesAlreadyTaken) { return Note(new List<OperationalMove>()); }
            public GameController.defenderCounterAttackOptions AskDefenderForCounterAttack(P defendingPlayer, R battleRegion, List<CombatMove> combatMovesAlreadyTaken) { return Note(new GameController.defenderCounterAttackOptions()); }
            public GameController.breakThroughSelection AskForBreakThroughOption(P player, bool canBreakthroughCombat) { return Note(new GameController.breakThroughSelection()); }
            public List<StrategicMove> DoBreakThroughStrategicMovement(P player) { return Note(new List<StrategicMove>()); }
            public void InformPlayerOfConquest(P player, C country) { Note(0); }
            public List<FleetTransferMove> DoFleetPointTransfers(P player) { return Note(new List<FleetTransferMove>()); }
            public List<MovePieceOperationalMove> DoFortressOverStackMoves(P player, R regionID, int numBlocksToMove) { return Note(new List<MovePieceOperationalMove>()); }
            public bool AskAxisPlayerForVichy() { return Note(false); }
            public void InformPlayer(P player, string information) { Note(0); }
            public List<SovietUpFrontDefenseRedeploymentMove> DoAxisRedeploymentOfSovietUpFrontDefenses() { return Note(new List<SovietUpFrontDefenseRedeploymentMove>()); }
            public void InformPlayerOfVictory(P player, GameController.Victory victory) { Note(0); }
            public bool InformPlayerOfChangeOfPhase(P player, GameTurn.GameDate gameDate, GameTurn.GameSubPhase gameSubPhase, GameState gameStateToUpdate) { return Note(true); }
        }

        [Fact]
        public void TheCampaignRunsThroughEverySubPhaseOfTwoTurnsToTheThirdTurnsWeather()
        {
            TestGame.Start();
            var game = new GameController();
            var axis = new ScriptedPlayer { Game = game };
            // The Allies share the Axis player's list, so a single log records both players' calls
            // in the order the controller made them.
            var allies = new ScriptedPlayer { Game = game, Calls = axis.Calls };
            game.SetAxisPlayer(axis);
            game.SetAlliedPlayer(allies);

            // Runs synchronously until EndGame is called from the JanFeb40 weather display.
            game.Start39CampaignGame();

            string[] subPhases = { "InitialSupplyDetermination", "StrategicWarfare", "Production", "InitialOperationalMovement", "InitialStrategicMovement", "InitialCombat", "BreakThrough", "FinalSupplyDetermination" };
            // The Allies, with no special actions, are not asked for a breakthrough.
            var expected = subPhases.Select(s => "AxisPlayerTurn " + s).Concat(subPhases.Where(s => s != "BreakThrough").Select(s => "AlliedPlayerTurn " + s));
            // The prefix "NovDev39 A" keeps entries from both player turns, since both phase names
            // start with A, and drops the weather phase. Split index 1 is the phase and index 2
            // the sub-phase. Distinct keeps first appearances in order, so the comparison checks
            // the order of the sub-phases as well as which ones occur.
            var secondTurn = axis.Calls.Where(c => c.StartsWith("NovDev39 A")).Select(c => c.Split(' ')[1] + " " + c.Split(' ')[2]).Distinct();
            Assert.Equal(expected, secondTurn);
            // The log ends with the third turn's weather call, the one that ended the game.
            Assert.StartsWith("JanFeb40 WeatherDeterminationPhase", axis.Calls.Last());
        }
    }
}
