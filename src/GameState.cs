/*
 * Holds the complete mutable state of a game in progress and the operations that read and change
 * it: per-country force pools, per-region land and sea states, war and conquest tables, air, naval
 * and production levels, strategic-move and special-action allowances, dated build gates and a
 * nested move history. A new instance builds empty region states and all-false country tables.
 * Setup39Campaign must then fill the pools before placing pieces, since every placement draws from
 * a pool. Moves reach the state through ProcessListOfMoves. Serialise writes the fields to XML,
 * Deserialise rebuilds a fresh instance from that same layout, and Equals compares two states
 * field by field.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Xml;

namespace EuropeEngulfed.NET
{
    /// <summary>
    /// One instance holds one game. Force pools are null until Setup39Campaign or Deserialise
    /// assigns them. On a freshly constructed state, any method that reaches a pool, such as
    /// PlaceBlockFromPoolIntoLandRegion or BuildSpecialAction, therefore fails with a
    /// NullReferenceException. Region states exist from construction, so region queries work at
    /// once.
    /// </summary>
    class GameState
    {
        /// <summary>
        /// Move history nested as game date, then phase, then sub-phase, with each leaf list in the
        /// order moves were appended. AddMoveToListOfMoves creates a missing level on demand,
        /// SerialiseGetGameStateNode flattens it back out, and MergeGameStateMoves grafts in whole
        /// date entries from another state.
        /// </summary>
        Dictionary<GameTurn.GameDate, Dictionary<GameTurn.GamePhase, Dictionary<GameTurn.GameSubPhase, List<Move>>>> listOfMoves;
        /// <summary>
        /// Returns a new outer dictionary built from the field, so adding or removing a date on the
        /// result leaves this state unchanged. The phase dictionaries and move lists inside are the
        /// same objects the state holds, so changes made through them do reach this state.
        /// </summary>
        public Dictionary<GameTurn.GameDate, Dictionary<GameTurn.GamePhase, Dictionary<GameTurn.GameSubPhase, List<Move>>>> ListOfMoves
        {
            get
            {
                return new Dictionary<GameTurn.GameDate, Dictionary<GameTurn.GamePhase, Dictionary<GameTurn.GameSubPhase, List<Move>>>>(listOfMoves);
            }
        }

        /// <summary>
        /// Most rule flags below start false on a new state. They are written as XML attributes by
        /// SerialiseGetGameStateNode, read back by Deserialise and compared in Equals, so a new
        /// flag needs code in each of those places to survive a save and load.
        /// </summary>
        bool italianMoraleHasCollapsed = false;
        bool italianHasSurrendered = false;
        /// <summary>
        /// Exposed outside only through the read-only MaginotBreached property; inside this class
        /// it is assigned only by Deserialise.
        /// </summary>
        bool maginotLineHasBeenBreached = false;

        public bool MaginotBreached
        {
            get
            {
                return maginotLineHasBeenBreached;
            }
        }

        bool vichyDeclared = false;
        public bool VichyDeclared
        {
            get
            {
                return vichyDeclared;
            }
            set
            {
                vichyDeclared = value;
            }
        }
        bool vichyFranceOffered = false;
        public bool VichyFranceOffered
        {
            get
            {
                return vichyFranceOffered;
            }
            set
            {
                vichyFranceOffered = value;
            }
        }
        /// <summary>
        /// Saved under the shorter attribute name enemyUnitsInGermany rather than the field name.
        /// Deserialise reads that same shorter name, so the two strings must stay equal.
        /// </summary>
        bool enemyUnitsHaveBeenInGermany = false;
        public bool EnemyUnitsHaveBeenInGermany
        {
            get
            {
                return enemyUnitsHaveBeenInGermany;
            }
            set
            {
                enemyUnitsHaveBeenInGermany = value;
            }
        }
        bool germanUnitHasUsedItalianSeaTransport = false;
        public bool GermanUnitHasUsedItalianSeaTransport
        {
            get
            {
                return germanUnitHasUsedItalianSeaTransport;
            }
            set
            {
                germanUnitHasUsedItalianSeaTransport = value;
            }
        }

        /// <summary>
        /// The only attribute Deserialise tolerates being absent or malformed. Its read is wrapped
        /// in a try/catch that falls back to false, so saves written without this attribute still
        /// load.
        /// </summary>
        bool ploestiRestrictionsInEffet = false;
        public bool PloestiRestrictionsInEffet
        {
            get
            {
                return ploestiRestrictionsInEffet;
            }
            set
            {
                ploestiRestrictionsInEffet = value;
            }
        }

        /// <summary>
        /// Within this class this flag, like the Vichy one below, is only stored, saved, loaded and
        /// compared; no method here derives it from countriesAtWar.
        /// </summary>
        bool germanyAndUSSRAtWarSinceBeginningOfTurn = false;
        public bool GermanyAndUSSRAtWarSinceBeginningOfTurn
        {
            get
            {
                return germanyAndUSSRAtWarSinceBeginningOfTurn;
            }
            set
            {
                germanyAndUSSRAtWarSinceBeginningOfTurn = value;
            }
        }

        bool vichyFranceAtWarSinceBeginningOfTurn = false;
        public bool VichyFranceAtWarSinceBeginningOfTurn
        {
            get
            {
                return vichyFranceAtWarSinceBeginningOfTurn;
            }
            set
            {
                vichyFranceAtWarSinceBeginningOfTurn = value;
            }
        }

        bool freefrench1944UnitsAddedToUSForcePool = false;
        public bool Freefrench1944UnitsAddedToUSForcePool
        {
            get
            {
                return freefrench1944UnitsAddedToUSForcePool;
            }
            set
            {
                freefrench1944UnitsAddedToUSForcePool = value;
            }
        }

        /// <summary>
        /// Penalty subtracted from Germany's base allowance of 7 when
        /// ResetStratMoveForCountry(Germany) runs; for example, a value of 2 gives 5 moves.
        /// ResetStratMoves sets it back to 0, so it has to be set after that call and before the
        /// per-country reset for it to take effect.
        /// </summary>
        int stratWarfareEffectOnGermanStratMoves = 0;
        public int StratWarfareEffectOnGermanStratMoves
        {
            get
            {
                return stratWarfareEffectOnGermanStratMoves;
            }
            set
            {
                stratWarfareEffectOnGermanStratMoves = value;
            }
        }

        /// <summary>
        /// Zeroed by ResetStratMoves along with the two strategic-warfare penalties; within this
        /// class it is otherwise only saved, loaded and compared.
        /// </summary>
        int operationOverlordEffectOnGermanStratMoves = 0;
        public int OperationOverlordEffectOnGermanStratMoves
        {
            get
            {
                return operationOverlordEffectOnGermanStratMoves;
            }
            set
            {
                operationOverlordEffectOnGermanStratMoves = value;
            }
        }

        /// <summary>
        /// Penalty shared by Britain and the USA. ResetStratMoveForCountry subtracts it from each
        /// one's base of 4 and clamps at 0, so a value of 5 leaves both with 0 moves, not −1.
        /// </summary>
        int stratWarfareEffectOnWAlliesStratMoves = 0;
        public int StratWarfareEffectOnWAlliesStratMoves
        {
            get
            {
                return stratWarfareEffectOnWAlliesStratMoves;
            }
            set
            {
                stratWarfareEffectOnWAlliesStratMoves = value;
            }
        }

        /// <summary>
        /// The field is public as well as wrapped by the property below, so code can change it
        /// either way; both reach the same storage.
        /// </summary>
        public bool lastTurnOperationOverlordLaunched = false;
        public bool LastTurnOperationOverlordLaunched
        {
            get
            {
                return lastTurnOperationOverlordLaunched;
            }
            set
            {
                lastTurnOperationOverlordLaunched = value;
            }
        }

        bool novgorodHasFallen = false;
        public bool NovgorodHasFallen
        {
            get
            {
                return novgorodHasFallen;
            }
            set
            {
                novgorodHasFallen = value;
            }
        }

        bool leningradHasFallen = false;
        public bool LeningradHasFallen
        {
            get
            {
                return leningradHasFallen;
            }
            set
            {
                leningradHasFallen = value;
            }
        }

        bool alliesSuccessfulControlOfFranceRegionOrBeachHeadAfter1942 = false;
        public bool AlliesSuccessfulControlOfFranceRegionOrBeachHeadAfter1942
        {
            get
            {
                return alliesSuccessfulControlOfFranceRegionOrBeachHeadAfter1942;
            }
            set
            {
                alliesSuccessfulControlOfFranceRegionOrBeachHeadAfter1942 = value;
            }
        }

        /// <summary>
        /// The property is named Built while the field and its XML attribute use Build; Deserialise
        /// reads the attribute name numSovietHeavyFortificationsBuild.
        /// </summary>
        int numSovietHeavyFortificationsBuild = 0;
        public int SovietHeavyFortificationsBuilt
        {
            get
            {
                return numSovietHeavyFortificationsBuild;
            }
            set
            {
                numSovietHeavyFortificationsBuild = value;
            }
        }

        /// <summary>
        /// Setup39Campaign seeds this with Germany. It is saved by enum member name, so renaming a
        /// CountryID member would stop older saves from loading this value.
        /// </summary>
        MapInfo.CountryID lastAxisMinorToReceiveFreeStep;
        public MapInfo.CountryID LastAxisMinorToReceiveFreeStep
        {
            get
            {
                return lastAxisMinorToReceiveFreeStep;
            }
            set
            {
                lastAxisMinorToReceiveFreeStep = value;
            }
        }

        /* number of the various Special Actions the players have available to use (when loaded). */
        uint numPolishSpecialActions = 0;
        uint numTurkishSpecialActions = 0;
        uint numSpanishSpecialActions = 0;
        uint numYugoslaviaSpecialActions = 0;
        /// <summary>
        /// Each count is how many special-action counters a power holds ready to spend.
        /// BuildSpecialAction raises one only when the matching pool yields a counter, and
        /// SpendSpecialAction lowers it while handing the counter back. A counter therefore moves
        /// between pool and holder rather than being created or destroyed by these two methods.
        /// </summary>
        uint numGermanSpecialActions = 0;
        uint numItalianSpecialActions = 0;
        uint numFrenchSpecialActions = 0;
        uint numUKSpecialActions = 0;
        uint numUSSRSpecialActions = 0;
        uint numUSSpecialActions = 0;

        /* number of the Strategic Moves the players have available to use. */
        int numFrenchStratMoves = 2;
        /// <summary>
        /// These initial allowances, France's included, are the same values ResetStratMoves assigns
        /// when Moscow is not under Axis control; SpendStratMoveForCountry counts them down during
        /// a turn.
        /// </summary>
        int numBritishStratMoves = 4;
        int numUSStratMoves = 4;
        int numUSSRStratMoves = 5;
        int numGermanStratMoves = 7;
        int numItalianStratMoves = 2;

        /* Current WERPs  */
        int currentGermanWERPProduction = 0;
        /// <summary>
        /// Production totals carry no range check. The Current...WERPs properties in the production
        /// region read and write them directly, and they travel through XML as attributes.
        /// </summary>
        int currentItalianWERPProduction = 0;
        int currentUKWERPProduction = 0;
        int currentFrenchWERPProduction = 0;
        int currentUSWERPProduction = 0;
        int currentUSSRWERPProduction = 0;

        /// <summary>
        /// Next cabinet reshuffle, UK Fleet Point build allowed.
        /// </summary>
        GameTurn.GameDate nextBritishFleetAllowed;
        /// <summary>
        /// Next cabinet reshuffle, French Fleet Point build allowed.
        /// </summary>
        GameTurn.GameDate nextFrenchFleetAllowed;
        /// <summary>
        /// Next cabinet reshuffle, Italian Fleet Point build allowed.
        /// </summary>
        GameTurn.GameDate nextItalianFleetAllowed;
        /// <summary>
        /// Next cabinet reshuffle, Russian Fleet Point build allowed.
        /// </summary>
        GameTurn.GameDate nextRussianFleetAllowed;
        /// <summary>
        /// Next cabinet reshuffle, German Fleet Point build allowed.
        /// </summary>
        GameTurn.GameDate nextGermanFleetAllowed;
        /// <summary>
        /// Next cabinet reshuffle, US Fleet Point build allowed.
        /// </summary>
        GameTurn.GameDate nextUSFleetAllowed;
        /// <summary>
        /// Next cabinet reshuffle, ASW point build allowed.
        /// </summary>
        GameTurn.GameDate nextASWAllowed;
        /// <summary>
        /// Next cabinet reshuffle, British FLAK point build allowed.
        /// </summary>
        GameTurn.GameDate nextBritishFlakAllowed;
        /// <summary>
        /// Next cabinet reshuffle, German FLAK point build allowed.
        /// </summary>
        GameTurn.GameDate nextGermanFlakAllowed;

        /// <summary>
        /// Created by the constructor and replaced wholesale by Deserialise. The Build methods read
        /// its CurrentGameDate to decide whether a build gate has opened.
        /// </summary>
        GameTurn currentGameTurn;
        public GameTurn CurrentGameTurn
        {
            get
            {
                return currentGameTurn;
            }
        }
        /// <summary>
        /// Backing field for UBOATPoints. Setup39Campaign and Deserialise write it directly,
        /// bypassing the property's 60-point ceiling.
        /// </summary>
        uint UBoatPoints;
        public uint UBOATPoints
        {
            get
            {
                return UBoatPoints;
            }
            set
            {
                // Values above 60, the same figure as MAX_UBOATS, throw InvalidOperationException
                // and leave the stored value unchanged. The type is uint, so no lower check is
                // needed.
                if (value <= 60)
                    UBoatPoints = value;
                else
                    throw new InvalidOperationException();
            }
        }
        /// <summary>
        /// Read-only from outside. BuildASWLevel raises it one step at a time up to MAX_ASW, while
        /// Setup39Campaign and Deserialise assign it directly.
        /// </summary>
        uint ASWLevel;
        public uint ASWLEVEL
        {
            get
            {
                return ASWLevel;
            }
        }
        /// <summary>
        /// German flak level. It is raised only through BuildGermanFlakLevel, capped by MAX_FLAK,
        /// and Setup39Campaign leaves it at the constructor's 0.
        /// </summary>
        uint germanFlakLevel;
        public uint GermanFlakLevel
        {
            get
            {
                return germanFlakLevel;
            }
        }
        uint germanFighterPoints;
        public uint GermanFighterPoints
        {
            get
            {
                return germanFighterPoints;
            }
            set
            {
                // The same 30-point ceiling guards the fighter, bomber and rocket setters below.
                // Each throws InvalidOperationException and keeps the old value when the ceiling
                // is exceeded.
                if (value <= 30)
                    germanFighterPoints = value;
                else
                    throw new InvalidOperationException();
            }
        }
        uint germanBomberPoints;
        public uint GermanBomberPoints
        {
            get
            {
                return germanBomberPoints;
            }
            set
            {
                if (value <= 30)
                    germanBomberPoints = value;
                else
                    throw new InvalidOperationException();
            }
        }
        /// <summary>
        /// Western Allied flak level, raised only through BuildBritishFlakLevel up to MAX_FLAK;
        /// Setup39Campaign starts it at 1.
        /// </summary>
        uint westernAlliedFlakLevel;
        public uint WesternAlliedFlakLevel
        {
            get
            {
                return westernAlliedFlakLevel;
            }
        }
        uint westernAlliedFighterPoints;
        public uint WesternAlliedFighterPoints
        {
            get
            {
                return westernAlliedFighterPoints;
            }
            set
            {
                if (value <= 30)
                    westernAlliedFighterPoints = value;
                else
                    throw new InvalidOperationException();
            }
        }
        uint westernAlliedBomberPoints;
        public uint WesternAlliedBomberPoints
        {
            get
            {
                return westernAlliedBomberPoints;
            }
            set
            {
                if (value <= 30)
                    westernAlliedBomberPoints = value;
                else
                    throw new InvalidOperationException();
            }
        }
        uint V1RocketLevel;
        public uint V1ROCKETLevel
        {
            get
            {
                return V1RocketLevel;
            }
            set
            {
                if (value <= 30)
                    V1RocketLevel = value;
                else
                    throw new InvalidOperationException();
            }
        }
        uint V2RocketLevel;
        public uint V2ROCKETLevel
        {
            get
            {
                return V2RocketLevel;
            }
            set
            {
                if (value <= 30)
                    V2RocketLevel = value;
                else
                    throw new InvalidOperationException();
            }
        }
        /// <summary>
        /// Returns the raw German count, as the Italian property below does for Italy.
        /// GetNumSpecialActions, by contrast, reports 0 once a country is conquered.
        /// </summary>
        public uint GermanSpecialActions
        {
            get
            {
                return numGermanSpecialActions;
            }
        }
        public uint ItalianSpecialActions
        {
            get
            {
                return numItalianSpecialActions;
            }
        }
        public bool ItalianMoraleHasCollapsed
        {
            get
            {
                return italianMoraleHasCollapsed;
            }
            set
            {
                this.italianMoraleHasCollapsed = value;
            }
        }
        public bool ItalianHasSurrendered
        {
            get
            {
                return italianHasSurrendered;
            }
            set
            {
                italianHasSurrendered = true;
            }
        }
        /// <summary>
        /// The build-gate properties below are read-only. The gates move only in the Build methods,
        /// Setup39Campaign and Deserialise.
        /// </summary>
        public GameTurn.GameDate NextGermanFleetAllowed
        {
            get
            {
                return nextGermanFleetAllowed;
            }
        }
        public GameTurn.GameDate NextItalianFleetAllowed
        {
            get
            {
                return nextItalianFleetAllowed;
            }
        }
        public GameTurn.GameDate NextGermanFlakAllowed
        {
            get
            {
                return nextGermanFlakAllowed;
            }
        }
        public GameTurn.GameDate NextUKFleetAllowed
        {
            get
            {
                return nextBritishFleetAllowed;
            }
        }
        public GameTurn.GameDate NextFrenchFleetAllowed
        {
            get
            {
                return nextFrenchFleetAllowed;
            }
        }
        public GameTurn.GameDate NextUSSRFleetAllowed
        {
            get
            {
                return nextRussianFleetAllowed;
            }
        }
        public GameTurn.GameDate NextUSAFleetAllowed
        {
            get
            {
                return nextUSFleetAllowed;
            }
        }
        /// <summary>
        /// Returns the British flak gate used by BuildBritishFlakLevel; the German flak gate has
        /// its own property above.
        /// </summary>
        public GameTurn.GameDate NextFlakAllowed
        {
            get
            {
                return nextBritishFlakAllowed;
            }
        }
        public GameTurn.GameDate NextASWAllowed
        {
            get
            {
                return nextASWAllowed;
            }
        }
        /// <summary>
        /// Date of the Soviet emergency conscription. Setup39Campaign stores SepOct39 here, and
        /// RussianConscriptionHasBeenTaken treats that value as meaning no conscription has
        /// happened.
        /// </summary>
        GameTurn.GameDate russianEmergencyConscriptionTaken;
        public GameTurn.GameDate RussianEmergencyConscriptionTaken
        {
            get
            {
                return russianEmergencyConscriptionTaken;
            }
            set
            {
                russianEmergencyConscriptionTaken = value;
            }
        }

        public bool RussianConscriptionHasBeenTaken
        {
            get
            {
                // Any stored date other than SepOct39 reads as taken; for example, MarApr42 gives
                // true. A freshly constructed state holds the enum's zero value until
                // Setup39Campaign or Deserialise sets the field.
                return (russianEmergencyConscriptionTaken != GameTurn.GameDate.SepOct39);
            }
        }
        
        /// <summary>
        /// Public limits. In this class MAX_ASW and MAX_FLAK gate the Build methods. The property
        /// setters above use literal ceilings of 60 and 30, equal to MAX_UBOATS and to the fighter,
        /// bomber and rocket maxima.
        /// </summary>
        public const int MAX_UBOATS = 60;
        public const int MAX_UBOATS_IN_A_TURN = 8;
        public const int MAX_FLAK = 4;
        public const int MAX_FIGHTERS = 30;
        public const int MAX_ASW = 7;
        public const int MAX_BOMBERS = 30;
        public const int MAX_V1 = 30;
        public const int MAX_V2 = 30;

        /// <summary>
        /// Per-country tables. The constructor fills countriesAtWar and countriesConquered with
        /// false for every CountryID, so lookups there never miss. countriesJoinedAllies starts
        /// with only seven minors and is read by IsAlliedCountry and IsAxisCountry for countries
        /// their switches do not list.
        /// </summary>
        Dictionary<MapInfo.CountryID, bool> countriesConquered;
        Dictionary<MapInfo.CountryID, bool> countriesAtWar;
        Dictionary<MapInfo.CountryID, bool> countriesJoinedAllies;

        /// <summary>
        /// Clear is pinned to 0, so default(Weather) is Clear. Weather values are saved and loaded
        /// by member name, so renaming a member breaks existing saves while reordering members does
        /// not.
        /// </summary>
        public enum Weather
        {
            Clear = 0,
            LightMud,
            Mud,
            Snow
        };

        /// <summary>
        /// One weather value per zone; GetCurrentWeatherAtRegion maps a land region to its zone
        /// through MapInfo and returns the matching value.
        /// </summary>
        Weather currentWesternZoneWeather;
        public Weather CurrentWesternZoneWeather
        {
            get
            {
                return currentWesternZoneWeather;
            }
            set
            {
                currentWesternZoneWeather = value;
            }
        }

        Weather currentEasternZoneWeather;
        public Weather CurrentEasternZoneWeather
        {
            get
            {
                return currentEasternZoneWeather;
            }
            set
            {
                currentEasternZoneWeather = value;
            }
        }

        Weather currentSouthernZoneWeather;
        public Weather CurrentSouthernZoneWeather
        {
            get
            {
                return currentSouthernZoneWeather;
            }
            set
            {
                currentSouthernZoneWeather = value;
            }
        }

        /// <summary>
        /// Tells a consumer of ForcePoolAdjustment what to do. newBlockInForcePool carries a block,
        /// while the two special-action kinds carry null in blockToAdd, so blockToAdd must not be
        /// touched before checking the kind.
        /// </summary>
        public enum ForcePoolAjustmentType
        {
            newBlockInForcePool = 0,
            newSpecialActionInForcePool,
            specialActionRemoval
        }

        /// <summary>
        /// One scheduled change to a country's pool: the date it applies, the country it belongs
        /// to, its kind and, for block additions only, the block to add.
        /// </summary>
        public struct ForcePoolAdjustment
        {
            public GameTurn.GameDate gameDate;
            public MapInfo.CountryID country;
            public ForcePoolAjustmentType forcePoolAjustmentType;
            public Block blockToAdd;

            public ForcePoolAdjustment(GameTurn.GameDate gameDate,
                                     MapInfo.CountryID country,
                                     ForcePoolAjustmentType forcePoolAjustmentType,
                                     Block blockToAdd)
            {
                this.gameDate = gameDate;
                this.country = country;
                this.forcePoolAjustmentType = forcePoolAjustmentType;
                this.blockToAdd = blockToAdd;
            }
        }
        /// <summary>
        /// Static schedule of dated pool changes, listed in ascending date order from JanFeb40 to
        /// JanFeb45. The Block objects are created once when the class loads, so every caller of
        /// GetListOfForcePoolAdjustments receives references to the same instances. Changing a
        /// returned block changes it for later callers too.
        /// </summary>
        static ForcePoolAdjustment[] forcePoolAdjustments = {
            new ForcePoolAdjustment(GameTurn.GameDate.JanFeb40,
                MapInfo.CountryID.Germany,
                ForcePoolAjustmentType.newBlockInForcePool,
                new EliteArmorBlock(MapInfo.CountryID.Germany, 3)),
            new ForcePoolAdjustment(GameTurn.GameDate.JanFeb41,
                MapInfo.CountryID.Germany,
                ForcePoolAjustmentType.newBlockInForcePool,
                new EliteArmorBlock(MapInfo.CountryID.Germany, 4)),
            new ForcePoolAdjustment(GameTurn.GameDate.JanFeb42,
                MapInfo.CountryID.Germany,
                ForcePoolAjustmentType.newBlockInForcePool,
                new EliteArmorBlock(MapInfo.CountryID.Germany, 4)),
            new ForcePoolAdjustment(GameTurn.GameDate.JanFeb42,
                MapInfo.CountryID.Germany,
                ForcePoolAjustmentType.newBlockInForcePool,
                new EliteInfantryBlock(MapInfo.CountryID.Germany, 4)),
            new ForcePoolAdjustment(GameTurn.GameDate.JanFeb42,
                MapInfo.CountryID.Germany,
                ForcePoolAjustmentType.specialActionRemoval,
                null),
            new ForcePoolAdjustment(GameTurn.GameDate.JanFeb42,
                MapInfo.CountryID.USSR,
                ForcePoolAjustmentType.newBlockInForcePool,
                new InfantryBlock(MapInfo.CountryID.USSR, 4)),
            new ForcePoolAdjustment(GameTurn.GameDate.JanFeb42,
                MapInfo.CountryID.USSR,
                ForcePoolAjustmentType.newBlockInForcePool,
                new InfantryBlock(MapInfo.CountryID.USSR, 4)),
            new ForcePoolAdjustment(GameTurn.GameDate.JanFeb42,
                MapInfo.CountryID.USSR,
                ForcePoolAjustmentType.newBlockInForcePool,
                new InfantryBlock(MapInfo.CountryID.USSR, 4)),
            new ForcePoolAdjustment(GameTurn.GameDate.JanFeb42,
                MapInfo.CountryID.USSR,
                ForcePoolAjustmentType.newBlockInForcePool,
                new InfantryBlock(MapInfo.CountryID.USSR, 4)),
            new ForcePoolAdjustment(GameTurn.GameDate.JanFeb42,
                MapInfo.CountryID.USSR,
                ForcePoolAjustmentType.newBlockInForcePool,
                new InfantryBlock(MapInfo.CountryID.USSR, 4)),
            new ForcePoolAdjustment(GameTurn.GameDate.JanFeb42,
                MapInfo.CountryID.USSR,
                ForcePoolAjustmentType.newBlockInForcePool,
                new InfantryBlock(MapInfo.CountryID.USSR, 4)),
            new ForcePoolAdjustment(GameTurn.GameDate.JanFeb42,
                MapInfo.CountryID.USSR,
                ForcePoolAjustmentType.newBlockInForcePool,
                new CavalryBlock(MapInfo.CountryID.USSR, 3)),
            new ForcePoolAdjustment(GameTurn.GameDate.JanFeb42,
                MapInfo.CountryID.USSR,
                ForcePoolAjustmentType.newBlockInForcePool,
                new CavalryBlock(MapInfo.CountryID.USSR, 3)),
            new ForcePoolAdjustment(GameTurn.GameDate.JanFeb42,
                MapInfo.CountryID.USSR,
                ForcePoolAjustmentType.newBlockInForcePool,
                new CavalryBlock(MapInfo.CountryID.USSR, 3)),
            new ForcePoolAdjustment(GameTurn.GameDate.JanFeb42,
                MapInfo.CountryID.USSR,
                ForcePoolAjustmentType.newBlockInForcePool,
                new ArmorBlock(MapInfo.CountryID.USSR, 4)),
            new ForcePoolAdjustment(GameTurn.GameDate.JanFeb42,
                MapInfo.CountryID.USSR,
                ForcePoolAjustmentType.newBlockInForcePool,
                new ArmorBlock(MapInfo.CountryID.USSR, 4)),
            new ForcePoolAdjustment(GameTurn.GameDate.JanFeb42,
                MapInfo.CountryID.USSR,
                ForcePoolAjustmentType.newBlockInForcePool,
                new ArmorBlock(MapInfo.CountryID.USSR, 4)),
            new ForcePoolAdjustment(GameTurn.GameDate.JanFeb42,
                MapInfo.CountryID.USSR,
                ForcePoolAjustmentType.newBlockInForcePool,
                new ArmorBlock(MapInfo.CountryID.USSR, 4)),
            new ForcePoolAdjustment(GameTurn.GameDate.JanFeb42,
                MapInfo.CountryID.USSR,
                ForcePoolAjustmentType.newBlockInForcePool,
                new ArmorBlock(MapInfo.CountryID.USSR, 4)),
            new ForcePoolAdjustment(GameTurn.GameDate.JanFeb42,
                MapInfo.CountryID.USSR,
                ForcePoolAjustmentType.newBlockInForcePool,
                new ArmorBlock(MapInfo.CountryID.USSR, 4)),
            new ForcePoolAdjustment(GameTurn.GameDate.JanFeb42,
                MapInfo.CountryID.GreatBritain,
                ForcePoolAjustmentType.newBlockInForcePool,
                new InfantryBlock(MapInfo.CountryID.GreatBritain, 4)),
           new ForcePoolAdjustment(GameTurn.GameDate.JanFeb43,
                MapInfo.CountryID.USA,
                ForcePoolAjustmentType.newBlockInForcePool,
                new AirborneBlock(MapInfo.CountryID.USA, 3)),
            new ForcePoolAdjustment(GameTurn.GameDate.JanFeb43,
                MapInfo.CountryID.USA,
                ForcePoolAjustmentType.newSpecialActionInForcePool,
                null),
            new ForcePoolAdjustment(GameTurn.GameDate.JanFeb43,
                MapInfo.CountryID.Germany,
                ForcePoolAjustmentType.newBlockInForcePool,
                new EliteArmorBlock(MapInfo.CountryID.Germany, 4)),
            new ForcePoolAdjustment(GameTurn.GameDate.JanFeb43,
                MapInfo.CountryID.Germany,
                ForcePoolAjustmentType.newBlockInForcePool,
                new EliteArmorBlock(MapInfo.CountryID.Germany, 4)),
            new ForcePoolAdjustment(GameTurn.GameDate.JanFeb43,
                MapInfo.CountryID.Germany,
                ForcePoolAjustmentType.newBlockInForcePool,
                new EliteInfantryBlock(MapInfo.CountryID.Germany, 4)),
            new ForcePoolAdjustment(GameTurn.GameDate.JanFeb43,
                MapInfo.CountryID.USSR,
                ForcePoolAjustmentType.newBlockInForcePool,
                new EliteArmorBlock(MapInfo.CountryID.USSR, 4)),
            new ForcePoolAdjustment(GameTurn.GameDate.JanFeb43,
                MapInfo.CountryID.USSR,
                ForcePoolAjustmentType.newSpecialActionInForcePool,
                null),
            new ForcePoolAdjustment(GameTurn.GameDate.JanFeb43,
                MapInfo.CountryID.GreatBritain,
                ForcePoolAjustmentType.newBlockInForcePool,
                new InfantryBlock(MapInfo.CountryID.GreatBritain, 4)),
             new ForcePoolAdjustment(GameTurn.GameDate.JanFeb43,
                MapInfo.CountryID.GreatBritain,
                ForcePoolAjustmentType.newBlockInForcePool,
                new ArmorBlock(MapInfo.CountryID.GreatBritain, 4)),
             new ForcePoolAdjustment(GameTurn.GameDate.JanFeb43,
                MapInfo.CountryID.GreatBritain,
                ForcePoolAjustmentType.newBlockInForcePool,
                new AirborneBlock(MapInfo.CountryID.GreatBritain, 3)),
              new ForcePoolAdjustment(GameTurn.GameDate.JanFeb44,
                MapInfo.CountryID.USA,
                ForcePoolAjustmentType.newBlockInForcePool,
                new AirborneBlock(MapInfo.CountryID.USA, 2)),
              new ForcePoolAdjustment(GameTurn.GameDate.JanFeb44,
                MapInfo.CountryID.USA,
                ForcePoolAjustmentType.newBlockInForcePool,
                new AirborneBlock(MapInfo.CountryID.USA, 2)),
             new ForcePoolAdjustment(GameTurn.GameDate.JanFeb44,
                MapInfo.CountryID.USA,
                ForcePoolAjustmentType.newSpecialActionInForcePool,
                null),
             new ForcePoolAdjustment(GameTurn.GameDate.JanFeb44,
                MapInfo.CountryID.Germany,
                ForcePoolAjustmentType.newBlockInForcePool,
                new EliteArmorBlock(MapInfo.CountryID.Germany, 4)),
             new ForcePoolAdjustment(GameTurn.GameDate.JanFeb44,
                MapInfo.CountryID.Germany,
                ForcePoolAjustmentType.newBlockInForcePool,
                new EliteInfantryBlock(MapInfo.CountryID.Germany, 4)),
             new ForcePoolAdjustment(GameTurn.GameDate.JanFeb44,
                MapInfo.CountryID.Germany,
                ForcePoolAjustmentType.newBlockInForcePool,
                new EliteInfantryBlock(MapInfo.CountryID.Germany, 4)),
             new ForcePoolAdjustment(GameTurn.GameDate.JanFeb44,
                MapInfo.CountryID.Germany,
                ForcePoolAjustmentType.newBlockInForcePool,
                new MilitiaBlock(MapInfo.CountryID.Germany, 2)),
             new ForcePoolAdjustment(GameTurn.GameDate.JanFeb44,
                MapInfo.CountryID.Germany,
                ForcePoolAjustmentType.newBlockInForcePool,
                new MilitiaBlock(MapInfo.CountryID.Germany, 2)),
             new ForcePoolAdjustment(GameTurn.GameDate.JanFeb44,
                MapInfo.CountryID.Germany,
                ForcePoolAjustmentType.newBlockInForcePool,
                new MilitiaBlock(MapInfo.CountryID.Germany, 2)),
             new ForcePoolAdjustment(GameTurn.GameDate.JanFeb44,
                MapInfo.CountryID.Germany,
                ForcePoolAjustmentType.newBlockInForcePool,
                new MilitiaBlock(MapInfo.CountryID.Germany, 2)),
             new ForcePoolAdjustment(GameTurn.GameDate.JanFeb44,
                MapInfo.CountryID.Germany,
                ForcePoolAjustmentType.newBlockInForcePool,
                new MilitiaBlock(MapInfo.CountryID.Germany, 2)),
             new ForcePoolAdjustment(GameTurn.GameDate.JanFeb44,
                MapInfo.CountryID.Germany,
                ForcePoolAjustmentType.newBlockInForcePool,
                new MilitiaBlock(MapInfo.CountryID.Germany, 2)),
              new ForcePoolAdjustment(GameTurn.GameDate.JanFeb44,
                MapInfo.CountryID.Germany,
                ForcePoolAjustmentType.newBlockInForcePool,
                new MilitiaBlock(MapInfo.CountryID.Germany, 1)),
              new ForcePoolAdjustment(GameTurn.GameDate.JanFeb44,
                MapInfo.CountryID.Germany,
                ForcePoolAjustmentType.newBlockInForcePool,
                new MilitiaBlock(MapInfo.CountryID.Germany, 1)),
              new ForcePoolAdjustment(GameTurn.GameDate.JanFeb44,
                MapInfo.CountryID.Germany,
                ForcePoolAjustmentType.newBlockInForcePool,
                new MilitiaBlock(MapInfo.CountryID.Germany, 1)),
            new ForcePoolAdjustment(GameTurn.GameDate.JanFeb44,
                MapInfo.CountryID.Germany,
                ForcePoolAjustmentType.newBlockInForcePool,
                new MilitiaBlock(MapInfo.CountryID.Germany, 1)),
            new ForcePoolAdjustment(GameTurn.GameDate.JanFeb44,
                MapInfo.CountryID.Germany,
                ForcePoolAjustmentType.specialActionRemoval,
                null),
             new ForcePoolAdjustment(GameTurn.GameDate.JanFeb44,
                MapInfo.CountryID.USSR,
                ForcePoolAjustmentType.newBlockInForcePool,
                new EliteArmorBlock(MapInfo.CountryID.USSR, 4)),
             new ForcePoolAdjustment(GameTurn.GameDate.JanFeb44,
                MapInfo.CountryID.USSR,
                ForcePoolAjustmentType.newSpecialActionInForcePool,
                null),
            new ForcePoolAdjustment(GameTurn.GameDate.JanFeb44,
                MapInfo.CountryID.GreatBritain,
                ForcePoolAjustmentType.newBlockInForcePool,
                new AirborneBlock(MapInfo.CountryID.GreatBritain, 2)),
            new ForcePoolAdjustment(GameTurn.GameDate.JanFeb45,
                MapInfo.CountryID.USSR,
                ForcePoolAjustmentType.newBlockInForcePool,
                new EliteArmorBlock(MapInfo.CountryID.USSR, 4)),
        };

        /// <summary>
        /// Filters the static schedule to one date and one side. The Axis player receives only
        /// German entries; every other player type receives all non-German entries. For example,
        /// JanFeb43 gives the Axis player 3 entries (two elite armor and one elite infantry) and
        /// the other side 7.
        /// </summary>
        public static List<ForcePoolAdjustment> GetListOfForcePoolAdjustments(GameController.playerType player, GameTurn.GameDate gameDate)
        {
            List<ForcePoolAdjustment> returnList = new List<ForcePoolAdjustment>();
            foreach (ForcePoolAdjustment forcePoolAdjestment in forcePoolAdjustments)
            {
                // Only an exact date match is kept, so a date with no scheduled entries yields an
                // empty list; callers must ask once per date to see each entry.
                if (forcePoolAdjestment.gameDate == gameDate)
                {
                    // The schedule names only Germany, the USSR, Great Britain and the USA, so
                    // this split sends German entries to the Axis and the rest to the other
                    // player.
                    if (player == GameController.playerType.AxisPlayer)
                    {
                        if (forcePoolAdjestment.country == MapInfo.CountryID.Germany)
                            returnList.Add(forcePoolAdjestment);
                    }
                    else
                    {
                        // The non-German test means any player type other than AxisPlayer receives
                        // the Allied entries.
                        if (forcePoolAdjestment.country != MapInfo.CountryID.Germany)
                            returnList.Add(forcePoolAdjestment);
                    }
                }
            }
            return returnList;
        }

        #region ForcePools
        /// <summary>
        /// One pool per country that fields pieces. GetForcePoolForCountry maps a CountryID to one
        /// of these, with VichyFrance sharing the French pool; BuildSpecialAction and
        /// SpendSpecialAction use the fields directly.
        /// </summary>
        ForcePool germanForcePool;
        ForcePool frenchForcePool;
        ForcePool britishForcePool;
        ForcePool bulgariaForcePool;
        ForcePool finlandForcePool;
        ForcePool hungaryForcePool;
        ForcePool rumaniaForcePool;
        ForcePool italianForcePool;
        ForcePool sovietForcePool;
        ForcePool USForcePool;
        ForcePool belgiumForcePool;
        ForcePool denmarkForcePool;
        ForcePool greeceForcePool;
        ForcePool theNetherLandsForcePool;
        ForcePool norwayForcePool;
        ForcePool polandForcePool;
        ForcePool portugalForcePool;
        ForcePool spainForcePool;
        ForcePool swedenForcePool;
        ForcePool switzerlandForcePool;
        ForcePool turkeyForcePool;
        ForcePool yugolaviaForcePool;
        #endregion

        /// <summary>
        /// Every land and sea region state, built in the constructor from the RegionID enum.
        /// GetRegionState searches it linearly and Deserialise may reorder it, so no code should
        /// rely on list position.
        /// </summary>
        List<RegionState> regions;

        #region Minor Force Pool Behaviour

        /// <summary>
        /// Template line-ups handed out by GetListOfPlayingPiecesToDeploy when a minor power or
        /// Vichy France enters play. They are separate static pieces, not drawn from the force
        /// pools. For most neutral minors the array mirrors the pool's composition, while Bulgaria,
        /// Finland, Hungary and Rumania have fewer pieces here than in their pools.
        /// </summary>
        static PlayingPiece[] vichyFranceSetup = {new InfantryBlock(MapInfo.CountryID.VichyFrance, 2),
                                                   new InfantryBlock(MapInfo.CountryID.VichyFrance, 2),
                                                   new InfantryBlock(MapInfo.CountryID.VichyFrance, 2)};
        static PlayingPiece[] belgiumSetup = {new InfantryBlock(MapInfo.CountryID.Belgium, 3),
                                              new InfantryBlock(MapInfo.CountryID.Belgium, 2)};
        static PlayingPiece[] denmarkSetup = {new InfantryBlock(MapInfo.CountryID.Denmark, 1, 2)};
        static PlayingPiece[] greeceSetup = {new InfantryBlock(MapInfo.CountryID.Greece, 3),
                                             new InfantryBlock(MapInfo.CountryID.Greece, 3),
                                             new InfantryBlock(MapInfo.CountryID.Greece, 3),
                                             new InfantryBlock(MapInfo.CountryID.Greece, 2)};
        static PlayingPiece[] netherlandsSetup = {new InfantryBlock(MapInfo.CountryID.Netherlands, 2)};
        static PlayingPiece[] norwaySetup = {new InfantryBlock(MapInfo.CountryID.Norway, 2),
                                             new InfantryBlock(MapInfo.CountryID.Norway, 2)};
        static PlayingPiece[] portugalSetup = {new InfantryBlock(MapInfo.CountryID.Portugal, 3)};
        static PlayingPiece[] spainSetup = {new ArmorBlock(MapInfo.CountryID.Spain, 2),
                                            new InfantryBlock(MapInfo.CountryID.Spain, 3),
                                            new InfantryBlock(MapInfo.CountryID.Spain, 3),
                                            new InfantryBlock(MapInfo.CountryID.Spain, 3),
                                            new InfantryBlock(MapInfo.CountryID.Spain, 3),
                                            new InfantryBlock(MapInfo.CountryID.Spain, 2),
                                            new InfantryBlock(MapInfo.CountryID.Spain, 2),
                                            new InfantryBlock(MapInfo.CountryID.Spain, 2)};
        static PlayingPiece[] swedenSetup = {new InfantryBlock(MapInfo.CountryID.Sweden, 3),
                                             new InfantryBlock(MapInfo.CountryID.Sweden, 3),
                                             new InfantryBlock(MapInfo.CountryID.Sweden, 3),
                                             new InfantryBlock(MapInfo.CountryID.Sweden, 2),
                                             new InfantryBlock(MapInfo.CountryID.Sweden, 2)};
        static PlayingPiece[] switzerlandSetup = {new InfantryBlock(MapInfo.CountryID.Switzerland, 3),
                                                  new InfantryBlock(MapInfo.CountryID.Switzerland, 3),
                                                  new InfantryBlock(MapInfo.CountryID.Switzerland, 3),
                                                  new InfantryBlock(MapInfo.CountryID.Switzerland, 3),
                                                  new InfantryBlock(MapInfo.CountryID.Switzerland, 3)};
        static PlayingPiece[] turkeySetup = {new InfantryBlock(MapInfo.CountryID.Turkey, 3),
                                             new InfantryBlock(MapInfo.CountryID.Turkey, 3),
                                             new InfantryBlock(MapInfo.CountryID.Turkey, 3),
                                             new InfantryBlock(MapInfo.CountryID.Turkey, 3),
                                             new InfantryBlock(MapInfo.CountryID.Turkey, 2),
                                             new InfantryBlock(MapInfo.CountryID.Turkey, 2),
                                             new CavalryBlock(MapInfo.CountryID.Turkey, 2)};
        static PlayingPiece[] yugoslaviaSetup = {new InfantryBlock(MapInfo.CountryID.Yugoslavia, 3),
                                                 new InfantryBlock(MapInfo.CountryID.Yugoslavia, 3),
                                                 new InfantryBlock(MapInfo.CountryID.Yugoslavia, 2),
                                                 new InfantryBlock(MapInfo.CountryID.Yugoslavia, 2),
                                                 new CavalryBlock(MapInfo.CountryID.Yugoslavia, 2)};
        static PlayingPiece[] bulgariaSetup = {new InfantryBlock(MapInfo.CountryID.Bulgaria, 2)};
        static PlayingPiece[] finlandSetup = {new InfantryBlock(MapInfo.CountryID.Finland, 3),
                                              new InfantryBlock(MapInfo.CountryID.Finland, 3),
                                              new InfantryBlock(MapInfo.CountryID.Finland, 3)};
        static PlayingPiece[] hungarySetup = {new InfantryBlock(MapInfo.CountryID.Hungary, 2)};
        static PlayingPiece[] rumaniaSetup = {new InfantryBlock(MapInfo.CountryID.Rumania, 3),
                                              new InfantryBlock(MapInfo.CountryID.Rumania, 2),
                                              new InfantryBlock(MapInfo.CountryID.Rumania, 2)};
        #endregion

        #region GameState instantiator
        /// <summary>
        /// Builds the empty shell of a game: a state for each land or sea region, clear weather,
        /// zero air and naval levels, all-false war and conquest tables and an empty move history.
        /// It places nothing and creates no pools, so Setup39Campaign or Deserialise must follow
        /// before pool-based methods are used.
        /// </summary>
        public GameState()
        {
            regions = new List<RegionState>();
            // Enum.GetValues yields every RegionID. Values that MapInfo classes as neither land
            // nor sea get no state, so GetRegionState returns null for them.
            foreach (int region in Enum.GetValues(typeof (MapInfo.RegionID)))
            {
                if (MapInfo.IsLandRegion((MapInfo.RegionID)region))
                {
                    regions.Add(new LandRegionState((MapInfo.RegionID)region));
                }
                else if (MapInfo.IsSeaRegion((MapInfo.RegionID)region))
                {
                    regions.Add(new SeaRegionState((MapInfo.RegionID)region));
                }
            }
            currentGameTurn = new GameTurn();
            currentWesternZoneWeather = Weather.Clear;
            currentEasternZoneWeather = Weather.Clear;
            currentSouthernZoneWeather = Weather.Clear;
            UBoatPoints = 0;
            ASWLevel = 0;
            germanFlakLevel = 0;
            germanFighterPoints = 0;
            germanBomberPoints = 0;
            westernAlliedFlakLevel = 0;
            westernAlliedFighterPoints = 0;
            westernAlliedBomberPoints = 0;
            V1RocketLevel = 0;
            V2RocketLevel = 0;
            // Seeded with false for every CountryID, so IsNationAtWar and SetNationAtWar never
            // meet a missing key. Deserialise relies on this, since saves list only the countries
            // that are at war.
            countriesAtWar = new Dictionary<MapInfo.CountryID, bool>();
            foreach (int country in Enum.GetValues(typeof(MapInfo.CountryID)))
            {
                countriesAtWar.Add((MapInfo.CountryID)country, false);
            }

            // Same full seeding for conquests; saves list only conquered countries, and the rest
            // stay false on load.
            countriesConquered = new Dictionary<MapInfo.CountryID, bool>();
            foreach (int country in Enum.GetValues(typeof(MapInfo.CountryID)))
            {
                countriesConquered.Add((MapInfo.CountryID)country, false);
            }

            // Only these seven minors start out switchable; true means Allied. Denmark, Norway and
            // Sweden start Allied, while Portugal, Hungary, Rumania and Bulgaria start as Axis as
            // far as IsAxisCountry is concerned.
            countriesJoinedAllies = new Dictionary<MapInfo.CountryID, bool>();
            countriesJoinedAllies.Add(MapInfo.CountryID.Portugal, false);
            countriesJoinedAllies.Add(MapInfo.CountryID.Denmark, true);
            countriesJoinedAllies.Add(MapInfo.CountryID.Norway, true);
            countriesJoinedAllies.Add(MapInfo.CountryID.Sweden, true);
            countriesJoinedAllies.Add(MapInfo.CountryID.Hungary, false);
            countriesJoinedAllies.Add(MapInfo.CountryID.Rumania, false);
            countriesJoinedAllies.Add(MapInfo.CountryID.Bulgaria, false);

            // Empty history; AddMoveToListOfMoves fills it lazily.
            listOfMoves = new Dictionary<GameTurn.GameDate, Dictionary<GameTurn.GamePhase, Dictionary<GameTurn.GameSubPhase, List<Move>>>>();
        }
        #endregion

        #region GameState inialisation
        /// <summary>
        /// Places the opening land forces for the 1939 start. Each call draws a block or GSU from
        /// the owning pool and sets its current strength. Return values are not checked, so if a
        /// pool lacks a matching block, that placement silently yields nothing. The pools must
        /// already exist, which is why Setup39Campaign runs Initialize39CampaignForcePools first.
        /// </summary>
        void SetupStartingPositions()
        {
            #region russian
            // Soviet opening: 5 of the pool's 17 strength-2 infantry, 5 of its 19 strength-3
            // infantry, one strength-2 armor at Minsk, the pool's only strength-2 airborne at
            // Moscow and, below, 2 of its 4 GSUs at Kiev.
            PlaceBlockFromPoolIntoLandRegion(MapInfo.RegionID.OnegaSwamps,
                                             MapInfo.CountryID.USSR,
                                             Block.BlockType.infantry,
                                             2,
                                             2);
            PlaceBlockFromPoolIntoLandRegion(MapInfo.RegionID.Novgorod,
                                             MapInfo.CountryID.USSR,
                                             Block.BlockType.infantry,
                                             2,
                                             2);
            PlaceBlockFromPoolIntoLandRegion(MapInfo.RegionID.Leningrad,
                                             MapInfo.CountryID.USSR,
                                             Block.BlockType.infantry,
                                             3,
                                             3);
            PlaceBlockFromPoolIntoLandRegion(MapInfo.RegionID.Minsk,
                                             MapInfo.CountryID.USSR,
                                             Block.BlockType.infantry,
                                             2,
                                             2);
            PlaceBlockFromPoolIntoLandRegion(MapInfo.RegionID.Minsk,
                                             MapInfo.CountryID.USSR,
                                             Block.BlockType.armor,
                                             2,
                                             2);
            PlaceBlockFromPoolIntoLandRegion(MapInfo.RegionID.Moscow,
                                             MapInfo.CountryID.USSR,
                                             Block.BlockType.airborne,
                                             2,
                                             2);
            PlaceBlockFromPoolIntoLandRegion(MapInfo.RegionID.PripetMarshes,
                                             MapInfo.CountryID.USSR,
                                             Block.BlockType.infantry,
                                             3,
                                             3);
            PlaceBlockFromPoolIntoLandRegion(MapInfo.RegionID.Kiev,
                                             MapInfo.CountryID.USSR,
                                             Block.BlockType.infantry,
                                             3,
                                             3);
            PlaceBlockFromPoolIntoLandRegion(MapInfo.RegionID.Kiev,
                                             MapInfo.CountryID.USSR,
                                             Block.BlockType.infantry,
                                             3,
                                             3);
            PlaceBlockFromPoolIntoLandRegion(MapInfo.RegionID.Kiev,
                                             MapInfo.CountryID.USSR,
                                             Block.BlockType.infantry,
                                             3,
                                             3);
            // Kiev receives two GSUs from the Soviet pool's four. PlaceGSUFromPoolIntoLandRegion
            // returns false without throwing if the pool has none left.
            PlaceGSUFromPoolIntoLandRegion(MapInfo.RegionID.Kiev,
                                     MapInfo.CountryID.USSR);
            PlaceGSUFromPoolIntoLandRegion(MapInfo.RegionID.Kiev,
                                     MapInfo.CountryID.USSR);
            PlaceBlockFromPoolIntoLandRegion(MapInfo.RegionID.DneprRiverBend,
                                             MapInfo.CountryID.USSR,
                                             Block.BlockType.infantry,
                                             2,
                                             2);
            PlaceBlockFromPoolIntoLandRegion(MapInfo.RegionID.DneprRiverBend,
                                             MapInfo.CountryID.USSR,
                                             Block.BlockType.infantry,
                                             2,
                                             2);
            #endregion

            #region poles
            // The Polish opening draws the pool's entire block stock. That is all six strength-3
            // infantry (four at Warsaw, one each at Brest-Litovsk and Lodz), all three strength-2
            // infantry and the single cavalry. A further Polish placement returns false unless
            // blocks are first returned.
            PlaceBlockFromPoolIntoLandRegion(MapInfo.RegionID.Warsaw,
                                             MapInfo.CountryID.Poland,
                                             Block.BlockType.infantry,
                                             3,
                                             3);
            PlaceBlockFromPoolIntoLandRegion(MapInfo.RegionID.Warsaw,
                                             MapInfo.CountryID.Poland,
                                             Block.BlockType.infantry,
                                             3,
                                             3);
            PlaceBlockFromPoolIntoLandRegion(MapInfo.RegionID.Warsaw,
                                             MapInfo.CountryID.Poland,
                                             Block.BlockType.infantry,
                                             3,
                                             3);
            PlaceBlockFromPoolIntoLandRegion(MapInfo.RegionID.Warsaw,
                                             MapInfo.CountryID.Poland,
                                             Block.BlockType.infantry,
                                             3,
                                             3);
            PlaceBlockFromPoolIntoLandRegion(MapInfo.RegionID.BrestLitovsk,
                                             MapInfo.CountryID.Poland,
                                             Block.BlockType.infantry,
                                             3,
                                             3);
            PlaceBlockFromPoolIntoLandRegion(MapInfo.RegionID.Lublin,
                                             MapInfo.CountryID.Poland,
                                             Block.BlockType.infantry,
                                             2,
                                             2);
            PlaceBlockFromPoolIntoLandRegion(MapInfo.RegionID.Lublin,
                                             MapInfo.CountryID.Poland,
                                             Block.BlockType.infantry,
                                             2,
                                             2);
            PlaceBlockFromPoolIntoLandRegion(MapInfo.RegionID.Lodz,
                                             MapInfo.CountryID.Poland,
                                             Block.BlockType.infantry,
                                             2,
                                             2);
            PlaceBlockFromPoolIntoLandRegion(MapInfo.RegionID.Lodz,
                                             MapInfo.CountryID.Poland,
                                             Block.BlockType.infantry,
                                             3,
                                             3);
            PlaceBlockFromPoolIntoLandRegion(MapInfo.RegionID.Lodz,
                                             MapInfo.CountryID.Poland,
                                             Block.BlockType.cavalry,
                                             2,
                                             2);
            #endregion

            #region italians
            // Italian opening: 5 of 11 strength-2 infantry spread over Albania, North Africa and
            // the south, and 4 of 5 strength-3 infantry in the north.
            PlaceBlockFromPoolIntoLandRegion(MapInfo.RegionID.Albania,
                                             MapInfo.CountryID.Italy,
                                             Block.BlockType.infantry,
                                             2,
                                             2);
            PlaceBlockFromPoolIntoLandRegion(MapInfo.RegionID.Marmarica,
                                             MapInfo.CountryID.Italy,
                                             Block.BlockType.infantry,
                                             2,
                                             2);
            PlaceBlockFromPoolIntoLandRegion(MapInfo.RegionID.Sicily,
                                             MapInfo.CountryID.Italy,
                                             Block.BlockType.infantry,
                                             2,
                                             2);
            PlaceBlockFromPoolIntoLandRegion(MapInfo.RegionID.Calabria,
                                             MapInfo.CountryID.Italy,
                                             Block.BlockType.infantry,
                                             2,
                                             2);
            PlaceBlockFromPoolIntoLandRegion(MapInfo.RegionID.Campania,
                                                MapInfo.CountryID.Italy,
                                                Block.BlockType.infantry,
                                                2,
                                                2);
            PlaceBlockFromPoolIntoLandRegion(MapInfo.RegionID.Tuscany,
                                             MapInfo.CountryID.Italy,
                                             Block.BlockType.infantry,
                                             3,
                                             3);
            PlaceBlockFromPoolIntoLandRegion(MapInfo.RegionID.Piedmont,
                                             MapInfo.CountryID.Italy,
                                             Block.BlockType.infantry,
                                             3,
                                             3);
            PlaceBlockFromPoolIntoLandRegion(MapInfo.RegionID.Piedmont,
                                             MapInfo.CountryID.Italy,
                                             Block.BlockType.infantry,
                                             3,
                                             3);
            PlaceBlockFromPoolIntoLandRegion(MapInfo.RegionID.Veneto,
                                             MapInfo.CountryID.Italy,
                                             Block.BlockType.infantry,
                                             3,
                                             3);
            #endregion

            #region french
            // The French opening uses 11 of the 14 strength-3 infantry, one strength-2 infantry,
            // one strength-3 armor and one of two GSUs, as well as both strength-4 infantry at
            // Metz.
            PlaceBlockFromPoolIntoLandRegion(MapInfo.RegionID.Lebanon,
                                             MapInfo.CountryID.France,
                                             Block.BlockType.infantry,
                                             3,
                                             3);
            PlaceBlockFromPoolIntoLandRegion(MapInfo.RegionID.Algiers,
                                             MapInfo.CountryID.France,
                                             Block.BlockType.infantry,
                                             3,
                                             3);
            PlaceBlockFromPoolIntoLandRegion(MapInfo.RegionID.Morocco,
                                             MapInfo.CountryID.France,
                                             Block.BlockType.infantry,
                                             3,
                                             3);
            PlaceBlockFromPoolIntoLandRegion(MapInfo.RegionID.Paris,
                                             MapInfo.CountryID.France,
                                             Block.BlockType.infantry,
                                             3,
                                             3);
            PlaceBlockFromPoolIntoLandRegion(MapInfo.RegionID.FrenchAlps,
                                             MapInfo.CountryID.France,
                                             Block.BlockType.infantry,
                                             2,
                                             2);
            PlaceBlockFromPoolIntoLandRegion(MapInfo.RegionID.PaxDeCalais,
                                             MapInfo.CountryID.France,
                                             Block.BlockType.armor,
                                             3,
                                             3);
            PlaceGSUFromPoolIntoLandRegion(MapInfo.RegionID.PaxDeCalais,
                                     MapInfo.CountryID.France);
            // Metz takes both of France's strength-4 infantry plus seven strength-3 infantry, nine
            // blocks in one region.
            PlaceBlockFromPoolIntoLandRegion(MapInfo.RegionID.Metz,
                                             MapInfo.CountryID.France,
                                             Block.BlockType.infantry,
                                             4,
                                             4);
            PlaceBlockFromPoolIntoLandRegion(MapInfo.RegionID.Metz,
                                             MapInfo.CountryID.France,
                                             Block.BlockType.infantry,
                                             4,
                                             4);
            PlaceBlockFromPoolIntoLandRegion(MapInfo.RegionID.Metz,
                                             MapInfo.CountryID.France,
                                             Block.BlockType.infantry,
                                             3,
                                             3);
            PlaceBlockFromPoolIntoLandRegion(MapInfo.RegionID.Metz,
                                             MapInfo.CountryID.France,
                                             Block.BlockType.infantry,
                                             3,
                                             3);
            PlaceBlockFromPoolIntoLandRegion(MapInfo.RegionID.Metz,
                                             MapInfo.CountryID.France,
                                             Block.BlockType.infantry,
                                             3,
                                             3);
            PlaceBlockFromPoolIntoLandRegion(MapInfo.RegionID.Metz,
                                             MapInfo.CountryID.France,
                                             Block.BlockType.infantry,
                                             3,
                                             3);
            PlaceBlockFromPoolIntoLandRegion(MapInfo.RegionID.Metz,
                                             MapInfo.CountryID.France,
                                             Block.BlockType.infantry,
                                             3,
                                             3);
            PlaceBlockFromPoolIntoLandRegion(MapInfo.RegionID.Metz,
                                             MapInfo.CountryID.France,
                                             Block.BlockType.infantry,
                                             3,
                                             3);
            PlaceBlockFromPoolIntoLandRegion(MapInfo.RegionID.Metz,
                                             MapInfo.CountryID.France,
                                             Block.BlockType.infantry,
                                             3,
                                             3);
            #endregion

            #region us/brits
            // British blocks are placed below full strength where the last argument is smaller;
            // for example, the Alexandria infantry is a strength-4 block set to current strength
            // 1. Only London's strength-4 infantry and one Southampton infantry start at full
            // strength.
            PlaceBlockFromPoolIntoLandRegion(MapInfo.RegionID.Alexandria,
                                             MapInfo.CountryID.GreatBritain,
                                             Block.BlockType.infantry,
                                             4,
                                             1);
            PlaceBlockFromPoolIntoLandRegion(MapInfo.RegionID.WesternEgypt,
                                             MapInfo.CountryID.GreatBritain,
                                             Block.BlockType.armor,
                                             4,
                                             1);
            PlaceBlockFromPoolIntoLandRegion(MapInfo.RegionID.Gibraltar,
                                             MapInfo.CountryID.GreatBritain,
                                             Block.BlockType.infantry,
                                             3,
                                             1);
            PlaceBlockFromPoolIntoLandRegion(MapInfo.RegionID.London,
                                             MapInfo.CountryID.GreatBritain,
                                             Block.BlockType.infantry,
                                             4,
                                             4);
            PlaceBlockFromPoolIntoLandRegion(MapInfo.RegionID.London,
                                             MapInfo.CountryID.GreatBritain,
                                             Block.BlockType.infantry,
                                             3,
                                             1);
            PlaceBlockFromPoolIntoLandRegion(MapInfo.RegionID.Southampton,
                                             MapInfo.CountryID.GreatBritain,
                                             Block.BlockType.infantry,
                                             3,
                                             3);
            PlaceBlockFromPoolIntoLandRegion(MapInfo.RegionID.Southampton,
                                     MapInfo.CountryID.GreatBritain,
                                     Block.BlockType.infantry,
                                     3,
                                     1);
            PlaceGSUFromPoolIntoLandRegion(MapInfo.RegionID.Southampton,
                                     MapInfo.CountryID.GreatBritain);
            #endregion

            #region germans
            // German opening: 6 of 23 strength-4 infantry, 10 of 22 strength-3 infantry, 3 of 10
            // armor and 3 of 6 GSUs, with the armor and GSUs all in Silesia.
            PlaceBlockFromPoolIntoLandRegion(MapInfo.RegionID.EastPrussia,
                                             MapInfo.CountryID.Germany,
                                             Block.BlockType.infantry,
                                             4,
                                             4);
            PlaceBlockFromPoolIntoLandRegion(MapInfo.RegionID.EastPrussia,
                                             MapInfo.CountryID.Germany,
                                             Block.BlockType.infantry,
                                             4,
                                             4);
            PlaceBlockFromPoolIntoLandRegion(MapInfo.RegionID.EastPrussia,
                                                MapInfo.CountryID.Germany,
                                                Block.BlockType.infantry,
                                                4,
                                                4);
            PlaceBlockFromPoolIntoLandRegion(MapInfo.RegionID.Slovakia,
                                             MapInfo.CountryID.Germany,
                                             Block.BlockType.infantry,
                                             3,
                                             3);
            PlaceBlockFromPoolIntoLandRegion(MapInfo.RegionID.Slovakia,
                                             MapInfo.CountryID.Germany,
                                             Block.BlockType.infantry,
                                             3,
                                             3);
            PlaceBlockFromPoolIntoLandRegion(MapInfo.RegionID.Slovakia,
                                             MapInfo.CountryID.Germany,
                                             Block.BlockType.infantry,
                                             3,
                                             3);
            PlaceBlockFromPoolIntoLandRegion(MapInfo.RegionID.Silesia,
                                             MapInfo.CountryID.Germany,
                                             Block.BlockType.infantry,
                                             3,
                                             3);
            PlaceBlockFromPoolIntoLandRegion(MapInfo.RegionID.Silesia,
                                             MapInfo.CountryID.Germany,
                                             Block.BlockType.infantry,
                                             3,
                                             3);
            PlaceBlockFromPoolIntoLandRegion(MapInfo.RegionID.Silesia,
                                             MapInfo.CountryID.Germany,
                                             Block.BlockType.armor,
                                             4,
                                             4);
            PlaceBlockFromPoolIntoLandRegion(MapInfo.RegionID.Silesia,
                                             MapInfo.CountryID.Germany,
                                             Block.BlockType.armor,
                                             4,
                                             4);
            PlaceBlockFromPoolIntoLandRegion(MapInfo.RegionID.Silesia,
                                             MapInfo.CountryID.Germany,
                                             Block.BlockType.armor,
                                             4,
                                             4);
            PlaceGSUFromPoolIntoLandRegion(MapInfo.RegionID.Silesia,
                                     MapInfo.CountryID.Germany);
            PlaceGSUFromPoolIntoLandRegion(MapInfo.RegionID.Silesia,
                                     MapInfo.CountryID.Germany);
            PlaceGSUFromPoolIntoLandRegion(MapInfo.RegionID.Silesia,
                                     MapInfo.CountryID.Germany);
            PlaceBlockFromPoolIntoLandRegion(MapInfo.RegionID.Baden,
                                             MapInfo.CountryID.Germany,
                                             Block.BlockType.infantry,
                                             4,
                                             4);
            PlaceBlockFromPoolIntoLandRegion(MapInfo.RegionID.Baden,
                                             MapInfo.CountryID.Germany,
                                             Block.BlockType.infantry,
                                             3,
                                             3);
            PlaceBlockFromPoolIntoLandRegion(MapInfo.RegionID.Baden,
                                             MapInfo.CountryID.Germany,
                                             Block.BlockType.infantry,
                                             3,
                                             3);
            // Baden takes both German airborne blocks, the pool's only strength-2 one and its only
            // strength-3 one, each at current strength 1.
            PlaceBlockFromPoolIntoLandRegion(MapInfo.RegionID.Baden,
                                             MapInfo.CountryID.Germany,
                                             Block.BlockType.airborne,
                                             2,
                                             1);
            PlaceBlockFromPoolIntoLandRegion(MapInfo.RegionID.Baden,
                                             MapInfo.CountryID.Germany,
                                             Block.BlockType.airborne,
                                             3,
                                             1);
            PlaceBlockFromPoolIntoLandRegion(MapInfo.RegionID.Rhineland,
                                             MapInfo.CountryID.Germany,
                                             Block.BlockType.infantry,
                                             4,
                                             4);
            PlaceBlockFromPoolIntoLandRegion(MapInfo.RegionID.Rhineland,
                                             MapInfo.CountryID.Germany,
                                             Block.BlockType.infantry,
                                             4,
                                             4);
            PlaceBlockFromPoolIntoLandRegion(MapInfo.RegionID.Rhineland,
                                             MapInfo.CountryID.Germany,
                                             Block.BlockType.infantry,
                                             3,
                                             3);
            PlaceBlockFromPoolIntoLandRegion(MapInfo.RegionID.Rhineland,
                                             MapInfo.CountryID.Germany,
                                             Block.BlockType.infantry,
                                             3,
                                             3);
            PlaceBlockFromPoolIntoLandRegion(MapInfo.RegionID.Rhineland,
                                             MapInfo.CountryID.Germany,
                                             Block.BlockType.infantry,
                                             3,
                                             3);
            #endregion
        }
        /// <summary>
        /// Puts the opening fleet points directly into sea regions; unlike land pieces, they are
        /// new objects, not drawn from any pool. Starting counts are one German and one Soviet
        /// point in the Baltic, and one German, one French and four British in the Atlantic. The
        /// Mediterranean gets two British, one French and two Italian, and the Black Sea one
        /// Soviet.
        /// </summary>
        void SetupStartingNavalPositions()
        {
            // The cast assumes GetRegionState finds a SeaRegionState for this id, which holds when
            // MapInfo classes the region as sea.
            SeaRegionState seaRegion = (SeaRegionState)GetRegionState(MapInfo.RegionID.BalticSea);
            seaRegion.AddFleetPoint(new FleetPoint(MapInfo.CountryID.Germany));
            seaRegion.AddFleetPoint(new FleetPoint(MapInfo.CountryID.USSR));
            seaRegion = (SeaRegionState)GetRegionState(MapInfo.RegionID.AtlanticOcean);
            seaRegion.AddFleetPoint(new FleetPoint(MapInfo.CountryID.Germany));
            seaRegion.AddFleetPoint(new FleetPoint(MapInfo.CountryID.France));
            seaRegion.AddFleetPoint(new FleetPoint(MapInfo.CountryID.GreatBritain));
            seaRegion.AddFleetPoint(new FleetPoint(MapInfo.CountryID.GreatBritain));
            seaRegion.AddFleetPoint(new FleetPoint(MapInfo.CountryID.GreatBritain));
            seaRegion.AddFleetPoint(new FleetPoint(MapInfo.CountryID.GreatBritain));
            seaRegion = (SeaRegionState)GetRegionState(MapInfo.RegionID.MediteraneanSea);
            seaRegion.AddFleetPoint(new FleetPoint(MapInfo.CountryID.GreatBritain));
            seaRegion.AddFleetPoint(new FleetPoint(MapInfo.CountryID.GreatBritain));
            seaRegion.AddFleetPoint(new FleetPoint(MapInfo.CountryID.France));
            seaRegion.AddFleetPoint(new FleetPoint(MapInfo.CountryID.Italy));
            seaRegion.AddFleetPoint(new FleetPoint(MapInfo.CountryID.Italy));
            seaRegion = (SeaRegionState)GetRegionState(MapInfo.RegionID.BlackSea);
            seaRegion.AddFleetPoint(new FleetPoint(MapInfo.CountryID.USSR));
        }
        /// <summary>
        /// Gives each land region the controller MapInfo lists as its original owner; sea regions
        /// keep whatever their state class defaults to.
        /// </summary>
        void InitializeRegionControl()
        {
            foreach (RegionState rState in regions)
            {
                if (MapInfo.IsLandRegion(rState.RegionID))
                {
                    ((LandRegionState)rState).CountryControl = MapInfo.GetRegionOriginalCountryControl(rState.RegionID);
                }
            }
        }
        /// <summary>
        /// Only Poland, Germany, France and Great Britain begin at war; every other country keeps
        /// the constructor's false until SetNationAtWar is called.
        /// </summary>
        void InitializeNationsAtWar()
        {
            countriesAtWar[MapInfo.CountryID.Poland] = true;
            countriesAtWar[MapInfo.CountryID.Germany] = true;
            countriesAtWar[MapInfo.CountryID.France] = true;
            countriesAtWar[MapInfo.CountryID.GreatBritain] = true;
        }
        /// <summary>
        /// The constructor's seeding of every CountryID means this lookup does not miss for any
        /// defined country value.
        /// </summary>
        public bool IsNationAtWar(MapInfo.CountryID country)
        {
            return countriesAtWar[country];
        }
        /// <summary>
        /// One-way: no method in this class clears the flag again, and the same holds for
        /// SetNationConquered.
        /// </summary>
        public void SetNationAtWar(MapInfo.CountryID country)
        {
            countriesAtWar[country] = true;
        }
        public bool IsNationConquered(MapInfo.CountryID country)
        {
            return countriesConquered[country];
        }
        public void SetNationConquered(MapInfo.CountryID country)
        {
            countriesConquered[country] = true;
        }
        /// <summary>
        /// Writes false, which means Axis for countries that IsAlliedCountry and IsAxisCountry send
        /// to their default case. The indexer assignment adds the country if it was not among the
        /// seven seeded ones.
        /// </summary>
        public void SetNationJoinAxis(MapInfo.CountryID country)
        {
            countriesJoinedAllies[country] = false;
        }
        public void SetNationJoinAllies(MapInfo.CountryID country)
        {
            countriesJoinedAllies[country] = true;
        }
        /// <summary>
        /// Builds the 1939 campaign on a freshly constructed state, and the order matters. Pools
        /// come first, because placement and BuildSpecialAction draw from them. Next come land and
        /// naval pieces, original region control and the four initial belligerents. Last come air
        /// and naval levels, held special actions and build gates.
        /// </summary>
        public void Setup39Campaign()
        {
            Initialize39CampaignForcePools();
            SetupStartingPositions();
            SetupStartingNavalPositions();
            InitializeRegionControl();
            InitializeNationsAtWar();
            // Opening air and naval levels are written straight to the fields, so the property
            // range checks do not run.
            UBoatPoints = 2;
            ASWLevel = 1;
            germanFighterPoints = 5;
            germanBomberPoints = 3;
            westernAlliedFlakLevel = 1;
            westernAlliedFighterPoints = 3;
            westernAlliedBomberPoints = 1;
            // Germany takes two special actions from its pool of five and Poland its only one. If
            // each draw succeeds, the pools are left with three German counters and no Polish
            // ones.
            BuildSpecialAction(MapInfo.CountryID.Germany);
            BuildSpecialAction(MapInfo.CountryID.Germany);
            BuildSpecialAction(MapInfo.CountryID.Poland);

            // Build gates for the opening: Britain, France, the USSR, the USA, ASW and both flak
            // gates open at SepOct39, while German and Italian fleet builds wait until JanFeb40.
            nextBritishFleetAllowed = GameTurn.GameDate.SepOct39;
            nextFrenchFleetAllowed = GameTurn.GameDate.SepOct39;
            nextItalianFleetAllowed = GameTurn.GameDate.JanFeb40;
            nextRussianFleetAllowed = GameTurn.GameDate.SepOct39;
            nextGermanFleetAllowed = GameTurn.GameDate.JanFeb40;
            nextUSFleetAllowed = GameTurn.GameDate.SepOct39;
            nextASWAllowed = GameTurn.GameDate.SepOct39;
            nextBritishFlakAllowed = GameTurn.GameDate.SepOct39;
            nextGermanFlakAllowed = GameTurn.GameDate.SepOct39;
            lastAxisMinorToReceiveFreeStep = MapInfo.CountryID.Germany;
            // SepOct39 is the not-yet-taken marker read by RussianConscriptionHasBeenTaken.
            russianEmergencyConscriptionTaken = GameTurn.GameDate.SepOct39;
        }
        /// <summary>
        /// Creates every country's pool, fills it with the 1939 stock and then locks each one. For
        /// block calls, the third argument matches the maximum strengths that
        /// SetupStartingPositions later requests, and the fourth gives how many such blocks the
        /// pool holds.
        /// </summary>
        void Initialize39CampaignForcePools()
        {
            germanForcePool = new ForcePool(MapInfo.CountryID.Germany);
            frenchForcePool = new ForcePool(MapInfo.CountryID.France);
            britishForcePool = new ForcePool(MapInfo.CountryID.GreatBritain);
            bulgariaForcePool = new ForcePool(MapInfo.CountryID.Bulgaria);
            finlandForcePool = new ForcePool(MapInfo.CountryID.Finland);
            hungaryForcePool = new ForcePool(MapInfo.CountryID.Hungary);
            rumaniaForcePool = new ForcePool(MapInfo.CountryID.Rumania);
            italianForcePool = new ForcePool(MapInfo.CountryID.Italy);
            sovietForcePool = new ForcePool(MapInfo.CountryID.USSR);
            USForcePool = new ForcePool(MapInfo.CountryID.USA);
            belgiumForcePool = new ForcePool(MapInfo.CountryID.Belgium);
            denmarkForcePool = new ForcePool(MapInfo.CountryID.Denmark);
            greeceForcePool = new ForcePool(MapInfo.CountryID.Greece);
            theNetherLandsForcePool = new ForcePool(MapInfo.CountryID.Netherlands);
            norwayForcePool = new ForcePool(MapInfo.CountryID.Norway);
            polandForcePool = new ForcePool(MapInfo.CountryID.Poland);
            portugalForcePool = new ForcePool(MapInfo.CountryID.Portugal);
            spainForcePool = new ForcePool(MapInfo.CountryID.Spain);
            swedenForcePool = new ForcePool(MapInfo.CountryID.Sweden);
            switzerlandForcePool = new ForcePool(MapInfo.CountryID.Switzerland);
            turkeyForcePool = new ForcePool(MapInfo.CountryID.Turkey);
            yugolaviaForcePool = new ForcePool(MapInfo.CountryID.Yugoslavia);

            // German stock: 22 strength-3 and 23 strength-4 infantry, one cavalry, ten strength-4
            // armor, and one airborne block each of strength 2 and 3.
            germanForcePool.CreateBlocksInPool(MapInfo.CountryID.Germany,
                                Block.BlockType.infantry,
                                3,
                                22);
            germanForcePool.CreateBlocksInPool(MapInfo.CountryID.Germany,
                                Block.BlockType.infantry,
                                4,
                                23);
            germanForcePool.CreateBlocksInPool(MapInfo.CountryID.Germany,
                                Block.BlockType.cavalry,
                                2,
                                1);
            germanForcePool.CreateBlocksInPool(MapInfo.CountryID.Germany,
                                Block.BlockType.armor,
                                4,
                                10);
            germanForcePool.CreateBlocksInPool(MapInfo.CountryID.Germany,
                                Block.BlockType.airborne,
                                2,
                                1);
            germanForcePool.CreateBlocksInPool(MapInfo.CountryID.Germany,
                                Block.BlockType.airborne,
                                3,
                                1);
            // The German pool also receives five special-action counters, six GSUs and one
            // beachhead; Germany and Italy share this beachhead stock through DeployBeachhead.
            germanForcePool.CreateSpecialActions(5);
            germanForcePool.CreateGSUInPool(MapInfo.CountryID.Germany, 6);
            germanForcePool.CreateBeachHeads(1);

            // Italian stock: 11 strength-2 and 5 strength-3 infantry, three armor and one airborne
            // block.
            italianForcePool.CreateBlocksInPool(MapInfo.CountryID.Italy,
                                Block.BlockType.infantry,
                                2,
                                11);
            italianForcePool.CreateBlocksInPool(MapInfo.CountryID.Italy,
                                Block.BlockType.infantry,
                                3,
                                5);
            italianForcePool.CreateBlocksInPool(MapInfo.CountryID.Italy,
                                Block.BlockType.armor,
                                2,
                                2);
            italianForcePool.CreateBlocksInPool(MapInfo.CountryID.Italy,
                                Block.BlockType.armor,
                                3,
                                1);
            italianForcePool.CreateBlocksInPool(MapInfo.CountryID.Italy,
                                Block.BlockType.airborne,
                                2,
                                1);
            // Italy gets one special action and two GSUs but no CreateBeachHeads call, matching
            // DeployBeachhead's routing of Italian landings to the German pool.
            italianForcePool.CreateSpecialActions(1);
            italianForcePool.CreateGSUInPool(MapInfo.CountryID.Italy, 2);

            // The Axis minor pools receive blocks only: no special actions, GSUs or beachheads.
            rumaniaForcePool.CreateBlocksInPool(MapInfo.CountryID.Rumania,
                                                Block.BlockType.infantry,
                                                2,
                                                4);
            rumaniaForcePool.CreateBlocksInPool(MapInfo.CountryID.Rumania,
                                                Block.BlockType.infantry,
                                                3,
                                                1);
            rumaniaForcePool.CreateBlocksInPool(MapInfo.CountryID.Rumania,
                                                Block.BlockType.armor,
                                                2,
                                                1);

            // Finland's stock of five infantry is larger than the three-block template in
            // finlandSetup.
            finlandForcePool.CreateBlocksInPool(MapInfo.CountryID.Finland,
                                                Block.BlockType.infantry,
                                                2,
                                                1);
            finlandForcePool.CreateBlocksInPool(MapInfo.CountryID.Finland,
                                                Block.BlockType.infantry,
                                                3,
                                                3);
            finlandForcePool.CreateBlocksInPool(MapInfo.CountryID.Finland,
                                                Block.BlockType.infantry,
                                                4,
                                                1);

            hungaryForcePool.CreateBlocksInPool(MapInfo.CountryID.Hungary,
                                                Block.BlockType.infantry,
                                                2,
                                                3);
            hungaryForcePool.CreateBlocksInPool(MapInfo.CountryID.Hungary,
                                                Block.BlockType.infantry,
                                                3,
                                                1);

            bulgariaForcePool.CreateBlocksInPool(MapInfo.CountryID.Bulgaria,
                                                 Block.BlockType.infantry,
                                                 2,
                                                 3);

            // Soviet stock, the largest infantry pool: 17 strength-2, 19 strength-3 and 8
            // strength-4 infantry, plus seven armor, two airborne, one special action, four GSUs
            // and one beachhead.
            sovietForcePool.CreateBlocksInPool(MapInfo.CountryID.USSR,
                                Block.BlockType.infantry,
                                2,
                                17);
            sovietForcePool.CreateBlocksInPool(MapInfo.CountryID.USSR,
                                Block.BlockType.infantry,
                                3,
                                19);
            sovietForcePool.CreateBlocksInPool(MapInfo.CountryID.USSR,
                                Block.BlockType.infantry,
                                4,
                                8);
            sovietForcePool.CreateBlocksInPool(MapInfo.CountryID.USSR,
                                Block.BlockType.armor,
                                2,
                                2);
            sovietForcePool.CreateBlocksInPool(MapInfo.CountryID.USSR,
                                Block.BlockType.armor,
                                3,
                                5);
            sovietForcePool.CreateBlocksInPool(MapInfo.CountryID.USSR,
                                Block.BlockType.airborne,
                                2,
                                1);
            sovietForcePool.CreateBlocksInPool(MapInfo.CountryID.USSR,
                                Block.BlockType.airborne,
                                3,
                                1);
            sovietForcePool.CreateSpecialActions(1);
            sovietForcePool.CreateGSUInPool(MapInfo.CountryID.USSR, 4);
            sovietForcePool.CreateBeachHeads(1);

            // Britain alone starts with militia and is the only pool given two beachheads.
            // DeployBeachhead sends every landing by a country without its own branch, such as the
            // USA, to this British stock.
            britishForcePool.CreateBlocksInPool(MapInfo.CountryID.GreatBritain,
                                                Block.BlockType.militia,
                                                1,
                                                2);
            britishForcePool.CreateBlocksInPool(MapInfo.CountryID.GreatBritain,
                                                Block.BlockType.militia,
                                                2,
                                                2);
            britishForcePool.CreateBlocksInPool(MapInfo.CountryID.GreatBritain,
                                                Block.BlockType.infantry,
                                                3,
                                                7);
            britishForcePool.CreateBlocksInPool(MapInfo.CountryID.GreatBritain,
                                                Block.BlockType.infantry,
                                                4,
                                                4);
            britishForcePool.CreateBlocksInPool(MapInfo.CountryID.GreatBritain,
                                                Block.BlockType.armor,
                                                3,
                                                3);
            britishForcePool.CreateBlocksInPool(MapInfo.CountryID.GreatBritain,
                                                Block.BlockType.armor,
                                                4,
                                                1);
            britishForcePool.CreateSpecialActions(2);
            britishForcePool.CreateGSUInPool(MapInfo.CountryID.GreatBritain, 3);
            britishForcePool.CreateBeachHeads(2);

            // France gets no beachheads here, so DeployBeachhead for France returns false until
            // its pool holds one.
            frenchForcePool.CreateBlocksInPool(MapInfo.CountryID.France,
                                                Block.BlockType.infantry,
                                                2,
                                                7);
            frenchForcePool.CreateBlocksInPool(MapInfo.CountryID.France,
                                                Block.BlockType.infantry,
                                                3,
                                                14);
            frenchForcePool.CreateBlocksInPool(MapInfo.CountryID.France,
                                                Block.BlockType.infantry,
                                                4,
                                                2);
            frenchForcePool.CreateBlocksInPool(MapInfo.CountryID.France,
                                                Block.BlockType.armor,
                                                2,
                                                2);
            frenchForcePool.CreateBlocksInPool(MapInfo.CountryID.France,
                                                Block.BlockType.armor,
                                                3,
                                                2);
            frenchForcePool.CreateSpecialActions(1);
            frenchForcePool.CreateGSUInPool(MapInfo.CountryID.France, 2);

            // US stock: blocks, one special action and four GSUs; US landings draw beachheads from
            // the British pool.
            USForcePool.CreateBlocksInPool(MapInfo.CountryID.USA,
                                                Block.BlockType.infantry,
                                                3,
                                                10);
            USForcePool.CreateBlocksInPool(MapInfo.CountryID.USA,
                                                Block.BlockType.infantry,
                                                4,
                                                6);
            USForcePool.CreateBlocksInPool(MapInfo.CountryID.USA,
                                                Block.BlockType.armor,
                                                3,
                                                4);
            USForcePool.CreateBlocksInPool(MapInfo.CountryID.USA,
                                                Block.BlockType.armor,
                                                4,
                                                4);
            USForcePool.CreateSpecialActions(1);
            USForcePool.CreateGSUInPool(MapInfo.CountryID.USA, 4);

            // The minor pools below hold blocks. Spain, Turkey, Yugoslavia and Poland also get one
            // special action each, which RebuildMinorPowerSpecialActions can draw once they are at
            // war.
            belgiumForcePool.CreateBlocksInPool(MapInfo.CountryID.Belgium,
                                                Block.BlockType.infantry,
                                                2,
                                                1);
            belgiumForcePool.CreateBlocksInPool(MapInfo.CountryID.Belgium,
                                                Block.BlockType.infantry,
                                                3,
                                                1);

            denmarkForcePool.CreateBlocksInPool(MapInfo.CountryID.Denmark,
                                                Block.BlockType.infantry,
                                                2,
                                                1);

            greeceForcePool.CreateBlocksInPool(MapInfo.CountryID.Greece,
                                                Block.BlockType.infantry,
                                                2,
                                                1);
            greeceForcePool.CreateBlocksInPool(MapInfo.CountryID.Greece,
                                                Block.BlockType.infantry,
                                                3,
                                                3);

            theNetherLandsForcePool.CreateBlocksInPool(MapInfo.CountryID.Netherlands,
                                                Block.BlockType.infantry,
                                                2,
                                                1);

            norwayForcePool.CreateBlocksInPool(MapInfo.CountryID.Norway,
                                                Block.BlockType.infantry,
                                                2,
                                                2);

            portugalForcePool.CreateBlocksInPool(MapInfo.CountryID.Portugal,
                                                Block.BlockType.infantry,
                                                3,
                                                1);

            // Spain's stock matches spainSetup piece for piece: three strength-2 and four
            // strength-3 infantry and one strength-2 armor.
            spainForcePool.CreateBlocksInPool(MapInfo.CountryID.Spain,
                                                Block.BlockType.infantry,
                                                2,
                                                3);
            spainForcePool.CreateBlocksInPool(MapInfo.CountryID.Spain,
                                                Block.BlockType.infantry,
                                                3,
                                                4);
            spainForcePool.CreateBlocksInPool(MapInfo.CountryID.Spain,
                                                Block.BlockType.armor,
                                                2,
                                                1);
            spainForcePool.CreateSpecialActions(1);

            swedenForcePool.CreateBlocksInPool(MapInfo.CountryID.Sweden,
                                                Block.BlockType.infantry,
                                                3,
                                                3);
            swedenForcePool.CreateBlocksInPool(MapInfo.CountryID.Sweden,
                                                Block.BlockType.infantry,
                                                2,
                                                2);

            switzerlandForcePool.CreateBlocksInPool(MapInfo.CountryID.Switzerland,
                                                Block.BlockType.infantry,
                                                3,
                                                5);

            turkeyForcePool.CreateBlocksInPool(MapInfo.CountryID.Turkey,
                                                Block.BlockType.infantry,
                                                2,
                                                2);
            turkeyForcePool.CreateBlocksInPool(MapInfo.CountryID.Turkey,
                                                Block.BlockType.infantry,
                                                3,
                                                4);
            turkeyForcePool.CreateBlocksInPool(MapInfo.CountryID.Turkey,
                                                Block.BlockType.cavalry,
                                                2,
                                                1);
            turkeyForcePool.CreateSpecialActions(1);

            yugolaviaForcePool.CreateBlocksInPool(MapInfo.CountryID.Yugoslavia,
                                                Block.BlockType.infantry,
                                                2,
                                                2);
            yugolaviaForcePool.CreateBlocksInPool(MapInfo.CountryID.Yugoslavia,
                                                Block.BlockType.infantry,
                                                3,
                                                2);
            yugolaviaForcePool.CreateBlocksInPool(MapInfo.CountryID.Yugoslavia,
                                                Block.BlockType.cavalry,
                                                2,
                                                1);
            yugolaviaForcePool.CreateSpecialActions(1);

            // Poland's stock equals exactly what SetupStartingPositions places, so its pool holds
            // no blocks once setup finishes.
            polandForcePool.CreateBlocksInPool(MapInfo.CountryID.Poland,
                                              Block.BlockType.infantry,
                                              2,
                                              3);
            polandForcePool.CreateBlocksInPool(MapInfo.CountryID.Poland,
                                              Block.BlockType.infantry,
                                              3,
                                              6);
            polandForcePool.CreateBlocksInPool(MapInfo.CountryID.Poland,
                                              Block.BlockType.cavalry,
                                              2,
                                              1);
            polandForcePool.CreateSpecialActions(1);

            // Locking happens only after every Create call above, and all 22 pools are locked the
            // same way.
            germanForcePool.PoolFactoryLock = true;
            frenchForcePool.PoolFactoryLock = true;
            britishForcePool.PoolFactoryLock = true;
            bulgariaForcePool.PoolFactoryLock = true;
            finlandForcePool.PoolFactoryLock = true;
            hungaryForcePool.PoolFactoryLock = true;
            rumaniaForcePool.PoolFactoryLock = true;
            italianForcePool.PoolFactoryLock = true;
            sovietForcePool.PoolFactoryLock = true;
            USForcePool.PoolFactoryLock = true;
            belgiumForcePool.PoolFactoryLock = true;
            denmarkForcePool.PoolFactoryLock = true;
            greeceForcePool.PoolFactoryLock = true;
            theNetherLandsForcePool.PoolFactoryLock = true;
            norwayForcePool.PoolFactoryLock = true;
            polandForcePool.PoolFactoryLock = true;
            portugalForcePool.PoolFactoryLock = true;
            spainForcePool.PoolFactoryLock = true;
            swedenForcePool.PoolFactoryLock = true;
            switzerlandForcePool.PoolFactoryLock = true;
            turkeyForcePool.PoolFactoryLock = true;
            yugolaviaForcePool.PoolFactoryLock = true;
        }
        #endregion

        #region query and manipulate game state conditions
        /// <summary>
        /// Linear search of the region list. It returns null for an id with no state, which callers
        /// that cast and dereference the result turn into a NullReferenceException.
        /// </summary>
        public RegionState GetRegionState(MapInfo.RegionID regionID)
        {

            foreach (RegionState rState in regions)
            {
                if (rState.RegionID == regionID)
                    return rState;
            }
            return null;
        }
        /// <summary>
        /// Maps a country to its pool. Any country without a pool, such as FreeFrance or
        /// BalticStates, throws a plain Exception.
        /// </summary>
        public ForcePool GetForcePoolForCountry(MapInfo.CountryID country)
        {
            switch (country)
            {
                case MapInfo.CountryID.Germany:
                    return germanForcePool;
                case MapInfo.CountryID.France:
                // Vichy France and France resolve to the same pool object, so draws and returns
                // for either affect one shared stock.
                case MapInfo.CountryID.VichyFrance:
                    return frenchForcePool;
                case MapInfo.CountryID.GreatBritain:
                    return britishForcePool;
                case MapInfo.CountryID.Bulgaria:
                    return bulgariaForcePool;
                case MapInfo.CountryID.Finland:
                    return finlandForcePool;
                case MapInfo.CountryID.Hungary:
                    return hungaryForcePool;
                case MapInfo.CountryID.Rumania:
                    return rumaniaForcePool;
                case MapInfo.CountryID.Italy:
                    return italianForcePool;
                case MapInfo.CountryID.USSR:
                    return sovietForcePool;
                case MapInfo.CountryID.USA:
                    return USForcePool;
                case MapInfo.CountryID.Belgium:
                    return belgiumForcePool;
                case MapInfo.CountryID.Denmark:
                    return denmarkForcePool;
                case MapInfo.CountryID.Greece:
                    return greeceForcePool;
                case MapInfo.CountryID.Netherlands:
                    return theNetherLandsForcePool;
                case MapInfo.CountryID.Norway:
                    return norwayForcePool;
                case MapInfo.CountryID.Poland:
                    return polandForcePool;
                case MapInfo.CountryID.Portugal:
                    return portugalForcePool;
                case MapInfo.CountryID.Spain:
                    return spainForcePool;
                case MapInfo.CountryID.Sweden:
                    return swedenForcePool;
                case MapInfo.CountryID.Switzerland:
                    return switzerlandForcePool;
                case MapInfo.CountryID.Turkey:
                    return turkeyForcePool;
                case MapInfo.CountryID.Yugoslavia:
                    return yugolaviaForcePool;
                // Throwing here rather than returning null means callers such as
                // PlaceBlockFromPoolIntoLandRegion never dereference a missing pool for an
                // unmapped country.
                default:
                    throw new Exception("Invalid country for force pool");
            }
        }
        /// <summary>
        /// Appends the static template pieces for a minor power or Vichy France to the caller's
        /// list without clearing it; the same piece objects go to every caller. Major powers and
        /// any other country throw NotImplementedException.
        /// </summary>
        public static void GetListOfPlayingPiecesToDeploy(
                                List<PlayingPiece> listOfPlayingPieces,
                                MapInfo.CountryID countryToDeploy)
        {
            switch (countryToDeploy)
            {
                case MapInfo.CountryID.VichyFrance:
                    listOfPlayingPieces.AddRange(vichyFranceSetup);
                    break;
                case MapInfo.CountryID.Belgium:
                    listOfPlayingPieces.AddRange(belgiumSetup);
                    break;
                case MapInfo.CountryID.Denmark:
                    listOfPlayingPieces.AddRange(denmarkSetup);
                    break;
                case MapInfo.CountryID.Greece:
                    listOfPlayingPieces.AddRange(greeceSetup);
                    break;
                case MapInfo.CountryID.Netherlands:
                    listOfPlayingPieces.AddRange(netherlandsSetup);
                    break;
                case MapInfo.CountryID.Norway:
                    listOfPlayingPieces.AddRange(norwaySetup);
                    break;
                case MapInfo.CountryID.Portugal:
                    listOfPlayingPieces.AddRange(portugalSetup);
                    break;
                case MapInfo.CountryID.Spain:
                    listOfPlayingPieces.AddRange(spainSetup);
                    break;
                case MapInfo.CountryID.Sweden:
                    listOfPlayingPieces.AddRange(swedenSetup);
                    break;
                case MapInfo.CountryID.Switzerland:
                    listOfPlayingPieces.AddRange(switzerlandSetup);
                    break;
                case MapInfo.CountryID.Turkey:
                    listOfPlayingPieces.AddRange(turkeySetup);
                    break;
                case MapInfo.CountryID.Yugoslavia:
                    listOfPlayingPieces.AddRange(yugoslaviaSetup);
                    break;
                case MapInfo.CountryID.Bulgaria:
                    listOfPlayingPieces.AddRange(bulgariaSetup);
                    break;
                case MapInfo.CountryID.Finland:
                    listOfPlayingPieces.AddRange(finlandSetup);
                    break;
                case MapInfo.CountryID.Hungary:
                    listOfPlayingPieces.AddRange(hungarySetup);
                    break;
                case MapInfo.CountryID.Rumania:
                    listOfPlayingPieces.AddRange(rumaniaSetup);
                    break;
                default:
                    throw new NotImplementedException();
            }
        }
        /// <summary>
        /// Delegates to the country's pool, so countries GetForcePoolForCountry cannot map throw
        /// before the pool is reached.
        /// </summary>
        public List<PlayingPiece> GetCopiedListOfEEPlayingPiecesFromForcePool(MapInfo.CountryID country)
        {
            return GetForcePoolForCountry(country).GetCopyOfEuropeEngulfedPlayingPieces();
        }
        /// <summary>
        /// Takes a block matching country, type and maximum strength from the pool and puts it into
        /// a land region at the given current strength, marked in supply. It returns false when the
        /// region has no state or the pool has no match, and throws for a non-land region id.
        /// </summary>
        public bool PlaceBlockFromPoolIntoLandRegion(MapInfo.RegionID regionID, MapInfo.CountryID country, Block.BlockType blockType,
                                                    uint maxStrength, uint currentStrength)
        {
            if (MapInfo.IsLandRegion(regionID))
            {
                LandRegionState region = (LandRegionState)GetRegionState(regionID);
                if (region != null)
                {
                    ForcePool pool;
                    // VichyFrance has no pool of its own. The block comes from France's pool but
                    // is requested with the VichyFrance id.
                    if (country == MapInfo.CountryID.VichyFrance)
                        pool = GetForcePoolForCountry(MapInfo.CountryID.France);
                    else
                        pool = GetForcePoolForCountry(country);
                    // A null block means the pool had nothing matching; the method then falls
                    // through to return false.
                    Block block = pool.GetBlock(country,blockType,maxStrength);
                    if (block != null)
                    {
                        // Current strength and supply are overwritten whatever state the block had
                        // in the pool; for example, Gibraltar's British infantry is requested at
                        // maximum 3 and set to current 1.
                        block.CurrentStrength = currentStrength;
                        block.OutOfSupplyState = PlayingPiece.OOSState.InSupply;
                        region.AddBlock(block);
                        return true;
                    }
                }
            }
            else
                throw new Exception("Attempted to put block in non-land region");
            return false;

        }
        /// <summary>
        /// GSU counterpart of the block placement, with no strength or supply handling; VichyFrance
        /// resolves to France's pool through GetForcePoolForCountry. Returns false when the pool
        /// has no GSU left.
        /// </summary>
        public bool PlaceGSUFromPoolIntoLandRegion(MapInfo.RegionID regionID, MapInfo.CountryID country)
        {
            if (MapInfo.IsLandRegion(regionID))
            {
                LandRegionState region = (LandRegionState)GetRegionState(regionID);
                if (region != null)
                {
                    ForcePool pool = GetForcePoolForCountry(country);
                    GroundSupportUnit GSU = pool.GetGSU(country);
                    if (GSU != null)
                    {
                        region.AddGSU(GSU);
                        return true;
                    }
                }
            }
            else
                throw new Exception("Attempted to put GSU in non-land region");
            return false;
        }
        /// <summary>
        /// Chooses the pool by the piece's owner, so Vichy pieces return to France's pool. Only
        /// blocks and GSUs are handled; any other piece kind is ignored.
        /// </summary>
        public void ReturnPlayingPieceToForcePool(PlayingPiece playingPieceToReturn)
        {
            ForcePool pool = GetForcePoolForCountry(playingPieceToReturn.CountryOwner);
            // Checked with is, so Block subclasses such as elite armor or militia blocks go
            // through ReturnBlock.
            if (playingPieceToReturn is Block)
            {
                pool.ReturnBlock((Block)playingPieceToReturn);
            }
            else if (playingPieceToReturn is GroundSupportUnit)
            {
                pool.ReturnGSU((GroundSupportUnit)playingPieceToReturn);
            }
        }
        public bool GameEnded()
        {
            return false;
        }
        /// <summary>
        /// Non-generic enumerator over the live region list. Adding or removing regions while it is
        /// in use makes its next MoveNext throw InvalidOperationException.
        /// </summary>
        public IEnumerator GetRegionStates()
        {
            return regions.GetEnumerator();
        }
        /// <summary>
        /// Covers land regions only, since the supplied-setter is called on LandRegionState; the
        /// unsupplied variants below are called on every region through RegionState. Each region
        /// receives this state as an argument.
        /// </summary>
        public void SetAllAxisPlayingPiecesAsSupplied()
        {
            foreach (RegionState region in regions)
            {
                if (MapInfo.IsLandRegion(region.RegionID))
                {
                    ((LandRegionState)region).SetAllAxisPlayingPiecesAsSupplied(this);
                }
            }
        }
        public void SetAllAxisPlayingPiecesAsUnSupplied()
        {
            foreach (RegionState region in regions)
            {
                region.SetAllAxisPlayingPiecesAsUnSupplied(this);
            }
        }
        public void SetAllAlliedPlayingPiecesAsSupplied()
        {
            foreach (RegionState region in regions)
            {
                if (MapInfo.IsLandRegion(region.RegionID))
                {
                    ((LandRegionState)region).SetAllAlliedPlayingPiecesAsSupplied(this);
                }
            }
        }
        public void SetAllAlliedPlayingPiecesAsUnSupplied()
        {
            foreach (RegionState region in regions)
            {
                region.SetAllAlliedPlayingPiecesAsUnSupplied(this);
            }
        }
        /// <summary>
        /// The listed majors and minors are always Allied. Vichy, Germany, Italy, Finland, the
        /// Baltic States and the None and Neutral ids never are. Anything else is looked up in
        /// countriesJoinedAllies, which must contain it or the lookup throws KeyNotFoundException.
        /// </summary>
        public bool IsAlliedCountry(MapInfo.CountryID countryID)
        {
            switch (countryID)
            {
                case MapInfo.CountryID.GreatBritain:
                case MapInfo.CountryID.France:
                case MapInfo.CountryID.FreeFrance:
                case MapInfo.CountryID.USA:
                case MapInfo.CountryID.USSR:
                case MapInfo.CountryID.Belgium:
                case MapInfo.CountryID.Netherlands:
                case MapInfo.CountryID.Spain:
                case MapInfo.CountryID.Poland:
                case MapInfo.CountryID.Switzerland:
                case MapInfo.CountryID.Yugoslavia:
                case MapInfo.CountryID.Greece:
                case MapInfo.CountryID.Turkey:
                    return true;
                case MapInfo.CountryID.VichyFrance:
                case MapInfo.CountryID.Germany:
                case MapInfo.CountryID.Italy:
                case MapInfo.CountryID.Finland:
                case MapInfo.CountryID.BalticStates:
                case MapInfo.CountryID.None:
                case MapInfo.CountryID.Neutral:
                    return false;
                // Reached by the seven seeded minors and by any country added later through
                // SetNationJoinAxis or SetNationJoinAllies.
                default:
                    return countriesJoinedAllies[countryID];
            }
        }
        /// <summary>
        /// Mirror of IsAlliedCountry, except that None and Neutral are neither Allied nor Axis. For
        /// the switchable minors it returns the negation of countriesJoinedAllies, so such a minor
        /// is always exactly one side.
        /// </summary>
        public bool IsAxisCountry(MapInfo.CountryID countryID)
        {
            switch (countryID)
            {
                case MapInfo.CountryID.VichyFrance:
                case MapInfo.CountryID.Germany:
                case MapInfo.CountryID.Italy:
                case MapInfo.CountryID.Finland:
                case MapInfo.CountryID.BalticStates:
                    return true;
                case MapInfo.CountryID.GreatBritain:
                case MapInfo.CountryID.France:
                case MapInfo.CountryID.FreeFrance:
                case MapInfo.CountryID.USA:
                case MapInfo.CountryID.USSR:
                case MapInfo.CountryID.Belgium:
                case MapInfo.CountryID.Netherlands:
                case MapInfo.CountryID.Spain:
                case MapInfo.CountryID.Poland:
                case MapInfo.CountryID.Switzerland:
                case MapInfo.CountryID.Yugoslavia:
                case MapInfo.CountryID.Greece:
                case MapInfo.CountryID.Turkey:
                case MapInfo.CountryID.None:
                case MapInfo.CountryID.Neutral:
                    return false;
                default:
                    return !countriesJoinedAllies[countryID];
            }
        }
        /// <summary>
        /// Axis sea supply is Axis fleet points times a multiplier: ×3 in the Baltic and Atlantic.
        /// In the Mediterranean it is also ×3, but drops to ×2 when Italy is at war and any of
        /// Malta, Sicily or Sardinia is not Axis-controlled. Other seas give 0. For example, two
        /// Axis fleet points with Italy at war and Malta Allied-held give 2 × 2 = 4.
        /// </summary>
        public int GetAxisSeaSupplyCapacity(MapInfo.RegionID seaRegionID)
        {
            if (seaRegionID == MapInfo.RegionID.BalticSea || seaRegionID == MapInfo.RegionID.AtlanticOcean)
            {
                return ((SeaRegionState)GetRegionState(seaRegionID)).GetNumberOfAxisFleetPoints() * 3;
            }
            else if (seaRegionID == MapInfo.RegionID.MediteraneanSea)
            {
                LandRegionState malta = (LandRegionState)GetRegionState(MapInfo.RegionID.Malta);
                LandRegionState sicily = (LandRegionState)GetRegionState(MapInfo.RegionID.Sicily);
                LandRegionState sardinia = (LandRegionState)GetRegionState(MapInfo.RegionID.Sardinia);
                // The Italian-war test comes first, so before Italy is at war island control has
                // no effect and the multiplier stays 3.
                if (countriesAtWar[MapInfo.CountryID.Italy] &&
                    (!IsAxisCountry(malta.CountryControl) ||
                     !IsAxisCountry(sicily.CountryControl) ||
                     !IsAxisCountry(sardinia.CountryControl)))
                    return ((SeaRegionState)GetRegionState(seaRegionID)).GetNumberOfAxisFleetPoints() * 2;
                else
                    return ((SeaRegionState)GetRegionState(seaRegionID)).GetNumberOfAxisFleetPoints() * 3;
            }
            else
                return 0;
        }
        /// <summary>
        /// Allied counterpart: ×3 in the Baltic and Black Sea and ×4 in the Atlantic. In the
        /// Mediterranean the level starts at 4. It drops by one for Axis control of any of Malta,
        /// Sicily or Sardinia while Italy is at war, and by one more for Axis control of Crete.
        /// </summary>
        public int GetAlliedSeaSupplyCapacity(MapInfo.RegionID seaRegionID)
        {
            if (seaRegionID == MapInfo.RegionID.BalticSea || seaRegionID == MapInfo.RegionID.BlackSea)
            {
                return ((SeaRegionState)GetRegionState(seaRegionID)).GetNumberOfAlliedFleetPoints() * 3;
            }
            else if (seaRegionID == MapInfo.RegionID.AtlanticOcean)
            {
                return ((SeaRegionState)GetRegionState(seaRegionID)).GetNumberOfAlliedFleetPoints() * 4;
            }
            else if (seaRegionID == MapInfo.RegionID.MediteraneanSea)
            {
                // Base Mediterranean level before the island and Crete reductions.
                int seaSupplyLevel = 4;
                LandRegionState malta = (LandRegionState)GetRegionState(MapInfo.RegionID.Malta);
                LandRegionState sicily = (LandRegionState)GetRegionState(MapInfo.RegionID.Sicily);
                LandRegionState sardinia = (LandRegionState)GetRegionState(MapInfo.RegionID.Sardinia);
                LandRegionState crete = (LandRegionState)GetRegionState(MapInfo.RegionID.Crete);
                if (countriesAtWar[MapInfo.CountryID.Italy] &&
                    (IsAxisCountry(malta.CountryControl) || IsAxisCountry(sicily.CountryControl) || IsAxisCountry(sardinia.CountryControl)))
                    seaSupplyLevel--;
                // Crete counts regardless of Italy's status, and the level never drops below 2.
                // For example, with Italy at war, Sicily and Crete Axis-held and three Allied
                // fleet points, the level is 4 − 1 − 1 = 2 and the capacity 6.
                if (IsAxisCountry(crete.CountryControl))
                    seaSupplyLevel--;
                return ((SeaRegionState)GetRegionState(seaRegionID)).GetNumberOfAlliedFleetPoints() * seaSupplyLevel;
            }
            else
                return 0;
        }
        /// <summary>
        /// Assumes a land region: a sea region id fails the cast with InvalidCastException, and an
        /// id without a state gives NullReferenceException.
        /// </summary>
        public MapInfo.CountryID GetRegionCountryControl(MapInfo.RegionID regionID)
        {
            LandRegionState landRegion = (LandRegionState)GetRegionState(regionID);
            return landRegion.CountryControl;
        }
        /// <summary>
        /// Reads the static map data, not the region state, to find the region's weather zone.
        /// </summary>
        public Weather GetCurrentWeatherAtRegion(MapInfo.RegionID region)
        {
            Region regionInfo = MapInfo.GetRegion(region);
            if (regionInfo.IsLandRegion())
            {
                LandRegion landRegion = regionInfo as LandRegion;
                switch (landRegion.WeatherZone)
                {
                    case MapInfo.weatherZone.westernZone:
                        return currentWesternZoneWeather;
                    case MapInfo.weatherZone.southernZone:
                        return currentSouthernZoneWeather;
                    case MapInfo.weatherZone.easternZone:
                        return currentEasternZoneWeather;
                    // A land region whose zone matches none of the three falls back to Clear
                    // weather.
                    default:
                        return Weather.Clear;
                }
            }
            // Sea regions have no weather zone here, so asking for one throws.
            throw new InvalidOperationException();
        }
        /// <summary>
        /// Visits land regions only and lets each land state remove the country's units, passing
        /// this state along.
        /// </summary>
        public void RemoveAllUnitsOfCountry(MapInfo.CountryID countryID)
        {
            IEnumerator regionEnumerator = GetRegionStates();
            while (regionEnumerator.MoveNext())
            {
                if (MapInfo.IsLandRegion(((RegionState)regionEnumerator.Current).RegionID))
                {
                    LandRegionState landRegion = (LandRegionState)regionEnumerator.Current;
                    landRegion.RemoveAllUnitsOfCountry(this, countryID);
                }
            }
        }
        /// <summary>
        /// Visits sea regions only; each sea state resets its fleets to available for transport.
        /// </summary>
        public void FlipAllFleetPointCountersToAvailable()
        {
            IEnumerator regionEnumerator = GetRegionStates();
            while (regionEnumerator.MoveNext())
            {
                if (MapInfo.IsSeaRegion(((RegionState)regionEnumerator.Current).RegionID))
                {
                    SeaRegionState seaRegion = (SeaRegionState)regionEnumerator.Current;
                    seaRegion.FlipAllFleetsToTransportsAvailable();
                }
            }
        }
        /// <summary>
        /// Visits land regions only; the removal rule itself lives in LandRegionState.
        /// </summary>
        public void RemoveGSUAndBeachheadsAloneWithEnemyBlocks()
        {
            IEnumerator regionEnumerator = GetRegionStates();
            while (regionEnumerator.MoveNext())
            {
                if (MapInfo.IsLandRegion(((RegionState)regionEnumerator.Current).RegionID))
                {
                    LandRegionState landRegion = (LandRegionState)regionEnumerator.Current;
                    landRegion.RemoveGSUAndBeachHeadsAloneWithGroundUnits(this);
                }
            }
        }
        /// <summary>
        /// If the fortress holds no Allied blocks, it passes to the owner of the surrounding
        /// region's first block when that region holds Axis blocks and no Allied ones. Only if the
        /// fortress does hold Allied blocks, and no Axis ones, can it pass when the surroundings
        /// hold Allied blocks and no Axis ones. An empty fortress can therefore fall to Axis
        /// surroundings but not to Allied ones.
        /// </summary>
        void DoFortressControlSwitch(LandRegionState fortressRegionState, LandRegionState soroundingRegionState)
        {
            if (!fortressRegionState.AnyAlliedBlocksRemaining(this))
            {
                if (soroundingRegionState.AnyAxisBlocksRemaining(this) && !soroundingRegionState.AnyAlliedBlocksRemaining(this))
                {
                    // GetBlockAt(0) picks the first block's owner, so with several Axis nations
                    // present, the new controller depends on block order in the surrounding
                    // region.
                    fortressRegionState.CountryControl = soroundingRegionState.GetBlockAt(0).CountryOwner;
                }
            }
            else if (!fortressRegionState.AnyAxisBlocksRemaining(this))
            {
                if (soroundingRegionState.AnyAlliedBlocksRemaining(this) && !soroundingRegionState.AnyAxisBlocksRemaining(this))
                {
                    fortressRegionState.CountryControl = soroundingRegionState.GetBlockAt(0).CountryOwner;
                }
            }
        }
        /// <summary>
        /// Applies the rule to four fixed fortress and surrounding pairs: Leningrad with Novgorod,
        /// Sevastopol with Crimea, Tobruk with Marmarica and Gibraltar with Andalucia.
        /// </summary>
        public void SwitchFortressControlAccordingToSorroundingRegion()
        {
            DoFortressControlSwitch((LandRegionState)GetRegionState(MapInfo.RegionID.Leningrad), (LandRegionState)GetRegionState(MapInfo.RegionID.Novgorod));
            DoFortressControlSwitch((LandRegionState)GetRegionState(MapInfo.RegionID.Sevastopol), (LandRegionState)GetRegionState(MapInfo.RegionID.Crimea));
            DoFortressControlSwitch((LandRegionState)GetRegionState(MapInfo.RegionID.Tobruk), (LandRegionState)GetRegionState(MapInfo.RegionID.Marmarica));
            DoFortressControlSwitch((LandRegionState)GetRegionState(MapInfo.RegionID.Gibraltar), (LandRegionState)GetRegionState(MapInfo.RegionID.Andalucia));
        }
        /// <summary>
        /// Only plain field fortifications are cleared; other fort levels are left as they are. The
        /// level is reset to none when the region has no block at index 0 or when IsContested is
        /// true.
        /// </summary>
        public void RemoveFieldFortificationsInContestedOrAlone()
        {
            IEnumerator regionEnumerator = GetRegionStates();
            while (regionEnumerator.MoveNext())
            {
                if (MapInfo.IsLandRegion(((RegionState)regionEnumerator.Current).RegionID))
                {
                    LandRegionState landRegion = (LandRegionState)regionEnumerator.Current;
                    if (landRegion.FortLevel == LandRegionState.FieldFortificationLevel.fieldfortification)
                    {
                        // GetBlockAt(0) returning null is the emptiness test used here.
                        if (landRegion.GetBlockAt(0) == null)
                            landRegion.FortLevel = LandRegionState.FieldFortificationLevel.none;
                        else if (landRegion.IsContested(this))
                            landRegion.FortLevel = LandRegionState.FieldFortificationLevel.none;
                    }
                }
            }
        }
        #endregion

        #region beachheads
        /// <summary>
        /// Counts beachhead counters in the country's own pool. For Italy or the USA, whose
        /// landings draw from the German or British stock in DeployBeachhead, this is not the
        /// figure a landing uses.
        /// </summary>
        public int beachHeadAvailable(MapInfo.CountryID country)
        {
            return GetForcePoolForCountry(country).CurrentBeachHeads;
        }
        /// <summary>
        /// Takes one beachhead counter from a pool and marks the region. France, Germany and the
        /// USSR use their own pools; Italy shares Germany's and records Germany as owner; every
        /// other country uses Britain's and records GreatBritain. Returns false, leaving the region
        /// unchanged, when that pool has no counter.
        /// </summary>
        public bool DeployBeachhead(MapInfo.RegionID regionToDeployTo, MapInfo.CountryID countryDoingAmphibiousAssault)
        {
            LandRegionState landRegion = (LandRegionState)GetRegionState(regionToDeployTo);
            if (countryDoingAmphibiousAssault == MapInfo.CountryID.France)
            {
                if (!GetForcePoolForCountry(MapInfo.CountryID.France).GetBeachhead())
                    return false;
                landRegion.BeachHead = true;
                landRegion.BeachHeadCountry = MapInfo.CountryID.France;
            }
            else if (countryDoingAmphibiousAssault == MapInfo.CountryID.Germany || countryDoingAmphibiousAssault == MapInfo.CountryID.Italy)
            {
                // Italian landings draw from and are recorded against the German stock, so
                // RemoveBeachHead returns them to Germany's pool.
                if (!GetForcePoolForCountry(MapInfo.CountryID.Germany).GetBeachhead())
                    return false;
                landRegion.BeachHead = true;
                landRegion.BeachHeadCountry = MapInfo.CountryID.Germany;
            }
            else if (countryDoingAmphibiousAssault == MapInfo.CountryID.USSR)
            {
                if (!GetForcePoolForCountry(MapInfo.CountryID.USSR).GetBeachhead())
                    return false;
                landRegion.BeachHead = true;
                landRegion.BeachHeadCountry = MapInfo.CountryID.USSR;
            }
            else
            {
                if (!GetForcePoolForCountry(MapInfo.CountryID.GreatBritain).GetBeachhead())
                    return false;
                landRegion.BeachHead = true;
                landRegion.BeachHeadCountry = MapInfo.CountryID.GreatBritain;
            }
            return true;
        }
        /// <summary>
        /// Same figure as beachHeadAvailable; both read the country's own pool.
        /// </summary>
        public int GetNumBeachHeads(MapInfo.CountryID country)
        {
            return GetForcePoolForCountry(country).CurrentBeachHeads;
        }
        /// <summary>
        /// Clears the region's beachhead and hands the counter back to the pool of the recorded
        /// owner. DeployBeachhead only ever records these four owners, so the switch covers its
        /// results. Throws InvalidOperationException when the region has no beachhead.
        /// </summary>
        public void RemoveBeachHead(MapInfo.RegionID regionToRemoveFrom)
        {
            LandRegionState landRegion = (LandRegionState)GetRegionState(regionToRemoveFrom);
            if (landRegion.BeachHead)
            {
                landRegion.BeachHead = false;
                // The recorded owner, not the region's controller, picks the pool that gets the
                // counter back.
                switch (landRegion.BeachHeadCountry)
                {
                    case MapInfo.CountryID.France:
                        GetForcePoolForCountry(MapInfo.CountryID.France).ReturnBeachHead();
                        break;
                    case MapInfo.CountryID.Germany:
                        GetForcePoolForCountry(MapInfo.CountryID.Germany).ReturnBeachHead();
                        break;
                    case MapInfo.CountryID.USSR:
                        GetForcePoolForCountry(MapInfo.CountryID.USSR).ReturnBeachHead();
                        break;
                    case MapInfo.CountryID.GreatBritain:
                        GetForcePoolForCountry(MapInfo.CountryID.GreatBritain).ReturnBeachHead();
                        break;
                    default:
                        throw new InvalidOperationException();
                }
            }
            else
            {
                throw new InvalidOperationException();
            }
        }
        #endregion

        #region strategic moves
        /// <summary>
        /// Start-of-turn reset. It sets a fixed base allowance for every power, cuts the Soviet
        /// base from 5 to 1 while Moscow is Axis-controlled, and zeroes all three strategic-move
        /// penalties. The penalties are not applied here; ResetStratMoveForCountry does that per
        /// country afterwards.
        /// </summary>
        public void ResetStratMoves()
        {
            numFrenchStratMoves = 2;
            numBritishStratMoves = 4;
            numUSStratMoves = 4;
            if (IsAxisCountry(GetRegionCountryControl(MapInfo.RegionID.Moscow)))
                numUSSRStratMoves = 1;
            else
                numUSSRStratMoves = 5;
            numGermanStratMoves = 7;
            numItalianStratMoves = 2;
            // Penalties are zeroed after the base allowances are set, so this call never applies
            // them itself.
            stratWarfareEffectOnGermanStratMoves = 0;
            stratWarfareEffectOnWAlliesStratMoves = 0;
            operationOverlordEffectOnGermanStratMoves = 0;
        }
        /// <summary>
        /// Zeroes every allowance but leaves the penalty fields as they are, unlike
        /// ResetStratMoves.
        /// </summary>
        public void SetAllStratMoveAllowancesToZero()
        {
            numFrenchStratMoves = 0;
            numBritishStratMoves = 0;
            numUSStratMoves = 0;
            numUSSRStratMoves = 0;
            numGermanStratMoves = 0;
            numItalianStratMoves = 0;
        }
        /// <summary>
        /// Zeroes France, Britain, the USA and the USSR only; the Axis allowances are untouched.
        /// </summary>
        public void SetAllAlliedStratMoveAllowancesToZero()
        {
            numFrenchStratMoves = 0;
            numBritishStratMoves = 0;
            numUSStratMoves = 0;
            numUSSRStratMoves = 0;
        }
        public void SetAllAxisStratMovesToZero()
        {
            numGermanStratMoves = 0;
            numItalianStratMoves = 0;
        }
        /// <summary>
        /// Resets one power's allowance using the penalties current at the time of the call.
        /// Britain and the USA get 4 minus the western Allied penalty, floored at 0. Germany gets 7
        /// minus its penalty with no floor, so a penalty of 9 yields −2, which
        /// SpendStratMoveForCountry treats as none left. France, Italy and the USSR ignore
        /// penalties.
        /// </summary>
        public void ResetStratMoveForCountry(MapInfo.CountryID country)
        {
            switch (country)
            {
                case MapInfo.CountryID.France:
                    numFrenchStratMoves = 2;
                    break;
                case MapInfo.CountryID.GreatBritain:
                    numBritishStratMoves = 4 - stratWarfareEffectOnWAlliesStratMoves;
                    if (numBritishStratMoves < 0)
                        numBritishStratMoves = 0;
                    break;
                case MapInfo.CountryID.USA:
                    numUSStratMoves = 4 - stratWarfareEffectOnWAlliesStratMoves;
                    if (numUSStratMoves < 0)
                        numUSStratMoves = 0;
                    break;
                case MapInfo.CountryID.USSR:
                    // Same Moscow test as ResetStratMoves: an Axis-held Moscow leaves one Soviet
                    // strategic move instead of five.
                    if (IsAxisCountry(GetRegionCountryControl(MapInfo.RegionID.Moscow)))
                        numUSSRStratMoves = 1;
                    else
                        numUSSRStratMoves = 5;
                    break;
                case MapInfo.CountryID.Germany:
                    // No floor here, unlike the western Allies above.
                    numGermanStratMoves = 7 - stratWarfareEffectOnGermanStratMoves;
                    break;
                case MapInfo.CountryID.Italy:
                    numItalianStratMoves = 2;
                    break;
                default:
                    throw new InvalidOperationException();
            }
        }
        /// <summary>
        /// Throws InvalidOperationException for any country other than the six majors with
        /// allowances.
        /// </summary>
        public int GetNumStratMovesForCountry(MapInfo.CountryID country)
        {
            switch (country)
            {
                case MapInfo.CountryID.France:
                    return numFrenchStratMoves;
                case MapInfo.CountryID.GreatBritain:
                    return numBritishStratMoves;
                case MapInfo.CountryID.USA:
                    return numUSStratMoves;
                case MapInfo.CountryID.USSR:
                    return numUSSRStratMoves;
                case MapInfo.CountryID.Germany:
                    return numGermanStratMoves;
                case MapInfo.CountryID.Italy:
                    return numItalianStratMoves;
                default:
                    throw new InvalidOperationException();
            }
        }
        /// <summary>
        /// Spends one move if any remain and returns true. It returns false without change at zero
        /// or below, and throws for countries without an allowance. For example, Italy with 2 moves
        /// returns true, true, then false.
        /// </summary>
        public bool SpendStratMoveForCountry(MapInfo.CountryID country)
        {
            switch (country)
            {
                case MapInfo.CountryID.France:
                    if (numFrenchStratMoves > 0)
                        numFrenchStratMoves -= 1;
                    else
                        return false;
                    break;
                case MapInfo.CountryID.GreatBritain:
                    if (numBritishStratMoves > 0)
                        numBritishStratMoves -= 1;
                    else
                        return false;
                    break;
                case MapInfo.CountryID.USA:
                    if (numUSStratMoves > 0)
                        numUSStratMoves -= 1;
                    else
                        return false;
                    break;
                case MapInfo.CountryID.USSR:
                    if (numUSSRStratMoves > 0)
                        numUSSRStratMoves -= 1;
                    else
                        return false;
                    break;
                case MapInfo.CountryID.Germany:
                    if (numGermanStratMoves > 0)
                        numGermanStratMoves -= 1;
                    else
                        return false;
                    break;
                case MapInfo.CountryID.Italy:
                    if (numItalianStratMoves > 0)
                        numItalianStratMoves -= 1;
                    else
                        return false;
                    break;
                default:
                    throw new InvalidOperationException();
            }
            return true;
        }
        #endregion

        #region game moves
        /// <summary>
        /// Files the move under its own date, phase and sub-phase, creating any missing level
        /// first; moves in the same sub-phase keep their insertion order. Deserialise calls this to
        /// rebuild the nesting from the flat saved list.
        /// </summary>
        public void AddMoveToListOfMoves(Move move)
        {
            // Three ContainsKey checks build the date, phase and sub-phase levels on first use, so
            // the indexers below never meet a missing key.
            if (!listOfMoves.ContainsKey(move.gameDate))
                listOfMoves.Add(move.gameDate, new Dictionary<GameTurn.GamePhase, Dictionary<GameTurn.GameSubPhase, List<Move>>>());
            if (!listOfMoves[move.gameDate].ContainsKey(move.gamePhase))
                listOfMoves[move.gameDate].Add(move.gamePhase, new Dictionary<GameTurn.GameSubPhase, List<Move>>());
            if (!listOfMoves[move.gameDate][move.gamePhase].ContainsKey(move.gameSubPhase))
                listOfMoves[move.gameDate][move.gamePhase].Add(move.gameSubPhase, new List<Move>());
            listOfMoves[move.gameDate][move.gamePhase][move.gameSubPhase].Add(move);
        }
        /// <summary>
        /// Hands this state to each move's ProcessMoveAndAddToListOfMoves in list order, so a later
        /// move runs after any change an earlier one made.
        /// </summary>
        public void ProcessListOfMoves(List<Move> listOfMovesToProcess)
        {
            foreach (Move move in listOfMovesToProcess)
            {
                move.ProcessMoveAndAddToListOfMoves(this);
            }
        }
        #endregion

        #region production
        /// <summary>
        /// Production properties pass values straight through with no checks.
        /// </summary>
        public int CurrentGermanWERPs
        {
            get
            {
                return currentGermanWERPProduction;
            }
            set
            {
                currentGermanWERPProduction = value;
            }
        }
        public int CurrentItalianWERPs
        {
            get
            {
                return currentItalianWERPProduction;
            }
            set
            {
                currentItalianWERPProduction = value;
            }
        }
        public int CurrentUKWERPs
        {
            get
            {
                return currentUKWERPProduction;
            }
            set
            {
                currentUKWERPProduction = value;
            }
        }
        public int CurrentFrenchWERPs
        {
            get
            {
                return currentFrenchWERPProduction;
            }
            set
            {
                currentFrenchWERPProduction = value;
            }
        }
        public int CurrentUSSRWERPs
        {
            get
            {
                return currentUSSRWERPProduction;
            }
            set
            {
                currentUSSRWERPProduction = value;
            }
        }
        public int CurrentUSAWERPs
        {
            get
            {
                return currentUSWERPProduction;
            }
            set
            {
                currentUSWERPProduction = value;
            }
        }

        /// <summary>
        /// Raises ASW by one once the current date has reached nextASWAllowed, then moves the gate
        /// to the first JanFeb after the current date. For example, a build at any date from
        /// JanFeb41 up to but not including JanFeb42 sets the gate to JanFeb42. Throws
        /// InvalidOperationException when the gate has not opened or the level is already MAX_ASW.
        /// </summary>
        public void BuildASWLevel()
        {
            if (currentGameTurn.CurrentGameDate >= nextASWAllowed)
            {
                // The cap check throws before the gate moves, so a refused build at MAX_ASW leaves
                // the gate where it was.
                if (ASWLevel < MAX_ASW)
                    ASWLevel += 1;
                else
                    throw new InvalidOperationException();

                // Dates from JanFeb45 on all map to JanFeb46.
                if (currentGameTurn.CurrentGameDate < GameTurn.GameDate.JanFeb40)
                    nextASWAllowed = GameTurn.GameDate.JanFeb40;
                else if (currentGameTurn.CurrentGameDate < GameTurn.GameDate.JanFeb41)
                    nextASWAllowed = GameTurn.GameDate.JanFeb41;
                else if (currentGameTurn.CurrentGameDate < GameTurn.GameDate.JanFeb42)
                    nextASWAllowed = GameTurn.GameDate.JanFeb42;
                else if (currentGameTurn.CurrentGameDate < GameTurn.GameDate.JanFeb43)
                    nextASWAllowed = GameTurn.GameDate.JanFeb43;
                else if (currentGameTurn.CurrentGameDate < GameTurn.GameDate.JanFeb44)
                    nextASWAllowed = GameTurn.GameDate.JanFeb44;
                else if (currentGameTurn.CurrentGameDate < GameTurn.GameDate.JanFeb45)
                    nextASWAllowed = GameTurn.GameDate.JanFeb45;
                else
                    nextASWAllowed = GameTurn.GameDate.JanFeb46;
            }
            else
                throw new InvalidOperationException();
        }

        /// <summary>
        /// Same gate scheme as BuildASWLevel, for the German flak level capped at MAX_FLAK (4).
        /// </summary>
        public void BuildGermanFlakLevel()
        {
            if (currentGameTurn.CurrentGameDate >= nextGermanFlakAllowed)
            {
                if (this.germanFlakLevel < GameState.MAX_FLAK)
                    this.germanFlakLevel += 1;
                else
                    throw new InvalidOperationException();

                if (currentGameTurn.CurrentGameDate < GameTurn.GameDate.JanFeb40)
                    nextGermanFlakAllowed = GameTurn.GameDate.JanFeb40;
                else if (currentGameTurn.CurrentGameDate < GameTurn.GameDate.JanFeb41)
                    nextGermanFlakAllowed = GameTurn.GameDate.JanFeb41;
                else if (currentGameTurn.CurrentGameDate < GameTurn.GameDate.JanFeb42)
                    nextGermanFlakAllowed = GameTurn.GameDate.JanFeb42;
                else if (currentGameTurn.CurrentGameDate < GameTurn.GameDate.JanFeb43)
                    nextGermanFlakAllowed = GameTurn.GameDate.JanFeb43;
                else if (currentGameTurn.CurrentGameDate < GameTurn.GameDate.JanFeb44)
                    nextGermanFlakAllowed = GameTurn.GameDate.JanFeb44;
                else if (currentGameTurn.CurrentGameDate < GameTurn.GameDate.JanFeb45)
                    nextGermanFlakAllowed = GameTurn.GameDate.JanFeb45;
                else
                    nextGermanFlakAllowed = GameTurn.GameDate.JanFeb46;
            }
            else
                throw new InvalidOperationException();
        }


        /// <summary>
        /// Same scheme again for the western Allied flak level, gated by nextBritishFlakAllowed.
        /// </summary>
        public void BuildBritishFlakLevel()
        {
            if (currentGameTurn.CurrentGameDate >= nextBritishFlakAllowed)
            {
                if (westernAlliedFlakLevel < GameState.MAX_FLAK)
                    westernAlliedFlakLevel += 1;
                else
                    throw new InvalidOperationException();

                if (currentGameTurn.CurrentGameDate < GameTurn.GameDate.JanFeb40)
                    nextBritishFlakAllowed = GameTurn.GameDate.JanFeb40;
                else if (currentGameTurn.CurrentGameDate < GameTurn.GameDate.JanFeb41)
                    nextBritishFlakAllowed = GameTurn.GameDate.JanFeb41;
                else if (currentGameTurn.CurrentGameDate < GameTurn.GameDate.JanFeb42)
                    nextBritishFlakAllowed = GameTurn.GameDate.JanFeb42;
                else if (currentGameTurn.CurrentGameDate < GameTurn.GameDate.JanFeb43)
                    nextBritishFlakAllowed = GameTurn.GameDate.JanFeb43;
                else if (currentGameTurn.CurrentGameDate < GameTurn.GameDate.JanFeb44)
                    nextBritishFlakAllowed = GameTurn.GameDate.JanFeb44;
                else if (currentGameTurn.CurrentGameDate < GameTurn.GameDate.JanFeb45)
                    nextBritishFlakAllowed = GameTurn.GameDate.JanFeb45;
                else
                    nextBritishFlakAllowed = GameTurn.GameDate.JanFeb46;
            }
            else
                throw new InvalidOperationException();
        }


        /// <summary>
        /// Adds one fleet point for a country to a sea region once that country's gate has opened,
        /// and moves the gate. Britain, France and the USA use a two-step spacing; Germany, Italy
        /// and the USSR use a yearly schedule. Any other country, or a gate not yet reached, throws
        /// InvalidOperationException and adds nothing.
        /// </summary>
        public void BuildFleetPoint(MapInfo.RegionID seaRegionID, MapInfo.CountryID countryID)
        {
            // The region must be a sea region: a land region id fails this cast before any gate is
            // checked.
            SeaRegionState region = (SeaRegionState)GetRegionState(seaRegionID);
            bool fleetBuilt = false;
            switch (countryID)
            {
                case MapInfo.CountryID.GreatBritain:
                    if (currentGameTurn.CurrentGameDate >= nextBritishFleetAllowed)
                    {
                        fleetBuilt = true;
                        // This tests the stored gate itself: once it is at or past SepOct45, the
                        // next gate is JanFeb46. Otherwise the gate becomes the current date plus
                        // two enum steps, set by the two increments below.
                        if (nextBritishFleetAllowed >= GameTurn.GameDate.SepOct45)
                            nextBritishFleetAllowed = GameTurn.GameDate.JanFeb46;
                        else
                        {
                            // Assigning the current date first and then incrementing twice bases
                            // the gate on when the build happened, not on the old gate.
                            nextBritishFleetAllowed = currentGameTurn.CurrentGameDate;
                            nextBritishFleetAllowed += 1;
                            nextBritishFleetAllowed += 1;
                        }
                    }
                    break;
                case MapInfo.CountryID.France:
                    if (currentGameTurn.CurrentGameDate >= nextFrenchFleetAllowed)
                    {
                        fleetBuilt = true;
                        if (nextFrenchFleetAllowed >= GameTurn.GameDate.SepOct45)
                            nextFrenchFleetAllowed = GameTurn.GameDate.JanFeb46;
                        else
                        {
                            nextFrenchFleetAllowed = currentGameTurn.CurrentGameDate;
                            nextFrenchFleetAllowed += 1;
                            nextFrenchFleetAllowed += 1;
                        }
                    }
                    break;
                case MapInfo.CountryID.USA:
                    if (currentGameTurn.CurrentGameDate >= nextUSFleetAllowed)
                    {
                        fleetBuilt = true;
                        if (nextUSFleetAllowed >= GameTurn.GameDate.SepOct45)
                            nextUSFleetAllowed = GameTurn.GameDate.JanFeb46;
                        else
                        {
                            nextUSFleetAllowed = currentGameTurn.CurrentGameDate;
                            nextUSFleetAllowed += 1;
                            nextUSFleetAllowed += 1;
                        }
                    }
                    break;
                // German gate: a build in one calendar year opens the next at JanFeb of the
                // following year, except a NovDec build, which waits until MarApr. For example,
                // JanFeb42 gives JanFeb43 and NovDec42 gives MarApr43; any 1945 build gives
                // JanFeb46. A date outside JanFeb40 to NovDec45 matches no range and leaves the
                // gate unchanged.
                case MapInfo.CountryID.Germany:
                    if (currentGameTurn.CurrentGameDate >= nextGermanFleetAllowed)
                    {
                        fleetBuilt = true;
                        if (currentGameTurn.CurrentGameDate >= GameTurn.GameDate.JanFeb40 && currentGameTurn.CurrentGameDate <= GameTurn.GameDate.NovDec40)
                        {
                            // NovDec is tested first within the year, so its MarApr result
                            // replaces the usual JanFeb one.
                            if (currentGameTurn.CurrentGameDate == GameTurn.GameDate.NovDec40)
                                nextGermanFleetAllowed = GameTurn.GameDate.MarApr41;
                            else
                                nextGermanFleetAllowed = GameTurn.GameDate.JanFeb41;
                        }
                        else if (currentGameTurn.CurrentGameDate >= GameTurn.GameDate.JanFeb41 && currentGameTurn.CurrentGameDate <= GameTurn.GameDate.NovDec41)
                        {
                            if (currentGameTurn.CurrentGameDate == GameTurn.GameDate.NovDec41)
                                nextGermanFleetAllowed = GameTurn.GameDate.MarApr42;
                            else
                                nextGermanFleetAllowed = GameTurn.GameDate.JanFeb42;
                        }
                        else if (currentGameTurn.CurrentGameDate >= GameTurn.GameDate.JanFeb42 && currentGameTurn.CurrentGameDate <= GameTurn.GameDate.NovDec42)
                        {
                            if (currentGameTurn.CurrentGameDate == GameTurn.GameDate.NovDec42)
                                nextGermanFleetAllowed = GameTurn.GameDate.MarApr43;
                            else
                                nextGermanFleetAllowed = GameTurn.GameDate.JanFeb43;
                        }
                        else if (currentGameTurn.CurrentGameDate >= GameTurn.GameDate.JanFeb43 && currentGameTurn.CurrentGameDate <= GameTurn.GameDate.NovDec43)
                        {
                            if (currentGameTurn.CurrentGameDate == GameTurn.GameDate.NovDec43)
                                nextGermanFleetAllowed = GameTurn.GameDate.MarApr44;
                            else
                                nextGermanFleetAllowed = GameTurn.GameDate.JanFeb44;
                        }
                        else if (currentGameTurn.CurrentGameDate >= GameTurn.GameDate.JanFeb44 && currentGameTurn.CurrentGameDate <= GameTurn.GameDate.NovDec44)
                        {
                            if (currentGameTurn.CurrentGameDate == GameTurn.GameDate.NovDec44)
                                nextGermanFleetAllowed = GameTurn.GameDate.MarApr45;
                            else
                                nextGermanFleetAllowed = GameTurn.GameDate.JanFeb45;
                        }
                        else if (currentGameTurn.CurrentGameDate >= GameTurn.GameDate.JanFeb45 && currentGameTurn.CurrentGameDate <= GameTurn.GameDate.NovDec45)
                        {
                            nextGermanFleetAllowed = GameTurn.GameDate.JanFeb46;
                        }
                    }
                    break;
                // Italy follows the same yearly schedule as Germany.
                case MapInfo.CountryID.Italy:
                    if (currentGameTurn.CurrentGameDate >= nextItalianFleetAllowed)
                    {
                        fleetBuilt = true;
                        if (currentGameTurn.CurrentGameDate >= GameTurn.GameDate.JanFeb40 && currentGameTurn.CurrentGameDate <= GameTurn.GameDate.NovDec40)
                        {
                            if (currentGameTurn.CurrentGameDate == GameTurn.GameDate.NovDec40)
                                nextItalianFleetAllowed = GameTurn.GameDate.MarApr41;
                            else
                                nextItalianFleetAllowed = GameTurn.GameDate.JanFeb41;
                        }
                        else if (currentGameTurn.CurrentGameDate >= GameTurn.GameDate.JanFeb41 && currentGameTurn.CurrentGameDate <= GameTurn.GameDate.NovDec41)
                        {
                            if (currentGameTurn.CurrentGameDate == GameTurn.GameDate.NovDec41)
                                nextItalianFleetAllowed = GameTurn.GameDate.MarApr42;
                            else
                                nextItalianFleetAllowed = GameTurn.GameDate.JanFeb42;
                        }
                        else if (currentGameTurn.CurrentGameDate >= GameTurn.GameDate.JanFeb42 && currentGameTurn.CurrentGameDate <= GameTurn.GameDate.NovDec42)
                        {
                            if (currentGameTurn.CurrentGameDate == GameTurn.GameDate.NovDec42)
                                nextItalianFleetAllowed = GameTurn.GameDate.MarApr43;
                            else
                                nextItalianFleetAllowed = GameTurn.GameDate.JanFeb43;
                        }
                        else if (currentGameTurn.CurrentGameDate >= GameTurn.GameDate.JanFeb43 && currentGameTurn.CurrentGameDate <= GameTurn.GameDate.NovDec43)
                        {
                            if (currentGameTurn.CurrentGameDate == GameTurn.GameDate.NovDec43)
                                nextItalianFleetAllowed = GameTurn.GameDate.MarApr44;
                            else
                                nextItalianFleetAllowed = GameTurn.GameDate.JanFeb44;
                        }
                        else if (currentGameTurn.CurrentGameDate >= GameTurn.GameDate.JanFeb44 && currentGameTurn.CurrentGameDate <= GameTurn.GameDate.NovDec44)
                        {
                            if (currentGameTurn.CurrentGameDate == GameTurn.GameDate.NovDec44)
                                nextItalianFleetAllowed = GameTurn.GameDate.MarApr45;
                            else
                                nextItalianFleetAllowed = GameTurn.GameDate.JanFeb45;
                        }
                        else if (currentGameTurn.CurrentGameDate >= GameTurn.GameDate.JanFeb45 && currentGameTurn.CurrentGameDate <= GameTurn.GameDate.NovDec45)
                        {
                            nextItalianFleetAllowed = GameTurn.GameDate.JanFeb46;
                        }
                    }
                    break;
                case MapInfo.CountryID.USSR:
                    if (currentGameTurn.CurrentGameDate >= nextRussianFleetAllowed)
                    {
                        fleetBuilt = true;
                        // The USSR alone has a SepOct39 case, which moves its gate to JanFeb40;
                        // its branches for 1940 through 1944 match the German yearly schedule.
                        if (currentGameTurn.CurrentGameDate == GameTurn.GameDate.SepOct39)
                        {
                            nextRussianFleetAllowed = GameTurn.GameDate.JanFeb40;
                        }
                        else if (currentGameTurn.CurrentGameDate >= GameTurn.GameDate.JanFeb40 && currentGameTurn.CurrentGameDate <= GameTurn.GameDate.NovDec40)
                        {
                            if (currentGameTurn.CurrentGameDate == GameTurn.GameDate.NovDec40)
                                nextRussianFleetAllowed = GameTurn.GameDate.MarApr41;
                            else
                                nextRussianFleetAllowed = GameTurn.GameDate.JanFeb41;
                        }
                        else if (currentGameTurn.CurrentGameDate >= GameTurn.GameDate.JanFeb41 && currentGameTurn.CurrentGameDate <= GameTurn.GameDate.NovDec41)
                        {
                            if (currentGameTurn.CurrentGameDate == GameTurn.GameDate.NovDec41)
                                nextRussianFleetAllowed = GameTurn.GameDate.MarApr42;
                            else
                                nextRussianFleetAllowed = GameTurn.GameDate.JanFeb42;
                        }
                        else if (currentGameTurn.CurrentGameDate >= GameTurn.GameDate.JanFeb42 && currentGameTurn.CurrentGameDate <= GameTurn.GameDate.NovDec42)
                        {
                            if (currentGameTurn.CurrentGameDate == GameTurn.GameDate.NovDec42)
                                nextRussianFleetAllowed = GameTurn.GameDate.MarApr43;
                            else
                                nextRussianFleetAllowed = GameTurn.GameDate.JanFeb43;
                        }
                        else if (currentGameTurn.CurrentGameDate >= GameTurn.GameDate.JanFeb43 && currentGameTurn.CurrentGameDate <= GameTurn.GameDate.NovDec43)
                        {
                            if (currentGameTurn.CurrentGameDate == GameTurn.GameDate.NovDec43)
                                nextRussianFleetAllowed = GameTurn.GameDate.MarApr44;
                            else
                                nextRussianFleetAllowed = GameTurn.GameDate.JanFeb44;
                        }
                        else if (currentGameTurn.CurrentGameDate >= GameTurn.GameDate.JanFeb44 && currentGameTurn.CurrentGameDate <= GameTurn.GameDate.NovDec44)
                        {
                            if (currentGameTurn.CurrentGameDate == GameTurn.GameDate.NovDec44)
                                nextRussianFleetAllowed = GameTurn.GameDate.MarApr45;
                            else
                                nextRussianFleetAllowed = GameTurn.GameDate.JanFeb45;
                        }
                        else if (currentGameTurn.CurrentGameDate >= GameTurn.GameDate.JanFeb45 && nextRussianFleetAllowed <= GameTurn.GameDate.NovDec45)
                        {
                            nextRussianFleetAllowed = GameTurn.GameDate.JanFeb46;
                        }
                    }
                    break;
            }
            // The fleet point is created only after a gate check has passed; fleetBuilt stays
            // false for a closed gate and for countries with no case above.
            if (fleetBuilt)
                region.AddFleetPoint(new FleetPoint(countryID));
            else
                throw new InvalidOperationException();
        }

        /// <summary>
        /// Moves one special-action counter from the country's pool to its held count. When the
        /// pool has none, nothing changes and no error is raised; countries other than the ten
        /// listed throw ArgumentException.
        /// </summary>
        public void BuildSpecialAction(MapInfo.CountryID country)
        {
            switch (country)
            {
                case MapInfo.CountryID.Poland:
                    if (polandForcePool.GetSpecialAction())
                        numPolishSpecialActions += 1;
                    break;
                case MapInfo.CountryID.Yugoslavia:
                    if (yugolaviaForcePool.GetSpecialAction())
                        numYugoslaviaSpecialActions += 1;
                    break;
                case MapInfo.CountryID.Spain:
                    if (spainForcePool.GetSpecialAction())
                        numSpanishSpecialActions += 1;
                    break;
                case MapInfo.CountryID.Turkey:
                    if (turkeyForcePool.GetSpecialAction())
                        numTurkishSpecialActions += 1;
                    break;
                case MapInfo.CountryID.Germany:
                    if (germanForcePool.GetSpecialAction())
                        numGermanSpecialActions += 1;
                    break;
                case MapInfo.CountryID.Italy:
                    if (italianForcePool.GetSpecialAction())
                        numItalianSpecialActions += 1;
                    break;
                case MapInfo.CountryID.France:
                    if (frenchForcePool.GetSpecialAction())
                        numFrenchSpecialActions += 1;
                    break;
                case MapInfo.CountryID.GreatBritain:
                    if (britishForcePool.GetSpecialAction())
                        numUKSpecialActions += 1;
                    break;
                case MapInfo.CountryID.USSR:
                    if (sovietForcePool.GetSpecialAction())
                        numUSSRSpecialActions += 1;
                    break;
                case MapInfo.CountryID.USA:
                    if (USForcePool.GetSpecialAction())
                        numUSSpecialActions += 1;
                    break;
                default:
                    throw new ArgumentException();
            }
        }
        /// <summary>
        /// Gives each of Poland, Spain, Turkey and Yugoslavia one more counter from its pool, but
        /// only while that country is at war; a pool already emptied adds nothing.
        /// </summary>
        public void RebuildMinorPowerSpecialActions()
        {
            if (IsNationAtWar(MapInfo.CountryID.Poland))
                BuildSpecialAction(MapInfo.CountryID.Poland);
            if (IsNationAtWar(MapInfo.CountryID.Spain))
                BuildSpecialAction(MapInfo.CountryID.Spain);
            if (IsNationAtWar(MapInfo.CountryID.Turkey))
                BuildSpecialAction(MapInfo.CountryID.Turkey);
            if (IsNationAtWar(MapInfo.CountryID.Yugoslavia))
                BuildSpecialAction(MapInfo.CountryID.Yugoslavia);
        }
        /// <summary>
        /// Reverse of BuildSpecialAction: returns one counter to the pool and lowers the held
        /// count. Spending with none held does nothing, which also keeps the uint count from
        /// wrapping below zero.
        /// </summary>
        public void SpendSpecialAction(MapInfo.CountryID country)
        {
            switch (country)
            {
                case MapInfo.CountryID.Poland:
                    if (numPolishSpecialActions != 0)
                    {
                        polandForcePool.ReturnSpecialAction();
                        numPolishSpecialActions -= 1;
                    }
                    break;
                case MapInfo.CountryID.Yugoslavia:
                    if (numYugoslaviaSpecialActions != 0)
                    {
                        yugolaviaForcePool.ReturnSpecialAction();
                        numYugoslaviaSpecialActions -= 1;
                    }
                    break;
                case MapInfo.CountryID.Spain:
                    if (numSpanishSpecialActions != 0)
                    {
                        spainForcePool.ReturnSpecialAction();
                        numSpanishSpecialActions -= 1;
                    }
                    break;
                case MapInfo.CountryID.Turkey:
                    if (numTurkishSpecialActions != 0)
                    {
                        turkeyForcePool.ReturnSpecialAction();
                        numTurkishSpecialActions -= 1;
                    }
                    break;
                case MapInfo.CountryID.Germany:
                    if (numGermanSpecialActions != 0)
                    {
                        germanForcePool.ReturnSpecialAction();
                        numGermanSpecialActions -= 1;
                    }
                    break;
                case MapInfo.CountryID.Italy:
                    if (numItalianSpecialActions != 0)
                    {
                        italianForcePool.ReturnSpecialAction();
                        numItalianSpecialActions -= 1;
                    }
                    break;
                case MapInfo.CountryID.France:
                    if (numFrenchSpecialActions != 0)
                    {
                        frenchForcePool.ReturnSpecialAction();
                        numFrenchSpecialActions -= 1;
                    }
                    break;
                case MapInfo.CountryID.GreatBritain:
                    if (numUKSpecialActions != 0)
                    {
                        britishForcePool.ReturnSpecialAction();
                        numUKSpecialActions -= 1;
                    }
                    break;
                case MapInfo.CountryID.USSR:
                    if (numUSSRSpecialActions != 0)
                    {
                        sovietForcePool.ReturnSpecialAction();
                        numUSSRSpecialActions -= 1;
                    }
                    break;
                case MapInfo.CountryID.USA:
                    if (numUSSpecialActions != 0)
                    {
                        USForcePool.ReturnSpecialAction();
                        numUSSpecialActions -= 1;
                    }
                    break;
                default:
                    throw new ArgumentException();
            }
        }
        /// <summary>
        /// Held special actions, reported as 0 for any conquered country.
        /// </summary>
        public int GetNumSpecialActions(MapInfo.CountryID country)
        {
            // The conquest check comes first, so a conquered country reads 0 even when its field
            // still holds counters.
            if (IsNationConquered(country))
                return 0;
            else
            {
                switch (country)
                {
                    case MapInfo.CountryID.Poland:
                        return (int)numPolishSpecialActions;
                    case MapInfo.CountryID.Yugoslavia:
                        return (int)numYugoslaviaSpecialActions;
                    case MapInfo.CountryID.Spain:
                        return (int)numSpanishSpecialActions;
                    case MapInfo.CountryID.Turkey:
                        return (int)numTurkishSpecialActions;
                    case MapInfo.CountryID.Germany:
                        return (int)numGermanSpecialActions;
                    case MapInfo.CountryID.Italy:
                        return (int)numItalianSpecialActions;
                    case MapInfo.CountryID.France:
                        return (int)numFrenchSpecialActions;
                    case MapInfo.CountryID.GreatBritain:
                        return (int)numUKSpecialActions;
                    case MapInfo.CountryID.USSR:
                        return (int)numUSSRSpecialActions;
                    case MapInfo.CountryID.USA:
                        return (int)numUSSpecialActions;
                }
                // Countries outside the ten with counters fall out of the switch and read 0 rather
                // than throwing, unlike BuildSpecialAction and SpendSpecialAction.
                return 0;
            }
        }
        #endregion

        #region XML Serialized data load and save
        #region Save
        /// <summary>
        /// Builds the save-game element: scalar flags and levels as attributes, then child elements
        /// in turn. The children are the build gates, the game turn, the country tables, held
        /// special actions, strategic-move allowances, the 22 pools, all region states and the move
        /// history from the cutoff date on. Deserialise reads these exact names, so any rename must
        /// be made on both sides.
        /// </summary>
        public XmlNode SerialiseGetGameStateNode(XmlDocument xml, GameTurn.GameDate gameDateCutoffForMoveHistory)
        {
            // Root element of the saved state; Deserialise reads its attributes and children
            // without checking this name.
            XmlNode nodeGameState = xml.CreateElement("EuropeEngulfedGameState");
            XmlAttribute italianMoraleHasCollapsedAttribute = xml.CreateAttribute("italianMoraleHasCollapsed");
            XmlAttribute italianHasSurrenderedAttribute = xml.CreateAttribute("italianHasSurrendered");
            XmlAttribute maginotLineHasBeenBreachedAttribute = xml.CreateAttribute("maginotLineHasBeenBreached");
            XmlAttribute vichyDeclaredAttribute = xml.CreateAttribute("vichyDeclared");
            XmlAttribute vichyFranceOfferedAttribute = xml.CreateAttribute("vichyFranceOffered");
            XmlAttribute enemyUnitsHaveBeenInGermanyAttribute = xml.CreateAttribute("enemyUnitsInGermany");
            XmlAttribute germanUnitHasUsedItalianSeaTransportAttribute = xml.CreateAttribute("germanUnitHasUsedItalianSeaTransport");
            XmlAttribute ploestiRestrictionsInEffetAttribute = xml.CreateAttribute("ploestiRestrictionsInEffet");
            XmlAttribute germanyAndUSSRAtWarSinceBeginningOfTurnAttribute = xml.CreateAttribute("germanyAndUSSRAtWarSinceBeginningOfTurn");
            XmlAttribute vichyFranceAtWarSinceBeginningOfTurnAttribute = xml.CreateAttribute("vichyFranceAtWarSinceBeginningOfTurn");
            XmlAttribute freefrench1944UnitsAddedToUSForcePoolAttribute = xml.CreateAttribute("freefrench1944UnitsAddedToUSForcePool");
            XmlAttribute stratWarfareEffectOnGermanStratMovesAttribute = xml.CreateAttribute("stratWarfareEffectOnGermanStratMoves");
            XmlAttribute operationOverlordEffectOnGermanStratMovesAttribute = xml.CreateAttribute("operationOverlordEffectOnGermanStratMoves");
            XmlAttribute stratWarfareEffectOnWAlliesStratMovesAttribute = xml.CreateAttribute("stratWarfareEffectOnWAlliesStratMoves");
            XmlAttribute lastTurnOperationOverlordLaunchedAttribute = xml.CreateAttribute("lastTurnOperationOverlordLaunched");
            XmlAttribute novgorodHasFallenAttribute = xml.CreateAttribute("novgorodHasFallen");
            XmlAttribute leningradHasFallenAttribute = xml.CreateAttribute("leningradHasFallen");
            XmlAttribute alliesSuccessfulControlOfFranceRegionOrBeachHeadAfter1942Attribute = xml.CreateAttribute("alliesSuccessfulControlOfFranceRegionOrBeachHeadAfter1942");
            XmlAttribute numSovietHeavyFortificationsBuildAttribute = xml.CreateAttribute("numSovietHeavyFortificationsBuild");
            XmlAttribute lastAxisMinorToReceiveFreeStepAttribute = xml.CreateAttribute("lastAxisMinorToReceiveFreeStep");
            XmlAttribute currentWesternZoneWeatherAttribute = xml.CreateAttribute("westernZoneWeather");
            XmlAttribute currentEasternZoneWeatherAttribute = xml.CreateAttribute("easternZoneWeather");
            XmlAttribute currentSouthernZoneWeatherAttribute = xml.CreateAttribute("southernZoneWeather");
            XmlAttribute uBoatPointsAttribute = xml.CreateAttribute("UBoatPoints");
            XmlAttribute aSWLevelAttribute = xml.CreateAttribute("ASWLevel");
            XmlAttribute germanFlakLevelAttribute = xml.CreateAttribute("germanFlakLevel");
            XmlAttribute germanFighterPointsAttribute = xml.CreateAttribute("germanFighterPoints");
            XmlAttribute germanBomberPointsAttribute = xml.CreateAttribute("germanBomberPoints");
            XmlAttribute westernAlliedFlakLevelAttribute = xml.CreateAttribute("westernAlliedFlakLevel");
            XmlAttribute westernAlliedFighterPointsAttribute = xml.CreateAttribute("westernAlliedFighterPoints");
            XmlAttribute westernAlliedBomberPointsAttribute = xml.CreateAttribute("westernAlliedBomberPoints");
            XmlAttribute v1RocketLevelAttribute = xml.CreateAttribute("V1RocketLevel");
            XmlAttribute v2RocketLevelAttribute = xml.CreateAttribute("V2RocketLevel");
            XmlAttribute currentGermanWERPProductionAttribute = xml.CreateAttribute("currentGermanWERPProduction");
            XmlAttribute currentItalianWERPProductionAttribute = xml.CreateAttribute("currentItalianWERPProduction");
            XmlAttribute currentUKWERPProductionAttribute = xml.CreateAttribute("currentUKWERPProduction");
            XmlAttribute currentFrenchWERPProductionAttribute = xml.CreateAttribute("currentFrenchWERPProduction");
            XmlAttribute currentUSWERPProductionAttribute = xml.CreateAttribute("currentUSWERPProduction");
            XmlAttribute currentUSSRWERPProductionAttribute = xml.CreateAttribute("currentUSSRWERPProduction");
            XmlAttribute russianEmergencyConscriptionTakenAttribute = xml.CreateAttribute("russianEmergencyConscriptionTaken");

            // bool and int fields use ToString, giving True/False and plain integers that
            // bool.Parse and int.Parse accept on load.
            italianMoraleHasCollapsedAttribute.Value = italianMoraleHasCollapsed.ToString();
            italianHasSurrenderedAttribute.Value = italianHasSurrendered.ToString();
            maginotLineHasBeenBreachedAttribute.Value = maginotLineHasBeenBreached.ToString();
            vichyDeclaredAttribute.Value = vichyDeclared.ToString();
            vichyFranceOfferedAttribute.Value = vichyFranceOffered.ToString();
            enemyUnitsHaveBeenInGermanyAttribute.Value = enemyUnitsHaveBeenInGermany.ToString();
            germanUnitHasUsedItalianSeaTransportAttribute.Value = germanUnitHasUsedItalianSeaTransport.ToString();
            ploestiRestrictionsInEffetAttribute.Value = ploestiRestrictionsInEffet.ToString();
            germanyAndUSSRAtWarSinceBeginningOfTurnAttribute.Value = germanyAndUSSRAtWarSinceBeginningOfTurn.ToString();
            vichyFranceAtWarSinceBeginningOfTurnAttribute.Value = vichyFranceAtWarSinceBeginningOfTurn.ToString();
            freefrench1944UnitsAddedToUSForcePoolAttribute.Value = freefrench1944UnitsAddedToUSForcePool.ToString();
            stratWarfareEffectOnGermanStratMovesAttribute.Value = stratWarfareEffectOnGermanStratMoves.ToString();
            operationOverlordEffectOnGermanStratMovesAttribute.Value = operationOverlordEffectOnGermanStratMoves.ToString();
            stratWarfareEffectOnWAlliesStratMovesAttribute.Value = stratWarfareEffectOnWAlliesStratMoves.ToString();
            lastTurnOperationOverlordLaunchedAttribute.Value = lastTurnOperationOverlordLaunched.ToString();
            novgorodHasFallenAttribute.Value = novgorodHasFallen.ToString();
            leningradHasFallenAttribute.Value = leningradHasFallen.ToString();
            alliesSuccessfulControlOfFranceRegionOrBeachHeadAfter1942Attribute.Value = alliesSuccessfulControlOfFranceRegionOrBeachHeadAfter1942.ToString();
            numSovietHeavyFortificationsBuildAttribute.Value = numSovietHeavyFortificationsBuild.ToString();
            // Enum values are written by member name rather than number, so Enum.Parse on load
            // depends on the names staying stable.
            lastAxisMinorToReceiveFreeStepAttribute.Value = Enum.GetName(lastAxisMinorToReceiveFreeStep.GetType(),lastAxisMinorToReceiveFreeStep);
            currentWesternZoneWeatherAttribute.Value = currentWesternZoneWeather.ToString();
            currentEasternZoneWeatherAttribute.Value = currentEasternZoneWeather.ToString();
            currentSouthernZoneWeatherAttribute.Value = currentSouthernZoneWeather.ToString();
            uBoatPointsAttribute.Value = UBoatPoints.ToString();
            aSWLevelAttribute.Value = ASWLevel.ToString();
            germanFlakLevelAttribute.Value = germanFlakLevel.ToString();
            germanFighterPointsAttribute.Value = germanFighterPoints.ToString();
            germanBomberPointsAttribute.Value = germanBomberPoints.ToString();
            westernAlliedFlakLevelAttribute.Value = westernAlliedFlakLevel.ToString();
            westernAlliedFighterPointsAttribute.Value = westernAlliedFighterPoints.ToString();
            westernAlliedBomberPointsAttribute.Value = westernAlliedBomberPoints.ToString();
            v1RocketLevelAttribute.Value = V1RocketLevel.ToString();
            v2RocketLevelAttribute.Value = V2RocketLevel.ToString();
            currentGermanWERPProductionAttribute.Value = currentGermanWERPProduction.ToString();
            currentItalianWERPProductionAttribute.Value = currentItalianWERPProduction.ToString();
            currentUKWERPProductionAttribute.Value = currentUKWERPProduction.ToString();
            currentFrenchWERPProductionAttribute.Value = currentFrenchWERPProduction.ToString();
            currentUSWERPProductionAttribute.Value = currentUSWERPProduction.ToString();
            currentUSSRWERPProductionAttribute.Value = currentUSSRWERPProduction.ToString();
            // Stored by member name, including the SepOct39 not-taken marker.
            russianEmergencyConscriptionTakenAttribute.Value = Enum.GetName(typeof(GameTurn.GameDate), russianEmergencyConscriptionTaken);

            // Attribute order here is irrelevant to loading, which reads each attribute by name.
            nodeGameState.Attributes.Append(italianMoraleHasCollapsedAttribute);
            nodeGameState.Attributes.Append(italianHasSurrenderedAttribute);
            nodeGameState.Attributes.Append(maginotLineHasBeenBreachedAttribute);
            nodeGameState.Attributes.Append(vichyDeclaredAttribute);
            nodeGameState.Attributes.Append(vichyFranceOfferedAttribute);
            nodeGameState.Attributes.Append(enemyUnitsHaveBeenInGermanyAttribute);
            nodeGameState.Attributes.Append(germanUnitHasUsedItalianSeaTransportAttribute);
            nodeGameState.Attributes.Append(ploestiRestrictionsInEffetAttribute);
            nodeGameState.Attributes.Append(germanyAndUSSRAtWarSinceBeginningOfTurnAttribute);
            nodeGameState.Attributes.Append(vichyFranceAtWarSinceBeginningOfTurnAttribute);
            nodeGameState.Attributes.Append(freefrench1944UnitsAddedToUSForcePoolAttribute);
            nodeGameState.Attributes.Append(stratWarfareEffectOnGermanStratMovesAttribute);
            nodeGameState.Attributes.Append(operationOverlordEffectOnGermanStratMovesAttribute);
            nodeGameState.Attributes.Append(stratWarfareEffectOnWAlliesStratMovesAttribute);
            nodeGameState.Attributes.Append(lastTurnOperationOverlordLaunchedAttribute);
            nodeGameState.Attributes.Append(leningradHasFallenAttribute);
            nodeGameState.Attributes.Append(novgorodHasFallenAttribute);
            nodeGameState.Attributes.Append(alliesSuccessfulControlOfFranceRegionOrBeachHeadAfter1942Attribute);
            nodeGameState.Attributes.Append(numSovietHeavyFortificationsBuildAttribute);
            nodeGameState.Attributes.Append(lastAxisMinorToReceiveFreeStepAttribute);
            nodeGameState.Attributes.Append(currentWesternZoneWeatherAttribute);
            nodeGameState.Attributes.Append(currentEasternZoneWeatherAttribute);
            nodeGameState.Attributes.Append(currentSouthernZoneWeatherAttribute);
            nodeGameState.Attributes.Append(uBoatPointsAttribute);
            nodeGameState.Attributes.Append(aSWLevelAttribute);
            nodeGameState.Attributes.Append(germanFlakLevelAttribute);
            nodeGameState.Attributes.Append(germanFighterPointsAttribute);
            nodeGameState.Attributes.Append(germanBomberPointsAttribute);
            nodeGameState.Attributes.Append(westernAlliedFlakLevelAttribute);
            nodeGameState.Attributes.Append(westernAlliedFighterPointsAttribute);
            nodeGameState.Attributes.Append(westernAlliedBomberPointsAttribute);
            nodeGameState.Attributes.Append(v1RocketLevelAttribute);
            nodeGameState.Attributes.Append(v2RocketLevelAttribute);
            nodeGameState.Attributes.Append(currentGermanWERPProductionAttribute);
            nodeGameState.Attributes.Append(currentItalianWERPProductionAttribute);
            nodeGameState.Attributes.Append(currentUKWERPProductionAttribute);
            nodeGameState.Attributes.Append(currentFrenchWERPProductionAttribute);
            nodeGameState.Attributes.Append(currentUSWERPProductionAttribute);
            nodeGameState.Attributes.Append(currentUSSRWERPProductionAttribute);
            nodeGameState.Attributes.Append(russianEmergencyConscriptionTakenAttribute);

            // Each build gate becomes its own child element holding the date's member name.
            XmlNode tempNode = xml.CreateElement("nextBritishFleetAllowed");
            tempNode.InnerText = Enum.GetName(typeof(GameTurn.GameDate), nextBritishFleetAllowed);
            nodeGameState.AppendChild(tempNode);

            tempNode = xml.CreateElement("nextFrenchFleetAllowed");
            tempNode.InnerText = Enum.GetName(typeof(GameTurn.GameDate), nextFrenchFleetAllowed);
            nodeGameState.AppendChild(tempNode);

            tempNode = xml.CreateElement("nextItalianFleetAllowed");
            tempNode.InnerText = Enum.GetName(typeof(GameTurn.GameDate), nextItalianFleetAllowed);
            nodeGameState.AppendChild(tempNode);

            tempNode = xml.CreateElement("nextRussianFleetAllowed");
            tempNode.InnerText = Enum.GetName(typeof(GameTurn.GameDate), nextRussianFleetAllowed);
            nodeGameState.AppendChild(tempNode);

            tempNode = xml.CreateElement("nextGermanFleetAllowed");
            tempNode.InnerText = Enum.GetName(typeof(GameTurn.GameDate), nextGermanFleetAllowed);
            nodeGameState.AppendChild(tempNode);

            tempNode = xml.CreateElement("nextUSFleetAllowed");
            tempNode.InnerText = Enum.GetName(typeof(GameTurn.GameDate), nextUSFleetAllowed);
            nodeGameState.AppendChild(tempNode);

            tempNode = xml.CreateElement("nextASWAllowed");
            tempNode.InnerText = Enum.GetName(typeof(GameTurn.GameDate), nextASWAllowed);
            nodeGameState.AppendChild(tempNode);

            tempNode = xml.CreateElement("nextBritishFlakAllowed");
            tempNode.InnerText = Enum.GetName(typeof(GameTurn.GameDate), nextBritishFlakAllowed);
            nodeGameState.AppendChild(tempNode);

            tempNode = xml.CreateElement("nextGermanFlakAllowed");
            tempNode.InnerText = Enum.GetName(typeof(GameTurn.GameDate), nextGermanFlakAllowed);
            nodeGameState.AppendChild(tempNode);

            // The turn serialises itself; Deserialise recognises it by the element name GameTurn.
            nodeGameState.AppendChild(currentGameTurn.Serialise(xml));

            tempNode = xml.CreateElement("CountriesAtWar");

            MapInfo.CountryID countryID;

            // Only countries at war are listed. Loading starts from the constructor's all-false
            // table, so absent countries come back as not at war.
            foreach (MapInfo.CountryID country in countriesAtWar.Keys)
            {
                countryID = country;
                if (countriesAtWar[countryID])
                {
                    XmlNode nodeCountryAtWar = xml.CreateElement("CountryAtWar");
                    nodeCountryAtWar.InnerText = Enum.GetName(typeof(MapInfo.CountryID), countryID);
                    tempNode.AppendChild(nodeCountryAtWar);
                }
            }
            nodeGameState.AppendChild(tempNode);

            tempNode = xml.CreateElement("CountriesConquered");

            foreach (MapInfo.CountryID country in countriesConquered.Keys)
            {
                countryID = country;
                if (countriesConquered[countryID])
                {
                    XmlNode nodeCountryConquered = xml.CreateElement("CountryConquered");
                    nodeCountryConquered.InnerText = Enum.GetName(typeof(MapInfo.CountryID), countryID);
                    tempNode.AppendChild(nodeCountryConquered);
                }
            }
            nodeGameState.AppendChild(tempNode);

            // Unlike the two tables above, every entry is written, with the country name as the
            // element name and True or False as text, so Axis-leaning false values survive as
            // well.
            tempNode = xml.CreateElement("CountriesJoinedAllies");

            foreach (MapInfo.CountryID country in countriesJoinedAllies.Keys)
            {
                countryID = country;
                
                // CountryID member names become XML element names here, so they must be valid XML
                // names or CreateElement throws XmlException.
                XmlNode nodeCountryJoinedAllies = xml.CreateElement(Enum.GetName(typeof(MapInfo.CountryID),countryID));
                nodeCountryJoinedAllies.InnerText = countriesJoinedAllies[countryID].ToString();
                tempNode.AppendChild(nodeCountryJoinedAllies);
            }
            nodeGameState.AppendChild(tempNode);

            // Held special-action counts per power, one element each, read back by matching names
            // in Deserialise.
            tempNode = xml.CreateElement("PolishSpecialActions");
            tempNode.InnerText = numPolishSpecialActions.ToString();
            nodeGameState.AppendChild(tempNode);

            tempNode = xml.CreateElement("TurkishSpecialActions");
            tempNode.InnerText = numTurkishSpecialActions.ToString();
            nodeGameState.AppendChild(tempNode);

            tempNode = xml.CreateElement("SpanishSpecialActions");
            tempNode.InnerText = numSpanishSpecialActions.ToString();
            nodeGameState.AppendChild(tempNode);

            tempNode = xml.CreateElement("YugoslaviaSpecialActions");
            tempNode.InnerText = numYugoslaviaSpecialActions.ToString();
            nodeGameState.AppendChild(tempNode);

            tempNode = xml.CreateElement("GermanSpecialActions");
            tempNode.InnerText = numGermanSpecialActions.ToString();
            nodeGameState.AppendChild(tempNode);

            tempNode = xml.CreateElement("ItalianSpecialActions");
            tempNode.InnerText = numItalianSpecialActions.ToString();
            nodeGameState.AppendChild(tempNode);

            tempNode = xml.CreateElement("FrenchSpecialActions");
            tempNode.InnerText = numFrenchSpecialActions.ToString();
            nodeGameState.AppendChild(tempNode);

            tempNode = xml.CreateElement("UKSpecialActions");
            tempNode.InnerText = numUKSpecialActions.ToString();
            nodeGameState.AppendChild(tempNode);

            tempNode = xml.CreateElement("USSRSpecialActions");
            tempNode.InnerText = numUSSRSpecialActions.ToString();
            nodeGameState.AppendChild(tempNode);

            tempNode = xml.CreateElement("USSpecialActions");
            tempNode.InnerText = numUSSpecialActions.ToString();
            nodeGameState.AppendChild(tempNode);

            // Remaining strategic moves for the turn in progress, saved so that a reload mid-turn
            // keeps spent moves spent.
            tempNode = xml.CreateElement("numFrenchStratMoves");
            tempNode.InnerText = numFrenchStratMoves.ToString();
            nodeGameState.AppendChild(tempNode);

            tempNode = xml.CreateElement("numBritishStratMoves");
            tempNode.InnerText = numBritishStratMoves.ToString();
            nodeGameState.AppendChild(tempNode);

            tempNode = xml.CreateElement("numUSStratMoves");
            tempNode.InnerText = numUSStratMoves.ToString();
            nodeGameState.AppendChild(tempNode);

            tempNode = xml.CreateElement("numUSSRStratMoves");
            tempNode.InnerText = numUSSRStratMoves.ToString();
            nodeGameState.AppendChild(tempNode);

            tempNode = xml.CreateElement("numGermanStratMoves");
            tempNode.InnerText = numGermanStratMoves.ToString();
            nodeGameState.AppendChild(tempNode);

            tempNode = xml.CreateElement("numItalianStratMoves");
            tempNode.InnerText = numItalianStratMoves.ToString();
            nodeGameState.AppendChild(tempNode);

            // Each pool's own node is wrapped in a named element, and Deserialise reads the
            // wrapper's first child. Every pool field must be non-null here, as it is after
            // Setup39Campaign.
            tempNode = xml.CreateElement("GermanForcePool");
            tempNode.AppendChild(germanForcePool.Serialise(xml));
            nodeGameState.AppendChild(tempNode);

            tempNode = xml.CreateElement("FrenchForcePool");
            tempNode.AppendChild(frenchForcePool.Serialise(xml));
            nodeGameState.AppendChild(tempNode);

            tempNode = xml.CreateElement("BritishForcePool");
            tempNode.AppendChild(britishForcePool.Serialise(xml));
            nodeGameState.AppendChild(tempNode);

            tempNode = xml.CreateElement("BulgariaForcePool");
            tempNode.AppendChild(bulgariaForcePool.Serialise(xml));
            nodeGameState.AppendChild(tempNode);

            tempNode = xml.CreateElement("FinlandForcePool");
            tempNode.AppendChild(finlandForcePool.Serialise(xml));
            nodeGameState.AppendChild(tempNode);

            tempNode = xml.CreateElement("HungaryForcePool");
            tempNode.AppendChild(hungaryForcePool.Serialise(xml));
            nodeGameState.AppendChild(tempNode);

            tempNode = xml.CreateElement("RumaniaForcePool");
            tempNode.AppendChild(rumaniaForcePool.Serialise(xml));
            nodeGameState.AppendChild(tempNode);

            tempNode = xml.CreateElement("ItalianForcePool");
            tempNode.AppendChild(italianForcePool.Serialise(xml));
            nodeGameState.AppendChild(tempNode);

            tempNode = xml.CreateElement("SovietForcePool");
            tempNode.AppendChild(sovietForcePool.Serialise(xml));
            nodeGameState.AppendChild(tempNode);

            tempNode = xml.CreateElement("USForcePool");
            tempNode.AppendChild(USForcePool.Serialise(xml));
            nodeGameState.AppendChild(tempNode);

            tempNode = xml.CreateElement("BelgiumForcePool");
            tempNode.AppendChild(belgiumForcePool.Serialise(xml));
            nodeGameState.AppendChild(tempNode);

            tempNode = xml.CreateElement("DenmarkForcePool");
            tempNode.AppendChild(denmarkForcePool.Serialise(xml));
            nodeGameState.AppendChild(tempNode);

            tempNode = xml.CreateElement("GreeceForcePool");
            tempNode.AppendChild(greeceForcePool.Serialise(xml));
            nodeGameState.AppendChild(tempNode);

            tempNode = xml.CreateElement("TheNetherLandsForcePool");
            tempNode.AppendChild(theNetherLandsForcePool.Serialise(xml));
            nodeGameState.AppendChild(tempNode);

            tempNode = xml.CreateElement("NorwayForcePool");
            tempNode.AppendChild(norwayForcePool.Serialise(xml));
            nodeGameState.AppendChild(tempNode);

            tempNode = xml.CreateElement("PolandForcePool");
            tempNode.AppendChild(polandForcePool.Serialise(xml));
            nodeGameState.AppendChild(tempNode);

            tempNode = xml.CreateElement("PortugalForcePool");
            tempNode.AppendChild(portugalForcePool.Serialise(xml));
            nodeGameState.AppendChild(tempNode);

            tempNode = xml.CreateElement("SpainForcePool");
            tempNode.AppendChild(spainForcePool.Serialise(xml));
            nodeGameState.AppendChild(tempNode);

            tempNode = xml.CreateElement("SwedenForcePool");
            tempNode.AppendChild(swedenForcePool.Serialise(xml));
            nodeGameState.AppendChild(tempNode);

            tempNode = xml.CreateElement("SwitzerlandForcePool");
            tempNode.AppendChild(switzerlandForcePool.Serialise(xml));
            nodeGameState.AppendChild(tempNode);

            tempNode = xml.CreateElement("TurkeyForcePool");
            tempNode.AppendChild(turkeyForcePool.Serialise(xml));
            nodeGameState.AppendChild(tempNode);

            tempNode = xml.CreateElement("YugolaviaForcePool");
            tempNode.AppendChild(yugolaviaForcePool.Serialise(xml));
            nodeGameState.AppendChild(tempNode);

            // Every region state serialises itself; Deserialise expects each one to carry a
            // RegionID attribute.
            XmlNode nodeRegionStates = xml.CreateElement("RegionStates");
            foreach (RegionState region in regions)
            {
                nodeRegionStates.AppendChild(region.Serialise(xml));
            }
            nodeGameState.AppendChild(nodeRegionStates);

            // History is flattened into one list of move nodes, and only whole dates are filtered.
            // A date at or after the cutoff writes all its phases and sub-phases; an earlier date
            // writes nothing. Grouping is not stored, because AddMoveToListOfMoves regroups each
            // move by its own fields on load.
            XmlNode nodeListOfMoves = xml.CreateElement("ListOfMoves");
            foreach (GameTurn.GameDate gameDate in listOfMoves.Keys)
            {
                if (gameDate >= gameDateCutoffForMoveHistory)
                    foreach (GameTurn.GamePhase gamePhase in listOfMoves[gameDate].Keys)
                    {
                        foreach (GameTurn.GameSubPhase gameSubPhase in listOfMoves[gameDate][gamePhase].Keys)
                        {
                            foreach (Move move in listOfMoves[gameDate][gamePhase][gameSubPhase])
                            {
                                nodeListOfMoves.AppendChild(move.Serialise(xml));
                            }
                        }
                    }
            }
            nodeGameState.AppendChild(nodeListOfMoves);

            return nodeGameState;
        }
        /// <summary>
        /// Wraps the game-state element as the document root of a new XmlDocument.
        /// </summary>
        public XmlDocument Serialise(GameTurn.GameDate gameDateCutoffForMoveHistory)
        {
            XmlDocument xml = new XmlDocument();
            xml.AppendChild(this.SerialiseGetGameStateNode(xml, gameDateCutoffForMoveHistory));
            return xml;
        }
        /// <summary>
        /// Full-history version, using SepOct39 as the cutoff.
        /// </summary>
        public XmlDocument Serialise()
        {
            return Serialise(GameTurn.GameDate.SepOct39);
        }
        /// <summary>
        /// Fills in older history from another state. The cutoff is this state's earliest recorded
        /// date, or NovDec45 if this history is empty. Every date in the other state strictly
        /// earlier than the cutoff is added, sharing its phase dictionary rather than copying it.
        /// If this history starts at MarApr41, every earlier date is taken from the other state and
        /// MarApr41 itself is kept from this one.
        /// </summary>
        public void MergeGameStateMoves(GameState gameStateToMerge)
        {
            // NovDec45 is the starting ceiling, so with no local moves a NovDec45 entry from the
            // other state is not merged.
            GameTurn.GameDate gameDateCutoff = GameTurn.GameDate.NovDec45;
            GameTurn.GameDate tempGameDate;
            foreach (GameTurn.GameDate gameDate in this.listOfMoves.Keys)
            {
                tempGameDate = gameDate;
                if (tempGameDate < gameDateCutoff)
                    gameDateCutoff = tempGameDate;
            }
            foreach (GameTurn.GameDate gameDate in gameStateToMerge.listOfMoves.Keys)
            {
                tempGameDate = gameDate;
                // Strictly earlier dates cannot already be keys here, since the cutoff is this
                // state's minimum, so Add never meets a duplicate.
                if (tempGameDate < gameDateCutoff)
                    listOfMoves.Add(tempGameDate, gameStateToMerge.listOfMoves[tempGameDate]);
            }
        }
        #endregion

        #region Load
        /// <summary>
        /// Loads from the document's root element.
        /// </summary>
        public static GameState Deserialise(XmlDocument xml)
        {
            return Deserialise(xml.DocumentElement);
        }
        /// <summary>
        /// Rebuilds a state from the layout SerialiseGetGameStateNode writes. It starts from a
        /// constructor-fresh state, so anything the XML omits keeps constructor defaults, and pools
        /// absent from the XML stay null.
        /// </summary>
        public static GameState Deserialise(XmlNode gameStateNode)
        {
            // The fresh instance supplies region states, all-false country tables and the seven
            // joined-allies entries, which the XML then overwrites.
            GameState gameState = new GameState();
            //get all attributes
            gameState.italianMoraleHasCollapsed = bool.Parse(gameStateNode.Attributes["italianMoraleHasCollapsed"].Value);
            // Every attribute except the Ploesti flag is required. A missing one makes the indexer
            // return null and the Value access throw NullReferenceException; a malformed value
            // throws FormatException from the parser.
            gameState.italianHasSurrendered = bool.Parse(gameStateNode.Attributes["italianHasSurrendered"].Value);
            gameState.maginotLineHasBeenBreached = bool.Parse(gameStateNode.Attributes["maginotLineHasBeenBreached"].Value);
            gameState.vichyDeclared = bool.Parse(gameStateNode.Attributes["vichyDeclared"].Value);
            gameState.vichyFranceOffered = bool.Parse(gameStateNode.Attributes["vichyFranceOffered"].Value);
            gameState.enemyUnitsHaveBeenInGermany = bool.Parse(gameStateNode.Attributes["enemyUnitsInGermany"].Value);
            gameState.germanUnitHasUsedItalianSeaTransport = bool.Parse(gameStateNode.Attributes["germanUnitHasUsedItalianSeaTransport"].Value);
            // A missing or unparsable Ploesti attribute falls back to false instead of failing the
            // load.
            try {
                gameState.ploestiRestrictionsInEffet = bool.Parse(gameStateNode.Attributes["ploestiRestrictionsInEffet"].Value);
            } catch {
                gameState.ploestiRestrictionsInEffet = false;
            }
            gameState.germanyAndUSSRAtWarSinceBeginningOfTurn = bool.Parse(gameStateNode.Attributes["germanyAndUSSRAtWarSinceBeginningOfTurn"].Value);
            gameState.vichyFranceAtWarSinceBeginningOfTurn = bool.Parse(gameStateNode.Attributes["vichyFranceAtWarSinceBeginningOfTurn"].Value);
            gameState.freefrench1944UnitsAddedToUSForcePool = bool.Parse(gameStateNode.Attributes["freefrench1944UnitsAddedToUSForcePool"].Value);
            gameState.stratWarfareEffectOnGermanStratMoves = int.Parse(gameStateNode.Attributes["stratWarfareEffectOnGermanStratMoves"].Value);
            gameState.operationOverlordEffectOnGermanStratMoves = int.Parse(gameStateNode.Attributes["operationOverlordEffectOnGermanStratMoves"].Value);
            gameState.stratWarfareEffectOnWAlliesStratMoves = int.Parse(gameStateNode.Attributes["stratWarfareEffectOnWAlliesStratMoves"].Value);
            gameState.lastTurnOperationOverlordLaunched = bool.Parse(gameStateNode.Attributes["lastTurnOperationOverlordLaunched"].Value);
            gameState.leningradHasFallen = bool.Parse(gameStateNode.Attributes["leningradHasFallen"].Value);
            gameState.novgorodHasFallen = bool.Parse(gameStateNode.Attributes["novgorodHasFallen"].Value);
            gameState.alliesSuccessfulControlOfFranceRegionOrBeachHeadAfter1942 = bool.Parse(gameStateNode.Attributes["alliesSuccessfulControlOfFranceRegionOrBeachHeadAfter1942"].Value);
            gameState.numSovietHeavyFortificationsBuild = int.Parse(gameStateNode.Attributes["numSovietHeavyFortificationsBuild"].Value);
            // Enum.Parse is case-sensitive by default and throws ArgumentException for a name that
            // is no longer a member.
            gameState.lastAxisMinorToReceiveFreeStep = (MapInfo.CountryID)Enum.Parse(typeof(MapInfo.CountryID), gameStateNode.Attributes["lastAxisMinorToReceiveFreeStep"].Value);
            gameState.currentWesternZoneWeather = (GameState.Weather)Enum.Parse(typeof(GameState.Weather),gameStateNode.Attributes["westernZoneWeather"].Value);
            gameState.currentEasternZoneWeather = (GameState.Weather)Enum.Parse(typeof(GameState.Weather), gameStateNode.Attributes["easternZoneWeather"].Value);
            gameState.currentSouthernZoneWeather = (GameState.Weather)Enum.Parse(typeof(GameState.Weather), gameStateNode.Attributes["southernZoneWeather"].Value);
            // Unsigned levels are parsed as int, cast and assigned to the fields directly, so
            // property ceilings such as 60 U-boat points are not enforced on load.
            gameState.UBoatPoints = (uint)int.Parse(gameStateNode.Attributes["UBoatPoints"].Value);
            gameState.ASWLevel = (uint)int.Parse(gameStateNode.Attributes["ASWLevel"].Value);
            gameState.germanFlakLevel = (uint)int.Parse(gameStateNode.Attributes["germanFlakLevel"].Value);
            gameState.germanFighterPoints = (uint)int.Parse(gameStateNode.Attributes["germanFighterPoints"].Value);
            gameState.germanBomberPoints = (uint)int.Parse(gameStateNode.Attributes["germanBomberPoints"].Value);
            gameState.westernAlliedFlakLevel = (uint)int.Parse(gameStateNode.Attributes["westernAlliedFlakLevel"].Value);
            gameState.westernAlliedFighterPoints = (uint)int.Parse(gameStateNode.Attributes["westernAlliedFighterPoints"].Value);
            gameState.westernAlliedBomberPoints = (uint)int.Parse(gameStateNode.Attributes["westernAlliedBomberPoints"].Value);
            gameState.V1RocketLevel = (uint)int.Parse(gameStateNode.Attributes["V1RocketLevel"].Value);
            gameState.V2RocketLevel = (uint)int.Parse(gameStateNode.Attributes["V2RocketLevel"].Value);
            gameState.currentGermanWERPProduction = int.Parse(gameStateNode.Attributes["currentGermanWERPProduction"].Value);
            gameState.currentItalianWERPProduction = int.Parse(gameStateNode.Attributes["currentItalianWERPProduction"].Value);
            gameState.currentUKWERPProduction = int.Parse(gameStateNode.Attributes["currentUKWERPProduction"].Value);
            gameState.currentFrenchWERPProduction = int.Parse(gameStateNode.Attributes["currentFrenchWERPProduction"].Value);
            gameState.currentUSWERPProduction = int.Parse(gameStateNode.Attributes["currentUSWERPProduction"].Value);
            gameState.currentUSSRWERPProduction = int.Parse(gameStateNode.Attributes["currentUSSRWERPProduction"].Value);
            gameState.russianEmergencyConscriptionTaken = (GameTurn.GameDate)Enum.Parse(typeof(GameTurn.GameDate), gameStateNode.Attributes["russianEmergencyConscriptionTaken"].Value);

            //get all child nodes
            foreach (XmlNode childNode in gameStateNode)
            {
                // Child elements are matched by name in any order; names with no case here are
                // skipped.
                switch (childNode.Name)
                {
                    case "nextBritishFleetAllowed":
                        gameState.nextBritishFleetAllowed = (GameTurn.GameDate)Enum.Parse(typeof(GameTurn.GameDate), childNode.InnerText);
                        break;
                    case "nextFrenchFleetAllowed":
                        gameState.nextFrenchFleetAllowed = (GameTurn.GameDate)Enum.Parse(typeof(GameTurn.GameDate), childNode.InnerText);
                        break;
                    case "nextItalianFleetAllowed":
                        gameState.nextItalianFleetAllowed = (GameTurn.GameDate)Enum.Parse(typeof(GameTurn.GameDate), childNode.InnerText);
                        break;
                    case "nextRussianFleetAllowed":
                        gameState.nextRussianFleetAllowed = (GameTurn.GameDate)Enum.Parse(typeof(GameTurn.GameDate), childNode.InnerText);
                        break;
                    case "nextGermanFleetAllowed":
                        gameState.nextGermanFleetAllowed = (GameTurn.GameDate)Enum.Parse(typeof(GameTurn.GameDate), childNode.InnerText);
                        break;
                    case "nextUSFleetAllowed":
                        gameState.nextUSFleetAllowed = (GameTurn.GameDate)Enum.Parse(typeof(GameTurn.GameDate), childNode.InnerText);
                        break;
                    case "nextASWAllowed":
                        gameState.nextASWAllowed = (GameTurn.GameDate)Enum.Parse(typeof(GameTurn.GameDate), childNode.InnerText);
                        break;
                    case "nextBritishFlakAllowed":
                        gameState.nextBritishFlakAllowed = (GameTurn.GameDate)Enum.Parse(typeof(GameTurn.GameDate), childNode.InnerText);
                        break;
                    case "nextGermanFlakAllowed":
                        gameState.nextGermanFlakAllowed = (GameTurn.GameDate)Enum.Parse(typeof(GameTurn.GameDate), childNode.InnerText);
                        break;
                    case "PolishSpecialActions":
                        gameState.numPolishSpecialActions = (uint)int.Parse(childNode.InnerText);
                        break;
                    case "TurkishSpecialActions":
                        gameState.numTurkishSpecialActions = (uint)int.Parse(childNode.InnerText);
                        break;
                    case "SpanishSpecialActions":
                        gameState.numSpanishSpecialActions = (uint)int.Parse(childNode.InnerText);
                        break;
                    case "YugoslaviaSpecialActions":
                        gameState.numYugoslaviaSpecialActions = (uint)int.Parse(childNode.InnerText);
                        break;
                    case "GermanSpecialActions":
                        gameState.numGermanSpecialActions = (uint)int.Parse(childNode.InnerText);
                        break;
                    case "ItalianSpecialActions":
                        gameState.numItalianSpecialActions = (uint)int.Parse(childNode.InnerText);
                        break;
                    case "FrenchSpecialActions":
                        gameState.numFrenchSpecialActions = (uint)int.Parse(childNode.InnerText);
                        break;
                    case "UKSpecialActions":
                        gameState.numUKSpecialActions = (uint)int.Parse(childNode.InnerText);
                        break;
                    case "USSRSpecialActions":
                        gameState.numUSSRSpecialActions = (uint)int.Parse(childNode.InnerText);
                        break;
                    case "USSpecialActions":
                        gameState.numUSSpecialActions = (uint)int.Parse(childNode.InnerText);
                        break;
                    case "numFrenchStratMoves":
                        gameState.numFrenchStratMoves = int.Parse(childNode.InnerText);
                        break;
                    case "numUSSRStratMoves":
                        gameState.numUSSRStratMoves = int.Parse(childNode.InnerText);
                        break;
                    case "numBritishStratMoves":
                        gameState.numBritishStratMoves = int.Parse(childNode.InnerText);
                        break;
                    case "numUSStratMoves":
                        gameState.numUSStratMoves = int.Parse(childNode.InnerText);
                        break;
                    case "numGermanStratMoves":
                        gameState.numGermanStratMoves = int.Parse(childNode.InnerText);
                        break;
                    case "numItalianStratMoves":
                        gameState.numItalianStratMoves = int.Parse(childNode.InnerText);
                        break;
                    // Only sets true; countries not listed keep the constructor's false.
                    case "CountriesAtWar":
                        foreach (XmlNode node in childNode)
                        {
                            if (node.Name == "CountryAtWar")
                            {
                                gameState.countriesAtWar[(MapInfo.CountryID)Enum.Parse(typeof(MapInfo.CountryID), node.InnerText)] = true;
                            }
                        }
                        break;
                    case "CountriesConquered":
                        foreach (XmlNode node in childNode)
                        {
                            if (node.Name == "CountryConquered")
                            {
                                gameState.countriesConquered[(MapInfo.CountryID)Enum.Parse(typeof(MapInfo.CountryID), node.InnerText)] = true;
                            }
                        }
                        break;
                    // Each child's element name is parsed as a CountryID, and the indexer
                    // assignment adds countries beyond the seven seeded ones.
                    case "CountriesJoinedAllies":
                        foreach (XmlNode node in childNode)
                        {
                            gameState.countriesJoinedAllies[(MapInfo.CountryID)Enum.Parse(typeof(MapInfo.CountryID), node.Name)] = bool.Parse(node.InnerText);
                        }
                        break;
                    // Replaces the turn object the constructor created.
                    case "GameTurn":
                        gameState.currentGameTurn = GameTurn.Deserialise(childNode);
                        break;
                    // Each pool is read from the wrapper's first child, matching how the save
                    // wraps a single pool node.
                    case "GermanForcePool":
                        gameState.germanForcePool = ForcePool.Deserialise(childNode.ChildNodes[0]);
                        break;
                    case "FrenchForcePool":
                        gameState.frenchForcePool = ForcePool.Deserialise(childNode.ChildNodes[0]);
                        break;
                    case "BritishForcePool":
                        gameState.britishForcePool = ForcePool.Deserialise(childNode.ChildNodes[0]);
                        break;
                    case "BulgariaForcePool":
                        gameState.bulgariaForcePool = ForcePool.Deserialise(childNode.ChildNodes[0]);
                        break;
                    case "FinlandForcePool":
                        gameState.finlandForcePool = ForcePool.Deserialise(childNode.ChildNodes[0]);
                        break;
                    case "HungaryForcePool":
                        gameState.hungaryForcePool = ForcePool.Deserialise(childNode.ChildNodes[0]);
                        break;
                    case "RumaniaForcePool":
                        gameState.rumaniaForcePool = ForcePool.Deserialise(childNode.ChildNodes[0]);
                        break;
                    case "ItalianForcePool":
                        gameState.italianForcePool = ForcePool.Deserialise(childNode.ChildNodes[0]);
                        break;
                    case "SovietForcePool":
                        gameState.sovietForcePool = ForcePool.Deserialise(childNode.ChildNodes[0]);
                        break;
                    case "USForcePool":
                        gameState.USForcePool = ForcePool.Deserialise(childNode.ChildNodes[0]);
                        break;
                    case "BelgiumForcePool":
                        gameState.belgiumForcePool = ForcePool.Deserialise(childNode.ChildNodes[0]);
                        break;
                    case "DenmarkForcePool":
                        gameState.denmarkForcePool = ForcePool.Deserialise(childNode.ChildNodes[0]);
                        break;
                    case "GreeceForcePool":
                        gameState.greeceForcePool = ForcePool.Deserialise(childNode.ChildNodes[0]);
                        break;
                    case "TheNetherLandsForcePool":
                        gameState.theNetherLandsForcePool = ForcePool.Deserialise(childNode.ChildNodes[0]);
                        break;
                    case "NorwayForcePool":
                        gameState.norwayForcePool = ForcePool.Deserialise(childNode.ChildNodes[0]);
                        break;
                    case "PolandForcePool":
                        gameState.polandForcePool = ForcePool.Deserialise(childNode.ChildNodes[0]);
                        break;
                    case "PortugalForcePool":
                        gameState.portugalForcePool = ForcePool.Deserialise(childNode.ChildNodes[0]);
                        break;
                    case "SpainForcePool":
                        gameState.spainForcePool = ForcePool.Deserialise(childNode.ChildNodes[0]);
                        break;
                    case "SwedenForcePool":
                        gameState.swedenForcePool = ForcePool.Deserialise(childNode.ChildNodes[0]);
                        break;
                    case "SwitzerlandForcePool":
                        gameState.switzerlandForcePool = ForcePool.Deserialise(childNode.ChildNodes[0]);
                        break;
                    case "TurkeyForcePool":
                        gameState.turkeyForcePool = ForcePool.Deserialise(childNode.ChildNodes[0]);
                        break;
                    case "YugolaviaForcePool":
                        gameState.yugolaviaForcePool = ForcePool.Deserialise(childNode.ChildNodes[0]);
                        break;
                    // Regions are loaded one element at a time, each replacing its
                    // constructor-built counterpart.
                    case "RegionStates":
                        foreach (XmlNode node in childNode)
                        {
                            // Replaces the constructor-built state for this region with the loaded
                            // one. The replacement is appended at the end, so region order after
                            // loading differs from construction order; GetRegionState and Equals
                            // do not depend on order. If the id has no existing state,
                            // Remove(null) does nothing and the loaded state is simply added.
                            RegionState tempRegion = gameState.GetRegionState((MapInfo.RegionID)Enum.Parse(typeof(MapInfo.RegionID), node.Attributes["RegionID"].Value));
                            gameState.regions.Remove(tempRegion);
                            gameState.regions.Add(RegionState.Deserialise(node));
                        }
                        break;
                    case "ListOfMoves":
                        foreach (XmlNode node in childNode)
                        {
                            Move move = Move.Deserialise(node);
                            // Moves are regrouped by their own date, phase and sub-phase, in
                            // document order within each sub-phase.
                            gameState.AddMoveToListOfMoves(move);
                        }
                        break;
                }
            }
            // Setup39Campaign is not run here, so the returned state is complete only if the XML
            // held every pool.
            return gameState;

        }
        #endregion
        #endregion

        #region Game state comparison
        /// <summary>
        /// Field-by-field comparison of two states. It is an overload taking GameState, not an
        /// override of object.Equals, so collections and == do not use it. The move history is not
        /// compared.
        /// </summary>
        public bool Equals(GameState gameStateToCompare)
        {
            // Scalar flags, levels, gates and counts are checked first, and the method returns at
            // the first difference.
            if (italianMoraleHasCollapsed != gameStateToCompare.italianMoraleHasCollapsed)
                return false;
            if (italianHasSurrendered != gameStateToCompare.italianHasSurrendered)
                return false;
            if (maginotLineHasBeenBreached != gameStateToCompare.maginotLineHasBeenBreached)
                return false;
            if (vichyDeclared != gameStateToCompare.vichyDeclared)
                return false;
            if (vichyFranceOffered != gameStateToCompare.vichyFranceOffered)
                return false;
            if (enemyUnitsHaveBeenInGermany != gameStateToCompare.enemyUnitsHaveBeenInGermany)
                return false;
            if (germanUnitHasUsedItalianSeaTransport != gameStateToCompare.germanUnitHasUsedItalianSeaTransport)
                return false;
            if (ploestiRestrictionsInEffet != gameStateToCompare.ploestiRestrictionsInEffet)
                return false;
            if (germanyAndUSSRAtWarSinceBeginningOfTurn != gameStateToCompare.germanyAndUSSRAtWarSinceBeginningOfTurn)
                return false;
            if (vichyFranceAtWarSinceBeginningOfTurn != gameStateToCompare.vichyFranceAtWarSinceBeginningOfTurn)
                return false;
            if (stratWarfareEffectOnGermanStratMoves != gameStateToCompare.stratWarfareEffectOnGermanStratMoves)
                return false;
            if (operationOverlordEffectOnGermanStratMoves != gameStateToCompare.operationOverlordEffectOnGermanStratMoves)
                return false;
            if (stratWarfareEffectOnWAlliesStratMoves != gameStateToCompare.stratWarfareEffectOnWAlliesStratMoves)
                return false;
            if (lastTurnOperationOverlordLaunched != gameStateToCompare.lastTurnOperationOverlordLaunched)
                return false;
            if (novgorodHasFallen != gameStateToCompare.novgorodHasFallen)
                return false;
            if (leningradHasFallen != gameStateToCompare.leningradHasFallen)
                return false;
            if (alliesSuccessfulControlOfFranceRegionOrBeachHeadAfter1942 != gameStateToCompare.alliesSuccessfulControlOfFranceRegionOrBeachHeadAfter1942)
                return false;
            if (numSovietHeavyFortificationsBuild != gameStateToCompare.numSovietHeavyFortificationsBuild)
                return false;
            if (lastAxisMinorToReceiveFreeStep != gameStateToCompare.lastAxisMinorToReceiveFreeStep)
                return false;
            if (currentWesternZoneWeather != gameStateToCompare.currentWesternZoneWeather)
                return false;
            if (currentEasternZoneWeather != gameStateToCompare.currentEasternZoneWeather)
                return false;
            if (currentSouthernZoneWeather != gameStateToCompare.currentSouthernZoneWeather)
                return false;
            if (numPolishSpecialActions != gameStateToCompare.numPolishSpecialActions)
                return false;
            if (numTurkishSpecialActions != gameStateToCompare.numTurkishSpecialActions)
                return false;
            if (numSpanishSpecialActions != gameStateToCompare.numSpanishSpecialActions)
                return false;
            if (numYugoslaviaSpecialActions != gameStateToCompare.numYugoslaviaSpecialActions)
                return false;
            if (numGermanSpecialActions != gameStateToCompare.numGermanSpecialActions)
                return false;
            if (numItalianSpecialActions != gameStateToCompare.numItalianSpecialActions)
                return false;
            if (numFrenchSpecialActions != gameStateToCompare.numFrenchSpecialActions)
                return false;
            if (numUKSpecialActions != gameStateToCompare.numUKSpecialActions)
                return false;
            if (numUSSRSpecialActions != gameStateToCompare.numUSSRSpecialActions)
                return false;
            if (numUSSpecialActions != gameStateToCompare.numUSSpecialActions)
                return false;
            if (nextBritishFleetAllowed != gameStateToCompare.nextBritishFleetAllowed)
                return false;
            if (nextFrenchFleetAllowed != gameStateToCompare.nextFrenchFleetAllowed)
                return false;
            if (nextItalianFleetAllowed != gameStateToCompare.nextItalianFleetAllowed)
                return false;
            if (nextRussianFleetAllowed != gameStateToCompare.nextRussianFleetAllowed)
                return false;
            if (nextGermanFleetAllowed != gameStateToCompare.nextGermanFleetAllowed)
                return false;
            if (nextUSFleetAllowed != gameStateToCompare.nextUSFleetAllowed)
                return false;
            if (nextASWAllowed != gameStateToCompare.nextASWAllowed)
                return false;
            if (nextBritishFlakAllowed != gameStateToCompare.nextBritishFlakAllowed)
                return false;
            if (nextGermanFlakAllowed != gameStateToCompare.nextGermanFlakAllowed)
                return false;
            // Delegates to GameTurn's own comparison.
            if (!(currentGameTurn.Equals(gameStateToCompare.currentGameTurn)))
                return false;
            if (UBoatPoints != gameStateToCompare.UBoatPoints)
                return false;
            if (ASWLevel != gameStateToCompare.ASWLevel)
                return false;
            if (germanFlakLevel != gameStateToCompare.germanFlakLevel)
                return false;
            if (germanFighterPoints != gameStateToCompare.germanFighterPoints)
                return false;
            if (germanBomberPoints != gameStateToCompare.germanBomberPoints)
                return false;
            if (westernAlliedFlakLevel != gameStateToCompare.westernAlliedFlakLevel)
                return false;
            if (westernAlliedFighterPoints != gameStateToCompare.westernAlliedFighterPoints)
                return false;
            if (westernAlliedBomberPoints != gameStateToCompare.westernAlliedBomberPoints)
                return false;
            if (V1RocketLevel != gameStateToCompare.V1RocketLevel)
                return false;
            if (V2RocketLevel != gameStateToCompare.V2RocketLevel)
                return false;
            if (currentGermanWERPProduction != gameStateToCompare.currentGermanWERPProduction)
                return false;
            if (currentItalianWERPProduction != gameStateToCompare.currentItalianWERPProduction)
                return false;
            if (currentUKWERPProduction != gameStateToCompare.currentUKWERPProduction)
                return false;
            if (currentFrenchWERPProduction != gameStateToCompare.currentFrenchWERPProduction)
                return false;
            if (currentUSWERPProduction != gameStateToCompare.currentUSWERPProduction)
                return false;
            if (currentUSSRWERPProduction != gameStateToCompare.currentUSSRWERPProduction)
                return false;
            if (russianEmergencyConscriptionTaken != gameStateToCompare.russianEmergencyConscriptionTaken)
                return false;
            
            MapInfo.CountryID countryID;

            // Each country key of this state must exist in the other state with the same value.
            foreach(MapInfo.CountryID country in countriesAtWar.Keys)
            {
                countryID = country;
                if (gameStateToCompare.countriesAtWar.ContainsKey(countryID))
                {
                    if (countriesAtWar[countryID] != gameStateToCompare.countriesAtWar[countryID])
                        return false;
                }
                else
                    return false;
            }

            foreach (MapInfo.CountryID country in countriesConquered.Keys)
            {
                countryID = country;
                if (gameStateToCompare.countriesConquered.ContainsKey(countryID))
                {
                    if (countriesConquered[countryID] != gameStateToCompare.countriesConquered[countryID])
                        return false;
                }
                else
                    return false;
            }

            foreach (MapInfo.CountryID country in countriesJoinedAllies.Keys)
            {
                countryID = country;
                if (gameStateToCompare.countriesJoinedAllies.ContainsKey(countryID))
                {
                    if (countriesJoinedAllies[countryID] != gameStateToCompare.countriesJoinedAllies[countryID])
                        return false;
                }
                else
                    return false;
            }
            // Pools compare through ForcePool.Equals; a null pool on this side throws
            // NullReferenceException.
            if (!germanForcePool.Equals(gameStateToCompare.germanForcePool))
                return false;
            if (!frenchForcePool.Equals(gameStateToCompare.frenchForcePool))
                return false;
            if (!britishForcePool.Equals(gameStateToCompare.britishForcePool))
                return false;
            if (!bulgariaForcePool.Equals(gameStateToCompare.bulgariaForcePool))
                return false;
            if (!finlandForcePool.Equals(gameStateToCompare.finlandForcePool))
                return false;
            if (!hungaryForcePool.Equals(gameStateToCompare.hungaryForcePool))
                return false;
            if (!rumaniaForcePool.Equals(gameStateToCompare.rumaniaForcePool))
                return false;
            if (!italianForcePool.Equals(gameStateToCompare.italianForcePool))
                return false;
            if (!sovietForcePool.Equals(gameStateToCompare.sovietForcePool))
                return false;
            if (!USForcePool.Equals(gameStateToCompare.USForcePool))
                return false;
            if (!belgiumForcePool.Equals(gameStateToCompare.belgiumForcePool))
                return false;
            if (!denmarkForcePool.Equals(gameStateToCompare.denmarkForcePool))
                return false;
            if (!greeceForcePool.Equals(gameStateToCompare.greeceForcePool))
                return false;
            if (!theNetherLandsForcePool.Equals(gameStateToCompare.theNetherLandsForcePool))
                return false;
            if (!norwayForcePool.Equals(gameStateToCompare.norwayForcePool))
                return false;
            if (!polandForcePool.Equals(gameStateToCompare.polandForcePool))
                return false;
            if (!portugalForcePool.Equals(gameStateToCompare.portugalForcePool))
                return false;
            if (!spainForcePool.Equals(gameStateToCompare.spainForcePool))
                return false;
            if (!swedenForcePool.Equals(gameStateToCompare.swedenForcePool))
                return false;
            if (!switzerlandForcePool.Equals(gameStateToCompare.switzerlandForcePool))
                return false;
            if (!turkeyForcePool.Equals(gameStateToCompare.turkeyForcePool))
                return false;
            if (!yugolaviaForcePool.Equals(gameStateToCompare.yugolaviaForcePool))
                return false;
            if (!spainForcePool.Equals(gameStateToCompare.spainForcePool))
                return false;

            // Regions compare as an unordered collection, since Deserialise reorders the list.
            // Matched regions are removed from a working copy so one region cannot match twice.
            // For example, [A, B] matches [B, A], but [A, A] against [A, B] fails on the second A.
            List<RegionState> compareRegionList = new List<RegionState>(gameStateToCompare.regions);
            // The count check fails early, and together with the one-to-one removal below it means
            // a full match leaves no unmatched region on either side.
            if (regions.Count != compareRegionList.Count)
                return false;
            bool found;
            foreach (RegionState region in regions)
            {
                found = false;
                foreach (RegionState compareRegion in compareRegionList)
                {
                    if (compareRegion.Equals(region))
                    {
                        found = true;
                        // The break right after Remove ends this inner loop before the modified
                        // list is enumerated again, which would otherwise throw.
                        compareRegionList.Remove(compareRegion);
                        break;
                    }
                }
                if (!found)
                    return false;
            }
            // Reached only when every compared field, table, pool and region matched.
            return true;
        }
        #endregion

    }
}
