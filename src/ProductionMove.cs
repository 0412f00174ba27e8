using System;
using System.Collections.Generic;
using System.Xml;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;

namespace EuropeEngulfed.NET
{
    /// <summary>
    /// A move to buy things, replace blocks, etc, during the Production Phase
    /// </summary>
    class ProductionMove : Move
    {
        public enum ProductionMoveType
        {
            blockReplacement,
            newBlock,
            russianEliteInfantryReinforcement,
            newGSU,
            newfleet,
            fighters,
            bombers,
            flak,
            uboats,
            ASW,
            V1,
            V2,
            specialAction,
            specialActionUnlimitedReplacement,
            fortification,
            sovietHeavyFortification
        }

        /// <summary>
        /// constant defining the maximum number of U-Boats which can be purchased per Production Phase
        /// </summary>
        private const int MAX_UBOATSPURCHASABLE = 8;
        /// <summary>
        /// constant defining the maximum number of V1s which can be purchased per Production Phase
        /// </summary>
        private const int MAX_V1PURCHASABLE = 6;
        /// <summary>
        /// constant defining the maximum number of V2s which can be purchased per Production Phase
        /// </summary>
        private const int MAX_V2PURCHASABLE = 2;
        /// <summary>
        /// constant defining the maximum number of German Aircraft Points which Germany can have at once
        /// </summary>
        public const int MAX_NUM_GERMAN_AIRCRAFT_POINTS = 4;
        /// <summary>
        /// constant defining the maximum number of German Bomber Points Germany can have at once
        /// </summary>
        private const int MAX_NUM_GERMAN_BOMBER_POINTS = 2;
        /// <summary>
        /// constant defining the maximum number of British Aircraft Points UK can have at once
        /// </summary>
        public const int MAX_NUM_BRITISH_AIRCRAFT_POINTS = 2;
        /// <summary>
        /// constant defining the maximum number of British Bomber Points UK can have at once
        /// </summary>
        private const int MAX_NUM_BRITISH__BOMBER_POINTS = 1;
        /// <summary>
        /// constant defining the maximum number of US Aircraft Points US can have at once
        /// </summary>
        public const int MAX_NUM_US_AIRCRAFT_POINTS = 6;
        /// <summary>
        /// constant defining the maximum number of US Bomber Points US can have at once
        /// </summary>
        private const int MAX_NUM_US_BOMBER_POINTS = 3;

        /// <summary>
        /// Replacement point cost for an Airborne Step
        /// </summary>
        public const int AIRBORNE_STEP_COST = 2;
        /// <summary>
        /// Replacement point cost for an Armor Step
        /// </summary>
        public const int ARMOR_STEP_COST = 2;
        /// <summary>
        /// Replacement point cost for a Cavalry Step
        /// </summary>
        public const int CAVALRY_STEP_COST = 1;
        /// <summary>
        /// Replacement point cost for an Elite Armor Step
        /// </summary>
        public const int ELITE_ARMOR_STEP_COST = 4;
        /// <summary>
        /// Replacement point cost for an Elite Infantry Step
        /// </summary>
        public const int ELITE_INFANTRY_STEP_COST = 2;
        /// <summary>
        /// Replacement point cost for an Infantry Step
        /// </summary>
        public const int INFANTRY_STEP_COST = 1;
        /// <summary>
        /// Replacement point cost for a Militia Step
        /// </summary>
        public const int MILITIA_STEP_COST = 1;
        /// <summary>
        /// Replacement point cost to build a Field Fortification
        /// </summary>
        public const int FIELD_FORTIFICATION_COST = 5;
        /// <summary>
        /// Replacement point cost to build a Heavy Field Fortification (Soviet-only)
        /// </summary>
        public const int HEAVY_FIELD_FORTIFICATION_COST = 10;
        /// <summary>
        /// Replacement point cost for a GSU
        /// </summary>
        public const int GSU_COST = 5;
        /// <summary>
        /// Number of replacement points Russian gets during Emergency Conscription in Turn 1
        /// </summary>
        public const int RUSSIAN_EMERGENCYCONSCRIPTION_TURN1 = 20;
        /// <summary>
        /// Number of replacement points Russian gets during Emergency Conscription in Turn 2
        /// </summary>
        public const int RUSSIAN_EMERGENCYCONSCRIPTION_TURN2 = 15;
        /// <summary>
        /// Number of replacement points Russian gets during Emergency Conscription in Turn 3
        /// </summary>
        public const int RUSSIAN_EMERGENCYCONSCRIPTION_TURN3 = 10;
        /// <summary>
        /// Number of replacement points Russian gets during Emergency Consciription in Turn 4
        /// </summary>
        public const int RUSSIAN_EMERGENCYCONSCRIPTION_TURN4 = 5;

        /// <summary>
        /// the type of move - block replacement or new block to be built
        /// </summary>
        ProductionMoveType type;
        /// <summary>
        /// the country of the purchased units
        /// </summary>
        MapInfo.CountryID country;  // the country of the purchased unit (for new blocks, this will be a pool; otherwise will be a force on the map)
        /// <summary>
        /// the type of block being purchased/replaced
        /// </summary>
        Block.BlockType blockType;
        /// <summary>
        /// the strength of the block being purchased/created
        /// </summary>
        uint producedBlockMaxStrength;
        /// <summary>
        /// the current strength of the replacement block prior to it being replaced (ignored for new blocks)
        /// </summary>
        int previousBlockStrength;
        /// <summary>
        /// the region which the block is being placed into (for new blocks), the poo they are going to (for new GSUs), or (for other purchases) is used as a key for matching this move with a pool or region move (e.g. to indicate the purchser)
        /// </summary>
        MapInfo.RegionID region;  // this has to stay there for new GSUs because the GSU is purchased straight into the map to save control switching
        /// <summary>
        /// the number of units being bought (aircraft, flak, etc)
        /// </summary>
        int numBought;

        /// <summary>
        /// whether a Russian purchase move has emergency conscription applied to it (can only occur in Turn 1-4 Production)
        /// </summary>
        bool russianEmergencyConscription = false;
        /// <summary>
        /// whether a Russian new block purchase has cadre bonus (only occurs in Russian Spring/Summer offensives, or Historical Russian reinforcements)
        /// </summary>
        bool russianCadreBonus = false;
        /// <summary>
        /// whether a purchase move attracts a +1 replacement point penalty due to Norway-Spain-Sweden gaining Control of Leningrad during the Move Impulse
        /// </summary>
        bool russianBritishProductionPenalty = false;

        /// <summary>
        /// Determines the type of replacement move (bombers, new block, etc)
        /// </summary>
        public ProductionMoveType MoveType
        {
            get { return type; }
        }

        /// <summary>
        /// sets whether a purchase move should attract a +1 replacement point penalty due to Norway-Spain-Sweden gaining Control of Leningrad during the Move Impulse
        /// </summary>
        public bool RussianBritishProductionPenalty
        {
            get { return russianBritishProductionPenalty; }
            set
            {
                if (value)
                {
                    // Setting the flag to false is always allowed. Only setting it to true is
                    // restricted to USSR and GreatBritain, so the country must already be set by
                    // the constructor.
                    if (country != MapInfo.CountryID.USSR && country != MapInfo.CountryID.GreatBritain)
                    {
                        throw new InvalidOperationException("Penalty only possible for Russians and British");
                    }
                }

                russianBritishProductionPenalty = value;
            }
        }

        /// <summary>
        /// Sets whether a Russian purchase move has emergency conscription applied to it (can only occur in Turn 1-4 Production)
        /// </summary>
        public bool RussianEmergencyConscription
        {
            get { return russianEmergencyConscription; }
            // No country or turn check is made here. The conscription flag is stored as given and
            // only alters infantry costs.
            set { russianEmergencyConscription = value; }
        }

        /// <summary>
        /// Sets whether a Russian new block purchase has cadre bonus (only occurs in Russian Spring/Summer offensives, or Historical Russian reinforcements)
        /// </summary>
        public bool RussianCadreBonus
        {
            set
            {
                // Clearing the bonus needs no checks. Setting it requires a USSR newBlock move,
                // because GetProductionMoveCost reads the bonus only in its newBlock branch.
                if (value)
                {
                    if (country != MapInfo.CountryID.USSR)
                    {
                        throw new InvalidOperationException("Cadre Bonus only possible for Russians");
                    }
                    if (type != ProductionMoveType.newBlock)
                    {
                        throw new InvalidOperationException("Cadre Bonus only possible for new blocks");
                    }
                }

                russianCadreBonus = value;
            }
        }

