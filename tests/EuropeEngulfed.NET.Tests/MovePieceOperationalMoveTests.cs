/*
 * Tests MovePieceOperationalMove in a new 1939 campaign for each test. The main form judges
 * whether a move is legal, and GameState.ProcessListOfMoves applies it, after which region
 * contents, control and battle status are checked. The constructor builds the controller, state
 * and form together, so every check sees the same game, and Dispose releases the form after each
 * test.
 */
using System.Collections.Generic;
using System.Xml;
using Xunit;
using R = EuropeEngulfed.NET.MapInfo.RegionID;
using C = EuropeEngulfed.NET.MapInfo.CountryID;

namespace EuropeEngulfed.NET.Tests
{
    /// <summary>
    /// MovePieceOperationalMove on the 1939 campaign, judged by the main form as the
    /// IGameStateInfoProvider (as the form does when a piece is dropped) and applied through
    /// GameState.ProcessListOfMoves (as the controller does).
    /// </summary>
    public class MovePieceOperationalMoveTests : System.IDisposable
    {
        GameState state;
        EuropeEngulfedNETForm form;

        public MovePieceOperationalMoveTests()
        {
            TestGame.Start();
            GameController game = new GameController();
            game.UnitTest_Setup39Campaign();
            state = game.UnitTest_GetGameState();
            form = TestGame.FormPlaying(game);
        }

        public void Dispose() { form.Dispose(); }

        /// <summary>
        /// Builds a single-step Axis move in the SepOct39 initial operational movement subphase.
        /// </summary>
        static MovePieceOperationalMove Step(PlayingPiece piece, R from, R to)
        {
            return new MovePieceOperationalMove(GameTurn.GameDate.SepOct39, GameTurn.GamePhase.AxisPlayerTurn, GameTurn.GameSubPhase.InitialOperationalMovement, piece, from, to, false);
        }

        /// <summary>
        /// Builds a German armor move that passes through a middle region, in the same turn and
        /// subphase as Step.
        /// </summary>
        static MovePieceOperationalMove DoubleMove(R from, R through, R to)
        {
            return new MovePieceOperationalMove(GameTurn.GameDate.SepOct39, GameTurn.GamePhase.AxisPlayerTurn, GameTurn.GameSubPhase.InitialOperationalMovement, new ArmorBlock(C.Germany, 4), from, through, to);
        }

        /// <summary>
        /// Casts to LandRegionState, so it can only be used for land regions.
        /// </summary>
        LandRegionState Region(R region) { return (LandRegionState)state.GetRegionState(region); }

        [Fact]
        public void GermanMilitiaStaysInTheFreeReplacementZoneAndTheOneGermanArmorInRumaniaMovesWithinIt()
        {
            // The ref string receives the text of the rule behind a refusal; it is shown as the
            // assertion message when a true result is expected.
            string rule = "";
            Assert.True(Move.IsWithinOperationLimits(form, R.Berlin, R.Silesia, new MilitiaBlock(C.Germany, 2), ref rule), rule);
            Assert.False(Move.IsWithinOperationLimits(form, R.Bergen, R.Oslo, new MilitiaBlock(C.Germany, 2), ref rule));
            Assert.Contains("Militia", rule);

            Region(R.Ploesti).AddBlock(new ArmorBlock(C.Germany, 4));
            // Uses the block as the form lists it in Ploesti, not a new one, so the check applies
            // to the armor already placed there.
            Block armor = form.GetRegionsAxisBlockList(R.Ploesti).Find(b => b.CountryOwner == C.Germany);
            Assert.True(Move.IsWithinOperationLimits(form, R.Ploesti, R.Bucharest, armor, ref rule), rule);
            // The same kind of armor moving in from outside Rumania, from Budapest, is refused.
            Assert.False(Move.IsWithinOperationLimits(form, R.Budapest, R.Bucharest, new ArmorBlock(C.Germany, 4), ref rule));
        }

        [Fact]
        public void AnAttackAcrossARiverIsLegalAndStartsARiverCrossingBattle()
        {
            MovePieceOperationalMove move = Step(new InfantryBlock(C.Germany, 4), R.EastPrussia, R.Lodz);
            string rule = "";

            Assert.True(move.IsLegal(form, ref rule));
            state.ProcessListOfMoves(new List<Move> { move });

            Assert.Equal(2, form.GetRegionsAxisBlockList(R.EastPrussia).Count);
            Assert.Equal(C.Germany, form.GetRegionsAxisBlockList(R.Lodz)[0].CountryOwner);
            Assert.Equal(LandRegionState.NewBattleStatus.newRiverCrossingAgainstInfBattle, Region(R.Lodz).NewBattleState);
            // Lodz stays Polish: entering a defended region only marks a river-crossing battle to
            // fight.
            Assert.Equal(C.Poland, Region(R.Lodz).CountryControl);
        }

        [Fact]
        public void MovesBreakingARuleAreRefusedWithTheRuleText()
        {
            string rule = "";
            Assert.False(Step(new ArmorBlock(C.Germany, 4), R.Silesia, R.Warsaw).IsLegal(form, ref rule));
            Assert.Equal("A unit may only move to an adjacent area", rule);

            Assert.False(Step(new InfantryBlock(C.Italy, 3), R.Piedmont, R.FrenchAlps).IsLegal(form, ref rule));
            Assert.Contains("See 9.44", rule);

            Assert.False(Step(new InfantryBlock(C.Germany, 4), R.Rhur, R.TheNetherlands).IsLegal(form, ref rule));
            Assert.Contains("not at war", rule);
        }

        [Fact]
        public void ADoubleMoveThroughAFriendlyRegionTakesTheEmptyRegionBeyond()
        {
            // Removing the Polish units leaves Lublin empty, so the double move ends in an empty
            // region.
            Region(R.Lublin).RemoveAllUnitsOfCountry(state, C.Poland);
            MovePieceOperationalMove move = DoubleMove(R.Silesia, R.Slovakia, R.Lublin);
            string rule = "";

            Assert.True(move.IsLegal(form, ref rule));
            state.ProcessListOfMoves(new List<Move> { move });

            Assert.Single(form.GetRegionsAxisBlockList(R.Lublin));
            Assert.Equal(4, form.GetRegionsAxisBlockList(R.Silesia).Count);
            Assert.Equal(C.Germany, Region(R.Lublin).CountryControl);
            // Ending in the empty Lublin gives Germany control without flagging a new battle.
            Assert.False(Region(R.Lublin).NewBattle);
        }

        [Fact]
        public void AMoveRoundTripsThroughSerialiseAndMoveDeserialise()
        {
            MovePieceOperationalMove move = DoubleMove(R.Silesia, R.Slovakia, R.Lublin);
            // The flag is set so that it is also part of what must survive the round trip.
            move.BreakThroughMove = true;
            XmlDocument xml = new XmlDocument();
            XmlNode written = move.Serialise(xml);

            Move read = Move.Deserialise(written);

            Assert.IsType<MovePieceOperationalMove>(read);
            // Comparing the XML written again checks every serialised field, not just the type
            // that was read back.
            Assert.Equal(written.OuterXml, read.Serialise(xml).OuterXml);
            Assert.Equal(move.GetStringForNetworkMessage(), read.GetStringForNetworkMessage());
        }
    }
}
