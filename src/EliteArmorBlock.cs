/*
 * Elite armor block type: it reports BlockType.eliteArmor, copies itself with its present strength
 * and supply state, compares by value, and allows double movement like ordinary armor.
 */
namespace EuropeEngulfed.NET
{
    class EliteArmorBlock : Block
    {
        public override BlockType getBlockType()
        {
            return BlockType.eliteArmor;
        }



        public EliteArmorBlock(MapInfo.CountryID countryOwner, uint maxStrength) : base(countryOwner, maxStrength)
        {
           
        }

        /// <summary>
        /// The constructor gives only owner and maximum strength, so the current strength and
        /// supply state are set afterwards to make the copy match this block's present condition.
        /// </summary>
        public override Block Copy()
        {
            EliteArmorBlock copy = new EliteArmorBlock(countryOwner, MaxStrength);
            copy.CurrentStrength = CurrentStrength;
            copy.OutOfSupplyState = OutOfSupplyState;
            return copy;
        }

        /// <summary>
        /// True only for another EliteArmorBlock with the same owner, maximum strength, current
        /// strength and out-of-supply value, so a plain ArmorBlock with equal numbers is not equal.
        /// </summary>
        public override bool Equals(PlayingPiece playingPiece)
        {
            if (playingPiece is EliteArmorBlock)
            {
                if (CountryOwner == playingPiece.CountryOwner)
                {
                    if (MaxStrength == (playingPiece as EliteArmorBlock).MaxStrength)
                    {
                        if (CurrentStrength == (playingPiece as EliteArmorBlock).CurrentStrength)
                        {
                           if (OutOfSupply == (playingPiece as EliteArmorBlock).OutOfSupply)
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }


        public override string GetDescription()
        {
            // A maximum strength of 4, for example, yields "4-step Elite Armor".
            return MaxStrength + "-step Elite Armor";
        }


        public override bool CanDoDoubleMovement()
        {
            return true;
        }

    }
}
