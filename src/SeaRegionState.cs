using System;
using System.Collections.Generic;
using System.Xml;

namespace EuropeEngulfed.NET
{
    /// <summary>
    /// Holds the naval units in one sea zone as a flat list; side membership is worked out from
    /// each unit's CountryOwner at every query rather than stored.
    /// </summary>
    class SeaRegionState : RegionState
    {
        List<FleetPoint> fleets;

        public SeaRegionState(MapInfo.RegionID regionID)
        {
            this.regionID = regionID;
            fleets = new List<FleetPoint>();
        }

        /// <summary>
        /// Adds a <see cref="FleetPoint"/> object to the <see cref="SeaRegionState"/>
        /// </summary>
        /// <param name="fleetPointToAdd">The <see cref="FleetPoint"/> to add</param>
        public void AddFleetPoint(FleetPoint fleetPointToAdd)
        {
            // Check to see if the fleet point has already been added
            foreach (FleetPoint fleetPoint in fleets)
            {
                // This is a reference comparison, so the same object is never added twice, but a
                // distinct FleetPoint with identical values still gets added.
                if (fleetPointToAdd == fleetPoint)
                    return;
            }

            fleets.Add(fleetPointToAdd);
        }
        /// <summary>
        /// Removes a <see cref="FleetPoint"/> object from the <see cref="SeaRegionState"/>
        /// </summary>
        /// <param name="fleetPointToRemove">The <see cref="FleetPoint"/> to remove</param>
        public void RemoveFleetPoint(FleetPoint fleetPointToRemove)
        {
            fleets.Remove(fleetPointToRemove);
        }
        /// <summary>
        /// Gets the <see cref="FleetPoint"/> at a specific index in the SeaRegionState's collection of fleets
        /// </summary>
        /// <param name="iIndex">The index of the FleetPoint to return</param>
        /// <returns>The desired <see cref="FleetPoint"/></returns>
        public FleetPoint GetFleetPointAt(int iIndex)
        {
            // Only the upper bound is checked; a negative index still throws from the list indexer
            // rather than returning null.
            if (iIndex < fleets.Count)
                return fleets[iIndex];
            else
                return null;
        }

