using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

namespace EuropeEngulfed.NET
{
	/// <summary>
	/// Represents a combat move
	/// </summary>
	internal class CombatMove : Move
	{
		public const string IMAGE_LIST_KEY = "Combat";

		private MapInfo.RegionID battleRegion;
		private Dictionary<PlayingPiece,int> combatLosses;  //value is step loss (1 for GSU)
		private GameController.playerType attackingPlayer;

		//defender reinforce variables
		private bool defenderRetreatedBeforeCombat;
		private List<OperationalMove> retreatBeforeCombatMoves;
		private bool defenderReinforced;
		private List<OperationalMove> reinforceBeforeCombat; //main function is to track land/sea units
		
		private Dictionary<MapInfo.CountryID,int> specialActionsSpentOnReinforcements; //how many special actions each country spent on reinforcing

		//counter attack variables
		public bool defenderCounterAttacked;
		private List<MovePieceOperationalMove> counterAttackingMoves;
		private List<MapInfo.CountryID> specialActionsSpentOnCounterAttacking;
		private Dictionary<PlayingPiece, int> counterAttackLosses;

		public CombatMove(GameTurn.GameDate gameDate, GameTurn.GamePhase gamePhase, GameTurn.GameSubPhase gameSubPhase, 
			MapInfo.RegionID battleRegion, GameController.playerType attackingPlayer) : base(gameDate, gamePhase, gameSubPhase)
		{
			this.battleRegion = battleRegion;
			this.combatLosses = new Dictionary<PlayingPiece,int>();
			this.attackingPlayer = attackingPlayer;

			retreatBeforeCombatMoves = new List<OperationalMove>();
			defenderRetreatedBeforeCombat = false;
			defenderReinforced = false;
			reinforceBeforeCombat = new List<OperationalMove>();
			specialActionsSpentOnReinforcements = new Dictionary<MapInfo.CountryID,int>();

			defenderCounterAttacked = false;
			counterAttackingMoves = new List<MovePieceOperationalMove>();
			specialActionsSpentOnCounterAttacking = new List<MapInfo.CountryID>();
			counterAttackLosses = new Dictionary<PlayingPiece,int>();
		}

		public bool CounterAttack
		{
			set{ defenderCounterAttacked = value; }
			get{ return defenderCounterAttacked; }
		}

		public bool RetreatBeforeCombat
		{
			set{ defenderRetreatedBeforeCombat = value; }
			get{ return defenderRetreatedBeforeCombat; }
		}

		public bool DefenderReinforced
		{
			set{ defenderReinforced = value; }
			get{ return defenderReinforced; }
		}

		public MapInfo.RegionID BattleRegion
		{
			get { return this.battleRegion; }
		}

		public void AddRetreatBeforeCombatMove(OperationalMove retreatBeforeCombat)
		{
			retreatBeforeCombatMoves.Add(retreatBeforeCombat);
		}
		
		public void AddReinforceBeforeCombatMove(OperationalMove reinforceBeforeCombat)
		{
			this.reinforceBeforeCombat.Add(reinforceBeforeCombat);
		}
		
		public void AddCounterAttackMove(MovePieceOperationalMove counterAttackMove)
		{
			counterAttackingMoves.Add(counterAttackMove);
		}

		public void SetReinforceSpecialActionsSpent(Dictionary<MapInfo.CountryID,int> SAsSpent)
		{
			if(SAsSpent != null)
				this.specialActionsSpentOnReinforcements = new Dictionary<MapInfo.CountryID, int>(SAsSpent);
		}

		public void SetCounterAttackingSAsSpent(List<MapInfo.CountryID> SAsSpent)
		{
			if(SAsSpent != null)
				this.specialActionsSpentOnCounterAttacking = new List<MapInfo.CountryID>(SAsSpent);
		}

		/// <summary>
		/// Returns the number of special actions this country spent in this combat
		/// </summary>
		/// <param name="country"></param>
		/// <returns></returns>
		public int GetNumSpecialActionsSpentByCountry(MapInfo.CountryID country)
		{
			// Reinforcement SAs are a count per country; a counterattack and a retreat each add at
			// most one more.
			int total = 0;

			//special actions in reinforcing
			if(specialActionsSpentOnReinforcements.ContainsKey(country))
				total = specialActionsSpentOnReinforcements[country];
			//special actions spent in counter attack
			if(specialActionsSpentOnCounterAttacking.Contains(country))
				total++;

			//counting special actions spent in retreats/paratroops: one for each country on the
			//retreats' spend list
			if(GetListOfCountryNeedingToSpendSA().Contains(country))
				total++;

			return total;
		}




