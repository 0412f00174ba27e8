namespace EuropeEngulfed.NET
{
    class MilitiaBlock : Block
    {
        /// <summary>
        /// Militia block type: it reports BlockType.militia, copies itself with its present
        /// strength and supply state, compares by value, and, unlike the armor types, refuses
        /// double movement.
        /// </summary>
        public override BlockType getBlockType()
        {
            return BlockType.militia;
        }



        public MilitiaBlock(MapInfo.CountryID countryOwner, uint maxStrength) : base(countryOwner, maxStrength)
        {
           
        }

        /// <summary>
        /// Only owner and maximum strength go through the constructor, so the current strength and
        /// supply state are copied afterwards to keep the copy's condition identical.
        /// </summary>
        public override Block Copy()
        {
            MilitiaBlock copy = new MilitiaBlock(countryOwner, MaxStrength);
            copy.CurrentStrength = CurrentStrength;
            copy.OutOfSupplyState = OutOfSupplyState;
            return copy;
        }

        /// <summary>
        /// True only for another MilitiaBlock with matching owner, maximum strength, current
        /// strength and out-of-supply value, so other block types with the same numbers are
        /// unequal.
        /// </summary>
        public override bool Equals(PlayingPiece playingPiece)
        {
            if (playingPiece is MilitiaBlock )
            {
                if (CountryOwner == playingPiece.CountryOwner)
                {
                    if (MaxStrength == (playingPiece as MilitiaBlock).MaxStrength)
                    {
                        if (CurrentStrength == (playingPiece as MilitiaBlock).CurrentStrength)
                        {
                            if (OutOfSupply == (playingPiece as MilitiaBlock).OutOfSupply)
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
            // A maximum strength of 2, for example, yields "2-step Militia".
            return MaxStrength + "-step Militia";
        }




        public override bool CanDoDoubleMovement()
        {
            return false;
        }


    }
}
