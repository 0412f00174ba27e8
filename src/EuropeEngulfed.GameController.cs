/*
 * Runs the game's whole turn sequence: each pass of the loop plays one game turn, from
 * start-of-turn bookkeeping and weather, through the Axis player turn, then the Allied player
 * turn, to end-of-turn cleanup and a victory check. Each step asks the player objects for their
 * choices as typed move lists. It copies them into plain Move lists, applies them through the
 * shared game state with ProcessListOfMoves, and then calls follow-up routines for conquests,
 * Vichy France and supply losses. The step counter is advanced and autosaved after each step, so a
 * loaded game can re-enter the sequence at the saved sub-phase and side. The endGame flag is
 * checked between steps and stops the engine by returning.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace EuropeEngulfed.NET
{
	internal partial class GameController
	{
		/// <summary>
		/// Loops until the game state reports the game has ended, or until endGame is seen set
		/// after a step, or until a victory is found. Control runs through a fixed chain of guarded
		/// blocks. Each block runs when resumeStep is at or below that block's step constant, so a
		/// fresh turn (resumeStep 0) runs every block in order. A turn resumed from a save skips
		/// every block before the saved step and then carries on normally to the end of the turn.
		/// </summary>
		private void GameEngine()
		{
			// Step numbers for the guarded blocks below, in play order. StartOfTurn is 0, the
			// eight Axis sub-phases are 1 to 8, and the eight Allied sub-phases are 9 to 16. The
			// two sides' sub-phases are listed in the same order, so one offset per sub-phase
			// serves both sides when a save is resumed.
			const int StartOfTurn = 0;
			const int AxisInitialSupply = 1;
			const int AxisStrategicWarfare = 2;
			const int AxisProduction = 3;
			const int AxisInitialOperationalMovement = 4;
			const int AxisInitialStrategicMovement = 5;
			const int AxisInitialCombat = 6;
			const int AxisBreakThrough = 7;
			const int AxisFinalSupply = 8;
			const int AlliedInitialSupply = 9;
			const int AlliedStrategicWarfare = 10;
			const int AlliedProduction = 11;
			const int AlliedInitialOperationalMovement = 12;
			const int AlliedInitialStrategicMovement = 13;
			const int AlliedInitialCombat = 14;
			const int AlliedBreakThrough = 15;
			const int AlliedFinalSupply = 16;

			// Each side's initial supply check clears it and fills it with that side's countries
			// before the side's production; the production phases fill it only when it is empty.
			Dictionary<MapInfo.CountryID, List<Region>> legalSupplyLinesToSea = new Dictionary<MapInfo.CountryID, List<Region>>();
			// Weather type and both die rolls are filled by DoWeatherDetermination through ref
			// parameters. The same values are then shown to both players.
			MapInfo.gameDateWeatherType gameDateWeatherType = MapInfo.gameDateWeatherType.variableWeather;
			GameTurn gameTurn = currentEuropeEngulfedGameState.CurrentGameTurn;
			// Sum of the WERP hits taken in the most recent strategic warfare step. It is reset at
			// the start of each side's strategic warfare step and read by that side's production
			// step. A game loaded straight into a production step sees whatever value this
			// variable already holds, which is 0 on the first pass.
			int strategicWarfareWERPLosses = 0;
			uint firstWeatherRoll = 0u;
			uint secondWeatherRoll = 0u;
			// A new dictionary is made before every supply check, so the solutions offered to a
			// player come only from the check just run.
			Dictionary<MapInfo.RegionID, Dictionary<MapInfo.CountryID, List<GameController.SeaSupplySolution>>> seaSupplySolutions;
			bool franceConquered = false;
			while (!currentEuropeEngulfedGameState.GameEnded())
			{
				// Taken once at the top of each turn. The Allied strategic warfare step uses this
				// start-of-turn value rather than a fresh check when it decides whether German
				// bombing of Britain is possible.
				franceConquered = currentEuropeEngulfedGameState.IsNationConquered(MapInfo.CountryID.France);
				// Declared inside the loop, so every turn after a resumed one starts again at
				// StartOfTurn and runs all steps.
				int resumeStep = StartOfTurn;
				// Set only for the first pass after a load. It is cleared at once so that later
				// turns are not treated as resumed.
				if (loadingGame)
				{
					loadingGame = false;
					// Offset of the saved sub-phase within a side's turn. It stays -1 for any
					// sub-phase not listed, and then resumeStep remains StartOfTurn and the whole
					// turn is played from the beginning.
					int subPhaseOffset = -1;
					switch (gameTurn.CurrentGameSubPhase)
					{
					case GameTurn.GameSubPhase.InitialSupplyDetermination:
						subPhaseOffset = 0;
						break;
					case GameTurn.GameSubPhase.StrategicWarfare:
						subPhaseOffset = 1;
						break;
					case GameTurn.GameSubPhase.Production:
						subPhaseOffset = 2;
						break;
					case GameTurn.GameSubPhase.InitialOperationalMovement:
						subPhaseOffset = 3;
						break;
					case GameTurn.GameSubPhase.InitialStrategicMovement:
						subPhaseOffset = 4;
						break;
					case GameTurn.GameSubPhase.InitialCombat:
						subPhaseOffset = 5;
						break;
					case GameTurn.GameSubPhase.BreakThrough:
						subPhaseOffset = 6;
						break;
					case GameTurn.GameSubPhase.FinalSupplyDetermination:
						subPhaseOffset = 7;
						break;
					}
					if (subPhaseOffset >= 0)
					{
						if (gameTurn.CurrentGamePhase == GameTurn.GamePhase.AxisPlayerTurn)
						{
							// Example: a save made during the Axis InitialCombat sub-phase gives
							// offset 5 and resumeStep 1 + 5 = 6 (AxisInitialCombat). An Allied
							// save in Production gives 9 + 2 = 11 (AlliedProduction). If the saved
							// phase is neither player's turn, resumeStep stays 0.
							resumeStep = AxisInitialSupply + subPhaseOffset;
						}
						else if (gameTurn.CurrentGamePhase == GameTurn.GamePhase.AlliedPlayerTurn)
						{
							resumeStep = AlliedInitialSupply + subPhaseOffset;
						}
					}
				}

				// Start-of-turn bookkeeping. It runs only on a fresh turn, never when a save is
				// resumed past it.
				if (resumeStep <= StartOfTurn)
				{
					// The minor power special actions are rebuilt only on the six January–February
					// dates, that is, once per game year.
					if (this.GetCurrentGameDate() == GameTurn.GameDate.JanFeb40 || this.GetCurrentGameDate() == GameTurn.GameDate.JanFeb41 || this.GetCurrentGameDate() == GameTurn.GameDate.JanFeb42 || this.GetCurrentGameDate() == GameTurn.GameDate.JanFeb43 || this.GetCurrentGameDate() == GameTurn.GameDate.JanFeb44 || this.GetCurrentGameDate() == GameTurn.GameDate.JanFeb45)
					{
						currentEuropeEngulfedGameState.RebuildMinorPowerSpecialActions();
					}
					// Strategic move allowances and the Italian sea transport use flag are reset
					// for the new turn before any player acts.
					currentEuropeEngulfedGameState.ResetStratMoves();
					currentEuropeEngulfedGameState.GermanUnitHasUsedItalianSeaTransport = false;
					// These "at war since beginning of turn" flags, and the Novgorod and Leningrad
					// flags below, are only ever set to true here. Once a condition has been met
					// at the start of some turn, the flag stays set.
					if (currentEuropeEngulfedGameState.IsNationAtWar(MapInfo.CountryID.USSR))
					{
						currentEuropeEngulfedGameState.GermanyAndUSSRAtWarSinceBeginningOfTurn = true;
					}
					if (currentEuropeEngulfedGameState.IsNationAtWar(MapInfo.CountryID.VichyFrance))
					{
						currentEuropeEngulfedGameState.VichyFranceAtWarSinceBeginningOfTurn = true;
					}
					// Both regions are cast to LandRegionState without a check, so these region
					// IDs must map to land region states.
					LandRegionState novgorodState = (LandRegionState)currentEuropeEngulfedGameState.GetRegionState(MapInfo.RegionID.Novgorod);
					LandRegionState leningradState = (LandRegionState)currentEuropeEngulfedGameState.GetRegionState(MapInfo.RegionID.Leningrad);
					if (currentEuropeEngulfedGameState.IsAxisCountry(novgorodState.CountryControl))
					{
						currentEuropeEngulfedGameState.NovgorodHasFallen = true;
					}
					if (currentEuropeEngulfedGameState.IsAxisCountry(leningradState.CountryControl))
					{
						currentEuropeEngulfedGameState.LeningradHasFallen = true;
					}
					// From JanFeb42 onward, every region state is scanned. Any French home region
					// other than Corsica that has an Allied beachhead, or that is under Allied
					// control, latches the Allies' France success flag. The scan does not stop at
					// the first match, but setting the flag again has no further effect.
					if (currentEuropeEngulfedGameState.CurrentGameTurn.CurrentGameDate >= GameTurn.GameDate.JanFeb42)
					{
						System.Collections.IEnumerator regionStates = currentEuropeEngulfedGameState.GetRegionStates();
						while (regionStates.MoveNext())
						{
							if (MapInfo.IsLandRegion(((RegionState)regionStates.Current).RegionID))
							{
								LandRegion region = (LandRegion)MapInfo.GetRegion(((RegionState)regionStates.Current).RegionID);
								if (region.OriginalCountry == MapInfo.CountryID.France && region.HomeRegion && region.RegionID != MapInfo.RegionID.Corsica)
								{
									LandRegionState franceRegionState = (LandRegionState)regionStates.Current;
									if (franceRegionState.BeachHead && currentEuropeEngulfedGameState.IsAlliedCountry(franceRegionState.BeachHeadCountry))
									{
										currentEuropeEngulfedGameState.AlliesSuccessfulControlOfFranceRegionOrBeachHeadAfter1942 = true;
									}
									else if (currentEuropeEngulfedGameState.IsAlliedCountry(franceRegionState.CountryControl))
									{
										currentEuropeEngulfedGameState.AlliesSuccessfulControlOfFranceRegionOrBeachHeadAfter1942 = true;
									}
								}
							}
						}
					}
					// The collapse check and its one-time notice go only to the Axis player, and
					// they happen before weather is rolled.
					if (this.CheckForItalianMoraleCollapse())
					{
						axisPlayer.InformPlayer(GameController.playerType.AxisPlayer, "Italian Morale Has Collapsed:\nItallian units may no longer receive hit bonus\nItalian Fleets may no longer initiate naval combat or interdiction\nItaly may no longer purchase a special action");
					}
					// Weather must be settled before the first autosave of the turn, so that later
					// steps and a resumed save see this turn's zone weather.
					this.DoWeatherDetermination(ref gameDateWeatherType, ref firstWeatherRoll, ref secondWeatherRoll);
					axisPlayer.DisplayWeatherDetermination(GameController.playerType.AxisPlayer, currentEuropeEngulfedGameState.CurrentSouthernZoneWeather, currentEuropeEngulfedGameState.CurrentWesternZoneWeather, currentEuropeEngulfedGameState.CurrentEasternZoneWeather, gameDateWeatherType, firstWeatherRoll, secondWeatherRoll);
					// endGame is tested after each display, so a flag raised during either
					// player's display stops the engine before the turn advances or saves.
					if (endGame)
					{
						return;
					}
					alliedPlayer.DisplayWeatherDetermination(GameController.playerType.AlliedPlayer, currentEuropeEngulfedGameState.CurrentSouthernZoneWeather, currentEuropeEngulfedGameState.CurrentWesternZoneWeather, currentEuropeEngulfedGameState.CurrentEasternZoneWeather, gameDateWeatherType, firstWeatherRoll, secondWeatherRoll);
					if (endGame)
					{
						return;
					}
					// gameTurn is stepped with its ++ operator before each AutoSave. Because of
					// that, a save taken here records the step that comes next, and a load resumes
					// from gameTurn's sub-phase.
					gameTurn++;
					this.AutoSave();
				}

				// Axis initial supply. Fleet point transfers come first, then supply is
				// calculated, then the Axis player chooses how to use sea supply.
				if (resumeStep <= AxisInitialSupply)
				{
					// One-way latch. It is set the first time any German home region holds Allied
					// blocks at this step. The scan stops at the first such region, and once the
					// flag is true the scan is skipped altogether.
					if (!currentEuropeEngulfedGameState.EnemyUnitsHaveBeenInGermany)
					{
						System.Collections.IEnumerator regionStates = currentEuropeEngulfedGameState.GetRegionStates();
						while (regionStates.MoveNext())
						{
							if (MapInfo.IsLandRegion(((RegionState)regionStates.Current).RegionID))
							{
								LandRegion region = (LandRegion)MapInfo.GetRegion(((RegionState)regionStates.Current).RegionID);
								if (region.OriginalCountry == MapInfo.CountryID.Germany && region.HomeRegion && ((LandRegionState)regionStates.Current).AnyAlliedBlocksRemaining(currentEuropeEngulfedGameState))
								{
									currentEuropeEngulfedGameState.EnemyUnitsHaveBeenInGermany = true;
									break;
								}
							}
						}
					}
					alliedPlayer.InformPlayerOfChangeOfPhase(GameController.playerType.AlliedPlayer, currentEuropeEngulfedGameState.CurrentGameTurn.CurrentGameDate, GameTurn.GameSubPhase.InitialSupplyDetermination, currentEuropeEngulfedGameState);
					// Typed move lists are copied into List<Move> because a List of a derived move
					// type cannot be passed where a List<Move> is expected. The same copy pattern
					// appears for every move list below.
					List<FleetTransferMove> fleetTransfers = axisPlayer.DoFleetPointTransfers(GameController.playerType.AxisPlayer);
					List<Move> fleetTransferMoves = new List<Move>();
					foreach (FleetTransferMove fleetTransfer in fleetTransfers)
					{
						fleetTransferMoves.Add(fleetTransfer);
					}
					currentEuropeEngulfedGameState.ProcessListOfMoves(fleetTransferMoves);
					axisPlayer.DisplayCalculatingSupply(GameController.playerType.AxisPlayer);
					seaSupplySolutions = new Dictionary<MapInfo.RegionID, Dictionary<MapInfo.CountryID, List<GameController.SeaSupplySolution>>>();
					// The check fills legalSupplyLinesToSea and seaSupplySolutions. The Axis
					// player is asked to choose supply only when the check returns true. The false
					// argument to DoSupplySelection marks this as the initial supply check, not
					// the final one.
					if (this.DoAxisInitialSupplyCheckAndSetInitialWERPS(legalSupplyLinesToSea, seaSupplySolutions))
					{
						// Axis sea supply capacity is gathered for three seas only: Mediterranean,
						// Atlantic and Baltic. The Allied version below also includes the Black
						// Sea.
						Dictionary<MapInfo.RegionID, int> seaSupplyCapacities = new Dictionary<MapInfo.RegionID, int>();
						seaSupplyCapacities.Add(MapInfo.RegionID.MediteraneanSea, currentEuropeEngulfedGameState.GetAxisSeaSupplyCapacity(MapInfo.RegionID.MediteraneanSea));
						seaSupplyCapacities.Add(MapInfo.RegionID.AtlanticOcean, currentEuropeEngulfedGameState.GetAxisSeaSupplyCapacity(MapInfo.RegionID.AtlanticOcean));
						seaSupplyCapacities.Add(MapInfo.RegionID.BalticSea, currentEuropeEngulfedGameState.GetAxisSeaSupplyCapacity(MapInfo.RegionID.BalticSea));
						List<SupplySelectionMove> supplySelections = axisPlayer.DoSupplySelection(GameController.playerType.AxisPlayer, false, seaSupplySolutions, seaSupplyCapacities);
						List<Move> supplyMoves = new List<Move>();
						foreach (SupplySelectionMove supplySelection in supplySelections)
						{
							supplyMoves.Add(supplySelection);
						}
						currentEuropeEngulfedGameState.ProcessListOfMoves(supplyMoves);
					}
					gameTurn++;
					this.AutoSave();
				}

				if (resumeStep <= AxisStrategicWarfare)
				{
					// Losses are cleared even when no bombing happens, so the Axis production step
					// never sees the previous Allied turn's U-boat or V-weapon losses.
					strategicWarfareWERPLosses = 0;
					// The SepOct39 turn skips both strategic warfare and production for this side.
					// The turn still advances and saves.
					if (gameTurn.CurrentGameDate != GameTurn.GameDate.SepOct39)
					{
						// Allied bombing is offered only while the Western Allies have bomber
						// points. The Allied player resolves it and the Axis player is told about
						// it afterwards.
						if (currentEuropeEngulfedGameState.WesternAlliedBomberPoints != 0u)
						{
							axisPlayer.InformPlayerOfChangeOfPhase(GameController.playerType.AxisPlayer, currentEuropeEngulfedGameState.CurrentGameTurn.CurrentGameDate, GameTurn.GameSubPhase.StrategicWarfare, currentEuropeEngulfedGameState);
							List<StratWarfareMove> bombingMoves = alliedPlayer.DoStrategicBombingWarfare(GameController.playerType.AlliedPlayer, this.GetWesternAlliedBomberPoints(), this.GetWesternAlliedFighterPoints(), this.GetWesternAlliedFlakLevel(), this.GetGermanBomberPoints(), this.GetGermanFighterPoints(), this.GetGermanFlakLevel(), (uint)this.GetCurrentGermanWERPProduction(), this.GetCurrentWesternWeather(), this.GetCurrentGameDate(), this.GetCurrentGamePhase(), this.AreAlliedFighterEscortsUpgraded(), this.AreAlliedBombersUpgraded());
							if (bombingMoves.Count > 0)
							{
								// Only the first result that is not a decision move is reported to
								// the Axis player; the loop breaks after it. Decision moves carry
								// the Allied player's choices rather than combat results.
								foreach (StratWarfareMove bombingResult in bombingMoves)
								{
									if (!bombingResult.IsDecisionMove())
									{
										axisPlayer.ReportStrategicBombingWarfare(GameController.playerType.AxisPlayer, this.GetWesternAlliedBomberPoints(), this.GetWesternAlliedFighterPoints(), this.GetWesternAlliedFlakLevel(), this.GetGermanBomberPoints(), this.GetGermanFighterPoints(), this.GetGermanFlakLevel(), (uint)this.GetCurrentGermanWERPProduction(), this.GetCurrentWesternWeather(), this.GetCurrentGameDate(), this.GetCurrentGamePhase(), this.AreAlliedFighterEscortsUpgraded(), this.AreAlliedBombersUpgraded(), bombingResult.OperationOverlord, bombingResult.EscortsShotDown, bombingResult.NumInterceptorsShotDownByEscorts, bombingResult.NumInterceptorsShotDownByBombers, bombingResult.NumBombersShotDownByInterceptors, bombingResult.NumBombersShotDownByFlak, bombingResult.WERPHits);
										break;
									}
								}
							}
							// This flag is cleared before the bombing moves are processed. Any
							// value it holds after this step therefore comes from processing this
							// turn's moves. It is left alone in turns with no Allied bomber
							// points.
							currentEuropeEngulfedGameState.LastTurnOperationOverlordLaunched = false;
							List<Move> stratWarfareMoves = new List<Move>();
							// Every move is processed, but only non-decision moves count toward
							// losses. Example: a decision move plus two result moves with 3 and 2
							// WERP hits give strategicWarfareWERPLosses = 5.
							foreach (StratWarfareMove bombingMove in bombingMoves)
							{
								stratWarfareMoves.Add(bombingMove);
								if (!bombingMove.IsDecisionMove())
								{
									strategicWarfareWERPLosses += bombingMove.WERPHits;
								}
							}
							currentEuropeEngulfedGameState.ProcessListOfMoves(stratWarfareMoves);
						}
					}
					gameTurn++;
					this.AutoSave();
					if (endGame)
					{
						return;
					}
				}

				// Axis production. It counts in-supply Axis fleet points, applies any scheduled
				// force pool changes for this date, asks the Axis player for purchases, checks
				// them, and then applies them.
				if (resumeStep <= AxisProduction)
				{
					if (gameTurn.CurrentGameDate != GameTurn.GameDate.SepOct39)
					{
						System.Collections.IEnumerator regionStates = currentEuropeEngulfedGameState.GetRegionStates();
						int germanFleetPoints = 0;
						int italianFleetPoints = 0;
						// Fills the list with the Axis countries only when the supply check has
						// not filled it.
						if (legalSupplyLinesToSea.Count == 0)
						{
							foreach (MapInfo.CountryID countryID in Enum.GetValues(typeof(MapInfo.CountryID)))
							{
								if (this.IsAxisCountry(countryID))
								{
									List<Region> validSupplySources = this.GetValidSupplySources(countryID);
									legalSupplyLinesToSea.Add(countryID, validSupplySources);
								}
							}
						}
						// Counts the in-supply fleet points of Germany and Italy across every sea
						// region. Fleet points of other owners, and any fleet point out of supply,
						// are ignored.
						while (regionStates.MoveNext())
						{
							if (MapInfo.IsSeaRegion(((RegionState)regionStates.Current).RegionID))
							{
								SeaRegionState seaRegionState = (SeaRegionState)regionStates.Current;
								int fleetIndex = 0;
								// GetFleetPointAt returns null past the last fleet point. That
								// null is what ends the per-region walk here and in the similar
								// loops below.
								while (seaRegionState.GetFleetPointAt(fleetIndex) != null)
								{
									if (!seaRegionState.GetFleetPointAt(fleetIndex).OutOfSupply)
									{
										MapInfo.CountryID countryOwner = seaRegionState.GetFleetPointAt(fleetIndex).CountryOwner;
										if (countryOwner != MapInfo.CountryID.Germany)
										{
											if (countryOwner == MapInfo.CountryID.Italy)
											{
												italianFleetPoints++;
											}
										}
										else
										{
											germanFleetPoints++;
										}
									}
									fleetIndex++;
								}
							}
						}
						// Italian fleet points are counted only while Italy is at war; otherwise
						// Italy's count is forced to 0.
						if (!currentEuropeEngulfedGameState.IsNationAtWar(MapInfo.CountryID.Italy))
						{
							italianFleetPoints = 0;
						}
						// The schedule of force pool changes for this side and date. The same list
						// is also handed to the production phase, so the player sees what changed.
						List<GameState.ForcePoolAdjustment> forcePoolAdjustments = GameState.GetListOfForcePoolAdjustments(GameController.playerType.AxisPlayer, gameTurn.CurrentGameDate);
						if (forcePoolAdjustments.Count > 0)
						{
							ForcePool germanForcePool = currentEuropeEngulfedGameState.GetForcePoolForCountry(MapInfo.CountryID.Germany);
							// The factory lock is lifted only around the scheduled additions and
							// restored afterwards. It stays unlocked if the loop throws.
							germanForcePool.PoolFactoryLock = false;
							foreach (GameState.ForcePoolAdjustment forcePoolAdjustment in forcePoolAdjustments)
							{
								if (forcePoolAdjustment.forcePoolAjustmentType == GameState.ForcePoolAjustmentType.newBlockInForcePool)
								{
									// Every Axis block addition goes into Germany's pool as a
									// single block, at the listed block's type and maximum
									// strength.
									germanForcePool.CreateBlocksInPool(MapInfo.CountryID.Germany, forcePoolAdjustment.blockToAdd.getBlockType(), forcePoolAdjustment.blockToAdd.MaxStrength, 1);
								}
								else
								{
									// Only two Axis adjustment kinds are accepted: a new block in
									// the pool, or removal of a special action (which lowers
									// Germany's maximum by one). Any other kind throws.
									if (forcePoolAdjustment.forcePoolAjustmentType != GameState.ForcePoolAjustmentType.specialActionRemoval)
									{
										throw new InvalidOperationException("Axis don't have any other type of adjustments");
									}
									germanForcePool.MaxSpecialActions--;
								}
							}
							germanForcePool.PoolFactoryLock = true;
						}
						alliedPlayer.InformPlayerOfChangeOfPhase(GameController.playerType.AlliedPlayer, currentEuropeEngulfedGameState.CurrentGameTurn.CurrentGameDate, GameTurn.GameSubPhase.Production, currentEuropeEngulfedGameState);
						// German WERPs are passed as current WERPs plus this turn's strategic
						// losses, and the losses are passed separately as well. Example: 40
						// current WERPs and 5 hits give 45 and 5. Italy's morale becomes a 0 or 1
						// argument. Each fleet, flak and V-weapon argument is true only once its
						// date or build rule allows it.
						List<ProductionMove> productionMoves = axisPlayer.DoAxisProductionPhase(legalSupplyLinesToSea, currentEuropeEngulfedGameState.CurrentGermanWERPs + strategicWarfareWERPLosses, currentEuropeEngulfedGameState.CurrentItalianWERPs, strategicWarfareWERPLosses, germanFleetPoints, italianFleetPoints, (int)currentEuropeEngulfedGameState.GermanSpecialActions, this.GetMaxNumberOfGermanSpecialActions(), (int)currentEuropeEngulfedGameState.ItalianSpecialActions, currentEuropeEngulfedGameState.ItalianMoraleHasCollapsed ? 0 : 1, currentEuropeEngulfedGameState.CurrentGameTurn.CurrentGameDate >= currentEuropeEngulfedGameState.NextGermanFleetAllowed, currentEuropeEngulfedGameState.CurrentGameTurn.CurrentGameDate >= currentEuropeEngulfedGameState.NextItalianFleetAllowed, currentEuropeEngulfedGameState.CurrentGameTurn.CurrentGameDate >= currentEuropeEngulfedGameState.NextGermanFlakAllowed, this.V1Buildable(), this.V2Buildable(), currentEuropeEngulfedGameState.PloestiRestrictionsInEffet, forcePoolAdjustments);
						// At most one free Axis minor infantry step is recorded per production.
						// The first qualifying move wins.
						bool freeMinorStepGiven = false;
						int germanAircraftBought = 0;
						List<Move> productionMoveList = new List<Move>();
						foreach (ProductionMove productionMove in productionMoves)
						{
							// A move qualifies when it is infantry for an Axis minor power, that
							// country is not the last one recorded as getting the free step, and
							// no free step has yet been given this turn. Example: if Hungary got
							// it last turn, a Hungarian infantry move is passed over, and a
							// Romanian one after it is recorded. Only the state's record changes
							// here; the move itself is queued unchanged.
							if (MapInfo.IsAxisMinorPower(productionMove.Country) && productionMove.Country != currentEuropeEngulfedGameState.LastAxisMinorToReceiveFreeStep && productionMove.ProductionBlockType == Block.BlockType.infantry && !freeMinorStepGiven)
							{
								freeMinorStepGiven = true;
								currentEuropeEngulfedGameState.LastAxisMinorToReceiveFreeStep = productionMove.Country;
							}
							productionMoveList.Add(productionMove);
							if (productionMove.MoveType == ProductionMove.ProductionMoveType.bombers || productionMove.MoveType == ProductionMove.ProductionMoveType.fighters)
							{
								germanAircraftBought += productionMove.NumBought;
							}
							// The aircraft total is checked after each move is added. Example: 3
							// fighters and then 2 bombers bring the total to 5, which throws
							// before anything is processed. Production moves are applied only
							// after the whole list has passed this check.
							if (germanAircraftBought > 4)
							{
								throw new InvalidOperationException("German aircraft building limit exceeded");
							}
						}
						currentEuropeEngulfedGameState.ProcessListOfMoves(productionMoveList);
						// On JanFeb42 the Russian winter effect is applied after Axis production
						// has been processed.
						if (gameTurn.CurrentGameDate == GameTurn.GameDate.JanFeb42)
						{
							this.DoRussianWinterEffect();
						}
					}
					gameTurn++;
					this.AutoSave();
					if (endGame)
					{
						return;
					}
				}

				if (resumeStep <= AxisInitialOperationalMovement)
				{
					// Axis minor and Italian declarations of war are resolved before the Axis
					// operational moves.
					this.DoAxisMinorAndItalyDeclarationOfWar();
					// On JanFeb42, the USA is put at war and a 4/4 US infantry block is placed in
					// the USA region. Two British fleet points are added to the Atlantic.
					if (gameTurn.CurrentGameDate == GameTurn.GameDate.JanFeb42)
					{
						currentEuropeEngulfedGameState.SetNationAtWar(MapInfo.CountryID.USA);
						currentEuropeEngulfedGameState.PlaceBlockFromPoolIntoLandRegion(MapInfo.RegionID.USA, MapInfo.CountryID.USA, Block.BlockType.infantry, 4u, 4u);
						SeaRegionState atlanticState = (SeaRegionState)currentEuropeEngulfedGameState.GetRegionState(MapInfo.RegionID.AtlanticOcean);
						atlanticState.AddFleetPoint(new FleetPoint(MapInfo.CountryID.GreatBritain));
						atlanticState.AddFleetPoint(new FleetPoint(MapInfo.CountryID.GreatBritain));
						// Western Allied fighter points rise by one only while below 30, so this
						// bonus never lifts them above 30.
						if (currentEuropeEngulfedGameState.WesternAlliedFighterPoints < 30u)
						{
							currentEuropeEngulfedGameState.WesternAlliedFighterPoints += 1u;
						}
						axisPlayer.InformPlayer(GameController.playerType.AxisPlayer, "Germany declares war on the U.S.A. 2 Atlantic Fleet Points added and western allied fighter points increased by 1.");
						alliedPlayer.InformPlayer(GameController.playerType.AlliedPlayer, "Germany declares war on the U.S.A. 2 Atlantic Fleet Points added and western allied fighter points increased by 1.");
					}
					alliedPlayer.InformPlayerOfChangeOfPhase(GameController.playerType.AlliedPlayer, currentEuropeEngulfedGameState.CurrentGameTurn.CurrentGameDate, GameTurn.GameSubPhase.InitialOperationalMovement, currentEuropeEngulfedGameState);
					List<OperationalMove> operationalMoves = axisPlayer.DoInitialOps(GameController.playerType.AxisPlayer);
					List<Move> operationalMoveList = new List<Move>();
					foreach (OperationalMove operationalMove in operationalMoves)
					{
						operationalMoveList.Add(operationalMove);
					}
					// After the operational moves, lone ground support units and beachheads are
					// removed first, and minor power conquests are processed next. Only after both
					// does the Vichy France offer get checked.
					currentEuropeEngulfedGameState.ProcessListOfMoves(operationalMoveList);
					currentEuropeEngulfedGameState.RemoveGSUAndBeachheadsAloneWithEnemyBlocks();
					this.ProcessMinorPowerConquests();
					// VichyFranceOffered is set whenever an offer is made, whether or not the Axis
					// player accepts it. The same offer block follows most later Axis steps and
					// the Allied combat steps.
					if (this.OfferVichy())
					{
						currentEuropeEngulfedGameState.VichyFranceOffered = true;
						if (axisPlayer.AskAxisPlayerForVichy())
						{
							this.DoVichyFranceDeclaration();
						}
					}
					gameTurn++;
					this.AutoSave();
					if (endGame)
					{
						return;
					}
				}

				if (resumeStep <= AxisInitialStrategicMovement)
				{
					alliedPlayer.InformPlayerOfChangeOfPhase(GameController.playerType.AlliedPlayer, currentEuropeEngulfedGameState.CurrentGameTurn.CurrentGameDate, GameTurn.GameSubPhase.InitialStrategicMovement, currentEuropeEngulfedGameState);
					// Axis strategic movement follows the same ask, copy and process pattern, with
					// only the Vichy offer afterwards.
					List<StrategicMove> strategicMoves = axisPlayer.DoInitialStrategicMovement(GameController.playerType.AxisPlayer);
					List<Move> strategicMoveList = new List<Move>();
					foreach (StrategicMove strategicMove in strategicMoves)
					{
						strategicMoveList.Add(strategicMove);
					}
					currentEuropeEngulfedGameState.ProcessListOfMoves(strategicMoveList);
					if (this.OfferVichy())
					{
						currentEuropeEngulfedGameState.VichyFranceOffered = true;
						if (axisPlayer.AskAxisPlayerForVichy())
						{
							this.DoVichyFranceDeclaration();
						}
					}
					gameTurn++;
					this.AutoSave();
					if (endGame)
					{
						return;
					}
				}

				if (resumeStep <= AxisInitialCombat)
				{
					alliedPlayer.InformPlayerOfChangeOfPhase(GameController.playerType.AlliedPlayer, currentEuropeEngulfedGameState.CurrentGameTurn.CurrentGameDate, GameTurn.GameSubPhase.InitialCombat, currentEuropeEngulfedGameState);
					// Axis initial combat is processed and then goes through the same removal,
					// conquest and Vichy checks as operational movement.
					List<CombatMove> combatMoves = axisPlayer.DoInitialCombatPhase(GameController.playerType.AxisPlayer);
					List<Move> combatMoveList = new List<Move>();
					foreach (CombatMove combatMove in combatMoves)
					{
						combatMoveList.Add(combatMove);
					}
					currentEuropeEngulfedGameState.ProcessListOfMoves(combatMoveList);
					currentEuropeEngulfedGameState.RemoveGSUAndBeachheadsAloneWithEnemyBlocks();
					this.ProcessMinorPowerConquests();
					if (this.OfferVichy())
					{
						currentEuropeEngulfedGameState.VichyFranceOffered = true;
						if (axisPlayer.AskAxisPlayerForVichy())
						{
							this.DoVichyFranceDeclaration();
						}
					}
					gameTurn++;
					this.AutoSave();
					if (endGame)
					{
						return;
					}
				}

				if (resumeStep <= AxisBreakThrough)
				{
					// continueBreakThroughPhases fills the ref selection with the next
					// breakthrough sub-step and the countries spending special actions.
					// Breakthrough repeats while it returns true.
					GameController.breakThroughSelection breakThrough = default(GameController.breakThroughSelection);
					while (this.continueBreakThroughPhases(GameController.playerType.AxisPlayer, ref breakThrough))
					{
						switch (breakThrough.breakthroughPhase)
						{
						case GameController.breakThroughPhaseType.BreakthroughStrat:
						{
							// Every Axis strategic move allowance is zeroed, and then only the
							// countries spending a special action get theirs reset. In
							// breakthrough, only those countries can move strategically.
							currentEuropeEngulfedGameState.SetAllAxisStratMovesToZero();
							foreach (MapInfo.CountryID countryToReset in breakThrough.specialActionsSpent)
							{
								currentEuropeEngulfedGameState.ResetStratMoveForCountry(countryToReset);
							}
							alliedPlayer.InformPlayerOfChangeOfPhase(GameController.playerType.AlliedPlayer, currentEuropeEngulfedGameState.CurrentGameTurn.CurrentGameDate, GameTurn.GameSubPhase.BreakThrough, currentEuropeEngulfedGameState);
							List<StrategicMove> breakThroughStratMoves = axisPlayer.DoBreakThroughStrategicMovement(GameController.playerType.AxisPlayer);
							// Special actions are spent only when the player actually submits
							// strategic moves, so an empty list costs nothing.
							if (breakThroughStratMoves.Count > 0)
							{
								foreach (MapInfo.CountryID specialActionCountry in breakThrough.specialActionsSpent)
								{
									currentEuropeEngulfedGameState.SpendSpecialAction(specialActionCountry);
								}
								List<Move> breakThroughStratMoveList = new List<Move>();
								foreach (StrategicMove strategicMove in breakThroughStratMoves)
								{
									breakThroughStratMoveList.Add(strategicMove);
								}
								currentEuropeEngulfedGameState.ProcessListOfMoves(breakThroughStratMoveList);
							}
							break;
						}
						case GameController.breakThroughPhaseType.BreakthroughOpsMove:
						{
							alliedPlayer.InformPlayerOfChangeOfPhase(GameController.playerType.AlliedPlayer, currentEuropeEngulfedGameState.CurrentGameTurn.CurrentGameDate, GameTurn.GameSubPhase.BreakThrough, currentEuropeEngulfedGameState);
							List<OperationalMove> breakThroughOpsMoves = axisPlayer.DoBreakThroughOps(GameController.playerType.AxisPlayer, breakThrough.specialActionsSpent);
							if (breakThroughOpsMoves.Count > 0)
							{
								foreach (MapInfo.CountryID specialActionCountry in breakThrough.specialActionsSpent)
								{
									currentEuropeEngulfedGameState.SpendSpecialAction(specialActionCountry);
								}
								List<Move> breakThroughOpsMoveList = new List<Move>();
								foreach (OperationalMove operationalMove in breakThroughOpsMoves)
								{
									breakThroughOpsMoveList.Add(operationalMove);
								}
								currentEuropeEngulfedGameState.ProcessListOfMoves(breakThroughOpsMoveList);
								// Only the first land region flagged with a new battle gets a
								// breakthrough combat, and the scan breaks after resolving it. The
								// true argument and that region's ID tell the player which battle
								// to fight.
								System.Collections.IEnumerator regionStates = currentEuropeEngulfedGameState.GetRegionStates();
								while (regionStates.MoveNext())
								{
									if (MapInfo.IsLandRegion(((RegionState)regionStates.Current).RegionID) && ((LandRegionState)regionStates.Current).NewBattle)
									{
										CombatMove newBattleCombat = axisPlayer.DoBreakThroughCombat(GameController.playerType.AxisPlayer, breakThrough.specialActionsSpent, true, ((LandRegionState)regionStates.Current).RegionID);
										newBattleCombat.ProcessMoveAndAddToListOfMoves(currentEuropeEngulfedGameState);
										break;
									}
								}
								currentEuropeEngulfedGameState.RemoveGSUAndBeachheadsAloneWithEnemyBlocks();
								this.ProcessMinorPowerConquests();
							}
							break;
						}
						case GameController.breakThroughPhaseType.BreakthroughCombat:
						{
							foreach (MapInfo.CountryID specialActionCountry in breakThrough.specialActionsSpent)
							{
								currentEuropeEngulfedGameState.SpendSpecialAction(specialActionCountry);
							}
							alliedPlayer.InformPlayerOfChangeOfPhase(GameController.playerType.AlliedPlayer, currentEuropeEngulfedGameState.CurrentGameTurn.CurrentGameDate, GameTurn.GameSubPhase.BreakThrough, currentEuropeEngulfedGameState);
							// In a breakthrough combat, special actions are spent before the
							// player is asked and whatever the player returns. The false argument
							// goes with a fixed region argument instead of a new battle's region.
							CombatMove breakThroughCombat = axisPlayer.DoBreakThroughCombat(GameController.playerType.AxisPlayer, breakThrough.specialActionsSpent, false, MapInfo.RegionID.Albania);
							breakThroughCombat.ProcessMoveAndAddToListOfMoves(currentEuropeEngulfedGameState);
							currentEuropeEngulfedGameState.RemoveGSUAndBeachheadsAloneWithEnemyBlocks();
							this.ProcessMinorPowerConquests();
							break;
						}
						}
						if (this.OfferVichy())
						{
							currentEuropeEngulfedGameState.VichyFranceOffered = true;
							if (axisPlayer.AskAxisPlayerForVichy())
							{
								this.DoVichyFranceDeclaration();
							}
						}
					}
					// After breakthrough, each over-stacked fortress region returned here asks the
					// Axis player to move out the excess. Example: 5 Axis blocks in a fortress of
					// level 3 give 5 - 3 = 2 blocks to move.
					List<MapInfo.RegionID> overStackedFortresses = this.ImplementFortressesStackingLimits(GameController.playerType.AxisPlayer);
					foreach (MapInfo.RegionID regionID in overStackedFortresses)
					{
						List<Move> overStackMoveList = new List<Move>();
						LandRegion landRegion = (LandRegion)MapInfo.GetRegion(regionID);
						foreach (MovePieceOperationalMove movePieceOperationalMove in axisPlayer.DoFortressOverStackMoves(GameController.playerType.AxisPlayer, regionID, this.GetRegionsAxisBlockList(regionID).Count - (int)landRegion.Fortress))
						{
							overStackMoveList.Add(movePieceOperationalMove);
						}
						currentEuropeEngulfedGameState.ProcessListOfMoves(overStackMoveList);
					}
					gameTurn++;
					this.AutoSave();
					if (endGame)
					{
						return;
					}
				}

				// Reset every turn. It is set only by the Axis final supply step, so a game
				// resumed into an Allied step always plays the Allied turn.
				bool skipAlliedTurn = false;
				if (resumeStep <= AxisFinalSupply)
				{
					alliedPlayer.InformPlayerOfChangeOfPhase(GameController.playerType.AlliedPlayer, currentEuropeEngulfedGameState.CurrentGameTurn.CurrentGameDate, GameTurn.GameSubPhase.FinalSupplyDetermination, currentEuropeEngulfedGameState);
					List<FleetTransferMove> fleetTransfers = axisPlayer.DoFleetPointTransfers(GameController.playerType.AxisPlayer);
					List<Move> fleetTransferMoves = new List<Move>();
					foreach (FleetTransferMove fleetTransfer in fleetTransfers)
					{
						fleetTransferMoves.Add(fleetTransfer);
					}
					currentEuropeEngulfedGameState.ProcessListOfMoves(fleetTransferMoves);
					axisPlayer.DisplayCalculatingSupply(GameController.playerType.AxisPlayer);
					seaSupplySolutions = new Dictionary<MapInfo.RegionID, Dictionary<MapInfo.CountryID, List<GameController.SeaSupplySolution>>>();
					// The same supply check runs again, but true is passed to DoSupplySelection to
					// mark the final supply determination. Units still out of supply afterwards
					// are removed below.
					if (this.DoAxisInitialSupplyCheckAndSetInitialWERPS(legalSupplyLinesToSea, seaSupplySolutions))
					{
						Dictionary<MapInfo.RegionID, int> seaSupplyCapacities = new Dictionary<MapInfo.RegionID, int>();
						seaSupplyCapacities.Add(MapInfo.RegionID.MediteraneanSea, currentEuropeEngulfedGameState.GetAxisSeaSupplyCapacity(MapInfo.RegionID.MediteraneanSea));
						seaSupplyCapacities.Add(MapInfo.RegionID.AtlanticOcean, currentEuropeEngulfedGameState.GetAxisSeaSupplyCapacity(MapInfo.RegionID.AtlanticOcean));
						seaSupplyCapacities.Add(MapInfo.RegionID.BalticSea, currentEuropeEngulfedGameState.GetAxisSeaSupplyCapacity(MapInfo.RegionID.BalticSea));
						List<SupplySelectionMove> supplySelections = axisPlayer.DoSupplySelection(GameController.playerType.AxisPlayer, true, seaSupplySolutions, seaSupplyCapacities);
						List<Move> supplyMoves = new List<Move>();
						foreach (SupplySelectionMove supplySelection in supplySelections)
						{
							supplyMoves.Add(supplySelection);
						}
						currentEuropeEngulfedGameState.ProcessListOfMoves(supplyMoves);
						// When the player was asked to choose supply, every region is swept for
						// out-of-supply pieces after the selections are processed. Axis blocks and
						// ground support units are handled in land regions, and fleet points in
						// sea regions.
						System.Collections.IEnumerator regionStates = currentEuropeEngulfedGameState.GetRegionStates();
						while (regionStates.MoveNext())
						{
							if (MapInfo.IsLandRegion(((RegionState)regionStates.Current).RegionID))
							{
								bool pieceRemoved = true;
								LandRegionState regionState = (LandRegionState)regionStates.Current;
								LandRegion landRegion = (LandRegion)MapInfo.GetRegion(((RegionState)regionStates.Current).RegionID);
								// The block scan starts again from index 0 after each removal,
								// because returning a piece to the pool changes which block sits
								// at each index. The loop ends after a full pass that removes
								// nothing.
								while (pieceRemoved)
								{
									pieceRemoved = false;
									int blockIndex = 0;
									while (regionState.GetBlockAt(blockIndex) != null)
									{
										Block block = regionState.GetBlockAt(blockIndex);
										if (currentEuropeEngulfedGameState.IsAxisCountry(block.CountryOwner) && block.OutOfSupply)
										{
											// In a fortress, an out-of-supply block above strength
											// 1 loses one step and is marked in supply, so later
											// passes skip it. Example: strength 3 becomes 2 and
											// the block stays. A block at strength 1, or any
											// out-of-supply block outside a fortress, goes back to
											// its force pool.
											if (landRegion.Fortress > 0u && block.CurrentStrength > 1u)
											{
												block.CurrentStrength--;
												block.OutOfSupplyState = PlayingPiece.OOSState.InSupply;
											}
											else
											{
												regionState.ReturnPlayingPieceToForcePool(currentEuropeEngulfedGameState, block);
												// When the removal leaves an Axis-controlled region
												// with no Axis blocks but with Allied blocks,
												// control passes to the owner of the first remaining
												// block.
												if (currentEuropeEngulfedGameState.IsAxisCountry(regionState.CountryControl) && !regionState.AnyAxisBlocksRemaining(currentEuropeEngulfedGameState) && regionState.AnyAlliedBlocksRemaining(currentEuropeEngulfedGameState))
												{
													regionState.CountryControl = regionState.GetBlockAt(0).CountryOwner;
												}
												pieceRemoved = true;
												break;
											}
										}
										blockIndex++;
									}
								}
								// The flag is reset to true so the ground support unit sweep runs
								// at least once. Out-of-supply Axis ground support units are
								// always removed, whatever the fortress level.
								pieceRemoved = true;
								while (pieceRemoved)
								{
									pieceRemoved = false;
									int gsuIndex = 0;
									while (regionState.GetGSUAt(gsuIndex) != null)
									{
										GroundSupportUnit gsu = regionState.GetGSUAt(gsuIndex);
										if (currentEuropeEngulfedGameState.IsAxisCountry(gsu.CountryOwner) && gsu.OutOfSupply)
										{
											regionState.ReturnPlayingPieceToForcePool(currentEuropeEngulfedGameState, gsu);
											pieceRemoved = true;
											break;
										}
										gsuIndex++;
									}
								}
							}
							else if (MapInfo.IsSeaRegion(((RegionState)regionStates.Current).RegionID))
							{
								// In sea regions, every out-of-supply fleet point is removed, with
								// no check of its owner, and the scan restarts after each removal.
								SeaRegionState seaRegionState = (SeaRegionState)regionStates.Current;
								bool fleetPointRemoved = true;
								while (fleetPointRemoved)
								{
									fleetPointRemoved = false;
									int fleetIndex = 0;
									while (seaRegionState.GetFleetPointAt(fleetIndex) != null)
									{
										FleetPoint fleetPoint = seaRegionState.GetFleetPointAt(fleetIndex);
										if (fleetPoint.OutOfSupply)
										{
											seaRegionState.RemoveFleetPoint(fleetPoint);
											fleetPointRemoved = true;
											break;
										}
										fleetIndex++;
									}
								}
							}
						}
					}
					// The cleanup and save after Axis final supply happen even when no supply
					// selection was made.
					currentEuropeEngulfedGameState.RemoveGSUAndBeachheadsAloneWithEnemyBlocks();
					gameTurn++;
					this.AutoSave();
					if (endGame)
					{
						return;
					}
					// After the save, the following run in this order: field fortifications in
					// contested or lone regions are removed, fortress control is switched to
					// follow the surrounding region, and Italian and German conquests are
					// processed (false marks the Axis turn).
					currentEuropeEngulfedGameState.RemoveFieldFortificationsInContestedOrAlone();
					currentEuropeEngulfedGameState.SwitchFortressControlAccordingToSorroundingRegion();
					this.ProcessItalianMajorPowerConquests();
					this.ProcessGermanMajorPowerConquest(false);
					// A conquered Germany skips the whole Allied turn and goes straight to
					// end-of-turn processing.
					skipAlliedTurn = currentEuropeEngulfedGameState.IsNationConquered(MapInfo.CountryID.Germany);
				}

				if (!skipAlliedTurn)
				{
					if (resumeStep <= AlliedInitialSupply)
					{
						axisPlayer.InformPlayerOfChangeOfPhase(GameController.playerType.AxisPlayer, currentEuropeEngulfedGameState.CurrentGameTurn.CurrentGameDate, GameTurn.GameSubPhase.InitialSupplyDetermination, currentEuropeEngulfedGameState);
						List<FleetTransferMove> fleetTransfers = alliedPlayer.DoFleetPointTransfers(GameController.playerType.AlliedPlayer);
						List<Move> fleetTransferMoves = new List<Move>();
						foreach (FleetTransferMove fleetTransfer in fleetTransfers)
						{
							fleetTransferMoves.Add(fleetTransfer);
						}
						currentEuropeEngulfedGameState.ProcessListOfMoves(fleetTransferMoves);
						alliedPlayer.DisplayCalculatingSupply(GameController.playerType.AlliedPlayer);
						seaSupplySolutions = new Dictionary<MapInfo.RegionID, Dictionary<MapInfo.CountryID, List<GameController.SeaSupplySolution>>>();
						// Allied initial supply follows the Axis pattern, using the Allied check
						// and the Allied sea capacities.
						if (this.DoAlliedInitialSupplyCheckAndSetInitialWERPS(legalSupplyLinesToSea, seaSupplySolutions))
						{
							Dictionary<MapInfo.RegionID, int> seaSupplyCapacities = new Dictionary<MapInfo.RegionID, int>();
							seaSupplyCapacities.Add(MapInfo.RegionID.MediteraneanSea, currentEuropeEngulfedGameState.GetAlliedSeaSupplyCapacity(MapInfo.RegionID.MediteraneanSea));
							seaSupplyCapacities.Add(MapInfo.RegionID.AtlanticOcean, currentEuropeEngulfedGameState.GetAlliedSeaSupplyCapacity(MapInfo.RegionID.AtlanticOcean));
							seaSupplyCapacities.Add(MapInfo.RegionID.BalticSea, currentEuropeEngulfedGameState.GetAlliedSeaSupplyCapacity(MapInfo.RegionID.BalticSea));
							// The Black Sea capacity is added only for the Allies.
							seaSupplyCapacities.Add(MapInfo.RegionID.BlackSea, currentEuropeEngulfedGameState.GetAlliedSeaSupplyCapacity(MapInfo.RegionID.BlackSea));
							List<SupplySelectionMove> supplySelections = alliedPlayer.DoSupplySelection(GameController.playerType.AlliedPlayer, false, seaSupplySolutions, seaSupplyCapacities);
							List<Move> supplyMoves = new List<Move>();
							foreach (SupplySelectionMove supplySelection in supplySelections)
							{
								supplyMoves.Add(supplySelection);
							}
							currentEuropeEngulfedGameState.ProcessListOfMoves(supplyMoves);
						}
						gameTurn++;
						this.AutoSave();
						if (endGame)
						{
							return;
						}
					}

					if (resumeStep <= AlliedStrategicWarfare)
					{
						// Losses from U-boats, German bombing and V-weapons all add into this one
						// total, which Allied production then reads.
						strategicWarfareWERPLosses = 0;
						if (gameTurn.CurrentGameDate != GameTurn.GameDate.SepOct39)
						{
							// U-boat warfare needs U-boat points. The Axis player resolves it and
							// gets back a single move, which is reported to the Allied player and
							// processed directly.
							if (currentEuropeEngulfedGameState.UBOATPoints != 0u)
							{
								alliedPlayer.InformPlayerOfChangeOfPhase(GameController.playerType.AlliedPlayer, currentEuropeEngulfedGameState.CurrentGameTurn.CurrentGameDate, GameTurn.GameSubPhase.StrategicWarfare, currentEuropeEngulfedGameState);
								StratWarfareMove uBoatMove = axisPlayer.DoStrategicUBoatWarfare((int)currentEuropeEngulfedGameState.UBOATPoints, (int)currentEuropeEngulfedGameState.ASWLEVEL, currentEuropeEngulfedGameState.CurrentUKWERPs);
								alliedPlayer.ReportStrategicUBoatWarfare((int)currentEuropeEngulfedGameState.UBOATPoints, (int)currentEuropeEngulfedGameState.ASWLEVEL, currentEuropeEngulfedGameState.CurrentUKWERPs, uBoatMove.BombersShotDown, uBoatMove.WERPHits);
								uBoatMove.ProcessMoveAndAddToListOfMoves(currentEuropeEngulfedGameState);
								strategicWarfareWERPLosses += uBoatMove.WERPHits;
							}
							// German bombing of Britain needs German bomber points, France
							// conquered at the start of this turn, and Britain not conquered. UK
							// WERP production is its target, and both upgrade flags are passed as
							// false.
							if (currentEuropeEngulfedGameState.GermanBomberPoints > 0u && franceConquered && !currentEuropeEngulfedGameState.IsNationConquered(MapInfo.CountryID.GreatBritain))
							{
								alliedPlayer.InformPlayerOfChangeOfPhase(GameController.playerType.AlliedPlayer, currentEuropeEngulfedGameState.CurrentGameTurn.CurrentGameDate, GameTurn.GameSubPhase.StrategicWarfare, currentEuropeEngulfedGameState);
								List<StratWarfareMove> bombingMoves = axisPlayer.DoStrategicBombingWarfare(GameController.playerType.AxisPlayer, this.GetWesternAlliedBomberPoints(), this.GetWesternAlliedFighterPoints(), this.GetWesternAlliedFlakLevel(), this.GetGermanBomberPoints(), this.GetGermanFighterPoints(), this.GetGermanFlakLevel(), (uint)this.GetCurrentUKWERPProduction(), this.GetCurrentWesternWeather(), this.GetCurrentGameDate(), this.GetCurrentGamePhase(), false, false);
								if (bombingMoves.Count > 0)
								{
									foreach (StratWarfareMove bombingResult in bombingMoves)
									{
										if (!bombingResult.IsDecisionMove())
										{
											alliedPlayer.ReportStrategicBombingWarfare(GameController.playerType.AlliedPlayer, this.GetWesternAlliedBomberPoints(), this.GetWesternAlliedFighterPoints(), this.GetWesternAlliedFlakLevel(), this.GetGermanBomberPoints(), this.GetGermanFighterPoints(), this.GetGermanFlakLevel(), (uint)this.GetCurrentGermanWERPProduction(), this.GetCurrentWesternWeather(), this.GetCurrentGameDate(), this.GetCurrentGamePhase(), this.AreAlliedFighterEscortsUpgraded(), this.AreAlliedBombersUpgraded(), bombingResult.OperationOverlord, bombingResult.EscortsShotDown, bombingResult.NumInterceptorsShotDownByEscorts, bombingResult.NumInterceptorsShotDownByBombers, bombingResult.NumBombersShotDownByInterceptors, bombingResult.NumBombersShotDownByFlak, bombingResult.WERPHits);
											break;
										}
									}
								}
								List<Move> stratWarfareMoves = new List<Move>();
								foreach (StratWarfareMove bombingMove in bombingMoves)
								{
									stratWarfareMoves.Add(bombingMove);
									if (!bombingMove.IsDecisionMove())
									{
										strategicWarfareWERPLosses += bombingMove.WERPHits;
									}
								}
								currentEuropeEngulfedGameState.ProcessListOfMoves(stratWarfareMoves);
							}
							// The V-weapon step runs when either rocket level is non-zero. Each
							// rocket type's available count falls to 0 when its launch rule
							// currently forbids launching.
							if (currentEuropeEngulfedGameState.V1ROCKETLevel > 0u || currentEuropeEngulfedGameState.V2ROCKETLevel != 0u)
							{
								int numV1Available = this.AxisCanLaunchV1s() ? ((int)currentEuropeEngulfedGameState.V1ROCKETLevel) : 0;
								int numV2Available = this.AxisCanLaunchV2s() ? ((int)currentEuropeEngulfedGameState.V2ROCKETLevel) : 0;
								List<StratWarfareMove> vWeaponMoves = axisPlayer.DoStrategicVWeaponWarfare(numV1Available, numV2Available, (int)currentEuropeEngulfedGameState.WesternAlliedFighterPoints, (int)currentEuropeEngulfedGameState.WesternAlliedFlakLevel, currentEuropeEngulfedGameState.CurrentUKWERPs);
								List<Move> vWeaponMoveList = new List<Move>();
								int numV1LaunchedForReporting = 0;
								int numV2LaunchedForReporting = 0;
								int v1ShotDownByInterceptorsForReporting = 0;
								int v1ShotDownByFlakForReporting = 0;
								int v1HitsForReporting = 0;
								int v2HitsForReporting = 0;
								// Per-type totals are summed from non-decision moves only, for a
								// single report. Example: two V1 result moves launching 2 and 3
								// rockets report 5 V1s launched. Every V-weapon WERP hit also adds
								// to the turn's losses.
								foreach (StratWarfareMove vWeaponMove in vWeaponMoves)
								{
									vWeaponMoveList.Add(vWeaponMove);
									if (!vWeaponMove.IsDecisionMove())
									{
										strategicWarfareWERPLosses += vWeaponMove.WERPHits;
										if (vWeaponMove.IsV1Move())
										{
											numV1LaunchedForReporting += vWeaponMove.NumRocketsLaunched;
											v1ShotDownByInterceptorsForReporting += vWeaponMove.NumBombersShotDownByInterceptors;
											v1ShotDownByFlakForReporting += vWeaponMove.NumBombersShotDownByFlak;
											v1HitsForReporting += vWeaponMove.WERPHits;
										}
										else if (vWeaponMove.IsV2Move())
										{
											numV2LaunchedForReporting += vWeaponMove.NumRocketsLaunched;
											v2HitsForReporting += vWeaponMove.WERPHits;
										}
									}
								}
								alliedPlayer.ReportStrategicVWeaponWarfare(numV1Available, numV2Available, (int)currentEuropeEngulfedGameState.WesternAlliedFighterPoints, (int)currentEuropeEngulfedGameState.WesternAlliedFlakLevel, currentEuropeEngulfedGameState.CurrentUKWERPs, numV1LaunchedForReporting, numV2LaunchedForReporting, v1ShotDownByInterceptorsForReporting, v1ShotDownByFlakForReporting, v1HitsForReporting, v2HitsForReporting);
								currentEuropeEngulfedGameState.ProcessListOfMoves(vWeaponMoveList);
							}
						}
						gameTurn++;
						this.AutoSave();
						if (endGame)
						{
							return;
						}
					}

					// Allied production works out each power's WERPs, die rolls, lend-lease and
					// conscription. It applies scheduled force pool changes, then asks the Allied
					// player for purchases and processes them.
					if (resumeStep <= AlliedProduction)
					{
						if (gameTurn.CurrentGameDate != GameTurn.GameDate.SepOct39)
						{
							System.Collections.IEnumerator regionStates = currentEuropeEngulfedGameState.GetRegionStates();
							int britishFleetPoints = 0;
							int frenchFleetPoints = 0;
							int sovietFleetPoints = 0;
							GameController.UKLendLease ukLendLeaseValue = GameController.UKLendLease.Murmansk;
							// Fills in Allied supply sources only when the map is empty. That
							// happens when the Allied supply check was skipped, as it is on a load
							// that resumes at this step.
							if (legalSupplyLinesToSea.Count == 0)
							{
								foreach (MapInfo.CountryID countryID in Enum.GetValues(typeof(MapInfo.CountryID)))
								{
									if (this.IsAlliedCountry(countryID))
									{
										List<Region> validSupplySources = this.GetValidSupplySources(countryID);
										legalSupplyLinesToSea.Add(countryID, validSupplySources);
									}
								}
							}
							// Counts in-supply British, French and Soviet fleet points across all
							// sea regions. Any other owner falls through the switch uncounted.
							while (regionStates.MoveNext())
							{
								if (MapInfo.IsSeaRegion(((RegionState)regionStates.Current).RegionID))
								{
									SeaRegionState seaRegionState = (SeaRegionState)regionStates.Current;
									int fleetIndex = 0;
									while (seaRegionState.GetFleetPointAt(fleetIndex) != null)
									{
										if (!seaRegionState.GetFleetPointAt(fleetIndex).OutOfSupply)
										{
											switch (seaRegionState.GetFleetPointAt(fleetIndex).CountryOwner)
											{
											case MapInfo.CountryID.GreatBritain:
												britishFleetPoints++;
												break;
											case MapInfo.CountryID.France:
												frenchFleetPoints++;
												break;
											case MapInfo.CountryID.USSR:
												sovietFleetPoints++;
												break;
											}
										}
										fleetIndex++;
									}
								}
							}
							if (!currentEuropeEngulfedGameState.IsNationAtWar(MapInfo.CountryID.USSR))
							{
								sovietFleetPoints = 0;
							}
							// A conquered power contributes 0 WERPs. The USSR also gets 0 on the
							// NovDev39 date, and the USA only has WERPs once at war.
							int ukWERPs = currentEuropeEngulfedGameState.IsNationConquered(MapInfo.CountryID.GreatBritain) ? 0 : currentEuropeEngulfedGameState.CurrentUKWERPs;
							int frenchWERPs = currentEuropeEngulfedGameState.IsNationConquered(MapInfo.CountryID.France) ? 0 : currentEuropeEngulfedGameState.CurrentFrenchWERPs;
							int sovietWERPs = (currentEuropeEngulfedGameState.IsNationConquered(MapInfo.CountryID.USSR) || gameTurn.CurrentGameDate == GameTurn.GameDate.NovDev39) ? 0 : currentEuropeEngulfedGameState.CurrentUSSRWERPs;
							int usWERPs = currentEuropeEngulfedGameState.IsNationAtWar(MapInfo.CountryID.USA) ? currentEuropeEngulfedGameState.CurrentUSAWERPs : 0;
							int neutralUSDieRoll = 0;
							int neutralUSDieRollForUSSR = 0;
							// While the USA is neutral, the fall of Paris to Germany or a Vichy
							// declaration adds a die roll: Next(6) gives 0–5, so the roll is 1–6.
							// A second roll for the USSR is made only when the USSR is at war.
							// Otherwise both rolls stay 0.
							if (!currentEuropeEngulfedGameState.IsNationAtWar(MapInfo.CountryID.USA) && (currentEuropeEngulfedGameState.GetRegionCountryControl(MapInfo.RegionID.Paris) == MapInfo.CountryID.Germany || currentEuropeEngulfedGameState.VichyDeclared))
							{
								neutralUSDieRoll = this.random.Next(6) + 1;
								if (currentEuropeEngulfedGameState.IsNationAtWar(MapInfo.CountryID.USSR))
								{
									neutralUSDieRollForUSSR = this.random.Next(6) + 1;
								}
							}
							bool changed = true;
							int lendLeaseAmount = 0;
							int emergencyConscriptionWERPs = 0;
							// GetStateOfUKLendLease overwrites the amount, the changed flag and
							// the route through ref parameters. Murmansk and true are only their
							// starting values.
							this.GetStateOfUKLendLease(ref lendLeaseAmount, ref changed, ref ukLendLeaseValue);
							if (this.HasRussianEmergencyConscriptionBeenTaken())
							{
								// The bonus depends on how many GameDate values have passed since
								// emergency conscription was taken: 1 gives 15 WERPs, 2 gives 10,
								// 3 gives 5, and any other gap gives 0. Example: taken at
								// MayJun42, one date later the bonus is 15.
								switch ((int)gameTurn.CurrentGameDate - (int)this.DateRussianEmergencyConscriptionTaken())
								{
								case 1:
									emergencyConscriptionWERPs = 15;
									break;
								case 2:
									emergencyConscriptionWERPs = 10;
									break;
								case 3:
									emergencyConscriptionWERPs = 5;
									break;
								}
							}
							// The Free French check runs from JanFeb44 onward, until the state
							// records that the 1944 units have been added.
							if (gameTurn.CurrentGameDate >= GameTurn.GameDate.JanFeb44 && !currentEuropeEngulfedGameState.Freefrench1944UnitsAddedToUSForcePool)
							{
								this.CheckForFreeFrenchReinforcements();
							}
							List<GameState.ForcePoolAdjustment> forcePoolAdjustments = GameState.GetListOfForcePoolAdjustments(GameController.playerType.AlliedPlayer, gameTurn.CurrentGameDate);
							// The British, Soviet and US pools are unlocked together for the
							// scheduled changes and locked again together afterwards.
							if (forcePoolAdjustments.Count > 0)
							{
								ForcePool britishForcePool = currentEuropeEngulfedGameState.GetForcePoolForCountry(MapInfo.CountryID.GreatBritain);
								ForcePool sovietForcePool = currentEuropeEngulfedGameState.GetForcePoolForCountry(MapInfo.CountryID.USSR);
								ForcePool usForcePool = currentEuropeEngulfedGameState.GetForcePoolForCountry(MapInfo.CountryID.USA);
								britishForcePool.PoolFactoryLock = false;
								sovietForcePool.PoolFactoryLock = false;
								usForcePool.PoolFactoryLock = false;
								foreach (GameState.ForcePoolAdjustment forcePoolAdjustment in forcePoolAdjustments)
								{
									// New blocks go into Britain's, the USA's or the USSR's pool.
									// The block keeps the listed owner, type and maximum strength.
									// Any other country throws.
									if (forcePoolAdjustment.forcePoolAjustmentType == GameState.ForcePoolAjustmentType.newBlockInForcePool)
									{
										switch (forcePoolAdjustment.country)
										{
										case MapInfo.CountryID.GreatBritain:
											britishForcePool.CreateBlocksInPool(forcePoolAdjustment.blockToAdd.CountryOwner, forcePoolAdjustment.blockToAdd.getBlockType(), forcePoolAdjustment.blockToAdd.MaxStrength, 1);
											break;
										case MapInfo.CountryID.USA:
											usForcePool.CreateBlocksInPool(forcePoolAdjustment.blockToAdd.CountryOwner, forcePoolAdjustment.blockToAdd.getBlockType(), forcePoolAdjustment.blockToAdd.MaxStrength, 1);
											break;
										case MapInfo.CountryID.USSR:
											sovietForcePool.CreateBlocksInPool(forcePoolAdjustment.blockToAdd.CountryOwner, forcePoolAdjustment.blockToAdd.getBlockType(), forcePoolAdjustment.blockToAdd.MaxStrength, 1);
											break;
										default:
											throw new InvalidOperationException("Only the USSR,USA and Great Britain get force pool additions");
										}
									}
									else
									{
										if (forcePoolAdjustment.forcePoolAjustmentType != GameState.ForcePoolAjustmentType.newSpecialActionInForcePool)
										{
											throw new InvalidOperationException("Allies don't have any other type of adjustments");
										}
										// A new special action raises the pool's maximum and also
										// returns one action to it, so it can be used right away.
										// Only the USA and the USSR can receive one; any other
										// country throws.
										switch (forcePoolAdjustment.country)
										{
										case MapInfo.CountryID.USA:
											usForcePool.MaxSpecialActions++;
											usForcePool.ReturnSpecialAction();
											break;
										case MapInfo.CountryID.USSR:
											sovietForcePool.MaxSpecialActions++;
											sovietForcePool.ReturnSpecialAction();
											break;
										default:
											throw new InvalidOperationException("Only the USSR and USA get new special actions");
										}
									}
								}
								britishForcePool.PoolFactoryLock = true;
								sovietForcePool.PoolFactoryLock = true;
								usForcePool.PoolFactoryLock = true;
							}
							axisPlayer.InformPlayerOfChangeOfPhase(GameController.playerType.AxisPlayer, currentEuropeEngulfedGameState.CurrentGameTurn.CurrentGameDate, GameTurn.GameSubPhase.Production, currentEuropeEngulfedGameState);
							// Britain's WERPs are passed with the strategic losses added back, and
							// the losses also separately, as on the Axis side. The trailing flags
							// are computed from dates and war status, e.g. USSR at war before
							// JanFeb43, or JanFeb45 or later with conscription taken.
							List<ProductionMove> productionMoves = alliedPlayer.DoAlliedProductionPhase(legalSupplyLinesToSea, ukWERPs + strategicWarfareWERPLosses, frenchWERPs, sovietWERPs, usWERPs, strategicWarfareWERPLosses, britishFleetPoints, frenchFleetPoints, sovietFleetPoints, currentEuropeEngulfedGameState.GetNumSpecialActions(MapInfo.CountryID.GreatBritain), currentEuropeEngulfedGameState.GetNumSpecialActions(MapInfo.CountryID.France), currentEuropeEngulfedGameState.GetNumSpecialActions(MapInfo.CountryID.USSR), this.GetMaxNumberOfUSSRSpecialActions(), currentEuropeEngulfedGameState.GetNumSpecialActions(MapInfo.CountryID.USA), this.GetMaxNumberOfUSASpecialActions(), currentEuropeEngulfedGameState.CurrentGameTurn.CurrentGameDate >= currentEuropeEngulfedGameState.NextUKFleetAllowed, currentEuropeEngulfedGameState.CurrentGameTurn.CurrentGameDate >= currentEuropeEngulfedGameState.NextFrenchFleetAllowed, currentEuropeEngulfedGameState.CurrentGameTurn.CurrentGameDate >= currentEuropeEngulfedGameState.NextUSAFleetAllowed, currentEuropeEngulfedGameState.CurrentGameTurn.CurrentGameDate >= currentEuropeEngulfedGameState.NextUSSRFleetAllowed, currentEuropeEngulfedGameState.CurrentGameTurn.CurrentGameDate >= currentEuropeEngulfedGameState.NextFlakAllowed, currentEuropeEngulfedGameState.CurrentGameTurn.CurrentGameDate >= currentEuropeEngulfedGameState.NextASWAllowed, currentEuropeEngulfedGameState.IsNationAtWar(MapInfo.CountryID.USA), currentEuropeEngulfedGameState.IsNationAtWar(MapInfo.CountryID.USSR), neutralUSDieRoll, neutralUSDieRollForUSSR, lendLeaseAmount, changed, emergencyConscriptionWERPs, currentEuropeEngulfedGameState.IsNationAtWar(MapInfo.CountryID.USSR) && gameTurn.CurrentGameDate < GameTurn.GameDate.JanFeb43, gameTurn.CurrentGameDate >= GameTurn.GameDate.JanFeb45 && currentEuropeEngulfedGameState.RussianConscriptionHasBeenTaken, gameTurn.CurrentGameDate >= GameTurn.GameDate.JanFeb44, gameTurn.CurrentGameDate == GameTurn.GameDate.JanFeb42, forcePoolAdjustments, ukLendLeaseValue);
							List<Move> productionMoveList = new List<Move>();
							foreach (ProductionMove productionMove in productionMoves)
							{
								// The date of Russian emergency conscription is recorded only the
								// first time a production move asks for it. Later moves with the
								// flag leave the stored date unchanged.
								if (productionMove.RussianEmergencyConscription && !this.HasRussianEmergencyConscriptionBeenTaken())
								{
									currentEuropeEngulfedGameState.RussianEmergencyConscriptionTaken = gameTurn.CurrentGameDate;
								}
								productionMoveList.Add(productionMove);
							}
							currentEuropeEngulfedGameState.ProcessListOfMoves(productionMoveList);
						}
						gameTurn++;
						this.AutoSave();
						if (endGame)
						{
							return;
						}
					}

					// Allied operational moves get the same removal and minor-conquest processing
					// as the Axis step, but no Vichy offer follows.
					if (resumeStep <= AlliedInitialOperationalMovement)
					{
						axisPlayer.InformPlayerOfChangeOfPhase(GameController.playerType.AxisPlayer, currentEuropeEngulfedGameState.CurrentGameTurn.CurrentGameDate, GameTurn.GameSubPhase.InitialOperationalMovement, currentEuropeEngulfedGameState);
						List<OperationalMove> operationalMoves = alliedPlayer.DoInitialOps(GameController.playerType.AlliedPlayer);
						List<Move> operationalMoveList = new List<Move>();
						foreach (OperationalMove operationalMove in operationalMoves)
						{
							operationalMoveList.Add(operationalMove);
						}
						currentEuropeEngulfedGameState.ProcessListOfMoves(operationalMoveList);
						currentEuropeEngulfedGameState.RemoveGSUAndBeachheadsAloneWithEnemyBlocks();
						this.ProcessMinorPowerConquests();
						gameTurn++;
						this.AutoSave();
						if (endGame)
						{
							return;
						}
					}

					if (resumeStep <= AlliedInitialStrategicMovement)
					{
						// While Moscow is under Axis control, the Soviet strategic move allowance
						// is reset before the Allied strategic movement.
						if (this.IsAxisCountry(this.GetRegionControl(MapInfo.RegionID.Moscow)))
						{
							currentEuropeEngulfedGameState.ResetStratMoveForCountry(MapInfo.CountryID.USSR);
						}
						axisPlayer.InformPlayerOfChangeOfPhase(GameController.playerType.AxisPlayer, currentEuropeEngulfedGameState.CurrentGameTurn.CurrentGameDate, GameTurn.GameSubPhase.InitialStrategicMovement, currentEuropeEngulfedGameState);
						List<StrategicMove> strategicMoves = alliedPlayer.DoInitialStrategicMovement(GameController.playerType.AlliedPlayer);
						List<Move> strategicMoveList = new List<Move>();
						foreach (StrategicMove strategicMove in strategicMoves)
						{
							strategicMoveList.Add(strategicMove);
						}
						currentEuropeEngulfedGameState.ProcessListOfMoves(strategicMoveList);
						gameTurn++;
						this.AutoSave();
						if (endGame)
						{
							return;
						}
					}

					// Allied combat also processes Italian conquests before the Vichy offer, which
					// the Axis player answers.
					if (resumeStep <= AlliedInitialCombat)
					{
						axisPlayer.InformPlayerOfChangeOfPhase(GameController.playerType.AxisPlayer, currentEuropeEngulfedGameState.CurrentGameTurn.CurrentGameDate, GameTurn.GameSubPhase.InitialCombat, currentEuropeEngulfedGameState);
						List<CombatMove> combatMoves = alliedPlayer.DoInitialCombatPhase(GameController.playerType.AlliedPlayer);
						List<Move> combatMoveList = new List<Move>();
						foreach (CombatMove combatMove in combatMoves)
						{
							combatMoveList.Add(combatMove);
						}
						currentEuropeEngulfedGameState.ProcessListOfMoves(combatMoveList);
						currentEuropeEngulfedGameState.RemoveGSUAndBeachheadsAloneWithEnemyBlocks();
						this.ProcessMinorPowerConquests();
						this.ProcessItalianMajorPowerConquests();
						if (this.OfferVichy())
						{
							currentEuropeEngulfedGameState.VichyFranceOffered = true;
							if (axisPlayer.AskAxisPlayerForVichy())
							{
								this.DoVichyFranceDeclaration();
							}
						}
						gameTurn++;
						this.AutoSave();
						if (endGame)
						{
							return;
						}
					}

					if (resumeStep <= AlliedBreakThrough)
					{
						GameController.breakThroughSelection breakThrough = default(GameController.breakThroughSelection);
						while (this.continueBreakThroughPhases(GameController.playerType.AlliedPlayer, ref breakThrough))
						{
							switch (breakThrough.breakthroughPhase)
							{
							case GameController.breakThroughPhaseType.BreakthroughStrat:
							{
								// The Allied breakthrough mirrors the Axis one: all Allied
								// allowances are zeroed, and then only the countries spending
								// special actions get theirs reset.
								currentEuropeEngulfedGameState.SetAllAlliedStratMoveAllowancesToZero();
								foreach (MapInfo.CountryID countryToReset in breakThrough.specialActionsSpent)
								{
									currentEuropeEngulfedGameState.ResetStratMoveForCountry(countryToReset);
								}
								axisPlayer.InformPlayerOfChangeOfPhase(GameController.playerType.AxisPlayer, currentEuropeEngulfedGameState.CurrentGameTurn.CurrentGameDate, GameTurn.GameSubPhase.BreakThrough, currentEuropeEngulfedGameState);
								List<StrategicMove> breakThroughStratMoves = alliedPlayer.DoBreakThroughStrategicMovement(GameController.playerType.AlliedPlayer);
								if (breakThroughStratMoves.Count > 0)
								{
									foreach (MapInfo.CountryID specialActionCountry in breakThrough.specialActionsSpent)
									{
										currentEuropeEngulfedGameState.SpendSpecialAction(specialActionCountry);
									}
									List<Move> breakThroughStratMoveList = new List<Move>();
									foreach (StrategicMove strategicMove in breakThroughStratMoves)
									{
										breakThroughStratMoveList.Add(strategicMove);
									}
									currentEuropeEngulfedGameState.ProcessListOfMoves(breakThroughStratMoveList);
								}
								break;
							}
							case GameController.breakThroughPhaseType.BreakthroughOpsMove:
							{
								axisPlayer.InformPlayerOfChangeOfPhase(GameController.playerType.AxisPlayer, currentEuropeEngulfedGameState.CurrentGameTurn.CurrentGameDate, GameTurn.GameSubPhase.BreakThrough, currentEuropeEngulfedGameState);
								List<OperationalMove> breakThroughOpsMoves = alliedPlayer.DoBreakThroughOps(GameController.playerType.AlliedPlayer, breakThrough.specialActionsSpent);
								if (breakThroughOpsMoves.Count > 0)
								{
									foreach (MapInfo.CountryID specialActionCountry in breakThrough.specialActionsSpent)
									{
										currentEuropeEngulfedGameState.SpendSpecialAction(specialActionCountry);
									}
									List<Move> breakThroughOpsMoveList = new List<Move>();
									foreach (OperationalMove operationalMove in breakThroughOpsMoves)
									{
										breakThroughOpsMoveList.Add(operationalMove);
									}
									currentEuropeEngulfedGameState.ProcessListOfMoves(breakThroughOpsMoveList);
									System.Collections.IEnumerator regionStates = currentEuropeEngulfedGameState.GetRegionStates();
									while (regionStates.MoveNext())
									{
										if (MapInfo.IsLandRegion(((RegionState)regionStates.Current).RegionID) && ((LandRegionState)regionStates.Current).NewBattle)
										{
											CombatMove newBattleCombat = alliedPlayer.DoBreakThroughCombat(GameController.playerType.AlliedPlayer, breakThrough.specialActionsSpent, true, ((LandRegionState)regionStates.Current).RegionID);
											newBattleCombat.ProcessMoveAndAddToListOfMoves(currentEuropeEngulfedGameState);
											break;
										}
									}
									currentEuropeEngulfedGameState.RemoveGSUAndBeachheadsAloneWithEnemyBlocks();
									this.ProcessMinorPowerConquests();
								}
								break;
							}
							case GameController.breakThroughPhaseType.BreakthroughCombat:
							{
								foreach (MapInfo.CountryID specialActionCountry in breakThrough.specialActionsSpent)
								{
									currentEuropeEngulfedGameState.SpendSpecialAction(specialActionCountry);
								}
								axisPlayer.InformPlayerOfChangeOfPhase(GameController.playerType.AxisPlayer, currentEuropeEngulfedGameState.CurrentGameTurn.CurrentGameDate, GameTurn.GameSubPhase.BreakThrough, currentEuropeEngulfedGameState);
								CombatMove breakThroughCombat = alliedPlayer.DoBreakThroughCombat(GameController.playerType.AlliedPlayer, breakThrough.specialActionsSpent, false, MapInfo.RegionID.Albania);
								breakThroughCombat.ProcessMoveAndAddToListOfMoves(currentEuropeEngulfedGameState);
								currentEuropeEngulfedGameState.RemoveGSUAndBeachheadsAloneWithEnemyBlocks();
								this.ProcessMinorPowerConquests();
								// An Allied breakthrough combat also processes Italian conquests,
								// which the Allied breakthrough operational moves do not.
								this.ProcessItalianMajorPowerConquests();
								break;
							}
							}
							if (this.OfferVichy())
							{
								currentEuropeEngulfedGameState.VichyFranceOffered = true;
								if (axisPlayer.AskAxisPlayerForVichy())
								{
									this.DoVichyFranceDeclaration();
								}
							}
						}
						// Allied blocks over a fortress's stacking limit are moved out, with the
						// excess worked out as on the Axis side.
						List<MapInfo.RegionID> overStackedFortresses = this.ImplementFortressesStackingLimits(GameController.playerType.AlliedPlayer);
						foreach (MapInfo.RegionID regionID in overStackedFortresses)
						{
							List<Move> overStackMoveList = new List<Move>();
							LandRegion landRegion = (LandRegion)MapInfo.GetRegion(regionID);
							foreach (MovePieceOperationalMove movePieceOperationalMove in alliedPlayer.DoFortressOverStackMoves(GameController.playerType.AlliedPlayer, regionID, this.GetRegionsAlliedBlockList(regionID).Count - (int)landRegion.Fortress))
							{
								overStackMoveList.Add(movePieceOperationalMove);
							}
							currentEuropeEngulfedGameState.ProcessListOfMoves(overStackMoveList);
						}
						gameTurn++;
						this.AutoSave();
						if (endGame)
						{
							return;
						}
					}

					// Allied final supply sweeps out out-of-supply Allied blocks and ground
					// support units the same way as the Axis version.
					if (resumeStep <= AlliedFinalSupply)
					{
						axisPlayer.InformPlayerOfChangeOfPhase(GameController.playerType.AxisPlayer, currentEuropeEngulfedGameState.CurrentGameTurn.CurrentGameDate, GameTurn.GameSubPhase.FinalSupplyDetermination, currentEuropeEngulfedGameState);
						List<FleetTransferMove> fleetTransfers = alliedPlayer.DoFleetPointTransfers(GameController.playerType.AlliedPlayer);
						List<Move> fleetTransferMoves = new List<Move>();
						foreach (FleetTransferMove fleetTransfer in fleetTransfers)
						{
							fleetTransferMoves.Add(fleetTransfer);
						}
						currentEuropeEngulfedGameState.ProcessListOfMoves(fleetTransferMoves);
						alliedPlayer.DisplayCalculatingSupply(GameController.playerType.AlliedPlayer);
						seaSupplySolutions = new Dictionary<MapInfo.RegionID, Dictionary<MapInfo.CountryID, List<GameController.SeaSupplySolution>>>();
						// The Allied check runs again with the Black Sea included. True marks the
						// final determination before the removal sweep below.
						if (this.DoAlliedInitialSupplyCheckAndSetInitialWERPS(legalSupplyLinesToSea, seaSupplySolutions))
						{
							Dictionary<MapInfo.RegionID, int> seaSupplyCapacities = new Dictionary<MapInfo.RegionID, int>();
							seaSupplyCapacities.Add(MapInfo.RegionID.MediteraneanSea, currentEuropeEngulfedGameState.GetAlliedSeaSupplyCapacity(MapInfo.RegionID.MediteraneanSea));
							seaSupplyCapacities.Add(MapInfo.RegionID.AtlanticOcean, currentEuropeEngulfedGameState.GetAlliedSeaSupplyCapacity(MapInfo.RegionID.AtlanticOcean));
							seaSupplyCapacities.Add(MapInfo.RegionID.BalticSea, currentEuropeEngulfedGameState.GetAlliedSeaSupplyCapacity(MapInfo.RegionID.BalticSea));
							seaSupplyCapacities.Add(MapInfo.RegionID.BlackSea, currentEuropeEngulfedGameState.GetAlliedSeaSupplyCapacity(MapInfo.RegionID.BlackSea));
							List<SupplySelectionMove> supplySelections = alliedPlayer.DoSupplySelection(GameController.playerType.AlliedPlayer, true, seaSupplySolutions, seaSupplyCapacities);
							List<Move> supplyMoves = new List<Move>();
							foreach (SupplySelectionMove supplySelection in supplySelections)
							{
								supplyMoves.Add(supplySelection);
							}
							currentEuropeEngulfedGameState.ProcessListOfMoves(supplyMoves);
							System.Collections.IEnumerator regionStates = currentEuropeEngulfedGameState.GetRegionStates();
							while (regionStates.MoveNext())
							{
								if (MapInfo.IsLandRegion(((RegionState)regionStates.Current).RegionID))
								{
									bool pieceRemoved = true;
									LandRegionState regionState = (LandRegionState)regionStates.Current;
									LandRegion landRegion = (LandRegion)MapInfo.GetRegion(((RegionState)regionStates.Current).RegionID);
									while (pieceRemoved)
									{
										pieceRemoved = false;
										int blockIndex = 0;
										while (regionState.GetBlockAt(blockIndex) != null)
										{
											Block block = regionState.GetBlockAt(blockIndex);
											if (currentEuropeEngulfedGameState.IsAlliedCountry(block.CountryOwner) && block.OutOfSupply)
											{
												if (landRegion.Fortress > 0u && block.CurrentStrength > 1u)
												{
													block.CurrentStrength--;
													block.OutOfSupplyState = PlayingPiece.OOSState.InSupply;
												}
												else
												{
													regionState.ReturnPlayingPieceToForcePool(currentEuropeEngulfedGameState, block);
													// When the removal leaves an Allied-controlled
													// region with Axis blocks but no Allied blocks,
													// control goes to the owner of the first remaining
													// block.
													if (currentEuropeEngulfedGameState.IsAlliedCountry(regionState.CountryControl) && regionState.AnyAxisBlocksRemaining(currentEuropeEngulfedGameState) && !regionState.AnyAlliedBlocksRemaining(currentEuropeEngulfedGameState))
													{
														regionState.CountryControl = regionState.GetBlockAt(0).CountryOwner;
													}
													pieceRemoved = true;
													break;
												}
											}
											blockIndex++;
										}
									}
									pieceRemoved = true;
									while (pieceRemoved)
									{
										pieceRemoved = false;
										int gsuIndex = 0;
										while (regionState.GetGSUAt(gsuIndex) != null)
										{
											GroundSupportUnit gsu = regionState.GetGSUAt(gsuIndex);
											if (currentEuropeEngulfedGameState.IsAlliedCountry(gsu.CountryOwner) && gsu.OutOfSupply)
											{
												regionState.ReturnPlayingPieceToForcePool(currentEuropeEngulfedGameState, gsu);
												pieceRemoved = true;
												break;
											}
											gsuIndex++;
										}
									}
								}
								else if (MapInfo.IsSeaRegion(((RegionState)regionStates.Current).RegionID))
								{
									SeaRegionState seaRegionState = (SeaRegionState)regionStates.Current;
									bool fleetPointRemoved = true;
									while (fleetPointRemoved)
									{
										fleetPointRemoved = false;
										int fleetIndex = 0;
										while (seaRegionState.GetFleetPointAt(fleetIndex) != null)
										{
											FleetPoint fleetPoint = seaRegionState.GetFleetPointAt(fleetIndex);
											if (fleetPoint.OutOfSupply)
											{
												seaRegionState.RemoveFleetPoint(fleetPoint);
												fleetPointRemoved = true;
												break;
											}
											fleetIndex++;
										}
									}
								}
							}
						}
						currentEuropeEngulfedGameState.RemoveGSUAndBeachheadsAloneWithEnemyBlocks();
						currentEuropeEngulfedGameState.SwitchFortressControlAccordingToSorroundingRegion();
						// When the Soviet up-front defense requirement is not met, the Axis player
						// supplies redeployment moves, which are processed at once.
						if (!this.CheckRussianUpFrontDefenseRequirement())
						{
							List<SovietUpFrontDefenseRedeploymentMove> redeploymentMoves = axisPlayer.DoAxisRedeploymentOfSovietUpFrontDefenses();
							List<Move> redeploymentMoveList = new List<Move>();
							using (List<SovietUpFrontDefenseRedeploymentMove>.Enumerator redeploymentEnumerator = redeploymentMoves.GetEnumerator())
							{
								while (redeploymentEnumerator.MoveNext())
								{
									SovietUpFrontDefenseRedeploymentMove redeploymentMove = redeploymentEnumerator.Current;
									redeploymentMoveList.Add(redeploymentMove);
								}
							}
							currentEuropeEngulfedGameState.ProcessListOfMoves(redeploymentMoveList);
						}
						// Allied major power conquests are processed for France, Britain and then
						// the USSR. After that, German conquest is processed with true, marking
						// the Allied turn.
						this.ProcessAlliedMajorPowerConquests(MapInfo.CountryID.France);
						this.ProcessAlliedMajorPowerConquests(MapInfo.CountryID.GreatBritain);
						this.ProcessAlliedMajorPowerConquests(MapInfo.CountryID.USSR);
						this.ProcessGermanMajorPowerConquest(true);
					}
				}

				// Draw is only the starting value. CheckForVictory overwrites it through the ref
				// parameter when it reports a result.
				GameController.Victory victory = GameController.Victory.Draw;
				// End-of-turn cleanup runs even when the Allied turn was skipped: field
				// fortifications are removed and every fleet point counter is flipped back to
				// available.
				currentEuropeEngulfedGameState.RemoveFieldFortificationsInContestedOrAlone();
				currentEuropeEngulfedGameState.FlipAllFleetPointCountersToAvailable();
				// When a victory is found, both players are told, endGame is set and the engine
				// returns without advancing or saving the turn.
				if (this.CheckForVictory(gameTurn.CurrentGameDate, ref victory))
				{
					axisPlayer.InformPlayerOfVictory(GameController.playerType.AxisPlayer, victory);
					alliedPlayer.InformPlayerOfVictory(GameController.playerType.AlliedPlayer, victory);
					endGame = true;
					return;
				}
				// The final step and save move gameTurn into the next turn. The loop then
				// re-checks GameEnded before starting it.
				gameTurn++;
				this.AutoSave();
				if (endGame)
				{
					return;
				}
			}
		}
	}
}
