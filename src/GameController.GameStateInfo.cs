/*
 * Gives read access to the current game state held in currentEuropeEngulfedGameState, and passes
 * deployment, interception and combat questions on to the axisPlayer or alliedPlayer object. The
 * region queries check the region kind first and cast the region state to its land or sea type.
 * They then scan its pieces by index until a null entry, adding each matching piece's Copy()
 * result to a new list. Side filters use the game state's IsAlliedCountry and IsAxisCountry, and
 * the SA variants narrow further to the countries named in the given list. Most other members
 * return one game-state value unchanged, while the player-facing ones choose an object by
 * playerType and forward their arguments.
 */
using System;
using System.Windows;
using System.Collections.Generic;

using static EuropeEngulfed.NET.MapInfo;
using static EuropeEngulfed.NET.GameTurn;

namespace EuropeEngulfed.NET
{
	partial class GameController
	{
		// Public Access Functions to the Control of the Owner of Each Land Region
		public virtual List<Block> GetRegionsAlliedBlockList(RegionID regionID)
		{
			// Sea regions are rejected with an exception rather than an empty list, so callers
			// must check the region kind first or be ready to catch.
			if (IsLandRegion(regionID))
			{
				List<Block> blockList = new List<Block>();

				// The cast relies on GetRegionState returning a LandRegionState for every land
				// region; any other runtime type would throw InvalidCastException here.
				LandRegionState landRegionState = (LandRegionState)currentEuropeEngulfedGameState.GetRegionState(regionID);
				// The scan starts at index 0 and ends at the first index for which GetBlockAt
				// returns null; GetBlockAt is called twice per index, once in the test and once in
				// the body.
				for (int blockIndex = 0; (landRegionState.GetBlockAt(blockIndex) != null);blockIndex++)
				{
					Block block = landRegionState.GetBlockAt(blockIndex);
					// Only blocks whose owner the game state counts as allied are kept, and the
					// list holds the Copy() results rather than the objects the region state
					// returned.
					if (currentEuropeEngulfedGameState.IsAlliedCountry(block.CountryOwner))
						blockList.Add(block.Copy());
				}
				// A region with no allied blocks gives an empty list, not null.
				return blockList;
			}
			else
				throw new Exception("Block list requested from non land region");
		}

		/// <summary>
		/// Same scan as GetRegionsAlliedBlockList, but an allied block is returned only if a
		/// country in countriesSpendingSA activates it.
		/// </summary>
		public virtual List<Block> GetRegionsAlliedBlockListActivatedBySAs(RegionID regionID, List<CountryID> countriesSpendingSA)
		{
			if (IsLandRegion(regionID))
			{
				List<Block> blockList = new List<Block>();

				LandRegionState landRegionState = (LandRegionState)currentEuropeEngulfedGameState.GetRegionState(regionID);
				for (int blockIndex = 0; (landRegionState.GetBlockAt(blockIndex) != null); blockIndex++)
				{
					Block block = landRegionState.GetBlockAt(blockIndex);
					if (currentEuropeEngulfedGameState.IsAlliedCountry(block.CountryOwner))
					{
						bool addBlock = false;
						// France, Great Britain, USSR and USA blocks need their own country in the
						// list, and Free French blocks need the USA. Any other allied owner
						// matches no case, so addBlock stays false and that block is never
						// returned. Example: with countriesSpendingSA = {USA}, a region holding
						// British, American and Free French blocks yields the American and Free
						// French ones.
						switch (block.CountryOwner)
						{
							case CountryID.France:
							case CountryID.GreatBritain:
							case CountryID.USSR:
							case CountryID.USA:
								// countriesSpendingSA must be non-null once an allied block
								// reaches this switch, because Contains is called on it.
								addBlock = countriesSpendingSA.Contains(block.CountryOwner);
								break;
							case CountryID.FreeFrance:
								addBlock = countriesSpendingSA.Contains(CountryID.USA);
								break;
						}
						if (addBlock)
							blockList.Add(block.Copy());
					}
				}
				return blockList;
			}
			else
				throw new Exception("Block list requested from non land region");
		}

		/// <summary>
		/// Mirror of GetRegionsAlliedBlockList for the Axis side; throws for non-land regions and
		/// returns an empty list when no Axis block is present.
		/// </summary>
		public virtual List<Block> GetRegionsAxisBlockList(RegionID regionID)
		{
			if (IsLandRegion(regionID))
			{
				List<Block> blockList = new List<Block>();

				LandRegionState landRegionState = (LandRegionState)currentEuropeEngulfedGameState.GetRegionState(regionID);
				for (int blockIndex = 0; (landRegionState.GetBlockAt(blockIndex) != null); blockIndex++)
				{
					Block block = landRegionState.GetBlockAt(blockIndex);
					if (currentEuropeEngulfedGameState.IsAxisCountry(block.CountryOwner))
						blockList.Add(block.Copy());
				}
				return blockList;
			}
			else
				throw new Exception("Block list requested from non land region");
		}

