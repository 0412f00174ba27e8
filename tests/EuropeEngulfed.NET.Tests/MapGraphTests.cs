/*
 * Tests MapInfo's region graph: path searches limited by an edge filter, adjacency checked from
 * both ends, the edges attached to a region, and strategic routes that fall back on sea regions
 * only when no land route exists. The constructor calls TestGame.Start, and xUnit builds a new
 * instance for each test.
 */
using System.Collections.Generic;
using Xunit;
using R = EuropeEngulfed.NET.MapInfo.RegionID;
using C = EuropeEngulfed.NET.MapInfo.CountryID;

namespace EuropeEngulfed.NET.Tests
{
    /// <summary>
    /// The map graph as MapInfo builds it and as supply and strategic movement ask it.
    /// </summary>
    public class MapGraphTests
    {
        public MapGraphTests()
        {
            TestGame.Start();
        }

        /// <summary>
        /// Accepts a land-to-land edge unless it is an air connection. Sea and air links are both
        /// ruled out, so only ground paths count.
        /// </summary>
        static bool OverLandOnly(Edge<Region, Adjacency> edge, Region from)
        {
            return edge.Data is LandToLandAdjacency
                && ((LandToLandAdjacency)edge.Data).ConnectionType != LandToLandAdjacency.LandConnectionType.AirConnection;
        }

        [Fact]
        public void PathExistsFollowsOnlyTheConnectionsTheFilterAccepts()
        {
            Assert.True(MapInfo.PathExists(R.Berlin, R.Paris, OverLandOnly));
            // London has no ground path to Paris under this filter. The accept-all filter on the
            // next line does connect them, so this result comes from the filter alone.
            Assert.False(MapInfo.PathExists(R.London, R.Paris, OverLandOnly));
            Assert.True(MapInfo.PathExists(R.London, R.Paris, (edge, from) => true));
        }

        [Fact]
        public void ARegionIsJoinedByLandAndBySeaAndEachConnectionIsFoundFromEitherEnd()
        {
            Assert.True(MapInfo.AreRegionsAdjacent(R.Normandy, R.Paris));
            Assert.True(MapInfo.AreRegionsAdjacent(R.Paris, R.Normandy));
            Assert.False(MapInfo.AreRegionsAdjacent(R.Normandy, R.Berlin));

            List<Edge<Region, Adjacency>> edges = MapInfo.GetEdgesFromRegion(R.Normandy);
            Assert.Contains(edges, e => e.Data is LandToLandAdjacency && (e.Start.RegionID == R.Paris || e.End.RegionID == R.Paris));
            Assert.Contains(edges, e => e.Data is SeaLandAdjacency && (e.Start.RegionID == R.AtlanticOcean || e.End.RegionID == R.AtlanticOcean));
            // Each returned edge has Normandy at one of its two ends, whichever end that is.
            Assert.All(edges, e => Assert.True(e.Start.RegionID == R.Normandy || e.End.RegionID == R.Normandy));
        }

        [Fact]
        public void AStrategicRouteCrossesTheSeaOnlyWhereNoLandRouteExists()
        {
            GameController game = new GameController();
            game.UnitTest_Setup39Campaign();
            // The form built for this game is the source of game state that FindRoute queries.
            using (EuropeEngulfedNETForm form = TestGame.FormPlaying(game))
            {
                // FindRoute fills this list with the sea routes it used. The same list is reused
                // for both moves, and the first must leave it empty, so anything found afterwards
                // comes from the London move.
                List<List<R>> seaRegions = new List<List<R>>();

                StrategicMove overLand = new StrategicMove(GameTurn.GameDate.SepOct39, GameTurn.GamePhase.AxisPlayerTurn, GameTurn.GameSubPhase.InitialStrategicMovement, R.Berlin, R.Rhur, new InfantryBlock(C.Germany, 4));
                Assert.True(overLand.FindRoute(seaRegions, form, false, false));
                Assert.Empty(seaRegions);

                StrategicMove overSea = new StrategicMove(GameTurn.GameDate.SepOct39, GameTurn.GamePhase.AlliedPlayerTurn, GameTurn.GameSubPhase.InitialStrategicMovement, R.London, R.Paris, new InfantryBlock(C.GreatBritain, 4));
                Assert.True(overSea.FindRoute(seaRegions, form, false, false));
                Assert.NotEmpty(seaRegions);
                // Every region in every route found must be a sea region.
                Assert.All(seaRegions, route => Assert.All(route, r => Assert.True(MapInfo.IsSeaRegion(r))));
            }
        }
    }
}
