using System;
using System.Linq;
using System.Xml;
using EuropeEngulfed.NET;

namespace EuropeEngulfed.NET {
    /// <summary>
    /// A ground support unit piece whose only own state is its supply state; equality, copying and
    /// XML round-tripping all use the owner country plus that state.
    /// </summary>
    class GroundSupportUnit : PlayingPiece {
        public GroundSupportUnit(MapInfo.CountryID countryOwner)
            : base(countryOwner) {
            // New units always start in supply; the copy constructor and Deserialise overwrite
            // this.
            this.OutOfSupplyState = OOSState.InSupply;
        }

        public GroundSupportUnit(GroundSupportUnit GSUToCopy)
            : base(GSUToCopy.countryOwner) {
            this.OutOfSupplyState = GSUToCopy.OutOfSupplyState;
        }

        /// <summary>
        /// Matches only other GroundSupportUnit instances with the same owner and the same
        /// OutOfSupply value; OutOfSupplyState itself is not compared directly.
        /// </summary>
        public override bool Equals(EuropeEngulfed.NET.PlayingPiece playingPiece) {
            if (playingPiece is GroundSupportUnit) {
                if (playingPiece.CountryOwner == this.CountryOwner) {
                    if (playingPiece.OutOfSupply == this.OutOfSupply) {
                        return true;
                    }
                }
            }
            return false;
        }

        public GroundSupportUnit Copy() {
            GroundSupportUnit GSUToReturn = new GroundSupportUnit(CountryOwner);
            GSUToReturn.OutOfSupplyState = OutOfSupplyState;
            return GSUToReturn;
        }

        public override string GetDescription() {
            return "GSU";
        }

        /// <summary>
        /// Produces an element such as &lt;GSU
        /// Country="name"&gt;&lt;OOS&gt;state&lt;/OOS&gt;&lt;/GSU&gt;, which Deserialise reads
        /// back.
        /// </summary>
        public XmlNode Serialise(XmlDocument xml) {
            XmlNode result = xml.CreateElement("GSU");

            XmlAttribute attr = xml.CreateAttribute("Country");
            attr.Value = Enum.GetName(typeof(MapInfo.CountryID), CountryOwner);
            result.Attributes.Append(attr);

            XmlNode oosNode = xml.CreateElement("OOS");
            oosNode.InnerText = OutOfSupplyState.ToString();
            result.AppendChild(oosNode);

            return result;
        }

        /// <summary>
        /// Returns null when the node is not named GSU; child elements other than OOS are ignored,
        /// so the unit keeps its default in-supply state if OOS is absent.
        /// </summary>
        public static GroundSupportUnit Deserialise(XmlNode node) {
            GroundSupportUnit GSU = null;
            if (node.Name == "GSU") {
                // A missing Country attribute or an unknown country name throws here rather than
                // returning null.
                GSU = new GroundSupportUnit((MapInfo.CountryID)Enum.Parse(typeof(MapInfo.CountryID), node.Attributes["Country"].Value));
                foreach (XmlNode childNode in node) {
                    switch (childNode.Name) {
                        case "OOS":
                            try {
                                GSU.OutOfSupplyState = (OOSState)Enum.Parse(typeof(OOSState), childNode.InnerText);
                            } catch { //In this case it means we're trying to load an older saved game.
                                // Here the text is expected to be "True" or "False"; "True" maps
                                // to OOSState.OOS, and any other text makes Boolean.Parse throw
                                // out of Deserialise.
                                bool OOS = Boolean.Parse(childNode.InnerText);
                                if (OOS) {
                                    GSU.OutOfSupplyState = OOSState.OOS;
                                } else {
                                    GSU.OutOfSupplyState = OOSState.InSupply;
                                }
                            }
                            break;
                    }//end of switch (childNode.Name)
                }//end of  foreach (XmlNode childNode in node)
            }

            return GSU;
        }//End of Deserialise()

        /// <summary>
        /// Chosen over the override when the argument is statically a GroundSupportUnit; it applies
        /// the same owner and OutOfSupply checks, and a null argument throws.
        /// </summary>
        public bool Equals(GroundSupportUnit GSUToCompare) {
            if (this.countryOwner != GSUToCompare.countryOwner) {
                return false;
            }

            if (this.OutOfSupply != GSUToCompare.OutOfSupply) {
                return false;
            }

            return true;
        }

        public override bool CanDoDoubleMovement() {
            return true;
        }

        public override string GetHiddenStringDescription() {
            return MapInfo.GetCountryAdjective(countryOwner) + " GSU";
        }
    }
}
