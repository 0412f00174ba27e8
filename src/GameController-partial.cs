/*
 * Holds part of the game controller: the supply records it passes around, routing of defender
 * decisions to the Axis or Allied player object, read-only accessors onto the current game state,
 * a count of this turn's fleet transfers, and unit-test entry points. Every accessor reads the
 * shared currentEuropeEngulfedGameState, so results depend on whichever state object is current.
 * The loss-assignment and counter-attack calls pick a player object by the defending side and
 * return that player's answer unchanged. UnitTest_Setup39Campaign replaces that shared state with
 * a fresh campaign setup, and the other UnitTest_ methods then act on it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using static EuropeEngulfed.NET.MapInfo;
using System.Windows.Forms;
using static EuropeEngulfed.NET.GameTurn;

namespace EuropeEngulfed.NET
{
	partial class GameController
	{
		/// <summary>
		/// One way of supplying a region by sea: the ordered sea regions the supply line crosses,
		/// plus a flag for whether it starts from a beachhead.
		/// </summary>
		public struct SeaSupplySolution
		{
			public Boolean fromBeachHead;
			public List<SeaRegion> seaRegionPath;

			/// <summary>
			/// Builds the path list from the caller's sequence, so later edits to the caller's list
			/// leave this solution unchanged; fromBeachHead always starts false here, and a null
			/// seaPath makes the List constructor throw.
			/// </summary>
			public SeaSupplySolution(List<SeaRegion> seaPath)
			{
				this.fromBeachHead = false;
				this.seaRegionPath = new List<SeaRegion>(seaPath);
			}
			/// <summary>
			/// Copy constructor: plain struct assignment would share one path list between both
			/// copies, while this gives the new solution a list of its own holding the same
			/// elements.
			/// </summary>
			public SeaSupplySolution(SeaSupplySolution solution)
			{
				this.fromBeachHead = solution.fromBeachHead;
				this.seaRegionPath = new List<SeaRegion>(solution.seaRegionPath);
			}

		}
		public enum RegionSupplyStatus
		{
			NotSupplied,
			SuppliedByLand,
			SuppliedBySea
		}

		/// <summary>
		/// Supply result for one region; the constructor always creates an empty solution list,
		/// whereas default(RegionSupplyInfo) leaves that list null.
		/// </summary>
		struct RegionSupplyInfo
		{
			public RegionSupplyStatus regionSupplyStatus;
			public List<SeaSupplySolution> listOfSeaSupplySolutions;
			public RegionSupplyInfo(RegionSupplyStatus regionSupplyStatus)
			{
				this.regionSupplyStatus = regionSupplyStatus;
				this.listOfSeaSupplySolutions = new List<SeaSupplySolution>();
			}
		}
		
		/// <summary>
		/// Only AlliedPlayer goes to alliedPlayer; any other value, which with this enum means
		/// AxisPlayer, goes to axisPlayer, and the returned piece-to-losses map is passed back
		/// untouched.
		/// </summary>
		public virtual Dictionary<PlayingPiece, int> AskDefenderToAssignLosses(playerType defendingPlayer, RegionID battleRegionID, bool assault, Dictionary<CountryID, int> defendingGSUSelections, Dictionary<CountryID, int> attackingGSUSelections, int numInfantryLosses, int numArmorLosses, bool counterAttack, List<CombatMove> combatMovesAlreadyTaken)
		{
			if(defendingPlayer == playerType.AlliedPlayer)
				return (alliedPlayer.AskDefenderToAssignLosses(defendingPlayer, battleRegionID, assault, defendingGSUSelections, attackingGSUSelections, numInfantryLosses, numArmorLosses, counterAttack, combatMovesAlreadyTaken));
			else
				return (axisPlayer.AskDefenderToAssignLosses(defendingPlayer, battleRegionID, assault, defendingGSUSelections, attackingGSUSelections, numInfantryLosses, numArmorLosses, counterAttack, combatMovesAlreadyTaken));
		}

		/// <summary>
		/// Returned by the player objects to describe a defender's counter-attack choice; fields
		/// left unset by the player stay at their defaults, so the lists and dictionary may be
		/// null.
		/// </summary>
		public struct defenderCounterAttackOptions
		{
			public bool defenderCounterAttacked;
			public bool assault;
			public List<CountryID> specialActionsSpent;
			public List<MovePieceOperationalMove> listOfCounterAttackingMoves;
			public Dictionary<CountryID, int> defenderGSUSelections;
		}

		/// <summary>
		/// Same side routing as AskDefenderToAssignLosses: AlliedPlayer goes to alliedPlayer and
		/// every other value goes to axisPlayer.
		/// </summary>
		public virtual defenderCounterAttackOptions AskDefenderForCounterAttack(playerType defendingPlayer, RegionID battleRegion, List<CombatMove> combatMovesAlreadyTaken)
		{
			if (defendingPlayer == playerType.AlliedPlayer)
				return (alliedPlayer.AskDefenderForCounterAttack(defendingPlayer, battleRegion, combatMovesAlreadyTaken));
			else
				return (axisPlayer.AskDefenderForCounterAttack(defendingPlayer, battleRegion, combatMovesAlreadyTaken));
		}

		public virtual int GetNumStratMovesForCountry(CountryID country)
		{
			return (currentEuropeEngulfedGameState.GetNumStratMovesForCountry(country));
		}

		public virtual bool HasGermanUnitUsedItalianSeaTransportThisTurn()
		{
			return (currentEuropeEngulfedGameState.GermanUnitHasUsedItalianSeaTransport);
		}

		public virtual bool HasGermanyAndUSSRBeenAtWarSinceStartOfTurn()
		{
			return (currentEuropeEngulfedGameState.GermanyAndUSSRAtWarSinceBeginningOfTurn);
		}

		public virtual bool NovgorodHasFallen()
		{
			return (currentEuropeEngulfedGameState.NovgorodHasFallen);
		}

		public virtual bool LeningradHasFallen()
		{
			return (currentEuropeEngulfedGameState.LeningradHasFallen);
		}

		public virtual bool HaveAlliesSuccessfullyControlledFranceRegionOrPlacedBeachHeadAfter1942()
		{
			return (currentEuropeEngulfedGameState.AlliesSuccessfulControlOfFranceRegionOrBeachHeadAfter1942);
		}

		public virtual int SovietHeavyFortificationsBuilt()
		{
			return (currentEuropeEngulfedGameState.SovietHeavyFortificationsBuilt);
		}

		public virtual CountryID LastAxisMinorToReceiveFreeStep()
		{
			return (currentEuropeEngulfedGameState.LastAxisMinorToReceiveFreeStep);
		}

		public virtual GameDate DateRussianEmergencyConscriptionTaken()
		{
			return (currentEuropeEngulfedGameState.RussianEmergencyConscriptionTaken);
		}

		public virtual bool HasRussianEmergencyConscriptionBeenTaken()
		{
			return (currentEuropeEngulfedGameState.RussianConscriptionHasBeenTaken);
		}

		public virtual bool HasVichyFranceBeenOffered()
		{
			return (currentEuropeEngulfedGameState.VichyFranceOffered);
		}

		public virtual bool VichyFranceAtWarSinceBeginningOfTurn()
		{
			return (currentEuropeEngulfedGameState.VichyFranceAtWarSinceBeginningOfTurn);
		}

		public virtual bool LastTurnOperationOverlordLaunched()
		{
			return (currentEuropeEngulfedGameState.LastTurnOperationOverlordLaunched);
		}

		public virtual int GetGermanStratWarfareEffectOnStratMoves()
		{
			return (currentEuropeEngulfedGameState.StratWarfareEffectOnGermanStratMoves);
		}

		public virtual int GetWAlliesStratWarfareEffectOnStratMoves()
		{
			return (currentEuropeEngulfedGameState.StratWarfareEffectOnWAlliesStratMoves);
		}

		public virtual int GetOperationOverlordEffect()
		{
			return (currentEuropeEngulfedGameState.OperationOverlordEffectOnGermanStratMoves);
		}

		/// <summary>
		/// Covers only France, Germany, Great Britain, Italy, USA and USSR; any other country
		/// throws InvalidOperationException instead of returning a date.
		/// </summary>
		public GameDate GetNextFleetAllowed(CountryID country)
		{
			switch (country)
			{
				case CountryID.France:
					return (currentEuropeEngulfedGameState.NextFrenchFleetAllowed);

				case CountryID.Germany:
					return (currentEuropeEngulfedGameState.NextGermanFleetAllowed);

				case CountryID.GreatBritain:
					return (currentEuropeEngulfedGameState.NextUKFleetAllowed);

				case CountryID.Italy:
					return (currentEuropeEngulfedGameState.NextItalianFleetAllowed);

				case CountryID.USA:
					return (currentEuropeEngulfedGameState.NextUSAFleetAllowed);

				case CountryID.USSR:
					return (currentEuropeEngulfedGameState.NextUSSRFleetAllowed);

				default:
					throw new InvalidOperationException();
			}
		}

		/// <summary>
		/// Only Germany and Great Britain have flak dates; Great Britain reads the unprefixed
		/// NextFlakAllowed field, and any other country throws.
		/// </summary>
		public GameDate GetNextFlakAllowed(CountryID country)
		{
			switch (country)
			{
				case CountryID.Germany:
					return (currentEuropeEngulfedGameState.NextGermanFlakAllowed);

				case CountryID.GreatBritain:
					return (currentEuropeEngulfedGameState.NextFlakAllowed);

				default:
					throw new InvalidOperationException();
			}
		}

		public GameDate GetNextASWAllowed()
		{
			return (currentEuropeEngulfedGameState.NextASWAllowed);
		}

		/// <summary>
		/// Counts the fleet transfers made in the current game date's player turn. The countries
		/// handled are Germany, Italy, USA, USSR, France and Britain.
		/// </summary>
		public int GetNumFleetTransfersMadeThisTurn(CountryID country)
		{
			// The total is built over the current game date only, using the move log keyed by
			// date, then phase, then sub-phase.
			int numTransfersMade = 0;
			Move playerMoveIterator;
			// Germany and Italy share one count: every FleetTransferMove in the Axis turn is
			// counted whatever its CountryOfFleet, so both countries get the same number.
			if (country == CountryID.Germany || country == CountryID.Italy)
			{
				// Each level checks its key before indexing, so a date, phase or sub-phase with no
				// entry gives 0 rather than a KeyNotFoundException.
				if (currentEuropeEngulfedGameState.ListOfMoves.ContainsKey(currentEuropeEngulfedGameState.CurrentGameTurn.CurrentGameDate))
				{
					if (currentEuropeEngulfedGameState.ListOfMoves[currentEuropeEngulfedGameState.CurrentGameTurn.CurrentGameDate].ContainsKey(GamePhase.AxisPlayerTurn))
					{
						if (currentEuropeEngulfedGameState.ListOfMoves[currentEuropeEngulfedGameState.CurrentGameTurn.CurrentGameDate][GamePhase.AxisPlayerTurn].ContainsKey(GameSubPhase.InitialSupplyDetermination))
						{
							// A sub-phase key may hold a null list; it is skipped and counts as
							// zero transfers.
							if (currentEuropeEngulfedGameState.ListOfMoves[currentEuropeEngulfedGameState.CurrentGameTurn.CurrentGameDate][GamePhase.AxisPlayerTurn][GameSubPhase.InitialSupplyDetermination] != null)
							{
								foreach (Move playerMove in currentEuropeEngulfedGameState.ListOfMoves[currentEuropeEngulfedGameState.CurrentGameTurn.CurrentGameDate][GamePhase.AxisPlayerTurn][GameSubPhase.InitialSupplyDetermination])
								{
									playerMoveIterator = playerMove;
									if (playerMoveIterator is FleetTransferMove)
										++numTransfersMade;
								}
							}
						}
						// Final supply moves are checked on their own and added to the initial
						// ones, so 2 transfers in the initial sub-phase and 1 in the final one
						// give 3.
						if (currentEuropeEngulfedGameState.ListOfMoves[currentEuropeEngulfedGameState.CurrentGameTurn.CurrentGameDate][GamePhase.AxisPlayerTurn].ContainsKey(GameSubPhase.FinalSupplyDetermination))
						{
							if (currentEuropeEngulfedGameState.ListOfMoves[currentEuropeEngulfedGameState.CurrentGameTurn.CurrentGameDate][GamePhase.AxisPlayerTurn][GameSubPhase.FinalSupplyDetermination] != null)
							{
								foreach (Move playerMove in currentEuropeEngulfedGameState.ListOfMoves[currentEuropeEngulfedGameState.CurrentGameTurn.CurrentGameDate][GamePhase.AxisPlayerTurn][GameSubPhase.FinalSupplyDetermination])
								{
									playerMoveIterator = playerMove;
									if (playerMoveIterator is FleetTransferMove)
										++numTransfersMade;
								}
							}
						}
					}
				}
			}
			else if (country == CountryID.USA || country == CountryID.USSR)
			{
				// USA and USSR also share one count, taken only from the Allied turn: one USA and
				// two USSR transfers give 3 for either country.
				if (currentEuropeEngulfedGameState.ListOfMoves.ContainsKey(currentEuropeEngulfedGameState.CurrentGameTurn.CurrentGameDate))
				{
					if (currentEuropeEngulfedGameState.ListOfMoves[currentEuropeEngulfedGameState.CurrentGameTurn.CurrentGameDate].ContainsKey(GamePhase.AlliedPlayerTurn))
					{
						if (currentEuropeEngulfedGameState.ListOfMoves[currentEuropeEngulfedGameState.CurrentGameTurn.CurrentGameDate][GamePhase.AlliedPlayerTurn].ContainsKey(GameSubPhase.InitialSupplyDetermination))
						{
							if (currentEuropeEngulfedGameState.ListOfMoves[currentEuropeEngulfedGameState.CurrentGameTurn.CurrentGameDate][GamePhase.AlliedPlayerTurn][GameSubPhase.InitialSupplyDetermination] != null)
							{
								foreach (Move playerMove in currentEuropeEngulfedGameState.ListOfMoves[currentEuropeEngulfedGameState.CurrentGameTurn.CurrentGameDate][GamePhase.AlliedPlayerTurn][GameSubPhase.InitialSupplyDetermination])
								{
									playerMoveIterator = playerMove;
									if (playerMoveIterator is FleetTransferMove)
									{
										// The CountryOfFleet filter keeps British and French
										// transfers made in the Allied turn out of the USA and
										// USSR total.
										if (((FleetTransferMove)playerMoveIterator).CountryOfFleet == CountryID.USA || ((FleetTransferMove)playerMoveIterator).CountryOfFleet == CountryID.USSR)
											++numTransfersMade;
									}
								}
							}
						}
						if (currentEuropeEngulfedGameState.ListOfMoves[currentEuropeEngulfedGameState.CurrentGameTurn.CurrentGameDate][GamePhase.AlliedPlayerTurn].ContainsKey(GameSubPhase.FinalSupplyDetermination))
						{
							if (currentEuropeEngulfedGameState.ListOfMoves[currentEuropeEngulfedGameState.CurrentGameTurn.CurrentGameDate][GamePhase.AlliedPlayerTurn][GameSubPhase.FinalSupplyDetermination] != null)
							{
								foreach (Move playerMove in currentEuropeEngulfedGameState.ListOfMoves[currentEuropeEngulfedGameState.CurrentGameTurn.CurrentGameDate][GamePhase.AlliedPlayerTurn][GameSubPhase.FinalSupplyDetermination])
								{
									playerMoveIterator = playerMove;
									if (playerMoveIterator is FleetTransferMove)
									{
										if (((FleetTransferMove)playerMoveIterator).CountryOfFleet == CountryID.USA || ((FleetTransferMove)playerMoveIterator).CountryOfFleet == CountryID.USSR)
											++numTransfersMade;
									}
								}
							}
						}
					}
				}
			}
			else if (country == CountryID.France || country == CountryID.GreatBritain)
			{
				// France and Great Britain are counted separately by matching CountryOfFleet
				// against the requested country, so 1 British and 2 French transfers give 1 for
				// Great Britain and 2 for France.
				if (currentEuropeEngulfedGameState.ListOfMoves.ContainsKey(currentEuropeEngulfedGameState.CurrentGameTurn.CurrentGameDate))
				{
					if (currentEuropeEngulfedGameState.ListOfMoves[currentEuropeEngulfedGameState.CurrentGameTurn.CurrentGameDate].ContainsKey(GamePhase.AlliedPlayerTurn))
					{
						if (currentEuropeEngulfedGameState.ListOfMoves[currentEuropeEngulfedGameState.CurrentGameTurn.CurrentGameDate][GamePhase.AlliedPlayerTurn].ContainsKey(GameSubPhase.InitialSupplyDetermination))
						{
							if (currentEuropeEngulfedGameState.ListOfMoves[currentEuropeEngulfedGameState.CurrentGameTurn.CurrentGameDate][GamePhase.AlliedPlayerTurn][GameSubPhase.InitialSupplyDetermination] != null)
							{
								foreach (Move playerMove in currentEuropeEngulfedGameState.ListOfMoves[currentEuropeEngulfedGameState.CurrentGameTurn.CurrentGameDate][GamePhase.AlliedPlayerTurn][GameSubPhase.InitialSupplyDetermination])
								{
									playerMoveIterator = playerMove;
									if (playerMoveIterator is FleetTransferMove)
									{
										if (((FleetTransferMove)playerMoveIterator).CountryOfFleet == country)
											++numTransfersMade;
									}
								}
							}
						}
						if (currentEuropeEngulfedGameState.ListOfMoves[currentEuropeEngulfedGameState.CurrentGameTurn.CurrentGameDate][GamePhase.AlliedPlayerTurn].ContainsKey(GameSubPhase.FinalSupplyDetermination))
						{
							if (currentEuropeEngulfedGameState.ListOfMoves[currentEuropeEngulfedGameState.CurrentGameTurn.CurrentGameDate][GamePhase.AlliedPlayerTurn][GameSubPhase.FinalSupplyDetermination] != null)
							{
								foreach (Move playerMove in currentEuropeEngulfedGameState.ListOfMoves[currentEuropeEngulfedGameState.CurrentGameTurn.CurrentGameDate][GamePhase.AlliedPlayerTurn][GameSubPhase.FinalSupplyDetermination])
								{
									playerMoveIterator = playerMove;
									if (playerMoveIterator is FleetTransferMove)
									{
										if (((FleetTransferMove)playerMoveIterator).CountryOfFleet == country)
											++numTransfersMade;
									}
								}
							}
						}
					}
				}
			}
			else
				throw new InvalidOperationException();
			// Reached only for the six handled countries; any other country has already thrown
			// InvalidOperationException.
			return(numTransfersMade);
		}

		/// <summary>
		/// Hands callers the game state's ListOfMoves, nested as date, then phase, then sub-phase,
		/// then that sub-phase's moves.
		/// </summary>
		public virtual Dictionary<GameDate,Dictionary<GamePhase, Dictionary<GameSubPhase, List<Move>>>> GetListOfMoves()
		{
			return (currentEuropeEngulfedGameState.ListOfMoves);
		}

		private static int maxNumberOfSeaRegions = 1;

		#region Unit Test Methods

		/// <summary>
		/// Replaces the current game state with a new one set up for the 1939 campaign, so the
		/// other UnitTest_ methods start from a known position.
		/// </summary>
		public void UnitTest_Setup39Campaign()
		{
			this.currentEuropeEngulfedGameState = new GameState();
			this.currentEuropeEngulfedGameState.Setup39Campaign();
		}

		/// <summary>
		/// Passes both dictionaries to DoAxisInitialSupplyCheckAndSetInitialWERPS unchanged and
		/// returns its result.
		/// </summary>
		public Boolean UnitTest_DoAxisInitialSupplyCheckAndSetInitialWERPS(Dictionary<CountryID, List<Region>> countryValidSupplySources, Dictionary<RegionID,Dictionary<CountryID,List<SeaSupplySolution>>> regionsCountryOOSorUSingSeaToReturn)
		{
			return (this.DoAxisInitialSupplyCheckAndSetInitialWERPS(countryValidSupplySources, regionsCountryOOSorUSingSeaToReturn));
		}

		/// <summary>
		/// Allied counterpart of the Axis wrapper above; it forwards both dictionaries unchanged
		/// and returns the Allied check's result.
		/// </summary>
		public Boolean UnitTest_DoAlliedInitialSupplyCheckAndSetInitialWERPS(Dictionary<CountryID, List<Region>> countryValidSupplySources, Dictionary<RegionID, Dictionary<CountryID, List<SeaSupplySolution>>> regionsCountryOOSorUSingSeaToReturn)
		{
			return (this.DoAlliedInitialSupplyCheckAndSetInitialWERPS(countryValidSupplySources, regionsCountryOOSorUSingSeaToReturn));
		}

		public GameState UnitTest_GetGameState()
		{
			return (this.currentEuropeEngulfedGameState);
		}
		#endregion

		/// <summary>
		/// The defender's answer before a battle; reference fields left unset by whoever builds it
		/// stay null.
		/// </summary>
		public struct defenderOptions
		{
			public Boolean retreatBeforeCombat;
			public Dictionary<CountryID, int> defenderGSUSelections;
			public Boolean defenderReinforceBattle;
			public List<OperationalMove> defenderReinforceBattleMoves;
			public Dictionary<CountryID, int> specialActionsSpentOnReinforcements;
		}

		/// <summary>
		/// The routing methods in this class test only for AlliedPlayer and treat any other value
		/// as the Axis side.
		/// </summary>
		public enum playerType
		{
			AxisPlayer,
			AlliedPlayer
		}

		/// <summary>
		/// Declared from the strongest Axis result to the strongest Allied result, which puts Draw
		/// in the middle at underlying value 3.
		/// </summary>
		public enum Victory
		{
			AxisDecisiveVictory,
			AxisOperationalVictory,
			AxisMarginalVictory,
			Draw,
			AlliedMarginalVictory,
			AlliedOperationalVictory,
			AlliedDecisiveVictory
		}

		public enum breakThroughPhaseType
		{
			Pass,
			BreakthroughStrat,
			BreakthroughOpsMove,
			BreakthroughCombat
		}
		/// <summary>
		/// Pairs the chosen breakthrough option with the countries whose special actions were used
		/// to take it.
		/// </summary>
		public struct breakThroughSelection
		{
			public breakThroughPhaseType breakthroughPhase;
			public List<CountryID> specialActionsSpent;
		}

		public enum UKLendLease
		{
			Murmansk,
			MurmanskHalved,
			Persia
		}

	}
}