		/// <summary>
		/// adds the die rolls for GSU combat.  Note Break Through combat is a bit different as GSUs killed are killed from oppsite end of stack
		/// </summary>
		/// <param name="gameInfoProvider"></param>
		/// <param name="defendingDieRolls">array of die rolls for defender.  Should come in without number defending combat.  GSU combat die rolls are assumed to be added at end</param>
		/// <param name="attackingDieRolls">array of die rolls for attacker.  Should come in without number attacking combat.  GSU combat die rolls are assumed to be added at end</param>
		/// <param name="counterAttack"></param>
		/// <param name="countriesSpendingSA">list of countries using special action for counterattack</param>
		public void DoBreakThroughGSUCombat(IGameStateInfoProvider gameInfoProvider, int numDefendingGSUGroundSupporting, int numAttackingGSUGroundSupporting,  List<int> defendingDieRolls, List<int> attackingDieRolls, bool counterAttack, List<MapInfo.CountryID> countriesSpendingSA, Random r)
		{
			int numDefendNeeded;
			int numAttackNeeded;
			//filter out GSUs that are not using special action
			List<GroundSupportUnit> axisGSUs = new List<GroundSupportUnit>();
			List<GroundSupportUnit> alliedGSUs = new List<GroundSupportUnit>();

			foreach(GroundSupportUnit gsu in gameInfoProvider.GetRegionsAxisGSUList(battleRegion))
			{
				if (attackingPlayer == GameController.playerType.AxisPlayer)
				{
					// When the Axis attacks, Italian GSUs join only if Italy spent an SA; all
					// other Axis GSUs join only if Germany did.
					if(	(gsu.CountryOwner == MapInfo.CountryID.Italy && countriesSpendingSA.Contains(gsu.CountryOwner)) ||
						(countriesSpendingSA.Contains(MapInfo.CountryID.Germany) && gsu.CountryOwner != MapInfo.CountryID.Italy))
					axisGSUs.Add(gsu);
				}
				else
					axisGSUs.Add(gsu);
			}

			foreach(GroundSupportUnit gsu in gameInfoProvider.GetRegionsAlliedGSUList(battleRegion))
			{
				if (attackingPlayer == GameController.playerType.AlliedPlayer)
				{
					// When the Allies attack, a GSU joins if its own country spent an SA, and Free
					// French GSUs also join if the USA did.
					if(	(countriesSpendingSA.Contains(gsu.CountryOwner)) ||
						(countriesSpendingSA.Contains(MapInfo.CountryID.USA) && gsu.CountryOwner == MapInfo.CountryID.FreeFrance))
						alliedGSUs.Add(gsu);
				}
				else
					alliedGSUs.Add(gsu);
			}
			
			// In a counterattack the roles swap: the original attacker's side now defends, so its
			// GSUs set the defender's roll count.
			if(counterAttack)
			{
				// Counts are GSUs present minus those already ground supporting; e.g. 3 Axis GSUs
				// with 1 supporting gives 2 extra defender rolls. A negative result just adds no
				// rolls.
				numDefendNeeded = ( attackingPlayer == GameController.playerType.AxisPlayer ) ? 
						(axisGSUs.Count - numDefendingGSUGroundSupporting) : (alliedGSUs.Count - numDefendingGSUGroundSupporting);
				numAttackNeeded = ( attackingPlayer == GameController.playerType.AxisPlayer ) ?
						(alliedGSUs.Count - numAttackingGSUGroundSupporting) : (axisGSUs.Count - numAttackingGSUGroundSupporting);
			}
			else
			{
				numDefendNeeded = ( attackingPlayer == GameController.playerType.AxisPlayer ) ? 
						(alliedGSUs.Count - numDefendingGSUGroundSupporting) : (axisGSUs.Count - numDefendingGSUGroundSupporting);
				numAttackNeeded = ( attackingPlayer == GameController.playerType.AxisPlayer ) ?
						(axisGSUs.Count - numAttackingGSUGroundSupporting) : (alliedGSUs.Count - numAttackingGSUGroundSupporting);
			}

			//do defender die rolls for GSU
			for(int i = 0; i<numDefendNeeded; i++)
				defendingDieRolls.Add(r.Next(6)+1);
			//do attacker die rolls for GSU
			for(int i = 0; i<numAttackNeeded; i++)
				attackingDieRolls.Add(r.Next(6)+1); 
		}

		/// <summary>
		/// adds the die rolls for GSU combat
		/// </summary>
		/// <param name="gameInfoProvider"></param>
		/// <param name="defendingDieRolls">array of die rolls for defender.  Should come in without number defending combat.  GSU combat die rolls are assumed to be added at end</param>
		/// <param name="attackingDieRolls">array of die rolls for attacker.  Should come in without number attacking combat.  GSU combat die rolls are assumed to be added at end</param>
		/// <param name="counterAttack"></param>
		public void DoGSUCombat(IGameStateInfoProvider gameInfoProvider, int numDefendingGSUGroundSupporting, int numAttackingGSUGroundSupporting,  List<int> defendingDieRolls, List<int> attackingDieRolls, bool counterAttack, Random r)
		{
			int numDefendNeeded;
			int numAttackNeeded;

			// Same role swap as the break-through version, but every GSU in the region counts with
			// no SA filtering.
			if(counterAttack)
			{
				numDefendNeeded = ( attackingPlayer == GameController.playerType.AxisPlayer ) ? 
						gameInfoProvider.GetRegionsAxisGSUList(battleRegion).Count - numDefendingGSUGroundSupporting : 
							gameInfoProvider.GetRegionsAlliedGSUList(battleRegion).Count - numDefendingGSUGroundSupporting;
				numAttackNeeded = ( attackingPlayer == GameController.playerType.AxisPlayer ) ?
						gameInfoProvider.GetRegionsAlliedGSUList(battleRegion).Count - numAttackingGSUGroundSupporting :
							gameInfoProvider.GetRegionsAxisGSUList(battleRegion).Count - numAttackingGSUGroundSupporting;
			}
			else
			{
				numDefendNeeded = ( attackingPlayer == GameController.playerType.AxisPlayer ) ? 
						gameInfoProvider.GetRegionsAlliedGSUList(battleRegion).Count - numDefendingGSUGroundSupporting : 
							gameInfoProvider.GetRegionsAxisGSUList(battleRegion).Count - numDefendingGSUGroundSupporting;
				numAttackNeeded = ( attackingPlayer == GameController.playerType.AxisPlayer ) ?
						gameInfoProvider.GetRegionsAxisGSUList(battleRegion).Count - numAttackingGSUGroundSupporting :
							gameInfoProvider.GetRegionsAlliedGSUList(battleRegion).Count - numAttackingGSUGroundSupporting;
			}

			//do defender die rolls for GSU
			for(int i = 0; i<numDefendNeeded; i++)
				defendingDieRolls.Add(r.Next(6)+1);
			//do attacker die rolls for GSU
			for(int i = 0; i<numAttackNeeded; i++)
				attackingDieRolls.Add(r.Next(6)+1); 
		}
		
		/// <summary>
		/// take loss of a step for given piece.  to be associated with a combat roll.
		/// can take a loss of GSU too
		/// </summary>
		/// <param name="pieceToAssignLossTo">playing piece.  needs to be Block or GSU</param>
		/// <param name="stepLosses"></param>
		public void AssignLoss(PlayingPiece pieceToAssignLossTo, int stepLosses)
		{
			//if this is a GSU, then add it to the collection
			if(pieceToAssignLossTo is GroundSupportUnit)
			{
				// A GSU is always recorded as a 1-step loss whatever stepLosses says; Add throws
				// if the same GSU is assigned twice.
				combatLosses.Add(pieceToAssignLossTo, 1);
			}
			else //if a block, then need to check entire dictionary to see if it already exists
			{
				bool pieceExists = false;
				foreach(PlayingPiece piece in combatLosses.Keys)
				{
					if( piece is Block)
					{
						// Keys are stored as copies at their strength before any loss. The copy is
						// reduced by the losses already recorded so it matches the piece as it now
						// stands; e.g. a key stored at 4 with 1 loss recorded matches a piece now
						// at 3.
						Block b = ((Block)piece).Copy();
						b.CurrentStrength -= (uint)combatLosses[piece];
						if(b.Equals(pieceToAssignLossTo))
						{
							combatLosses[piece]+=stepLosses;
							pieceExists = true;
							break;
						}
					}
				}
				if(!pieceExists)
				{
					// A copy is stored so later strength changes to the live piece do not alter
					// the key.
					Block newPiece = ((Block)pieceToAssignLossTo).Copy();
					combatLosses.Add(newPiece, stepLosses);
				}
			}
		}