        /// <summary>
        /// Sets all the fleet points in the SeaRegionState as having transports available
        /// </summary>
        public void FlipAllFleetsToTransportsAvailable()
        {
            foreach (FleetPoint fleetPoint in fleets)
            {
                fleetPoint.WithoutTransport = false;
            }
        }
        /// <summary>
        /// Flips a number of <see cref="FleetPoint"/>s of a specified 
        /// <see cref="MapInfo.CountryID"/> to not having transports
        /// </summary>
        /// <param name="numFleetsToFlip">The number of fleet points of the 
        /// specified country to flip to not having transports</param>
        /// <param name="country">The country of the fleet point to flip</param>
        public void FlipCountryFleetsToWithoutTransports(int numFleetsToFlip, MapInfo.CountryID country)
        {
            // Each pass flips at most one matching unit that still has transport, so the count is
            // capped by how many such units exist. Asking for 5 with 3 eligible flips 3 and the
            // last 2 passes do nothing.
            for (int i = 0; i < numFleetsToFlip; i++)
            {
                foreach (FleetPoint fleetPoint in fleets)
                {
                    if (fleetPoint.CountryOwner == country)
                    {
                        if (!(fleetPoint.WithoutTransport))
                        {
                            fleetPoint.WithoutTransport = true;
                            // Breaking out of the inner loop moves to the next pass, so exactly
                            // one unit is flipped per pass and already-flipped units are skipped
                            // by the check above.
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Flips a number of allied <see cref="FleetPoint"/>s to not having transports
        /// </summary>
        /// <param name="numFleetsToFlip">The number of allied fleet points to flip to 
        /// not having transports</param>
        public void FlipAlliedFleetsToWithoutTransports(int numFleetsToFlip)
        {
            for (int i = 0; i < numFleetsToFlip; i++)
            {
                foreach (FleetPoint fleetPoint in fleets)
                {
                    // The allied side here is fixed to these four countries and does not consult
                    // GameState, unlike the supply methods below.
                    if ((fleetPoint.CountryOwner == MapInfo.CountryID.France) ||
                        (fleetPoint.CountryOwner == MapInfo.CountryID.GreatBritain ) ||
                        (fleetPoint.CountryOwner == MapInfo.CountryID.USSR) ||
                        (fleetPoint.CountryOwner == MapInfo.CountryID.USA))
                    {
                        if (!(fleetPoint.WithoutTransport))
                        {
                            fleetPoint.WithoutTransport = true;
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Flips a number of axis <see cref="FleetPoint"/>s to not having transports
        /// </summary>
        /// <param name="numFleetsToFlip">The number of axis fleet points to flip to 
        /// not having transports</param>
        public void FlipAxisFleetsToWithoutTransports(int numFleetsToFlip)
        {
            for (int i = 0; i < numFleetsToFlip; i++)
            {
                foreach (FleetPoint fleetPoint in fleets)
                {
                    // The axis side here is fixed to Germany and Italy and does not consult
                    // GameState.
                    if ((fleetPoint.CountryOwner == MapInfo.CountryID.Germany) ||
                        (fleetPoint.CountryOwner == MapInfo.CountryID.Italy))
                    {
                        if (!(fleetPoint.WithoutTransport))
                        {
                            fleetPoint.WithoutTransport = true;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Removes a number of non-French allied <see cref="FleetPoint"/>s from the region state
        /// </summary>
        /// <param name="numFleetPointsToDestroy">The number of non-French allied fleet points to 
        /// destroy</param>
        public void RemoveNonFrenchAlliedFleetPoints(int numFleetPointsToDestroy)
        {
            // Removes at most one unit per pass; with fewer matching units than requested the
            // extra passes find nothing and the loop just ends.
            for (int i = 0; i < numFleetPointsToDestroy; i++)
            {
                foreach (FleetPoint fleetPoint in fleets)
                {
                    if ((fleetPoint.CountryOwner == MapInfo.CountryID.GreatBritain) || 
                        (fleetPoint.CountryOwner == MapInfo.CountryID.USSR) || 
                        (fleetPoint.CountryOwner == MapInfo.CountryID.USA))
                    {
                        // The list is modified during enumeration, so the break straight after is
                        // required; continuing the foreach would throw an
                        // InvalidOperationException.
                        RemoveFleetPoint(fleetPoint);
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Removes a number of French <see cref="FleetPoint"/>s from the region state
        /// </summary>
        /// <param name="numFleetPointsToDestroy">The number of French fleet points to destroy</param>
        public void RemoveFrenchFleetPoints(int numFleetPointsToDestroy)
        {
            for (int i = 0; i < numFleetPointsToDestroy; i++)
            {
                foreach (FleetPoint fleetPoint in fleets)
                {
                    if (fleetPoint.CountryOwner == MapInfo.CountryID.France)
                    {
                        RemoveFleetPoint(fleetPoint);
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Removes all <see cref="FleetPoint"/>s of a specific <see cref="MapInfo.CountryID"/> from the region state 
        /// </summary>
        /// <param name="country">The <see cref="MapInfo.CountryID"/> whose fleet points will be destroyed</param>
        public void RemoveAllFleetPoints(MapInfo.CountryID country)
        {
            // Removal inside a foreach invalidates the enumerator, so each pass removes one match,
            // breaks, and restarts the scan until a pass finds none. This is quadratic in the
            // number of fleets.
            bool removeMoreFleets = true;

            while (removeMoreFleets)
            {
                removeMoreFleets = false;

                foreach (FleetPoint fleetPoint in fleets)
                {
                    if (fleetPoint.CountryOwner == country)
                    {
                        RemoveFleetPoint(fleetPoint);
                        removeMoreFleets = true;

                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Removes a number of axis <see cref="FleetPoint"/>s from the region state
        /// </summary>
        /// <param name="numFleetPointsToDestroy">The number of axis fleet points to destroy</param>
        public void RemoveAxisFleetPoints(int numFleetPointsToDestroy)
        {
            for (int i = 0; i < numFleetPointsToDestroy; i++)
            {
                foreach (FleetPoint fleetPoint in fleets)
                {
                    if ((fleetPoint.CountryOwner == MapInfo.CountryID.Germany) || 
                        (fleetPoint.CountryOwner == MapInfo.CountryID.Italy))
                    {
                        // The break keeps the enumerator from being used after the list changes.
                        RemoveFleetPoint(fleetPoint);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Determines the number of axis <see cref="FleetPoint"/>s in the sea region state
        /// </summary>
        /// <returns>The number of axis fleets in the state</returns>
        public int GetNumberOfAxisFleetPoints()
        {
            int numFleetPoints = 0;

            foreach (FleetPoint fleetPoint in fleets)
            {
                // Uses the same fixed axis set as the flip and remove methods, so counts agree
                // with what those methods act on.
                if (fleetPoint.CountryOwner == MapInfo.CountryID.Germany || fleetPoint.CountryOwner == MapInfo.CountryID.Italy)
                    numFleetPoints++;
            }

            return numFleetPoints;
        }
        /// <summary>
        /// Determines the number of allied <see cref="FleetPoint"/>s in the sea region state
        /// </summary>
        /// <returns>The number of allied fleets in the state</returns>
        public int GetNumberOfAlliedFleetPoints()
        {
            int numFleetPoints = 0;

            foreach (FleetPoint fleetPoint in fleets)
            {
                if ((fleetPoint.CountryOwner == MapInfo.CountryID.France) || (fleetPoint.CountryOwner == MapInfo.CountryID.GreatBritain) || 
                    (fleetPoint.CountryOwner == MapInfo.CountryID.USSR) || (fleetPoint.CountryOwner == MapInfo.CountryID.USA))
                    numFleetPoints++;
            }

            return numFleetPoints;
        }

        /// <summary>
        /// Sets all <see cref="FleetPoint"/>s that are controlled by an axis power as Out Of Supply
        /// </summary>
        public override void SetAllAxisPlayingPiecesAsUnSupplied(GameState gameState)
        {
            foreach (FleetPoint fleetPoint in fleets)
            {
                // Side membership comes from GameState here, so it can differ from the fixed
                // country sets used by the counting and removal methods.
                if (gameState.IsAxisCountry(fleetPoint.CountryOwner))
                    fleetPoint.OutOfSupplyState = PlayingPiece.OOSState.OOS;
            }
        }
        
        /// <summary>
        /// Sets all <see cref="FleetPoint"/>s that are controlled by an 
        /// allied power as Out Of Supply
        /// </summary>
        public override void SetAllAlliedPlayingPiecesAsUnSupplied(GameState gameState)
        {
            foreach (FleetPoint fleetPoint in fleets)
            {
                if (gameState.IsAlliedCountry(fleetPoint.CountryOwner))
                    fleetPoint.OutOfSupplyState = PlayingPiece.OOSState.OOS;
            }
        }

        /// <summary>
        /// Returns the SeaRegionState as an XmlNode
        /// </summary>
        /// <returns>The SeaRegionState as an XmlNode</returns>
        public override XmlNode Serialise(XmlDocument xml)
        {
            XmlNode node = xml.CreateElement("SeaRegionState");

            // Add the RegionID attribute
            XmlAttribute attribute = xml.CreateAttribute("RegionID");
            // The enum name is written rather than its number so Deserialise can read it back with
            // Enum.Parse.
            attribute.Value = Enum.GetName(typeof(MapInfo.RegionID), regionID);

            node.Attributes.Append(attribute);

            // Add fleets
            foreach(FleetPoint fleetPoint in fleets)
            {
                node.AppendChild(fleetPoint.Serialise(xml));
            }

            return node;
        }
        /// <summary>
        /// Deserialises an XmlNode into a new SeaRegionState
        /// </summary>
        /// <param name="node">The XmlNode to deserialise</param>
        /// <returns>A new SeaRegionState object</returns>
        public static new RegionState Deserialise(XmlNode node)
        {
            SeaRegionState state = null;

            // Create the new region state if the node is what is expected
            if (node.Name == "SeaRegionState")
            {
                // Enum.Parse throws if the attribute is missing or not a valid RegionID name; a
                // missing attribute gives a null reference.
                state = new SeaRegionState((MapInfo.RegionID) Enum.Parse(typeof(MapInfo.RegionID), 
                    node.Attributes["RegionID"].Value));
            }
            else
                return null;

            // Proceed to deserialise all of the sea region state data
            foreach (XmlNode subNode in node)
            {
                switch (subNode.Name)
                {
                    case "FleetPoint":
                        // Children are added straight to the list, skipping AddFleetPoint's
                        // duplicate check; unknown child elements are ignored.
                        state.fleets.Add(FleetPoint.Deserialise(subNode));
                        break;
                }
            }

            return state;
        }
        /// <summary>
        /// Order-independent comparison: each fleet must match a distinct fleet in the other state,
        /// so two states with the same units in different order are equal.
        /// </summary>
        public override bool Equals(RegionState regionStateToCompare)
        {
            if (regionStateToCompare is SeaRegionState)
            {
                SeaRegionState seaRegionState = (SeaRegionState)regionStateToCompare;

                // Check region IDs
                if (regionID != seaRegionState.regionID)
                    return false;

                // Check the number of fleets
                if (fleets.Count != seaRegionState.fleets.Count)
                    return false;

                // Check every fleet
                List<FleetPoint> fleetsToCompare = new List<FleetPoint>(seaRegionState.fleets);

                foreach (FleetPoint fleetPoint in fleets)
                {
                    bool foundMatch = false;

                    foreach (FleetPoint fleetPointToCompare in fleetsToCompare)
                    {
                        if (fleetPoint.Equals(fleetPointToCompare))
                        {
                            // Fleets are equal
                            foundMatch = true;
                            // Removing the matched entry stops one unit on the other side from
                            // matching several here; with counts already equal, every unit ends up
                            // paired exactly once.
                            fleetsToCompare.Remove(fleetPointToCompare);
                            break;
                        }
                    }

                    // No match could be found
                    if (!foundMatch)
                        return false;
                }

                // Everything checks out, the fleets are equal
                return true;
            }
            else
                return false;
        }
    }
}
