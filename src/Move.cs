/*
 * Defines the abstract base for game moves and a shared check of where each nation's pieces may
 * operate. Each move records a date, phase and sub-phase in a GameTurn when it is built, and
 * subclasses supply execution, legality, XML serialisation, a tree node for display and a network
 * string. A caller runs a move through one of two public wrappers, which both call the subclass's
 * ProcessMove; only one of them also records the move in the GameState. The static
 * IsWithinOperationLimits runs nation-specific rules for a land-to-land step in a fixed order and
 * stops at the first rule broken, returning false and the rule text through its ref parameter.
 * Deserialise rebuilds a move from XML by matching a Type attribute against the known subclasses.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;

namespace EuropeEngulfed.NET {
    /// <summary>
    /// Subclasses carry the data of a single action and put it into effect on a GameState; the base
    /// class holds only the turn the move belongs to.
    /// </summary>
    internal abstract class Move {
        /// <summary>
        /// Built once in the constructor from the three values passed in; the three public
        /// properties below read from it.
        /// </summary>
        protected GameTurn gameTurn;

        /// <summary>
        /// Together with the next two properties, returns the value held by the GameTurn created in
        /// the constructor, so a move reports the turn it was made for rather than the game's
        /// current turn.
        /// </summary>
        public GameTurn.GameDate gameDate { get { return this.gameTurn.CurrentGameDate; } }
        public GameTurn.GamePhase gamePhase { get { return this.gameTurn.CurrentGamePhase; } }
        public GameTurn.GameSubPhase gameSubPhase { get { return this.gameTurn.CurrentGameSubPhase; } }

        /// <summary>
        /// Wraps the given date, phase and sub-phase in a new GameTurn owned by this move.
        /// </summary>
        public Move(GameTurn.GameDate gameDate, GameTurn.GamePhase gamePhase, GameTurn.GameSubPhase gameSubPhase) {
            this.gameTurn = new GameTurn(gameDate, gamePhase, gameSubPhase);
        }

        /// <summary>
        /// ProcessMove runs before the move is added, so if ProcessMove throws, the move never
        /// reaches the game state's list.
        /// </summary>
        public void ProcessMoveAndAddToListOfMoves(GameState gameState) {  // append move to game state's list of moves, and executes it
            this.ProcessMove(gameState);
            gameState.AddMoveToListOfMoves(this);
        }

        public void ProcessMoveOnly(GameState gameState) {  // executes move, but doesn't append it to game state's list of moves
            this.ProcessMove(gameState);
        }
        
        /// <summary>
        /// Outside code can reach this only through the two public wrappers; each subclass decides
        /// how it changes the GameState.
        /// </summary>
        protected abstract void ProcessMove(GameState gameState);

        /// <summary>
        /// Returns whether the move may be made against the supplied game information; the ref
        /// string lets the subclass pass back the text of the rule it judged against.
        /// </summary>
        public abstract bool IsLegal(IGameStateInfoProvider gameStateInfoProvider, ref String ruleString);

        /// <summary>
        /// Checks the rules in a fixed order: German limits, Axis minor powers, all Axis pieces,
        /// other minor powers, the USSR, the Western Allies, then Italy. The first rule broken sets
        /// rule and returns false. stratMoveThrough loosens only the Vichy entry test and Italy's
        /// limits. Each early return is paired with an assignment to rule, so a true result always
        /// leaves rule holding the default text.
        /// </summary>
        public static bool IsWithinOperationLimits(IGameStateInfoProvider gameInfoProvider, MapInfo.RegionID fromRegion, MapInfo.RegionID toRegion, PlayingPiece piece, bool stratMoveThrough, ref string rule) {
            List<Block> blocksInToRegion;
            int numberOfAxisBlocksInRegion;
            int numberOfArmorBlocksInRegion;
            Block block;
            bool campfireFound;
            List<MapInfo.RegionID> germanFreeRegionZone;
            List<Block> axisBlocksInRegion;
            IEnumerator euroIterator;
            Region region;
            LandRegion landRegionToRegion;
            MapInfo.CountryID regionCountry;
            int NumberOfBlocksInRegion;
            int NumberOfGSUInRegion;

            // Set first as the default text; it remains after a true result, and it is also what
            // callers see when the USSR check for Western-controlled regions returns false without
            // setting its own text.
            rule = "Outside Operating Limits";
            // If either end is not a land region, none of the checks below run and the method
            // returns true.
            if (MapInfo.IsLandRegion(fromRegion) && MapInfo.IsLandRegion(toRegion)) {
                LandRegion fromLandRegion = (LandRegion)MapInfo.GetRegion(fromRegion);
                LandRegion toLandRegion = (LandRegion)MapInfo.GetRegion(toRegion);
                
                // Every block in this branch applies only to German pieces; Axis minors and other
                // nations are handled further down.
                if (piece.CountryOwner == MapInfo.CountryID.Germany) {
                    // The free replacement zone test is used as the set of areas German militia
                    // may enter.
                    if (piece is MilitiaBlock) {
                        if (!MapInfo.IsRegionInGermanFreeReplacementZone(toRegion)) {
                            rule = "German Militia Units may only operate in Germany, Italy, France, Belgium, The Netherlands, Denmark, Hungary, and/or Poland. See 9.12.";
                            return false;
                        }
                    }
                    // The Rumania cap applies only while Germany and the USSR have not been at war
                    // since the start of the turn, and only when the destination is Ploesti or
                    // Bucharest.
                    if (!gameInfoProvider.HasGermanyAndUSSRBeenAtWarSinceStartOfTurn()) {
                        if (toRegion == MapInfo.RegionID.Ploesti || toRegion == MapInfo.RegionID.Bucharest) {
                            numberOfAxisBlocksInRegion = 0;
                            numberOfArmorBlocksInRegion = 0;
                            // Ground support units are refused outright during this period, before
                            // any counting takes place.
                            if (piece is GroundSupportUnit) {
                                rule = "No Ground Support Units may end a phase in Rumania unit after Germany and the Soviets are at war. see 9.17(e).";
                                return false;
                            }
                            // Only German blocks are counted, and the piece being moved is not
                            // included. If two German blocks are already in Rumania, a third may
                            // still enter, which gives three in total. The lists hold copies, so a
                            // block moving within Rumania is matched by value in the region it
                            // leaves.
                            bool movingBlockSkipped = false;
                            // Ploesti and Bucharest are counted into the same totals, so the cap
                            // covers Rumania as a whole. For example, a German armor block moving
                            // from Ploesti to Bucharest, with one German infantry block in Ploesti
                            // and one German armor block in Bucharest, skips itself and counts 2
                            // blocks, 1 of them armor; the total passes, but the armor test below
                            // refuses the move.
                            blocksInToRegion = gameInfoProvider.GetRegionsAxisBlockList(MapInfo.RegionID.Ploesti);
                            foreach (Block axisBlock in blocksInToRegion) {
                                block = (Block)axisBlock;
                                // The flag makes sure only one matching entry is skipped, and only
                                // in the region the piece is leaving; a block entering from
                                // outside Rumania is never skipped.
                                if (!movingBlockSkipped && fromRegion == MapInfo.RegionID.Ploesti && block.Equals(piece)) {
                                    movingBlockSkipped = true;
                                } else if (block.CountryOwner == MapInfo.CountryID.Germany) {
                                    numberOfAxisBlocksInRegion += 1;
                                    if (block.IsArmorClass()) {
                                        numberOfArmorBlocksInRegion += 1;
                                    }
                                }
                            }
                            // Same pass over Bucharest; the flag carries over, so a piece already
                            // skipped in Ploesti is not skipped a second time.
                            blocksInToRegion = gameInfoProvider.GetRegionsAxisBlockList(MapInfo.RegionID.Bucharest);
                            foreach (Block axisBlock in blocksInToRegion) {
                                block = (Block)axisBlock;
                                if (!movingBlockSkipped && fromRegion == MapInfo.RegionID.Bucharest && block.Equals(piece)) {
                                    movingBlockSkipped = true;
                                } else if (block.CountryOwner == MapInfo.CountryID.Germany) {
                                    numberOfAxisBlocksInRegion += 1;
                                    if (block.IsArmorClass()) {
                                        numberOfArmorBlocksInRegion += 1;
                                    }
                                }
                            }
                            if (numberOfAxisBlocksInRegion >= 3) {
                                rule = "No more than three German ground units may end any Phase in Rumania until the turn after Germany and the Soviets are at war and only one of these three units may be armored. see 9.17(e).";
                                return false;
                            }
                            // One armored German block already present is enough to refuse another
                            // armored block, while a non-armored block may still enter if the
                            // total allows it.
                            if (numberOfArmorBlocksInRegion >= 1) {
                                if (piece is Block) {
                                    if (((Block)piece).IsArmorClass()) { 
                                        rule = "No more than three German ground units may end any Phase in Rumania until the turn after Germany and the Soviets are at war and only one of these three units may be armored. see 9.17(e).";
                                        return false;
                                    }
                                }
                            }
                        }
                    }
                }
                // Axis minor powers first face the home-country full-strength rule, then a
                // per-nation whitelist based on each target region's original country.
                if (MapInfo.IsAxisMinorPower(piece.CountryOwner)) {
                    // Only a move that starts in the unit's home country and ends outside it is
                    // tested. Moves within the home country, and pieces that are not blocks, pass
                    // at any strength.
                    if (fromLandRegion.OriginalCountry == piece.CountryOwner) {
                        if (piece is Block) {
                            block = (Block)piece;
                            if (block.CurrentStrength < block.MaxStrength) {
                                if (toLandRegion.OriginalCountry != block.CountryOwner) {
                                    rule = "An Axis Minor Power unit may not leave its Home Country until said unit has been built to full-strength. See 9.16.";
                                    return false;
                                }
                            }
                        }
                    }
                    if (piece.CountryOwner == MapInfo.CountryID.Bulgaria) {
                        if (toLandRegion.OriginalCountry != MapInfo.CountryID.Bulgaria && toLandRegion.OriginalCountry != MapInfo.CountryID.Greece && toLandRegion.OriginalCountry != MapInfo.CountryID.Yugoslavia && toLandRegion.OriginalCountry != MapInfo.CountryID.Turkey) {
                            rule = "Bulgarian units may only operate in Bulgaria, Greece,Yugoslavia, and Turkey. See 9.17(a).";
                            return false;
                        }
                    }
                    else if (piece.CountryOwner == MapInfo.CountryID.Rumania) {
                        if (toLandRegion.OriginalCountry != MapInfo.CountryID.Rumania && toLandRegion.OriginalCountry != MapInfo.CountryID.Yugoslavia && toLandRegion.OriginalCountry != MapInfo.CountryID.USSR) {
                            rule = "Rumanian units may only operate in Rumania, Yugoslavia,and the Soviet Union. See 9.17(b).";
                            return false;
                        }
                    }
                    else if (piece.CountryOwner == MapInfo.CountryID.Hungary) {
                        if (toLandRegion.OriginalCountry != MapInfo.CountryID.Hungary && toLandRegion.OriginalCountry != MapInfo.CountryID.Yugoslavia) {
                            // Before the USSR is at war, a Hungarian unit leaving Hungary or
                            // Yugoslavia is refused; once it is at war, Poland and the Soviet
                            // Union are also allowed.
                            if (!gameInfoProvider.IsNationAtWar(MapInfo.CountryID.USSR)) {
                                rule = "Hungarian Units may only operate in Hungary and Yugoslavia until the Axis and Soviets are at war. See 9.17(c)"; ;
                                return false;
                            }
                            else {
                                if (toLandRegion.OriginalCountry != MapInfo.CountryID.Poland && toLandRegion.OriginalCountry != MapInfo.CountryID.USSR) {
                                    rule = "Hungarian Units may only operate in Hungary, Yugoslavia, Poland and the Soviet Union. See 9.17(c)"; ;
                                    return false;
                                }
                            }
                        }
                    }
                    else if (piece.CountryOwner == MapInfo.CountryID.Finland) {
                        // Two tests apply in turn. The target must be Finnish or Soviet, and
                        // unless the target is Onega Swamps, Helsinki or Karelia, Leningrad must
                        // have fallen. For example, a Finnish unit entering any other Soviet
                        // region before then is refused by the second test.
                        if (toLandRegion.OriginalCountry != MapInfo.CountryID.Finland && toLandRegion.OriginalCountry != MapInfo.CountryID.USSR) {
                            rule = "Finnish Units may only operate in Finland or the Soviet Union. See 9.17(d).";
                            return false;
                        }
                        if (toRegion != MapInfo.RegionID.OnegaSwamps && toRegion != MapInfo.RegionID.Helsinki && toRegion != MapInfo.RegionID.Karelia) {
                            if (!gameInfoProvider.LeningradHasFallen()) {
                                rule = "Finnish Units may only operate in Finland and the Onega Swamps until Leningrad has fallen. See 9.17(d).";
                                return false;
                            }
                        }
                    }
                }
                // Applies to every Axis piece, German and minor alike, including those already
                // checked above.
                if (gameInfoProvider.IsAxisCountry(piece.CountryOwner)) {
                    // The Vichy entry block applies only when the target is Vichy-controlled and
                    // Vichy is not at war; a strategic move passing through skips it entirely.
                    if (gameInfoProvider.GetRegionControl(toRegion) == MapInfo.CountryID.VichyFrance) {
                        if (!gameInfoProvider.IsNationAtWar(MapInfo.CountryID.VichyFrance)) {
                            if (!stratMoveThrough) {
                                // German pieces entering Lebanon from JulAug42 onward are exempt,
                                // and so are German pieces once Italy is conquered; every other
                                // Axis piece goes on to the test below.
                                if (toRegion != MapInfo.RegionID.Lebanon || gameInfoProvider.GetCurrentGameDate() < GameTurn.GameDate.JulAug42 || piece.CountryOwner != MapInfo.CountryID.Germany) {
                                    if (!gameInfoProvider.IsNationConquered(MapInfo.CountryID.Italy) || piece.CountryOwner != MapInfo.CountryID.Germany) {
                                        // Builds a fixed local list of ten regions and searches it
                                        // for any Axis block that is in supply.
                                        campfireFound = false;
                                        germanFreeRegionZone = new List<MapInfo.RegionID>();
                                        germanFreeRegionZone.Add(MapInfo.RegionID.Andalucia);
                                        germanFreeRegionZone.Add(MapInfo.RegionID.Portugal);
                                        germanFreeRegionZone.Add(MapInfo.RegionID.Canabria);
                                        germanFreeRegionZone.Add(MapInfo.RegionID.Bordeaux);
                                        germanFreeRegionZone.Add(MapInfo.RegionID.Normandy);
                                        germanFreeRegionZone.Add(MapInfo.RegionID.PaxDeCalais);
                                        germanFreeRegionZone.Add(MapInfo.RegionID.Belgium);
                                        germanFreeRegionZone.Add(MapInfo.RegionID.TheNetherlands);
                                        germanFreeRegionZone.Add(MapInfo.RegionID.Rhur);
                                        germanFreeRegionZone.Add(MapInfo.RegionID.Denmark);
                                        // The inner break leaves the block loop, and the test
                                        // after it breaks the region loop, so the search stops at
                                        // the first in-supply block found.
                                        foreach (MapInfo.RegionID regionID in germanFreeRegionZone) {
                                            axisBlocksInRegion = gameInfoProvider.GetRegionsAxisBlockList(regionID);
                                            foreach (Block axisBlock in axisBlocksInRegion) {
                                                block = (Block)axisBlock;
                                                if (!block.OutOfSupply) {
                                                    campfireFound = true;
                                                    break;
                                                }
                                            }
                                            if (campfireFound) {
                                                break;
                                            }
                                        }
                                        // A German piece may enter only from MayJun42 onward and
                                        // only if such a block was found; any non-German Axis
                                        // piece that reaches this point is always refused.
                                        if (gameInfoProvider.GetCurrentGameDate() < GameTurn.GameDate.MayJun42 || !campfireFound || piece.CountryOwner != MapInfo.CountryID.Germany) {
                                            rule = "Until the Germans are allowed to occupy Vichy (After 1942 or in 1941 if the allies have a beachhead on the Atlantic Coast), Axis Units may not enter Vichy France. See 9.527.";
                                            return false;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // An Axis piece leaving Karelia may always go to Helsinki. Any other
                    // destination needs Novgorod to have fallen, and any destination other than
                    // Onega Swamps also needs Leningrad to have fallen.
                    if (fromRegion == MapInfo.RegionID.Karelia) {
                        if (toRegion != MapInfo.RegionID.Helsinki) {
                            if (!gameInfoProvider.NovgorodHasFallen()) {
                                rule = "Axis units may not cross the Finnish border until the turn after Novgorod becomes Axis-controlled, at which point the Finnish border may be crossed by Axis units to and from the Onega Swamps(only). See 9.17(e).";
                                return false;
                            }
                            else {
                                if (toRegion != MapInfo.RegionID.OnegaSwamps) {
                                    if (!gameInfoProvider.LeningradHasFallen()) {
                                        rule = "Finnish units may only operate in Finland and/or the Onega Swamps until the game-turn after Leningrad becomes Axis-controlled. See 9.17(e).";
                                        return false;
                                    }
                                }
                            }
                        }
                    }
                }
                // Covers powers that are neither major nor Axis minor, and only when the target
                // region lies outside the unit's home country.
                if (!MapInfo.IsMajorPower(piece.CountryOwner) && !MapInfo.IsAxisMinorPower(piece.CountryOwner)) {
                    if (toLandRegion.OriginalCountry != piece.CountryOwner) {
                        // Scans every map region on each call to find the regions of the unit's
                        // home country. For an Allied minor, any Axis block in any home region
                        // blocks the move out; for an Axis minor, any Allied block does. A minor
                        // that is neither Allied nor Axis passes this test.
                        euroIterator = MapInfo.GetEuropeEngulfedRegions();
                        while (euroIterator.MoveNext()) {
                            region = (Region)euroIterator.Current;
                            if (MapInfo.IsLandRegion(region.RegionID)) {
                                landRegionToRegion = (LandRegion)region;
                                if (landRegionToRegion.OriginalCountry == piece.CountryOwner) {
                                    if (gameInfoProvider.IsAlliedCountry(piece.CountryOwner)) {
                                        if (gameInfoProvider.GetRegionsAxisBlockList(landRegionToRegion.RegionID).Count > 0) {
                                            rule = "Minor Power Units may not leave their Home Country unless there are currently no enemy units inside their Home Country. See 9.61.";
                                            return false;
                                        }
                                    }
                                    else if (gameInfoProvider.IsAxisCountry(piece.CountryOwner)) {
                                        if (gameInfoProvider.GetRegionsAlliedBlockList(landRegionToRegion.RegionID).Count > 0) {
                                            rule = "Minor Power Units may not leave their Home Country unless there are currently no enemy units inside their Home Country. See 9.61.";
                                            return false;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                if (piece.CountryOwner == MapInfo.CountryID.USSR) {
                    // Southern-zone targets are allowed by original country (Turkey, Greece,
                    // Yugoslavia, Italy) or by region (Persia, Albania); every other southern
                    // region is refused.
                    if (toLandRegion.WeatherZone == MapInfo.weatherZone.southernZone) {
                        if (toLandRegion.OriginalCountry != MapInfo.CountryID.Turkey && toLandRegion.OriginalCountry != MapInfo.CountryID.Greece && toLandRegion.OriginalCountry != MapInfo.CountryID.Yugoslavia && toLandRegion.OriginalCountry != MapInfo.CountryID.Italy && toLandRegion.RegionID != MapInfo.RegionID.Persia && toLandRegion.RegionID != MapInfo.RegionID.Albania) {
                            rule = "Soviet units may not operate in the southern weather zone with the exception of the following areas: Turkey, Persia, Greece, Albania, Yugoslavia, and Italy. See 9.21.";
                            return false;
                        }
                    }
                    // A target controlled by Great Britain, France or the USA is refused, leaving
                    // rule at its default text.
                    regionCountry = gameInfoProvider.GetRegionControl(toRegion);
                    if (regionCountry == MapInfo.CountryID.GreatBritain || regionCountry == MapInfo.CountryID.France || regionCountry == MapInfo.CountryID.USA) {
                        return false;
                    }
                    // Persia is allowed only while it is Axis-controlled.
                    if (toRegion == MapInfo.RegionID.Persia) {
                        if (!gameInfoProvider.IsAxisCountry(regionCountry)) {
                            rule = "Soviet units may not operate in Western-Allied controlled territory. See 9.22.";
                            return false;
                        }
                    }
                    // Any non-Soviet block in the target's Allied list refuses the move, whoever
                    // controls the region.
                    foreach (Block alliedBlock in gameInfoProvider.GetRegionsAlliedBlockList(toRegion)) {
                        if (alliedBlock.CountryOwner != MapInfo.CountryID.USSR) {
                            rule = "Soviet and Western Allied units may not enter the same Axis controlled area during any Movement Phase. See 9.28.";
                            return false;
                        }
                    }
                }
                // Free French pieces are included here, but the British and French entry rules
                // inside the Paris test below cover only British and French owners.
                if (piece.CountryOwner == MapInfo.CountryID.USA || piece.CountryOwner == MapInfo.CountryID.GreatBritain || piece.CountryOwner == MapInfo.CountryID.France || piece.CountryOwner == MapInfo.CountryID.FreeFrance) {
                    // Militia belonging to any of these four owners may enter only British home
                    // regions.
                    if (piece is MilitiaBlock) {
                        if (toLandRegion.HomeRegion == false || toLandRegion.OriginalCountry != MapInfo.CountryID.GreatBritain) {
                            rule = "British militia units may only operate in British Home Areas. Se 9.33.";
                            return false;
                        }
                    }
                    // The entry limits below apply when Paris is not Axis-controlled, or when
                    // Vichy has been declared.
                    if (gameInfoProvider.IsAxisCountry(gameInfoProvider.GetRegionControl(MapInfo.RegionID.Paris)) == false || gameInfoProvider.HasVichyBeenDeclared()) {
                        if (piece.CountryOwner == MapInfo.CountryID.GreatBritain) {
                            // Refused only when the target is both originally French and still
                            // French-controlled, and lies in Africa, Syria or Lebanon.
                            if (toLandRegion.OriginalCountry == MapInfo.CountryID.France && gameInfoProvider.GetRegionControl(toLandRegion.RegionID) == MapInfo.CountryID.France) {
                                if (MapInfo.IsInAfrica(toLandRegion.RegionID) || toLandRegion.RegionID == MapInfo.RegionID.Syria || toLandRegion.RegionID == MapInfo.RegionID.Lebanon) {
                                    rule = "British units may not freely enter French North Africa or French Levant, unless Paris is Axis-controlled and Vichy France was not declared. See 9.51(b).";
                                    return false;
                                }
                            }
                        }
                        else if (piece.CountryOwner == MapInfo.CountryID.France) {
                            // The same pattern in reverse for French units: the target must be
                            // originally British and still British-controlled, and lie in Africa
                            // or the listed Middle East regions.
                            if (toLandRegion.OriginalCountry == MapInfo.CountryID.GreatBritain && gameInfoProvider.GetRegionControl(toLandRegion.RegionID) == MapInfo.CountryID.GreatBritain) {
                                if (MapInfo.IsInAfrica(toLandRegion.RegionID) || toLandRegion.RegionID == MapInfo.RegionID.Sinai || toLandRegion.RegionID == MapInfo.RegionID.Transjordan || toLandRegion.RegionID == MapInfo.RegionID.SouthernIraq || toLandRegion.RegionID == MapInfo.RegionID.NorthernIraq || toLandRegion.RegionID == MapInfo.RegionID.Persia) {
                                    rule = "French units may not enter Egypt or the British Mandate, unless Paris is Axis-controlled and Vichy France was not declared. See 9.51(b).";
                                    return false;
                                }
                            }
                        }
                    }
                    // A unit leaving the USA may not end in an Axis-controlled region, except
                    // Vichy-controlled Morocco or a British home region.
                    if (fromRegion == MapInfo.RegionID.USA) {
                        if ((toRegion != MapInfo.RegionID.Morocco || gameInfoProvider.GetRegionControl(toRegion) != MapInfo.CountryID.VichyFrance) && (toLandRegion.HomeRegion != true || toLandRegion.OriginalCountry != MapInfo.CountryID.GreatBritain)) {
                            if (gameInfoProvider.IsAxisCountry(gameInfoProvider.GetRegionControl(toRegion))) {
                                rule = "Units beginning a Movement Phase in the U.S.A. may move normally using Sea-transport, except that they may neither move directly into a contested area nor conduct an amphibious invasion, unless these actions are conducted into either Vichy-controlled Morocco or the British Home Isles. See 9.37.";
                                return false;
                            }
                        }
                    }
                    // Refused both by the target's original country being the USSR and,
                    // separately, by current Soviet control of the target.
                    if (toLandRegion.OriginalCountry == MapInfo.CountryID.USSR) {
                        rule = "British/U.S. units may not operate in the U.S.S.R. See 9.33.";
                        return false;
                    }
                    if (gameInfoProvider.GetRegionControl(toRegion) == MapInfo.CountryID.USSR) {
                        rule = "British/U.S. units may not operate in Soviet-controlled territory. See 9.33.";
                        return false;
                    }
                    // When the target's original country is not a major power, every region of
                    // that country is scanned, and a Soviet block anywhere in it refuses the move,
                    // even if the target region itself holds none.
                    if (MapInfo.IsMajorPower(toLandRegion.OriginalCountry) == false) {
                        euroIterator = MapInfo.GetEuropeEngulfedRegions();
                        while (euroIterator.MoveNext()) {
                            region = (Region)euroIterator.Current;
                            if (MapInfo.IsLandRegion(region.RegionID)) {
                                landRegionToRegion = (LandRegion)region;
                                if (landRegionToRegion.OriginalCountry == toLandRegion.OriginalCountry) {
                                    foreach (Block alliedBlock in gameInfoProvider.GetRegionsAlliedBlockList(landRegionToRegion.RegionID)) {
                                        if (alliedBlock.CountryOwner == MapInfo.CountryID.USSR) {
                                            rule = "British/U.S. units may not operate in an unconquered Minor Power currently containing Soviet units. See 9.33.";
                                            return false;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Any Soviet block in the target itself refuses the move.
                    foreach (Block alliedBlock in gameInfoProvider.GetRegionsAlliedBlockList(toRegion)) {
                        if (alliedBlock.CountryOwner == MapInfo.CountryID.USSR) {
                            rule = "Soviet and Western Allied units may not enter the same Axis controlled area during any Movement Phase. See 9.28.";
                            return false;
                        }
                    }
                }
                if (piece.CountryOwner == MapInfo.CountryID.Italy) {
                    // While Italy is not at war, an Italian unit may enter only regions whose
                    // original country is Italy.
                    if (gameInfoProvider.IsNationAtWar(MapInfo.CountryID.Italy) == false) {
                        if (toLandRegion.OriginalCountry != MapInfo.CountryID.Italy) {
                            rule = "Italian units may only move between Italy, Sicily, Libya, Sardinia, and Albania, while Italy is still neutral. See 9.44.";
                            return false;
                        }
                    }
                    // Outside the southern zone, Italian pieces may go only to France or the USSR.
                    // A strategic move passing through may also cross Poland, Hungary or Rumania.
                    if (toLandRegion.WeatherZone != MapInfo.weatherZone.southernZone) {
                        if (toLandRegion.OriginalCountry != MapInfo.CountryID.France && toLandRegion.OriginalCountry != MapInfo.CountryID.USSR) {
                            if (stratMoveThrough) {
                                if (toLandRegion.OriginalCountry != MapInfo.CountryID.Poland && toLandRegion.OriginalCountry != MapInfo.CountryID.Hungary && toLandRegion.OriginalCountry != MapInfo.CountryID.Rumania) {
                                    rule = "Italian Units may only operate in the Souther Weather Zone or the Soviet Union (but may strat move through Poland,Hungary or Rumania). See 9.41.";
                                    return false;
                                }
                            }
                            else {
                                rule = "Italian Units may only operate in the Souther Weather Zone or the Soviet Union. See 9.41.";
                                return false;
                            }
                        }
                        // A French home region holding any Vichy French block in its Axis list is
                        // closed to Italian pieces.
                        if (toLandRegion.OriginalCountry == MapInfo.CountryID.France && toLandRegion.HomeRegion == true) {
                            blocksInToRegion = gameInfoProvider.GetRegionsAxisBlockList(toLandRegion.RegionID);
                            foreach (Block axisblock in blocksInToRegion) {
                                block = (Block)axisblock;
                                if (block.CountryOwner == MapInfo.CountryID.VichyFrance) {
                                    rule = "Only German Units may occupy Vichy France. See 9.527.";
                                    return false;
                                }
                            }
                        }
                        // The Soviet cap is counted only when entering the USSR from outside it;
                        // moves within the USSR skip it.
                        if (toLandRegion.OriginalCountry == MapInfo.CountryID.USSR) {
                            if (fromLandRegion.OriginalCountry != MapInfo.CountryID.USSR) {
                                // Despite their names, both counters total Italian pieces across
                                // all Soviet regions. The move is refused if 3 blocks or 1 ground
                                // support unit are already there, whatever the moving piece is.
                                // For example, with 2 blocks and 1 ground support unit present,
                                // moving in a block is refused because of the ground support unit.
                                NumberOfBlocksInRegion = 0;
                                NumberOfGSUInRegion = 0;
                                euroIterator = MapInfo.GetEuropeEngulfedRegions();
                                while (euroIterator.MoveNext()) {
                                    region = (Region)euroIterator.Current;
                                    if (MapInfo.IsLandRegion(region.RegionID)) {
                                        landRegionToRegion = (LandRegion)region;
                                        if (landRegionToRegion.OriginalCountry == MapInfo.CountryID.USSR) {
                                            foreach (Block axisBlock in gameInfoProvider.GetRegionsAxisBlockList(landRegionToRegion.RegionID)) {
                                                if (axisBlock.CountryOwner == MapInfo.CountryID.Italy) {
                                                    NumberOfBlocksInRegion += 1;
                                                }
                                            }
                                            foreach (GroundSupportUnit gsu in gameInfoProvider.GetRegionsAxisGSUList(landRegionToRegion.RegionID)) {
                                                if (gsu.CountryOwner == MapInfo.CountryID.Italy) {
                                                    NumberOfGSUInRegion += 1;
                                                }
                                            }

                                        }
                                    }
                                }
                                // A strategic move passing through is exempt from the cap.
                                if ((NumberOfBlocksInRegion >= 3 || NumberOfGSUInRegion >= 1) && !stratMoveThrough) {
                                    rule = "The Italians may only operate 3 ground units and 1 ground support unit in the Soviet Union. See 9.41.";
                                    return false;
                                }
                            }
                        }
                        // Reached only for French regions outside the southern zone, which must
                        // wait until the Allies have controlled a French region or placed a
                        // beachhead.
                        if (toLandRegion.OriginalCountry == MapInfo.CountryID.France) {
                            if (gameInfoProvider.HaveAlliesSuccessfullyControlledFranceRegionOrPlacedBeachHeadAfter1942() == false) {
                                rule = "Italian Units may only operate in the rest of France once the Allies have place a beachhead in France or control an area of continental France. See 9.41.";
                                return false;
                            }
                        }
                    }
                }
            }
            // Reached when no rule was broken, or when either region is not land; rule still holds
            // the default text.
            return true;
        }

        /// <summary>
        /// Passes false for stratMoveThrough, so the Vichy exemption for strategic moves and
        /// Italy's extra transit countries never apply here.
        /// </summary>
        public static bool IsWithinOperationLimits(IGameStateInfoProvider gameInfoProvider, MapInfo.RegionID fromRegion, MapInfo.RegionID toRegion, PlayingPiece piece, ref string rule) {
            return IsWithinOperationLimits(gameInfoProvider, fromRegion, toRegion, piece, false, ref rule);
        }

        /// <summary>
        /// Compares the node's Type attribute with each subclass's full type name from
        /// Type.ToString(), re-reading the attribute in every branch. An unmatched name throws
        /// NotImplementedException, and a missing Type attribute makes the indexer return null, so
        /// reading Value throws NullReferenceException.
        /// </summary>
        public static Move Deserialise(XmlNode node) {
            if (node.Attributes["Type"].Value == typeof(CombatMove).ToString()) {
                return CombatMove.Deserialise(node);
            } else if (node.Attributes["Type"].Value == typeof(DeploymentMove).ToString()) {
                return DeploymentMove.Deserialise(node);
            } else if (node.Attributes["Type"].Value == typeof(FleetTransferMove).ToString()) {
                return FleetTransferMove.Deserialise(node);
            } else if (node.Attributes["Type"].Value == typeof(SpendSAForRetreatWithoutRearGuard).ToString()) {
                return SpendSAForRetreatWithoutRearGuard.Deserialise(node);
            } else if (node.Attributes["Type"].Value == typeof(DeclareWarOperationMove).ToString()) {
                return DeclareWarOperationMove.Deserialise(node);
            } else if (node.Attributes["Type"].Value == typeof(MovePieceOperationalMove).ToString()) {
                return MovePieceOperationalMove.Deserialise(node);
            } else if (node.Attributes["Type"].Value == typeof(AirborneAssaultOperationalMove).ToString()) {
                return AirborneAssaultOperationalMove.Deserialise(node);
            } else if (node.Attributes["Type"].Value == typeof(SeaMoveOperationalMove).ToString()) {
                return SeaMoveOperationalMove.Deserialise(node);
            } else if (node.Attributes["Type"].Value == typeof(AmphibiousAssaultMove).ToString()) {
                return AmphibiousAssaultMove.Deserialise(node);
            } else if (node.Attributes["Type"].Value == typeof(ProductionMove).ToString()) {
                return ProductionMove.Deserialise(node);
            } else if (node.Attributes["Type"].Value == typeof(SovietUpFrontDefenseRedeploymentMove).ToString()) {
                return SovietUpFrontDefenseRedeploymentMove.Deserialise(node);
            } else if (node.Attributes["Type"].Value == typeof(StrategicMove).ToString()) {
                return StrategicMove.Deserialise(node);
            } else if (node.Attributes["Type"].Value == typeof(StratWarfareMove).ToString()) {
                return StratWarfareMove.Deserialise(node);
            } else if (node.Attributes["Type"].Value == typeof(SupplySelectionMove).ToString()) {
                return SupplySelectionMove.Deserialise(node);
            } else throw new NotImplementedException();
        }

        /// <summary>
        /// Deserialise only accepts nodes whose Type attribute equals one of the subclass type
        /// names it lists, so each subclass's node must carry that attribute in that form.
        /// </summary>
        public abstract XmlNode Serialise(XmlDocument xml);

        /// <summary>
        /// Each subclass builds the node used to show itself in the given TreeView.
        /// </summary>
        public abstract TreeNode GetMoveTreeNode(TreeView treeView);

        /// <summary>
        /// Each subclass supplies the text sent for this move in a network message.
        /// </summary>
        public abstract String GetStringForNetworkMessage();
    }
}
