/*
 * Base for map regions that holds an ID and a name, with equality and hashing both keyed on the ID
 * alone. Two objects with the same ID but different names count as one, including as keys in
 * hash-based collections.
 */
using System;

namespace EuropeEngulfed.NET
{
    /// <summary>
    /// A region of the map, land or sea. Two regions are equal when they have the same RegionID.
    /// </summary>
    abstract class Region : IEquatable<Region>
    {
        protected MapInfo.RegionID EERegionID;
        protected string name;

        /// <summary>
        /// Leaves the ID at its enum default and the name null.
        /// </summary>
        protected Region()
        {
        }

        protected Region(MapInfo.RegionID EERegionID, string name)
        {
            this.EERegionID = EERegionID;
            this.name = name;
        }

        public MapInfo.RegionID RegionID
        {
            get { return EERegionID; }
        }

        public string Name
        {
            get { return name; }
        }

        public abstract bool shouldBeAddedToMapGraph();
        public abstract bool IsLandRegion();
        public abstract bool IsSeaRegion();

        public bool Equals(Region other)
        {
            // A null argument gives false, and the name is never compared.
            return other != null && other.EERegionID == EERegionID;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as Region);
        }

        public override int GetHashCode()
        {
            return EERegionID.GetHashCode();
        }
    }
}
