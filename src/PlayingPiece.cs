using System;

namespace EuropeEngulfed.NET
{
    /// <summary>A playing piece</summary>
    abstract class PlayingPiece
    {
        /// <summary>
        /// Set by the constructor directly, so the initial owner bypasses the restrictions in the
        /// CountryOwner setter.
        /// </summary>
        protected MapInfo.CountryID countryOwner;

        /// <summary>
        /// OOS and OOSMoved both count as out of supply; only InSupply reads as in supply.
        /// </summary>
        public enum OOSState { InSupply, OOS, OOSMoved };

        PlayingPiece.OOSState outOfSupply;

        /// <summary>Has this piece moved?</summary>
        bool moved = false;

        /// <summary>Is this piece out of supply?</summary>
        public bool OutOfSupply
        {
            // Collapses the three-state supply value to a bool, so OOS and OOSMoved are
            // indistinguishable here.
            get { return outOfSupply != OOSState.InSupply; }
        }

        /// <summary>The OOS state of this piece</summary>
        public PlayingPiece.OOSState OutOfSupplyState
        {
            get { return outOfSupply; }
            set { outOfSupply = value; }
        }

        /// <summary>Has this piece moved?</summary>
        public bool Moved
        {
            get { return moved; }
            set { moved = value; }
        }

        /// <summary>The country that owns this piece</summary>
        public virtual MapInfo.CountryID CountryOwner
        {
            get { return countryOwner; }
            set
            {
                // A change of owner only takes effect when both the new and the current owner are
                // neutral or one of the French countries; any other assignment is silently
                // ignored, with no exception.
                if (MapInfo.IsNeutralCountry(value) ||
                    value == MapInfo.CountryID.VichyFrance ||
                    value == MapInfo.CountryID.FreeFrance ||
                    value == MapInfo.CountryID.France)
                    if (MapInfo.IsNeutralCountry(countryOwner) ||
                        countryOwner == MapInfo.CountryID.France ||
                        countryOwner == MapInfo.CountryID.FreeFrance ||
                        countryOwner == MapInfo.CountryID.VichyFrance)
                        countryOwner = value;
            }
        }

        /// <summary>Create this playing piece</summary>
        public PlayingPiece(MapInfo.CountryID countryOwner)
        {
            // Written to the field rather than through CountryOwner, so any starting owner is
            // accepted.
            this.countryOwner = countryOwner;
        }

        /// <summary>Determine whether the playing piece type can be equal</summary>
        public abstract bool Equals(PlayingPiece playingPiece);

        /// <summary>Create a copy of this playing piece</summary>
        public PlayingPiece Copy()
        {
            // The casts pick the derived Copy, which hides this one; a piece that is neither a GSU
            // nor a Block, such as a FleetPoint, throws.
            if (this is GroundSupportUnit) return ((GroundSupportUnit)this).Copy();
            if (this is Block) return ((Block)this).Copy();
            throw new InvalidOperationException();
        }

        /// <summary>Describe this playing piece</summary>
        public abstract string GetDescription();

        /// <summary>A string description that is equal regardless of the hidden pieces</summary>
        public abstract string GetHiddenStringDescription();

        /// <summary>Whether this playing piece is allowed to perform double moves</summary>
        public abstract bool CanDoDoubleMovement();

        /// <summary>Deserialise a playing piece</summary>
        public static PlayingPiece Deserialise(System.Xml.XmlNode node)
        {
            // First checks whether the node itself is the piece element.
            if (node.Name == "GSU") return GroundSupportUnit.Deserialise(node);

            if (node.Name == "Block") return Block.Deserialise(node);

            // Otherwise looks one level down for a wrapped piece element; the GSU wrapper is
            // checked before the Block wrapper.
            if (node.SelectSingleNode("GSU") != null) return GroundSupportUnit.Deserialise(node.SelectSingleNode("GSU"));

            if (node.SelectSingleNode("Block") != null) return Block.Deserialise(node.SelectSingleNode("Block"));

            throw new InvalidOperationException();
        }

        /// <summary>Get the treeview list key for the piece</summary>
        public string GetTreeViewImageListKey(bool hidden)
        {
            // Keys are the country enum name plus a suffix, for example a hidden block of a
            // country named Germany gives "Germanyblock".
            if (this is GroundSupportUnit)
                return System.Enum.GetName(countryOwner.GetType(), countryOwner) + "GSU";
            else if (this is Block)
            {
                // A visible block's key also carries its type, maximum strength and current
                // strength, so a 4-step armor block at 3 gives "Germanyblockarmor43".
                if (hidden) return System.Enum.GetName(countryOwner.GetType(), countryOwner) + "block";
                else
                    return System.Enum.GetName(countryOwner.GetType(), countryOwner) + "block" + System.Enum.GetName(((Block)this).getBlockType().GetType(), ((Block)this).getBlockType()) + ((Block)this).MaxStrength + ((Block)this).CurrentStrength;
            }
            else if (this is FleetPoint) return System.Enum.GetName(countryOwner.GetType(), countryOwner) + "Fleet";
            else throw new InvalidOperationException();
        }

    }
}