		/// <summary>
		/// Axis counterpart of the SA-filtered block query, with the same scan and exception for
		/// sea regions.
		/// </summary>
		public virtual List<Block> GetRegionsAxisBlockListActivatedBySAs(RegionID regionID, List<CountryID> countriesSpendingSA)
		{
			if (IsLandRegion(regionID))
			{
				List<Block> blockList = new List<Block>();

				LandRegionState landRegionState = (LandRegionState)currentEuropeEngulfedGameState.GetRegionState(regionID);
				for (int blockIndex = 0; (landRegionState.GetBlockAt(blockIndex) != null); blockIndex++)
				{
					Block block = landRegionState.GetBlockAt(blockIndex);
					if (currentEuropeEngulfedGameState.IsAxisCountry(block.CountryOwner))
					{
						bool addBlock = false;
						// Italian blocks need Italy in the list; every other Axis owner, Germany
						// included, is activated through Germany's entry. Example: with {Germany},
						// German and other non-Italian Axis blocks are returned but Italian ones
						// are not; with {Italy}, only Italian blocks are returned.
						if (block.CountryOwner == CountryID.Italy)
						{
							addBlock = countriesSpendingSA.Contains(block.CountryOwner);
						}
						else
						{
							addBlock = countriesSpendingSA.Contains(CountryID.Germany);
						}

						if (addBlock)
							blockList.Add(block.Copy());
					}
				}
				return blockList;
			}
			else
				throw new Exception("Block list requested from non land region");
		}

		/// <summary>
		/// Same index scan as the block queries, walking GetGSUAt until it returns null and keeping
		/// Copy() results of allied ground support units.
		/// </summary>
		public virtual List<GroundSupportUnit> GetRegionsAlliedGSUList(RegionID regionID)
		{
			if (IsLandRegion(regionID))
			{
				List<GroundSupportUnit> gsuList = new List<GroundSupportUnit>();

				LandRegionState landRegionState = (LandRegionState)currentEuropeEngulfedGameState.GetRegionState(regionID);
				for (int gsuIndex = 0; (landRegionState.GetGSUAt(gsuIndex) != null); gsuIndex++)
				{
					GroundSupportUnit gsu = landRegionState.GetGSUAt(gsuIndex);
					if (currentEuropeEngulfedGameState.IsAlliedCountry(gsu.CountryOwner))
						gsuList.Add(gsu.Copy());
				}
				return gsuList;
			}
			else
				throw new Exception("GSU list requested from non land region");
		}

		/// <summary>
		/// Applies the same country-to-SA rules as GetRegionsAlliedBlockListActivatedBySAs, but to
		/// ground support units.
		/// </summary>
		public virtual List<GroundSupportUnit> GetRegionsAlliedGSUListActivatedBySAs(RegionID regionID, List<CountryID> countriesSpendingSA)
		{
			if (IsLandRegion(regionID))
			{
				List<GroundSupportUnit> gsuList = new List<GroundSupportUnit>();

				LandRegionState landRegionState = (LandRegionState)currentEuropeEngulfedGameState.GetRegionState(regionID);
				for (int gsuIndex = 0; (landRegionState.GetGSUAt(gsuIndex) != null); gsuIndex++)
				{
					GroundSupportUnit gsu = landRegionState.GetGSUAt(gsuIndex);
					if (currentEuropeEngulfedGameState.IsAlliedCountry(gsu.CountryOwner))
					{
						bool addGSU = false;
						// USA, France, Great Britain and USSR units need their own country in the
						// list, Free French units need the USA, and any other allied owner is
						// never returned.
						switch (gsu.CountryOwner)
						{
							case CountryID.USA:
							case CountryID.France:
							case CountryID.GreatBritain:
							case CountryID.USSR:
								addGSU = countriesSpendingSA.Contains(gsu.CountryOwner);
								break;
							case CountryID.FreeFrance:
								addGSU = countriesSpendingSA.Contains(CountryID.USA);
								break;
						}
						if (addGSU)
							gsuList.Add(gsu.Copy());
					}
				}
				return gsuList;
			}
			else
				throw new Exception("GSU list requested from non land region");
		}

		/// <summary>
		/// Axis ground support units in a land region, copied into a new list; throws for sea
		/// regions.
		/// </summary>
		public virtual List<GroundSupportUnit> GetRegionsAxisGSUList(RegionID regionID)
		{
			if (IsLandRegion(regionID))
			{
				List<GroundSupportUnit> gsuList = new List<GroundSupportUnit>();

				LandRegionState landRegionState = (LandRegionState)currentEuropeEngulfedGameState.GetRegionState(regionID);
				for (int gsuIndex = 0; (landRegionState.GetGSUAt(gsuIndex) != null); gsuIndex++)
				{
					GroundSupportUnit gsu = landRegionState.GetGSUAt(gsuIndex);
					if (currentEuropeEngulfedGameState.IsAxisCountry(gsu.CountryOwner))
						gsuList.Add(gsu.Copy());
				}
				return gsuList;
			}
			else
				throw new Exception("GSU list requested from non land region");
		}