        /// <summary>
        /// the region where the produced blocks are placed
        /// </summary>
        public MapInfo.RegionID ProductionRegion
        {
            get
            {
                return region;
            }
        }

        /// <summary>
        /// the type of block produced (new blocks only)
        /// </summary>
        public Block.BlockType ProductionBlockType
        {
            get
            {
                return blockType;
            }
        }

        /// <summary>
        /// the country which is producing the units
        /// </summary>
        public MapInfo.CountryID Country
        {
            get
            {
                return country;
            }
        }

        /// <summary>
        /// the number of Block.BlockType units which are produced (new blocks only)
        /// </summary>
        public int NumBought
        {
            get
            {
                return numBought;
            }
        }

        /// <summary>
        /// the maximum strength of the block produced (new blocks only)
        /// </summary>
        public uint MaxStrength
        {
            get
            {
                return producedBlockMaxStrength;
            }
        }

        /// <summary>
        /// constructor for a move (the below methods create a move of a given type)
        /// </summary>
        /// <param name="gameDate">the game date at which the move occurs</param>
        /// <param name="gamePhase">the game phase in which the move occurs</param>
        /// <param name="type">the type of production move (block replacement, new block, etc)</param>
        /// <param name="country">the country which is buying these units</param>
        /// <param name="blockType">the type of unit</param>
        /// <param name="previousBlockStrength">if this move is a block replacement, the strength at which the block currently is</param>
        /// <param name="numBought">the number of units being purchased (planes, bombers, flak, etc)</param>
        /// <param name="region">either the pool or the force's current position</param>
        /// <param name="producedBlockMaxStrength">the maximum strength of the block (if a block is being purchased)</param>
        public ProductionMove(GameTurn.GameDate gameDate, GameTurn.GamePhase gamePhase, ProductionMoveType type,
            MapInfo.CountryID country, Block.BlockType blockType, int previousBlockStrength, int numBought, MapInfo.RegionID region,
            uint producedBlockMaxStrength)
            : base(gameDate, gamePhase, GameTurn.GameSubPhase.Production)
        {
            this.type = type;
            this.country = country;
            this.blockType = blockType;
            this.previousBlockStrength = previousBlockStrength;
            this.numBought = numBought;
            this.region = region;
            this.producedBlockMaxStrength = producedBlockMaxStrength;
        }

        /// <summary>
        /// creates a move for a block replacement (take the block out of production box (or replay initial data) and insert it into the correct region)
        /// </summary>
        /// <param name="gameDate">the game date at which the move occurs</param>
        /// <param name="gamePhase">the game phase in which the move occurs</param>
        /// <param name="country">the country taking the replacement</param>
        /// <param name="blockType">the type of replacement taken</param>
        /// <param name="previousBlockStrength">the strength of it before the upgrade</param>
        /// <param name="region">the key to match this move with the pool (or initial data) from which the region is taken</param>
        /// <param name="producedBlockMaxStrength">the maximum strength of the replacement</param>
        /// <returns>the move</returns>
        public static ProductionMove CreateBlockReplacementMove(GameTurn.GameDate gameDate, GameTurn.GamePhase gamePhase,
            MapInfo.CountryID country, Block.BlockType blockType, int previousBlockStrength, MapInfo.RegionID region,
            uint producedBlockMaxStrength)
        {
            // Each replacement move adds exactly one step, so numBought is always 1.
            return new ProductionMove(gameDate, gamePhase, ProductionMoveType.blockReplacement, country,
                blockType, previousBlockStrength, 1, region, producedBlockMaxStrength);
        }

        /// <summary>
        /// creates a move which places a new block on the map
        /// </summary>
        /// <param name="gameDate">the date at which this move is taking place</param>
        /// <param name="gamePhase">the phase during which this move takes place</param>
        /// <param name="country">the country for placing the block</param>
        /// <param name="blockType">the type of the block to be placed</param>
        /// <param name="region">the region into which the block is being placed</param>
        /// <param name="producedBlockMaxStrength">the maximum strength of the block to be built</param>
        /// <returns>the move</returns>
        public static ProductionMove CreateNewBlockMove(GameTurn.GameDate gameDate, GameTurn.GamePhase gamePhase,
            MapInfo.CountryID country, Block.BlockType blockType, MapInfo.RegionID region,
            uint producedBlockMaxStrength)
        {
            // The previous strength is 0 because there is no earlier block, and exactly one block
            // is bought per move.
            return new ProductionMove(gameDate, gamePhase, ProductionMoveType.newBlock, country, blockType, 
                0, 1, region, producedBlockMaxStrength);
        }

        /// <summary>
        /// creates a move which places a Russian elite infantry brigades on the map
        /// </summary>
        /// <param name="gameDate">the date at which this move is taking place</param>
        /// <param name="gamePhase">the phase during which this move takes place</param>
        /// <param name="region">the region into which the block is being placed</param>
        /// <returns>the move</returns>
        public static ProductionMove CreateRussianEliteInfantryReinforcementMove(GameTurn.GameDate gameDate,
                GameTurn.GamePhase gamePhase, MapInfo.RegionID region)
        {
            // The strength of 4 must agree with the 4 that ProcessMove and
            // ProcessBlockListModification use when building this block.
            return new ProductionMove(gameDate, gamePhase, ProductionMoveType.russianEliteInfantryReinforcement,
                MapInfo.CountryID.USSR, Block.BlockType.eliteInfantry, 0, 1, region, 
                4);
        }

        /// <summary>
        /// creates a move which places a new fleet point in the pool
        /// </summary>
        /// <param name="gameDate">the date at which this move is taking place</param>
        /// <param name="gamePhase">the phase of the game in which this move takes place</param>
        /// <param name="country">the country for which this move is occurring</param>
        /// <param name="homeSeaRegion">the home sea region for this fleet point pool</param>
        /// <returns>the move</returns>
        public static ProductionMove CreateNewFleetMove(GameTurn.GameDate gameDate,
            GameTurn.GamePhase gamePhase, MapInfo.CountryID country, MapInfo.RegionID homeSeaRegion)
        {
            // The block type and the maximum strength of 0 are filler values. Only country and
            // homeSeaRegion matter for fleets.
            return new ProductionMove(gameDate, gamePhase, ProductionMoveType.newfleet, country, Block.BlockType.airborne, 
                0, 1, homeSeaRegion, 0);
        }

        /// <summary>
        /// creates a move which purchases strategic warfare
        /// </summary>
        /// <param name="gameDate">the date at which this move is taking place</param>
        /// <param name="gamePhase">the phase of the game in which this move takes place</param>
        /// <param name="country">the country for which this move is occurring</param>
        /// <param name="stratAssetType">the production type of this move (in this case, strategic warfare)</param>
        /// <param name="numBought">the number of units being purchased</param>
        /// <returns>the move</returns>
        public static ProductionMove CreateStratWarfarePurchaseMove(GameTurn.GameDate gameDate,
            GameTurn.GamePhase gamePhase, MapInfo.CountryID country, ProductionMoveType stratAssetType,
            int numBought)
        {
            // Only strategic warfare types may use this factory. The fleet, block and
            // fortification types have their own factories, which set the region and the block
            // fields.
            if (stratAssetType != ProductionMoveType.ASW &&
                stratAssetType != ProductionMoveType.bombers &&
                stratAssetType != ProductionMoveType.fighters &&
                stratAssetType != ProductionMoveType.flak &&
                stratAssetType != ProductionMoveType.uboats &&
                stratAssetType != ProductionMoveType.V1 &&
                stratAssetType != ProductionMoveType.V2)
            {
                throw new ArgumentException("Invalid Production Type to create strat warfare purchase move with"); 
            }

            // These limits are checked per move only. Several moves in one phase are not summed
            // here, and negative counts are not rejected.
            if (stratAssetType == ProductionMoveType.uboats && numBought > MAX_UBOATSPURCHASABLE)
            {
                throw new ArgumentException("U-boat purchase limit exceeded");
            }

            if (stratAssetType == ProductionMoveType.V1 && numBought > MAX_V1PURCHASABLE)
            {
                throw new ArgumentException("V1 purchase limit exceeded");
            }

            if (stratAssetType == ProductionMoveType.V2 && numBought > MAX_V2PURCHASABLE)
            {
                throw new ArgumentException("V2 purchase limit exceeded");
            }

            // check bomber purchase limits
            if (stratAssetType == ProductionMoveType.bombers)
            {
                // Bomber purchases are allowed only for Germany, GreatBritain and USA. Any other
                // country throws even when numBought is 0.
                switch (country)
                {
                    case MapInfo.CountryID.Germany:
                        if (numBought > MAX_NUM_GERMAN_BOMBER_POINTS)
                            throw new ArgumentException("German bomber purchase limit exceeded");
                        break;
                    case MapInfo.CountryID.GreatBritain:
                        if (numBought > MAX_NUM_BRITISH__BOMBER_POINTS)
                            throw new ArgumentException("British bomber purchase limit exceeded");
                        break;
                    case MapInfo.CountryID.USA:
                        if (numBought > MAX_NUM_US_BOMBER_POINTS)
                            throw new ArgumentException("US bomber purchase limit exceeded");
                        break;
                    default:
                        throw new ArgumentException("Invalid production move");
                }
            }
            

            // the region is not used for strategic warfare purchases, so Albania is used as a placeholder
            return new ProductionMove(gameDate, gamePhase, stratAssetType, country, 
                Block.BlockType.airborne, 0, numBought, MapInfo.RegionID.Albania, 0);
        }