		/// <summary>
		/// take loss of a step for given piece.  to be associated with a combat roll.
		/// can take a loss of GSU too
		/// </summary>
		/// <param name="pieceToAssignLossTo">playing piece.  needs to be Block or GSU</param>
		/// <param name="stepLosses"></param>
		public void AssignCounterAttackLoss(PlayingPiece pieceToAssignLossTo, int stepLosses)
		{
			//if this is a GSU, then add it to the collection
			if(pieceToAssignLossTo is GroundSupportUnit)
			{
				// As with combat losses, a GSU counts as a 1-step loss and a repeat assignment of
				// the same GSU throws.
				counterAttackLosses.Add(pieceToAssignLossTo, 1);
			}else //if a block, then need to check entire dictionary to see if it already exists
			{
				bool pieceExists = false;
				foreach(PlayingPiece piece in counterAttackLosses.Keys)
				{
					if( piece is Block)
					{
						// Matches against the copy reduced by losses already recorded, as in
						// AssignLoss.
						Block b = ((Block)piece).Copy();
						b.CurrentStrength -= (uint)counterAttackLosses[piece];
						if(b.Equals(pieceToAssignLossTo))
						{
							counterAttackLosses[piece]+=stepLosses;
							pieceExists = true;
							break;
						}
					}
				}
				if(!pieceExists)
				{
					Block newPiece = ((Block)pieceToAssignLossTo).Copy();
					counterAttackLosses.Add(newPiece, stepLosses);
				}
			}
		}
		
		public void ProcessGSUListModification(IGameStateInfoProvider gameInfoProvider, List<GroundSupportUnit> listToModify, MapInfo.RegionID region, bool processDisembarkation, GameController.playerType playerListToModify)
		{
			// When the defender retreated before combat, only the retreat moves are replayed;
			// reinforcements, losses and counterattacks are skipped for GSU lists.
			if(!defenderRetreatedBeforeCombat)
			{
				//reinforce stuff
				foreach(OperationalMove move in reinforceBeforeCombat)
				{
					// Reinforcement moves are cast to MovePieceOperationalMove here, so any other
					// OperationalMove type added as a reinforcement would throw.
					if( (playerListToModify == GameController.playerType.AlliedPlayer && gameInfoProvider.IsAlliedCountry(((MovePieceOperationalMove)move).PieceMoved.CountryOwner))
						||
						(playerListToModify == GameController.playerType.AxisPlayer && gameInfoProvider.IsAxisCountry(((MovePieceOperationalMove)move).PieceMoved.CountryOwner)))
					((MovePieceOperationalMove)move).ProcessGSUListModification(listToModify, region);
				}

				//then take losses
				foreach(PlayingPiece piece in combatLosses.Keys)
				{
					if( piece is GroundSupportUnit)  //go through all destroyed GSU locally within this list -> it takes care of the country that is supporting the region
					{
						foreach(GroundSupportUnit gsu in listToModify)  
						{
							if(gsu.Equals((GroundSupportUnit)piece))
							{
								// Removing inside the foreach is followed at once by break, so the
								// enumerator is not advanced after the list changes.
								listToModify.Remove(gsu);  //but region attacking also needs to eliminate normal block)
								break;
							}//end if
						}//end foreach
					}
				}//end foreach

				//counter attacks stuff
				if(defenderCounterAttacked)
				{
					foreach(MovePieceOperationalMove move in counterAttackingMoves)
					{
						if( (playerListToModify == GameController.playerType.AlliedPlayer && gameInfoProvider.IsAlliedCountry(move.PieceMoved.CountryOwner))
							||
							(playerListToModify == GameController.playerType.AxisPlayer && gameInfoProvider.IsAxisCountry(move.PieceMoved.CountryOwner)))
						move.ProcessGSUListModification(listToModify, region);
					}
					foreach(PlayingPiece piece in counterAttackLosses.Keys)
					{
						if( piece is GroundSupportUnit)  //go through all destroyed GSU locally within this list -> it takes care of the country that is supporting the region
						{
							foreach(GroundSupportUnit gsu in listToModify)  
							{
								if(gsu.Equals((GroundSupportUnit)piece))
								{
									listToModify.Remove(gsu);  //but region attacking also needs to eliminate normal block)
									break;
								}//end if
							}//end foreach
						}
					}//end foreach
				}
			}
			else //defender retreated before combat
			{
				//retreat before combat move
				foreach(OperationalMove retreat in retreatBeforeCombatMoves) //go through moves of this retreat before combat
				{
					if(retreat is MovePieceOperationalMove)
					{
						if( (playerListToModify == GameController.playerType.AlliedPlayer && gameInfoProvider.IsAlliedCountry(((MovePieceOperationalMove) retreat).PieceMoved.CountryOwner))
							||
							(playerListToModify == GameController.playerType.AxisPlayer && gameInfoProvider.IsAxisCountry(((MovePieceOperationalMove)retreat).PieceMoved.CountryOwner)))
						((MovePieceOperationalMove)retreat).ProcessGSUListModification(listToModify, region);
					}
					else if(retreat is SeaMoveOperationalMove)
					{
						if( (playerListToModify == GameController.playerType.AlliedPlayer && (((SeaMoveOperationalMove)retreat).Player == GameController.playerType.AlliedPlayer))
							||
							(playerListToModify == GameController.playerType.AxisPlayer && (((SeaMoveOperationalMove)retreat).Player == GameController.playerType.AxisPlayer)))
						((SeaMoveOperationalMove)retreat).ProcessGSUListModification(listToModify, region, processDisembarkation);
					}
				}
			}
		}