		/// <summary>
		/// regionIDList holds a single region here; the method follows the Axis SA rules used for
		/// blocks.
		/// </summary>
		public virtual List<GroundSupportUnit> GetRegionsAxisGSUListActivatedBySAs(RegionID regionIDList, List<CountryID> countriesSpendingSA)
		{
			if (IsLandRegion(regionIDList))
			{
				List<GroundSupportUnit> gsuList = new List<GroundSupportUnit>();

				LandRegionState landRegionState = (LandRegionState)currentEuropeEngulfedGameState.GetRegionState(regionIDList);
				for (int gsuIndex = 0; (landRegionState.GetGSUAt(gsuIndex) != null); gsuIndex++)
				{
					GroundSupportUnit gsu = landRegionState.GetGSUAt(gsuIndex);
					if (currentEuropeEngulfedGameState.IsAxisCountry(gsu.CountryOwner))
					{
						bool addGSU = false;
						// Italian units follow Italy's entry and all other Axis units follow
						// Germany's, so a list without Germany returns no German unit.
						if (gsu.CountryOwner == CountryID.Italy)
						{
							addGSU = countriesSpendingSA.Contains(gsu.CountryOwner);
						}
						else
						{
							addGSU = countriesSpendingSA.Contains(CountryID.Germany);
						}

						if (addGSU)
							gsuList.Add(gsu.Copy());
					}
				}
				return gsuList;
			}
			else
				throw new Exception("GSU list requested from non land region");
		}

		/// <summary>
		/// Returns the fleet points a country may use in a sea region, rebuilt as new FleetPoint
		/// objects; throws for land regions.
		/// </summary>
		public virtual List<FleetPoint> GetFleetPointList(CountryID countryRequested, RegionID regionID)
		{
			CountryID countryToCheckFor;

			// A USA request is checked as Great Britain, both against the sea table and in the
			// owner filter below, so the USA and Great Britain share one pool of fleet points.
			if (countryRequested == CountryID.USA)
				countryToCheckFor = CountryID.GreatBritain;
			else
				countryToCheckFor = countryRequested;

			if (IsSeaRegion(regionID))
			{
				bool gotFleet = false;
				// Table of which checked countries can hold fleet points in each sea. An unlisted
				// sea, or a country not listed for that sea, leaves gotFleet false, giving an
				// empty list without reading the region state. Example: Italy asking for the
				// Baltic Sea gets an empty list; the USA asking for the Red Sea passes as Great
				// Britain.
				switch (regionID)
				{
					case RegionID.BalticSea:
						if (countryToCheckFor == CountryID.Germany || countryToCheckFor == CountryID.USSR)
							gotFleet = true;
						break;
					case RegionID.AtlanticOcean:
						if (countryToCheckFor == CountryID.Germany || 
							countryToCheckFor == CountryID.GreatBritain || 
							countryToCheckFor == CountryID.USA || 
							countryToCheckFor == CountryID.France)
							gotFleet = true;
						break;
					case RegionID.MediteraneanSea:
						if (countryToCheckFor == CountryID.Italy ||
							countryToCheckFor == CountryID.France ||
							countryToCheckFor == CountryID.GreatBritain ||
							countryToCheckFor == CountryID.USA)
							gotFleet = true;
						break;
					case RegionID.BlackSea:
						if (countryToCheckFor == CountryID.USSR)
							gotFleet = true;
						break;
					case RegionID.RedSea:
						if (countryToCheckFor == CountryID.GreatBritain)
							gotFleet = true;
						break;
				}
				if (!gotFleet)
					return new List<FleetPoint>();
				else
				{
					List<FleetPoint> fleetList = new List<FleetPoint>();

					// The cast relies on GetRegionState returning a SeaRegionState for sea
					// regions; the scan then walks fleet points from index 0 until the first null.
					SeaRegionState seaRegionState = (SeaRegionState)currentEuropeEngulfedGameState.GetRegionState(regionID);
					for (int fleetIndex = 0; (seaRegionState.GetFleetPointAt(fleetIndex) != null); fleetIndex++)
					{
						FleetPoint fleet = seaRegionState.GetFleetPointAt(fleetIndex);
						// Besides points owned by the checked country, British and American points
						// are accepted for each other. Example: a USA request in the Mediterranean
						// Sea is checked as Great Britain and returns every British and every
						// American fleet point there.
						if (fleet.CountryOwner == countryToCheckFor ||
							countryToCheckFor == CountryID.USA && fleet.CountryOwner == CountryID.GreatBritain ||
							countryToCheckFor == CountryID.GreatBritain && fleet.CountryOwner == CountryID.USA)
						{
							// Only the owner and the three flags copied below are taken from the
							// stored fleet point; the new object's other state is whatever the
							// FleetPoint constructor sets.
							FleetPoint fleetToAdd = new FleetPoint(fleet.CountryOwner);
							fleetToAdd.OutOfSupplyState = fleet.OutOfSupplyState;
							fleetToAdd.Moved = fleet.Moved;
							fleetToAdd.WithoutTransport = fleet.WithoutTransport;
							fleetList.Add(fleetToAdd);
						}
					}
					return fleetList;
				}
			}
			else
				throw new Exception("Fleet point list requested from non sea region");
		}

