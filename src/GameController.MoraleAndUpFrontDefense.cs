/*
 * Applies rule checks and end-of-game tests over the shared game state in
 * currentEuropeEngulfedGameState and the static MapInfo region data. Each check walks every
 * RegionID, filters to land regions, and reads region control or block lists. The Russian winter
 * effect and the Italian morale check change state: block strengths, the Italian force pool and a
 * persistent collapse flag. The up-front defense check and the victory check return a verdict, and
 * the victory check hands back its outcome through a ref parameter.
 */
using System;
using System.Collections.Generic;

namespace EuropeEngulfed.NET
{
    partial class GameController
    {
        void DoRussianWinterEffect()
        {
            foreach (MapInfo.RegionID e in Enum.GetValues(typeof(MapInfo.RegionID)))
            {
                if (MapInfo.IsLandRegion(e))
                {
                    LandRegion lr = (LandRegion)MapInfo.GetRegion(e);
                    // Only regions that are USSR home territory are affected, so Axis blocks
                    // elsewhere in the east keep their strength.
                    if (lr.HomeRegion && lr.OriginalCountry == MapInfo.CountryID.USSR)
                    {
                        LandRegionState lrs = (LandRegionState)currentEuropeEngulfedGameState.GetRegionState(e);
                        // The block list has no count here, so the loop runs until GetBlockAt
                        // returns null for the first empty slot.
                        for (int i = 0; lrs.GetBlockAt(i) != null; i++)
                        {
                            Block b = lrs.GetBlockAt(i);

                            if (currentEuropeEngulfedGameState.IsAxisCountry(b.CountryOwner))
                            {
                                if (b.IsInfantryClass() && b.CountryOwner != MapInfo.CountryID.Finland)
                                {
                                    // Blocks already at strength 1 are skipped, so this effect
                                    // never eliminates a block; a strength-3 infantry block drops
                                    // to 2, while a strength-1 block stays at 1.
                                    if (b.CurrentStrength > 1)
                                        b.CurrentStrength -= 1;
                                }
                            }
                        }
                    }
                }
            }

            // The message is only shown after every region has been processed.
            axisPlayer.InformPlayer(playerType.AxisPlayer,
                "Severe Russian Winter! All Axis infantry-class units in the U.S.S.R. (except Finns) have taken a 1 step loss (excluding cadres)");
        }

        private bool CheckForItalianMoraleCollapse()
        {
            // Both early exits keep the collapse from firing again once Italy is gone or morale
            // has already failed, so this returns true at most once per game.
            if (currentEuropeEngulfedGameState.IsNationConquered(MapInfo.CountryID.Italy))
                return false;
            if (currentEuropeEngulfedGameState.ItalianMoraleHasCollapsed)
                return false;

            // The first trigger is losing Axis control of either Athens or Gibraltar; while the
            // Axis holds both, morale cannot collapse.
            if (!currentEuropeEngulfedGameState.IsAxisCountry(currentEuropeEngulfedGameState.GetRegionCountryControl(MapInfo.RegionID.Athens)) ||
                !currentEuropeEngulfedGameState.IsAxisCountry(currentEuropeEngulfedGameState.GetRegionCountryControl(MapInfo.RegionID.Gibraltar)))
            {
                // this condition has been met
                bool maraudingItalianTroops = false;
                foreach (MapInfo.RegionID regionID in Enum.GetValues(typeof(MapInfo.RegionID)))
                {
                    // A single Axis-controlled region anywhere in Africa or the Middle East is
                    // enough to hold Italian morale up, so the loop stops at the first one found.
                    if (MapInfo.IsInAfrica(regionID) || MapInfo.IsInMiddleEast(regionID))
                    {
                        if (currentEuropeEngulfedGameState.IsAxisCountry(currentEuropeEngulfedGameState.GetRegionCountryControl(regionID)))
                        {
                            maraudingItalianTroops = true;
                            break;
                        }
                    }
                } // foreach regionID ...

                if (!maraudingItalianTroops)
                {
                    // Uh oh ... the Italian morale has folded ... party time.
                    ForcePool italianForcePool = currentEuropeEngulfedGameState.GetForcePoolForCountry(MapInfo.CountryID.Italy);
                    // Collapse is applied by removing all Italian special actions from the force
                    // pool, and the flag set next makes the early exit above stop later calls.
                    italianForcePool.MaxSpecialActions = 0;

                    currentEuropeEngulfedGameState.ItalianMoraleHasCollapsed = true;
                    return true;
                } // !maraudingItalianTroops
            }

            return false;
        }

