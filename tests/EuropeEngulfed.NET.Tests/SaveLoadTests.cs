/*
 * Exercises three save and load paths. A Build factory makes one move of each kind, with its
 * optional parts filled in. The tests serialise it, read it back through Move.Deserialise, and
 * check the copy's type, XML and network string. A 1939 campaign with moves applied is saved,
 * loaded into a GameController, saved again and compared. AutoSave is checked by reading its file
 * from the temp folder. Each test starts with TestGame.Start, because map info and graphics are
 * static.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Xunit;
using D = EuropeEngulfed.NET.GameTurn.GameDate;
using P = EuropeEngulfed.NET.GameTurn.GamePhase;
using S = EuropeEngulfed.NET.GameTurn.GameSubPhase;
using R = EuropeEngulfed.NET.MapInfo.RegionID;
using C = EuropeEngulfed.NET.MapInfo.CountryID;

namespace EuropeEngulfed.NET.Tests
{
    /// <summary>
    /// Saving and loading a game: GameState.Serialise/Deserialise, each move's Serialise and
    /// Move.Deserialise, and GameController's SaveGame, LoadGame and AutoSave.
    /// </summary>
    public class SaveLoadTests
    {
        /// <summary>
        /// Every built move shares this date and phase, so the round trips differ only in
        /// kind-specific fields.
        /// </summary>
        const D Date = D.SepOct39;
        const P Axis = P.AxisPlayerTurn;

        /// <summary>
        /// TestGame.Start comes first so the static map info exists before Setup39Campaign.
        /// </summary>
        static GameState Campaign()
        {
            TestGame.Start();
            GameState state = new GameState();
            state.Setup39Campaign();
            return state;
        }

        static Block German(uint strength) { return new InfantryBlock(C.Germany, strength); }

        /// <summary>
        /// Each case adds the extra parts its move can hold, such as sea regions, losses, retreats,
        /// counterattacks and embarkation or airborne pieces, so their serialisation is covered
        /// too. Any unmatched kind falls to the default case.
        /// </summary>
        static Move Build(string kind)
        {
            switch (kind)
            {
                case "Production": return ProductionMove.CreateNewBlockMove(Date, Axis, C.Germany, Block.BlockType.armor, R.Berlin, 3);
                case "Strategic":
                    StrategicMove strat = new StrategicMove(Date, Axis, S.InitialStrategicMovement, R.EastPrussia, R.Berlin, German(4));
                    strat.SeaRegions.Add(R.BalticSea);
                    return strat;
                case "Combat":
                    CombatMove combat = new CombatMove(Date, Axis, S.InitialCombat, R.Warsaw, GameController.playerType.AxisPlayer);
                    combat.AssignLoss(German(4), 1);
                    // A combat move carries nested moves; serialising it must also write these
                    // retreat and counterattack moves.
                    combat.AddRetreatBeforeCombatMove(new SpendSAForRetreatWithoutRearGuard(Date, Axis, S.InitialCombat, R.Warsaw, C.Poland));
                    combat.AddCounterAttackMove(new MovePieceOperationalMove(Date, Axis, S.InitialCombat, new InfantryBlock(C.Poland, 3), R.Warsaw, R.EastPrussia, false));
                    combat.SetCounterAttackingSAsSpent(new List<C> { C.Poland });
                    return combat;
                case "SupplyBySea":
                    // The two SupplySelectionMove constructors cover supply by a sea supply
                    // solution and supply by a country's special action.
                    return new SupplySelectionMove(Date, Axis, S.InitialSupplyDetermination, R.EastPrussia, German(3), new GameController.SeaSupplySolution());
                case "SupplyBySpecialAction": return new SupplySelectionMove(Date, Axis, S.FinalSupplyDetermination, R.EastPrussia, C.Germany);
                case "FleetTransfer": return new FleetTransferMove(Date, Axis, S.InitialSupplyDetermination, R.BalticSea, R.AtlanticOcean, C.Germany);
                case "SeaMove":
                    SeaMoveOperationalMove sea = new SeaMoveOperationalMove(Date, Axis, S.BreakThrough, GameController.playerType.AxisPlayer, R.EastPrussia, R.BalticSea, true);
                    sea.AddNewEmbarkationPiece(R.Berlin, new GroundSupportUnit(C.Germany));
                    return sea;
                case "Amphibious":
                    AmphibiousAssaultMove amphibious = new AmphibiousAssaultMove(Date, Axis, GameController.playerType.AxisPlayer, R.EastPrussia, R.BalticSea);
                    amphibious.AddNewEmbarkationPiece(R.Berlin, German(4));
                    amphibious.AddNewAirbornePiece(R.Berlin, new AirborneBlock(C.Germany, 2));
                    return amphibious;
                case "Airborne":
                    AirborneAssaultOperationalMove airborne = new AirborneAssaultOperationalMove(Date, Axis, R.Warsaw, GameController.playerType.AxisPlayer);
                    airborne.AddNewAirborneBlock(R.Berlin, new AirborneBlock(C.Germany, 2));
                    return airborne;
                case "DeclareWar":
                    DeclareWarOperationMove war = new DeclareWarOperationMove(Date, Axis, GameController.playerType.AxisPlayer, C.Hungary);
                    war.AddDeploymentMove(new DeploymentMove(Date, Axis, S.InitialOperationalMovement, C.Hungary, new InfantryBlock(C.Hungary, 2), R.Budapest));
                    // USSRDeclaration is set after construction, so the round trip must carry it
                    // separately.
                    war.USSRDeclaration = true;
                    return war;
                case "SovietRedeployment": return new SovietUpFrontDefenseRedeploymentMove(Date, Axis, S.InitialOperationalMovement, R.Kiev, R.Lvov, new GroundSupportUnit(C.USSR));
                case "StratWarfare": return new StratWarfareMove(Date, Axis, GameController.playerType.AlliedPlayer, StratWarfareMove.stratWarfareMoveType.StratBombingResults, 3, 1, 1, 2, 1, 0, 4);
                default: return new SpendSAForRetreatWithoutRearGuard(Date, Axis, S.BreakThrough, R.Warsaw, C.Poland);
            }
        }

        /// <summary>
        /// Each inline value names a Build case, except SpendSAForRetreat, which has no case and
        /// takes the default.
        /// </summary>
        [Theory]
        [InlineData("Production")]
        [InlineData("Strategic")]
        [InlineData("Combat")]
        [InlineData("SupplyBySea")]
        [InlineData("SupplyBySpecialAction")]
        [InlineData("FleetTransfer")]
        [InlineData("SeaMove")]
        [InlineData("Amphibious")]
        [InlineData("Airborne")]
        [InlineData("DeclareWar")]
        [InlineData("SovietRedeployment")]
        [InlineData("StratWarfare")]
        [InlineData("SpendSAForRetreat")]
        public void AMoveOfEachKindRoundTripsThroughMoveDeserialise(string kind)
        {
            TestGame.Start();
            Move move = Build(kind);
            XmlDocument xml = new XmlDocument();
            // The same XmlDocument is later reused to serialise the read move, so both nodes share
            // one owner and their OuterXml can be compared directly.
            XmlNode written = move.Serialise(xml);

            Move read = Move.Deserialise(written);

            Assert.IsType(move.GetType(), read);
            // Identical XML after a second serialise shows that every field Serialise writes
            // survived Deserialise.
            Assert.Equal(written.OuterXml, read.Serialise(xml).OuterXml);
            Assert.Equal(move.GetStringForNetworkMessage(), read.GetStringForNetworkMessage());
            // This property is checked directly because it was set after construction rather than
            // passed to the constructor.
            if (read is DeclareWarOperationMove)
                Assert.True(((DeclareWarOperationMove)read).USSRDeclaration);
        }

        [Fact]
        public void ACampaignWithMovesSavedByTheControllerLoadsBackEqual()
        {
            GameState state = Campaign();
            // Applies a fleet transfer, a production move and a strategic move, so the saved state
            // differs from the bare setup.
            state.ProcessListOfMoves(new List<Move> { Build("FleetTransfer"), Build("Production"), Build("Strategic") });
            Block moved = ((LandRegionState)state.GetRegionState(R.Berlin)).GetBlockAt(0);
            // Out-of-supply states are set to values other than the ones the pieces start with, so
            // their saving and loading is tested.
            moved.OutOfSupplyState = PlayingPiece.OOSState.OOSMoved;
            ((SeaRegionState)state.GetRegionState(R.AtlanticOcean)).GetFleetPointAt(0).OutOfSupplyState = PlayingPiece.OOSState.OOS;
            XmlDocument saved = state.Serialise();

            GameController controller = new GameController();
            // The save passes through the controller twice: LoadGame takes the document, and
            // SaveGame's output is deserialised for comparison.
            controller.LoadGame(saved);
            GameState loaded = GameState.Deserialise(controller.SaveGame());

            Assert.True(state.Equals(loaded));
            // A second SaveGame must reproduce the first save's XML exactly.
            Assert.Equal(saved.OuterXml, controller.SaveGame().OuterXml);
            // Reads the Berlin block back from the loaded state to confirm its out-of-supply value
            // came through.
            Assert.Equal(PlayingPiece.OOSState.OOSMoved, ((LandRegionState)loaded.GetRegionState(R.Berlin)).GetBlockAt(0).OutOfSupplyState);
        }

        [Fact]
        public void AutoSaveWritesAFileThatGameStateDeserialiseReadsBack()
        {
            GameState state = Campaign();
            GameController controller = new GameController();
            controller.LoadGame(state.Serialise());
            // The test expects AutoSave to write exactly this path in the temp folder for the
            // campaign's first turn.
            string fileName = Path.GetTempPath() + "Sep-Oct 1939WeNoneEE_NET_Autosave.xml";
            // Deleting first stops a file left by an earlier run from passing the test;
            // File.Delete does not throw when the file is absent.
            File.Delete(fileName);

            controller.AutoSave();

            XmlDocument file = new XmlDocument();
            // Load throws if AutoSave wrote nothing at the expected path.
            file.Load(fileName);
            Assert.True(state.Equals(GameState.Deserialise(file)));
        }
    }
}