		/// <summary>
		/// Reads the land region's NewBattle flag; any non-land region throws.
		/// </summary>
		public virtual bool IsNewBattle(RegionID regionID)
		{
			if (IsLandRegion(regionID))
			{
				LandRegionState landRegionState = (LandRegionState)currentEuropeEngulfedGameState.GetRegionState(regionID);
				return landRegionState.NewBattle;
			}
			else
				throw new Exception("Cannot ask for new battle status from a sea region");
		}

		/// <summary>
		/// Returns the region's NewBattleState value and throws for non-land regions, like
		/// IsNewBattle.
		/// </summary>
		public virtual LandRegionState.NewBattleStatus GetNewBattleStatus(RegionID regionID)
		{
			if (IsLandRegion(regionID))
			{
				LandRegionState landRegionState = (LandRegionState)currentEuropeEngulfedGameState.GetRegionState(regionID);
				return landRegionState.NewBattleState;
			}
			else
				throw new Exception("Cannot ask for new battle status from a sea region");
		}

		// How many special actions does the given country have/are in progress?
		public virtual int GetNumSpecialActions(CountryID country)
		{
			// Delegates to the game state, which owns the count for each country.
			return currentEuropeEngulfedGameState.GetNumSpecialActions(country);
		}

		/// <summary>
		/// The strategic warfare values from here to GetGermanV2Points are read unchanged from the
		/// game state as unsigned counts.
		/// </summary>
		public virtual uint GetGermanUBoatPoints()
		{
			return currentEuropeEngulfedGameState.UBOATPoints;
		}

		public virtual uint GetASWLevel()
		{
			return currentEuropeEngulfedGameState.ASWLEVEL;
		}

		public virtual uint GetGermanFlakLevel()
		{
			return currentEuropeEngulfedGameState.GermanFlakLevel;
		}

		public virtual uint GetGermanFighterPoints()
		{
			return currentEuropeEngulfedGameState.GermanFighterPoints;
		}

		public virtual uint GetGermanBomberPoints()
		{
			return currentEuropeEngulfedGameState.GermanBomberPoints;
		}

		public virtual uint GetWesternAlliedFlakLevel()
		{
			return currentEuropeEngulfedGameState.WesternAlliedFlakLevel;
		}

		public virtual uint GetWesternAlliedFighterPoints()
		{
			return currentEuropeEngulfedGameState.WesternAlliedFighterPoints;
		}

		public virtual uint GetWesternAlliedBomberPoints()
		{
			return currentEuropeEngulfedGameState.WesternAlliedBomberPoints;
		}

		public virtual uint GetGermanV1Points()
		{
			// V1 points come from the game state's V1ROCKETLevel property, and V2 points from
			// V2ROCKETLevel below.
			return currentEuropeEngulfedGameState.V1ROCKETLevel;
		}

		public virtual uint GetGermanV2Points()
		{
			return currentEuropeEngulfedGameState.V2ROCKETLevel;
		}

		public virtual GameDate GetCurrentGameDate()
		{
			// Date, phase and sub-phase all come from the game state's CurrentGameTurn, so they
			// change together when the game state replaces or advances that turn.
			return currentEuropeEngulfedGameState.CurrentGameTurn.CurrentGameDate;
		}

		public virtual GamePhase GetCurrentGamePhase()
		{
			return currentEuropeEngulfedGameState.CurrentGameTurn.CurrentGamePhase;
		}

		public virtual GameSubPhase GetCurrentGameSubPhase()
		{
			return currentEuropeEngulfedGameState.CurrentGameTurn.CurrentGameSubPhase;
		}

		public virtual GameState.Weather GetCurrentWeatherAtRegion(RegionID region)
		{
			// Weather lookup is left to the game state, which maps the region to its weather.
			return currentEuropeEngulfedGameState.GetCurrentWeatherAtRegion(region);
		}

		// Access functions of Beach Heads
		public virtual int GetNumBeachHeads(CountryID country)
		{
			// Beach head counts per country are kept in the game state and returned unchanged.
			return currentEuropeEngulfedGameState.GetNumBeachHeads(country);
		}

		/// <summary>
		/// Returns the controlling country of a land region; sea regions throw, since control is
		/// stored only on LandRegionState.
		/// </summary>
		public virtual CountryID GetRegionControl(RegionID regionID)
		{
			if (IsLandRegion(regionID))
			{
				RegionState regionState = currentEuropeEngulfedGameState.GetRegionState(regionID);
				return ((LandRegionState)regionState).CountryControl;
			}
			else
				throw new Exception("Invalid region to request control for");
		}

		/// <summary>
		/// True when the land region's BeachHead flag is set; throws for non-land regions.
		/// </summary>
		public virtual bool RegionContainsABeachHead(RegionID regionID)
		{
			if (IsLandRegion(regionID))
			{
				RegionState regionState = currentEuropeEngulfedGameState.GetRegionState(regionID);
				return ((LandRegionState)regionState).BeachHead;
			}
			else
				throw new Exception("Invalid region to request beachhead for");
		}

