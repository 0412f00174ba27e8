/*
 * Defines the cavalry kind of block, a piece with an owner, a maximum and current strength and a
 * supply state, which reports itself as cavalry, copies and compares itself field by field, and is
 * allowed double movement.
 */
namespace EuropeEngulfed.NET
{
    class CavalryBlock : Block
    {
        public override BlockType getBlockType()
        {
            return BlockType.cavalry;
        }

        public CavalryBlock(MapInfo.CountryID countryOwner, uint maxStrength)
            : base(countryOwner, maxStrength)
        {
        }

        public override Block Copy()
        {
            // The base constructor only sets owner and maximum strength, so current strength and
            // supply state are copied afterwards to keep losses and supply in the duplicate.
            CavalryBlock block = new CavalryBlock(countryOwner, this.MaxStrength);
            block.CurrentStrength = this.CurrentStrength;
            block.OutOfSupplyState = this.OutOfSupplyState;
            return block;
        }

        public override bool Equals(PlayingPiece playingPiece)
        {
            // Only another cavalry block can match, and owner, maximum strength, current strength
            // and supply must all be equal.
            if (playingPiece is CavalryBlock)
            {
                if (this.CountryOwner == playingPiece.CountryOwner)
                    if (this.MaxStrength == ((CavalryBlock)playingPiece).MaxStrength)
                        if (this.CurrentStrength == ((CavalryBlock)playingPiece).CurrentStrength)
                            if (this.OutOfSupply == ((CavalryBlock)playingPiece).OutOfSupply)
                                return true;
            }
            return false;
        }

        public override string GetDescription()
        {
            // A block with maximum strength 3 yields "3-step Cavalry".
            return (this.MaxStrength + "-step Cavalry");
        }

        public override bool CanDoDoubleMovement()
        {
            return true;
        }
    }
}