        private bool CheckRussianUpFrontDefenseRequirement()
        {
            List<MapInfo.RegionID> upFrontDefenseMustBeHereList = new List<MapInfo.RegionID>();

            bool securityRequirementMet = true;
            bool noAlliedGSUsPresent = true;

            upFrontDefenseMustBeHereList.Clear();
            // If Poland is not conquered, or the USSR is already at war, none of the tests run;
            // both flags stay true and the list stays empty, so the method returns true.
            if (IsNationConquered(MapInfo.CountryID.Poland))
            {
                if (!IsNationAtWar(MapInfo.CountryID.USSR))
                {
                    int countryBlockCount = 0;
                    int regionalBlockCount = 0;
                    int countBlocksInRegion = 0;

                    // first check certain Polish regions.
                    countBlocksInRegion = GetRegionsAlliedBlockList(MapInfo.RegionID.Bessarabia).Count;
                    // Each of these four regions that has no Allied blocks is recorded as still
                    // needing a defender, while its block count is added to the regional total
                    // either way.
                    if (countBlocksInRegion == 0)
                        upFrontDefenseMustBeHereList.Add(MapInfo.RegionID.Bessarabia);
                    regionalBlockCount += countBlocksInRegion;
                    countBlocksInRegion = GetRegionsAlliedBlockList(MapInfo.RegionID.Lvov).Count;
                    if (countBlocksInRegion == 0)
                        upFrontDefenseMustBeHereList.Add(MapInfo.RegionID.Lvov);
                    regionalBlockCount += countBlocksInRegion;
                    countBlocksInRegion = GetRegionsAlliedBlockList(MapInfo.RegionID.BrestLitovsk).Count;
                    if (countBlocksInRegion == 0)
                        upFrontDefenseMustBeHereList.Add(MapInfo.RegionID.BrestLitovsk);
                    regionalBlockCount += countBlocksInRegion;
                    countBlocksInRegion = GetRegionsAlliedBlockList(MapInfo.RegionID.Lithuania).Count;
                    if (countBlocksInRegion == 0)
                        upFrontDefenseMustBeHereList.Add(MapInfo.RegionID.Lithuania);
                    regionalBlockCount += countBlocksInRegion;

                    // early in the game, the Russians don't have to erect an initial forward defense.
                    if (GetCurrentGameDate() < GameTurn.GameDate.JanFeb41)
                        upFrontDefenseMustBeHereList.Clear();

                    foreach(MapInfo.RegionID regionID in Enum.GetValues(typeof(MapInfo.RegionID)))
                    {
                        if (MapInfo.IsLandRegion(regionID))
                        {
                            LandRegion lr = (LandRegion)MapInfo.GetRegion(regionID);
                            // The country total covers USSR home regions plus Latvia and Estonia;
                            // the four forward regions only count toward it if they pass this same
                            // test.
                            if ((lr.HomeRegion && lr.OriginalCountry == MapInfo.CountryID.USSR) ||
                                (regionID == MapInfo.RegionID.Latvia) || (regionID == MapInfo.RegionID.Estonia))
                            {
                                countryBlockCount += GetRegionsAlliedBlockList(regionID).Count;
                                // Any Allied GSU in these regions fails the whole requirement,
                                // whatever the block counts are.
                                if (GetRegionsAlliedGSUList(regionID).Count > 0)
                                    noAlliedGSUsPresent = false;
                            } // if home region and USSR
                        } // if IsLandRegion
                    } // foreach regionID

                    // is there more than 1/2 of the units in the country in (up front) Poland?
                    if ((regionalBlockCount * 2) < (countryBlockCount + regionalBlockCount))
                        securityRequirementMet = false;
                } // if (!IsNationAtWar(MapInfo.CountryID.USSR))
            }

            // All three conditions must hold, so even one empty forward region from JanFeb41
            // onward makes this false.
            return (securityRequirementMet && noAlliedGSUsPresent && upFrontDefenseMustBeHereList.Count <= 0);
        }
        
