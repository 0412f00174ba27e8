/*
 * Holds a sea-to-land link's beach number and port flag, set once by the constructor and read only
 * through getters.
 */
namespace EuropeEngulfed.NET
{
    class SeaLandAdjacency : Adjacency
    {
        /// <summary>
        /// Stored as given, without any range check.
        /// </summary>
        private int landingBeach;
        private bool port;

        public SeaLandAdjacency(int landingBeach, bool port)
            : base()
        {
            this.landingBeach = landingBeach;
            this.port = port;
        }
        public bool Port
        {
            get
            {
                return port;
            }
        }
        public int LandingBeach
        {
            get
            {
                return landingBeach;
            }
        }
    }
}
