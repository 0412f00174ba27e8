/*
 * Tests the region table and the colour-keyed map image that turn a screen point into a region. It
 * checks that every RegionID has an entry carrying its own number and fixed draw points, that the
 * shipped bitmap maps each land region's block point and a fleet point back to the right region,
 * and how far from a region's centre a point still falls on its blocks.
 */
using System;
using System.Drawing;
using System.IO;
using Xunit;

namespace EuropeEngulfed.NET.Tests
{
    /// <summary>
    /// The region table and the colour-keyed map through which the map finds the region of a
    /// click, a drop or a piece to draw.
    /// </summary>
    public class MapRegionsTests
    {
        [Fact]
        public void EveryRegionHasItsEntryAndSeasKeepTheirFleetPoints()
        {
            EuropeEngulfedColourMappedUIImage map = new EuropeEngulfedColourMappedUIImage();

            // Each enum value's entry carries that same value as its RegionID, so a lookup by enum
            // returns the matching region.
            foreach (MapInfo.RegionID id in Enum.GetValues(typeof(MapInfo.RegionID)))
                Assert.Equal((uint)id, map.GetUIRegion(id).RegionID);
            Assert.Equal(new Point(933, 1422), map.GetUIRegion(MapInfo.RegionID.Berlin).PointForCentredBlocks);
            UISeaRegion baltic = (UISeaRegion)map.GetUIRegion(MapInfo.RegionID.BalticSea);
            Assert.Equal(new Point(1273, 682), baltic.GermanfleetDrawPoint);
            Assert.Equal(new Point(1345, 485), baltic.SovietfleetDrawPoint);
            Assert.Equal(new Point(2180, 1320), ((UISeaRegion)map.GetUIRegion(MapInfo.RegionID.BlackSea)).SovietfleetDrawPoint);
        }

        [Fact]
        public void TheShippedColourMapFindsEachRegionAtItsPieces()
        {
            // Loads the shipped bitmap into the static EEGraphics field before the map is built;
            // the point lookups below depend on it, and it stays set for any later test.
            EEGraphics.mainEEMappedUI = (Bitmap)Image.FromFile(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources", "EuropeEngulfedMappedUI.bmp"));
            EuropeEngulfedColourMappedUIImage map = new EuropeEngulfedColourMappedUIImage();

            UIRegion region;
            // Walks the regions by index until GetUIRegionAt returns null.
            for (int i = 0; (region = map.GetUIRegionAt(i)) != null; i++)
            {
                // Only land regions are checked at their block point. The sea case is checked
                // once, at the Atlantic's British fleet point.
                if (MapInfo.IsLandRegion((MapInfo.RegionID)region.RegionID))
                    Assert.Same(region, map.GetUIRegion(region.PointForCentredBlocks.X, region.PointForCentredBlocks.Y));
            }
            Point atlanticBritish = ((UISeaRegion)map.GetUIRegion(MapInfo.RegionID.AtlanticOcean)).BritishfleetDrawPoint;
            Assert.Equal((uint)MapInfo.RegionID.AtlanticOcean, map.GetUIRegion(atlanticBritish.X, atlanticBritish.Y).RegionID);
        }

        [Fact]
        public void MouseOverCentredBlocksFindsTheRegionInsideItsBlockOnly()
        {
            EuropeEngulfedColourMappedUIImage map = new EuropeEngulfedColourMappedUIImage();
            // Alexandria is only a starting value, so finding Berlin afterwards shows the call
            // overwrote it.
            MapInfo.RegionID found = MapInfo.RegionID.Alexandria;

            // An offset of (+20, -20) from Berlin's block point, with a 45 by 45 size, counts as
            // over the blocks; an offset of (+30, 0) does not.
            Assert.True(map.IsMouseOverCentredBlocks(ref found, new Point(933 + 20, 1422 - 20), new Size(45, 45)));
            Assert.Equal(MapInfo.RegionID.Berlin, found);
            Assert.False(map.IsMouseOverCentredBlocks(ref found, new Point(933 + 30, 1422), new Size(45, 45)));
        }
    }
}