		public void ProcessBlockListModification(IGameStateInfoProvider gameInfoProvider, List<Block> listToModify, MapInfo.RegionID region, bool processDisembarkation, GameController.playerType playerListToModify)
		{
			// Unlike the GSU version, reinforcements, losses and counterattacks below still run
			// after a retreat.
			if(defenderRetreatedBeforeCombat)
			{
				//retreat before combat move
				foreach(OperationalMove retreat in retreatBeforeCombatMoves) //go through moves of this retreat before combat
				{
					if(retreat is MovePieceOperationalMove)
					{
						if( (playerListToModify == GameController.playerType.AlliedPlayer && gameInfoProvider.IsAlliedCountry(((MovePieceOperationalMove) retreat).PieceMoved.CountryOwner))
							||
							(playerListToModify == GameController.playerType.AxisPlayer && gameInfoProvider.IsAxisCountry(((MovePieceOperationalMove)retreat).PieceMoved.CountryOwner)))
						((MovePieceOperationalMove)retreat).ProcessBlockListModification(listToModify, region);
					}
					else if(retreat is SeaMoveOperationalMove)
					{
						if( (playerListToModify == GameController.playerType.AlliedPlayer && (((SeaMoveOperationalMove)retreat).Player == GameController.playerType.AlliedPlayer))
							||
							(playerListToModify == GameController.playerType.AxisPlayer && (((SeaMoveOperationalMove)retreat).Player == GameController.playerType.AxisPlayer)))
						((SeaMoveOperationalMove)retreat).ProcessBlockListModification(listToModify, region, processDisembarkation);
					}
				}
			}

			//do reinforce thingy
			foreach(OperationalMove move in reinforceBeforeCombat)
			{
				if( (playerListToModify == GameController.playerType.AlliedPlayer && gameInfoProvider.IsAlliedCountry(((MovePieceOperationalMove)move).PieceMoved.CountryOwner))
					||
					(playerListToModify == GameController.playerType.AxisPlayer && gameInfoProvider.IsAxisCountry(((MovePieceOperationalMove)move).PieceMoved.CountryOwner)))
				((MovePieceOperationalMove)move).ProcessBlockListModification(listToModify, region);
			}

			//then take losses
			//Note: careful not to take losses twice if destroy is on same region as attack.  eg: Normandy and also anywhere else if using blitz(in which case don't need
			//      to eliminate invader as retreat does not happen).  we should take our losses in the combat region first, since for say the case for a retreat situation, the
			//      retreating block can be eliminated by the opposing player (eg: disruption, or naval bomb or naval gunfire
			if(battleRegion == region)
			{
				foreach(PlayingPiece piece in combatLosses.Keys)
				{
					if(piece is Block)
					{
						foreach(Block block in listToModify) //parent since listTomodify may contain the sized down GSU usually)  Note: sized down GSU can't be destroyed
						{
							if (block.Equals((Block)piece))
							{
								// Losses are only applied when the list belongs to the battle
								// region, so a piece that moved elsewhere is not damaged twice.
								if(combatLosses[piece] >= block.CurrentStrength)
									listToModify.Remove(block);
								else
									block.CurrentStrength -= (uint)combatLosses[piece];
								break;
							}
						}
					}//end if
				}//end foreach
			}// end if
			//process a lost step from counterattack
			if(defenderCounterAttacked)
			{
				foreach(MovePieceOperationalMove move in counterAttackingMoves)
				{
					if( (playerListToModify == GameController.playerType.AlliedPlayer && gameInfoProvider.IsAlliedCountry(move.PieceMoved.CountryOwner))
						||
						(playerListToModify == GameController.playerType.AxisPlayer && gameInfoProvider.IsAxisCountry(move.PieceMoved.CountryOwner)))
						move.ProcessBlockListModification(listToModify, region);
				}

				// Counterattack losses apply only to the battle region's list, like the combat
				// losses above.
				if(battleRegion == region)
				{
					foreach(PlayingPiece piece in counterAttackLosses.Keys)
					{
						if(piece is Block)
						{
							foreach(Block block in listToModify) //parent since listTomodify may contain the sized down GSU usually)  Note: sized down GSU can't be destroyed
							{
								if (block.Equals((Block)piece))
								{
									if(counterAttackLosses[piece] >= block.CurrentStrength)
										listToModify.Remove(block);
									else
										block.CurrentStrength -= (uint)counterAttackLosses[piece];
									break;
								}
							}
						}//end if
					}//end foreach
				}// end if
			}
		}



		/// <summary>
		/// legal when both sides have blocks in the battle region
		/// </summary>
		/// <param name="gameStateInfoProvider"></param>
		/// <param name="ruleString"></param>
		/// <returns></returns>
		public override bool IsLegal(IGameStateInfoProvider gameStateInfoProvider, ref string ruleString)
		{
			// Legal only when both Allied and Axis blocks are in the battle region.
			if(gameStateInfoProvider.GetRegionsAlliedBlockList(battleRegion).Count > 0
				&& gameStateInfoProvider.GetRegionsAxisBlockList(battleRegion).Count > 0)
				return true;
			else
				return false;
		}

        /// <summary>
        /// return the real world country that would be giving moral support for certain countries that are 'puppet' states
        /// </summary>
        /// <param name="country"></param>
        /// <returns></returns>
        public static MapInfo.CountryID GetEquivalentSupportCountry(MapInfo.CountryID country)
        {
            //return specific country if not equal
            switch (country)
            {
                // These puppet states spend SAs through Germany.
                case MapInfo.CountryID.Finland:
                case MapInfo.CountryID.Hungary:
                case MapInfo.CountryID.Rumania:
                case MapInfo.CountryID.Bulgaria:
                    return MapInfo.CountryID.Germany;
                // Free France spends SAs through the USA.
                case MapInfo.CountryID.FreeFrance:
                    return MapInfo.CountryID.USA;
                default:
                    return country;
            }
        }

		/// <summary>
		/// retreat before combat.  Move is paradrop or sea-attack(cause country SA)
		/// </summary>
		/// <returns></returns>
		public List<MapInfo.CountryID> GetListOfCountryNeedingToSpendSA()
		{
			List<MapInfo.CountryID> listOfCountries = new List<MapInfo.CountryID>();
			
			if ( RetreatBeforeCombat)
			{
				foreach(OperationalMove retreat in this.retreatBeforeCombatMoves)
				{
					if(retreat is MovePieceOperationalMove)
					{
						if(!listOfCountries.Contains(GetEquivalentSupportCountry(((MovePieceOperationalMove)retreat).PieceMoved.CountryOwner)))
							listOfCountries.Add(GetEquivalentSupportCountry(((MovePieceOperationalMove)retreat).PieceMoved.CountryOwner));  //ok to be the same country since this was a paratroop / etc
					}
					else if(retreat is SeaMoveOperationalMove)
					{
						foreach(PlayingPiece piece in ((SeaMoveOperationalMove)retreat).GetListOfPiecesBeingTransported())
						{
							MapInfo.CountryID country = GetEquivalentSupportCountry(piece.CountryOwner);
							// Each country appears once, so it spends at most one SA for all its
							// retreat moves.
							if(!listOfCountries.Contains(country))
								listOfCountries.Add(country);  //important to do this as you want to spend SA only once
						}
						// Any sea retreat through the Mediterranean also costs Italy an SA, even
						// if no Italian piece was carried.
						if( ((SeaMoveOperationalMove)retreat).SeaRegionTransportedThrough == MapInfo.RegionID.MediteraneanSea)
							if(!listOfCountries.Contains(MapInfo.CountryID.Italy))
								listOfCountries.Add(MapInfo.CountryID.Italy);
					}
				}
			}
			return listOfCountries;
		}

