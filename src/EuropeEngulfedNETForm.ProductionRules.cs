/*
 * Decides what the current player may legally do during production, and records one kind of
 * production action. The rule checks read committed state from europeEngulfedGame and remaining
 * WERPs from europeEngulfedMapControl. They also read this form's pending lists, chiefly
 * productionMoves and fleetTransfers, so each limit counts both what the game holds and what the
 * player has queued. FieldFortificationCanBeBuilt and NewUnitCanBeBuilt return the paying country
 * through a ref argument. SAForUnlimitedReplacements_Click spends a special action in
 * contextMenuRegionID, queues and sends the move, and updates UnlimitedReplacementRegions, which
 * the check reads to refuse a second spend.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;



namespace EuropeEngulfed.NET
{
    partial class EuropeEngulfedNETForm : Form, IPlayer, IGameStateInfoProvider
    {
        /// <summary>
        /// Passes the query straight to the game object, with no adjustment for anything queued in
        /// this form.
        /// </summary>
        public GameTurn.GameDate GetNextFlakAllowed(MapInfo.CountryID country)
        {
            return europeEngulfedGame.GetNextFlakAllowed(country);
        }

        /// <summary>
        /// Also answered entirely by the game object; nothing pending in this form is taken into
        /// account.
        /// </summary>
        public GameTurn.GameDate GetNextASWAllowed()
        {
            return europeEngulfedGame.GetNextASWAllowed();
        }

        /// <summary>
        /// Returns the game's committed fleet-transfer count for the country plus transfers still
        /// queued in fleetTransfers. Queued moves are added only while the matching side is the
        /// current player and the UI is in that side's fleet-transfer mode. In any other state, or
        /// for a country other than Germany, Italy, Great Britain, USA and France, the game's count
        /// is returned unchanged.
        /// </summary>
        public int GetNumFleetTransfersMadeThisTurn(MapInfo.CountryID country)
        {
            int result = europeEngulfedGame.GetNumFleetTransfersMadeThisTurn(country);

            //if it's the Axis player see if there are any new fleet transfers.
            if ((country == MapInfo.CountryID.Germany) || (country == MapInfo.CountryID.Italy))
            {

            
                // For Germany or Italy every queued transfer is added regardless of the fleet's
                // country, so both Axis countries see the same pending total.
                if (currentPlayer == GameController.playerType.AxisPlayer)
                {
                    if (currentUIMode == UIMode.AxisFleetTransfer)
                    {
                        result = result + fleetTransfers.Count;
                    }
                }
            }
            else
            {
                FleetTransferMove move;
                
                // Great Britain and the USA share one count: a queued move with a British or a US
                // fleet raises the result for either country. Example: if the game reports 1 and
                // one British and one US move are queued, the result is 3.
                if (country == MapInfo.CountryID.GreatBritain || country == MapInfo.CountryID.USA)
                {
                    if (currentPlayer == GameController.playerType.AlliedPlayer)
                    {
                        if (currentUIMode == UIMode.AlliedFleetTransfer)
                        {
                            foreach (FleetTransferMove fleetMove in fleetTransfers)
                            {
                                move = fleetMove;
                                if ((move.CountryOfFleet == MapInfo.CountryID.GreatBritain) || (move.CountryOfFleet == MapInfo.CountryID.USA))
                                    result = result + 1;
                            }
                        }
                    }
                }
                else if (country == MapInfo.CountryID.France)
                {
                    // France counts only queued moves whose fleet is French. With one British and
                    // one French move queued, it adds just 1.
                    if (currentPlayer == GameController.playerType.AlliedPlayer)
                    {
                        if (currentUIMode == UIMode.AlliedFleetTransfer)
                        {
                            foreach (FleetTransferMove fleetMove in fleetTransfers)
                            {
                                move = fleetMove;
                                if (move.CountryOfFleet == MapInfo.CountryID.France)
                                    result = result + 1;
                            }
                        }
                    }
                }
            }
            return result;
   
        }

        /// <summary>
        /// Returns true only when all of these hold. The region is a heavy fortification region,
        /// and its weather zone shows Clear or LightMud. It has a field fortification but no heavy
        /// one, and no fortification or sovietHeavyFortification move is queued for it. The game
        /// reports fewer than 2 Soviet heavy fortifications built. Allied blocks are present with
        /// no Axis blocks, and the USSR has at least 10 WERPs. Any failed test falls through to
        /// false.
        /// </summary>
        private bool HeavyFieldFortificationCanBeBuilt(MapInfo.RegionID regionID)
        {

            // Both block lists are fetched up front but are only read in the final occupancy test.
            List<Block> activeAllies = europeEngulfedGame.GetRegionsAlliedBlockList(regionID);
           List<Block> activeAxis = europeEngulfedGame.GetRegionsAxisBlockList(regionID);


            if (MapInfo.IsHeavyFortificationRegion(regionID))
            {


                Region region = MapInfo.GetRegion(regionID);

                // Weather starts as Clear, so a zone outside the three handled cases counts as
                // buildable weather. The cast to LandRegion throws InvalidCastException if the
                // region is not a land region.
                GameState.Weather weather = GameState.Weather.Clear;
                switch (((LandRegion)region).WeatherZone)
                {
                case MapInfo.weatherZone.easternZone:
                    weather = GetCurrentEasternWeather();
                    break;
                case MapInfo.weatherZone.westernZone:
                    weather = GetCurrentWesternWeather();
                    break;
                case MapInfo.weatherZone.southernZone:
                    weather = GetCurrentSouthernWeather();
                    break;
                }
                // Only Clear and LightMud allow building; any other weather ends the check with
                // false.
                if ((weather == GameState.Weather.Clear) || (weather == GameState.Weather.LightMud))
                {
                    if (DoesRegionHaveFieldFortification(regionID) && !DoesRegionHaveHeavyFieldFortification(regionID))
                    {
                        bool fieldFortNotAlreadyBuilt = true;
                        // Scans queued production for this region. A queued field fortification
                        // here blocks the heavy upgrade this turn, and a queued Soviet heavy
                        // fortification here returns false at once, so the upgrade cannot be
                        // queued twice.
                        foreach (ProductionMove move in productionMoves)
                        {
                            if ((move.MoveType == ProductionMove.ProductionMoveType.fortification) && (move.ProductionRegion == regionID))
                            {
                                fieldFortNotAlreadyBuilt = false;
                            }
                            if ((move.MoveType == ProductionMove.ProductionMoveType.sovietHeavyFortification) && (move.ProductionRegion == regionID))
                            {
                                return false;
                            }
                        }

                        if (fieldFortNotAlreadyBuilt)
                        {
                            // The limit of 2 is checked against the count the game reports.
                            if (europeEngulfedGame.SovietHeavyFortificationsBuilt() < 2)
                            {
                                // Needs Allied occupation with no Axis blocks; an empty region
                                // fails because activeAllies.Count must be above 0.
                                if ((activeAxis.Count == 0) && (activeAllies.Count > 0))
                                {
                                    // The heavy upgrade needs 10 USSR WERPs, twice the 5 that
                                    // FieldFortificationCanBeBuilt asks of the USSR.
                                    if (europeEngulfedMapControl.CurrentUSSRWERPs >= 10)
                                        return true;
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }


        /// <summary>
        /// Checks whether the given side may queue a field fortification in the region and, on
        /// success, usually writes the paying country into countryID. The common tests are: a land
        /// region other than USA, Clear or LightMud weather, clear terrain, no field fortification
        /// yet and no fortress. Metz is allowed only once the Maginot line is breached. Each side
        /// then needs its own blocks present, no enemy blocks, and a country holding at least 5
        /// WERPs.
        /// </summary>
        private bool FieldFortificationCanBeBuilt(GameController.playerType playerType, MapInfo.RegionID regionID, ref MapInfo.CountryID countryID)
        {
            List<Block> activeAllies = europeEngulfedGame.GetRegionsAlliedBlockList(regionID);
            List<Block> activeAxis = europeEngulfedGame.GetRegionsAxisBlockList(regionID);


            // Sea regions skip every test and end in false.
            Region region = MapInfo.GetRegion(regionID);
            if (region.IsLandRegion()) 
            {
                // You can't build fortifications in the USA
                if (regionID == MapInfo.RegionID.USA)
                    return false;

                // Same zone-to-weather mapping as the heavy fortification check; an unmatched zone
                // keeps Clear.
                GameState.Weather weather = GameState.Weather.Clear;
                switch (((LandRegion)region).WeatherZone)
                {
                    case MapInfo.weatherZone.easternZone:
                        weather = GetCurrentEasternWeather();
                        break;
                    case MapInfo.weatherZone.westernZone:
                        weather = GetCurrentWesternWeather();
                        break;
                    case MapInfo.weatherZone.southernZone:
                        weather = GetCurrentSouthernWeather();
                        break;
                }
                if ((weather == GameState.Weather.Clear) || (weather == GameState.Weather.LightMud))
                {
                    if (((LandRegion)region).Terrain == MapInfo.terrainType.clear)
                    {
                        if (!DoesRegionHaveFieldFortification(regionID))
                        {
                            // Any nonzero Fortress value excludes the region. Metz is allowed only
                            // after MaginotLineHasBeenBreached reports true.
                            if ((((LandRegion)region).Fortress == 0) &&
                                ((region.RegionID != MapInfo.RegionID.Metz) || europeEngulfedGame.MaginotLineHasBeenBreached()))   
                            {
                                {
                                    if (playerType == GameController.playerType.AxisPlayer)
                                    {
                                        // The Axis side needs at least one Axis block and no
                                        // Allied block, so an empty region fails.
                                        if ((activeAxis.Count >= 1) && (activeAllies.Count <= 0))
                                        {
                                            // Outside the southern zone, or once Italy is
                                            // conquered, Germany pays. It needs 5 WERPs and at
                                            // least one German block in the region; Italian blocks
                                            // alone give false.
                                            if ((((LandRegion)region).WeatherZone != MapInfo.weatherZone.southernZone) || IsNationConquered(MapInfo.CountryID.Italy))
                                            {
                                                if (europeEngulfedMapControl.CurrentGermanWERPs >= 5)
                                                {
                                                    foreach (Block curBlock in activeAxis)
                                                    {
                                                        if (curBlock.CountryOwner == MapInfo.CountryID.Germany)
                                                        {
                                                            countryID = MapInfo.CountryID.Germany;
                                                            return true;
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // In the southern zone while Italy stands, Italy
                                                // pays, with the same 5 WERP and own-block tests.
                                                // German blocks there do not let Germany pay
                                                // instead.
                                                if (europeEngulfedMapControl.CurrentItalianWERPs >= 5)
                                                {
                                                    foreach (Block curBlock in activeAxis)
                                                    {
                                                        if (curBlock.CountryOwner == MapInfo.CountryID.Italy)
                                                        {
                                                            countryID = MapInfo.CountryID.Italy;
                                                            return true;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        bool freeFrenchHasUnits = false;
                                        bool sovietsCanBuyFortifications = false;

                                        // The list is cleared on every Allied call, so it only
                                        // describes the latest region checked and must be read
                                        // right after this call.
                                        listOfCountriesThatCanBuyFortificattion.Clear();
                                        // First we need to determine if Western Allied or Soviet units are in the region 
                                        //   and if the units CAN build a fortification.
                                        if ((activeAllies.Count >= 1) && (activeAxis.Count <= 0))
                                        {

                                            bool countryCanBuyFortification = false;
                                            MapInfo.CountryID aCountryToCheck;
                                            foreach (Block curBlock in activeAllies)
                                            {
                                                countryCanBuyFortification = false;
                                                // Free French blocks are paid for by the USA, so
                                                // their WERP test uses US WERPs and the candidate
                                                // added is USA rather than FreeFrance.
                                                aCountryToCheck = curBlock.CountryOwner==MapInfo.CountryID.FreeFrance?MapInfo.CountryID.USA:curBlock.CountryOwner;
                                                switch (aCountryToCheck)
                                                {
                                                    case MapInfo.CountryID.GreatBritain:
                                                        countryCanBuyFortification = europeEngulfedMapControl.CurrentUKWERPs >= 5;
                                                        break;
                                                    case MapInfo.CountryID.France:
                                                        countryCanBuyFortification = europeEngulfedMapControl.CurrentFrenchWERPs >= 5;
                                                        break;
                                                    case MapInfo.CountryID.USSR:
                                                        countryCanBuyFortification = europeEngulfedMapControl.CurrentUSSRWERPs >= 5;
                                                        break;
                                                    case MapInfo.CountryID.USA:
                                                        countryCanBuyFortification = europeEngulfedMapControl.CurrentUSWERPs >= 5;
                                                        break;
                                                }

                                                // freeFrenchHasUnits is set by any Free French,
                                                // British or US block, whether or not that country
                                                // can pay. France-owned blocks set neither this flag
                                                // nor the list.
                                                if ((curBlock.CountryOwner == MapInfo.CountryID.FreeFrance) ||
                                                    (curBlock.CountryOwner == MapInfo.CountryID.GreatBritain) ||
                                                    (curBlock.CountryOwner == MapInfo.CountryID.USA))
                                                {
                                                    freeFrenchHasUnits = true;
                                                    if (listOfCountriesThatCanBuyFortificattion.Contains(curBlock.CountryOwner) == false)
                                                    {
                                                        if (countryCanBuyFortification)
                                                            listOfCountriesThatCanBuyFortificattion.Add(aCountryToCheck);
                                                    }
                                                }
                                                else if (curBlock.CountryOwner == MapInfo.CountryID.USSR)
                                                {
                                                    // A Soviet block only marks the Soviets as able to
                                                    // pay; it never adds to the list in this loop.
                                                    if (countryCanBuyFortification)
                                                        sovietsCanBuyFortifications = true;
                                                }
                                            }


                                            // Western Allied presence takes priority: if any such
                                            // block is present the Soviet branch is skipped. A
                                            // stack of British and Soviet blocks that Britain
                                            // cannot fund therefore returns false, even if the
                                            // USSR could pay.
                                            if (freeFrenchHasUnits)    // Western Allied units are present: 
                                            {
                                                if (listOfCountriesThatCanBuyFortificattion.Count > 0)  // If any of these units can build, let's see who builds
                                                {
                                                    // With exactly one candidate, countryID is set. With
                                                    // more, for example USA and Great Britain both at 5
                                                    // WERPs, true is returned with countryID unchanged,
                                                    // and the caller must choose from the list.
                                                    if (listOfCountriesThatCanBuyFortificattion.Count == 1)
                                                        countryID = listOfCountriesThatCanBuyFortificattion[0];

                                                    return true;
                                                }
                                            }
                                            else if (sovietsCanBuyFortifications)    //the Soviets can buy fortifications: 
                                            {
                                                // countryID is set to USSR before the result is
                                                // known. A Soviet home region is allowed without the
                                                // war test; elsewhere the USSR must be at war.
                                                // Otherwise USSR is placed in the list and execution
                                                // falls through to false, leaving countryID as USSR.
                                                countryID = MapInfo.CountryID.USSR;
                                                if (((LandRegion)region).HomeRegion && (((LandRegion)region).OriginalCountry == MapInfo.CountryID.USSR))
                                                    return true;
                                                else if (IsNationAtWar(MapInfo.CountryID.USSR))
                                                    return true;
                                                else
                                                    listOfCountriesThatCanBuyFortificattion.Add(MapInfo.CountryID.USSR);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }


        /// <summary>
        /// Allows another Free French build only while the US force pool holds a Free French piece
        /// and fewer than 3 queued production moves are for FreeFrance. Example: with 2 such moves
        /// queued it returns true; a third makes it false.
        /// </summary>
        private bool newFreeFrenchUnitCanBeBuilt()
        {
            int numFreeFrenchBuilt = 0;
            bool hasFreeFrenchForcePool = false;
            // Free French pieces sit in the US force pool, so that pool is searched by
            // CountryOwner.
            List<PlayingPiece> pool = GetForcePoolList(MapInfo.CountryID.USA);

            //See if the USA has Free French blocks in the force pool.  If not, you can't build them.
            foreach (PlayingPiece PawnInPool in pool)
            {
                if (PawnInPool.CountryOwner == MapInfo.CountryID.FreeFrance)
                {
                    hasFreeFrenchForcePool = true;
                    break;
                }
            }
            // Counts queued moves of any type whose Country is FreeFrance.
            foreach (ProductionMove move in productionMoves)
            {
                if (move.Country == MapInfo.CountryID.FreeFrance)
                    numFreeFrenchBuilt++;
            }

            return hasFreeFrenchForcePool && (numFreeFrenchBuilt < 3);
        }

        /// <summary>
        /// Decides whether the side may queue a new unit in the region. The region must be a valid
        /// supply source, a home region of a country on the caller's side, and controlled by that
        /// side. Beyond the side's WERP and minor-power rules, a region takes at most 2 queued new
        /// units. On the Allied side, Baku, USA and UralMountains have their own exceptions.
        /// </summary>
        private bool NewUnitCanBeBuilt(GameController.playerType playerType, MapInfo.RegionID regionID, ref MapInfo.CountryID countryID, List<Block> alliedBlockList, List<Block> axisBlockList)
        {
            bool supplySourceFound = false;
            // The region passes if it appears in any country's list in countryValidSupplySources,
            // not only the list for its own country. The loops keep scanning after a match, which
            // does not change the result.
            foreach (MapInfo.CountryID country in countryValidSupplySources.Keys)
            {
                foreach (Region source in countryValidSupplySources[country])
                {
                    if (source.RegionID == regionID)
                        supplySourceFound = true;
                }
            }


            if (supplySourceFound)
            {
                Region region = MapInfo.GetRegion(regionID);
                if (region.IsLandRegion())
                {

                    LandRegion landRegion = (LandRegion)region;
                    // countryID is overwritten with the region's original country before any rule
                    // has passed. It is left that way even when the method returns false, so
                    // callers should use it only after a true result.
                    countryID = ((LandRegion)region).OriginalCountry;
      
                    if (playerType == GameController.playerType.AxisPlayer)
                    {
                        // Axis builds need an Axis home region still controlled by an unconquered
                        // Axis country and free of Allied blocks.
                        if (IsAxisCountry(landRegion.OriginalCountry))
                            if (((LandRegion)region).HomeRegion)
                                if (IsAxisCountry(GetRegionControl(regionID)) && (IsNationConquered(GetRegionControl(regionID)) == false))
                                    if (alliedBlockList.Count == 0)
                                    {
                                        bool axisMinorsConstructionAllowed = false;
                                        // Minor powers get their own permission. An Axis minor
                                        // that was the last to receive a free step cannot build
                                        // here. Otherwise one queued infantry move for this
                                        // country blocks further minor builds, and so does any
                                        // queued move for any Axis minor when this country is an
                                        // Axis minor. Major powers skip this and rely on WERPs
                                        // alone.
                                        if (MapInfo.IsMajorPower(landRegion.OriginalCountry) == false)
                                        {
                                            axisMinorsConstructionAllowed = true;
                                            if (MapInfo.IsAxisMinorPower(landRegion.OriginalCountry) && (europeEngulfedGame.LastAxisMinorToReceiveFreeStep() == landRegion.OriginalCountry))
                                            {
                                                axisMinorsConstructionAllowed = false;
                                            }
                                            else
                                            {

                                                foreach (ProductionMove aProductionMove in productionMoves)
                                                {
                                                    // Make sure another unit hasn't already been build for an Axis minor from this location.
                                                    if (((landRegion.OriginalCountry == aProductionMove.Country) && (aProductionMove.ProductionBlockType == Block.BlockType.infantry)) ||
                                                        (MapInfo.IsAxisMinorPower(landRegion.OriginalCountry) && (MapInfo.IsAxisMinorPower(aProductionMove.Country))))
                                                        axisMinorsConstructionAllowed = false;
                                                }
                                            }
                                        }
                                        // Italy needs Italian WERPs above 0, and Germany and Axis
                                        // minors draw on German WERPs above 0. A minor with
                                        // construction allowed passes even at 0 WERPs.
                                        if (((landRegion.OriginalCountry == MapInfo.CountryID.Italy) && (europeEngulfedMapControl.CurrentItalianWERPs > 0)) ||
                                            (((landRegion.OriginalCountry == MapInfo.CountryID.Germany) || MapInfo.IsAxisMinorPower(landRegion.OriginalCountry)) && (europeEngulfedMapControl.CurrentGermanWERPs > 0)) ||
                                            axisMinorsConstructionAllowed)
                                        {

                                           
            

                                            // Both newBlock and newGSU moves to this region count
                                            // toward the cap. Example: one queued block and one
                                            // queued GSU here make the count 2, so the result is
                                            // false.
                                            int numNewUnitMovesToSameRegion = 0;
                                            foreach (ProductionMove PMove in productionMoves)
                                            {
                                                ProductionMove buildMove = (ProductionMove)PMove;
                                                if ((buildMove.MoveType == ProductionMove.ProductionMoveType.newBlock) || (buildMove.MoveType == ProductionMove.ProductionMoveType.newGSU))
                                                    if (buildMove.ProductionRegion == regionID)
                                                        numNewUnitMovesToSameRegion++;
                                            }
                                            if (numNewUnitMovesToSameRegion < 2)  //You can never build more than 2 new units in one region
                                                return true;
                                        }
                                    }
                    }
                    else if (playerType == GameController.playerType.AlliedPlayer)
                    {
                        // Allied builds need an Allied home region still under Allied control.
                        // Leningrad and Sevastopol never allow Allied new units through this
                        // method.
                        if (IsAlliedCountry(landRegion.OriginalCountry))
                            if (((LandRegion)region).HomeRegion)
                                if (IsAlliedCountry(GetRegionControl(regionID)))
                                    if ((regionID != MapInfo.RegionID.Leningrad) && (regionID != MapInfo.RegionID.Sevastopol))
                                    {
                                        // Baku is the one region where Axis blocks do not prevent
                                        // a build, but then only the first queued unit there is
                                        // allowed; the cap test below enforces this.
                                        bool ruelanWorkshopCanBuildInBaku = axisBlockList.Count > 0 && regionID == MapInfo.RegionID.Baku;
                                        if (((axisBlockList.Count == 0) || ruelanWorkshopCanBuildInBaku))
                                        {
                                            bool alliedMinorsConstructionAllowed = false;
                                            // An Allied minor may build unless an infantry move
                                            // for it is already queued while the nation is
                                            // unconquered. Queued infantry for a conquered minor
                                            // does not block it.
                                            if (MapInfo.IsMajorPower(landRegion.OriginalCountry) == false)
                                            {
                                                alliedMinorsConstructionAllowed = true;
                                                foreach (ProductionMove aProductionMove in productionMoves)
                                                {
                                                    if ((landRegion.OriginalCountry == aProductionMove.Country) && (aProductionMove.ProductionBlockType == Block.BlockType.infantry))
                                                    {
                                                        if (IsNationConquered(aProductionMove.Country) == false)
                                                            alliedMinorsConstructionAllowed = false;
                                                    }
                                                }
                                            }
                                            // Each major needs its own WERPs above 0. The USSR
                                            // also passes with emergency conscription left or with
                                            // russianEliteInfantryReinforcements set. The Free
                                            // French term lets British or US home regions build
                                            // when US WERPs are above 0 and
                                            // newFreeFrenchUnitCanBeBuilt allows it.
                                            if (
                                                ((landRegion.OriginalCountry == MapInfo.CountryID.GreatBritain) && (europeEngulfedMapControl.CurrentUKWERPs > 0)) ||
                                                 ((landRegion.OriginalCountry == MapInfo.CountryID.France) && (europeEngulfedMapControl.CurrentFrenchWERPs > 0)) ||
                                                 ((landRegion.OriginalCountry == MapInfo.CountryID.USSR) && ((europeEngulfedMapControl.CurrentUSSRWERPs > 0) || (this.europeEngulfedMapControl.CurrentUSSREmergencyConscription > 0) || russianEliteInfantryReinforcements)) ||
                                                 ((landRegion.OriginalCountry == MapInfo.CountryID.USA) &&  (europeEngulfedMapControl.CurrentUSWERPs > 0)) ||
                                                 (((landRegion.OriginalCountry == (MapInfo.CountryID.GreatBritain)) || (landRegion.OriginalCountry ==MapInfo.CountryID.USA)) && (europeEngulfedMapControl.CurrentUSWERPs > 0) && newFreeFrenchUnitCanBeBuilt()) ||
                                                alliedMinorsConstructionAllowed)
                                            {



                                                // The Allied count also includes
                                                // russianEliteInfantryReinforcement moves, so elite
                                                // reinforcements share the 2-unit cap with ordinary
                                                // builds.
                                                int numNewUnitMovesToSameRegion = 0;
                                                foreach (ProductionMove PMove in productionMoves)
                                                {
                                                    ProductionMove buildMove = (ProductionMove)PMove;
                                                    if ((buildMove.MoveType == ProductionMove.ProductionMoveType.newBlock)
                                                        || (buildMove.MoveType == ProductionMove.ProductionMoveType.newGSU)
                                                        || (buildMove.MoveType == ProductionMove.ProductionMoveType.russianEliteInfantryReinforcement))
                                                        if (buildMove.ProductionRegion == regionID)
                                                            numNewUnitMovesToSameRegion++;
                                                }
                                                // Under the cap the build is allowed, except that
                                                // Baku with Axis blocks present needs the count to
                                                // be 0. Example: Baku with Axis blocks and one
                                                // queued unit gives count 1, so this test fails, and
                                                // the switch below does not match Baku, ending in
                                                // false.
                                                if ((numNewUnitMovesToSameRegion < 2) && (ruelanWorkshopCanBuildInBaku == false || numNewUnitMovesToSameRegion == 0))
                                                    return true;

                                                // Reached only when the cap test failed; every other
                                                // region falls through to false.
                                                switch (regionID)
                                                {
                                                    // US and Soviets can build any number of units in these special regions
                                                    case MapInfo.RegionID.USA:
                                                    case MapInfo.RegionID.UralMountains:
                                                        return true;
                                                }
                                            }
                                        }
                                    }
                    }
                }
            }
            return false;
        }


        /// <summary>
        /// Reports whether a special action for unlimited replacements may be spent in a land
        /// region, adding each eligible country to countriesThatCanSpendSA when the list is not
        /// null. A country is eligible when all of these hold: its starting special action count
        /// exceeds its queued moves of this type, and it has none queued for this region; it owns a
        /// qualifying below-strength block there; and the UnlimitedReplacementRegions entry for
        /// contextMenuRegionID does not mark it spent.
        /// </summary>
        private bool SpecialActionForUnlimitedReplacementsCanBeSpent(GameController.playerType playerType, MapInfo.RegionID regionID, List<MapInfo.CountryID> countriesThatCanSpendSA)
        {
            if (MapInfo.IsLandRegion(regionID))
            {
                if (playerType == GameController.playerType.AxisPlayer)
                {
                    // Quick exit unless at least one Axis country has a starting special action.
                    if ((startingGermanSpecialActions > 0) || (startingItalianSpecialActions > 0))
                    {
                        int numSpecialActionMovesInTheseRegionsGermany = 0, numSpecialActionMovesInTheseRegionsItaly = 0;
                        bool GermannSpecialActionBeenUsedOn = false, ItalianSpecialActionBeenUsedOn = false;
                        // Counts queued unlimited-replacement moves per country across all
                        // regions, since each one uses up a special action, and separately notes
                        // whether a country already has one queued for this region.
                        foreach (ProductionMove PMove in productionMoves)
                        {
                            ProductionMove saMove = (ProductionMove)PMove;
                            if (saMove.MoveType == ProductionMove.ProductionMoveType.specialActionUnlimitedReplacement)
                            {
                                if (saMove.Country == MapInfo.CountryID.Germany)
                                {
                                    if (saMove.ProductionRegion == regionID)
                                        GermannSpecialActionBeenUsedOn = true;
                                    numSpecialActionMovesInTheseRegionsGermany++;
                                }
                                if (saMove.Country == MapInfo.CountryID.Italy)
                                {
                                    if (saMove.ProductionRegion == regionID)
                                        ItalianSpecialActionBeenUsedOn = true;
                                    numSpecialActionMovesInTheseRegionsItaly++;
                                }
                                
                            }
                        }
                        // These two gates only reject when both countries are already used here,
                        // or both have no actions left; each country is tested again on its own
                        // below. Example: Germany already used here but Italy not still gets past
                        // the first gate.
                        if (!GermannSpecialActionBeenUsedOn || !ItalianSpecialActionBeenUsedOn)
                        {
                            if ((numSpecialActionMovesInTheseRegionsGermany < startingGermanSpecialActions) || (numSpecialActionMovesInTheseRegionsItaly < startingItalianSpecialActions))
                            {
                                bool italianSACanBeSpent = false, germannSACanBeSpent = false;
                                LandRegion theLandRegion = (LandRegion)MapInfo.GetRegion(regionID);
                                bool alliedLandUnitsInRegion = GetRegionsAlliedBlockList(regionID).Count > 0;
                                bool germanOwnedAxisUnitsInRegion = false, italianOwnedAxisUnitsInRegion = false;
                                List<Block> theAxisBlocks = europeEngulfedGame.GetRegionsAxisBlockList(regionID);
                                // Only German and Italian blocks can make a country eligible;
                                // blocks of any other Axis owner are never marked.
                                foreach (Block test in theAxisBlocks)
                                {
                                    Block curBlock = (Block)test;
                                    // A unit can have a special action spent on it if it's not already at maximum strength.
                                    // A unit can have a special action spent on it if it's not in a friendly region
                                    // OR if it is in a friendly region but there are also enemy units present.
                                    if (curBlock.CurrentStrength != curBlock.MaxStrength)
                                    {
                                        if (((theLandRegion.OriginalCountry != curBlock.CountryOwner) || !theLandRegion.HomeRegion || alliedLandUnitsInRegion))
                                        {
                                            if (curBlock.CountryOwner == MapInfo.CountryID.Italy)
                                                italianOwnedAxisUnitsInRegion = true;
                                            else if (curBlock.CountryOwner == MapInfo.CountryID.Germany)
                                                germanOwnedAxisUnitsInRegion = true;
                                        }
                                    }
                                    // Stops scanning once both owners qualify, since further
                                    // blocks cannot change the result.
                                    if (italianOwnedAxisUnitsInRegion && germanOwnedAxisUnitsInRegion)
                                        break;
                                }
                                if (italianOwnedAxisUnitsInRegion)
                                {
                                    // Example: Italy started with 1 special action and has 1 such
                                    // move queued elsewhere, so 1 < 1 fails and Italy is not
                                    // eligible, even with damaged units here.
                                    if ((numSpecialActionMovesInTheseRegionsItaly < startingItalianSpecialActions) && !ItalianSpecialActionBeenUsedOn)
                                    {
                                        // This lookup uses contextMenuRegionID rather than
                                        // regionID. It therefore matches the region under test
                                        // only when the caller passes the context-menu region, as
                                        // SAForUnlimitedReplacements_Click does.
                                        if (UnlimitedReplacementRegions.ContainsKey(contextMenuRegionID) == false)
                                            italianSACanBeSpent = true;
                                        else
                                        {
                                            if (UnlimitedReplacementRegions[contextMenuRegionID].italianSASpent == false)
                                                italianSACanBeSpent = true;
                                        }
                                    }
                                }
                                if (germanOwnedAxisUnitsInRegion)
                                {
                                    if ((numSpecialActionMovesInTheseRegionsGermany < startingGermanSpecialActions) && !GermannSpecialActionBeenUsedOn)
                                    {
                                        if (UnlimitedReplacementRegions.ContainsKey(contextMenuRegionID) == false)
                                            germannSACanBeSpent = true;
                                        else
                                        {
                                            if (UnlimitedReplacementRegions[contextMenuRegionID].germanSASpent == false)
                                                germannSACanBeSpent = true;
                                        }
                                    }
                                }
                                // Countries are added Germany before Italy, and the list is not
                                // cleared first, so callers should pass an empty list.
                                if (countriesThatCanSpendSA != null)
                                {
                                    if (germannSACanBeSpent == true)
                                        countriesThatCanSpendSA.Add(MapInfo.CountryID.Germany);
                                    if (italianSACanBeSpent == true)
                                        countriesThatCanSpendSA.Add(MapInfo.CountryID.Italy);
                                }

                                return (germannSACanBeSpent || italianSACanBeSpent);                             
                            }
                        }
                    }
                }
                else
                {
                    // Every non-Axis player value takes this branch, which repeats the Axis steps
                    // for four countries.
                    if ((startingUKSpecialActions > 0) || (startingFrenchSpecialActions > 0) || (startingUSSRSpecialActions > 0) || (startingUSASpecialActions > 0))
                    {
                        int numSpecialActionMovesInTheseRegionsUK = 0, numSpecialActionMovesInTheseRegionsFrance = 0, numSpecialActionMovesInTheseRegionsUSSR = 0, numSpecialActionMovesInTheseRegionsUS = 0;
                        bool UKSpecialActionBeenUsedOn = false, FrenchSpecialActionBeenUsedOn = false, USSRSpecialActionBeenUsedOn = false, USSpecialActionBeenUsedOn = false;
                        foreach (ProductionMove PMove in productionMoves)
                        {
                            ProductionMove saMove = (ProductionMove)PMove;
                            if (saMove.MoveType == ProductionMove.ProductionMoveType.specialActionUnlimitedReplacement)
                            {
                                if (saMove.Country == MapInfo.CountryID.GreatBritain)
                                {
                                    if (saMove.ProductionRegion == regionID)
                                        UKSpecialActionBeenUsedOn = true;
                                    numSpecialActionMovesInTheseRegionsUK++;
                                }
                                if (saMove.Country == MapInfo.CountryID.France)
                                {
                                    if (saMove.ProductionRegion == regionID)
                                        FrenchSpecialActionBeenUsedOn = true;
                                    numSpecialActionMovesInTheseRegionsFrance++;
                                }
                                if (saMove.Country == MapInfo.CountryID.USSR)
                                {
                                    if (saMove.ProductionRegion == regionID)
                                        USSRSpecialActionBeenUsedOn = true;
                                    numSpecialActionMovesInTheseRegionsUSSR++;
                                }
                                if (saMove.Country == MapInfo.CountryID.USA)
                                {
                                    if (saMove.ProductionRegion == regionID)
                                        USSpecialActionBeenUsedOn = true;
                                    numSpecialActionMovesInTheseRegionsUS++;
                                }
                            }
                        }
                        if (!UKSpecialActionBeenUsedOn || !FrenchSpecialActionBeenUsedOn || !USSRSpecialActionBeenUsedOn || !USSpecialActionBeenUsedOn) 
                        {
                            // As on the Axis side, these gates are coarse pre-filters; a country
                            // becomes eligible only through its own checks below.
                            if ((numSpecialActionMovesInTheseRegionsUK < startingUKSpecialActions) || (numSpecialActionMovesInTheseRegionsFrance < startingFrenchSpecialActions) || (numSpecialActionMovesInTheseRegionsUSSR < startingUSSRSpecialActions) || (numSpecialActionMovesInTheseRegionsUS < startingUSASpecialActions))
                            {
                                bool SAForBritain = false, SAForFrance = false, SAForUSSR = false, SAForUS = false;
                                LandRegion theLandRegion = (LandRegion)MapInfo.GetRegion(regionID);
                                // Any Axis block present, whatever its owner, lets Allied units in
                                // their own home region qualify.
                                bool germanMinorAxisLandUnitsInRegion = GetRegionsAxisBlockList(regionID).Count > 0;
                                bool ukAlliedUnitsInRegion = false, frenchAlliedUnitsInRegion = false, sovietAlliedUnitsInRegion = false, usAlliedUnitsInRegion = false;
                                List<Block> theAlliedBlocks = europeEngulfedGame.GetRegionsAlliedBlockList(regionID);
                                foreach (Block test in theAlliedBlocks)
                                {
                                    Block curBlock = (Block)test;
                                    // A unit can have a special action spent on it if it's not already at maximum strength.
                                    // A unit can have a special action spent on it if it's not in a friendly region
                                    // OR if it is in a friendly region but there are also enemy units present.
                                    if (curBlock.CurrentStrength != curBlock.MaxStrength)
                                    {
                                        if (((theLandRegion.OriginalCountry != curBlock.CountryOwner) || !theLandRegion.HomeRegion || germanMinorAxisLandUnitsInRegion))
                                        {
                                            if (curBlock.CountryOwner == MapInfo.CountryID.GreatBritain)
                                                ukAlliedUnitsInRegion = true;
                                            else if (curBlock.CountryOwner == MapInfo.CountryID.France)
                                                frenchAlliedUnitsInRegion = true;
                                            else if (curBlock.CountryOwner == MapInfo.CountryID.USSR)
                                                sovietAlliedUnitsInRegion = true;
                                            else if ((curBlock.CountryOwner == MapInfo.CountryID.USA) || (curBlock.CountryOwner == MapInfo.CountryID.FreeFrance))
                                                usAlliedUnitsInRegion = true;
                                        }
                                    }
                                    // Stops early only when all four owners already qualify.
                                    if (ukAlliedUnitsInRegion && frenchAlliedUnitsInRegion && sovietAlliedUnitsInRegion && usAlliedUnitsInRegion)
                                        break;
                                }
                                if (ukAlliedUnitsInRegion)
                                {
                                    if ((numSpecialActionMovesInTheseRegionsUK < startingUKSpecialActions) && !UKSpecialActionBeenUsedOn)
                                    {
                                        if (UnlimitedReplacementRegions.ContainsKey(contextMenuRegionID) == false)
                                            SAForBritain = true;
                                        else
                                        {
                                            if (UnlimitedReplacementRegions[contextMenuRegionID].UKSASpent == false)
                                                SAForBritain = true;
                                        }
                                    }
                                }
                                if (frenchAlliedUnitsInRegion)
                                {
                                    if ((numSpecialActionMovesInTheseRegionsFrance < startingFrenchSpecialActions) && !FrenchSpecialActionBeenUsedOn)
                                    {
                                        if (UnlimitedReplacementRegions.ContainsKey(contextMenuRegionID) == false)
                                            SAForFrance = true;
                                        else
                                        {
                                            if (UnlimitedReplacementRegions[contextMenuRegionID].frenchSASpent == false)
                                                SAForFrance = true;
                                        }
                                    }
                                    
                                }
                                if (sovietAlliedUnitsInRegion)
                                {
                                    if ((numSpecialActionMovesInTheseRegionsUSSR < startingUSSRSpecialActions) && !USSRSpecialActionBeenUsedOn)
                                    {
                                        if (UnlimitedReplacementRegions.ContainsKey(contextMenuRegionID) == false)
                                            SAForUSSR = true;
                                        else
                                        {
                                            if (UnlimitedReplacementRegions[contextMenuRegionID].USSRSASpent == false)
                                                SAForUSSR = true;
                                        }
                                    }
                                }
                                if (usAlliedUnitsInRegion)
                                {
                                    if ((numSpecialActionMovesInTheseRegionsUS < startingUSASpecialActions) && !USSpecialActionBeenUsedOn)
                                    {
                                        if (UnlimitedReplacementRegions.ContainsKey(contextMenuRegionID) == false)
                                            SAForUS = true;
                                        else
                                        {
                                            if (UnlimitedReplacementRegions[contextMenuRegionID].USSASpent == false)
                                                SAForUS = true;
                                        }
                                    }
                                }
                                // Eligible countries are appended in the order Great Britain,
                                // France, USSR, USA, which is the order the list has when passed
                                // to the selection dialog.
                                if (countriesThatCanSpendSA != null)
                                {
                                    if (SAForBritain == true)
                                        countriesThatCanSpendSA.Add(MapInfo.CountryID.GreatBritain);
                                    if (SAForFrance == true)
                                        countriesThatCanSpendSA.Add(MapInfo.CountryID.France);
                                    if (SAForUSSR == true)
                                        countriesThatCanSpendSA.Add(MapInfo.CountryID.USSR);
                                    if (SAForUS == true)
                                        countriesThatCanSpendSA.Add(MapInfo.CountryID.USA);
                                }

                                return ((SAForBritain == true) || (SAForFrance == true) || (SAForUSSR == true) || (SAForUS == true));
                            }
                        }
                    }
                }
            }
            return false;
        }

    
        /// <summary>
        /// Empty handler: a mouse click on the map control does nothing here.
        /// </summary>
        private void europeEngulfedMapControl_MouseClick(object sender, MouseEventArgs e)
        {


        }

        /// <summary>
        /// Context-menu handler that spends one unlimited-replacement special action in
        /// contextMenuRegionID for the current side. It re-runs the eligibility check, makes sure
        /// the region has a status entry, and queues the move. It then enqueues the move's network
        /// string, enables undo, and marks that country as spent in the entry. Any UI mode other
        /// than AxisProduction is handled as the Allied side.
        /// </summary>
        private void SAForUnlimitedReplacements_Click(object sender, EventArgs e)
        {
            List<MapInfo.CountryID> countriesThatCanBuyUnlimitedReplacements = new List<MapInfo.CountryID>();
            SASpentForUnlimitedReplacements SAStatus;
            CountrySelectionDialog cwd;

            if (currentUIMode == UIMode.AxisProduction)
            {
                // If the check fails nothing is queued, but the remaining-WERP display is still
                // refreshed and the map still invalidated.
                if (SpecialActionForUnlimitedReplacementsCanBeSpent(GameController.playerType.AxisPlayer, contextMenuRegionID, countriesThatCanBuyUnlimitedReplacements))
                {
                    // The entry is created from six false arguments only when the region has none,
                    // then read back, so an existing entry keeps flags set by earlier spends.
                    SAStatus = new SASpentForUnlimitedReplacements(false, false, false, false, false,false);
                    if (UnlimitedReplacementRegions.ContainsKey(contextMenuRegionID) == false)
                    {
                        UnlimitedReplacementRegions.Add(contextMenuRegionID, SAStatus);
                    }
                    SAStatus = UnlimitedReplacementRegions[contextMenuRegionID];
                    // With a single eligible country the move is queued without asking. Its
                    // network message comes from the move just added, the last item in
                    // productionMoves.
                    if (countriesThatCanBuyUnlimitedReplacements.Count == 1)
                    {
                        if (countriesThatCanBuyUnlimitedReplacements[0] == MapInfo.CountryID.Italy)
                        {
                            productionMoves.Add(ProductionMove.CreateSpecialActionUnlimitedReplacementsMove(europeEngulfedGame.GetCurrentGameDate(), europeEngulfedGame.GetCurrentGamePhase(), countriesThatCanBuyUnlimitedReplacements[0], contextMenuRegionID));
                            networkMessagesToSend.Enqueue(productionMoves[productionMoves.Count - 1].GetStringForNetworkMessage());
                            undoToolStripButton.Enabled = true;
                            SAStatus.italianSASpent = true;
                        }
                        else if (countriesThatCanBuyUnlimitedReplacements[0] == MapInfo.CountryID.Germany)
                        {
                            productionMoves.Add(ProductionMove.CreateSpecialActionUnlimitedReplacementsMove(europeEngulfedGame.GetCurrentGameDate(), europeEngulfedGame.GetCurrentGamePhase(), countriesThatCanBuyUnlimitedReplacements[0], contextMenuRegionID));
                            networkMessagesToSend.Enqueue(productionMoves[productionMoves.Count - 1].GetStringForNetworkMessage());
                            undoToolStripButton.Enabled = true;
                            SAStatus.germanSASpent = true;
                        }
                        // The updated status is stored back into the dictionary, which keeps the
                        // flag change even if SASpentForUnlimitedReplacements is a value type
                        // copied out on read.
                        UnlimitedReplacementRegions[contextMenuRegionID] = SAStatus;
                    }
                    else
                    {
                        // With several eligible countries the player picks one in a modal dialog.
                        // If SelectedCountry is neither Germany nor Italy, nothing is queued and
                        // the status is written back unchanged.
                        cwd = new CountrySelectionDialog(countriesThatCanBuyUnlimitedReplacements);
                        cwd.ShowDialog();
                        if (cwd.SelectedCountry == MapInfo.CountryID.Germany)
                        {
                            productionMoves.Add(ProductionMove.CreateSpecialActionUnlimitedReplacementsMove(europeEngulfedGame.GetCurrentGameDate(), europeEngulfedGame.GetCurrentGamePhase(), cwd.SelectedCountry, contextMenuRegionID));
                            networkMessagesToSend.Enqueue(productionMoves[productionMoves.Count - 1].GetStringForNetworkMessage());
                            undoToolStripButton.Enabled = true;
                            SAStatus.germanSASpent = true;
                        }
                        else if (cwd.SelectedCountry == MapInfo.CountryID.Italy)
                        {
                            productionMoves.Add(ProductionMove.CreateSpecialActionUnlimitedReplacementsMove(europeEngulfedGame.GetCurrentGameDate(), europeEngulfedGame.GetCurrentGamePhase(), cwd.SelectedCountry, contextMenuRegionID));
                            networkMessagesToSend.Enqueue(productionMoves[productionMoves.Count - 1].GetStringForNetworkMessage());
                            undoToolStripButton.Enabled = true;
                            SAStatus.italianSASpent = true;
                        }
                        UnlimitedReplacementRegions[contextMenuRegionID] = SAStatus;
                    }
                }
                // Refreshes the Axis WERP and special action display so the spend shows at once.
                SetAxisRemaingWERPSAndSpecialActions();
            }
            else
            {
                // Mirrors the Axis path for four countries; every branch queues the same kind of
                // move and differs only in the flag it sets.
                if (SpecialActionForUnlimitedReplacementsCanBeSpent(GameController.playerType.AlliedPlayer, contextMenuRegionID, countriesThatCanBuyUnlimitedReplacements))
                {
                    SAStatus = new SASpentForUnlimitedReplacements(false, false, false, false, false, false);
                    if (UnlimitedReplacementRegions.ContainsKey(contextMenuRegionID) == false)
                    {
                        UnlimitedReplacementRegions.Add(contextMenuRegionID, SAStatus);
                    }
                    SAStatus = UnlimitedReplacementRegions[contextMenuRegionID];
                    if (countriesThatCanBuyUnlimitedReplacements.Count == 1)
                    {
                        if (countriesThatCanBuyUnlimitedReplacements[0] == MapInfo.CountryID.GreatBritain)
                        {
                            productionMoves.Add(ProductionMove.CreateSpecialActionUnlimitedReplacementsMove(europeEngulfedGame.GetCurrentGameDate(), europeEngulfedGame.GetCurrentGamePhase(), countriesThatCanBuyUnlimitedReplacements[0], contextMenuRegionID));
                            networkMessagesToSend.Enqueue(productionMoves[productionMoves.Count - 1].GetStringForNetworkMessage());
                            undoToolStripButton.Enabled = true;
                            SAStatus.UKSASpent = true;
                        }
                        else if (countriesThatCanBuyUnlimitedReplacements[0] == MapInfo.CountryID.France)
                        {
                            productionMoves.Add(ProductionMove.CreateSpecialActionUnlimitedReplacementsMove(europeEngulfedGame.GetCurrentGameDate(), europeEngulfedGame.GetCurrentGamePhase(), countriesThatCanBuyUnlimitedReplacements[0], contextMenuRegionID));
                            networkMessagesToSend.Enqueue(productionMoves[productionMoves.Count - 1].GetStringForNetworkMessage());
                            undoToolStripButton.Enabled = true;
                            SAStatus.frenchSASpent = true;
                        }
                        else if (countriesThatCanBuyUnlimitedReplacements[0] == MapInfo.CountryID.USSR)
                        {
                            productionMoves.Add(ProductionMove.CreateSpecialActionUnlimitedReplacementsMove(europeEngulfedGame.GetCurrentGameDate(), europeEngulfedGame.GetCurrentGamePhase(), countriesThatCanBuyUnlimitedReplacements[0], contextMenuRegionID));
                            networkMessagesToSend.Enqueue(productionMoves[productionMoves.Count - 1].GetStringForNetworkMessage());
                            undoToolStripButton.Enabled = true;
                            SAStatus.USSRSASpent = true;
                        }
                        else if (countriesThatCanBuyUnlimitedReplacements[0] == MapInfo.CountryID.USA)
                        {
                            productionMoves.Add(ProductionMove.CreateSpecialActionUnlimitedReplacementsMove(europeEngulfedGame.GetCurrentGameDate(), europeEngulfedGame.GetCurrentGamePhase(), countriesThatCanBuyUnlimitedReplacements[0], contextMenuRegionID));
                            networkMessagesToSend.Enqueue(productionMoves[productionMoves.Count - 1].GetStringForNetworkMessage());
                            undoToolStripButton.Enabled = true;
                            SAStatus.USSASpent = true;
                        }
                        UnlimitedReplacementRegions[contextMenuRegionID] = SAStatus;
                    }
                    else
                    {
                        // A selection outside the four handled countries leaves productionMoves
                        // unchanged, and the status entry is written back as it was.
                        cwd = new CountrySelectionDialog(countriesThatCanBuyUnlimitedReplacements);
                        cwd.ShowDialog();
                        if (cwd.SelectedCountry == MapInfo.CountryID.GreatBritain)
                        {
                            productionMoves.Add(ProductionMove.CreateSpecialActionUnlimitedReplacementsMove(europeEngulfedGame.GetCurrentGameDate(), europeEngulfedGame.GetCurrentGamePhase(), cwd.SelectedCountry, contextMenuRegionID));
                            networkMessagesToSend.Enqueue(productionMoves[productionMoves.Count - 1].GetStringForNetworkMessage());
                            undoToolStripButton.Enabled = true;
                            SAStatus.UKSASpent = true;
                        }
                        else if (cwd.SelectedCountry == MapInfo.CountryID.France)
                        {
                            productionMoves.Add(ProductionMove.CreateSpecialActionUnlimitedReplacementsMove(europeEngulfedGame.GetCurrentGameDate(), europeEngulfedGame.GetCurrentGamePhase(), cwd.SelectedCountry, contextMenuRegionID));
                            networkMessagesToSend.Enqueue(productionMoves[productionMoves.Count - 1].GetStringForNetworkMessage());
                            undoToolStripButton.Enabled = true;
                            SAStatus.frenchSASpent = true;
                        }
                        else if (cwd.SelectedCountry == MapInfo.CountryID.USSR)
                        {
                            productionMoves.Add(ProductionMove.CreateSpecialActionUnlimitedReplacementsMove(europeEngulfedGame.GetCurrentGameDate(), europeEngulfedGame.GetCurrentGamePhase(), cwd.SelectedCountry, contextMenuRegionID));
                            networkMessagesToSend.Enqueue(productionMoves[productionMoves.Count - 1].GetStringForNetworkMessage());
                            undoToolStripButton.Enabled = true;
                            SAStatus.USSRSASpent = true;
                        }
                        else if (cwd.SelectedCountry == MapInfo.CountryID.USA)
                        {
                            productionMoves.Add(ProductionMove.CreateSpecialActionUnlimitedReplacementsMove(europeEngulfedGame.GetCurrentGameDate(), europeEngulfedGame.GetCurrentGamePhase(), cwd.SelectedCountry, contextMenuRegionID));
                            networkMessagesToSend.Enqueue(productionMoves[productionMoves.Count - 1].GetStringForNetworkMessage());
                            undoToolStripButton.Enabled = true;
                            SAStatus.USSASpent = true;
                        }
                        UnlimitedReplacementRegions[contextMenuRegionID] = SAStatus;
                    }
                }
                // Refreshes the Allied WERP and special action display after the spend.
                SetAlliedRemaingWERPSAndSpecialActions();
            }
            // Forces the map control to repaint after either side's path, whether or not anything
            // was spent.
            europeEngulfedMapControl.Invalidate();
        }

        /// <summary>
        /// Decides whether a minor-power unit may receive a free step; only Block pieces qualify.
        /// For an Axis minor the block must be infantry, and the country must not be the last Axis
        /// minor to receive a free step. No queued infantry move may exist for any Axis minor other
        /// than that last one. For any other non-major country, no queued move of any kind for that
        /// country may exist. Major powers, non-block pieces and failed tests give false.
        /// </summary>
        private bool freeMinorStepAvailable(PlayingPiece piece, MapInfo.CountryID country)
        {

            if (piece is Block)
            {
                if (MapInfo.IsAxisMinorPower(country))
                {
                    if (((Block)piece).getBlockType() == Block.BlockType.infantry)
                    {
                        // Example: if country A received the last free step, a request for A fails
                        // here. A request for another minor B succeeds only if no queued infantry
                        // move names an Axis minor other than A, so a queued infantry move for B
                        // itself also blocks it.
                        if (europeEngulfedGame.LastAxisMinorToReceiveFreeStep() != country)
                        {
                            bool minorReinforcementAlreadyBuilt = false;
                            foreach (ProductionMove aProductionMove in productionMoves)
                            {
                                if (MapInfo.IsAxisMinorPower(aProductionMove.Country))
                                {
                                    if (aProductionMove.ProductionBlockType == Block.BlockType.infantry)
                                    {
                                        if (aProductionMove.Country != europeEngulfedGame.LastAxisMinorToReceiveFreeStep())
                                        {
                                            minorReinforcementAlreadyBuilt = true;
                                            break;
                                        }
                                    }
                                }
                            }

                            return !minorReinforcementAlreadyBuilt;
                        }
                    }
                }
                else if (!MapInfo.IsMajorPower(country))
                {
                   // For a non-major, non-Axis-minor country, any queued move for that same
                   // country, whatever its type or block, ends the allowance.
                   bool alliedMinorReinforcementBuilt = false;
                    foreach (ProductionMove aProductionMove in productionMoves)
                    {
                        if (aProductionMove.Country == country)
                        {
                                alliedMinorReinforcementBuilt = true;
                                break;
                        }
                    }
                    return !alliedMinorReinforcementBuilt;
                }
            }
            return false;

        }
    }
}
