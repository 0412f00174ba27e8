/*
 * Drives the movement phases of a fresh 1939 campaign. Moves are built directly, judged with
 * IsLegal against the form acting as the state-info provider, and applied with ProcessListOfMoves.
 * The map tests paint the map control into a bitmap and feed synthetic mouse presses to the form's
 * handlers. Where the game waits on the UI thread for a deployment tray or a dialog, a WinForms
 * Timer started beforehand answers it, and the caller must stop it afterwards. The form is
 * disposed after each fact.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using static EuropeEngulfed.NET.Tests.TestGame;
using R = EuropeEngulfed.NET.MapInfo.RegionID;
using C = EuropeEngulfed.NET.MapInfo.CountryID;
using P = EuropeEngulfed.NET.GameController.playerType;

namespace EuropeEngulfed.NET.Tests
{
    /// <summary>
    /// The initial operational and strategic movement phases on the 1939 campaign set up by
    /// GameController, judged by the main form as the IGameStateInfoProvider and applied through
    /// GameState.ProcessListOfMoves, as the controller does; and the map's mouse handlers of the
    /// form, reached by reflection.
    /// </summary>
    public class MovementPhasesTests : IDisposable
    {
        /// <summary>
        /// Covers private and public instance members. It is needed to reach the protected
        /// Control.OnPaint and the controller's private Vichy methods.
        /// </summary>
        const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;
        readonly GameController game = new GameController();
        readonly GameState state;
        readonly EuropeEngulfedNETForm form;
        /// <summary>
        /// The form's own map control, taken by field name. Painting and hit-testing both go
        /// through it.
        /// </summary>
        readonly MapControl map;

        public MovementPhasesTests()
        {
            TestGame.Start();
            game.UnitTest_Setup39Campaign();
            state = game.UnitTest_GetGameState();
            form = FormPlaying(game);
            map = Get<MapControl>(form, "europeEngulfedMapControl");
        }

        public void Dispose() { form.Dispose(); }



        /// <summary>
        /// Replaces the state's turn outright, always in the initial operational movement
        /// sub-phase. This lets date-gated rules be tested without playing the turns in between.
        /// </summary>
        void SetDate(GameTurn.GameDate date, GameTurn.GamePhase phase)
        {
            Set(state, "currentGameTurn", new GameTurn(date, phase, GameTurn.GameSubPhase.InitialOperationalMovement));
        }

        /// <summary>Paints the map once, as the screen would, so its hit-test lists are filled.</summary>
        void Paint()
        {
            map.HideMap = false;
            // Painting into an off-screen bitmap needs no visible window. OnPaint is protected, so
            // it is invoked through reflection on Control.
            using (Bitmap bitmap = new Bitmap(map.Width, map.Height))
            using (Graphics g = Graphics.FromImage(bitmap))
                typeof(Control).GetMethod("OnPaint", Any).Invoke(map, new object[] { new PaintEventArgs(g, map.ClientRectangle) });
        }

        /// <summary>
        /// Answers, while the game waits on the UI thread, what the form asks: a deployment tray is
        /// emptied by dropping its first piece at the given map point, and any dialog is answered
        /// no.
        /// </summary>
        Timer Answering(int deployX, int deployY)
        {
            // The timer's Tick runs on the UI thread between messages, which is how it can answer
            // while the game waits there. It keeps firing every 10 ms until the caller stops it.
            Timer timer = new Timer { Interval = 10 };
            timer.Tick += delegate
            {
                // The nextPhase flag guards the drop: once it is set, later ticks in deploy mode
                // drag nothing, so only one piece is deployed.
                if (Get<object>(form, "currentUIMode").ToString() == "DeployMode" && !Get<bool>(form, "nextPhase"))
                {
                    // The map is repainted before each drag so hit-testing sees the current tray.
                    // The press lands half a block in from a point 5 pixels from the map's
                    // top-left corner.
                    Paint();
                    Size block = PlayingPieceGraphics.GetBlockSize();
                    Drag(5 + block.Width / 2, 5 + block.Height / 2, deployX, deployY);
                    Set(form, "nextPhase", true);
                }
                // The open-forms collection is copied before the loop, so forms closing after
                // their DialogResult is set cannot alter the collection being walked.
                foreach (Form open in new List<Form>(System.Linq.Enumerable.OfType<Form>(Application.OpenForms)))
                    if (open != form) open.DialogResult = DialogResult.No;
            };
            timer.Start();
            return timer;
        }

        /// <summary>A press at one map point and a release at another, through the form's handlers.</summary>
        void Drag(int x1, int y1, int x2, int y2)
        {
            // Press and release go to the form with the map as sender, as one drag from the first
            // point to the second.
            Call(form, "europeEngulfedMapControl_MouseDown", map, new MouseEventArgs(MouseButtons.Left, 1, x1, y1, 0));
            Call(form, "europeEngulfedMapControl_MouseUp", map, new MouseEventArgs(MouseButtons.Left, 1, x2, y2, 0));
        }

        /// <summary>
        /// Each cast throws InvalidCastException if the region's state is of the other kind.
        /// </summary>
        LandRegionState Land(R region) { return (LandRegionState)state.GetRegionState(region); }
        SeaRegionState Sea(R region) { return (SeaRegionState)state.GetRegionState(region); }

        /// <summary>
        /// ProcessListOfMoves takes a list, so the single move is wrapped in one.
        /// </summary>
        static void Process(GameState gameState, Move move) { gameState.ProcessListOfMoves(new List<Move> { move }); }

        #region Initial operational movement

        /// <summary>
        /// Always dated Sep-Oct 1939 in the Axis turn, even for Allied moves. Exactly one piece is
        /// embarked, from the given region.
        /// </summary>
        SeaMoveOperationalMove SeaMove(P player, R to, R sea, R from, PlayingPiece piece)
        {
            SeaMoveOperationalMove move = new SeaMoveOperationalMove(GameTurn.GameDate.SepOct39, GameTurn.GamePhase.AxisPlayerTurn, player, to, sea);
            move.AddNewEmbarkationPiece(from, piece);
            return move;
        }

        [Fact]
        public void ASeaMoveNeedsAFleetWithItsTransportAndAFriendlyLandingAndUsesTheTransport()
        {
            string rule = "";
            // A landing in Lodz is refused for newly contesting a region; Berlin is friendly and
            // allowed.
            Assert.False(SeaMove(P.AxisPlayer, R.Lodz, R.BalticSea, R.EastPrussia, new InfantryBlock(C.Germany, 4)).IsLegal(form, ref rule));
            Assert.Contains("newly contest", rule);

            SeaMoveOperationalMove move = SeaMove(P.AxisPlayer, R.Berlin, R.BalticSea, R.EastPrussia, new InfantryBlock(C.Germany, 4));
            Assert.True(move.IsLegal(form, ref rule));
            Process(state, move);

            // After the move, the only German fleet point in the Baltic has no transport. The same
            // move is therefore refused, as no fleet can carry it.
            Assert.Single(form.GetRegionsAxisBlockList(R.Berlin));
            Assert.True(Assert.Single(form.GetFleetPointList(C.Germany, R.BalticSea)).WithoutTransport);
            Assert.False(SeaMove(P.AxisPlayer, R.Berlin, R.BalticSea, R.EastPrussia, new InfantryBlock(C.Germany, 4)).IsLegal(form, ref rule));
            Assert.Equal("No fleets found to transport unit", rule);

            // A piece lost at sea stays recorded on the move once it is processed.
            Block lost = form.GetRegionsAlliedBlockList(R.London)[0];
            // The lost block is London's own. The loss recorded before processing is still on the
            // move afterwards.
            SeaMoveOperationalMove sunk = SeaMove(P.AlliedPlayer, R.Southampton, R.AtlanticOcean, R.London, lost);
            sunk.AddPieceLost(lost);
            Process(state, sunk);
            Assert.Single(sunk.GetListOfLostPieces());
        }

        [Fact]
        public void ASovietSeaMoveInTheBlackSeaUsesTheSovietTransport()
        {
            // Moves the first Dnepr River Bend block across the Black Sea. The sole Soviet fleet
            // point there then lacks transport, so a second such move is illegal.
            SeaMoveOperationalMove move = SeaMove(P.AlliedPlayer, R.Sevastopol, R.BlackSea, R.DneprRiverBend, form.GetRegionsAlliedBlockList(R.DneprRiverBend)[0]);
            string rule = "";
            Assert.True(move.IsLegal(form, ref rule), "rule: " + rule);

            Process(state, move);

            Assert.True(Assert.Single(form.GetFleetPointList(C.USSR, R.BlackSea)).WithoutTransport);
            Assert.False(SeaMove(P.AlliedPlayer, R.Sevastopol, R.BlackSea, R.DneprRiverBend, form.GetRegionsAlliedBlockList(R.DneprRiverBend)[0]).IsLegal(form, ref rule));
        }

        [Fact]
        public void AnInterceptedSeaMoveLosesTheFleetPointsTheNavalCombatSinks()
        {
            SeaMoveOperationalMove move = SeaMove(P.AlliedPlayer, R.Southampton, R.AtlanticOcean, R.London, new InfantryBlock(C.GreatBritain, 4));
            string rule = "";
            Assert.True(move.IsLegal(form, ref rule), rule);
            // The form plays the Axis, and Allied is the current player, so the interception
            // question is put to the Axis through the form.
            game.SetAxisPlayer(form);
            Set(form, "currentPlayer", P.AlliedPlayer);
            // The timer answers the question No, so AskForNavalInterception returns false.
            Timer timer = Answering(0, 0);
            Assert.False(game.AskForNavalInterception(P.AxisPlayer, move));   // as the form asks it
            timer.Stop();
            Assert.Equal(P.AxisPlayer, Get<P>(form, "currentPlayer"));            // handed over to the interceptor

            // The dialog is built and disposed without being shown. The move already carries one
            // German fleet loss, with Random(0) fixing the dice.
            new NavalCombatDialog(form, move, new Random(0)).Dispose();   // five Allied dice against one German
            Assert.Equal(1, move.EnemyFleetLosses);
            Process(state, move);

            // Processing applies that loss: no German fleet point is left in the Atlantic, and
            // Southampton holds 3 Allied blocks.
            Assert.Empty(form.GetFleetPointList(C.Germany, R.AtlanticOcean));
            Assert.Equal(3, form.GetRegionsAlliedBlockList(R.Southampton).Count);
        }

        [Fact]
        public void AnAssaultAroundTheCapeIsPlannedWithTwoBritishSpecialActionsAndNoneOfAnotherPowers()
        {
            // Adding the assault to the form's planned moves is enough for the form to count its
            // cost. That is two British special actions fewer than the state holds, with France's
            // unchanged.
            Mode(form, "AlliedInitialOps");
            AmphibiousAssaultMove cape = new AmphibiousAssaultMove(GameTurn.GameDate.SepOct39, GameTurn.GamePhase.AlliedPlayerTurn, P.AlliedPlayer, R.UpperEgypt, R.RedSea);
            cape.AddNewEmbarkationPiece(R.London, form.GetRegionsAlliedBlockList(R.London)[0]);
            Get<List<OperationalMove>>(form, "OperationalMoves").Add(cape);
            Assert.Equal(state.GetNumSpecialActions(C.GreatBritain) - 2, form.GetNumSpecialActions(C.GreatBritain));
            Assert.Equal(state.GetNumSpecialActions(C.France), form.GetNumSpecialActions(C.France));
        }

        [Fact]
        public void AnAirborneAssaultMustDropOnANationAtWarWithFullStrengthBlocks()
        {
            string rule = "";
            // An assault on Belgium, which is not at war, is refused whatever it carries.
            AirborneAssaultOperationalMove assault = new AirborneAssaultOperationalMove(GameTurn.GameDate.SepOct39, GameTurn.GamePhase.AxisPlayerTurn, R.Belgium, P.AxisPlayer);
            Assert.False(assault.IsLegal(form, ref rule));
            Assert.Contains("not yet at war", rule);

            assault = new AirborneAssaultOperationalMove(GameTurn.GameDate.SepOct39, GameTurn.GamePhase.AxisPlayerTurn, R.Lodz, P.AxisPlayer);
            assault.AddNewAirborneBlock(R.EastPrussia, new AirborneBlock(C.Germany, 2));
            Assert.True(assault.IsLegal(form, ref rule), rule);

            // One reduced block added to an otherwise legal assault is enough to refuse it.
            AirborneBlock reduced = new AirborneBlock(C.Germany, 2);
            reduced.CurrentStrength = 1;
            assault.AddNewAirborneBlock(R.EastPrussia, reduced);
            Assert.False(assault.IsLegal(form, ref rule));
            Assert.Contains("full strength", rule);
        }

        [Fact]
        public void WarOnANeutralWaitsForThePhonyWarToEndAndDeploysItsPieces()
        {
            Mode(form, "AxisInitialOps");
            DeclareWarOperationMove declaration = new DeclareWarOperationMove(GameTurn.GameDate.SepOct39, GameTurn.GamePhase.AxisPlayerTurn, P.AxisPlayer, C.Belgium);
            string rule = "";
            Assert.False(declaration.IsLegal(form, ref rule));
            Assert.Contains("Phony war", rule);

            // Mar-Apr 1940 lifts the phony-war refusal for the same declaration.
            SetDate(GameTurn.GameDate.MarApr40, GameTurn.GamePhase.AxisPlayerTurn);
            Assert.True(declaration.IsLegal(form, ref rule));
            Set(form, "declareWarMove", declaration);
            // The handler adds the declaration to the form's planned moves. A copy of that list is
            // then processed.
            Call(form, "declareWarMenuItem_Click", null, EventArgs.Empty);   // as the map's menu does
            List<Move> moves = new List<Move>(Get<List<OperationalMove>>(form, "OperationalMoves"));
            state.ProcessListOfMoves(moves);

            Assert.Equal(2, moves.Count);   // the Netherlands are drawn in with Belgium
            Assert.True(state.IsNationAtWar(C.Netherlands));
            Assert.Equal(2, game.GetRegionsAlliedBlockList(R.Belgium).Count);
            Assert.Single(game.GetRegionsAlliedBlockList(R.TheNetherlands));

            // A neutral that may join either side joins the Axis when the Allies declare war on it.
            state.ProcessListOfMoves(new List<Move> { new DeclareWarOperationMove(GameTurn.GameDate.MarApr40, GameTurn.GamePhase.AlliedPlayerTurn, P.AlliedPlayer, C.Sweden) });
            Assert.True(state.IsAxisCountry(C.Sweden));
            Assert.False(state.IsAlliedCountry(C.Sweden));
        }

        [Fact]
        public void TheSpecialActionForARetreatWithoutRearguardIsSpentOnlyInAContestedRegion()
        {
            string rule = "";
            // Silesia holds only German pieces, so the spend is refused as uncontested. A German
            // block added to Lodz contests that region.
            Assert.False(new SpendSAForRetreatWithoutRearGuard(GameTurn.GameDate.SepOct39, GameTurn.GamePhase.AxisPlayerTurn, GameTurn.GameSubPhase.InitialOperationalMovement, R.Silesia, C.Germany).IsLegal(form, ref rule));
            Assert.Contains("contested", rule);

            Land(R.Lodz).AddBlock(new InfantryBlock(C.Germany, 4));
            SpendSAForRetreatWithoutRearGuard spend = new SpendSAForRetreatWithoutRearGuard(GameTurn.GameDate.SepOct39, GameTurn.GamePhase.AxisPlayerTurn, GameTurn.GameSubPhase.InitialOperationalMovement, R.Lodz, C.Germany);
            Assert.True(spend.IsLegal(form, ref rule));
            Process(state, spend);
            // Germany starts with two special actions, and this spend leaves one.
            Assert.Equal(1, state.GetNumSpecialActions(C.Germany));

            // Once each power in the region has spent it, the menu item records nothing more.
            Mode(form, "AxisInitialOps");
            // The context-menu region is set by hand, as the map's right-click would set it.
            Set(form, "contextMenuRegionID", R.Lodz);
            var planned = Get<List<OperationalMove>>(form, "OperationalMoves");
            // The processed spend is also placed in the planned list, so the form sees Germany has
            // already spent in Lodz and the click adds nothing.
            planned.Add(spend);
            Call(form, "spendSAForRetreat_Click", null, EventArgs.Empty);
            Assert.Single(planned);
        }

        [Fact]
        public void VichyIsOfferedOnceNorthernFranceFallsAndItsPiecesAreDeployedByTheAxis()
        {
            // The private offer is false at setup. It turns true once Germany controls these five
            // French regions, with nothing else changed.
            MethodInfo offer = typeof(GameController).GetMethod("OfferVichy", Any);
            Assert.False((bool)offer.Invoke(game, null));
            foreach (R region in new[] { R.Metz, R.PaxDeCalais, R.Normandy, R.Bordeaux, R.Lyon })
                Land(region).CountryControl = C.Germany;
            Assert.True((bool)offer.Invoke(game, null));

            // The form stands for both players, so every question the declaration asks reaches the
            // timer.
            game.SetAxisPlayer(form);
            game.SetAlliedPlayer(form);
            Timer timer = Answering(1389, 1899);   // a Vichy block to Marseille
            typeof(GameController).GetMethod("DoVichyFranceDeclaration", Any).Invoke(game, null);
            timer.Stop();

            Assert.True(state.VichyDeclared);
            Assert.Equal(C.VichyFrance, state.GetRegionCountryControl(R.Marseille));
            Assert.Equal(C.VichyFrance, Assert.Single(game.GetRegionsAxisBlockList(R.Marseille)).CountryOwner);
            // After the declaration, no French fleet point remains in the Mediterranean.
            Assert.Empty(form.GetFleetPointList(C.France, R.MediteraneanSea));
            Assert.Equal(P.AlliedPlayer, Get<P>(form, "currentPlayer"));   // the notice to the Allies is shown to them
        }

        #endregion

        #region Strategic movement

        /// <summary>
        /// Dated in the Allied initial strategic movement sub-phase of Sep-Oct 1939.
        /// </summary>
        StrategicMove StratMove(R from, R to, PlayingPiece piece)
        {
            return new StrategicMove(GameTurn.GameDate.SepOct39, GameTurn.GamePhase.AlliedPlayerTurn, GameTurn.GameSubPhase.InitialStrategicMovement, from, to, piece);
        }

        [Fact]
        public void AStrategicMoveOverTheSeaFindsItsRouteWhileTheFleetsHaveTransportAndUsesThem()
        {
            Mode(form, "AlliedInitialStrat");
            StrategicMove move = StratMove(R.London, R.Alexandria, form.GetRegionsAlliedBlockList(R.London)[0]);
            List<List<R>> routes = new List<List<R>>();
            string rule = "";
            Assert.True(move.IsLegal(form, ref rule), rule);
            // FindRoute fills routes with each sea route it finds. Exactly one is found, Atlantic
            // then Mediterranean, and it becomes the move's sea regions.
            Assert.True(move.FindRoute(routes, form, false, false));
            move.SeaRegions = Assert.Single(routes);
            Assert.Equal(new List<R> { R.AtlanticOcean, R.MediteraneanSea }, move.SeaRegions);
            Assert.False(move.DoNavalInterdiction(form, new Random(0)));   // the German and Italian fleets are too weak or not at war

            Process(state, move);
            Assert.Single(form.GetRegionsAlliedBlockList(R.London));
            Assert.Equal(2, form.GetRegionsAlliedBlockList(R.Alexandria).Count);
            Assert.Equal(3, state.GetNumStratMovesForCountry(C.GreatBritain));

            // Flipping two British fleet points in the Mediterranean to no transport leaves no sea
            // route for another London block.
            Sea(R.MediteraneanSea).FlipCountryFleetsToWithoutTransports(2, C.GreatBritain);
            Assert.False(StratMove(R.London, R.Alexandria, form.GetRegionsAlliedBlockList(R.London)[0]).FindRoute(routes, form, false, false));

            // A breakthrough move from Paris to Lyon still finds a route with those fleets
            // flipped.
            StrategicMove breakthrough = StratMove(R.Paris, R.Lyon, form.GetRegionsAlliedBlockList(R.Paris)[0]);
            breakthrough.BreakThroughMove = true;
            Assert.True(breakthrough.FindRoute(routes, form, false, false));
        }

        [Fact]
        public void ALoneBlockDraggedOnTheMapInStrategicMovementIsMovedOverTheSeaOnce()
        {
            Mode(form, "AlliedInitialStrat");
            Paint();

            Timer timer = Answering(0, 0);   // not around the Cape
            Drag(581, 1183, 2690, 1780);     // one of London's two blocks, each shown alone, to Alexandria
            // Single below shows that this later press and release neither added a second move nor
            // changed the first.
            Drag(900, 1900, 673, 836);       // a later click elsewhere on the map
            timer.Stop();

            StrategicMove move = Assert.Single(Get<List<StrategicMove>>(form, "listOfStrategicMoves"));
            Assert.Equal(R.Alexandria, move.ToRegion);
            Assert.Equal(new List<R> { R.AtlanticOcean, R.MediteraneanSea }, move.SeaRegions);
        }

        [Fact]
        public void NavalInterdictionTakesAStepForEachSixOrFiveOfAFleetHalfAsStrongAsTheMovers()
        {
            Mode(form, "AlliedInitialStrat");
            // Two German fleet points are added to the Atlantic, the first sea on the route.
            Sea(R.AtlanticOcean).AddFleetPoint(new FleetPoint(C.Germany));
            Sea(R.AtlanticOcean).AddFleetPoint(new FleetPoint(C.Germany));
            StrategicMove move = StratMove(R.London, R.Alexandria, form.GetRegionsAlliedBlockList(R.London)[0]);
            move.SeaRegions = new List<R> { R.AtlanticOcean, R.MediteraneanSea };

            // Of the dice 2, 5 and 6, the 5 and the 6 each take a step, giving 2 losses. The
            // London block of strength 4 therefore reaches Alexandria at 2.
            Assert.True(move.DoNavalInterdiction(form, new Random(3)));   // three German dice: 2, 5, 6
            Assert.Equal(2, move.NavalInterdictionLosses);
            Process(state, move);
            Assert.Contains(form.GetRegionsAlliedBlockList(R.Alexandria), b => b.MaxStrength == 4 && b.CurrentStrength == 2);
        }

        #endregion

        #region The map's mouse handlers

        [Fact]
        public void InFleetTransferModeAFleetDraggedToAnotherSeaIsRecordedAsAFleetTransfer()
        {
            Mode(form, "AxisFleetTransfer");
            Paint();

            Drag(1273, 682, 700, 600);   // the German fleet point in the Baltic, released on the Atlantic

            // The drag produced one transfer, from the Baltic to the Atlantic.
            FleetTransferMove transfer = Assert.Single(Get<List<FleetTransferMove>>(form, "fleetTransfers"));
            Assert.Equal(R.BalticSea, transfer.SeaRegionIDFrom);
            Assert.Equal(R.AtlanticOcean, transfer.SeaRegionIDTo);

            Drag(1273, 682, 700, 600);   // one Axis transfer a phase
            Assert.Single(Get<List<FleetTransferMove>>(form, "fleetTransfers"));
        }

        [Fact]
        public void BritainAndFranceEachTransferTwoFleetPointsATurn()
        {
            // Each call builds a new Atlantic-to-Mediterranean transfer. After two British
            // transfers are processed a third is refused, yet France's first is legal, so the
            // limit is counted per country.
            string rule = "";
            Func<C, FleetTransferMove> transfer = country => new FleetTransferMove(GameTurn.GameDate.SepOct39, GameTurn.GamePhase.AlliedPlayerTurn,
                GameTurn.GameSubPhase.InitialSupplyDetermination, R.AtlanticOcean, R.MediteraneanSea, country);
            Assert.True(transfer(C.GreatBritain).IsLegal(form, ref rule));
            Process(state, transfer(C.GreatBritain));
            Process(state, transfer(C.GreatBritain));

            Assert.False(transfer(C.GreatBritain).IsLegal(form, ref rule));
            Assert.Contains("Britain and France may transfer two points each", rule);
            Assert.True(transfer(C.France).IsLegal(form, ref rule));
        }

        [Fact]
        public void InDeployModeAPieceDraggedFromTheTrayIsRecordedAsADeploymentWhereTheRulesAllow()
        {
            // The timer stops itself first, so its drags run only once, inside
            // DoNewCountryDeployment's wait on the UI thread. Setting nextPhase then ends the
            // deployment.
            Timer timer = new Timer { Interval = 10 };
            timer.Tick += delegate
            {
                timer.Stop();
                Paint();
                Size block = PlayingPieceGraphics.GetBlockSize();
                Drag(5 + block.Width / 2, 5 + block.Height / 2, 779, 1410);    // to Stockholm: refused
                Drag(5 + block.Width / 2, 5 + block.Height / 2, 1152, 1268);   // to Oslo
                Set(form, "nextPhase", true);
            };
            timer.Start();

            // Only the accepted drop is returned, so Single proves the refused drop left no move.
            DeploymentMove move = Assert.Single(form.DoNewCountryDeployment(P.AlliedPlayer, C.Norway));
            Assert.Equal(R.Oslo, move.RegionDeployed);
            Assert.Equal(C.Norway, move.PieceDeployed.CountryOwner);
        }

        [Fact]
        public void ARightClickOnOneSideOfABattleStepsThroughThatSidesBlocks()
        {
            // A German block added to Lodz contests it, so the region shows a stack for each side.
            Mode(form, "AxisInitialOps");
            Land(R.Lodz).AddBlock(new InfantryBlock(C.Germany, 4));
            UIRegion lodz = Get<EuropeEngulfedColourMappedUIImage>(map, "europeEngulfedMapImage").GetUIRegion(R.Lodz);
            // A right press and release at the first contested-blocks point advances the Allied
            // block index to 1.
            MouseEventArgs right = new MouseEventArgs(MouseButtons.Right, 1, lodz.PointForContestedBlocks1.X, lodz.PointForContestedBlocks1.Y, 0);

            Call(form, "europeEngulfedMapControl_MouseDown", map, right);
            Call(form, "europeEngulfedMapControl_MouseUp", map, right);

            Assert.Equal(1, lodz.AlliedBlockIndex);
        }

        /// <summary>
        /// Rests the real pointer on the shown map at the map point, where the hover handler, with
        /// its title-bar correction, looks; gives back the tooltip open after the rest, if any.
        /// </summary>
        BlocksToolTip RestPointerAt(Point mapPoint)
        {
            Point[] client = { mapPoint };
            // The map's transform turns the map point into client pixels. The vertical offset
            // added to the screen point follows the hover handler's title-bar correction.
            Get<Matrix>(map, "europeEngulfedMapTransform").TransformPoints(client);
            Cursor.Position = map.PointToScreen(client[0]) + new Size(0, 29);
            // The loop pumps messages for three seconds of real time, so the hover handling can
            // open or close the tooltip before it is read.
            DateTime end = DateTime.Now.AddSeconds(3);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            // Null when no tooltip is open after the rest.
            return Get<BlocksToolTip>(form, "blockToolTip");
        }

        [Fact]
        public void RestingOnAStackOpensItsToolTipAndRestingOnAnotherOpensTheNextWithoutLeavingTheMap()
        {
            // The form is shown at a fixed place and size, then scrolled so both points are in
            // view. For example, the nearer point's coordinates less 100 become the scroll
            // offsets.
            Mode(form, "AxisInitialOps");
            form.StartPosition = FormStartPosition.Manual;
            form.Location = Point.Empty;
            form.Size = new Size(640, 480);
            form.Show();
            EuropeEngulfedColourMappedUIImage regions = Get<EuropeEngulfedColourMappedUIImage>(map, "europeEngulfedMapImage");
            Point silesia = regions.GetUIRegion(R.Silesia).PointForCentredBlocks + new Size(20, -20);
            Point baden = regions.GetUIRegion(R.Baden).PointForCentredBlocks + new Size(20, -20);
            map.HScroll = Math.Min(silesia.X, baden.X) - 100;
            map.VScroll = Math.Min(silesia.Y, baden.Y) - 100;

            Assert.Equal(R.Silesia, Get<R>(RestPointerAt(silesia), "regionID"));
            // The point at Silesia's X and Baden's Y gives no tooltip, so the rest on Baden must
            // open a new one.
            Assert.Null(RestPointerAt(new Point(silesia.X, baden.Y)));
            Assert.Equal(R.Baden, Get<R>(RestPointerAt(baden), "regionID"));
        }

        #endregion
    }
}