		public List<OperationalMove> GetListOfRetreats()
		{
			// Retreat moves are only exposed when the retreat flag is set; otherwise an empty list
			// is returned even if moves were added.
			if(RetreatBeforeCombat)
				return retreatBeforeCombatMoves;
			else
				return new List<OperationalMove>();  //empty list to be returned
		}

		/// <summary>
		/// this function ensures we don't double destroy stuff when applying to gamestate
		/// </summary>
		/// <param name="gameState"></param>
		protected override void ProcessMove(GameState gameState)
		{
			// Assumes the battle region is a land region; the cast throws otherwise.
			LandRegionState battleState = (LandRegionState)gameState.GetRegionState(battleRegion);
			//special case: if defender has retreated
			if(defenderRetreatedBeforeCombat)
			{
				//spend the special actions first
				List<MapInfo.CountryID> countries = GetListOfCountryNeedingToSpendSA();
				foreach(MapInfo.CountryID country in countries)
				{
					gameState.SpendSpecialAction(country);
				}

				//then do the moves.  move are either paradrops (which is associated with a sea move operational SA), other wise attacker must destroy the block (for small nautions)
				foreach(OperationalMove move in retreatBeforeCombatMoves)
				{
					move.ProcessMoveOnly(gameState); //no spending of SA
				}
			}
			//apply special reinforce mission and take losses
			foreach(OperationalMove reinforce in reinforceBeforeCombat)
			{
				reinforce.ProcessMoveOnly(gameState); //no spending of SA
			}
			// Reinforcement SAs are spent by the recorded count, not by the reinforcement moves.
			foreach(MapInfo.CountryID country in specialActionsSpentOnReinforcements.Keys)
			{
				for(int i = 0; i<specialActionsSpentOnReinforcements[country]; i++)
				  gameState.SpendSpecialAction(country); //being careful not to spend SA from moves alone
			}
			foreach(PlayingPiece piece in combatLosses.Keys)
			{
				if(combatLosses[piece] > 0)
				{
					// The region's pieces are walked until GetPlayingPieceAt returns null; the
					// first equal piece takes the loss and the scan stops, so one entry never hits
					// two pieces.
					for(int i = 0; battleState.GetPlayingPieceAt(i) != null; i++)
					{
						PlayingPiece regionalPiece = battleState.GetPlayingPieceAt(i);
						if(regionalPiece.Equals(piece))
						{
							if(regionalPiece is GroundSupportUnit)
							{
								battleState.ReturnPlayingPieceToForcePool(gameState, regionalPiece);
							}else
							{
								Block target =	(Block) regionalPiece;
								// A loss equal to or above the current strength eliminates the
								// block; e.g. strength 2 with a 2-step loss returns it to the
								// pool, while strength 3 drops to 1.
								if(target.CurrentStrength > combatLosses[piece])
								{
									target.CurrentStrength -= (uint)combatLosses[piece];
								}
								else
									battleState.ReturnPlayingPieceToForcePool(gameState, regionalPiece);
							}
							break;
						}
					}
				}
			}

			//remove invading blocks (eg: beachheads)
			battleState.RemoveGSUAndBeachHeadsAloneWithGroundUnits(gameState);


			//if the defender counterattacked
			if(defenderCounterAttacked)
			{
				//spend the special actions first
				foreach(MapInfo.CountryID country in specialActionsSpentOnCounterAttacking)
				{
					gameState.SpendSpecialAction(country);
				}

				//then do the moves, which are either paradrops or regular ground moves
				//no need to destroy defenderRetreatedBeforeCombat pieces.
				foreach(MovePieceOperationalMove move in counterAttackingMoves)
				{
					move.ProcessMoveOnly(gameState); //no spending of SA
				}

				//then apply the losses
				foreach(PlayingPiece piece in counterAttackLosses.Keys)
				{
					if(counterAttackLosses[piece] > 0)
					{
						for(int i = 0; battleState.GetPlayingPieceAt(i) != null; i++)
						{
							PlayingPiece regionalPiece = battleState.GetPlayingPieceAt(i);
							if(regionalPiece.Equals(piece))
							{
								if(regionalPiece is GroundSupportUnit)
								{
									battleState.ReturnPlayingPieceToForcePool(gameState, regionalPiece);
								}else
								{
									Block target =	(Block) regionalPiece;
									if(target.CurrentStrength > counterAttackLosses[piece])
									{
										target.CurrentStrength -= (uint)counterAttackLosses[piece];
									}
									else
										battleState.ReturnPlayingPieceToForcePool(gameState, regionalPiece);
								}
								break;
							}
						}
					}
				}

				//remove invading blocks (eg: beachheads)
				battleState.RemoveGSUAndBeachHeadsAloneWithGroundUnits(gameState);
			}


			//change display
			if(gameState.IsAxisCountry(battleState.CountryControl))
			{
				if(battleState.AnyAlliedBlocksRemaining(gameState) && !battleState.AnyAxisBlocksRemaining(gameState))
				{
					//largerst country takes over
					battleState.CountryControl = battleState.GetPlayingPieceAt(0).CountryOwner;
				}
			}else if (gameState.IsAlliedCountry(battleState.CountryControl))
			{
				if(battleState.AnyAxisBlocksRemaining(gameState) && !battleState.AnyAlliedBlocksRemaining(gameState))
				{
					//largerst country takes over
					battleState.CountryControl = battleState.GetPlayingPieceAt(0).CountryOwner;
				}
			}

			//remove vichy if need be - if attacking US/FF
			if(attackingPlayer == GameController.playerType.AlliedPlayer)
			{
				bool remove = true;
				for(int i = 0; battleState.GetBlockAt(i) != null; i++)
				{
					if(gameState.IsAlliedCountry(battleState.GetBlockAt(i).CountryOwner))
					{
						if(battleState.GetBlockAt(i).CountryOwner != MapInfo.CountryID.USA && battleState.GetBlockAt(i).CountryOwner != MapInfo.CountryID.FreeFrance)
						{
							remove = false;
							break;
						}
					}
				}
				//go through GSU
				if(remove)
				{
					for(int i = 0; battleState.GetGSUAt(i) != null; i++)
					{
						if(gameState.IsAlliedCountry(battleState.GetGSUAt(i).CountryOwner))
						{
							if(battleState.GetGSUAt(i).CountryOwner != MapInfo.CountryID.USA && battleState.GetGSUAt(i).CountryOwner != MapInfo.CountryID.FreeFrance)
							{
								remove = false;
								break;
							}
						}
					}
				}
				//do the removal if both things are free
				if(remove)
				{
					// Returning a block to the pool while indexing by i shifts later blocks
					// down, so the index is stepped back after each removal.
					for(int i = 0; battleState.GetBlockAt(i) != null; i++)
					{
						if(battleState.GetBlockAt(i).CountryOwner == MapInfo.CountryID.VichyFrance)
						{
							battleState.ReturnPlayingPieceToForcePool(gameState, battleState.GetBlockAt(i));
							i--;
						}
					}
				}
			}

			//clear up blitz status
			battleState.NewBattleState = LandRegionState.NewBattleStatus.notNew;
			
			//clear up any field fortifications
			if(battleState.FortLevel == LandRegionState.FieldFortificationLevel.fieldfortification && battleState.IsContested(gameState))
				battleState.FortLevel = LandRegionState.FieldFortificationLevel.none;

		} //end ProcessMove