        /// <summary>
        /// creates a move which places a GSU in a pool
        /// </summary>
        /// <param name="gameDate">the date at which this move is taking place</param>
        /// <param name="gamePhase">the phase of the game in which this move takes place</param>
        /// <param name="country">the country for which this move is occurring</param>
        /// <param name="region">the region into which the GSU is placed</param>
        /// <returns>the move</returns>
        public static ProductionMove CreateNewGSUMove(GameTurn.GameDate gameDate, GameTurn.GamePhase gamePhase, MapInfo.CountryID country, MapInfo.RegionID region)
        {
            // The region here is a map region, not a pool, because ProcessMove places the GSU
            // straight into this land region.
            return new ProductionMove(gameDate, gamePhase, ProductionMoveType.newGSU, country, 
                Block.BlockType.airborne, 0, 1, region, 0);
        }

        /// <summary>
        /// creates a move which spends a special action on unlimited replacements
        /// </summary>
        /// <param name="gameDate">the date at which this move is taking place</param>
        /// <param name="gamePhase">the phase of the game in which this move takes place</param>
        /// <param name="country">the country for which this move is occurring</param>
        /// <param name="region">the region in which the special action is spent</param>
        /// <returns>the move</returns>
        public static ProductionMove CreateSpecialActionUnlimitedReplacementsMove(GameTurn.GameDate gameDate, GameTurn.GamePhase gamePhase, MapInfo.CountryID country, MapInfo.RegionID region)
        {
            return new ProductionMove(gameDate, gamePhase, ProductionMoveType.specialActionUnlimitedReplacement, country, 
                Block.BlockType.airborne, 0, 1, region, 0);
        }

        /// <summary>
        /// creates a move which places a new special action in the country's production box
        /// </summary>
        /// <param name="gameDate">the date at which this move is taking place</param>
        /// <param name="gamePhase">the phase of the game in which this move takes place</param>
        /// <param name="country">the country for which this move is occurring</param>
        /// <returns>the move</returns>
        public static ProductionMove CreateSpecialActionMove(GameTurn.GameDate gameDate, GameTurn.GamePhase gamePhase, MapInfo.CountryID country)
        {
            // numBought is 0 and the region is a filler value. ProcessMove uses only the country
            // for this type.
            return new ProductionMove(gameDate, gamePhase, ProductionMoveType.specialAction, 
                country, Block.BlockType.airborne, 0, 0, MapInfo.RegionID.Albania, 0);
        }

        /// <summary>
        /// creates a move which places a new field fortification in a land region
        /// </summary>
        /// <param name="gameDate">the date at which this move is taking place</param>
        /// <param name="gamePhase">the phase of the game in which this move takes place</param>
        /// <param name="country">the country for which this move is occurring</param>
        /// <param name="region">the region in to which this move is being placed</param>
        /// <returns>the move</returns>
        public static ProductionMove CreateFortificationMove(GameTurn.GameDate gameDate,
            GameTurn.GamePhase gamePhase, MapInfo.CountryID country, MapInfo.RegionID region)
        {
            return new ProductionMove(gameDate, gamePhase, ProductionMoveType.fortification, 
                country, Block.BlockType.airborne, 0, 0, region, 0);
        }

        /// <summary>
        /// creates a move which places a new Soviet heavy field fortification in a land region
        /// </summary>
        /// <param name="gameDate">the date at which this move is taking place</param>
        /// <param name="gamePhase">the phase of the game in which this move takes place</param>
        /// <param name="region">the region in to which this move is being placed</param>
        /// <returns>the move</returns>
        public static ProductionMove CreateHeavyFortificationMove(GameTurn.GameDate gameDate, 
            GameTurn.GamePhase gamePhase, MapInfo.RegionID region)
        {
            return new ProductionMove(gameDate, gamePhase, ProductionMoveType.sovietHeavyFortification,
                MapInfo.CountryID.USSR, Block.BlockType.airborne, 0, 0, region, 0);
        }

        /// <summary>
        /// processes a move to place a new purchased item into a GameState object
        /// </summary>
        /// <param name="gameState">the game state to be modified</param>
        protected override void ProcessMove(GameState gameState)
        {
            LandRegionState landState;

            // A move type with no case here leaves the game state unchanged.
            switch (this.MoveType)
            {
                case ProductionMoveType.ASW:
                    // ASW raises the level by one, with no country or count check.
                    gameState.BuildASWLevel();
                    break;
                
                case ProductionMoveType.blockReplacement:
                    landState = (LandRegionState)gameState.GetRegionState(region);

                    // we start at the first block which is the front-most (on the top of the bar)
                    // and try to match that to the replacement - because if the block in this region is completely destroyed, we have to
                    // remove the top one first
                    for (int i = 0; landState.GetBlockAt(i) != null; i++)
                    {
                        Block block = landState.GetBlockAt(i);
                        if (block.CountryOwner == this.Country &&
                            block.getBlockType() == this.blockType &&
                            block.MaxStrength == this.producedBlockMaxStrength &&
                            block.CurrentStrength == this.previousBlockStrength)
                        {
                            // Only the first block that matches owner, type, maximum strength and
                            // previous strength gains a step. Two identical blocks in the same
                            // region therefore need two separate moves, and each move raises one
                            // of them by exactly one step.
                            block.CurrentStrength++;
                            break;
                        }
                    }
                    break;

                case ProductionMoveType.fortification:
                    landState = (LandRegionState)gameState.GetRegionState(region);
                    landState.FortLevel = LandRegionState.FieldFortificationLevel.fieldfortification;
                    break;

                case ProductionMoveType.sovietHeavyFortification:
                    landState = (LandRegionState)gameState.GetRegionState(region);
                    landState.FortLevel = LandRegionState.FieldFortificationLevel.sovietheavyfieldfortification;
                    // The counter is raised each time, even if the region already had a heavy
                    // fortification.
                    gameState.SovietHeavyFortificationsBuilt += 1;
                    break;

                case ProductionMoveType.bombers:
                    // Only Germany, UK and USA add points here. Any other country leaves the game
                    // state unchanged. Both western allies feed one shared pool of points.
                    if (Country == MapInfo.CountryID.Germany)
                        gameState.GermanBomberPoints += (uint)numBought;
                    else 
                        if (Country == MapInfo.CountryID.GreatBritain || Country == MapInfo.CountryID.USA)
                            gameState.WesternAlliedBomberPoints += (uint)numBought;
                    break;

                case ProductionMoveType.fighters:
                    if (Country == MapInfo.CountryID.Germany)
                        gameState.GermanFighterPoints += (uint)numBought;
                    else 
                        if (Country == MapInfo.CountryID.GreatBritain || Country == MapInfo.CountryID.USA)
                            gameState.WesternAlliedFighterPoints += (uint)numBought;
                    break;

                case ProductionMoveType.flak:
                    // Each flak move raises the level once, whatever numBought is. Countries other
                    // than Germany and GreatBritain have no effect.
                    if (Country == MapInfo.CountryID.Germany)
                        gameState.BuildGermanFlakLevel();
                    else
                        if (Country == MapInfo.CountryID.GreatBritain)
                            gameState.BuildBritishFlakLevel();
                    break;

                case ProductionMoveType.newBlock:
                    // A new block enters the region from the pool at strength 1, whatever its
                    // maximum strength. ProcessBlockListModification mirrors this by setting
                    // CurrentStrength to 1.
                    gameState.PlaceBlockFromPoolIntoLandRegion(region, country, blockType, producedBlockMaxStrength, 1);
                    break;

                case ProductionMoveType.russianEliteInfantryReinforcement:
                    ForcePool pool = gameState.GetForcePoolForCountry(MapInfo.CountryID.USSR);
                    // The lock must come off before CreateBlocksInPool is called, and it is set
                    // back to true straight afterwards. An exception between the two calls would
                    // leave the pool unlocked.
                    pool.PoolFactoryLock = false;
                    // This creates one four-strength elite infantry block in the pool and then
                    // places it at full strength 4. The lock is released only between these two
                    // calls, so other callers still see a locked pool.
                    pool.CreateBlocksInPool(MapInfo.CountryID.USSR, Block.BlockType.eliteInfantry, 4, 1);
                    gameState.PlaceBlockFromPoolIntoLandRegion(region, MapInfo.CountryID.USSR, Block.BlockType.eliteInfantry, 4, 4);
                    pool.PoolFactoryLock = true;
                    break;

                case ProductionMoveType.newfleet:
                    gameState.BuildFleetPoint(region, country);
                    break;

                case ProductionMoveType.newGSU:
                    gameState.PlaceGSUFromPoolIntoLandRegion(region, country);
                    break;

                case ProductionMoveType.specialAction:
                    gameState.BuildSpecialAction(country);
                    break;

                case ProductionMoveType.specialActionUnlimitedReplacement:
                    gameState.SpendSpecialAction(country);
                    break;

                case ProductionMoveType.uboats:
                        // numBought is cast to uint. A negative count would wrap to a very large
                        // value instead of reducing the total.
                        gameState.UBOATPoints += (uint)numBought;
                    break;

                case ProductionMoveType.V1:
                        gameState.V1ROCKETLevel += (uint)numBought;
                    break;

                case ProductionMoveType.V2:
                        gameState.V2ROCKETLevel += (uint)numBought;
                    break;
                    
            }
        }