		/// <summary>
		/// Returns the stored BeachHeadCountry field unchanged, so it is meaningful together with
		/// RegionContainsABeachHead.
		/// </summary>
		public virtual CountryID GetRegionBeachHeadCountry(RegionID regionID)
		{
			if (IsLandRegion(regionID))
			{
				RegionState regionState = currentEuropeEngulfedGameState.GetRegionState(regionID);
				return ((LandRegionState)regionState).BeachHeadCountry;
			}
			else
				throw new Exception("Invalid region to request beachhead for");
		}

		public virtual int beachHeadAvailable(CountryID country)
		{
			// Delegates to the game state's beachHeadAvailable and returns its integer result
			// unchanged.
			return currentEuropeEngulfedGameState.beachHeadAvailable(country);
		}

		public virtual bool DoesRegionHaveFieldFortification(RegionID regionID)
		{
			if (IsLandRegion(regionID))
			{
				RegionState regionState = currentEuropeEngulfedGameState.GetRegionState(regionID);
				// The test is exact equality, so a region at sovietheavyfieldfortification returns
				// false here and true from DoesRegionHaveHeavyFieldFortification; the two methods
				// never both return true.
				return ((LandRegionState)regionState).FortLevel == LandRegionState.FieldFortificationLevel.fieldfortification;
			}
			else
				throw new Exception("Invalid region to request field fortification for");
		}

		public virtual bool DoesRegionHaveHeavyFieldFortification(RegionID regionID)
		{
			if (IsLandRegion(regionID))
			{
				RegionState regionState = currentEuropeEngulfedGameState.GetRegionState(regionID);
				// True only for the sovietheavyfieldfortification level; an ordinary field
				// fortification returns false.
				return ((LandRegionState)regionState).FortLevel == LandRegionState.FieldFortificationLevel.sovietheavyfieldfortification;
			}
			else
				throw new Exception("Invalid region to request field fortification for");
		}

		public virtual GameState.Weather GetCurrentWesternWeather()
		{
			// Each zone's weather is a separate game-state property; the western one also drives
			// InterceptionIsForced below.
			return currentEuropeEngulfedGameState.CurrentWesternZoneWeather;
		}

		public virtual GameState.Weather GetCurrentEasternWeather()
		{
			return currentEuropeEngulfedGameState.CurrentEasternZoneWeather;
		}

		public virtual GameState.Weather GetCurrentSouthernWeather()
		{
			return currentEuropeEngulfedGameState.CurrentSouthernZoneWeather;
		}

		public virtual bool IsAxisCountry(CountryID countryID)
		{
			// Side membership is decided by the game state, and the block and unit filters above
			// use the same game-state calls.
			return currentEuropeEngulfedGameState.IsAxisCountry(countryID);
		}

		public virtual bool IsAlliedCountry(CountryID countryID)
		{
			return currentEuropeEngulfedGameState.IsAlliedCountry(countryID);
		}

		public virtual bool IsNationAtWar(CountryID countryID)
		{
			// War and conquest status are delegated per country to the game state.
			return currentEuropeEngulfedGameState.IsNationAtWar(countryID);
		}

		public virtual bool IsNationConquered(CountryID countryID)
		{
			return currentEuropeEngulfedGameState.IsNationConquered(countryID);
		}

		public virtual bool HasVichyBeenDeclared()
		{
			// These flags are read straight from the game state and are not derived here.
			return currentEuropeEngulfedGameState.VichyDeclared;
		}

		public virtual bool enemyUnitsHaveBeenInsideGermany()
		{
			return currentEuropeEngulfedGameState.EnemyUnitsHaveBeenInGermany;
		}

		public virtual int GetCurrentGermanWERPProduction()
		{
			// Current WERP production per major power is read unchanged from the game state as a
			// signed int.
			return currentEuropeEngulfedGameState.CurrentGermanWERPs;
		}

		public virtual int GetCurrentItalianWERPProduction()
		{
			return currentEuropeEngulfedGameState.CurrentItalianWERPs;
		}

		public virtual int GetCurrentUKWERPProduction()
		{
			return currentEuropeEngulfedGameState.CurrentUKWERPs;
		}

		public virtual int GetCurrentFrenchWERPProduction()
		{
			return currentEuropeEngulfedGameState.CurrentFrenchWERPs;
		}

		public virtual int GetCurrentUSAWERPProduction()
		{
			return currentEuropeEngulfedGameState.CurrentUSAWERPs;
		}

		public virtual int GetCurrentUSSRWERPProduction()
		{
			return currentEuropeEngulfedGameState.CurrentUSSRWERPs;
		}

		public virtual bool AreAlliedFighterEscortsUpgraded()
		{
			// Compares by GameDate ordering, so every turn from JulAug42 onward returns true and
			// any earlier turn returns false.
			if (currentEuropeEngulfedGameState.CurrentGameTurn.CurrentGameDate >= GameDate.JulAug42)
				return true;
			else
				return false;
		}