		public override XmlNode Serialise(XmlDocument xml)
		{
			XmlNode moveNode = xml.CreateElement("Move");
			// The type name lets Deserialise pick the right Move subclass.
			XmlAttribute typeOfMoveAttribute = xml.CreateAttribute("Type");  //because move is abstract
			XmlAttribute battleRegionAttribute = xml.CreateAttribute("battleRegion");
			XmlAttribute retreatBeforeCombatAttribute = xml.CreateAttribute("defenderRetreatedBeforeCombat");
			XmlAttribute defenderCounterAttackedAttribute = xml.CreateAttribute("defenderCounterAttacked");
			XmlAttribute defenderReinforcedAttribute = xml.CreateAttribute("defenderReinforced");
			XmlAttribute attackerAttribute = xml.CreateAttribute("attackingPlayer");

			//child nodes
			XmlNode combatLossesNode = xml.CreateElement("CombatLosses");
			XmlNode retreatBeforeCombatMovesListNode = xml.CreateElement("retreatBeforeCombatMoves");
			XmlNode reinforceBeforeCombatListNode = xml.CreateElement("reinforceBeforeCombat");
			XmlNode specialActionsSpentOnReinforcementsNode = xml.CreateElement("specialActionsSpentOnReinforcements");
			XmlNode counterAttackingMovesListNode = xml.CreateElement("counterAttackingMoves");
			XmlNode specialActionsSpentOnCounterAttackingListNode = xml.CreateElement("specialActionsSpentOnCounterAttacking");
			XmlNode counterAttackLossesNode = xml.CreateElement("counterAttackLosses");
            

			moveNode.AppendChild(this.gameTurn.Serialise(xml)); //serialise gamedate move state

			typeOfMoveAttribute.Value = this.GetType().ToString();		

			battleRegionAttribute.Value = ((CombatMove)this).battleRegion.ToString();
			retreatBeforeCombatAttribute.Value = ((CombatMove)this).defenderRetreatedBeforeCombat.ToString();
			defenderCounterAttackedAttribute.Value = ((CombatMove)this).defenderCounterAttacked.ToString();
			defenderReinforcedAttribute.Value = defenderReinforced.ToString();
			attackerAttribute.Value = ((CombatMove)this).attackingPlayer.ToString();

			moveNode.Attributes.Append(typeOfMoveAttribute);
			moveNode.Attributes.Append(battleRegionAttribute);
			moveNode.Attributes.Append(retreatBeforeCombatAttribute);
			moveNode.Attributes.Append(defenderCounterAttackedAttribute);
			moveNode.Attributes.Append(defenderReinforcedAttribute);
			moveNode.Attributes.Append(attackerAttribute);

			foreach(PlayingPiece piece in ((CombatMove)this).combatLosses.Keys)
			{
				XmlNode aLossNode = xml.CreateElement("CombatLoss");
				XmlNode aLossStepCountNode = xml.CreateElement("CombatLossAmount");
				
				//appropriately add node based on piece type
				if(piece is Block)
				{
					aLossNode.AppendChild(((Block)piece).Serialise(xml));
				}else if (piece is GroundSupportUnit)
				{
					aLossNode.AppendChild(((GroundSupportUnit)piece).Serialise(xml));
				}else
					throw new System.InvalidOperationException();

				//add other child nodes
				aLossStepCountNode.InnerText = ((CombatMove)this).combatLosses[piece].ToString();
				aLossNode.AppendChild(aLossStepCountNode);

				combatLossesNode.AppendChild(aLossNode);
			}
			moveNode.AppendChild(combatLossesNode);
			foreach(OperationalMove move in retreatBeforeCombatMoves)
			{
				retreatBeforeCombatMovesListNode.AppendChild(move.Serialise(xml));
			}
			moveNode.AppendChild(retreatBeforeCombatMovesListNode);
			foreach(OperationalMove move in reinforceBeforeCombat)
			{
				reinforceBeforeCombatListNode.AppendChild(move.Serialise(xml));
			}
			moveNode.AppendChild(reinforceBeforeCombatListNode);
			foreach(MapInfo.CountryID country in specialActionsSpentOnReinforcements.Keys)
			{
				XmlAttribute specialActionCountryAttribute = xml.CreateAttribute("country");
				XmlNode specialActionSpentNode = xml.CreateElement("specialActionSpent");

				specialActionCountryAttribute.Value = country.ToString();
				specialActionSpentNode.Attributes.Append(specialActionCountryAttribute);
				specialActionSpentNode.InnerText = specialActionsSpentOnReinforcements[country].ToString();

				specialActionsSpentOnReinforcementsNode.AppendChild(specialActionSpentNode);
			}
			moveNode.AppendChild(specialActionsSpentOnReinforcementsNode);

			foreach(MovePieceOperationalMove move in counterAttackingMoves)
			{
				counterAttackingMovesListNode.AppendChild(move.Serialise(xml));
			}
			moveNode.AppendChild(counterAttackingMovesListNode);
			// Counterattack SAs are stored as one element per country with no count, since each
			// counts as one.
			foreach(MapInfo.CountryID country in specialActionsSpentOnCounterAttacking)
			{
				XmlAttribute specialActionCountryAttribute = xml.CreateAttribute("country");
				XmlNode specialActionSpentNode = xml.CreateElement("specialActionSpent");

				specialActionCountryAttribute.Value = country.ToString();
				specialActionSpentNode.Attributes.Append(specialActionCountryAttribute);

				specialActionsSpentOnCounterAttackingListNode.AppendChild(specialActionSpentNode);
			}
			moveNode.AppendChild(specialActionsSpentOnCounterAttackingListNode);

			foreach(PlayingPiece piece in counterAttackLosses.Keys)
			{
				// Counterattack losses reuse the CombatLoss element names so both lists parse with
				// the same code.
				XmlNode aLossNode = xml.CreateElement("CombatLoss");
				XmlNode aLossStepCountNode = xml.CreateElement("CombatLossAmount");
				
				//appropriately add node based on piece type
				if(piece is Block)
				{
					aLossNode.AppendChild(((Block)piece).Serialise(xml));
				}else if (piece is GroundSupportUnit)
				{
					aLossNode.AppendChild(((GroundSupportUnit)piece).Serialise(xml));
				}else
					throw new System.InvalidOperationException();

				//add other child nodes
				aLossStepCountNode.InnerText = ((CombatMove)this).counterAttackLosses[piece].ToString();
				aLossNode.AppendChild(aLossStepCountNode);

				counterAttackLossesNode.AppendChild(aLossNode);
			}
			moveNode.AppendChild(counterAttackLossesNode);
			return moveNode;
		}
		public static Move Deserialise(XmlNode node)
		{
			//check if right node

			if(node.Attributes["Type"].Value == typeof(CombatMove).ToString()
			   && node.Name == "Move")
			{

				//make child node lists
				XmlNode combatLossesNode = node.SelectSingleNode("CombatLosses");
				XmlNode retreatBeforeCombatMovesNode = node.SelectSingleNode("retreatBeforeCombatMoves");
				XmlNode reinforceBeforeCombatListNode = node.SelectSingleNode("reinforceBeforeCombat");
				XmlNode specialActionsSpentOnReinforcementsListNode = node.SelectSingleNode("specialActionsSpentOnReinforcements");
				XmlNode counterAttackingMovesListNode = node.SelectSingleNode("counterAttackingMoves");
				XmlNode specialActionsSpentOnCounterAttackingListNode = node.SelectSingleNode("specialActionsSpentOnCounterAttacking");
				XmlNode counterAttackLossesListNode = node.SelectSingleNode("counterAttackLosses");
				
				//get the fraction data from the GameDate node
				GameTurn turnInfo = GameTurn.Deserialise(node.SelectSingleNode("GameTurn"));
				
				//create the move with turn information
				CombatMove combatMove = new CombatMove(turnInfo.CurrentGameDate, turnInfo.CurrentGamePhase, turnInfo.CurrentGameSubPhase,
					(MapInfo.RegionID)System.Enum.Parse(typeof(MapInfo.RegionID), node.Attributes["battleRegion"].Value),
					(GameController.playerType)System.Enum.Parse(typeof(GameController.playerType), node.Attributes["attackingPlayer"].Value));
				
				//put in member variables (booleans)
				combatMove.defenderRetreatedBeforeCombat = Boolean.Parse(node.Attributes["defenderRetreatedBeforeCombat"].Value);
				combatMove.defenderCounterAttacked = Boolean.Parse(node.Attributes["defenderCounterAttacked"].Value);
				// Older saves may lack this attribute, so it is left false when absent.
				if(node.Attributes["defenderReinforced"] != null)
					combatMove.defenderReinforced = Boolean.Parse(node.Attributes["defenderReinforced"].Value);

				//now add each node in the childnode lists to the appropriate xml data structures
				//hash table of loses
				PlayingPiece currentPiece;
				int currentLossAmount;
				// A loss node with no Block or GSU child adds a null key, which throws.
				foreach(XmlNode lossNode in combatLossesNode)
				{
					currentPiece = null;
					currentLossAmount = 0;
					foreach(XmlNode grandNode in lossNode)
					{
						if(grandNode.Name == "CombatLossAmount")
							currentLossAmount = Int32.Parse(grandNode.InnerText);
						else if (grandNode.Name == "GSU")
						{
							currentPiece = GroundSupportUnit.Deserialise(grandNode);
						}else if (grandNode.Name == "Block")
						{
							currentPiece = Block.Deserialise(grandNode);
						}
					}
			
					// Loaded keys are new Block or GSU instances; matching later relies on Equals,
					// not reference.
					combatMove.combatLosses.Add(currentPiece,currentLossAmount);
				}

				//retreatBeforeCombatMoves
				foreach(XmlNode moveNode in retreatBeforeCombatMovesNode)
				{
					combatMove.retreatBeforeCombatMoves.Add((OperationalMove)Move.Deserialise(moveNode));
				}

				//reinforceBeforeCombat
				foreach(XmlNode moveNode in reinforceBeforeCombatListNode)
				{
					combatMove.reinforceBeforeCombat.Add((OperationalMove) Move.Deserialise(moveNode));
				}

				//specialActionsSpentOnReinforcements
				foreach(XmlNode sasNode in specialActionsSpentOnReinforcementsListNode)
				{
					combatMove.specialActionsSpentOnReinforcements.Add((MapInfo.CountryID)System.Enum.Parse(typeof(MapInfo.CountryID), sasNode.Attributes["country"].Value), 
																		Int32.Parse(sasNode.InnerText));
				}
				
				//counterAttackingMoves
				foreach(XmlNode attackMoveNode in counterAttackingMovesListNode)
				{
					combatMove.counterAttackingMoves.Add((MovePieceOperationalMove)MovePieceOperationalMove.Deserialise(attackMoveNode));
				}

				//specialActionsSpentOnCounterAttacking
				foreach(XmlNode sasNode in specialActionsSpentOnCounterAttackingListNode)
				{
					combatMove.specialActionsSpentOnCounterAttacking.Add((MapInfo.CountryID)System.Enum.Parse(typeof(MapInfo.CountryID), sasNode.Attributes["country"].Value));
				}

				//counter attack losses
				foreach(XmlNode lossNode in counterAttackLossesListNode)
				{
					currentPiece = null;
					currentLossAmount = 0;
					foreach(XmlNode grandNode in lossNode)
					{
						if(grandNode.Name == "CombatLossAmount")
							currentLossAmount = Int32.Parse(grandNode.InnerText);
						else if (grandNode.Name == "GSU")
						{
							currentPiece = GroundSupportUnit.Deserialise(grandNode);
						}else if (grandNode.Name == "Block")
						{
							currentPiece = Block.Deserialise(grandNode);
						}
					}
			
					combatMove.counterAttackLosses.Add(currentPiece, currentLossAmount);
				}

				return combatMove;
			}
			else
				throw new InvalidOperationException();
		}