        /// <summary>
        /// processes the game state, but instead of changing the game state, it changes the list of pieces in that land region
        /// (added for new blocks, and swapped for strength-replacements).  Used for adding purchases to the initial data.
        /// </summary>
        /// <param name="listToModify">the list of blocks to be modified</param>
        /// <param name="region">the land region for which the list is pertinent</param>
        public void ProcessBlockListModification(System.Collections.Generic.List<Block> listToModify, MapInfo.RegionID region)
        {
            // Moves for any other region leave the list untouched, so callers can pass every move
            // for every region's list.
            if (this.ProductionRegion == region)
            {
                Block newBlock;

                if (MoveType == ProductionMoveType.blockReplacement)
                {
                    // The match uses the same four fields as ProcessMove, and only the first hit
                    // is changed, so replaying a list of moves over initial data gives the same
                    // result as applying them to the game state.
                    foreach (Block block in listToModify)
                    {
                        if (block.getBlockType() == this.ProductionBlockType &&
                            block.CurrentStrength == this.previousBlockStrength &&
                            block.MaxStrength == this.producedBlockMaxStrength && block.CountryOwner == this.country)
                        {
                            // Here a block that already stands at its maximum strength is an
                            // error. ProcessMove, by contrast, increments without checking.
                            if (block.CurrentStrength < block.MaxStrength)
                                block.CurrentStrength += 1;
                            else
                                throw new InvalidOperationException();
                            break;
                        }
                    }
                }
                else if (MoveType == ProductionMoveType.newBlock)
                {
                    switch (this.ProductionBlockType)
                    {
                        case Block.BlockType.militia:
                            newBlock = new MilitiaBlock(country, producedBlockMaxStrength);
                            break;
                        case Block.BlockType.infantry:
                            newBlock = new InfantryBlock(country, producedBlockMaxStrength);
                            break;
                        case Block.BlockType.eliteInfantry:
                            newBlock = new EliteInfantryBlock(country, producedBlockMaxStrength);
                            break;
                        case Block.BlockType.airborne:
                            newBlock = new AirborneBlock(country, producedBlockMaxStrength);
                            break;
                        case Block.BlockType.cavalry:
                            newBlock = new CavalryBlock(country, producedBlockMaxStrength);
                            break;
                        case Block.BlockType.armor:
                            newBlock = new ArmorBlock(country, producedBlockMaxStrength);
                            break;
                        case Block.BlockType.eliteArmor:
                            newBlock = new EliteArmorBlock(country, producedBlockMaxStrength);
                            break;
                        default:
                            // Only the seven land block types can be built here. Any other value
                            // throws rather than adding nothing.
                            throw new InvalidOperationException();
                    }

                    // A new block starts at one step, the same as the
                    // PlaceBlockFromPoolIntoLandRegion call in ProcessMove.
                    newBlock.CurrentStrength = 1;
                    listToModify.Add(newBlock);
                }
                else if (MoveType == ProductionMoveType.russianEliteInfantryReinforcement)
                {
                    // Unlike ordinary new blocks, this block is not reduced to strength 1. It
                    // keeps whatever strength the constructor gives it, which matches the
                    // full-strength placement in ProcessMove.
                    EliteInfantryBlock block = new EliteInfantryBlock(MapInfo.CountryID.USSR, 4);
                    listToModify.Add(block);
                }
            }
        }

        /// <summary>
        /// returns the cost of a given block, or of a GSU
        /// </summary>
        /// <param name="piece">a Playing Piece on which you want to perform the test</param>
        /// <param name="cadreBonus">whether there's a Russian cadre bonus (only applies to Russian blocks and has no effect on other items)</param>
        /// <returns>the cost of this piece</returns>
        public static int GetNewUnitProductionCost(PlayingPiece piece, bool cadreBonus)
        {
            if (piece is GroundSupportUnit)
            {
                return GSU_COST;
            }
            else
            {
                if (piece is Block)
                {
                    switch (((Block)piece).getBlockType())
                    {    
                        // This duplicates the new-block pricing in GetProductionMoveCost, but
                        // without the conscription or penalty rules. The two must be kept in step
                        // if any cost changes.
                        case Block.BlockType.infantry:
                            if (cadreBonus)
                                return INFANTRY_STEP_COST;
                            else
                                return INFANTRY_STEP_COST * 2;
                        case Block.BlockType.militia:
                            // Militia is never doubled, so the cadre bonus changes nothing for it.
                            return MILITIA_STEP_COST;
                        case Block.BlockType.eliteInfantry:
                            if (cadreBonus)
                                return ELITE_INFANTRY_STEP_COST;
                            else
                                return ELITE_INFANTRY_STEP_COST * 2;
                        case Block.BlockType.armor:
                            if (cadreBonus)
                                return ARMOR_STEP_COST;
                            else
                                return ARMOR_STEP_COST * 2;
                        case Block.BlockType.eliteArmor:
                            if (cadreBonus)
                                return ELITE_ARMOR_STEP_COST;
                            else
                                return ELITE_ARMOR_STEP_COST * 2;
                        case Block.BlockType.cavalry:
                            if (cadreBonus)
                                return CAVALRY_STEP_COST;
                            else
                                return CAVALRY_STEP_COST * 2;
                        case Block.BlockType.airborne:
                            if (cadreBonus)
                                return AIRBORNE_STEP_COST;
                            else
                                return AIRBORNE_STEP_COST * 2;
                    }
                }
                // Any piece that is neither a GSU nor a block, or a block type with no case, is
                // priced at 0.
                return 0;
            }
        }

