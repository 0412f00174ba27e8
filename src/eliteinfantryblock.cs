/*
 * Models an elite infantry block, which reports its block kind, copies itself along with its
 * current strength and supply state, compares equal by owner, strengths and supply, and never
 * allows double movement.
 */
namespace EuropeEngulfed.NET
{
    class EliteInfantryBlock : Block
    {
        public override Block.BlockType getBlockType() { return Block.BlockType.eliteInfantry; }

        public EliteInfantryBlock(MapInfo.CountryID countryOwner, uint maxStrength)
            :base(countryOwner, maxStrength)
        {
            
        }
        public override Block Copy()
        {
            EliteInfantryBlock newBlock = new EliteInfantryBlock(countryOwner, MaxStrength);
            // The constructor takes only the owner and maximum strength, so current strength and
            // supply state are copied afterwards to make the new block match this one.
            newBlock.CurrentStrength = CurrentStrength;
            newBlock.OutOfSupplyState = this.OutOfSupplyState;
            return newBlock;
        }

        public override bool Equals(PlayingPiece playingPiece)
        {
            // Only another elite infantry block can be equal.
            if (playingPiece is EliteInfantryBlock)
            {
                if (this.CountryOwner == playingPiece.CountryOwner)
                    if (this.MaxStrength == ((EliteInfantryBlock)playingPiece).MaxStrength)
                        if (this.CurrentStrength == ((EliteInfantryBlock)playingPiece).CurrentStrength)
                            if (this.OutOfSupply == ((EliteInfantryBlock)playingPiece).OutOfSupply)
                                return true;
            }
            return false;
        }

        public override string GetDescription()
        {
            // A maximum strength of 3 gives "3-step Elite Infantry".
            return this.MaxStrength + "-step Elite Infantry";
        }
        public override bool CanDoDoubleMovement()
        {
            return false;
        }
    }
}
