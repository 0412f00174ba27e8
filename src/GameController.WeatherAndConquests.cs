/*
 * Applies turn-level rules to the shared game state held in currentEuropeEngulfedGameState: zone
 * weather, date-based limits on special actions and V-weapons, breakthrough prompting, conquest
 * checks and the UK lend-lease route. Each conquest check for Italy, the Allied major powers and
 * the minor powers ends in ProcessConquest. ProcessConquest removes units, marks the country
 * conquered, reassigns control of its home regions and then tells both players.
 * ProcessGermanMajorPowerConquest only marks Germany conquered and returns a flag, so any
 * follow-up is the caller's job. continueBreakThroughPhases asks
 * AnyContestedAreasForBreakThroughCombat whether an eligible contested region exists before
 * prompting the player.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace EuropeEngulfed.NET
{
    partial class GameController
    {
        /// <summary>
        /// Sets all three zone weathers from the current game date and returns the weather type
        /// through the ref parameters. The die rolls are written only for variable weather; for any
        /// fixed type the caller's axisDieRoll and alliedDieRoll are left as they were.
        /// </summary>
        private void DoWeatherDetermination(ref MapInfo.gameDateWeatherType weatherType, ref uint axisDieRoll, ref uint alliedDieRoll)
        {
            weatherType = MapInfo.GetWeatherForGameDate(currentEuropeEngulfedGameState.CurrentGameTurn.CurrentGameDate);

            switch (weatherType)
            {
                case MapInfo.gameDateWeatherType.clearWeatherAll:
                    currentEuropeEngulfedGameState.CurrentSouthernZoneWeather = GameState.Weather.Clear;
                    currentEuropeEngulfedGameState.CurrentWesternZoneWeather = GameState.Weather.Clear;
                    currentEuropeEngulfedGameState.CurrentEasternZoneWeather = GameState.Weather.Clear;
                    break;
                case MapInfo.gameDateWeatherType.clearWestSouthLtMudEast:
                    currentEuropeEngulfedGameState.CurrentSouthernZoneWeather = GameState.Weather.Clear;
                    currentEuropeEngulfedGameState.CurrentWesternZoneWeather = GameState.Weather.Clear;
                    currentEuropeEngulfedGameState.CurrentEasternZoneWeather = GameState.Weather.LightMud;
                    break;
                case MapInfo.gameDateWeatherType.snowEastWestLtMudSouth:
                    currentEuropeEngulfedGameState.CurrentSouthernZoneWeather = GameState.Weather.LightMud;
                    currentEuropeEngulfedGameState.CurrentWesternZoneWeather = GameState.Weather.Snow;
					currentEuropeEngulfedGameState.CurrentEasternZoneWeather = GameState.Weather.Snow;
                    break;
                case MapInfo.gameDateWeatherType.variableWeather:
                    // random.Next(6) gives 0..5, so each roll is 1..6 like a six-sided die.
                    axisDieRoll = (uint)(random.Next(6) + 1);
                    alliedDieRoll = (uint)(random.Next(6) + 1);

                    // Ties go to the else branch. For example, Axis 5 against Allied 3 gives Clear
                    // south and Snow west and east, while 4 against 4 gives LightMud south and Mud
                    // west and east.
                    if (axisDieRoll > alliedDieRoll)
                    {
                        currentEuropeEngulfedGameState.CurrentSouthernZoneWeather = GameState.Weather.Clear;
                        currentEuropeEngulfedGameState.CurrentWesternZoneWeather = GameState.Weather.Snow;
                        currentEuropeEngulfedGameState.CurrentEasternZoneWeather = GameState.Weather.Snow;
                    }
                    else
                    {
                        currentEuropeEngulfedGameState.CurrentSouthernZoneWeather = GameState.Weather.LightMud;
                        currentEuropeEngulfedGameState.CurrentWesternZoneWeather = GameState.Weather.Mud;
                        currentEuropeEngulfedGameState.CurrentEasternZoneWeather = GameState.Weather.Mud;
                    }
                    break;
                default:
                    // An unhandled weather type throws before any zone weather is assigned, so the
                    // previous weather stays in the state.
                    throw new System.Exception("Invalid game date weather type");
            }
        }

		private int GetMaxNumberOfGermanSpecialActions()
		{
			// The comparisons rely on GameDate values growing with time. The German cap is 5 up to
			// and including NovDec41, 4 through NovDec43 and 3 after that, so it shrinks as the
			// war goes on.
			if (currentEuropeEngulfedGameState.CurrentGameTurn.CurrentGameDate <= GameTurn.GameDate.NovDec41)
				return 5;
			else if (currentEuropeEngulfedGameState.CurrentGameTurn.CurrentGameDate <= GameTurn.GameDate.NovDec43)
				return 4;
			else
				return 3;
		}

		private int GetMaxNumberOfUSSRSpecialActions()
		{
			// The USSR cap grows with time: 1 through NovDec42, 2 through NovDec43 and 3
			// afterwards.
			if (currentEuropeEngulfedGameState.CurrentGameTurn.CurrentGameDate <= GameTurn.GameDate.NovDec42)
				return 1;
			else if (currentEuropeEngulfedGameState.CurrentGameTurn.CurrentGameDate <= GameTurn.GameDate.NovDec43)
				return 2;
			else
				return 3;
		}

		private int GetMaxNumberOfUSASpecialActions()
		{
			// Follows the same 1, 2, 3 schedule as the USSR.
			if (currentEuropeEngulfedGameState.CurrentGameTurn.CurrentGameDate <= GameTurn.GameDate.NovDec42)
				return 1;
			else if (currentEuropeEngulfedGameState.CurrentGameTurn.CurrentGameDate <= GameTurn.GameDate.NovDec43)
				return 2;
			else
				return 3;
		}

		private bool V1Buildable()
		{
			// The comparison is inclusive, so V1s become buildable in JanFeb44 itself.
			if (currentEuropeEngulfedGameState.CurrentGameTurn.CurrentGameDate >= GameTurn.GameDate.JanFeb44)
				return true;

			return false;
		}

		private bool V2Buildable()
		{
			// V2s become buildable from SepOct44 onward, including that turn.
			if (currentEuropeEngulfedGameState.CurrentGameTurn.CurrentGameDate >= GameTurn.GameDate.SepOct44)
				return true;

			return false;
		}

		/// <summary>
		/// Returns true as soon as a contested land region holds a block of the breaking-through
		/// side whose paying country still has special actions left. If no such region exists, or
		/// the player type is neither side, it returns false.
		/// </summary>
		private bool AnyContestedAreasForBreakThroughCombat(playerType playerBreakingThrough)
		{
			
			foreach (MapInfo.RegionID r in Enum.GetValues(typeof(MapInfo.RegionID)))
			{
				if (MapInfo.IsLandRegion(r) == true)
				{
					// The cast relies on land regions always having a LandRegionState.
					LandRegionState landRegion = (LandRegionState)currentEuropeEngulfedGameState.GetRegionState(r);
					if (landRegion.IsContested(currentEuropeEngulfedGameState) == true)
					{
						// A land region can be contested by blocks of 1 country and fleet points of another country
							// essentially making it enemy country Germany versus italfra - make sure to determine the 
							// player by however the blocks are and not by the fleet points
						if (playerBreakingThrough == playerType.AxisPlayer)
						{
							List<Block> blocklist = GetRegionsAxisBlockList(r);
							foreach (Block b in blocklist)
							{
								Block mb = b;
							
								// Italian blocks draw on Italy's special actions, and every other
								// Axis block draws on Germany's. For example, a contested region
								// holding only an Axis block not owned by Italy returns true only
								// if Germany has at least one special action.
								if (mb.CountryOwner == MapInfo.CountryID.Italy)
								{
									if (currentEuropeEngulfedGameState.GetNumSpecialActions(MapInfo.CountryID.Italy) > 0)
										return true;
								}
								else
								{
									if (currentEuropeEngulfedGameState.GetNumSpecialActions(MapInfo.CountryID.Germany) > 0)
										return true;
								}
							}
						}
						else if (playerBreakingThrough == playerType.AlliedPlayer)
						{
							List<Block> blocklist = GetRegionsAlliedBlockList(r);
							foreach (Block b in blocklist)
							{
								Block mb = b;
							
								if (mb.CountryOwner == MapInfo.CountryID.France)
								{
									if (currentEuropeEngulfedGameState.GetNumSpecialActions(MapInfo.CountryID.France) > 0)
										return true;
								}
								else if (mb.CountryOwner == MapInfo.CountryID.USSR)
								{
									if (currentEuropeEngulfedGameState.GetNumSpecialActions(MapInfo.CountryID.USSR) > 0)
										return true;
								}
								else if ((mb.CountryOwner == MapInfo.CountryID.USA) || (mb.CountryOwner == MapInfo.CountryID.FreeFrance))
								{
									if (currentEuropeEngulfedGameState.GetNumSpecialActions(MapInfo.CountryID.USA) > 0)
										return true;
								}
								else if (mb.CountryOwner == MapInfo.CountryID.GreatBritain)
								{
									if (currentEuropeEngulfedGameState.GetNumSpecialActions(MapInfo.CountryID.GreatBritain) > 0)
										return true;
								}
							}
						}
						
					}
				}
			}

			// Reached only when no contested land region had a block whose country could pay for a
			// breakthrough.
			return false;
		}

		private void ProcessConquest(MapInfo.CountryID countryBeingConquered)
		{
			// Units are removed before control is reassigned, so the blocks-remaining checks below
			// no longer count the conquered country's own blocks.
			currentEuropeEngulfedGameState.RemoveAllUnitsOfCountry(countryBeingConquered);
			currentEuropeEngulfedGameState.SetNationConquered(countryBeingConquered);
			// Go thru all the regions that were originally occupied by the conquered country and change there control to the proper owner (either
			// the opposite side of original country's side or reassign to another country on the same side if the original country's side no longer controls the region)
			foreach(MapInfo.RegionID r in Enum.GetValues(typeof(MapInfo.RegionID)))
			{
				if(MapInfo.IsLandRegion(r) == true)
				{
					LandRegion region = (LandRegion)MapInfo.GetRegion(r);
					// Only home regions whose original country is the conquered one are
					// reassigned. Other regions it controlled keep their current control.
					if(region.HomeRegion == true)
					{
						if (region.OriginalCountry == countryBeingConquered)
						{
							// Now we can either reassign based on the opposite side or to another country on the same side as before
							LandRegionState landregionstate = (LandRegionState)currentEuropeEngulfedGameState.GetRegionState(region.RegionID);
							// For an Allied loss, Crete passes to Great Britain when no Axis
							// blocks remain or any Allied block remains. Brest Litovsk and Lvov
							// are left untouched. Every other home region passes to Germany unless
							// Allied blocks are still there.
							if (currentEuropeEngulfedGameState.IsAlliedCountry(countryBeingConquered) == true)
							{
								if ((region.RegionID == MapInfo.RegionID.Crete) == true)
								{
									if ((landregionstate.AnyAxisBlocksRemaining(currentEuropeEngulfedGameState) == false)
										|| (landregionstate.AnyAlliedBlocksRemaining(currentEuropeEngulfedGameState) == true))
											landregionstate.CountryControl = MapInfo.CountryID.GreatBritain;
								}
                                // Brest Litovsk and Lvov keep their current control
                                else if ((region.RegionID == MapInfo.RegionID.BrestLitovsk) || (region.RegionID == MapInfo.RegionID.Lvov))
                                {
                                }
								else
								{
									// For example, a conquered Allied country's home region still
									// holding a British block keeps its current control.
									if (landregionstate.AnyAlliedBlocksRemaining(currentEuropeEngulfedGameState) == false)
											landregionstate.CountryControl = MapInfo.CountryID.Germany;
								}
							}
							else // Axis country being conquered
							{
								// For an Axis loss, a region changes hands only once no Axis
								// blocks remain. The new controller is the owner of the first
								// block in the region; failing that, the owner of the first block
								// in the capital. If both are empty, it goes to the USSR in the
								// eastern weather zone and to Great Britain elsewhere.
								if (landregionstate.AnyAxisBlocksRemaining(currentEuropeEngulfedGameState) == false)
								{
									MapInfo.CountryID axisblockcountry = MapInfo.CountryID.None;
									Block axisb = landregionstate.GetBlockAt(0);
									if (axisb != null)
										axisblockcountry = axisb.CountryOwner;
									else
									{
										// No blocks in the region: use the owner of the blocks in the conquered country's capital
										MapInfo.RegionID capitalregion = MapInfo.GetCountryCapitalRegion(countryBeingConquered);
										LandRegionState capitalregionstate = (LandRegionState)currentEuropeEngulfedGameState.GetRegionState(capitalregion);
										Block capitalb = capitalregionstate.GetBlockAt(0);
										if (capitalb != null)
											axisblockcountry = capitalb.CountryOwner;
										else
										{
											if (region.WeatherZone == MapInfo.weatherZone.easternZone)
											{
												axisblockcountry = MapInfo.CountryID.USSR;
											}
											else
												axisblockcountry = MapInfo.CountryID.GreatBritain;
										}
									}
									// Control is assigned here for each path; None can only remain
									// if a block found at index 0 reports None as its owner.
									landregionstate.CountryControl = axisblockcountry;
								}
							}
						}
					}
				}
			}

			// Both players are informed only after the units, the conquered flag and the region
			// control have all been updated.
			axisPlayer.InformPlayerOfConquest(playerType.AxisPlayer, countryBeingConquered);
			alliedPlayer.InformPlayerOfConquest(playerType.AlliedPlayer, countryBeingConquered);
		}

		

		/// <summary>
		/// A minor power at war and not yet conquered falls when its capital is controlled by a
		/// country of the opposing side. For example, an Allied minor whose capital is under Axis
		/// control is conquered on this pass.
		/// </summary>
		private void ProcessMinorPowerConquests()
		{
			foreach (MapInfo.CountryID c in Enum.GetValues(typeof(MapInfo.CountryID)))
			{
				if (MapInfo.IsMajorPower(c) == false)
				{
					if (currentEuropeEngulfedGameState.IsNationAtWar(c))
					{
						if (currentEuropeEngulfedGameState.IsNationConquered(c) == false) // Can't conquer something already conquered!
						{
							MapInfo.RegionID capitalr = MapInfo.GetCountryCapitalRegion(c);
							LandRegionState capitalstate = (LandRegionState)currentEuropeEngulfedGameState.GetRegionState(capitalr);
							// A capital still controlled by a country of the minor's own side, or
							// by a country on neither side, prevents conquest.
							if(((currentEuropeEngulfedGameState.IsAlliedCountry(c) == true) && (currentEuropeEngulfedGameState.IsAxisCountry(capitalstate.CountryControl) == true))
								|| ((currentEuropeEngulfedGameState.IsAxisCountry(c) == true) && (currentEuropeEngulfedGameState.IsAlliedCountry(capitalstate.CountryControl) == true)))
							{

								if (c == MapInfo.CountryID.Poland)
								{
									// The Baltic States are only flagged as at war and conquered;
									// no units are removed and no control is reassigned for them.
									currentEuropeEngulfedGameState.SetNationAtWar(MapInfo.CountryID.BalticStates);
									currentEuropeEngulfedGameState.SetNationConquered(MapInfo.CountryID.BalticStates);
								}
								ProcessConquest(c);
							}
						}
					}
				}
			}
		}

		private void ProcessItalianMajorPowerConquests()
		{
			if (currentEuropeEngulfedGameState.IsNationAtWar(MapInfo.CountryID.Italy))
			{
				// This check uses the controller's IsNationConquered, not the game state's method
				// used elsewhere in this file.
				if (IsNationConquered(MapInfo.CountryID.Italy) == false) // Can't conquer something already conquered!
				{
					if (currentEuropeEngulfedGameState.ItalianMoraleHasCollapsed == true)
					{
						// The surrender path needs collapsed morale, Allied control of Sicily and
						// at least one Allied block in any other Italian home region.
						if (currentEuropeEngulfedGameState.IsAlliedCountry(currentEuropeEngulfedGameState.GetRegionCountryControl(MapInfo.RegionID.Sicily)) == true)
						{
							//check to see if any original home regions contain allied blocks
							foreach (MapInfo.RegionID r in Enum.GetValues(typeof(MapInfo.RegionID)))
							{
								if (MapInfo.IsLandRegion(r) == true)
								{
									LandRegion region = (LandRegion)MapInfo.GetRegion(r);
									if (region.HomeRegion == true)
									{
										if ((region.OriginalCountry == MapInfo.CountryID.Italy) && (r != MapInfo.RegionID.Sicily))
										{
											if (GetRegionsAlliedBlockList(r).Count > 0)
											{
												// The surrender flag is set before ProcessConquest
												// runs, and the return stops the resource check
												// below from conquering Italy a second time.
												currentEuropeEngulfedGameState.ItalianHasSurrendered = true;
												ProcessConquest(MapInfo.CountryID.Italy);
												return;
											}
										}
									}
								}
							}
						}
					}

					// This resource check runs whenever the surrender path did not return,
					// including when morale has not collapsed.
					bool hasitalresource = false;
					//check conquered if no italian resource regions remaining
					foreach (MapInfo.RegionID r in Enum.GetValues(typeof(MapInfo.RegionID)))
					{
						if (MapInfo.IsLandRegion(r) == true)
						{
							LandRegion region = (LandRegion)MapInfo.GetRegion(r);
							if (region.HomeRegion == true)
							{
								// Only Italian home regions with nonzero resource points matter;
								// Italy survives while any of them is under Axis control.
								if (region.OriginalCountry == MapInfo.CountryID.Italy && (region.ResourcePoints != 0))
								{
									if (currentEuropeEngulfedGameState.IsAxisCountry(currentEuropeEngulfedGameState.GetRegionCountryControl(r)))
									{
										hasitalresource = true;
										break;
									}
								}
							}
						}
					}
					if (hasitalresource == false)
					{
						ProcessConquest(MapInfo.CountryID.Italy);
					}
				}
			}
		}

		/// <summary>
		/// Germany falls when no German home resource region is under Axis control. When
		/// AtEndOfAlliedTurn is true, any other Axis-controlled land region with resource points
		/// also keeps Germany alive. No at-war or already-conquered check is made, and
		/// ProcessConquest is not called here.
		/// </summary>
		private bool ProcessGermanMajorPowerConquest(bool AtEndOfAlliedTurn)
		{
			bool hasgerresource = false;
			//check conquered if no german resource regions remaining
			foreach (MapInfo.RegionID r in Enum.GetValues(typeof(MapInfo.RegionID)))
			{
				if (MapInfo.IsLandRegion(r) == true)
				{
					LandRegion region = (LandRegion)MapInfo.GetRegion(r);
					if ((region.HomeRegion == true) && (region.OriginalCountry == MapInfo.CountryID.Germany) && (region.ResourcePoints != 0))
					{
						if (currentEuropeEngulfedGameState.IsAxisCountry(currentEuropeEngulfedGameState.GetRegionCountryControl(r)) == true)
						{

							hasgerresource = true;
							break;
						}

					}
					else if (region.ResourcePoints > 0)
					{
						if (AtEndOfAlliedTurn == true)
						{
							if (currentEuropeEngulfedGameState.IsAxisCountry(currentEuropeEngulfedGameState.GetRegionCountryControl(r)) == true)
							{
								hasgerresource = true;
								break;
							}
						}
					}
				}
			}
			if (hasgerresource == false)
			{
				currentEuropeEngulfedGameState.SetNationConquered(MapInfo.CountryID.Germany);

				return true;
			}
			else
				return false;
		}

		

		/// <summary>
		/// An Allied major power at war and not yet conquered falls when none of its home resource
		/// regions is Allied-controlled. The loop returns on the first one that still is.
		/// </summary>
		private void ProcessAlliedMajorPowerConquests(MapInfo.CountryID country)
		{
			if (currentEuropeEngulfedGameState.IsNationAtWar(country))
			{
				if (currentEuropeEngulfedGameState.IsNationConquered(country) == false) // Can't conquer something already conquered!
				{
					//check conquered if no regions remaining
					foreach (MapInfo.RegionID r in Enum.GetValues(typeof(MapInfo.RegionID)))
					{
						if (MapInfo.IsLandRegion(r) == true)
						{
							LandRegion region = (LandRegion)MapInfo.GetRegion(r);
							if (region.HomeRegion == true)
							{
								if ((region.OriginalCountry == country) && (region.ResourcePoints != 0))
								{
									if (currentEuropeEngulfedGameState.IsAlliedCountry(currentEuropeEngulfedGameState.GetRegionCountryControl(r)))
									{
										return;
									}
								}
							}
						}
					}
					ProcessConquest(country);
				}
			}
		}

		private bool continueBreakThroughPhases(playerType playerBreakingThrough, ref breakThroughSelection selection)
        {
			bool anycontests = false;
			// When the method returns early, selection is left as the caller passed it; only the
			// prompt branches overwrite it.
			if (playerBreakingThrough == playerType.AlliedPlayer)
			{
                // Early out of asking player for breakthrough option if there are no special action tokens left
                if ((currentEuropeEngulfedGameState.GetNumSpecialActions(MapInfo.CountryID.France) <= 0) &&
                    (currentEuropeEngulfedGameState.GetNumSpecialActions(MapInfo.CountryID.GreatBritain) <= 0) &&
                    (currentEuropeEngulfedGameState.GetNumSpecialActions(MapInfo.CountryID.USSR) <= 0) &&
                    (currentEuropeEngulfedGameState.GetNumSpecialActions(MapInfo.CountryID.USA) <= 0))
                {
                    return false;
                }
                else
                {
                    anycontests = AnyContestedAreasForBreakThroughCombat(playerBreakingThrough);
                    // The player is always asked once tokens exist, even when anycontests is
                    // false, and returns true unless the choice is Pass.
                    selection = alliedPlayer.AskForBreakThroughOption(playerType.AlliedPlayer, anycontests);
                    if (selection.breakthroughPhase == breakThroughPhaseType.Pass)
                        return false;
                    else
                        return true;
                }
			}
			else if (playerBreakingThrough == playerType.AxisPlayer)
			{
				// Early out of asking player for breakthrough option if there are no special action tokens left
				if ((currentEuropeEngulfedGameState.GetNumSpecialActions(MapInfo.CountryID.Germany) <= 0) &&
					(currentEuropeEngulfedGameState.GetNumSpecialActions(MapInfo.CountryID.Italy) <= 0))
				{
					return false;
				}
				else
				{
					anycontests = AnyContestedAreasForBreakThroughCombat(playerBreakingThrough);

					selection = axisPlayer.AskForBreakThroughOption(playerType.AxisPlayer, anycontests);
					if (selection.breakthroughPhase == breakThroughPhaseType.Pass)
						return false;
					else
						return true;
				}
			}
            // Any player type other than the two sides gets no breakthrough.
            return false;
        }

		private bool AxisCanLaunchV1s()
		{
			// V1 launches depend only on Axis control of Pax de Calais, regardless of the date
			// checks in V1Buildable.
			LandRegionState pdcstate = (LandRegionState)currentEuropeEngulfedGameState.GetRegionState(MapInfo.RegionID.PaxDeCalais);
			if (currentEuropeEngulfedGameState.IsAxisCountry(pdcstate.CountryControl) == true)
				return true;
			return false;
		}

		private bool AxisCanLaunchV2s()
		{
			LandRegionState normstate = (LandRegionState)currentEuropeEngulfedGameState.GetRegionState(MapInfo.RegionID.Normandy);
			LandRegionState pdcstate = (LandRegionState)currentEuropeEngulfedGameState.GetRegionState(MapInfo.RegionID.PaxDeCalais);
			LandRegionState belgstate = (LandRegionState)currentEuropeEngulfedGameState.GetRegionState(MapInfo.RegionID.Belgium);
			LandRegionState holstate = (LandRegionState)currentEuropeEngulfedGameState.GetRegionState(MapInfo.RegionID.TheNetherlands);

			// Axis control of any one of Normandy, Pax de Calais, Belgium or the Netherlands is
			// enough to launch V2s.
			if (currentEuropeEngulfedGameState.IsAxisCountry(normstate.CountryControl) == true)
				return true;
			if (currentEuropeEngulfedGameState.IsAxisCountry(pdcstate.CountryControl) == true)
				return true;
			if (currentEuropeEngulfedGameState.IsAxisCountry(belgstate.CountryControl) == true)
				return true;
			if (currentEuropeEngulfedGameState.IsAxisCountry(holstate.CountryControl) == true)
				return true;
			return false;
		}

		private void GetStateOfUKLendLease(ref int GetMaxUKLoanToUSSR, ref bool UKLoanToUSSRHalved, ref UKLendLease ukLendLease)
		{
			// The defaults mean no route, zero loan and halved; ukLendLease is left unchanged when
			// the USSR is not at war or both routes are blocked.
			GetMaxUKLoanToUSSR = 0;
			UKLoanToUSSRHalved = true; // If there is no GB fleet for LL is must be Halved
			if (IsNationAtWar(MapInfo.CountryID.USSR) == true)
			{
				// Onega Kirov overland route available?
				if (IsAxisCountry(GetRegionControl(MapInfo.RegionID.OnegaSwamps)) == false)
				{
					if (IsAxisCountry(GetRegionControl(MapInfo.RegionID.Trondheim)) == false)
					{
						ukLendLease = UKLendLease.Murmansk;
						UKLoanToUSSRHalved = false;
					}
					else
					{
						ukLendLease = UKLendLease.MurmanskHalved;
						UKLoanToUSSRHalved = true;
					}
					List<FleetPoint> atlfpList = GetFleetPointList(MapInfo.CountryID.GreatBritain, MapInfo.RegionID.AtlanticOcean);
					// Each British fleet point in the Atlantic allows two loan points on the
					// Murmansk route, so 3 fleet points give 6. The halved flag does not change
					// this figure here.
					GetMaxUKLoanToUSSR = atlfpList.Count*2;
				}
				else if (IsAxisCountry(GetRegionControl(MapInfo.RegionID.Persia)) == false)
				{
					ukLendLease = UKLendLease.Persia;
					UKLoanToUSSRHalved = true;
					List<FleetPoint> atlfpList = GetFleetPointList(MapInfo.CountryID.GreatBritain, MapInfo.RegionID.AtlanticOcean);
					// The Persia route allows one loan point per British Atlantic fleet point, so
					// 3 fleet points give 3, and it is always marked halved.
					GetMaxUKLoanToUSSR = atlfpList.Count;
				}
			}
		}
    }
}