		public virtual bool AreAlliedBombersUpgraded()
		{
			// Allied bombers count as upgraded from JanFeb42 onward, earlier than the JulAug42
			// escort upgrade above.
			if (currentEuropeEngulfedGameState.CurrentGameTurn.CurrentGameDate >= GameDate.JanFeb42)
				return true;
			else
				return false;
		}

		public virtual bool ItalyHasSurrendered()
		{
			// Italian surrender, Italian morale collapse and the Maginot breach are separate
			// game-state flags.
			return currentEuropeEngulfedGameState.ItalianHasSurrendered;
		}

		public virtual bool ItalianMoraleHasCollapsed()
		{
			return currentEuropeEngulfedGameState.ItalianMoraleHasCollapsed;
		}

		public virtual bool MaginotLineHasBeenBreached()
		{
			return currentEuropeEngulfedGameState.MaginotBreached;
		}

		public virtual List<PlayingPiece> GetCopiedListOfEEPlayingPiecesFromForcePool(CountryID country)
		{
			// The game state builds the list; this method returns it unchanged.
			return currentEuropeEngulfedGameState.GetCopiedListOfEEPlayingPiecesFromForcePool(country);
		}

		// Strategic Warfare
		private bool InterceptionIsForced(playerType player)
		{
			// Mud or LightMud in the western zone lowers the bomber threshold from 10 to 5.
			// Example: with LightMud and 7 German bomber points, interception is forced for the
			// Allied player; with 7 points in other weather, it is not.
			if ((currentEuropeEngulfedGameState.CurrentWesternZoneWeather == GameState.Weather.Mud) ||
				(currentEuropeEngulfedGameState.CurrentWesternZoneWeather == GameState.Weather.LightMud))
			{
				// The player value names the side that would intercept, so the Allied player is
				// checked against German bombers and any other value against western Allied
				// bombers.
				if (player == playerType.AlliedPlayer)
					return currentEuropeEngulfedGameState.GermanBomberPoints >= 5;
				else
					return currentEuropeEngulfedGameState.WesternAlliedBomberPoints >= 5;
			}
			else
			{
				if (player == playerType.AlliedPlayer)
					return currentEuropeEngulfedGameState.GermanBomberPoints >= 10;
				else
					return currentEuropeEngulfedGameState.WesternAlliedBomberPoints >= 10;
			}
		}

		public virtual bool DetermineStrategicWarInterception(playerType player)
		{
			// When interception is forced, the player is not asked at all; otherwise the deciding
			// player's own object returns the choice.
			if (InterceptionIsForced(player))
				return true;
			else
			{
				if (player == playerType.AlliedPlayer)
					return alliedPlayer.AskForStrategicWarfareInterception(player);
				else
					return axisPlayer.AskForStrategicWarfareInterception(player);
			}
		}

		public virtual List<DeploymentMove> AskForNewCountryDeployment(playerType player, CountryID country)
		{
			// Five countries get fixed deployments built here. Every other country is deployed by
			// the opposite side: an Allied player value goes to axisPlayer with AxisPlayer, and
			// any other value goes to alliedPlayer with AlliedPlayer. Example: player Allied and
			// country Spain builds Spain's special action and then calls
			// axisPlayer.DoNewCountryDeployment(AxisPlayer, Spain).
			List<PlayingPiece> countryPlayingPieces = new List<PlayingPiece>();
			List<DeploymentMove> deploymentMovesForCountry = new List<DeploymentMove>();

			// If there is a special action required, always produce it right away and
			//  then do the deployment
			switch (country)
			{
				// None of these three countries takes the fixed-region paths below, so after the
				// special action is built the deployment always goes to the other side's player
				// object.
				case CountryID.Spain:
					currentEuropeEngulfedGameState.BuildSpecialAction(country);
					break;
				case CountryID.Turkey:
					currentEuropeEngulfedGameState.BuildSpecialAction(country);
					break;
				case CountryID.Yugoslavia:
					currentEuropeEngulfedGameState.BuildSpecialAction(country);
					break;
			}

			// If the country is Holland, Belgium, or Denmark, they have no choice. Deploy those units
			//  to the default deployment box required.
			if (country == CountryID.Denmark || country == CountryID.Belgium || country == CountryID.Netherlands)
			{
				// Only Denmark, Belgium and the Netherlands enter this branch, and each one
				// replaces the Denmark start value in the switch.
				RegionID destinationRegion = RegionID.Denmark;
				switch (country)
				{
					case CountryID.Denmark:
						destinationRegion = RegionID.Denmark;
						break;
					case CountryID.Belgium:
						destinationRegion = RegionID.Belgium;
						break;
					case CountryID.Netherlands:
						destinationRegion = RegionID.TheNetherlands;
						break;
				}
				// Clear the playing piece list and put the default playing pieces of the country deploying into it
				countryPlayingPieces.Clear();
				// GetListOfPlayingPiecesToDeploy is called on the GameState type, not the current
				// game state object, and fills countryPlayingPieces with the country's pieces.
				GameState.GetListOfPlayingPiecesToDeploy(countryPlayingPieces, country);

				// One move per piece, each stamped with the current date, phase and sub-phase and
				// sent to the same region.
				foreach (PlayingPiece pp in countryPlayingPieces)
				{
					deploymentMovesForCountry.Add(new DeploymentMove(GetCurrentGameDate(), GetCurrentGamePhase(), GetCurrentGameSubPhase(), country, pp, destinationRegion));
				}
				return deploymentMovesForCountry;
			}
			else if (country == CountryID.Norway)
			{
				// Clear the playing piece list and put the default playing pieces of the country deploying into it
				countryPlayingPieces.Clear();
				GameState.GetListOfPlayingPiecesToDeploy(countryPlayingPieces, country);
				// Norway's list must hold at least two pieces: the first goes to Trondheim, the
				// second to Oslo, and any pieces after the second get no move. A shorter list
				// makes the indexer throw ArgumentOutOfRangeException.
				deploymentMovesForCountry.Add(new DeploymentMove(GetCurrentGameDate(), GetCurrentGamePhase(), GetCurrentGameSubPhase(), country, countryPlayingPieces[0], RegionID.Trondheim));
				deploymentMovesForCountry.Add(new DeploymentMove(GetCurrentGameDate(), GetCurrentGamePhase(), GetCurrentGameSubPhase(), country, countryPlayingPieces[1], RegionID.Oslo));
				return deploymentMovesForCountry;
			}
			else if (player == playerType.AlliedPlayer)
				return axisPlayer.DoNewCountryDeployment(playerType.AxisPlayer, country);
			else
				return alliedPlayer.DoNewCountryDeployment(playerType.AlliedPlayer, country);
		}