        /// <summary>
        /// returns the replacement points cost of the given move
        /// </summary>
        /// <returns>the number of replacement points which must be spend in this move</returns>
        public int GetProductionMoveCost()
        {
            int returnValue = 0;

            switch (type)
            {
                case ProductionMoveType.blockReplacement:
                // A replacement costs a single step, with no cadre doubling. A block type that is
                // not listed falls through with cost 0, plus the penalty if it is set.
                switch (blockType)
                {
                    case Block.BlockType.airborne:
                        returnValue = AIRBORNE_STEP_COST;
                        break;
                    case Block.BlockType.armor:
                        returnValue = ARMOR_STEP_COST;
                        break;
                    case Block.BlockType.cavalry:
                        returnValue = CAVALRY_STEP_COST;
                        break;
                    case Block.BlockType.eliteArmor:
                        returnValue = ELITE_ARMOR_STEP_COST;
                        break;
                    case Block.BlockType.eliteInfantry:
                        returnValue = ELITE_INFANTRY_STEP_COST;
                        break;
                    case Block.BlockType.infantry:
                        // Conscription makes infantry replacements free, but only infantry ones.
                        if (this.russianEmergencyConscription)
                            returnValue = 0;
                        else
                            returnValue = INFANTRY_STEP_COST;
                        break;
                    case Block.BlockType.militia:
                        returnValue = MILITIA_STEP_COST;
                        break;
                }

                    // The penalty adds 1 after the base cost has been chosen, so it applies even
                    // when emergency conscription has made the cost 0. For example, infantry with
                    // conscription and the penalty costs 0 + 1 = 1.
                    if (russianBritishProductionPenalty)
                        returnValue++;
                    
                    break;

                case ProductionMoveType.fortification:
                    returnValue = FIELD_FORTIFICATION_COST;
                    break;

                case ProductionMoveType.newBlock:
                    switch (blockType)
                    {
                        case Block.BlockType.airborne:
                            // A new block normally costs two steps' worth. The cadre bonus halves
                            // this to one step's worth; for example, elite armor costs 8 without
                            // it and 4 with it.
                            if (this.russianCadreBonus)
                                returnValue = AIRBORNE_STEP_COST;
                            else
                                returnValue = AIRBORNE_STEP_COST * 2;
                            break;

                        case Block.BlockType.armor:
                            if (this.russianCadreBonus)
                                returnValue = ARMOR_STEP_COST;
                            else
                                returnValue = ARMOR_STEP_COST * 2;
                            break;

                        case Block.BlockType.cavalry:
                            if (this.russianCadreBonus)
                                returnValue = CAVALRY_STEP_COST;
                            else
                                returnValue = CAVALRY_STEP_COST * 2;
                            break;

                        case Block.BlockType.eliteArmor:
                            if (this.russianCadreBonus)
                                returnValue = ELITE_ARMOR_STEP_COST;
                            else
                                returnValue = ELITE_ARMOR_STEP_COST * 2;
                            break;

                        case Block.BlockType.eliteInfantry:
                            if (this.russianCadreBonus)
                                returnValue = ELITE_INFANTRY_STEP_COST;
                            else
                                returnValue = ELITE_INFANTRY_STEP_COST * 2;
                            break;

                        case Block.BlockType.infantry:
                            // Emergency conscription takes priority over the cadre bonus, and only
                            // infantry is affected by it. Other block types ignore the
                            // conscription flag.
                            if (this.russianEmergencyConscription)
                                returnValue = 0;
                            else
                            {
                                if (this.russianCadreBonus)
                                    returnValue = INFANTRY_STEP_COST;
                                else
                                    returnValue = INFANTRY_STEP_COST * 2;
                            }
                            break;

                        // Militia costs 1 whether or not the cadre bonus applies, because militia
                        // has no doubled price.
                        case Block.BlockType.militia:
                            returnValue = MILITIA_STEP_COST;
                            break;
                    }

                    // This is the same +1 rule as for replacements. For example, armor without the
                    // cadre bonus costs 2 * 2 + 1 = 5, and with the cadre bonus 2 + 1 = 3.
                    if (russianBritishProductionPenalty)
                        returnValue++;
                    
                    break;

                case ProductionMoveType.russianEliteInfantryReinforcement:
                    // This returns directly, so the penalty is never added and the cost is always
                    // 0.
                    return 0;

                case ProductionMoveType.newGSU:
                    returnValue = GSU_COST;
                    break;

                case ProductionMoveType.sovietHeavyFortification:
                    returnValue = HEAVY_FIELD_FORTIFICATION_COST;
                    break;
            }

            // Types with no case here, such as fighters, bombers, flak, U-boats, V1, V2, ASW,
            // fleets and special actions, cost 0 in this method. Their cost is not counted here.
            return returnValue;
        }

        /// <summary>
        /// given a block type, it tells you the replacement point cost for it (one shot, as opposed to the move, which includes multiples)
        /// </summary>
        /// <param name="blockType">the type of block desired</param>
        /// <returns>the replacement point cost per step</returns>
        public static int GetBlockCost(Block.BlockType blockType, bool productionPenalty)
        {
            // An unknown block type yields 0, or 1 when the penalty is set.
            int returnValue = 0;
            switch (blockType)
            {
                case Block.BlockType.airborne:
                    returnValue = AIRBORNE_STEP_COST;
                    break;
                case Block.BlockType.armor:
                    returnValue = ARMOR_STEP_COST;
                    break;
                case Block.BlockType.cavalry:
                    returnValue = CAVALRY_STEP_COST;
                    break;
                case Block.BlockType.eliteArmor:
                    returnValue = ELITE_ARMOR_STEP_COST;
                    break;
                case Block.BlockType.eliteInfantry:
                    returnValue = ELITE_INFANTRY_STEP_COST;
                    break;
                case Block.BlockType.infantry:
                    returnValue = INFANTRY_STEP_COST;
                    break;
                case Block.BlockType.militia:
                    returnValue = MILITIA_STEP_COST;
                    break;
            }

            // The penalty is a flat +1 per step. For example, armor with the penalty costs 2 + 1 =
            // 3.
            if (productionPenalty)
                returnValue++;

            return returnValue;
        }

        /// <summary>
        /// given a block type, it tells you the (normal) replacement point cost for it (one shot, as opposed to the move, which includes multiples)
        /// </summary>
        /// <param name="blockType">the type of block desired</param>
        /// <returns>the replacement point cost per step</returns>
        public static int GetBlockCost(Block.BlockType blockType)
        {
            return GetBlockCost(blockType, false);
        }

        /// <summary>
        /// determines whether this move is a legal event; every production move is treated as legal
        /// </summary>
        /// <param name="gameStateInfoProvider">the object which can provide the appropriate information</param>
        /// <param name="ruleString">a variable into which is placed the reason why the move is illegal</param>
        /// <returns>whether the move is legal</returns>
        public override bool IsLegal(IGameStateInfoProvider gameStateInfoProvider, ref string ruleString)
        {
            // No rule checks are made here. Limits are enforced only by the factory methods and
            // property setters.
            return true;
        }