        /// <summary>
        /// Returns true when the game has ended and writes the result to victory; on a false return
        /// victory is left unchanged.
        /// </summary>
        bool CheckForVictory(GameTurn.GameDate gameDate, ref Victory victory)
        {
            int numSurrenderedPowers = 0;
            bool germanyHasResourcePointForAllies = false;

            if (currentEuropeEngulfedGameState.IsNationConquered(MapInfo.CountryID.France))
                numSurrenderedPowers++;
            if (currentEuropeEngulfedGameState.IsNationConquered(MapInfo.CountryID.GreatBritain))
                numSurrenderedPowers++;
            if (currentEuropeEngulfedGameState.IsNationConquered(MapInfo.CountryID.USSR))
                numSurrenderedPowers++;

            // Allies give up ...
            if (numSurrenderedPowers >= 2)
            {
                // first check for any hostile unit (allied) in any German ResPoint Home Region
                foreach (object enumValue in Enum.GetValues(typeof(MapInfo.RegionID)))
                {
                    MapInfo.RegionID regionID = (MapInfo.RegionID)enumValue;
                    if (MapInfo.IsLandRegion(regionID))
                    {
                        LandRegion lr = (LandRegion)MapInfo.GetRegion(regionID);
                        // The win is blocked by any German home region worth resource points that
                        // an Allied country controls; the loop stops at the first such region.
                        if (lr.HomeRegion && lr.OriginalCountry == MapInfo.CountryID.Germany && lr.ResourcePoints > 0)
                        {
                            if (currentEuropeEngulfedGameState.IsAlliedCountry(currentEuropeEngulfedGameState.GetRegionCountryControl(regionID)))
                            {
                                germanyHasResourcePointForAllies = true;
                                break;
                            }
                        } // if German home region with resource points
                    } // if a land region
                } // foreach regionID

                // If the blocking test finds such a region, checking falls through to the date and
                // Germany tests below.
                if (!germanyHasResourcePointForAllies)
                {
                    victory = Victory.AxisDecisiveVictory;
                    return true;
                }
                
            } // if numSurrenderedPowers >= 2

            // and check for Axis ... Germany falls ...
            if (gameDate == GameTurn.GameDate.NovDec45)
            {
                if (!currentEuropeEngulfedGameState.IsNationConquered(MapInfo.CountryID.Germany))
                {
                    int controlledResPoints = 0;
                    // count the regions with Resource Points the Axis controls.
                    foreach (object enumValue in Enum.GetValues(typeof(MapInfo.RegionID)))
                    {
                        MapInfo.RegionID regionID = (MapInfo.RegionID)enumValue;
                        if (MapInfo.IsLandRegion(regionID))
                        {
                            LandRegion lr = (LandRegion)MapInfo.GetRegion(regionID);
                            // This counts regions, not resource points; a region worth several
                            // points adds 1 to controlledResPoints.
                            if (lr.ResourcePoints > 0)
                            {
                                if (currentEuropeEngulfedGameState.IsAxisCountry(currentEuropeEngulfedGameState.GetRegionCountryControl(regionID)))
                                    controlledResPoints++;
                            } // if region has resource points
                        } // if a land region
                    } // foreach regionID

                    // With 10 or more Axis-controlled resource regions the result is operational,
                    // so 9 regions gives only a marginal win.
                    if (controlledResPoints >= 10)
                    {
                        victory = Victory.AxisOperationalVictory;
                        return true;
                    }
                    else
                    {
                        victory = Victory.AxisMarginalVictory;
                        return true;
                    }

                } // if ! Germany Conquered
                else
                {
                    victory = Victory.Draw;
                    return true;
                }
            }
            else
            {
                if (currentEuropeEngulfedGameState.IsNationConquered(MapInfo.CountryID.Germany))
                {
                    // The Allied result depends on the numeric enum value of the date Germany was
                    // found conquered: below 29 decisive, 29 to 31 operational, 32 to 34 marginal,
                    // and above 34 a draw, so 30 yields operational and 33 marginal.
                    if ((int)gameDate < 29)
                    {
                        victory = Victory.AlliedDecisiveVictory;
                        return true;
                    }
                    else if (!((int)gameDate > 31))
                    {
                        victory = Victory.AlliedOperationalVictory;
                        return true;
                    }
                    else if (!((int)gameDate > 34))
                    {
                        victory = Victory.AlliedMarginalVictory;
                        return true;
                    }
                    else
                    {
                        victory = Victory.Draw;
                        return true;
                    }
                }
                else // Germany not conquered
                {
                    // Before the final turn with Germany still standing the game goes on, unless
                    // the Axis decisive check above has already ended it.
                    return false;
                }

            }
        }

    }
}
