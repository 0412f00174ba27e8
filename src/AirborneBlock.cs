/*
 * Represents an airborne block. It reports its block type as airborne and copies itself with its
 * strength and supply state. It compares equal only to a matching airborne block and never allows
 * double movement.
 */
namespace EuropeEngulfed.NET
{
	using System;


	/// <summary>
	/// Summary description for Airborne.
	/// </summary>
	internal class AirborneBlock : Block
	{
		#region Construction
		public AirborneBlock(MapInfo.CountryID countryOwner, uint maxStrength)
			: base(countryOwner, maxStrength)
		{}
		#endregion

		#region Block Members
		public override BlockType getBlockType()
		{
			return BlockType.airborne;
		}

		/// <summary>
		/// The constructor takes only the owner and maximum strength, so current strength and
		/// out-of-supply state are copied after construction.
		/// </summary>
		public override Block Copy()
		{
			AirborneBlock newAirborneBlock = new AirborneBlock(this.countryOwner, this.MaxStrength);
			newAirborneBlock.CurrentStrength = this.CurrentStrength;
			newAirborneBlock.OutOfSupplyState = this.OutOfSupplyState;
			return newAirborneBlock;
		}

		/// <summary>
		/// Gives true only when the other piece is also an AirborneBlock with the same owner,
		/// maximum strength, current strength and OutOfSupply value; any other piece type gives
		/// false.
		/// </summary>
		public override bool Equals(PlayingPiece playingPiece)
		{
			if (playingPiece is AirborneBlock)
			{
				if (this.CountryOwner == playingPiece.CountryOwner)
					if (this.MaxStrength == ((AirborneBlock)playingPiece).MaxStrength)
						if (this.CurrentStrength == ((AirborneBlock)playingPiece).CurrentStrength)
							if (this.OutOfSupply == ((AirborneBlock)playingPiece).OutOfSupply)
								return true;
			}
			return false;
		}

		public override String GetDescription()
		{
			// For example, a block with MaxStrength 3 is described as "3-step Airborne".
			return MaxStrength + "-step Airborne";
		}
		#endregion

		public override bool CanDoDoubleMovement()
		{
			// Airborne units may not double move... Rule 9.5
			return false;
		}

	}
}
