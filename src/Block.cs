/*
 * Defines the abstract base for pieces that carry strength: it holds a maximum and a current
 * strength, sorts the concrete type into armor, infantry and elite groups, and converts blocks to
 * and from XML. Subclasses supply the type through getBlockType, and the classifications, the
 * serialised Type attribute and the hidden description all depend on it. Deserialise reads the
 * Type attribute to choose the matching subclass constructor. That constructor starts the block at
 * full strength and in supply, and any OOS and CurrentStrength child elements are then applied on
 * top. Serialise writes exactly the names Deserialise reads, so the two must change together.
 */
using System;

namespace EuropeEngulfed.NET
{
    /// <summary>A block</summary>
    abstract class Block : PlayingPiece
    {
        /// <summary>The maximum strength of the block</summary>
        uint maxStrength;

        /// <summary>The current strength of the block</summary>
        uint currentStrength;

        /// <summary>Block types</summary>
        public enum BlockType 
        {
            /// <summary>Militia</summary>
            militia,

            /// <summary>Infantry</summary>
            infantry,

            /// <summary>Cavalry</summary>
            cavalry,

            /// <summary>Armor</summary>
            armor,

            /// <summary>Airborne</summary>
            airborne,

            /// <summary>Elite Armor</summary>
            eliteArmor,

            /// <summary>Elite Infantry</summary>
            eliteInfantry 
        };

        /// <summary>The block type of this block</summary>
        public abstract BlockType getBlockType();

        /// <summary>Create a copy of this block</summary>
        public abstract Block Copy();

        /// <summary>The maximum strength of the block</summary>
        public uint MaxStrength
        {
            get { return maxStrength; }
        }

        /// <summary>The current strength of the block; cannot exceed the maximum strength</summary>
        public uint CurrentStrength
        {
            get { return currentStrength; }
            // The setter is the only place that checks the strength range, and constructors, Copy
            // and Deserialise all go through it.
            set
            {
                // Any value from 0 up to and including maxStrength is accepted. For example, with
                // maxStrength 3, setting 3 or 0 works, but setting 4 throws and leaves the old
                // strength unchanged.
                if (value <= maxStrength) currentStrength = value;
                else throw new System.InvalidOperationException();
            }
        }

        /// <summary>Whether this class of block is Armor or equivalent</summary>
        public bool IsArmorClass()
        {
            // Only armor and eliteArmor count here, so this is the exact complement of
            // IsInfantryClass.
            return (getBlockType() == BlockType.armor || getBlockType() == BlockType.eliteArmor);
        }

        /// <summary>Whether this class of block is Infantry or equivalent</summary>
        public bool IsInfantryClass()
        {
            // Every non-armor type counts as infantry class, including militia, cavalry and
            // airborne.
            return (getBlockType() != BlockType.armor && getBlockType() != BlockType.eliteArmor);
        }

        /// <summary>Whether this class of block is Elite</summary>
        public bool IsElite()
        {
            // A type is elite only when it is eliteArmor or eliteInfantry, so an elite block is
            // also armor class or infantry class.
            return ((getBlockType() == BlockType.eliteArmor) || (getBlockType() == BlockType.eliteInfantry));
        }

        /// <summary>Create a block</summary>
        public Block(MapInfo.CountryID countryOwner, uint maxStrength)
            : base(countryOwner)
        {
            this.countryOwner = countryOwner;
            this.maxStrength = maxStrength;
            // A new block starts at full strength, and callers that need a damaged block lower it
            // afterwards through CurrentStrength.
            this.currentStrength = maxStrength;
            this.OutOfSupplyState = PlayingPiece.OOSState.InSupply;
        }

        /// <summary>Serialise a block</summary>
        public System.Xml.XmlNode Serialise(System.Xml.XmlDocument xml)
        {
            System.Xml.XmlNode node = xml.CreateElement("Block");

            System.Xml.XmlAttribute attrib = xml.CreateAttribute("Country");
            // Country and type are stored by enum name rather than by number, and Deserialise
            // parses them back by name.
            attrib.Value = System.Enum.GetName(typeof(MapInfo.CountryID), CountryOwner);
            node.Attributes.Append(attrib);

            System.Xml.XmlAttribute attrib2 = xml.CreateAttribute("Type");
            attrib2.Value = System.Enum.GetName(typeof(BlockType), getBlockType());
            node.Attributes.Append(attrib2);

            System.Xml.XmlAttribute attrib3 = xml.CreateAttribute("MaxStrength");
            attrib3.Value = maxStrength.ToString();
            node.Attributes.Append(attrib3);

            // The full OOSState name is written here, so OOSMoved survives a round trip, which the
            // boolean OutOfSupply alone would lose.
            System.Xml.XmlNode outOfSupply = xml.CreateElement("OOS");
            outOfSupply.InnerText = OutOfSupplyState.ToString();
            node.AppendChild(outOfSupply);

            System.Xml.XmlNode curStrength = xml.CreateElement("CurrentStrength");
            curStrength.InnerText = currentStrength.ToString();
            node.AppendChild(curStrength);

            return node;
        }

