using System;

namespace EuropeEngulfed.NET
{
    class FleetPoint : PlayingPiece
    {
        /*
         * Fleet points can also carry transports.  The state of withoutTransport
         * is a Boolean that is true if the fleet point is carrying no transports
         * and false if it is.
         */
        private bool withoutTransport;
        public bool WithoutTransport
        {
            get
            {
                return withoutTransport;
            }
            set
            {
                withoutTransport = value;
            }
        }

        /// <summary>
        /// USA fleet points report Great Britain as owner, so they stack, compare and describe as
        /// British; the stored owner stays USA.
        /// </summary>
        public override MapInfo.CountryID CountryOwner
        {
            get
            {
                if (countryOwner == MapInfo.CountryID.USA)
                    return MapInfo.CountryID.GreatBritain;
                else
                    return countryOwner;
            }
            set
            {
                countryOwner = value;
            }
        }

        public FleetPoint(MapInfo.CountryID countryOwner)
            : base(countryOwner)
        {
            // Only the six listed nations may own fleets; Vichy France, Free France and any other
            // value throw. The getter maps USA to Great Britain before this check runs.
            switch (CountryOwner)
            {
                case MapInfo.CountryID.GreatBritain:
                case MapInfo.CountryID.France:
                case MapInfo.CountryID.Germany:
                case MapInfo.CountryID.Italy:
                case MapInfo.CountryID.USA:
                case MapInfo.CountryID.USSR:
                    break;
                case MapInfo.CountryID.VichyFrance:
                case MapInfo.CountryID.FreeFrance:
                default:
                    throw (new Exception("Attempted to create Invalid fleet point"));
            }
            // New fleets start with withoutTransport false, which the field comment reads as
            // carrying transports.
            withoutTransport = false;
        }

        // Checks to see if two playing pieces are similar enough to not require separation
        // by peel down.
        public override Boolean Equals(PlayingPiece playingPiece)
        {
            // Peel-down equality looks only at the reported owner, so USA and British fleets count
            // as alike and supply and transport state are ignored.
            if (playingPiece is FleetPoint)
            {
                if (this.CountryOwner == playingPiece.CountryOwner)
                    return (true);
            }
            return (false);
        }

        public override string GetDescription()
        {
            return (Enum.GetName(typeof(MapInfo.CountryID), this.CountryOwner) + " Fleet Point");
        }

        // Exports the state of this object for a given XmlDocument
        public System.Xml.XmlNode Serialise(System.Xml.XmlDocument xml)
        {
            System.Xml.XmlNode node = xml.CreateElement("FleetPoint");

            System.Xml.XmlAttribute countryAttr = xml.CreateAttribute("Country");
            System.Xml.XmlAttribute capturedAttr = xml.CreateAttribute("WithoutTransport");
            // Convert country enumeration into string
            countryAttr.Value = Enum.GetName(typeof(MapInfo.CountryID), countryOwner);
            capturedAttr.Value = withoutTransport.ToString();
            node.Attributes.Append(countryAttr);
            node.Attributes.Append(capturedAttr);
            ((System.Xml.XmlElement)node).SetAttribute("OOS", OutOfSupplyState.ToString());
            return (node);
        }

        // Creates an instance of this object according to a XmlNode object
        public static FleetPoint Deserialise(System.Xml.XmlNode node)
        {
            // Ensure an element of the correct name
            FleetPoint fleetPoint = null;
            if (node.Name == "FleetPoint")
            {
                // Parse throws on an unknown country name, and a missing attribute throws when its
                // value is read.
                fleetPoint = new FleetPoint((MapInfo.CountryID)Enum.Parse(typeof(MapInfo.CountryID), node.Attributes["Country"].Value));
                fleetPoint.withoutTransport = Boolean.Parse(node.Attributes["WithoutTransport"].Value);
                fleetPoint.OutOfSupplyState = (OOSState)Enum.Parse(typeof(OOSState), node.Attributes["OOS"].Value);
            }
            // A node of any other name yields null, not an exception.
            return (fleetPoint);
        }

        // Object comparison function
        public bool Equals(FleetPoint fleetToCompare)
        {
            // Unlike the peel-down overload, this compares raw owners plus supply and transport
            // state, so USA and British fleets differ here.
            if (this.countryOwner != fleetToCompare.countryOwner)
                return (false);
            if (this.OutOfSupply != fleetToCompare.OutOfSupply)
                return (false);
            if (this.withoutTransport != fleetToCompare.withoutTransport)
                return (false);
            return (true);
        }

        // Make a new fleetpoint with the same state
        public FleetPoint Copy()
        {
            // The stored owner is used, so a copy of a USA fleet stays a USA fleet.
            FleetPoint newFleet = new FleetPoint(this.countryOwner);
            newFleet.OutOfSupplyState = this.OutOfSupplyState;
            newFleet.WithoutTransport = this.withoutTransport;
            return (newFleet);
        }

        public override bool CanDoDoubleMovement()
        {
            // Fleet points can not do double movement.
            return (false);
        }

        public override string GetHiddenStringDescription()
        {
            return (MapInfo.GetCountryAdjective(countryOwner) + " fleet");
        }
    }
}
