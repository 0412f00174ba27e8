using System.Xml;

namespace EuropeEngulfed.NET
{
    /// <summary>
    /// The RegionState type stores the state of a map region
    /// </summary>
    abstract class RegionState
    {
        /// <summary>
        /// The region ID
        /// </summary>
        protected MapInfo.RegionID regionID;
        /// <summary>
        /// Gets the <see cref="RegionID"/> property
        /// </summary>
        public MapInfo.RegionID RegionID
        {
            // Set only by subclass constructors or deserialisation; there is no setter, so a
            // region's ID is fixed once the state exists.
            get { return regionID; }
        }

        /// <summary>
        /// Sets all <see cref="PlayingPiece"/>s that are controlled by an axis power as Out Of Supply
        /// </summary>
        public abstract void SetAllAxisPlayingPiecesAsUnSupplied(GameState gameState);
        /// <summary>
        /// Sets all <see cref="PlayingPiece"/>s that are controlled by an 
        /// allied power as Out Of Supply
        /// </summary>
        public abstract void SetAllAlliedPlayingPiecesAsUnSupplied(GameState gameState);
        /// <summary>
        /// Returns the RegionState as an XmlNode
        /// </summary>
        /// <returns>The RegionState as an XmlNode</returns>
        public abstract XmlNode Serialise(XmlDocument xml);
        /// <summary>
        /// Deserialises an XmlNode into a RegionState
        /// </summary>
        /// <param name="node">The node to deserialise</param>
        /// <returns>A RegionState based upon the XML node</returns>
        public static RegionState Deserialise(XmlNode node)
        {
            // Dispatches on the element name written by each subclass's Serialise; any other name
            // yields null, so callers must handle a null result for unknown nodes.
            if (node.Name == "LandRegionState")
                return LandRegionState.Deserialise(node);
            else if (node.Name == "SeaRegionState")
                return SeaRegionState.Deserialise(node);
            else
                return null;
        }
        /// <summary>
        /// Determines whether two RegionState objects are equal.
        /// </summary>
        /// <param name="regionStateToCompare">The RegionStateToCompare</param>
        /// <returns>True if the RegionState objects are equal, false otherwise</returns>
        public abstract bool Equals(RegionState regionStateToCompare);
    }
}