        /// <summary>
        /// Returns a XML Node which fully represents the Move in Serialised form
        /// </summary>
        /// <param name="xml">The XmlDocument to use in order to call the CreateElement method</param>
        /// <returns>A Move XML Node</returns>
        public override XmlNode Serialise(XmlDocument xml)
        {
            XmlNode returnValue = xml.CreateElement("Move");
            XmlAttribute moveTypeAttribute = xml.CreateAttribute("Type");
            XmlAttribute productionTypeAttribute = xml.CreateAttribute("productionType");
            XmlAttribute countryAttribute = xml.CreateAttribute("country");
            XmlAttribute blockTypeAttribute = xml.CreateAttribute("blockType");
            XmlAttribute regionAttribute = xml.CreateAttribute("region");
            XmlAttribute producedBlockMaxStrengthAttribute = xml.CreateAttribute("producedBlockMaxStrength");
            XmlAttribute previousBlockStrengthAttribute = xml.CreateAttribute("previousBlockStrength");
            XmlAttribute numBoughtAttribute = xml.CreateAttribute("numBought");
            XmlAttribute russianEmergencyConscriptionAttribute = xml.CreateAttribute("russianEmergencyConscription");
            XmlAttribute russianBritishProductionPenaltyAttribute = xml.CreateAttribute("russianBritishProductionPenalty");
            XmlAttribute russianCadreBonusAttribute = xml.CreateAttribute("russianCadreBonus");

            // set the game date
            returnValue.AppendChild(this.gameTurn.Serialise(xml));
            // set the xml node type so that we know what we're dealing with when we deserialise
            moveTypeAttribute.Value = this.GetType().ToString();
            // set the move's production type
            productionTypeAttribute.Value = Enum.GetName(this.type.GetType(), this.type);
            // set the move's country
            countryAttribute.Value = Enum.GetName(this.country.GetType(), this.country);
            // set the move's block type
            blockTypeAttribute.Value = Enum.GetName(this.blockType.GetType(), this.blockType);
            // set the move's region
            regionAttribute.Value = Enum.GetName(this.region.GetType(), this.region);
            // set the block strength
            producedBlockMaxStrengthAttribute.Value = this.producedBlockMaxStrength.ToString();
            // set the block strength
            previousBlockStrengthAttribute.Value = this.previousBlockStrength.ToString();
            // set the number of units bought
            numBoughtAttribute.Value = this.numBought.ToString();
            // set some bools
            russianCadreBonusAttribute.Value = this.russianCadreBonus.ToString();
            // bool.ToString writes "True" or "False", which bool.Parse accepts when loading.
            russianEmergencyConscriptionAttribute.Value = this.russianEmergencyConscription.ToString();
            russianBritishProductionPenaltyAttribute.Value = this.russianBritishProductionPenalty.ToString();

            returnValue.Attributes.Append(moveTypeAttribute);
            returnValue.Attributes.Append(productionTypeAttribute);
            returnValue.Attributes.Append(countryAttribute);
            returnValue.Attributes.Append(blockTypeAttribute);
            returnValue.Attributes.Append(regionAttribute);
            returnValue.Attributes.Append(producedBlockMaxStrengthAttribute);
            returnValue.Attributes.Append(previousBlockStrengthAttribute);
            returnValue.Attributes.Append(numBoughtAttribute);
            returnValue.Attributes.Append(russianEmergencyConscriptionAttribute);
            returnValue.Attributes.Append(russianBritishProductionPenaltyAttribute);
            returnValue.Attributes.Append(russianCadreBonusAttribute);

            return returnValue;
        }

        /// <summary>
        /// can convert a serialised object of this type back to a programmable object
        /// </summary>
        /// <param name="node">the serialised object</param>
        /// <returns>a programmable object</returns>
        public static Move Deserialise(XmlNode node)
        {
            // Every attribute written by Serialise must be present. A missing one causes a null
            // dereference before any parsing takes place.
            if (node.Attributes["Type"].Value == typeof(ProductionMove).ToString() &&
                node.Name == "Move")
            {
                GameTurn gameTurn = GameTurn.Deserialise(node.SelectSingleNode("GameTurn"));

                ProductionMove returnValue =
                    new ProductionMove(gameTurn.CurrentGameDate, gameTurn.CurrentGamePhase,
                            (ProductionMoveType)Enum.Parse(typeof(ProductionMoveType), node.Attributes["productionType"].Value),
                        (MapInfo.CountryID)Enum.Parse(typeof(MapInfo.CountryID), node.Attributes["country"].Value),
                        (Block.BlockType)Enum.Parse(typeof(Block.BlockType), node.Attributes["blockType"].Value),
                        int.Parse(node.Attributes["previousBlockStrength"].Value),
                        int.Parse(node.Attributes["numBought"].Value),
                            (MapInfo.RegionID)Enum.Parse(typeof(MapInfo.RegionID), node.Attributes["region"].Value),
                        uint.Parse(node.Attributes["producedBlockMaxStrength"].Value));

                // The flags are assigned to the fields directly rather than through the
                // properties, so loading skips the country and type checks that the setters
                // enforce.
                returnValue.russianEmergencyConscription = bool.Parse(node.Attributes["russianEmergencyConscription"].Value);
                returnValue.russianCadreBonus = bool.Parse(node.Attributes["russianCadreBonus"].Value);
                returnValue.russianBritishProductionPenalty = bool.Parse(node.Attributes["russianBritishProductionPenalty"].Value);

                return returnValue;
            }

            // This is reached for any node that is not a ProductionMove element.
            throw new InvalidOperationException();
        }

