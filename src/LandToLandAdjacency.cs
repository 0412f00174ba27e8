/*
 * Describes a land-to-land adjacency as a connection kind plus a Maginot Line flag. Both are set
 * by the constructors and read back through get-only properties.
 */
namespace EuropeEngulfed.NET
{
    class LandToLandAdjacency : Adjacency
    {
        #region Constants

        public enum LandConnectionType
        {
            Normal,
            River,
            AirConnection,
            Straits
        }

        #endregion

        #region Fields

        private LandConnectionType connectionType;
        /// <summary>
        /// Stays false unless the two-argument constructor sets it, so adjacencies built with only
        /// a connection type have no Maginot Line.
        /// </summary>
        private bool maginotLine;

        #endregion

        #region Properties

        public LandConnectionType ConnectionType
        {
            get
            {
                return this.connectionType;
            }
        }

        public bool MaginotLine
        {
            get
            {
                return this.maginotLine;
            }
        }

        #endregion

        #region Constructors

        public LandToLandAdjacency(LandConnectionType connectionType)
        {
            this.connectionType = connectionType;
        }

        /// <summary>
        /// Chains to the one-argument constructor to store the connection type, then sets the flag.
        /// </summary>
        public LandToLandAdjacency(LandConnectionType connectionType, bool maginot) : this(connectionType)
        {
            this.maginotLine = maginot;
        }

        #endregion
    }
}