		/// <summary>
		/// Unlike deployment, this question stays with the side named by player rather than passing
		/// to the opponent.
		/// </summary>
		public virtual bool AskForNavalInterception(playerType player, SeaMoveOperationalMove seaMove)
		{
			// The question goes to the player given, the side that may intercept, whose screen
			// the hot-seat hand-over then shows.
			if (player == playerType.AlliedPlayer)
				return alliedPlayer.AskForNavalInterception(playerType.AlliedPlayer, seaMove);
			else
				return axisPlayer.AskForNavalInterception(playerType.AxisPlayer, seaMove);
		}

		public virtual bool ReportNavalInterception(playerType player, RegionID regionID, int numFriendlyHitsOn6, int numFriendlyHitsOn56, int numEnemyHitsOn6, int numEnemyHitsOn56, List<PlayingPiece> piecesTransported, List<PlayingPiece> piecesLost)
		{
			// AxisPlayer goes to axisPlayer and any other value to alliedPlayer, with the hit
			// counts and piece lists passed through unchanged.
			if (player==playerType.AxisPlayer)
				return axisPlayer.ReportNavalInterception(player, regionID, numFriendlyHitsOn6, numFriendlyHitsOn56, numEnemyHitsOn6, numEnemyHitsOn56, piecesTransported, piecesLost);
			else
				return alliedPlayer.ReportNavalInterception(player, regionID, numFriendlyHitsOn6, numFriendlyHitsOn56, numEnemyHitsOn6, numEnemyHitsOn56, piecesTransported, piecesLost);
		}

		// Defense options
		public virtual defenderOptions AskDefenderForDefenderOptions(playerType defendingPlayer, RegionID regionID, bool selectGSUs, bool breakThroughCombat, bool assault, List<CountryID> countriesSpendingSA, List<CombatMove> combatMovesAlreadyTaken)
		{
			// The defender is asked through its own object; countriesSpendingSA and the earlier
			// combat moves are forwarded untouched.
			if (defendingPlayer==playerType.AlliedPlayer)
				return alliedPlayer.AskDefenderForDefenderOptions(defendingPlayer, regionID, selectGSUs, breakThroughCombat, assault, countriesSpendingSA, combatMovesAlreadyTaken);
			else
				return axisPlayer.AskDefenderForDefenderOptions(defendingPlayer, regionID, selectGSUs, breakThroughCombat, assault, countriesSpendingSA, combatMovesAlreadyTaken);
		}

		public virtual List<OperationalMove> AskDefenderForRetreatBeforeCombatMoves(playerType defendingPlayer, RegionID regionID, List<CombatMove> combatMovesAlreadyTaken)
		{
			// Retreat-before-combat moves come from the defending side's object, which receives
			// the combat moves already taken.
			if (defendingPlayer == playerType.AlliedPlayer)
				return alliedPlayer.AskDefenderForRetreatBeforeCombatMoves(defendingPlayer, regionID, combatMovesAlreadyTaken);
			else
				return axisPlayer.AskDefenderForRetreatBeforeCombatMoves(defendingPlayer, regionID, combatMovesAlreadyTaken);
		}

