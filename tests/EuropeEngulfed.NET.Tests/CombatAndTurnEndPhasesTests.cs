/*
 * Checks the phases that close a player turn (combat, breakthrough, fortress overstack, conquest
 * and victory) and the undo and history tools, each starting from a fresh 1939 campaign. The
 * constructor builds the controller, takes its GameState and wraps both in a form in play. Tests
 * change the state directly or through ProcessListOfMoves, then read the result through the
 * controller, the form or a dialog. Private members are reached by name through the TestGame
 * helpers Get, Set, Call and Mode. Most tests compare one query before and after a single change,
 * to show which condition turns a rule on or off.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static EuropeEngulfed.NET.Tests.TestGame;
using R = EuropeEngulfed.NET.MapInfo.RegionID;
using C = EuropeEngulfed.NET.MapInfo.CountryID;
using P = EuropeEngulfed.NET.GameController.playerType;

namespace EuropeEngulfed.NET.Tests
{
    /// <summary>
    /// The phases at the end of a player turn (combat, breakthrough, fortress overstack,
    /// conquest, victory) and the tools around the turn (undo, history), through the classes the
    /// program joins them with: GameController, GameState, the moves, the form's handlers and
    /// the combat dialogs.
    /// </summary>
    public class CombatAndTurnEndPhasesTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance of the class for each fact, so every test gets its own
        /// controller and its own setup.
        /// </summary>
        GameController game = new GameController();
        /// <summary>
        /// The constructor fills this and the form. Tests change this state and then read the
        /// results through game and form, so all three must share the same live state.
        /// </summary>
        GameState state;
        EuropeEngulfedNETForm form;

        /// <summary>
        /// The order matters: TestGame.Start runs before any game object is used, the campaign is
        /// set up before its state is taken, and the form is built last over that state.
        /// </summary>
        public CombatAndTurnEndPhasesTests()
        {
            TestGame.Start();
            game.UnitTest_Setup39Campaign();
            state = game.UnitTest_GetGameState();
            form = FormPlaying(game);
        }

        /// <summary>
        /// xUnit calls this after each fact, so every test's form and its window handles are
        /// released.
        /// </summary>
        public void Dispose() { form.Dispose(); }

        /// <summary>
        /// The cast throws InvalidCastException for any region whose state is not a
        /// LandRegionState, so only land regions may be passed.
        /// </summary>
        LandRegionState Region(R region) { return (LandRegionState)state.GetRegionState(region); }

        /// <summary>
        /// Every move built here is dated Sep-Oct 1939 in the Axis initial operational movement
        /// sub-phase, whichever side owns the piece. It is used for Polish blocks too.
        /// </summary>
        static MovePieceOperationalMove Step(PlayingPiece piece, R from, R to)
        {
            return new MovePieceOperationalMove(GameTurn.GameDate.SepOct39, GameTurn.GamePhase.AxisPlayerTurn, GameTurn.GameSubPhase.InitialOperationalMovement, piece, from, to, false);
        }

        /// <summary>
        /// Counts strength steps, not blocks: blocks of strength 4 and 3 give 7. Only the Allied
        /// list is summed, so Axis blocks in the same region are ignored.
        /// </summary>
        int StepsIn(R region)
        {
            return game.GetRegionsAlliedBlockList(region).Sum(b => (int)b.CurrentStrength);
        }

        // Combat.

        [Fact]
        public void TheAttackersDiceScoreHitsThatTheDefenderTakesAsStepLosses()
        {
            // Moving a Silesian block into Lodz contests the region, so the combat below has an
            // Axis attacker.
            state.ProcessListOfMoves(new List<Move> { Step(Region(R.Silesia).GetBlockAt(0), R.Silesia, R.Lodz) });
            // With a Dice built from 1, DoFireAll scores no hits; the dialog below, with a Dice
            // built from 6, scores three infantry hits.
            var misses = new CombatDialog(form, R.Lodz, true, P.AxisPlayer, false, null, null, false, new Dice(1));
            Call(misses, "DoFireAll");
            Assert.Equal(0, misses.InfantryHits + misses.ArmorHits);

            var hits = new CombatDialog(form, R.Lodz, true, P.AxisPlayer, false, null, null, false, new Dice(6));
            Call(hits, "DoFireAll");
            Assert.Equal(3, hits.InfantryHits);
            // Losses go onto the move first. The state changes only when the move is processed.
            var combat = new CombatMove(GameTurn.GameDate.SepOct39, GameTurn.GamePhase.AxisPlayerTurn, GameTurn.GameSubPhase.InitialCombat, R.Lodz, P.AxisPlayer);
            // The loss dialog maps each defending piece to the steps it loses, and each entry is
            // copied onto the combat move.
            var losses = new AssignCombatLossesDialog(form, R.Lodz, false, P.AxisPlayer, false, null, null, hits.InfantryHits, 0, null).GetAssignedLosses();
            foreach (PlayingPiece piece in losses.Keys)
                combat.AssignLoss(piece, losses[piece]);
            state.ProcessListOfMoves(new List<Move> { combat });
            // Lodz starts with 7 Allied steps, and three hits leave 4.
            Assert.Equal(7 - 3, StepsIn(R.Lodz));
        }

        [Fact]
        public void MoreHitsThanTheDefenderHasStepsAreAllAssignedSoTheLossesCanBeConfirmed()
        {
            // Nine infantry hits and one armor hit against Lodz's defenders. The infantry hits are
            // capped at the 7 steps there, so the assigned count matches what is needed, and the
            // armor hit goes unplaced.
            var losses = new AssignCombatLossesDialog(form, R.Lodz, false, P.AxisPlayer, false, null, null, 9, 1, null);
            Assert.Equal("7", Get<Label>(losses, "defenderInfantryHitsAssignedLabel").Text);
            Assert.Equal("7", Get<Label>(losses, "defenderInfantryHitsLabel").Text);
            Assert.Equal("0", Get<Label>(losses, "defenderArmorHitsLabel").Text);
        }

        [Fact]
        public void TheDefenderMayRetreatOnlyAsAMajorPowerWithSpecialActionsAndReinforcesWithItsOwn()
        {
            // With Poland defending Lodz, only Poland may spend a special action to reinforce, and
            // the dialog has no retreat button.
            var polishDefence = new InitiateCombatDialog(R.Lodz, form, P.AxisPlayer, false, true, false);
            Assert.Equal(C.Poland, Get<Dictionary<C, int>>(polishDefence, "countriesThatCanSpendSAForReinforceBeforeBattle").Keys.Single());
            Assert.DoesNotContain(Get<Button>(polishDefence, "retreatBeforeCombatButton"), polishDefence.Controls.Cast<Control>());

            // Moving the Polish block into Silesia contests it, so Germany defends there against
            // an Allied attack.
            state.ProcessListOfMoves(new List<Move> { Step(Region(R.Lodz).GetBlockAt(0), R.Lodz, R.Silesia) });
            var germanDefence = new InitiateCombatDialog(R.Silesia, form, P.AlliedPlayer, false, true, false);
            Button retreat = Get<Button>(germanDefence, "retreatBeforeCombatButton");
            Assert.Contains(retreat, germanDefence.Controls.Cast<Control>());
            // In front of the block list, which the runtime may scale over it.
            Assert.True(germanDefence.Controls.GetChildIndex(retreat) < germanDefence.Controls.GetChildIndex(Get<ListView>(germanDefence, "defenderBlocksListView")));
            // Germany starts with two special actions, so two spends leave none.
            state.SpendSpecialAction(C.Germany);
            state.SpendSpecialAction(C.Germany);
            // The dialog is rebuilt so its controls reflect zero German special actions.
            germanDefence = new InitiateCombatDialog(R.Silesia, form, P.AlliedPlayer, false, true, false);
            Assert.DoesNotContain(Get<Button>(germanDefence, "retreatBeforeCombatButton"), germanDefence.Controls.Cast<Control>());
        }

        [Fact]
        public void ARetreatingPowerTakesItsGSUsOutOfTheBattleRegionToo()
        {
            // The list reference is taken once. It sees the retreats the form adds to this same
            // list during the drags below.
            Mode(form, "AxisRetreatBeforeCombat");
            var retreats = Get<List<OperationalMove>>(form, "listOfRetreats");
            var onSilesiasGSUs = new MouseEventArgs(MouseButtons.Left, 1, 893, 1161, 0);
            var onBerlin = new MouseEventArgs(MouseButtons.Left, 1, 933, 1422, 0);

            // The same drag from Silesia's GSUs to Berlin is not recorded while the battle is in
            // Lodz. It is recorded once Silesia is the battle region.
            Set(form, "retreatBattleRegion", R.Lodz);
            Call(form, "europeEngulfedMapControl_MouseDown", null, onSilesiasGSUs);
            Call(form, "europeEngulfedMapControl_MouseUp", null, onBerlin);
            Assert.Empty(retreats);

            Set(form, "retreatBattleRegion", R.Silesia);
            Call(form, "europeEngulfedMapControl_MouseDown", null, onSilesiasGSUs);
            Call(form, "europeEngulfedMapControl_MouseUp", null, onBerlin);
            // Single also shows that the drag added exactly one retreat, and that it is the GSU's.
            var retreat = (MovePieceOperationalMove)retreats.Single();
            Assert.IsType<GroundSupportUnit>(retreat.PieceMoved);
            Assert.Equal(R.Berlin, retreat.RegionMovedTo);
        }

        [Fact]
        public void ARetreatBySeaBeingPlannedTakesItsGSUOutOfTheRegionOnceWhateverTheRetreatsBeforeIt()
        {
            var retreats = Get<List<OperationalMove>>(form, "listOfRetreats");
            // Runs the same check for one side. Two GSUs are added and a sea retreat embarks one,
            // so the form's count must drop by one. It must stay there after two land retreats
            // from the same region are planned, so the GSU is not taken out twice.
            Action<string, P, C, R, R> check = (mode, side, country, region, retreatTo) =>
            {
                Mode(form, mode);
                // Cleared because the list is shared by both calls of check.
                retreats.Clear();
                Region(region).AddGSU(new GroundSupportUnit(country));
                Region(region).AddGSU(new GroundSupportUnit(country));
                // Counted through the form, because the planned sea move is held only by the form.
                Func<int> gsusLeft = () => (side == P.AxisPlayer ? form.GetRegionsAxisGSUList(region) : form.GetRegionsAlliedGSUList(region)).Count;
                int gsus = gsusLeft();
                // Both sides use the same East Prussia and Baltic Sea move; only the embarkation
                // region and piece differ.
                var bySea = new SeaMoveOperationalMove(GameTurn.GameDate.SepOct39, GameTurn.GamePhase.AxisPlayerTurn, GameTurn.GameSubPhase.InitialCombat, side, R.EastPrussia, R.BalticSea, true);
                // The embarked GSU is a new object, not one placed in the region, yet the form's
                // count still drops by one.
                bySea.AddNewEmbarkationPiece(region, new GroundSupportUnit(country));
                Set(form, "retreatSeaMoveInProgress", bySea);
                Assert.Equal(gsus - 1, gsusLeft());

                // Retreats for the region's first two blocks follow, and the GSU count must not
                // fall a second time for them.
                retreats.Add(Step(Region(region).GetBlockAt(0), region, retreatTo));
                retreats.Add(Step(Region(region).GetBlockAt(1), region, retreatTo));
                Assert.Equal(gsus - 1, gsusLeft());
            };
            check("AxisRetreatBeforeCombat", P.AxisPlayer, C.Germany, R.Silesia, R.Berlin);
            // Polish pieces in Warsaw retreating to Lodz give the Allied side of the same check.
            check("AlliedRetreatBeforeCombat", P.AlliedPlayer, C.Poland, R.Warsaw, R.Lodz);
        }

        [Fact]
        public void ACounterattackingBlockJoinsTheBattleOnceTheBattleIsCommitted()
        {
            Mode(form, "AxisInitialCombatPhase");
            var combat = new CombatMove(GameTurn.GameDate.SepOct39, GameTurn.GamePhase.AxisPlayerTurn, GameTurn.GameSubPhase.InitialCombat, R.Lodz, P.AxisPlayer);
            combat.CounterAttack = true;
            // The counterattacking move carries a Copy of Warsaw's first block, which is shown in
            // Lodz while the combat is being planned.
            combat.AddCounterAttackMove(Step(Region(R.Warsaw).GetBlockAt(0).Copy(), R.Warsaw, R.Lodz));
            Set(form, "newCombatMove", combat);
            Assert.Equal(4, form.GetRegionsAlliedBlockList(R.Lodz).Count);

            // Once the combat is also committed to combatMoves the count is still 4, so the
            // counterattacking block is counted once, not twice.
            Get<List<CombatMove>>(form, "combatMoves").Add(combat);
            Assert.Equal(4, form.GetRegionsAlliedBlockList(R.Lodz).Count);
        }

        [Fact]
        public void ABreakthroughCombatIsOfferedWhileABattleGoesOnAndSpecialActionsAreLeft()
        {
            // The private check is false before any contest and true once Silesia's block enters
            // Lodz. It turns false again when Germany's two special actions are spent, with
            // nothing else changed.
            Func<bool> combatOffered = () => (bool)Call(game, "AnyContestedAreasForBreakThroughCombat", P.AxisPlayer);
            Assert.False(combatOffered());
            state.ProcessListOfMoves(new List<Move> { Step(Region(R.Silesia).GetBlockAt(0), R.Silesia, R.Lodz) });
            Assert.True(combatOffered());
            state.SpendSpecialAction(C.Germany);
            state.SpendSpecialAction(C.Germany);
            Assert.False(combatOffered());
        }

        // Fortress overstack, conquest and victory.

        [Fact]
        public void AFortressHoldingMoreBlocksThanItsValueMustShedThem()
        {
            // Gibraltar is within its fortress limit at setup. One extra British block of strength
            // 3 puts it over, and the method returns it.
            Assert.Empty((List<R>)Call(game, "ImplementFortressesStackingLimits", P.AlliedPlayer));
            Region(R.Gibraltar).AddBlock(new InfantryBlock(C.GreatBritain, 3));
            Assert.Equal(R.Gibraltar, ((List<R>)Call(game, "ImplementFortressesStackingLimits", P.AlliedPlayer)).Single());

            // With GSUs also present, the same pass leaves no Allied GSU in Gibraltar.
            Region(R.Gibraltar).AddGSU(new GroundSupportUnit(C.GreatBritain));
            Region(R.Gibraltar).AddGSU(new GroundSupportUnit(C.GreatBritain));
            Call(game, "ImplementFortressesStackingLimits", P.AlliedPlayer);
            Assert.Empty(game.GetRegionsAlliedGSUList(R.Gibraltar));
        }

        [Fact]
        public void ASpecialActionResuppliesEachOutOfSupplyBlockAndReturnsThoseAtOneStepToTheForcePool()
        {
            // The baseline count is taken before two out-of-supply British blocks are added. After
            // the supply move, Alexandria is back to that count, so both have left the region.
            int blocks = game.GetRegionsAlliedBlockList(R.Alexandria).Count;
            for (int i = 0; i < 2; i++)
                Region(R.Alexandria).AddBlock(new InfantryBlock(C.GreatBritain, 1, 4) { OutOfSupplyState = PlayingPiece.OOSState.OOS });
            state.ProcessListOfMoves(new List<Move> { new SupplySelectionMove(GameTurn.GameDate.SepOct39, GameTurn.GamePhase.AlliedPlayerTurn, GameTurn.GameSubPhase.FinalSupplyDetermination, R.Alexandria, C.GreatBritain) });
            Assert.Equal(blocks, game.GetRegionsAlliedBlockList(R.Alexandria).Count);
        }

        [Fact]
        public void AMinorPowerFallsWithItsCapitalAndBothPlayersAreTold()
        {
            // Both players are the same recording proxy, so one Calls list holds both notices in
            // call order.
            var players = new Players();
            game.SetAxisPlayer((IPlayer)players.GetTransparentProxy());
            game.SetAlliedPlayer((IPlayer)players.GetTransparentProxy());
            Call(game, "ProcessMinorPowerConquests");
            Assert.False(state.IsNationConquered(C.Poland));

            // Only the capital's control changes between the two calls. Giving Warsaw to Germany
            // conquers Poland and the Baltic States, clears Lodz and hands Lodz to Germany.
            Region(R.Warsaw).CountryControl = C.Germany;
            Call(game, "ProcessMinorPowerConquests");
            Assert.True(state.IsNationConquered(C.Poland));
            Assert.True(state.IsNationConquered(C.BalticStates));
            Assert.Empty(game.GetRegionsAlliedBlockList(R.Lodz));
            Assert.Equal(C.Germany, Region(R.Lodz).CountryControl);
            Assert.Equal(new[] { "InformPlayerOfConquest AxisPlayer Poland", "InformPlayerOfConquest AlliedPlayer Poland" }, players.Calls);
        }

        [Fact]
        public void TheSovietUpFrontDefenceIsDemandedOncePolandHasFallen()
        {
            // The private check returns true with Poland standing and false once Poland is set
            // conquered.
            Assert.True((bool)Call(game, "CheckRussianUpFrontDefenseRequirement"));
            state.SetNationConquered(C.Poland);
            Assert.False((bool)Call(game, "CheckRussianUpFrontDefenseRequirement"));
        }

        [Fact]
        public void FromJanFeb41TheEmptySovietUpFrontRegionsAreFilledFirst()
        {
            state.SetNationConquered(C.Poland);
            Block block = game.GetRegionsAlliedBlockList(R.Kiev)[0];
            string rule = "";
            // Builds a redeployment of Kiev's first block to the given region on the given date
            // and returns its legality. Any refusal reason is left in rule.
            Func<GameTurn.GameDate, R, bool> redeployable = (date, to) => new SovietUpFrontDefenseRedeploymentMove(date, GameTurn.GamePhase.AxisPlayerTurn,
                GameTurn.GameSubPhase.InitialOperationalMovement, R.Kiev, to, block).IsLegal(form, ref rule);
            // Reflection writes ref and out results back into the argument array, so check[2] is
            // read after each call for the regions the form lists.
            object[] check = { true, true, new List<R>() };

            // Before JanFeb41 a block may join Brest-Litovsk, which the Polish block holds.
            Assert.True(redeployable(GameTurn.GameDate.NovDec40, R.BrestLitovsk));
            Call(form, "CheckRussianUpFrontDefenseRequirement", check);
            Assert.Empty((List<R>)check[2]);

            Assert.False(redeployable(GameTurn.GameDate.JanFeb41, R.BrestLitovsk));
            Assert.Contains("at least one block in each region", rule);
            Assert.True(redeployable(GameTurn.GameDate.JanFeb41, R.Lvov));
            // The form reads the date from the state's currentGameTurn, so it is set straight to
            // JanFeb41 for the second check.
            Set(state, "currentGameTurn", new GameTurn(GameTurn.GameDate.JanFeb41, GameTurn.GamePhase.AlliedPlayerTurn, GameTurn.GameSubPhase.InitialStrategicMovement));
            Call(form, "CheckRussianUpFrontDefenseRequirement", check);
            // Three empty regions come back in this order. Brest-Litovsk is not among them,
            // because the Polish block holds it.
            Assert.Equal(new List<R> { R.Bessarabia, R.Lvov, R.Lithuania }, (List<R>)check[2]);
        }

        [Fact]
        public void TheAxisRedeploysASovietGSUAndABlockOfASovietStackOfThreeFromTheMap()
        {
            state.SetNationConquered(C.Poland);
            Mode(form, "AxisRedeploymentOfSovietUpFrontDefences");
            var onBrestLitovsk = new MouseEventArgs(MouseButtons.Left, 1, 1206, 911, 0);
            // Kiev's centred GSU, then a block of its stack of three.
            foreach (var onKiev in new[] { new MouseEventArgs(MouseButtons.Left, 1, 1451, 882, 0), new MouseEventArgs(MouseButtons.Left, 1, 1481, 912, 0) })
            {
                Call(form, "europeEngulfedMapControl_MouseDown", null, onKiev);
                Call(form, "europeEngulfedMapControl_MouseUp", null, onBrestLitovsk);
            }
            Assert.Equal(C.USSR, form.GetRegionsAlliedGSUList(R.BrestLitovsk).Single().CountryOwner);
            Assert.Equal(2, form.GetRegionsAlliedBlockList(R.Kiev).Count);
            Assert.Contains(form.GetRegionsAlliedBlockList(R.BrestLitovsk), b => b.CountryOwner == C.USSR);
        }

        [Fact]
        public void TheAxisWinsWhenTwoAlliedMajorPowersHaveFallen()
        {
            // The victory value is passed by reference, so the result is read back from args[1]
            // after each call.
            var victory = GameController.Victory.Draw;
            object[] args = { GameTurn.GameDate.SepOct40, victory };
            state.SetNationConquered(C.France);
            // France alone is not enough. With Great Britain conquered as well, the check ends the
            // game as an Axis decisive victory.
            Assert.False((bool)Call(game, "CheckForVictory", args));
            state.SetNationConquered(C.GreatBritain);
            Assert.True((bool)Call(game, "CheckForVictory", args));
            Assert.Equal(GameController.Victory.AxisDecisiveVictory, args[1]);
        }

        // Around the turn.

        [Fact]
        public void UndoTakesBackTheLastProductionOrPieceMoveButNotAWarDeclaration()
        {
            Mode(form, "AxisProduction");
            var production = Get<List<ProductionMove>>(form, "productionMoves");
            production.Add(ProductionMove.CreateNewBlockMove(GameTurn.GameDate.NovDev39, GameTurn.GamePhase.AxisPlayerTurn, C.Germany, Block.BlockType.infantry, R.Berlin, 3));
            Call(form, "DoUndo");
            Assert.Empty(production);

            Mode(form, "AxisInitialOps");
            // Two steps are planned, and undo removes only the last. The first remains as the very
            // same object.
            var moves = Get<List<OperationalMove>>(form, "OperationalMoves");
            MovePieceOperationalMove first = Step(Region(R.Silesia).GetBlockAt(0), R.Silesia, R.Lodz);
            moves.AddRange(new[] { first, Step(Region(R.Silesia).GetBlockAt(1), R.Silesia, R.Lodz) });
            Call(form, "DoUndo");
            Assert.Same(first, moves.Single());
            // With a war declaration last in the list, undo removes nothing: the first step and
            // the declaration both stay, giving 2.
            moves.Add(new DeclareWarOperationMove(GameTurn.GameDate.SepOct39, GameTurn.GamePhase.AxisPlayerTurn, P.AxisPlayer, C.Denmark));
            Call(form, "DoUndo");
            Assert.Equal(2, moves.Count);
        }

        [Fact]
        public void TheHistoryListsTheMovesMadeUnderTheirTurnAndSubPhase()
        {
            // Each move is processed in its own list. The history still nests both under one turn
            // node, then one phase node, then one node per sub-phase with the move's text beneath.
            state.ProcessListOfMoves(new List<Move> { Step(Region(R.Silesia).GetBlockAt(0), R.Silesia, R.Lodz) });
            state.ProcessListOfMoves(new List<Move> { new CombatMove(GameTurn.GameDate.SepOct39, GameTurn.GamePhase.AxisPlayerTurn, GameTurn.GameSubPhase.InitialCombat, R.Lodz, P.AxisPlayer) });
            var history = new ViewGameHistoryDialog(game.GetListOfMoves());
            TreeNode turn = Get<TreeView>(history, "gameMovesTreeView").Nodes.Cast<TreeNode>().Single();
            Assert.Equal("Sep-Oct 1939", turn.Text);
            var subPhases = turn.Nodes[0].Nodes.Cast<TreeNode>();
            Assert.Equal(new[] { "Initial Operation Movement", "Initial Combat" }, subPhases.Select(n => n.Text));
            Assert.Equal(new[] { "Operational move from Silesia to Lodz", "Axis Player Attack in Lodz" }, subPhases.Select(n => n.Nodes[0].Text));
        }
    }
}
