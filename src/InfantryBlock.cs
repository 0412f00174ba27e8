namespace EuropeEngulfed.NET
{
    /// <summary>An infantry block</summary>
    class InfantryBlock : Block
    {
        /// <summary>The block type of this block</summary>
        public override BlockType getBlockType()
        {
            return BlockType.infantry;
        }

        /// <summary>Create an infantry block</summary>
        public InfantryBlock(MapInfo.CountryID countryOwner, uint maxStrength)
            : base(countryOwner, maxStrength)
        {
        }

        /// <summary>Create an infantry block</summary>
        public InfantryBlock(MapInfo.CountryID countryOwner, uint currentStrength, uint maxStrength)
            : base(countryOwner, maxStrength)
        {
            // Set after the base constructor has fixed the maximum, so a current strength above it
            // throws.
            this.CurrentStrength = currentStrength;
        }

        /// <summary>Create a copy of this block</summary>
        public override Block Copy()
        {
            // Goes through the two-argument constructor, which starts at full strength, before the
            // actual strength and supply state are copied over.
            InfantryBlock tempBlock = new InfantryBlock(countryOwner, MaxStrength);
            tempBlock.CurrentStrength = CurrentStrength;
            // Copies the full three-state value, so OOSMoved survives a copy even though it does
            // not survive serialisation.
            tempBlock.OutOfSupplyState = OutOfSupplyState;
            return tempBlock;
        }

        /// <summary>Determine whether the playing piece type can be equal</summary>
        public override bool Equals(PlayingPiece playingPiece)
        {
            // Derived types of InfantryBlock also pass this type check. Supply is compared as a
            // bool.
            if (playingPiece is InfantryBlock)
            {
                if (CountryOwner == playingPiece.CountryOwner)
                    if (this.MaxStrength == ((InfantryBlock)playingPiece).MaxStrength)
                        if (this.CurrentStrength == ((InfantryBlock)playingPiece).CurrentStrength)
                            if (this.OutOfSupply == ((InfantryBlock)playingPiece).OutOfSupply)
                                return true;
            }
            return false;
        }

        /// <summary>Describe this playing piece</summary>
        public override string GetDescription()
        {
            // Uses the maximum strength, not the current strength.
            return MaxStrength + "-step Infantry";
        }

        /// <summary>Whether this playing piece is allowed to perform double moves</summary>
        public override bool CanDoDoubleMovement()
        {
            return false;
        }


    }
}