        /// <summary>Deserialise a block</summary>
        public static Block Deserialise(System.Xml.XmlNode node)
        {
            // The result stays null when the node is not named Block.
            Block tempBlock = null;

            if (node.Name == "Block")
            {
                // Each BlockType value has its own case. Enum.Parse throws on a Type name that is
                // not a BlockType member.
                switch ((BlockType)Enum.Parse(typeof(BlockType), node.Attributes["Type"].Value))
                {
                    case BlockType.airborne: tempBlock = new AirborneBlock((MapInfo.CountryID)Enum.Parse(typeof(MapInfo.CountryID), node.Attributes["Country"].Value), (uint)int.Parse(node.Attributes["MaxStrength"].Value)); break;
                    case BlockType.armor: tempBlock = new ArmorBlock((MapInfo.CountryID)Enum.Parse(typeof(MapInfo.CountryID), node.Attributes["Country"].Value), (uint)int.Parse(node.Attributes["MaxStrength"].Value)); break;
                    case BlockType.cavalry: tempBlock = new CavalryBlock((MapInfo.CountryID)Enum.Parse(typeof(MapInfo.CountryID), node.Attributes["Country"].Value), (uint)int.Parse(node.Attributes["MaxStrength"].Value)); break;
                    case BlockType.eliteArmor: tempBlock = new EliteArmorBlock((MapInfo.CountryID)Enum.Parse(typeof(MapInfo.CountryID), node.Attributes["Country"].Value), (uint)int.Parse(node.Attributes["MaxStrength"].Value)); break;
                    case BlockType.eliteInfantry: tempBlock = new EliteInfantryBlock((MapInfo.CountryID)Enum.Parse(typeof(MapInfo.CountryID), node.Attributes["Country"].Value), (uint)int.Parse(node.Attributes["MaxStrength"].Value)); break;
                    case BlockType.infantry: tempBlock = new InfantryBlock((MapInfo.CountryID)Enum.Parse(typeof(MapInfo.CountryID), node.Attributes["Country"].Value), (uint)int.Parse(node.Attributes["MaxStrength"].Value)); break;
                    case BlockType.militia: tempBlock = new MilitiaBlock((MapInfo.CountryID)Enum.Parse(typeof(MapInfo.CountryID), node.Attributes["Country"].Value), (uint)int.Parse(node.Attributes["MaxStrength"].Value)); break;
                }

                // Child elements are matched by name in document order, and unknown names are
                // ignored. A missing OOS or CurrentStrength element leaves the constructor's
                // in-supply, full-strength values.
                foreach (System.Xml.XmlNode tempNode in node)
                    switch (tempNode.Name)
                    {
                        case "OOS":
                            // Accepts the OOSState name written by Serialise first; if that fails,
                            // it falls back to the older boolean form, where True maps to OOS.
                            try { tempBlock.OutOfSupplyState = (OOSState)Enum.Parse(typeof(OOSState), tempNode.InnerText); }
                            catch
                            {
                                // bool.Parse throws if the text is neither an OOSState name nor
                                // True or False.
                                bool tempOOS = bool.Parse(tempNode.InnerText);
                                if (tempOOS) tempBlock.OutOfSupplyState = OOSState.OOS;
                                else tempBlock.OutOfSupplyState = OOSState.InSupply;
                            }
                            break;
                        // This goes through the checked setter. With MaxStrength 2,
                        // CurrentStrength 1 loads as a damaged block, while CurrentStrength 3
                        // throws.
                        case "CurrentStrength": tempBlock.CurrentStrength = (uint)int.Parse(tempNode.InnerText); break;
                    }
            }

            return tempBlock;
        }

        /// <summary>Determine whether two blocks are the same</summary>
        public bool Equals(Block blockToCompare)
        {
            // Blocks are equal only when type, owner, both strengths and supply all match, and the
            // first difference found ends the check.
            if (this.getBlockType() != blockToCompare.getBlockType()) return false;
            if (this.countryOwner != blockToCompare.countryOwner) return false;
            if (this.currentStrength != blockToCompare.currentStrength) return false;
            if (this.maxStrength != blockToCompare.maxStrength) return false;
            // The boolean OutOfSupply is compared, not OutOfSupplyState, so OOS and OOSMoved count
            // as equal here.
            if (this.OutOfSupply != blockToCompare.OutOfSupply) return false;
            return true;
        }

        public override string GetHiddenStringDescription()
        {
            // Type and strength are left out, so all non-elite blocks of one country give the same
            // text, and elite ones differ only by the Elite prefix.
            return (IsElite() ? "Elite " : "") + MapInfo.GetCountryAdjective(countryOwner) + " block";
        }

    }
}
