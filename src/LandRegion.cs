/*
 * Holds the fixed attributes of a land area on the map: its starting country, resource points,
 * capital and home flags, fortress level, terrain and weather zone. The constructor sets them once
 * and they are exposed read-only. The class also answers the region-kind queries of Region,
 * marking itself as land, not sea, and as a node of the map graph.
 */
namespace EuropeEngulfed.NET
{
    class LandRegion : Region
    {
        /// <summary>
        /// Taken from the constructor argument; no member of this class changes it afterwards.
        /// </summary>
        private MapInfo.CountryID originalCountry;
        private uint resourcePoints;
        private bool countryCapital;
        private bool homeRegion;
        private uint fortressLevel;
        private MapInfo.terrainType terrain;
        private MapInfo.weatherZone weatherZone;

        /// <summary>
        /// Every attribute is fixed here; nothing in this class changes any of them after
        /// construction.
        /// </summary>
        public LandRegion(MapInfo.RegionID EERegionID, string name, MapInfo.CountryID originalCountry, uint resourcePoints, bool countryCapital, bool homeRegion,
            uint fortressLevel, MapInfo.terrainType terrain, MapInfo.weatherZone weatherZone)
            : base(EERegionID, name)
        {
            this.originalCountry = originalCountry;
            this.resourcePoints = resourcePoints;
            this.countryCapital = countryCapital;
            this.homeRegion = homeRegion;
            this.fortressLevel = fortressLevel;
            this.terrain = terrain;
            this.weatherZone = weatherZone;
        }

        public bool HomeRegion
        {
            get{return homeRegion;}
        }

        public uint Fortress
        {
            get{return fortressLevel;}
        }

        public MapInfo.terrainType Terrain
        {
            get
            {
                return terrain;
            }
        }

        public MapInfo.weatherZone WeatherZone
        {
            get { return weatherZone; }
        }

        public MapInfo.CountryID OriginalCountry
        {
            get{return originalCountry;}
        }

        /// <summary>
        /// Returns true unconditionally, so every land region is added to the map graph.
        /// </summary>
        override public bool shouldBeAddedToMapGraph()
        {
            return true;
        }

        override public bool IsLandRegion()
        {
            return true;
        }

        override public bool IsSeaRegion()
        {
            return false;
        }

        public uint ResourcePoints
        {
            get{return resourcePoints;}
        }

    }
}