        /// <summary>
        /// Builds the move-tree entry for this move. Each icon is created once per ImageList key
        /// and reused on later calls, so the key must identify the image uniquely.
        /// </summary>
        public override TreeNode GetMoveTreeNode(TreeView treeView)
        {
            Assembly curAssem = Assembly.GetExecutingAssembly();
            System.IO.Stream stream;
            Bitmap stepStrengthImage;
            int strengthStepIndex;

            switch (type)
            {
                case ProductionMoveType.ASW:

                    // The bitmap is loaded from an embedded resource only the first time. Later
                    // moves of the same type reuse the cached image by its key.
                    if (!treeView.ImageList.Images.ContainsKey("ASWIMAGE"))
                    {
                        stream = curAssem.GetManifestResourceStream("EuropeEngulfed.NET.Resources.BritishASWLevel.bmp");
                        stepStrengthImage = (Bitmap)Image.FromStream(stream);
                        treeView.ImageList.Images.Add("ASWIMAGE", stepStrengthImage);
                        stream.Dispose();
                    }
                    strengthStepIndex = treeView.ImageList.Images.IndexOfKey("ASWIMAGE");

                    return new TreeNode("ASW produced by " + Enum.GetName(typeof(MapInfo.CountryID), this.country), strengthStepIndex, strengthStepIndex);

                case ProductionMoveType.blockReplacement:
                    Block block = null;
                    switch (blockType)
                    {
                        case Block.BlockType.airborne:
                            block = new AirborneBlock(country, producedBlockMaxStrength);
                            break;
                        case Block.BlockType.armor:
                            block = new ArmorBlock(country, producedBlockMaxStrength);
                            break;
                        case Block.BlockType.cavalry:
                            block = new CavalryBlock(country, producedBlockMaxStrength);
                            break;
                        case Block.BlockType.eliteArmor:
                            block = new EliteArmorBlock(country, producedBlockMaxStrength);
                            break;
                        case Block.BlockType.eliteInfantry:
                            block = new EliteInfantryBlock(country, producedBlockMaxStrength);
                            break;
                        case Block.BlockType.infantry:
                            block = new InfantryBlock(country, producedBlockMaxStrength);
                            break;
                        case Block.BlockType.militia:
                            block = new MilitiaBlock(country, producedBlockMaxStrength);
                            break;
                    }
                    // A block of any type other than the seven listed stays null and fails here,
                    // because there is no default case.
                    if (!treeView.ImageList.Images.ContainsKey(block.GetTreeViewImageListKey(true)))
                    {
                        stepStrengthImage = new Bitmap(treeView.ImageList.ImageSize.Width, treeView.ImageList.ImageSize.Height);
                        Graphics gfx = Graphics.FromImage(stepStrengthImage);
                        PlayingPieceGraphics.PaintBlockFace(gfx, block, new Rectangle(0, 0,
                            treeView.ImageList.ImageSize.Width, treeView.ImageList.ImageSize.Height), true);
                        treeView.ImageList.Images.Add(block.GetTreeViewImageListKey(true), stepStrengthImage);
                    }
                    strengthStepIndex = treeView.ImageList.Images.IndexOfKey(block.GetTreeViewImageListKey(true));

                    return new TreeNode("Block Replacement Taken in " + MapInfo.GetRegionName(region),
                        strengthStepIndex, strengthStepIndex);

                case ProductionMoveType.bombers:
                    if (country == MapInfo.CountryID.Germany)
                    {
                        if (!treeView.ImageList.Images.ContainsKey("WALLIEDBOMBERIMAGE"))
                        {
                            treeView.ImageList.Images.Add("WALLIEDBOMBERIMAGE", PlayingPieceGraphics.GetWesternAlliedBomberImage());
                        }
                        strengthStepIndex = treeView.ImageList.Images.IndexOfKey("WALLIEDBOMBERIMAGE");
                    }
                    else
                    {
                        if (!treeView.ImageList.Images.ContainsKey("GERMANBOMBERIMAGE"))
                        {
                            treeView.ImageList.Images.Add("GERMANBOMBERIMAGE", PlayingPieceGraphics.GetGermanBomberImage());
                        }
                        strengthStepIndex = treeView.ImageList.Images.IndexOfKey("GERMANBOMBERIMAGE");
                    }
                    return new TreeNode(numBought.ToString() + " bombers produced",
                        strengthStepIndex, strengthStepIndex);

                case ProductionMoveType.fighters:
                    if (country == MapInfo.CountryID.Germany)
                    {
                        if (!treeView.ImageList.Images.ContainsKey("WALLIEDFIGHTERIMAGE"))
                        {
                            treeView.ImageList.Images.Add("WALLIEDFIGHTERIMAGE", PlayingPieceGraphics.GetWesternAlliedFighterImage());
                        }
                        strengthStepIndex = treeView.ImageList.Images.IndexOfKey("WALLIEDFIGHTERIMAGE");
                    }
                    else
                    {
                        if (!treeView.ImageList.Images.ContainsKey("GERMANFIGHTERIMAGE"))
                        {
                            treeView.ImageList.Images.Add("GERMANFIGHTERIMAGE", PlayingPieceGraphics.GetGermanFighterImage());
                        }
                        strengthStepIndex = treeView.ImageList.Images.IndexOfKey("GERMANFIGHTERIMAGE");
                    }
                    return new TreeNode(numBought.ToString() + " fighters produced",
                        strengthStepIndex, strengthStepIndex);

                case ProductionMoveType.flak:
                    if (country == MapInfo.CountryID.Germany)
                    {
                        if (!treeView.ImageList.Images.ContainsKey("WALLIEDFLAKIMAGE"))
                        {
                            treeView.ImageList.Images.Add("WALLIEDFLAKIMAGE", PlayingPieceGraphics.GetWesternAlliedFlakImage());
                        }
                        strengthStepIndex = treeView.ImageList.Images.IndexOfKey("WALLIEDFLAKIMAGE");
                    }
                    else
                    {
                        if (!treeView.ImageList.Images.ContainsKey("GERMANFLAKIMAGE"))
                        {
                            treeView.ImageList.Images.Add("GERMANFLAKIMAGE", PlayingPieceGraphics.GetGermanFlakImage());
                        }
                        strengthStepIndex = treeView.ImageList.Images.IndexOfKey("GERMANFLAKIMAGE");
                    }
                    return new TreeNode("flak produced",
                        strengthStepIndex, strengthStepIndex);

                case ProductionMoveType.fortification:

                    if (!treeView.ImageList.Images.ContainsKey("FORTIFICATIONIMAGE"))
                    {
                        stepStrengthImage = new Bitmap(treeView.ImageList.ImageSize.Width, treeView.ImageList.ImageSize.Height);
                        Graphics gfx = Graphics.FromImage(stepStrengthImage);
                        PlayingPieceGraphics.PaintFieldFortification(gfx, new Rectangle(0, 0, 
                            treeView.ImageList.ImageSize.Width, treeView.ImageList.ImageSize.Height));
                        treeView.ImageList.Images.Add("FORTIFICATIONIMAGE", stepStrengthImage);
                    }
                    strengthStepIndex = treeView.ImageList.Images.IndexOfKey("FORTIFICATIONIMAGE");

                    return new TreeNode("fortification built in " + MapInfo.GetRegionName(region),
                        strengthStepIndex, strengthStepIndex);

                case ProductionMoveType.newBlock:
                    block = null;
                    switch (blockType)
                    {
                        case Block.BlockType.airborne:
                            block = new AirborneBlock(country, producedBlockMaxStrength);
                            break;
                        case Block.BlockType.armor:
                            block = new ArmorBlock(country, producedBlockMaxStrength);
                            break;
                        case Block.BlockType.cavalry:
                            block = new CavalryBlock(country, producedBlockMaxStrength);
                            break;
                        case Block.BlockType.eliteArmor:
                            block = new EliteArmorBlock(country, producedBlockMaxStrength);
                            break;
                        case Block.BlockType.eliteInfantry:
                            block = new EliteInfantryBlock(country, producedBlockMaxStrength);
                            break;
                        case Block.BlockType.infantry:
                            block = new InfantryBlock(country, producedBlockMaxStrength);
                            break;
                        case Block.BlockType.militia:
                            block = new MilitiaBlock(country, producedBlockMaxStrength);
                            break;
                    }
                    if (!treeView.ImageList.Images.ContainsKey(block.GetTreeViewImageListKey(true)))
                    {
                        stepStrengthImage = new Bitmap(treeView.ImageList.ImageSize.Width, treeView.ImageList.ImageSize.Height);
                        Graphics gfx = Graphics.FromImage(stepStrengthImage);
                        PlayingPieceGraphics.PaintBlockFace(gfx, block, new Rectangle(0, 0,
                            treeView.ImageList.ImageSize.Width, treeView.ImageList.ImageSize.Height), true);
                        treeView.ImageList.Images.Add(block.GetTreeViewImageListKey(true), stepStrengthImage);
                    }
                    strengthStepIndex = treeView.ImageList.Images.IndexOfKey(block.GetTreeViewImageListKey(true));

                    return new TreeNode("New block produced in " + MapInfo.GetRegionName(region),
                        strengthStepIndex, strengthStepIndex);

                case ProductionMoveType.newfleet:
                    FleetPoint point= new FleetPoint(country);
                    if (!treeView.ImageList.Images.ContainsKey(point.GetTreeViewImageListKey(true)))
                    {
                        stepStrengthImage = new Bitmap(treeView.ImageList.ImageSize.Width, treeView.ImageList.ImageSize.Height);
                        Graphics gfx = Graphics.FromImage(stepStrengthImage);
                        PlayingPieceGraphics.PaintFleetPointFace(gfx, point, new Rectangle(0, 0,
                            treeView.ImageList.ImageSize.Width, treeView.ImageList.ImageSize.Height));
                        treeView.ImageList.Images.Add(point.GetTreeViewImageListKey(true), stepStrengthImage);
                    }
                    strengthStepIndex = treeView.ImageList.Images.IndexOfKey(point.GetTreeViewImageListKey(true));

                    return new TreeNode("New fleet produced in " + MapInfo.GetRegionName(region),
                        strengthStepIndex, strengthStepIndex);

                case ProductionMoveType.newGSU:
                    GroundSupportUnit gsu = new GroundSupportUnit(country);
                    if (!treeView.ImageList.Images.ContainsKey(gsu.GetTreeViewImageListKey(true)))
                    {
                        stepStrengthImage = new Bitmap(treeView.ImageList.ImageSize.Width, treeView.ImageList.ImageSize.Height);
                        Graphics gfx = Graphics.FromImage(stepStrengthImage);
                        PlayingPieceGraphics.PaintGSUFace(gfx, gsu, new Rectangle(0, 0, treeView.ImageList.ImageSize.Width,
                            treeView.ImageList.ImageSize.Height), false);
                        treeView.ImageList.Images.Add(gsu.GetTreeViewImageListKey(true), stepStrengthImage);
                    }
                    strengthStepIndex = treeView.ImageList.Images.IndexOfKey(gsu.GetTreeViewImageListKey(true));

                    return new TreeNode("new Ground support unit built in " + MapInfo.GetRegionName(region),
                        strengthStepIndex, strengthStepIndex);

                case ProductionMoveType.russianEliteInfantryReinforcement:
                    EliteInfantryBlock eliteBlock = new EliteInfantryBlock(MapInfo.CountryID.USSR, 4);
                    // The key is requested with false here, unlike the true used for other blocks,
                    // so this icon gets its own cache entry.
                    if (!treeView.ImageList.Images.ContainsKey(eliteBlock.GetTreeViewImageListKey(false)))
                    {
                        stepStrengthImage = new Bitmap(treeView.ImageList.ImageSize.Width, treeView.ImageList.ImageSize.Height);
                        Graphics gfx = Graphics.FromImage(stepStrengthImage);
                        PlayingPieceGraphics.PaintBlockFace(gfx, eliteBlock, new Rectangle(0, 0,
                            treeView.ImageList.ImageSize.Width, treeView.ImageList.ImageSize.Height), false);
                        treeView.ImageList.Images.Add(eliteBlock.GetTreeViewImageListKey(false), stepStrengthImage);
                    }
                    strengthStepIndex = treeView.ImageList.Images.IndexOfKey(eliteBlock.GetTreeViewImageListKey(false));

                    return new TreeNode("Russian Elite Reinforcement arrived in " +
                        MapInfo.GetRegionName(region), strengthStepIndex,
                        strengthStepIndex);
                    
                case ProductionMoveType.sovietHeavyFortification:

                    if (!treeView.ImageList.Images.ContainsKey("HEAVYFORTIFICATIONIMAGE"))
                    {
                        stepStrengthImage = new Bitmap(treeView.ImageList.ImageSize.Width, treeView.ImageList.ImageSize.Height);
                        Graphics gfx = Graphics.FromImage(stepStrengthImage);
                        PlayingPieceGraphics.PaintHeavyFieldFortification(gfx, new Rectangle(0, 0, 
                            treeView.ImageList.ImageSize.Width, treeView.ImageList.ImageSize.Height));
                        treeView.ImageList.Images.Add("HEAVYFORTIFICATIONIMAGE", stepStrengthImage);
                    }
                    strengthStepIndex = treeView.ImageList.Images.IndexOfKey("HEAVYFORTIFICATIONIMAGE");

                    return new TreeNode("Soviet heavy fortification built in " + MapInfo.GetRegionName(region),
                        strengthStepIndex, strengthStepIndex);

                case ProductionMoveType.specialAction:

                    if (!treeView.ImageList.Images.ContainsKey(PlayingPieceGraphics.GetTreeViewImageListKeyForSpecialAction(country)))
                    {
                        stepStrengthImage = new Bitmap(treeView.ImageList.ImageSize.Width, treeView.ImageList.ImageSize.Height);
                        Graphics gfx = Graphics.FromImage(stepStrengthImage);
                        PlayingPieceGraphics.PaintSpecialActionsFace(gfx, country, new Rectangle(0, 0, 
                            treeView.ImageList.ImageSize.Width, treeView.ImageList.ImageSize.Height));
                        treeView.ImageList.Images.Add(PlayingPieceGraphics.GetTreeViewImageListKeyForSpecialAction(country), stepStrengthImage);
                    }
                    strengthStepIndex = treeView.ImageList.Images.IndexOfKey(PlayingPieceGraphics.GetTreeViewImageListKeyForSpecialAction(country));

                     return new TreeNode("Special Action purchased by " + Enum.GetName(typeof(MapInfo.CountryID), this.country), strengthStepIndex, strengthStepIndex);

                case ProductionMoveType.specialActionUnlimitedReplacement:
                    if (!treeView.ImageList.Images.ContainsKey(PlayingPieceGraphics.GetTreeViewImageListKeyForSpecialAction(country)))
                    {
                        stepStrengthImage = new Bitmap(treeView.ImageList.ImageSize.Width, treeView.ImageList.ImageSize.Height);
                        Graphics gfx = Graphics.FromImage(stepStrengthImage);
                        PlayingPieceGraphics.PaintSpecialActionsFace(gfx, country, new Rectangle(0, 0, 
                            treeView.ImageList.ImageSize.Width, treeView.ImageList.ImageSize.Height));
                        treeView.ImageList.Images.Add(PlayingPieceGraphics.GetTreeViewImageListKeyForSpecialAction(country), stepStrengthImage);
                    }
                    strengthStepIndex = treeView.ImageList.Images.IndexOfKey(PlayingPieceGraphics.GetTreeViewImageListKeyForSpecialAction(country));

                     return new TreeNode("Special Action spent on unlimited replacements by " + 
                         Enum.GetName(typeof(MapInfo.CountryID), this.country) + " in " + 
                         MapInfo.GetRegionName(region), strengthStepIndex, strengthStepIndex);

                case ProductionMoveType.uboats:

                    if (!treeView.ImageList.Images.ContainsKey("UBOATIMAGE"))
                    {
                        stream = curAssem.GetManifestResourceStream("EuropeEngulfed.NET.Resources.GermanUBoatPoints.bmp");
                        stepStrengthImage = (Bitmap)Image.FromStream(stream);
                        treeView.ImageList.Images.Add("UBOATIMAGE", stepStrengthImage);
                        stream.Dispose();
                    }
                    strengthStepIndex = treeView.ImageList.Images.IndexOfKey("UBOATIMAGE");

                     return new TreeNode(numBought.ToString() + " U-Boats produced", strengthStepIndex, strengthStepIndex);

                case ProductionMoveType.V1:
                    if (!treeView.ImageList.Images.ContainsKey("V1IMAGE"))
                    {
                        stream = curAssem.GetManifestResourceStream("EuropeEngulfed.NET.Resources.GermanV1Points.bmp");
                        stepStrengthImage = (Bitmap)Image.FromStream(stream);
                        treeView.ImageList.Images.Add("V1IMAGE", stepStrengthImage);
                        stream.Dispose();
                    }
                    strengthStepIndex = treeView.ImageList.Images.IndexOfKey("V1IMAGE");

                     return new TreeNode(numBought.ToString() + " V1s produced", strengthStepIndex, strengthStepIndex);

                case ProductionMoveType.V2:
                    if (!treeView.ImageList.Images.ContainsKey("V2IMAGE"))
                    {
                        stream = curAssem.GetManifestResourceStream("EuropeEngulfed.NET.Resources.GermanV2Points.bmp");
                        stepStrengthImage = (Bitmap)Image.FromStream(stream);
                        treeView.ImageList.Images.Add("V2IMAGE", stepStrengthImage);
                        stream.Dispose();
                    }
                    strengthStepIndex = treeView.ImageList.Images.IndexOfKey("V2IMAGE");

                     return new TreeNode(numBought.ToString() + " V2s produced", strengthStepIndex, strengthStepIndex);

                // Every ProductionMoveType has a case above, so this is hit only for values
                // outside the enum, such as a cast integer.
                default:
                    throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// returns a string which represents the Move for the network messages
        /// </summary>
        /// <returns>the string</returns>
        public override string GetStringForNetworkMessage()
        {
            switch (type)
            {
                case ProductionMoveType.ASW:
                    return Enum.GetName(typeof(MapInfo.CountryID), this.country) + " purchased ASW";

                case ProductionMoveType.blockReplacement:
                    // The network text uses the raw enum name of the region, whereas the tree node
                    // uses MapInfo.GetRegionName.
                    return MapInfo.GetCountryAdjective(country) + " block replacement received in " + Enum.GetName(typeof(MapInfo.RegionID), this.region);

                case ProductionMoveType.bombers:
                    return numBought.ToString() + " bombers bought by " + Enum.GetName(typeof(MapInfo.CountryID), country);

                case ProductionMoveType.fighters:
                    return numBought.ToString() + " fighters bought by " + Enum.GetName(typeof(MapInfo.CountryID), country);

                case ProductionMoveType.flak:
                    return Enum.GetName(typeof(MapInfo.CountryID), this.country) + " purchased Flak";

                case ProductionMoveType.fortification:
                    return Enum.GetName(typeof(MapInfo.CountryID), this.country) + " purchased fortification in " + 
                        Enum.GetName(typeof(MapInfo.RegionID), this.region);

                case ProductionMoveType.newBlock:
                    return MapInfo.GetCountryAdjective(country) + " new block " +
                        ((blockType == Block.BlockType.eliteInfantry || blockType == Block.BlockType.eliteArmor) ? "(Elite)" : "") +
                        "built in " + Enum.GetName(typeof(MapInfo.RegionID), region);

                case ProductionMoveType.newfleet:
                    return "New fleet purchased in " + Enum.GetName(typeof(MapInfo.RegionID), this.region);

                case ProductionMoveType.newGSU:
                    return MapInfo.GetCountryAdjective(country) + " new GSU built in " + Enum.GetName(typeof(MapInfo.RegionID), region);

                case ProductionMoveType.russianEliteInfantryReinforcement:
                    return "Russian Elite Reinforcement placed in " + Enum.GetName(typeof(MapInfo.RegionID), region);

                case ProductionMoveType.sovietHeavyFortification:
                    return "Soviet Heavy Fortification built in " + Enum.GetName(typeof(MapInfo.RegionID), region);

                case ProductionMoveType.specialAction:
                    return MapInfo.GetCountryAdjective(country) + " Special Action Built";

                case ProductionMoveType.specialActionUnlimitedReplacement:
                    return MapInfo.GetCountryAdjective(country) + " Special Action For Unlimited Reinforcements Spent in " +
                        Enum.GetName(typeof(MapInfo.RegionID), region);

                case ProductionMoveType.uboats:
                    return numBought.ToString() + " U-Boats bought";

                case ProductionMoveType.V1:
                    return numBought.ToString() + " V1s bought";

                case ProductionMoveType.V2:
                    return numBought.ToString() + " V2s bought";

                default:
                    // Every defined type has a case above, so an empty string means the value was
                    // outside the enum.
                    return "";
            }
        }
    }
}
