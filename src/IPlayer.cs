/*
 * Declares how the game controller asks a player for decisions and tells a player about outcomes.
 * Most methods take a GameController.playerType naming the player addressed; the U-boat, V-weapon,
 * production, Vichy and Soviet up-front redeployment calls carry no such parameter and fix the
 * side through the method itself. The Do methods return move objects, the Ask methods return a
 * choice or loss assignment, and the Display, Report and Inform methods pass results in. Each
 * Report method repeats the inputs of its matching Do method and adds the resulting counts.
 */
using System.Collections.Generic;

namespace EuropeEngulfed.NET
{
	internal interface IPlayer
	{
		#region Methods

		/// <summary>
		/// Gets all three front weathers and both die rolls as values, so the implementation only
		/// presents them; it does not roll them.
		/// </summary>
		bool DisplayWeatherDetermination(GameController.playerType player, GameState.Weather southernWeather,
			GameState.Weather westernWeather, GameState.Weather easternWeather, MapInfo.gameDateWeatherType weatherType,
			uint axisDieRoll, uint alliedDieRoll);

		void DisplayCalculatingSupply(GameController.playerType player);

		/// <summary>
		/// Returns a list, so one player may submit several bombing moves in a single call.
		/// </summary>
		List<StratWarfareMove> DoStrategicBombingWarfare(GameController.playerType player,
			uint originalWesternAlliedBombers, uint originalWesternAlliedFighters, uint WesternAlliedFlak,
			uint originalGermanBombers, uint originalGermanFighters, uint GermanFlak, uint targetedWERPProduction,
			GameState.Weather currentWesternWeather, GameTurn.GameDate currentGameDate, GameTurn.GamePhase currentGamePhase,
			bool upgradedEscorts, bool upgradeBombers);

		/// <summary>
		/// Adds the Overlord flag and signed loss and hit counts for each category (escorts,
		/// interceptors, bombers, flak) to the bombing inputs.
		/// </summary>
		bool ReportStrategicBombingWarfare(GameController.playerType player, uint originalWesternAlliedBombers,
			uint originalWesternAlliedFighters, uint WesternAlliedFlak, uint originalGermanBombers,
			uint originalGermanFighters, uint GermanFlak, uint targetedWERPProduction, GameState.Weather currentWesternWeather,
			GameTurn.GameDate currentGameDate, GameTurn.GamePhase currentGamePhase, bool upgradedEscorts, bool upgradeBombers,
			bool operationOverlord, int numEscortsShotDown, int numInterceptorsShotDownByEscorts,
			int numInterceptorsShotDownByBombers, int numBombersShotDownByInterceptors, int numBombersShotDownByFlak,
			int numStrategicBombHits);

		/// <summary>
		/// Returns one move, not a list, and takes the UK WERP production as the target value.
		/// </summary>
		StratWarfareMove DoStrategicUBoatWarfare(int numGermanUBoats, int numBritishASWLevel, int UKWERPProduction);

		bool ReportStrategicUBoatWarfare(int numGermanUBoats, int numBritishASWLevel, int UKWERPProduction, int numASWHits,
			int numWERPHits);

		/// <summary>
		/// Takes flak and fighters alongside V1s and V2s; numFigthers is used as it stands.
		/// </summary>
		List<StratWarfareMove> DoStrategicVWeaponWarfare(int numV1s, int numV2s, int numFigthers, int flakLevel, int WERPs);

		bool ReportStrategicVWeaponWarfare(int numV1s, int numV2s, int numFigthers, int flakLevel, int WERPs, int numV1sLaunched,
			int numV2sLaunched, int NumV1sShotDownByFighters, int NumV1sShotDownByFlak, int numWERPsShotDownByV1s,
			int numWERPsShotDownByV2s);

		/// <summary>
		/// countryValidSupplySources maps each country to the regions it may use as supply sources;
		/// Germany and Italy each get a starting and a maximum special action count.
		/// </summary>
		List<ProductionMove> DoAxisProductionPhase(
			Dictionary<MapInfo.CountryID, List<Region>> countryValidSupplySources, int germanInitialWERPS, int ItalianInitialWERPS,
			int strategicWarfareLosses, int germanFleetMaintenance, int italianFleetMaintenance,
			int startingGermanSpecialActions, int maxGermanSpecialActions, int startingItalianSpecialActions,
			int maxItalianSpecialActions, bool germanFleetBuildAvailable, bool italianFleetBuildAvailable, bool FlakBuildable,
			bool V1BuildAvailable, bool V2BuildAvailable, bool PloestiRestrictionsInEffect,
			List<GameState.ForcePoolAdjustment> listOfForcePoolAdjustments);