		/// <summary>
		/// gets a tree node for this move -> to use with history
		/// </summary>
		/// <param name="treeView"></param>
		/// <returns></returns>
		public override TreeNode GetMoveTreeNode(TreeView treeView)
		{
			TreeNode rootNode = new TreeNode();
			if(attackingPlayer == GameController.playerType.AlliedPlayer)
				rootNode.Text = "Allied Player Attack in " + MapInfo.GetRegionName(battleRegion);
			else
				rootNode.Text = "Axis Player Attack in " + MapInfo.GetRegionName(battleRegion);
			
			//set index of root node
			if(!treeView.ImageList.Images.ContainsKey(CombatMove.IMAGE_LIST_KEY))
			{
				Assembly a = Assembly.GetExecutingAssembly(); 
				Stream s = a.GetManifestResourceStream("EuropeEngulfed.NET.Resources.Hits.bmp");
				Bitmap combatIcon = (Bitmap)(Bitmap.FromStream(s));
				// Gray pixels in the bitmap become transparent.
				combatIcon.MakeTransparent(Color.FromArgb(128,128,128));
				treeView.ImageList.Images.Add(CombatMove.IMAGE_LIST_KEY, combatIcon);
				s.Dispose();
			}
			rootNode.ImageIndex = treeView.ImageList.Images.IndexOfKey(CombatMove.IMAGE_LIST_KEY);
			rootNode.SelectedImageIndex = rootNode.ImageIndex;

			//add children nodes
			foreach(PlayingPiece key in combatLosses.Keys)
			{
				TreeNode node = new TreeNode();
				if(key is GroundSupportUnit)
					node.Text = "GSU Destroyed";
				else
					node.Text = combatLosses[key] + "-step loss";

				// Piece images are painted once per image key and reused by later nodes.
				if(!treeView.ImageList.Images.ContainsKey(key.GetTreeViewImageListKey(false)))
				{
					if(key is Block)
					{
						Bitmap unitImage = new Bitmap(treeView.ImageList.ImageSize.Width, treeView.ImageList.ImageSize.Height);
						Graphics g = Graphics.FromImage(unitImage);
						PlayingPieceGraphics.PaintBlockFace(g,(Block)key, new Rectangle(0,0,treeView.ImageList.ImageSize.Width,treeView.ImageList.ImageSize.Height),false);
						treeView.ImageList.Images.Add(key.GetTreeViewImageListKey(false), unitImage);
					}else if (key is GroundSupportUnit)
					{
						Bitmap unitImage = new Bitmap(treeView.ImageList.ImageSize.Width, treeView.ImageList.ImageSize.Height);
						Graphics g = Graphics.FromImage(unitImage);
						PlayingPieceGraphics.PaintGSUFace(g,(GroundSupportUnit)key, new Rectangle(0,0,treeView.ImageList.ImageSize.Width,treeView.ImageList.ImageSize.Height),false);
						treeView.ImageList.Images.Add(key.GetTreeViewImageListKey(false), unitImage);
					}
				}
				node.ImageIndex = treeView.ImageList.Images.IndexOfKey(key.GetTreeViewImageListKey(false));
				node.SelectedImageIndex = node.ImageIndex;

				rootNode.Nodes.Add(node);
			}

			// Retreat moves are listed whenever any exist, without checking the retreat flag.
			if(retreatBeforeCombatMoves.Count > 0)
			{
				TreeNode retreatBeforeCombatNode = new TreeNode("Retreat Before Combat");
				foreach(OperationalMove operational in retreatBeforeCombatMoves)
				{
					retreatBeforeCombatNode.Nodes.Add(operational.GetMoveTreeNode(treeView));
				}
				rootNode.Nodes.Add(retreatBeforeCombatNode);
			}

			if(reinforceBeforeCombat.Count > 0)
			{
				TreeNode reinforceBeforeCombatNode = new TreeNode("Reinforce Before Combat");
				foreach(OperationalMove operational in reinforceBeforeCombat)
				{
					reinforceBeforeCombatNode.Nodes.Add(operational.GetMoveTreeNode(treeView));
				}
				rootNode.Nodes.Add(reinforceBeforeCombatNode);
			}

			//show stuff in counter attack
			if(CounterAttack)
			{
				TreeNode counterAttackNode = new TreeNode("CounterAttack");

				foreach(MovePieceOperationalMove operational in counterAttackingMoves)
				{
					counterAttackNode.Nodes.Add(operational.GetMoveTreeNode(treeView));
				}

				//add counter attack losses
				foreach(PlayingPiece key in counterAttackLosses.Keys)
				{
					TreeNode childNode = new TreeNode();
					if(key is GroundSupportUnit)
						childNode.Text = "GSU Destroyed";
					else
						childNode.Text = counterAttackLosses[key] + "-step loss";

					if(!treeView.ImageList.Images.ContainsKey(key.GetTreeViewImageListKey(false)))
					{
						if(key is Block)
						{
							Bitmap unitImage = new Bitmap(treeView.ImageList.ImageSize.Width, treeView.ImageList.ImageSize.Height);
							Graphics g = Graphics.FromImage(unitImage);
							PlayingPieceGraphics.PaintBlockFace(g,(Block)key, new Rectangle(0,0,treeView.ImageList.ImageSize.Width,treeView.ImageList.ImageSize.Height),false);
							treeView.ImageList.Images.Add(key.GetTreeViewImageListKey(false), unitImage);
						}else if (key is GroundSupportUnit)
						{
							Bitmap unitImage = new Bitmap(treeView.ImageList.ImageSize.Width, treeView.ImageList.ImageSize.Height);
							Graphics g = Graphics.FromImage(unitImage);
							PlayingPieceGraphics.PaintGSUFace(g,(GroundSupportUnit)key, new Rectangle(0,0,treeView.ImageList.ImageSize.Width,treeView.ImageList.ImageSize.Height),false);
							treeView.ImageList.Images.Add(key.GetTreeViewImageListKey(false), unitImage);
						}
					}
					childNode.ImageIndex = treeView.ImageList.Images.IndexOfKey(key.GetTreeViewImageListKey(false));
					childNode.SelectedImageIndex = childNode.ImageIndex;

					counterAttackNode.Nodes.Add(childNode);
				}

				rootNode.Nodes.Add(counterAttackNode);

			}

			
			return rootNode;
		}

		public override string GetStringForNetworkMessage()
		{
			return "Combat in " + battleRegion.ToString();
		}

	} //end class
}
