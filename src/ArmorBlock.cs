/*
 * Armor block type: it reports BlockType.armor, copies itself together with its present strength
 * and supply state, compares by value, and allows double movement.
 */
namespace EuropeEngulfed.NET
{
    class ArmorBlock : Block
    {
        public override BlockType getBlockType()
        {
            return BlockType.armor;
        }



        public ArmorBlock(MapInfo.CountryID countryOwner, uint maxStrength) : base(countryOwner, maxStrength)
        {
           
        }

        /// <summary>
        /// The constructor sets owner and maximum strength only, so the current strength and supply
        /// state are copied afterwards to make the copy match this block's present condition.
        /// </summary>
        public override Block Copy()
        {
            ArmorBlock copy = new ArmorBlock(countryOwner, MaxStrength);
            copy.CurrentStrength = CurrentStrength;
            copy.OutOfSupplyState = OutOfSupplyState;
            return copy;
        }

        /// <summary>
        /// True only for another ArmorBlock whose owner, maximum strength, current strength and
        /// out-of-supply value all match, so any other block type with equal numbers gives false.
        /// </summary>
        public override bool Equals(PlayingPiece playingPiece)
        {
            if (playingPiece is ArmorBlock)
            {
                if (CountryOwner == playingPiece.CountryOwner)
                {
                    if (MaxStrength == (playingPiece as ArmorBlock).MaxStrength)
                    {
                        if (CurrentStrength == (playingPiece as ArmorBlock).CurrentStrength)
                        {
                           if (OutOfSupply == (playingPiece as ArmorBlock).OutOfSupply)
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
            // A maximum strength of 3, for example, yields "3-step Armor".
            return MaxStrength + "-step Armor";
        }



        public override bool CanDoDoubleMovement()
        {
            return true;
        }

    }
}