		public virtual Dictionary<CountryID, int> AskForGSUCombatCasualties(playerType playerAssigningCasualties, playerType defendingPlayer, RegionID regionID, Dictionary<CountryID, int> defendingGSUSelections, Dictionary<CountryID, int> attackingGSUSelections, List<int> defendingDieRolls, List<int> attackingDieRolls, bool breakThrough, List<CountryID> countriesSpendingSA)
		{
			// Casualties are assigned by playerAssigningCasualties, which may differ from
			// defendingPlayer, so the player object is chosen by that parameter.
			if (playerAssigningCasualties==playerType.AlliedPlayer)
				return alliedPlayer.AskForGSUCombatCasualties(playerAssigningCasualties, defendingPlayer, regionID, defendingGSUSelections, attackingGSUSelections, defendingDieRolls, attackingDieRolls, breakThrough, countriesSpendingSA);
			else
				return axisPlayer.AskForGSUCombatCasualties(playerAssigningCasualties, defendingPlayer, regionID, defendingGSUSelections, attackingGSUSelections, defendingDieRolls, attackingDieRolls, breakThrough, countriesSpendingSA);
		}

		public virtual Dictionary<PlayingPiece, int> DoDefenderCombat(playerType defendingPlayer, RegionID regionID, bool assault,
			Dictionary<CountryID, int> defendingGSUSelections, Dictionary<CountryID, int> attackingGSUSelections,
			bool counterAttack, List<CombatMove> combatMovesAlreadyTaken)
		{
			// Plain combat passes null in place of the SA country list;
			// DoDefenderBreakThroughCombat calls the same player method with its list instead.
			if (defendingPlayer==playerType.AlliedPlayer)
				return alliedPlayer.DoDefenderCombat(defendingPlayer, regionID, assault, defendingGSUSelections, attackingGSUSelections, counterAttack, null, combatMovesAlreadyTaken);
			else
				return axisPlayer.DoDefenderCombat(defendingPlayer, regionID, assault, defendingGSUSelections, attackingGSUSelections, counterAttack, null, combatMovesAlreadyTaken);
		}

		public virtual Dictionary<PlayingPiece, int> DoDefenderBreakThroughCombat(playerType defendingPlayer, RegionID regionID, bool assault,
			Dictionary<CountryID, int> defendingGSUSelections, Dictionary<CountryID, int> attackingGSUSelections,
			bool counterAttack, List<CountryID> countriesSpendingSAForBreakThroughCombat, List<CombatMove> combatMovesAlreadyTaken)
		{
			// Same routing as DoDefenderCombat, but countriesSpendingSAForBreakThroughCombat is
			// passed where the plain version passes null.
			if (defendingPlayer == playerType.AlliedPlayer)
				return alliedPlayer.DoDefenderCombat(defendingPlayer, regionID, assault, defendingGSUSelections, attackingGSUSelections, counterAttack, countriesSpendingSAForBreakThroughCombat, combatMovesAlreadyTaken);
			else
				return axisPlayer.DoDefenderCombat(defendingPlayer, regionID, assault, defendingGSUSelections, attackingGSUSelections, counterAttack, countriesSpendingSAForBreakThroughCombat, combatMovesAlreadyTaken);
		}

		public virtual Dictionary<PlayingPiece, int> AskAttackerToAssignLosses(playerType attackingPlayer, RegionID regionID, bool assault,
			Dictionary<CountryID, int> defendingGSUSelections, Dictionary<CountryID, int> attackingGSUSelections,
			int numInfantryLosses, int numArmorLosses, bool counterAttack, List<CombatMove> combatMovesAlreadyTaken)
		{
			// This overload passes null for the SA country list; the overload below forwards
			// countriesSpendingSAInBattle in that position.
			if (attackingPlayer==playerType.AlliedPlayer)
				return alliedPlayer.AskAttackerToAssignLosses(attackingPlayer, regionID, assault, defendingGSUSelections, attackingGSUSelections, numInfantryLosses, numArmorLosses, counterAttack, null, combatMovesAlreadyTaken);
			else
				return axisPlayer.AskAttackerToAssignLosses(attackingPlayer, regionID, assault, defendingGSUSelections, attackingGSUSelections, numInfantryLosses, numArmorLosses, counterAttack, null, combatMovesAlreadyTaken);
		}

		public virtual Dictionary<PlayingPiece, int> AskAttackerToAssignLosses(playerType attackingPlayer, RegionID regionID, bool assault,
			Dictionary<CountryID, int> defendingGSUSelections, Dictionary<CountryID, int> attackingGSUSelections,
			int numInfantryLosses, int numArmorLosses, bool counterAttack, List<CountryID> countriesSpendingSAInBattle, List<CombatMove> combatMovesAlreadyTaken)
		{
			// Routed by attackingPlayer: an Allied value goes to alliedPlayer and any other value
			// to axisPlayer, with the battle's SA countries passed on.
			if (attackingPlayer == playerType.AlliedPlayer)
				return alliedPlayer.AskAttackerToAssignLosses(attackingPlayer, regionID, assault, defendingGSUSelections, attackingGSUSelections, numInfantryLosses, numArmorLosses, counterAttack, countriesSpendingSAInBattle, combatMovesAlreadyTaken);
			else
				return axisPlayer.AskAttackerToAssignLosses(attackingPlayer, regionID, assault, defendingGSUSelections, attackingGSUSelections, numInfantryLosses, numArmorLosses, counterAttack, countriesSpendingSAInBattle, combatMovesAlreadyTaken);
		}
	}
}
