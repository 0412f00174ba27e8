/*
 * Declares queries that take a region ID, a country ID or nothing and report the current game
 * state: blocks and ground support units per side in a region, region control and beachheads,
 * strategic warfare levels, date, phase and weather, war and conquest status, battle status, and
 * the dates when fleet, flak and ASW are next allowed.
 */
using System.Collections.Generic;

namespace EuropeEngulfed.NET
{
	internal interface IGameStateInfoProvider
	{
		#region Methods

		List<Block> GetRegionsAlliedBlockList(MapInfo.RegionID regionID);

		List<Block> GetRegionsAxisBlockList(MapInfo.RegionID regionID);

		List<GroundSupportUnit> GetRegionsAlliedGSUList(MapInfo.RegionID regionID);

		List<GroundSupportUnit> GetRegionsAxisGSUList(MapInfo.RegionID regionID);

		MapInfo.CountryID GetRegionControl(MapInfo.RegionID regionID);

		bool RegionContainsABeachHead(MapInfo.RegionID regionID);

		MapInfo.CountryID GetRegionBeachHeadCountry(MapInfo.RegionID regionID);

		/// <summary>
		/// Returns a signed int for one country, unlike the uint strategic warfare getters below.
		/// </summary>
		int beachHeadAvailable(MapInfo.CountryID country);

		List<FleetPoint> GetFleetPointList(MapInfo.CountryID country, MapInfo.RegionID regionID);

		int GetNumSpecialActions(MapInfo.CountryID country);

		/// <summary>
		/// The German and Western Allied strategic warfare getters return uint, so these values can
		/// never be negative.
		/// </summary>
		uint GetGermanUBoatPoints();

		uint GetGermanFlakLevel();

		uint GetGermanFighterPoints();

		uint GetGermanBomberPoints();

		uint GetGermanV1Points();

		uint GetGermanV2Points();

		uint GetASWLevel();

		uint GetWesternAlliedFlakLevel();

		uint GetWesternAlliedFighterPoints();
		uint GetWesternAlliedBomberPoints();

		GameTurn.GameDate GetCurrentGameDate();

		GameTurn.GamePhase GetCurrentGamePhase();

		GameState.Weather GetCurrentWesternWeather();

		GameState.Weather GetCurrentEasternWeather();

		GameState.Weather GetCurrentSouthernWeather();

		bool IsAxisCountry(MapInfo.CountryID countryID);

		bool IsAlliedCountry(MapInfo.CountryID countryID);

		bool IsNationAtWar(MapInfo.CountryID countryID);

		bool IsNationConquered(MapInfo.CountryID countryID);

		bool HasVichyBeenDeclared();

		bool enemyUnitsHaveBeenInsideGermany();

		bool ItalyHasSurrendered();

		bool ItalianMoraleHasCollapsed();

		bool DoesRegionHaveFieldFortification(MapInfo.RegionID regionID);
		bool DoesRegionHaveHeavyFieldFortification(MapInfo.RegionID regionID);

		List<PlayingPiece> GetForcePoolList(MapInfo.CountryID countryID);

		/// <summary>
		/// The Axis and Allied versions share one signature, a block plus the region it is in, so
		/// either side's check can be made with the same arguments.
		/// </summary>
		bool CanAxisBlockReceiveReplacement(Block block, MapInfo.RegionID regionI);

		bool CanAlliedBlockReceiveReplacement(Block block, MapInfo.RegionID regionID);

		/// <summary>
		/// Both special-action queries are per region and return the countries that have spent that
		/// action there, so an empty list means none have.
		/// </summary>
		List<MapInfo.CountryID> GetCountriesThatHaveSpentSAUnlimitedReplacement(MapInfo.RegionID region);

		List<MapInfo.CountryID> GetCountriesThatHaveSpentSARetreatFromCombatWithoutRearGuard(MapInfo.RegionID region);

		bool IsNewBattle(MapInfo.RegionID region);

		bool IsBattleDone(MapInfo.RegionID regionID);

		LandRegionState.NewBattleStatus GetNewBattleStatus(MapInfo.RegionID regionID);

		GameState.Weather GetCurrentWeatherAtRegion(MapInfo.RegionID region);

		int GetNumStratMovesForCountry(MapInfo.CountryID country);

		bool HasGermanUnitUsedItalianSeaTransportThisTurn();

		bool HasGermanyAndUSSRBeenAtWarSinceStartOfTurn();

		bool HasVichyFranceBeenWarSinceBeginningOfTurn();

		bool NovgorodHasFallen();

		bool LeningradHasFallen();

		bool HaveAlliesSuccessfullyControlledFranceRegionOrPlacedBeachHeadAfter1942();

		MapInfo.CountryID GetAxisMinorStepMarker();

		/// <summary>
		/// These effects on strategic moves are signed ints, unlike the uint levels and points
		/// above.
		/// </summary>
		int GetGermanStratWarfareEffectOnStratMoves();

		int GetWAlliesStratWarfareEffectOnStratMoves();

		int GetOperationOverlordEffect();

		/// <summary>
		/// Fleet and flak dates are per country, while the ASW date takes no country.
		/// </summary>
		GameTurn.GameDate GetNextFleetAllowed(MapInfo.CountryID country);

		GameTurn.GameDate GetNextFlakAllowed(MapInfo.CountryID country);
		GameTurn.GameDate GetNextASWAllowed();

		int GetNumFleetTransfersMadeThisTurn(MapInfo.CountryID country);

		#endregion
	}
}
