/*
 * Represents one amphibious assault as a sea operational move, adding two pieces of shared state
 * to the base move: airborne blocks grouped by takeoff region, and the set of countries that must
 * spend a special action. Callers build the move with AddNewEmbarkationPiece and
 * AddNewAirbornePiece, which fill those collections alongside the base move's piecesEmbarked.
 * IsLegal then checks the assembled move against the game state and stops at the first rule that
 * fails. ProcessMove applies the move: it spends special actions, decides the outcome, transfers
 * airborne blocks and deploys a beachhead. Serialise and Deserialise round-trip the same fields
 * through XML, while GetMoveTreeNode and GetStringForNetworkMessage describe the move for display
 * and messaging.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using System.Drawing;

namespace EuropeEngulfed.NET
{
	/// <summary>
	/// Summary description for AmphibiousAssaultMove.
	/// </summary>
	internal class AmphibiousAssaultMove : SeaMoveOperationalMove
	{
		// it is easier to make this a dictionary so that i dont't have to create
		// some kind of system where i check if an ArrayList already contains a key
		Dictionary<MapInfo.RegionID, List<Block>> airborneBlocks;
		/// <summary>
		/// Used as a set of countries. Every entry added in this class has the value true, and
		/// Serialise writes only entries whose value is true, so a key's presence is what counts.
		/// </summary>
		Dictionary<MapInfo.CountryID, bool> countriesNeededToSpendSpecialAction;

		/// <summary>
		/// The constructor sets retreatBeforeCombat to false and treats a landing in UpperEgypt as
		/// an around-the-cape assault. That flag changes how many special actions IsLegal demands
		/// and how many ProcessMove spends.
		/// </summary>
		public AmphibiousAssaultMove(GameTurn.GameDate gameDate, 
			GameTurn.GamePhase gamePhase, GameController.playerType player, // amphibiousAssault
			MapInfo.RegionID disembarkationRegion, 
			MapInfo.RegionID seaRegionTransportedThrough) :
			base(gameDate, gamePhase, player, 
			disembarkationRegion, seaRegionTransportedThrough)
		{
			airborneBlocks = new Dictionary<MapInfo.RegionID, List<Block>>();
			countriesNeededToSpendSpecialAction = new Dictionary<MapInfo.CountryID, bool>();
			// This value is passed on to CanPieceMakeSeaMove in IsLegal. Deserialise overwrites it
			// with the saved attribute after construction.
			retreatBeforeCombat = false;

			// 'around the cape' amphibious assaults are handled differently here
			if (this.disembarkationRegion == MapInfo.RegionID.UpperEgypt)
			{
				// Deserialise replaces this with the stored aroundTheCapeAmphibiousAssault
				// attribute, so the saved value wins over the region test.
				aroundTheCapeAmphibiousAssault = true;
			}
		}

		/// <summary>
		/// Adjusts a region's block list so it reflects this move. In the disembarkation region,
		/// every airborne block from every takeoff region is appended after the base handling. In
		/// any other region, one matching list entry is removed for each airborne block that took
		/// off from that region.
		/// </summary>
		public override void ProcessBlockListModification(List<Block> listToModify, MapInfo.RegionID region, bool processDisembarkation)
		{
			base.ProcessBlockListModification(listToModify, region, processDisembarkation);

			// make sure to process airborneBlocks too
			if (disembarkationRegion == region)
			{
				foreach (MapInfo.RegionID airborneRegionID in airborneBlocks.Keys)
				{
					foreach (Block airborne in airborneBlocks[airborneRegionID])
					{
						// Moved is set on the object returned by Copy and not on the entry held in
						// airborneBlocks.
						Block newBlock = airborne.Copy();
						newBlock.Moved = true; // don't move airborne blocks twice
						listToModify.Add(newBlock);
					}
				}
			}
			else
			{
				// remove all airborne blocks in region because
				// removing the airborne move will mean
				// they dont exist
				foreach (MapInfo.RegionID airborneRegionID in airborneBlocks.Keys)
				{
					// Only the entry whose key equals the region being processed is used, so this
					// outer loop acts as a dictionary lookup.
					if (airborneRegionID == region)
					{
						foreach (Block airborne in airborneBlocks[airborneRegionID])
						{
							foreach (Block listBlock in listToModify)
							{
								// Matching uses Equals, and one list entry is removed per airborne
								// block. For example, two equal airborne blocks taking off from
								// the same region remove two entries.
								if (listBlock.Equals(airborne))
								{
									listToModify.Remove(listBlock);
									// The break is required because listToModify is being
									// enumerated. Continuing the inner foreach after Remove would
									// throw InvalidOperationException.
									break;
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Records whose special action the landing needs, based on the embarked piece's owner. A
		/// German piece carried through MediteraneanSea adds both Germany and Italy, and a France
		/// piece adds USA. Owners not listed in the switch add nothing. The ContainsKey checks keep
		/// repeated pieces from the same country from throwing on Add.
		/// </summary>
		public override void AddNewEmbarkationPiece(MapInfo.RegionID embarkationRegion, PlayingPiece pieceEmbarked)
		{
			base.AddNewEmbarkationPiece (embarkationRegion, pieceEmbarked);

			switch (pieceEmbarked.CountryOwner)
			{
				case MapInfo.CountryID.USA:
				case MapInfo.CountryID.GreatBritain:
				case MapInfo.CountryID.USSR:
				case MapInfo.CountryID.Italy:
				{
					if (!countriesNeededToSpendSpecialAction.ContainsKey(pieceEmbarked.CountryOwner))
						countriesNeededToSpendSpecialAction.Add(pieceEmbarked.CountryOwner, true);
					break;
				}
				case MapInfo.CountryID.Germany:
				{
					if (!countriesNeededToSpendSpecialAction.ContainsKey(MapInfo.CountryID.Germany))
						countriesNeededToSpendSpecialAction.Add(MapInfo.CountryID.Germany, true);
					// germans transported through the mediterranean also need an italian special action
					if (seaRegionTransportedThrough == MapInfo.RegionID.MediteraneanSea &&
						!countriesNeededToSpendSpecialAction.ContainsKey(MapInfo.CountryID.Italy))
						countriesNeededToSpendSpecialAction.Add(MapInfo.CountryID.Italy, true);
					break;
				}
				case MapInfo.CountryID.France: // let france use the USA action
				{
					if (!countriesNeededToSpendSpecialAction.ContainsKey(MapInfo.CountryID.USA))
						countriesNeededToSpendSpecialAction.Add(MapInfo.CountryID.USA, true);
					break;
				}
			}
		}

		/// <summary>
		/// Groups airborne blocks by the region they take off from, creating the list the first
		/// time a region is seen. Nothing is checked here; IsLegal validates the groups later.
		/// </summary>
		public void AddNewAirbornePiece(MapInfo.RegionID airborneEmbarkationRegion, Block Airborne)
		{
			if (!airborneBlocks.ContainsKey(airborneEmbarkationRegion))
			{
				airborneBlocks.Add(airborneEmbarkationRegion, new List<Block>());
			}
			
			airborneBlocks[airborneEmbarkationRegion].Add(Airborne);
		}

		/// <summary>
		/// Applies the move to gameState after the base processing. The outcome test compares
		/// embarked blocks with blocks lost.
		/// </summary>
		protected override void ProcessMove(GameState gameState)
		{
			base.ProcessMove(gameState);

			// first, figure out if we won or not 
			// let's count pieces... if we have more than our opponent, we win!
			int numEmbarked = 0;
			// Counts only Block losses, summed over every region in pieceLosses.
			int numStartingLosses = 0;
            bool germanAmph = false;

			// Only Block pieces count towards the landing strength; other piece types are skipped.
			// germanAmph records whether any German block sailed, which is used for the Italian
			// transport flag near the end.
			foreach (MapInfo.RegionID embarkationRegion in piecesEmbarked.Keys)
			{
				foreach (PlayingPiece piece in piecesEmbarked[embarkationRegion])
				{
					if (piece is Block)
                    {
                        numEmbarked++;
                        if (piece.CountryOwner == MapInfo.CountryID.Germany)
                            germanAmph = true;
                    }
				}
             }

			// figure out how many pieces were lost at the time 
			// of the amphibious assault in the correct region
			foreach (MapInfo.RegionID lossesRegion in pieceLosses.Keys)
			{
				foreach (PlayingPiece piece in pieceLosses[lossesRegion])
				{
					if (piece is Block)
						numStartingLosses++;
				}
			}

			// assaults around the cape always have a GB special action spent
			if (aroundTheCapeAmphibiousAssault)
			{
				// An around-the-cape assault charges Great Britain twice and ignores
				// countriesNeededToSpendSpecialAction altogether.
				gameState.SpendSpecialAction(MapInfo.CountryID.GreatBritain);
                // [6.211] spend doubles requirement of special actions when around the cape
                gameState.SpendSpecialAction(MapInfo.CountryID.GreatBritain);
			}
			else
			{
				// Otherwise each recorded country spends exactly one action. For example, Germany
				// sailing through MediteraneanSea spends one German and one Italian action.
				foreach (MapInfo.CountryID country in this.countriesNeededToSpendSpecialAction.Keys)
				{
					// expend the required special actions
					gameState.SpendSpecialAction(country);
				}				
			}

			// this must go before the creation of the airborne blocks
            LandRegionState landregionState = (LandRegionState)gameState.GetRegionState(disembarkationRegion);
            
            // The landing succeeds when surviving embarked blocks outnumber losses, or when any
            // airborne blocks take part. For example, 3 embarked blocks with 2 lost succeeds,
            // while 2 with 2 lost and no airborne blocks skips this branch. In that case control
            // stays unchanged, but the airborne transfer and beachhead steps below still run.
            if (numEmbarked > numStartingLosses || airborneBlocks.Count > 0) // won or some pieces are airborne
            {
				if (Player == GameController.playerType.AlliedPlayer)
				{
					// This stays true only if every airborne block and every embarked piece
					// belongs to USA or FreeFrance. The check covers non-Block embarked pieces
					// too.
					bool areOnlyAmericanFrenchPieces = true;
					// [7.276]
					// only americans and free french airborne blocks can participate in an amphibious assault on vichy france
					foreach (MapInfo.RegionID drop_region in airborneBlocks.Keys)
					{
						foreach(Block drop in airborneBlocks[drop_region])
						{
							if (drop.CountryOwner != MapInfo.CountryID.USA && drop.CountryOwner != MapInfo.CountryID.FreeFrance)
							{
								areOnlyAmericanFrenchPieces = false;
								break;
							}
						}
						if (!areOnlyAmericanFrenchPieces)
						{
							break;
						}
					}

					// check the embarked pieces also
					if (areOnlyAmericanFrenchPieces)
					{
						// This second scan runs only if the airborne blocks passed, and it exits
						// on the first foreign piece.
						foreach (MapInfo.RegionID region in piecesEmbarked.Keys)
						{
							foreach (PlayingPiece piece in piecesEmbarked[region])
							{
								if (piece.CountryOwner != MapInfo.CountryID.USA && piece.CountryOwner != MapInfo.CountryID.FreeFrance)
								{
									areOnlyAmericanFrenchPieces = false;
									break;
								}
							}
							if (!areOnlyAmericanFrenchPieces)
							{
								break;
							}
						}
					}

					if (areOnlyAmericanFrenchPieces)
					{
						// return a vichy french block to the force pool
						for (int i = 0; landregionState.GetBlockAt(i) != null; i++)
						{
							// GetBlockAt is scanned from index 0 until it returns null. Only the
							// first VichyFrance block found goes back to the force pool.
							if (landregionState.GetBlockAt(i).CountryOwner == MapInfo.CountryID.VichyFrance)
							{
								landregionState.ReturnPlayingPieceToForcePool(gameState, landregionState.GetBlockAt(i));
								break;
							}
						}
					}
				}

				// Checks whether the moving player's enemy still has blocks in the landing region.
				// If so, the region is flagged for an amphibious battle; otherwise the landing
				// side takes control.
				bool anyPiecesLeft = (Player == GameController.playerType.AxisPlayer) ? landregionState.AnyAlliedBlocksRemaining(gameState) : landregionState.AnyAxisBlocksRemaining(gameState);
                if (anyPiecesLeft)
				{
					landregionState.NewBattleState = LandRegionState.NewBattleStatus.newAmphibiousBattle;
				}
				// no pieces left
				else
				{
					// Because of the break below, only the first embarkation region is used. The
					// new controller is the owner of that region's first embarked piece.
					foreach (MapInfo.RegionID region in piecesEmbarked.Keys)
					{
						// take control of the region
						landregionState.CountryControl = piecesEmbarked[region][0].CountryOwner;

						// check and see if Sevastopol should also be taken control of
						if (disembarkationRegion == MapInfo.RegionID.Crimea)
						{
							// Sevastopol is looked up as a separate region whenever Crimea is the
							// landing region.
							LandRegionState land = (LandRegionState)(gameState.GetRegionState(MapInfo.RegionID.Sevastopol));
							if (Player == GameController.playerType.AxisPlayer)
							{
								// Sevastopol only changes hands when the landing side does not
								// already control it and no enemy blocks remain there. The new
								// controller is the landing country for the Axis and USSR for
								// the Allies.
								if (!gameState.IsAxisCountry(land.CountryControl))
								{
									if (!land.AnyAlliedBlocksRemaining(gameState))
										land.CountryControl = piecesEmbarked[region][0].CountryOwner;
								}
							}
							else
							{
								if (!gameState.IsAlliedCountry(land.CountryControl))
								{
									if (!land.AnyAxisBlocksRemaining(gameState))
										land.CountryControl = MapInfo.CountryID.USSR;
								}
							}
						}

						break;
					}
				}
			}

			// Fetches the disembarkation region's state again, after the control and battle
			// changes above. This is the same region as landregionState.
			LandRegionState finalRegionstate = (LandRegionState)gameState.GetRegionState(disembarkationRegion);

			
			// we have to do this at the end because we deal more with the invasion region
			// than the region of takeoff.  for example, we don't allow movement between Malta and the continent
			// with blocks on it this turn, etc
			foreach (MapInfo.RegionID airborneRegionID in airborneBlocks.Keys)
			{
                // Airborne blocks leave their takeoff region whatever the outcome. Each is removed
                // by matching owner, block type, current and maximum strength and supply state,
                // and the block returned is added to the landing region.
                LandRegionState airborneRegionState = (LandRegionState)gameState.GetRegionState(airborneRegionID);
				foreach (Block airborne in airborneBlocks[airborneRegionID])
				{
                    Block b = airborneRegionState.RemoveBlock(airborne.CountryOwner, airborne.getBlockType(),
                    (int)airborne.CurrentStrength, (int)airborne.MaxStrength, airborne.OutOfSupply);

                    finalRegionstate.AddBlock(b);
				}
			}

			// record that germans have used italian transport so that the [9.12] restriction
			// is met when the next german amphibious move gets checked
			if (germanAmph && seaRegionTransportedThrough == MapInfo.RegionID.MediteraneanSea)
				gameState.GermanUnitHasUsedItalianSeaTransport = true;

			// Axis landings always use a German beachhead marker. For the Allies, the owner of the
			// first piece in the first embarkation region chooses USSR, France or otherwise
			// GreatBritain. This mirrors the marker check at the start of IsLegal.
			if (Player == GameController.playerType.AxisPlayer)
			{
				gameState.DeployBeachhead(disembarkationRegion, MapInfo.CountryID.Germany);
			}
			else
			{
				foreach (MapInfo.RegionID region in piecesEmbarked.Keys)
				{
					if (piecesEmbarked[region][0].CountryOwner == MapInfo.CountryID.USSR)
					{
						gameState.DeployBeachhead(disembarkationRegion, MapInfo.CountryID.USSR);
					}
					else if (piecesEmbarked[region][0].CountryOwner == MapInfo.CountryID.France)
					{
						gameState.DeployBeachhead(disembarkationRegion, MapInfo.CountryID.France);
					}
					else
					{
						gameState.DeployBeachhead(disembarkationRegion, MapInfo.CountryID.GreatBritain);
					}
					break;
				}
			}  
		}

		/// <summary>
		/// Runs the rule checks in a fixed order and returns false at the first failure, leaving
		/// its message in ruleString. Helper calls such as IsWithinOperationLimits and
		/// CanPieceMakeSeaMove also write ruleString, so only the first broken rule is ever
		/// reported.
		/// </summary>
		public override bool IsLegal(IGameStateInfoProvider gameStateInfoProvider, ref string ruleString) //amphibiousAssault
		{   
            int maxBeachheadWidth = 0;

			// make sure we have enough beachheads
			if (Player == GameController.playerType.AxisPlayer)
			{
				// Every Axis landing checks the German marker stock, whichever Axis country
				// embarked.
				MapInfo.CountryID nation = MapInfo.CountryID.Germany;

				// there is a beachhead marker available for each nation
				if (!(gameStateInfoProvider.beachHeadAvailable(nation) > 0))
				{
					ruleString = "Amphibious invasion requires an available beachhead marker foreach area invaded... see 7.2 Amphibious Invasion";
					return false;
				}
			}
			else
			{
				// Only the first embarkation region's first piece is examined, because each branch
				// breaks. The USSR, France or GreatBritain choice matches the marker that
				// ProcessMove deploys.
				foreach (MapInfo.RegionID region in piecesEmbarked.Keys)
				{
                    if (piecesEmbarked[region][0].CountryOwner == MapInfo.CountryID.USSR)
                    {
						if (!(gameStateInfoProvider.beachHeadAvailable(MapInfo.CountryID.USSR) > 0))
						{
							ruleString = "Amphibious invasion requires an available beachhead marker foreach area invaded... see 7.2 Amphibious Invasion";
							return false;
						}
						break;
					}
                    else if (piecesEmbarked[region][0].CountryOwner == MapInfo.CountryID.France)
                    {
                        if (!(gameStateInfoProvider.beachHeadAvailable(MapInfo.CountryID.France) > 0))
                        {
                            ruleString = "Amphibious invasion requires an available beachhead marker foreach area invaded... see 7.2 Amphibious Invasion";
                            return false;
                        }
                        break;
                    }
					else
					{
                        // Allied player is in an amphibious assault
						if (!(gameStateInfoProvider.beachHeadAvailable(MapInfo.CountryID.GreatBritain) > 0))
						{
							ruleString = "Amphibious invasion requires an available beachhead marker foreach area invaded... see 7.2 Amphibious Invasion";
							return false;
						}
						break;
					}					
				}
			}

			LandRegion disembarkationRegionLand = (LandRegion)MapInfo.GetRegion(disembarkationRegion);

			// Clear is the fallback, so a region whose weather zone is not one of the three listed
			// always passes the weather test.
			GameState.Weather currentWeather = GameState.Weather.Clear;

			// make sure that the weather is favorable
			switch (disembarkationRegionLand.WeatherZone)
			{
				case MapInfo.weatherZone.easternZone:
					currentWeather = gameStateInfoProvider.GetCurrentEasternWeather();
					break;
				case MapInfo.weatherZone.southernZone:
					currentWeather = gameStateInfoProvider.GetCurrentSouthernWeather();
					break;
				case MapInfo.weatherZone.westernZone:
					currentWeather = gameStateInfoProvider.GetCurrentWesternWeather();
					break;
				default:
					break;
			}
			// Only Mud and Snow block the landing; every other weather value is allowed.
			if (currentWeather == GameState.Weather.Mud || currentWeather == GameState.Weather.Snow)
			{
				ruleString = "The weather at the invasion site must be Clear or Lt Mud for the invasion to be allowed, see 7.2 Amphibious Invasion";
				return false;
			}

			foreach (MapInfo.RegionID airborneEmbarkationRegion in airborneBlocks.Keys)
			{
				// make sure airborne region is adjacent to the disembarkation region
				// and connected by an air connection
				bool foundAirConnection = false;
				// The search stops at the first edge that touches the disembarkation region. If
				// that edge is not an air connection, the takeoff region fails even if another
				// edge exists. edge.Data is cast to LandToLandAdjacency.
				foreach (Edge<Region, Adjacency> edge in MapInfo.GetEdgesFromRegion(airborneEmbarkationRegion))
				{
					if (edge.Start.RegionID == disembarkationRegion ||
						edge.End.RegionID == disembarkationRegion)
					{
						LandToLandAdjacency landToLandAdjacency = (LandToLandAdjacency)edge.Data;
						if (landToLandAdjacency.ConnectionType == LandToLandAdjacency.LandConnectionType.AirConnection)
						{
							foundAirConnection = true;
						}
						break;
					}
				}
				if (!foundAirConnection)
				{
					ruleString = "Airborne units participating may only travel using an air connection";
					return false;
				}

				// make sure there are no enemies in the airborne jump region
				if (gameStateInfoProvider.IsAxisCountry((airborneBlocks[airborneEmbarkationRegion])[0].CountryOwner))
				{
					if (gameStateInfoProvider.GetRegionsAlliedBlockList(airborneEmbarkationRegion).Count > 0)
					{
						ruleString = "An Airborne jump can only be made from an uncontested area, see 7.3 Airborne Assault";
						return false;
					}
				}
				else
				{
					if (gameStateInfoProvider.GetRegionsAxisBlockList(airborneEmbarkationRegion).Count > 0)
					{
						ruleString = "An airborne jump can only be made from an uncontested area, see 7.3 Airborne Assault";
						return false;
					}
				}

				// make sure airborne blocks aren't weakened
				foreach (Block airborne in airborneBlocks[airborneEmbarkationRegion])
				{
					// Any loss of strength rejects the jump. For example, a block at 3 of a
					// maximum of 4 fails.
					if (airborne.CurrentStrength < airborne.MaxStrength)
					{
						ruleString = "Airborne jumps can only be made with full strength units, see Airborne Assault";
						return false;
					}
				
					// make sure all airborne blocks are within operation limits
					 if (!Move.IsWithinOperationLimits(gameStateInfoProvider, 
						airborneEmbarkationRegion, 
						DisEmbarkationRegion, 
						airborne, ref ruleString))
						return false;
				}
			}
            // Counts German Block pieces across all embarkation regions. The count feeds the
            // Italian sea-transport checks at the end.
            int germanAtDisembarkations = 0;
			int pieceCount = 0;
			foreach (MapInfo.RegionID embarkationRegion in piecesEmbarked.Keys)
			{
				foreach (PlayingPiece piece in piecesEmbarked[embarkationRegion])
				{
                    if (piece.CountryOwner == MapInfo.CountryID.Germany && piece is Block) germanAtDisembarkations++;
					if (!(Move.IsWithinOperationLimits(gameStateInfoProvider, 
						embarkationRegion, 
						DisEmbarkationRegion, 
						piece, ref ruleString)))
					{
						return false;
					}

					// 7.2 
					if (piece is Block)
					{
						Block block = piece as Block;

						// armor and eliteArmor blocks reject the move. Every other block type adds
						// to pieceCount, which is compared with the beachhead width; non-Block
						// pieces are not counted.
						if (block.getBlockType() == Block.BlockType.armor ||
							block.getBlockType() == Block.BlockType.eliteArmor)
						{
							ruleString = "Only infantry class units can participate in an amphibious assault, see 7.2 Amphibious Invasion";
							return false;
						}
						else
						{
							pieceCount++;
						}
					}
				}
                
			}

            // find out the beachhead width
            foreach (Edge<Region, Adjacency> edge in MapInfo.GetEdgesFromRegion(disembarkationRegion))
            {
                // The width comes from the sea-to-land edge joining the landing region and the
                // transport sea. If several edges match, the last one wins. If none matches, the
                // width stays 0, so any block fails the width test.
                if (edge.Start.RegionID == seaRegionTransportedThrough || edge.End.RegionID == seaRegionTransportedThrough)
                {
                    SeaLandAdjacency sla = (SeaLandAdjacency)edge.Data;
                    maxBeachheadWidth = sla.LandingBeach;
                }

            }
            
            
            // check that all those who must spend special actions have done so!
            foreach (MapInfo.CountryID country in countriesNeededToSpendSpecialAction.Keys)
            {
                // Around-the-cape assaults need at least 2 actions available for every recorded
                // country. Otherwise each needs at least 1.
                if (aroundTheCapeAmphibiousAssault)
                {
                    // around the cape assaults need two special actions
                    if (gameStateInfoProvider.GetNumSpecialActions(country) < 2)
                    {
                        ruleString = Enum.GetName(typeof(MapInfo.CountryID), country) + " must expend 2 special actions see 7.25 Amphibious Invasion";
                        return false;
                    }
                }
                else if (gameStateInfoProvider.GetNumSpecialActions(country) < 1)
                {
                    ruleString = Enum.GetName(typeof(MapInfo.CountryID), country) + " must expend a special action see 7.2 Amphibious Invasion";
                    return false;
                }				
            }

			// For example, with a landing beach of 2, three infantry blocks fail and two pass.
			if (pieceCount > maxBeachheadWidth)
			{
				ruleString = "Amphibious assaults are limited by the size of the beachhead indicated on the arrows on the map, see 7.2 Amphibious Invasion";
				return false;
			}
            
			foreach (MapInfo.RegionID embarkationRegion in piecesEmbarked.Keys)
			{
				foreach (PlayingPiece piece in piecesEmbarked[embarkationRegion])
				{
					// Every embarked piece, Block or not, must pass the general sea-move test,
					// with this move's retreat, around-the-cape and amphibious flags passed in.
					if (!SeaMoveOperationalMove.CanPieceMakeSeaMove(gameStateInfoProvider, 
						(PlayingPiece)piece, 
						embarkationRegion,						
						this.seaRegionTransportedThrough, 
						this.disembarkationRegion, ref ruleString, retreatBeforeCombat, aroundTheCapeAmphibiousAssault, true)) 
					{
						return false;
					}
				}
			}

			// amphibious invasions against an enemy must contain one US and one UK unit.
			// this is the insurance that US and UK forces will be involved in any post-Torch
			// fighting in France
			if (Player == GameController.playerType.AlliedPlayer)
			{
				// The nationality rules apply only to contested landings, that is, when Axis
				// blocks are already in the landing region.
				if (gameStateInfoProvider.GetRegionsAxisBlockList(disembarkationRegion).Count != 0)
				{
					// if there is at least one unit, interate through all the hostile stacks
					// and make sure there is at least one British and one Allied piece

					bool foundCountryBritish = false;
					bool foundCountryUSA = false;

					foreach (MapInfo.RegionID regionIndex in piecesEmbarked.Keys)
					{
						foreach (PlayingPiece piece in (piecesEmbarked[regionIndex]))
						{
							if (piece.CountryOwner == MapInfo.CountryID.USA)
								foundCountryUSA = true;
							else if (piece.CountryOwner == MapInfo.CountryID.GreatBritain)
								foundCountryBritish = true;

						}
					}

					// Malta or Upper Egypt amph invasions don't need a US unit
					if (!foundCountryUSA)
					{
						// A missing US piece is allowed for Malta or UpperEgypt landings, or while
						// USA is not at war.
						if ((disembarkationRegion != MapInfo.RegionID.Malta && disembarkationRegion != MapInfo.RegionID.UpperEgypt) && 
							(gameStateInfoProvider.IsNationAtWar(MapInfo.CountryID.USA) == true))
						{
							ruleString = "No US Unit found in amphibious landing. All contested amphibious landings must have at least 1 US and 1 UK unit. See 7.26 For political reasons, each contested amphibious invasion...";
							return false;
						}
					}
					if (!foundCountryBritish)
					{
						// A missing UK piece is allowed only for Morocco, Marseille, London and
						// Southampton.
						if(disembarkationRegion != MapInfo.RegionID.Morocco && disembarkationRegion != MapInfo.RegionID.Marseille &&
							disembarkationRegion != MapInfo.RegionID.London && disembarkationRegion != MapInfo.RegionID.Southampton)
						{
							ruleString = "No UK Unit found in amphibious landing. All contested amphibious landings must have at least 1 US and 1 UK unit. See 7.26 For political reasons, each contested amphibious invasion...";
							return false;
						}
					}

					// an opposing vichy france cannot be invaded by amph move without
					// the allies having declared war on it. 
					if (gameStateInfoProvider.GetRegionControl(disembarkationRegion) == MapInfo.CountryID.VichyFrance)
					{
						// get the original France control
						LandRegion landRegionMeArriving = (LandRegion)MapInfo.GetRegion(disembarkationRegion);
						// disembarkationRegionLand and landRegionMeArriving come from the same
						// region lookup. The restriction needs both an original French owner and a
						// home region.
						if (disembarkationRegionLand.OriginalCountry == MapInfo.CountryID.France  && landRegionMeArriving.HomeRegion)
						{
							if(!gameStateInfoProvider.HasVichyFranceBeenWarSinceBeginningOfTurn())
							{
								ruleString = "The Allies may amphibiously invade Vichy-controlled France and/or Corsica anytime beginning the Game-turn after they have declared war on Vichy France... see 9.526";
								return false;
							}
						}
					}

				}
			}
            //[9.12] Only one German ground unit may move using italian sea transport per turn
            //       and none into Africa unless there are more italian units than germans currently in africa.
            if (seaRegionTransportedThrough == MapInfo.RegionID.MediteraneanSea)
            {
                // [9.12]
                if ((germanAtDisembarkations > 1 || (germanAtDisembarkations > 0 && gameStateInfoProvider.HasGermanUnitUsedItalianSeaTransportThisTurn()))
                    && (gameStateInfoProvider.HasVichyBeenDeclared() && !gameStateInfoProvider.IsNationAtWar(MapInfo.CountryID.VichyFrance)) 
                    && !gameStateInfoProvider.IsNationConquered(MapInfo.CountryID.VichyFrance))
                {
                    // This fires when more than one German block sails, or when one sails after
                    // German use of Italian transport this turn. It applies only while Vichy has
                    // been declared, is not at war and is not conquered. For example, two German
                    // blocks under those Vichy conditions are rejected.
                    ruleString = "9.12...Only one German ground unit may move using Italian Sea-transport per game-turn (Operational or Strategic Movement)";
                    return false;
                }
                if (germanAtDisembarkations > 0 && MapInfo.IsInAfrica(disembarkationRegion))
                {
                    // The tallies cover Axis blocks in every African region on the map, not just
                    // the landing region. Only Italian and German owners are counted.
                    int germansInAfricaCount = 0;
                    int italiansInAfricaCount = 0;
                    System.Collections.IEnumerator regions = MapInfo.GetEuropeEngulfedRegions();
                    while (regions.MoveNext())
                    {
                        Region africanRegion = (Region)regions.Current;
                        if (MapInfo.IsInAfrica(africanRegion.RegionID))
                        {
                            foreach(Block b in gameStateInfoProvider.GetRegionsAxisBlockList(africanRegion.RegionID))
                            {
                                if (b.CountryOwner == MapInfo.CountryID.Italy) italiansInAfricaCount++;
                                else if (b.CountryOwner == MapInfo.CountryID.Germany) germansInAfricaCount++;
                            }
                        }
                    }
                    // Equal numbers also block the move. For example, 3 German and 3 Italian
                    // blocks in Africa stop it. The count covers every region in Africa.
                    if (germansInAfricaCount >= italiansInAfricaCount)
                    {
                        ruleString = "9.12...No German ground unit may move into Africa via Sea-transport unless, at the instant the move is made, there are more Italian ground units than German ground units already in Africa.";
                        return false;
                    }
                }
            }
			return true;
		}

		/// <summary>
		/// Reports whether ProcessMove will spend a special action for the country. Around-the-cape
		/// assaults are the exception, since they always charge Great Britain.
		/// </summary>
		public bool IsSpecialActionRequiredOfCountry(MapInfo.CountryID country)
		{
			return countriesNeededToSpendSpecialAction.ContainsKey(country);
		}

        /// <summary>
        /// Extends the base node with an airborneBlocks element holding one airborneBlock child per
        /// takeoff region, each tagged with a regionID attribute. It also adds a
        /// countriesNeededToSpendSpecialAction element listing country names.
        /// </summary>
        public override System.Xml.XmlNode Serialise(System.Xml.XmlDocument xml)
        {
            XmlNode node = base.Serialise(xml);
            XmlNode piece = xml.CreateElement("airborneBlocks");
            XmlNode country = xml.CreateElement("countriesNeededToSpendSpecialAction");

            // Type is overwritten with this runtime type's full name, which is the value
            // Deserialise compares with typeof(AmphibiousAssaultMove).ToString().
            node.Attributes["Type"].Value = GetType().ToString();

            foreach (MapInfo.RegionID id in airborneBlocks.Keys)
            {
                XmlNode blocks = xml.CreateElement("airborneBlock");
                XmlAttribute att = xml.CreateAttribute("regionID");
                att.Value = Enum.GetName(id.GetType(), id);
                blocks.Attributes.Append(att);

                foreach (Block block in (airborneBlocks[id]))
                {
                    blocks.AppendChild(block.Serialise(xml));
                }

                piece.AppendChild(blocks);
            }

            node.AppendChild(piece);

            XmlNode cNode;
            foreach (MapInfo.CountryID id in countriesNeededToSpendSpecialAction.Keys)
            {
                if (countriesNeededToSpendSpecialAction[id])
                {
                    cNode = xml.CreateElement("country");
                    cNode.InnerText = Enum.GetName(id.GetType(), id);

                    country.AppendChild(cNode);
                }
            }

            node.AppendChild(country);

            return node;
        }

        /// <summary>
        /// Rebuilds the move only from a Move element whose Type matches this class; anything else
        /// throws InvalidOperationException. Attributes are read by name, so a missing one returns
        /// null from the collection and the following .Value throws NullReferenceException.
        /// </summary>
        public static Move Deserialise(XmlNode node)
        {
            if (node.Attributes["Type"].Value == typeof(AmphibiousAssaultMove).ToString() && node.Name == "Move")
            {
                XmlNode airborneBlocks = node.SelectSingleNode("airborneBlocks");
                XmlNode countries = node.SelectSingleNode("countriesNeededToSpendSpecialAction");
                XmlNode losses = node.SelectSingleNode("pieceLosses");
                XmlNode embarked = node.SelectSingleNode("piecesEmbarked");

                GameTurn game = GameTurn.Deserialise(node.SelectSingleNode("GameTurn"));
                AmphibiousAssaultMove move = new AmphibiousAssaultMove(game.CurrentGameDate, game.CurrentGamePhase,
                    (GameController.playerType)Enum.Parse(typeof(GameController.playerType), node.Attributes["player"].Value),
                    (MapInfo.RegionID)Enum.Parse(typeof(MapInfo.RegionID), node.Attributes["disembarkationRegion"].Value),
                    (MapInfo.RegionID)Enum.Parse(typeof(MapInfo.RegionID), node.Attributes["seaRegionTransportedThrough"].Value));

                // The constructor's defaults are replaced field by field with the saved attributes
                // below.
                move.breakThroughMove = bool.Parse(node.Attributes["breakThroughMove"].Value);

                // Load turn based variables
                move.gameTurn.CurrentGameSubPhase = game.CurrentGameSubPhase;
                move.enemyNavalInterception = bool.Parse(node.Attributes["enemyNavalInterception"].Value);
                // This restores the saved flag, overriding the UpperEgypt test in the constructor.
                move.aroundTheCapeAmphibiousAssault = bool.Parse(node.Attributes["aroundTheCapeAmphibiousAssault"].Value);
                move.enemyFleetLosses = int.Parse(node.Attributes["enemyFleetLosses"].Value);
                move.friendlyFleetLosses = int.Parse(node.Attributes["friendlyFleetLosses"].Value);
                move.frenchFleetLosses = int.Parse(node.Attributes["frenchFleetLosses"].Value);
                move.retreatBeforeCombat = bool.Parse(node.Attributes["retreatBeforeCombat"].Value);

                MapInfo.RegionID id;
                XmlNode pieceNode;
                
                // Load all losses
                foreach (XmlNode regionL in losses)
                {
                    // Each child of pieceLosses stands for one region. A repeated regionID would
                    // make Dictionary.Add throw ArgumentException.
                    id = (MapInfo.RegionID)Enum.Parse(typeof(MapInfo.RegionID), regionL.Attributes["regionID"].Value);
                    move.pieceLosses.Add(id, new List<PlayingPiece>());

                    foreach (XmlNode piece in regionL)
                    {
                        pieceNode = (XmlNode)piece;
                        move.pieceLosses[id].Add(PlayingPiece.Deserialise(pieceNode));
                    }
                }

                // Load all pieces embarked
                foreach (XmlNode regionE in embarked)
                {
                    id = (MapInfo.RegionID)Enum.Parse(typeof(MapInfo.RegionID), regionE.Attributes["regionID"].Value);
                    move.piecesEmbarked.Add(id, new List<PlayingPiece>());

                    foreach (XmlNode piece in regionE)
                    {
                        pieceNode = (XmlNode)piece;
                        move.piecesEmbarked[id].Add(PlayingPiece.Deserialise(pieceNode));
                    }
                }

                // Airborne entries are read back with Block.Deserialise, matching how Serialise
                // wrote them.
                foreach (XmlNode air in airborneBlocks)
                {
                    id = (MapInfo.RegionID)Enum.Parse(typeof(MapInfo.RegionID), air.Attributes["regionID"].Value);
                    move.airborneBlocks.Add(id, new List<Block>());

                    foreach (XmlNode block in air)
                    {
                        move.airborneBlocks[id].Add(Block.Deserialise(block));
                    }
                }

                // Every listed country is restored with the value true, which matches Serialise
                // writing only true entries.
                foreach (XmlNode country in countries)
                {
                    move.countriesNeededToSpendSpecialAction.Add((MapInfo.CountryID)Enum.Parse(
                        typeof(MapInfo.CountryID), country.InnerText), true);
                }

                return move;
            }
            else throw new InvalidOperationException();
        }

        /// <summary>
        /// Builds a display tree with an optional naval interception summary, then one child per
        /// embarkation region and per airborne takeoff region. Piece icons are cached in
        /// treeView.ImageList by key and painted only when the key is missing. Pieces that are
        /// neither Block nor GroundSupportUnit get no image, so IndexOfKey gives -1.
        /// </summary>
        public override TreeNode GetMoveTreeNode(TreeView treeView)
        {
            TreeNode node = new TreeNode("Amphibious Assault in " + MapInfo.GetRegionName(disembarkationRegion));

            if (enemyNavalInterception)
            {
                TreeNode regionNode = new TreeNode("Naval Interception - friendly fleet losses = " + friendlyFleetLosses.ToString()
                    + " enemy fleet losses " + enemyFleetLosses.ToString());
                node.Nodes.Add(regionNode);
            }

            foreach (MapInfo.RegionID embarkationRegion in piecesEmbarked.Keys)
            {
                TreeNode regionNode = new TreeNode("Unit(s) coming from " + MapInfo.GetRegionName(embarkationRegion));

                foreach (PlayingPiece piece in piecesEmbarked[embarkationRegion])
                {
                    TreeNode pieceNode = new TreeNode("Embarking Piece");
                    if (!treeView.ImageList.Images.ContainsKey(piece.GetTreeViewImageListKey(true)))
                    {
                        if (piece is Block)
                        {
                            Bitmap bitmap = new Bitmap(treeView.ImageList.ImageSize.Width,
                                treeView.ImageList.ImageSize.Height);
                            Graphics graphics = Graphics.FromImage(bitmap);

                            PlayingPieceGraphics.PaintBlockFace(graphics, (Block)piece, new Rectangle(
                                0, 0, treeView.ImageList.ImageSize.Width, treeView.ImageList.ImageSize.Height), true);

                            treeView.ImageList.Images.Add(piece.GetTreeViewImageListKey(true), bitmap);
                        }
                        else if (piece is GroundSupportUnit)
                        {
                            Bitmap bitmap = new Bitmap(treeView.ImageList.ImageSize.Width,
                                treeView.ImageList.ImageSize.Height);
                            Graphics graphics = Graphics.FromImage(bitmap);

                            PlayingPieceGraphics.PaintGSUFace(graphics, (GroundSupportUnit)piece, new Rectangle(
                                0, 0, treeView.ImageList.ImageSize.Width, treeView.ImageList.ImageSize.Height), false);

                            treeView.ImageList.Images.Add(piece.GetTreeViewImageListKey(true), bitmap);
                        }
                    }
                    pieceNode.ImageIndex = treeView.ImageList.Images.IndexOfKey(piece.GetTreeViewImageListKey(true));
                    pieceNode.SelectedImageIndex = pieceNode.ImageIndex;

                    regionNode.Nodes.Add(pieceNode);
                }
                node.Nodes.Add(regionNode);
            }

            foreach (MapInfo.RegionID embarkationRegion in airborneBlocks.Keys)
            {
                TreeNode regionNode = new TreeNode("Airborne Unit(s) coming from " + MapInfo.GetRegionName(embarkationRegion));

                // The foreach casts each stored Block to AirborneBlock, so any other Block type
                // here throws InvalidCastException.
                foreach (AirborneBlock airborne in airborneBlocks[embarkationRegion])
                {
                    TreeNode pieceNode = new TreeNode("Airborne Block");
                    if (!treeView.ImageList.Images.ContainsKey(airborne.GetTreeViewImageListKey(true)))
                    {
                        Bitmap bitmap = new Bitmap(treeView.ImageList.ImageSize.Width,
                            treeView.ImageList.ImageSize.Height);
                        Graphics graphics = Graphics.FromImage(bitmap);

                        PlayingPieceGraphics.PaintBlockFace(graphics, airborne, new Rectangle(
                            0, 0, treeView.ImageList.ImageSize.Width, treeView.ImageList.ImageSize.Height), true);

                        treeView.ImageList.Images.Add(airborne.GetTreeViewImageListKey(true), bitmap);
                    }
                    pieceNode.ImageIndex = treeView.ImageList.Images.IndexOfKey(airborne.GetTreeViewImageListKey(true));
                    pieceNode.SelectedImageIndex = pieceNode.ImageIndex;

                    regionNode.Nodes.Add(pieceNode);
                }
                node.Nodes.Add(regionNode);
            }

            return node;
        }

        /// <summary>
        /// Builds a one-line summary, for example "...with 3 pieces from A, 1 airborne taking off
        /// from B". Counts include every embarked piece, not just blocks, and the first flag puts
        /// commas only between entries.
        /// </summary>
        public override string GetStringForNetworkMessage()
        {
            string retString = "Amphibious Assault Move To " + Enum.GetName(typeof(MapInfo.RegionID), disembarkationRegion) + " with ";

            bool first = true;
            foreach (MapInfo.RegionID id in piecesEmbarked.Keys)
            {
                if (!first) retString += ", ";
                else first = false;
                retString += (piecesEmbarked[id].Count).ToString() + " pieces from " + Enum.GetName(typeof(MapInfo.RegionID), id);
            }
            foreach (MapInfo.RegionID id in airborneBlocks.Keys)
            {
                if (!first) retString += ", ";
                else first = false;
                retString += (airborneBlocks[id].Count).ToString() + " airborne taking off from " + Enum.GetName(typeof(MapInfo.RegionID), id);
            }

            return retString;
        }
	}
}