		/// <summary>
		/// Only the USSR and the USA get a maximum special action count here; UK and France get
		/// starting counts only. Lend-lease amounts and ukLendLease arrive as values alongside the
		/// production penalties.
		/// </summary>
		List<ProductionMove> DoAlliedProductionPhase(
			Dictionary<MapInfo.CountryID, List<Region>> countryValidSupplySources, int UKInitialWERPS, int frenchInitialWERPS,
			int USSRInitialWERPS, int USAInitialWERPS, int strategicWarfareLosses, int UKFleetMaintenance,
			int frenchFleetMaintenance, int USSRFleetMaintenance, int startingUKSpecialActions,
			int startingFrenchSpecialActions, int startingUSSRSpecialActions, int maxUSSRSpecialActions,
			int startingUSASpecialActions, int maxUSASpecialActions, bool UKFleetBuildAvailable,
			bool frenchFleetBuildAvailable, bool USAFleetBuildAvailable, bool USSRFleetBuildAvailable, bool FlakBuildable,
			bool ASWBuildAvailable, bool USAtWar, bool USSRAtWar, int lendLeaseFromUSAForUK, int lendLeaseFromUSAForUSSR,
			int maxBritishWERPsToUSSR, bool britishLendLeaseToUSSRHalved, int russianEmergencyConscriptionSteps,
			bool russianCadreBonusInEffect, bool russianProductionPenalty, bool britishProductionPenalty,
			bool russianEliteInfantryReinforcements, List<GameState.ForcePoolAdjustment> listOfForcePoolAdjustments,
			GameController.UKLendLease ukLendLease);

		bool AskForStrategicWarfareInterception(GameController.playerType player);

		/// <summary>
		/// The nested dictionary maps a region to the countries there that need sea supply and each
		/// one's candidate SeaSupplySolution list, and seaSupplyPoints gives the sea supply points
		/// per region.
		/// </summary>
		List<SupplySelectionMove> DoSupplySelection(GameController.playerType player, bool finalSupply,
			Dictionary<MapInfo.RegionID, Dictionary<MapInfo.CountryID, List<GameController.SeaSupplySolution>>>
				regionsCountryOOSorUSingSeaToReturn,
			Dictionary<MapInfo.RegionID, int> seaSupplyPoints);

		List<OperationalMove> DoInitialOps(GameController.playerType player);

		/// <summary>
		/// countriesSpendingSA lists the countries spending a special action for this breakthrough
		/// operation.
		/// </summary>
		List<OperationalMove> DoBreakThroughOps(GameController.playerType player, List<MapInfo.CountryID> countriesSpendingSA);

		List<StrategicMove> DoInitialStrategicMovement(GameController.playerType player);

		List<DeploymentMove> DoNewCountryDeployment(GameController.playerType player, MapInfo.CountryID country);

		/// <summary>
		/// Gets the sea move itself so the player can judge whether to intercept it.
		/// </summary>
		bool AskForNavalInterception(GameController.playerType player, SeaMoveOperationalMove seaMove);

		/// <summary>
		/// Hit counts are split by side and by the "On6" and "On56" categories, and the pieces
		/// transported and lost are passed as lists.
		/// </summary>
		bool ReportNavalInterception(GameController.playerType player, MapInfo.RegionID regionID, int numFriendlyHitsOn6,
			int numFriendlyHitsOn56, int numEnemyHitsOn6, int numEnemyHitsOn56, List<PlayingPiece> piecesTransported,
			List<PlayingPiece> piecesLost);

		/// <summary>
		/// Returns a single CombatMove; breakThroughOpsRegion goes with
		/// followingFromBreakThroughOps, which tells whether this combat follows breakthrough
		/// operations.
		/// </summary>
		CombatMove DoBreakThroughCombat(GameController.playerType player, List<MapInfo.CountryID> countriesSpendingSA,
			bool followingFromBreakThroughOps, MapInfo.RegionID breakThroughOpsRegion);

		/// <summary>
		/// Returns a list of combats, unlike the single breakthrough combat above.
		/// </summary>
		List<CombatMove> DoInitialCombatPhase(GameController.playerType player);

		GameController.defenderOptions AskDefenderForDefenderOptions(GameController.playerType defendingPlayer,
			MapInfo.RegionID regionID, bool selectGSUs, bool breakThroughCombat, bool assault,
			List<MapInfo.CountryID> countriesSpendingSA, List<CombatMove> combatMovesAlreadyTaken);

		/// <summary>
		/// The player assigning casualties is passed apart from the defending player; GSU
		/// selections map a country to a count, and the die roll lists give both sides' rolls.
		/// </summary>
		Dictionary<MapInfo.CountryID, int> AskForGSUCombatCasualties(GameController.playerType playerAssigningCasualties,
			GameController.playerType defendingPlayer, MapInfo.RegionID regionID,
			Dictionary<MapInfo.CountryID, int> defendingGSUSelections, Dictionary<MapInfo.CountryID, int> attackingGSUSelections,
			List<int> defendingDieRolls, List<int> attackingDieRolls, bool breakThrough,
			List<MapInfo.CountryID> countriesSpendingSA);

		/// <summary>
		/// combatMovesAlreadyTaken gives the defender the combats resolved so far in the phase.
		/// </summary>
		Dictionary<PlayingPiece, int> DoDefenderCombat(GameController.playerType defendingPlayer, MapInfo.RegionID regionID,
			bool assault, Dictionary<MapInfo.CountryID, int> defendingGSUSelections,
			Dictionary<MapInfo.CountryID, int> attackingGSUSelections, bool counterAttack,
			List<MapInfo.CountryID> countriesSpendingSAForBreakThroughCombat, List<CombatMove> combatMovesAlreadyTaken);

		/// <summary>
		/// Gets infantry and armor loss counts and returns a map from each chosen piece to a
		/// number.
		/// </summary>
		Dictionary<PlayingPiece, int> AskAttackerToAssignLosses(GameController.playerType attackingPlayer,
			MapInfo.RegionID regionID, bool assault, Dictionary<MapInfo.CountryID, int> defendingGSUSelections,
			Dictionary<MapInfo.CountryID, int> attackingGSUSelections, int numInfantryLosses, int numArmorLosses,
			bool counterAttack, List<MapInfo.CountryID> countriesSpendingSAInBattle,
			List<CombatMove> combatMovesAlreadyTaken);

		/// <summary>
		/// Mirrors the attacker version but takes no list of countries spending special actions.
		/// </summary>
		Dictionary<PlayingPiece, int> AskDefenderToAssignLosses(GameController.playerType defendingPlayer,
			MapInfo.RegionID battleRegionID, bool assault, Dictionary<MapInfo.CountryID, int> defendingGSUSelections,
			Dictionary<MapInfo.CountryID, int> attackingGSUSelections, int numInfantryLosses, int numArmorLosses,
			bool counterAttack, List<CombatMove> combatMovesAlreadyTaken);

		List<OperationalMove> AskDefenderForRetreatBeforeCombatMoves(GameController.playerType defendingPlayer,
			MapInfo.RegionID regionID, List<CombatMove> combatMovesAlreadyTaken);

		GameController.defenderCounterAttackOptions AskDefenderForCounterAttack(GameController.playerType defendingPlayer,
			MapInfo.RegionID battleRegion, List<CombatMove> combatMovesAlreadyTaken);

		/// <summary>
		/// canBreakthroughCombat tells the player whether breakthrough combat is an option.
		/// </summary>
		GameController.breakThroughSelection AskForBreakThroughOption(GameController.playerType player, bool canBreakthroughCombat);

		List<StrategicMove> DoBreakThroughStrategicMovement(GameController.playerType player);

		void InformPlayerOfConquest(GameController.playerType player, MapInfo.CountryID country);

		List<FleetTransferMove> DoFleetPointTransfers(GameController.playerType player);

		/// <summary>
		/// numBlocksToMove says how many blocks must leave the over-stacked fortress region.
		/// </summary>
		List<MovePieceOperationalMove> DoFortressOverStackMoves(GameController.playerType player, MapInfo.RegionID regionID,
			int numBlocksToMove);

		bool AskAxisPlayerForVichy();

		void InformPlayer(GameController.playerType player, string information);

		List<SovietUpFrontDefenseRedeploymentMove> DoAxisRedeploymentOfSovietUpFrontDefenses();

		void InformPlayerOfVictory(GameController.playerType player, GameController.Victory victory);

		/// <summary>
		/// Gets the new date, the sub-phase and a GameState object along with the player.
		/// </summary>
		bool InformPlayerOfChangeOfPhase(GameController.playerType player, GameTurn.GameDate gameDate,
			GameTurn.GameSubPhase gameSubPhase, GameState gameStateToUpdate);

		#endregion
	}
}
