/*
 * Models one strategic move of a block or ground support unit from one land region to another: it
 * checks the move against the game's rules, searches the map for a route with at most two sea
 * crossings, rolls naval interdiction on the sea part and applies the result to the game state.
 * FindRoute stores the provider and the search limits in fields, then hands IsValidMapConnection,
 * IsEquivalentStratPath and IsEndStratPathSearch to MapInfo.GetPaths as callbacks that read those
 * fields at every step. The sea regions to cross are stored through AddSeaRegionToPassThrough or
 * SeaRegions. DoNavalInterdiction turns them into step losses, and ProcessMove then moves the
 * piece with those losses, spends strat moves and uses up fleet transport, so the route and the
 * losses must be set before it runs. An around-the-Cape move replaces the per-sea transport with a
 * fixed British Atlantic cost, checked by AroundTheCapePossible. Serialise and Deserialise
 * round-trip every field except the provider.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using System.Drawing;
namespace EuropeEngulfed.NET
{
    class StrategicMove:Move
    {
        #region Private Data Members
        /// <summary>
        /// Both ends of the move. Code in this class reads both as LandRegion or LandRegionState,
        /// so they are expected to be land regions.
        /// </summary>
        MapInfo.RegionID regionMovedFrom;
        MapInfo.RegionID regionMovedTo;
        PlayingPiece pieceMoved;
        /// <summary>
        /// Set by DoNavalInterdiction, capped at the block's current strength or at 1 for a ground
        /// support unit. ProcessMove applies it, and serialisation keeps it so a reloaded move
        /// replays the same losses.
        /// </summary>
        int numStepLossesFromNavalInterdiction;
        /// <summary>
        /// Filled through AddSeaRegionToPassThrough or the SeaRegions setter. ProcessMove,
        /// DoNavalInterdiction and IsLegal all walk this list, and each entry costs one fleet
        /// transport.
        /// </summary>
        List<MapInfo.RegionID> seaRegionsPassedThrough;
        /// <summary>
        /// When set, ProcessMove spends all British strat moves and four British Atlantic
        /// transports instead of per-sea transports, and IsLegal checks AroundTheCapePossible
        /// instead of the 9.12 sea rules.
        /// </summary>
        bool aroundTheCape = false;
        protected bool breakThroughMove = false;
        /// <summary>
        /// Set by FindRoute only when the restricted search failed and it had to fall back to a
        /// route that may cross the western weather zone.
        /// </summary>
        bool goesThroughWesternWeatherZone = false;
        /// <summary>
        /// While true, IsValidMapConnection rejects any land step or landing that touches a
        /// western-zone region. FindRoute sets it from its flags and clears it before falling back
        /// to an unrestricted search.
        /// </summary>
        bool findRouteWithoutGoingThroughWesternWeatherZone = false;
        bool moveBlockedByOperationOverlord = false;
        /// <summary>
        /// Upper bound on sea regions in a route, which FindRoute raises from 0 to 2 between
        /// searches. IsValidMapConnection refuses to embark once the path already holds this many
        /// sea regions, and IsEndStratPathSearch accepts only paths within it.
        /// </summary>
        int numSeaRegionsAllowed = 0;
        /// <summary>
        /// The graph callbacks get no provider argument and read this field instead. Only FindRoute
        /// and AroundTheCapePossible assign it, so one of them must run before the callbacks are
        /// used.
        /// </summary>
        IGameStateInfoProvider gameInfoProvider;
        #endregion
        #region Private Methods

        /// <summary>
        /// Only breakthrough moves are affected. It picks the weather of the region's zone and
        /// reports a block for either mud grade, so a normal move always returns false.
        /// </summary>
        bool moveBlockedByBreakthroughWeather(MapInfo.RegionID region, IGameStateInfoProvider gameInfoProvider)
        {
            if (breakThroughMove)
            {
                // A region whose zone is none of the three below keeps Clear and is never blocked.
                GameState.Weather weatherInCountry = GameState.Weather.Clear;
               
                // Callers pass only land regions, because the region is read as a LandRegion to
                // get its weather zone.
                LandRegion land = (LandRegion)MapInfo.GetRegion(region);
                switch (land.WeatherZone)
                {
                    case MapInfo.weatherZone.easternZone:
                        weatherInCountry = gameInfoProvider.GetCurrentEasternWeather();
                        break;
                    case MapInfo.weatherZone.southernZone:
                        weatherInCountry = gameInfoProvider.GetCurrentSouthernWeather();
                        break;
                    case MapInfo.weatherZone.westernZone:
                        weatherInCountry = gameInfoProvider.GetCurrentWesternWeather();
                        break;
                }
                // For example, a breakthrough move touching an eastern region during LightMud
                // returns true, and one during Clear returns false.
                return weatherInCountry == GameState.Weather.Mud || weatherInCountry == GameState.Weather.LightMud;
            }
            else
                return false; // Not a breakthrough move so we do not care
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Starts with an empty sea-region list and every flag false. The route, losses and
        /// provider are filled in later by FindRoute, DoNavalInterdiction and the sea-region
        /// setters.
        /// </summary>
        public StrategicMove(GameTurn.GameDate gameDate, GameTurn.GamePhase gamePhase, GameTurn.GameSubPhase gameSubPhase,
                        MapInfo.RegionID regionMovedFrom, MapInfo.RegionID regionMovedTo, PlayingPiece pieceMoved)
            :base(gameDate, gamePhase, gameSubPhase)
        {
            this.regionMovedFrom = regionMovedFrom;
            this.regionMovedTo = regionMovedTo;
            this.pieceMoved = pieceMoved;
            this.seaRegionsPassedThrough = new List<MapInfo.RegionID>();
        }
        #endregion
        #region Public Methods
        #region Overrides
        #region Properties
        /// <summary>
        /// When set, the breakthrough weather check blocks mud endpoints and route steps, and
        /// IsLegal refuses a move that starts in swamp.
        /// </summary>
        public bool BreakThroughMove
        {
            get { return breakThroughMove; } set { breakThroughMove = value; }
        }
        /// <summary>
        /// If this move is problematic, should it be done around the Cape of Africa
        /// </summary>
        public bool AroundTheCape
        {
            get{ return aroundTheCape;} set{ aroundTheCape = value;}
        }
        /// <summary>
        /// The sea regions that the move will travel through
        /// </summary>
        public List<MapInfo.RegionID> SeaRegions
        {
            // The setter replaces the list object itself, so later AddSeaRegionToPassThrough calls
            // add to the list the caller supplied.
            get { return  seaRegionsPassedThrough ;  } set { seaRegionsPassedThrough = value; }
        }
        /// <summary>
        /// The country making the move
        /// </summary>
        public MapInfo.CountryID Country
        {
            // Taken from the piece's owner, so it changes only if the piece's owner does.
            get { return this.pieceMoved.CountryOwner; }
        }
        /// <summary>
        /// The region that the piece is being moved from
        /// </summary>
        public MapInfo.RegionID FromRegion
        {
            get { return this.regionMovedFrom; }
        }
        /// <summary>
        /// The region that the piece is being moved to
        /// </summary>
        public MapInfo.RegionID ToRegion
        {
            get { return this.regionMovedTo; }
        }
        /// <summary>
        /// The piece that is being moved
        /// </summary>
        public PlayingPiece Piece
        {
            get { return this.pieceMoved; }
        }
        /// <summary>
        /// Zero until DoNavalInterdiction has run or a saved value is loaded.
        /// </summary>
        public int NavalInterdictionLosses
        {
            get { return numStepLossesFromNavalInterdiction; }
        }

        /// <summary>
        /// True only after FindRoute had to accept a route through the western weather zone.
        /// </summary>
        public bool GoesThroughWesternWeatherZone
        {
            get { return goesThroughWesternWeatherZone; }
        }
        #endregion
        public void AddSeaRegionToPassThrough(MapInfo.RegionID seaRegion)
        {
            seaRegionsPassedThrough.Add(seaRegion);
        }
        /// <summary>
        /// Moves the piece between the two land regions with its interdiction losses applied. It
        /// then charges the strat move to a nation's pool, uses up fleet transport for the sea
        /// part, and hands Lebanon and Syria to Germany when a German piece enters Vichy-held
        /// Lebanon.
        /// </summary>
        protected override void ProcessMove(GameState gameState)
        {
            // Both ends are read as land region states, matching the land-only destination rule in
            // IsLegalWithoutConsideringRoute.
            LandRegionState fromRegionState = (LandRegionState)gameState.GetRegionState(regionMovedFrom);
            LandRegionState toRegionState = (LandRegionState)gameState.GetRegionState(regionMovedTo);

            if (this.pieceMoved is Block)
            {
                Block temp = (Block)this.pieceMoved;
                // The block is found in the origin by owner, type, strengths and supply state
                // rather than by reference, and the removed instance is the one that travels on.
                Block copy =fromRegionState.RemoveBlock(temp.CountryOwner, temp.getBlockType(), (int)temp.CurrentStrength, (int)temp.MaxStrength, temp.OutOfSupply);
                // Losses equal to or above strength destroy the block. For example, strength 3
                // with 3 losses goes to the force pool, and strength 3 with 1 loss arrives at
                // strength 2.
                if (numStepLossesFromNavalInterdiction >= copy.CurrentStrength)
                {
                    gameState.ReturnPlayingPieceToForcePool(copy);
                }
                else
                {
                    // This branch is reached only when losses are below strength, so the unsigned
                    // result is at least 1.
                    copy.CurrentStrength = copy.CurrentStrength - (uint)numStepLossesFromNavalInterdiction;
                    toRegionState.AddBlock(copy);
                }
            }
            else if (this.pieceMoved is GroundSupportUnit)
            {
                GroundSupportUnit temp = (GroundSupportUnit)this.pieceMoved;
                GroundSupportUnit copy = fromRegionState.RemoveGSU(temp.CountryOwner, temp.OutOfSupply);
                // A ground support unit has no steps, so any interdiction loss removes it
                // entirely.
                if (numStepLossesFromNavalInterdiction <= 0)
                    toRegionState.AddGSU(copy);
                else
                    gameState.ReturnPlayingPieceToForcePool(copy);

            }
            // Each Axis move is charged to Italy's pool if the piece is Italian and to Germany's
            // pool for every other Axis owner.
            if (gameState.IsAxisCountry(this.pieceMoved.CountryOwner))
            {
                if (this.pieceMoved.CountryOwner == MapInfo.CountryID.Italy)
                    gameState.SpendStratMoveForCountry(MapInfo.CountryID.Italy);
                else
                    gameState.SpendStratMoveForCountry(MapInfo.CountryID.Germany);
            }
            else
            {
                // An around-the-Cape move spends every strat move Great Britain has left,
                // whichever piece is moving.
                if (this.aroundTheCape)
                {
                    // The count is read once before the loop, so the loop spends exactly that many
                    // times.
                    int numStratMoves = gameState.GetNumStratMovesForCountry(MapInfo.CountryID.GreatBritain);
                    for (int i = 0; i < numStratMoves; i++)
                    {
                        gameState.SpendStratMoveForCountry(MapInfo.CountryID.GreatBritain);
                    }
                }
                else
                {
                    switch (this.pieceMoved.CountryOwner)
                    {
                        case MapInfo.CountryID.GreatBritain:
                            gameState.SpendStratMoveForCountry(MapInfo.CountryID.GreatBritain);
                            break;
                        case MapInfo.CountryID.France:
                            gameState.SpendStratMoveForCountry(MapInfo.CountryID.France);
                            break;
                        case MapInfo.CountryID.USA:
                            gameState.SpendStratMoveForCountry(MapInfo.CountryID.USA);
                            break;
                        case MapInfo.CountryID.USSR:
                            gameState.SpendStratMoveForCountry(MapInfo.CountryID.USSR);
                            break;
                        // Allied owners other than the four listed are charged to Great Britain's
                        // pool.
                        default:
                            gameState.SpendStratMoveForCountry(MapInfo.CountryID.GreatBritain);
                            break;

                    }

       
                }
            }



            // The Cape route ties up four British fleet points in the Atlantic, the same number
            // AroundTheCapePossible requires to still have transport.
            if (aroundTheCape)
            {
                SeaRegionState seaRegionState = (SeaRegionState)gameState.GetRegionState(MapInfo.RegionID.AtlanticOcean);
                seaRegionState.FlipCountryFleetsToWithoutTransports(4, MapInfo.CountryID.GreatBritain);
            }
            else
            {
                // Each sea region crossed uses the transport of one fleet point. The fleet is
                // Soviet for Allied pieces in the Baltic and the Black Sea, as
                // IsValidMapConnection checks, elsewhere French for French pieces and British for
                // every other Allied piece, and any Axis fleet for Axis pieces.
                foreach (MapInfo.RegionID seaRegion in this.seaRegionsPassedThrough)
                {
                    // This unit has used the italian sea transport for our 1 allowed unit per turn
                    if (seaRegion == MapInfo.RegionID.MediteraneanSea && this.pieceMoved.CountryOwner==MapInfo.CountryID.Germany)
                        gameState.GermanUnitHasUsedItalianSeaTransport = true;
                    
                    SeaRegionState seaRegionState = (SeaRegionState)gameState.GetRegionState(seaRegion);
                    if (gameState.IsAlliedCountry(this.pieceMoved.CountryOwner))
                    {
                        if (seaRegion == MapInfo.RegionID.BalticSea || seaRegion == MapInfo.RegionID.BlackSea)
                            seaRegionState.FlipAlliedFleetsToWithoutTransports(1);
                        else if (this.pieceMoved.CountryOwner == MapInfo.CountryID.France)
                            seaRegionState.FlipCountryFleetsToWithoutTransports(1, MapInfo.CountryID.France);
                        else
                            seaRegionState.FlipCountryFleetsToWithoutTransports(1, MapInfo.CountryID.GreatBritain);
                    }
                    else
                    {
                        seaRegionState.FlipAxisFleetsToWithoutTransports(1);
                    }
                }
            }
            /*
             * We need to remove the vichy pieces from the area when a German piece moves there.
             * */
            if (this.pieceMoved.CountryOwner == MapInfo.CountryID.Germany)
            {
                // The takeover happens only while Vichy France is not at war and controls Lebanon.
                // Syria changes hands alongside Lebanon only if Vichy still holds it.
                if (this.regionMovedTo == MapInfo.RegionID.Lebanon && !gameState.IsNationAtWar(MapInfo.CountryID.VichyFrance) && gameState.GetRegionCountryControl(this.regionMovedTo) == MapInfo.CountryID.VichyFrance)
                {
                    LandRegionState lebanonState = (LandRegionState)gameState.GetRegionState(MapInfo.RegionID.Lebanon);
                    LandRegionState syriaState = (LandRegionState)gameState.GetRegionState(MapInfo.RegionID.Syria);
                    if (lebanonState.CountryControl == MapInfo.CountryID.VichyFrance)
                        lebanonState.CountryControl = MapInfo.CountryID.Germany;
                    if (syriaState.CountryControl == MapInfo.CountryID.VichyFrance)
                        syriaState.CountryControl = MapInfo.CountryID.Germany;
                    // The loop walks blocks by index until GetBlockAt returns null and stops after
                    // the first Vichy block, so at most one Vichy block leaves Lebanon and one
                    // leaves Syria.
                    for (int i = 0; lebanonState.GetBlockAt(i) != null; i++)
                    {
                        Block temp = lebanonState.GetBlockAt(i);
                        if (temp.CountryOwner == MapInfo.CountryID.VichyFrance)
                        {
                            lebanonState.ReturnPlayingPieceToForcePool(gameState, temp);
                            break;
                        }
                    }
                    for (int i = 0; syriaState.GetBlockAt(i) != null; i++)
                    {
                        Block temp = syriaState.GetBlockAt(i);
                        if (temp.CountryOwner == MapInfo.CountryID.VichyFrance)
                        {
                            syriaState.ReturnPlayingPieceToForcePool(gameState, temp);
                            break;
                        }
                    }
                }
            }

            
        }
        /// <summary>
        /// Checks the conditions that do not depend on the route, in this order: destination is
        /// land, origin is uncontested, destination is on the mover's side, destination is
        /// uncontested, and the piece is in supply. The first failure writes its rule text into
        /// ruleString and returns false. On success ruleString is left as it was.
        /// </summary>
        public bool IsLegalWithoutConsideringRoute(IGameStateInfoProvider gameStateInfoProvider, ref String ruleString)
        {

            if (MapInfo.IsLandRegion(this.regionMovedTo) == false)
            {
                ruleString = "Units cannot be moved to a sea region";
                return false;
            }
            // if they are at war in a territory then they can't strat move
            else if (gameStateInfoProvider.GetRegionsAxisBlockList(this.regionMovedFrom).Count > 0 &&
                     gameStateInfoProvider.GetRegionsAlliedBlockList(this.regionMovedFrom).Count > 0)
            {
                ruleString = "Only units located in uncontested areas can strat move, see 5.2 Strategic Movement Phases (Strat-Moves)";
                return false;
            }
            else
            {
                // Friendliness is judged only by which side the controlling country is on, not by
                // whether it is at war. For example, a German piece may target a region held by
                // any Axis country.
                bool moveToFriendlyCountry = gameStateInfoProvider.IsAxisCountry(this.pieceMoved.CountryOwner) ? gameStateInfoProvider.IsAxisCountry(gameStateInfoProvider.GetRegionControl(this.regionMovedTo)) : gameStateInfoProvider.IsAlliedCountry(gameStateInfoProvider.GetRegionControl(this.regionMovedTo));
                // A destination counts as contested when it holds blocks of both sides.
                bool isMovingToWarZone = gameStateInfoProvider.GetRegionsAxisBlockList(this.regionMovedTo).Count > 0 && gameStateInfoProvider.GetRegionsAlliedBlockList(this.regionMovedTo).Count > 0;
                if (!moveToFriendlyCountry)
                {
                    ruleString = "Strat moves can only be made to friendly controlled areas, see 5.2 Strategic Movement Phases (Strat-Moves)";
                    return false;
                }
                else if (isMovingToWarZone)
                {
                    ruleString = "Strat moves can only be made to uncontested areas, see 5.2 Strategic Movement Phases (Strat-Moves)";
                    return false;
                }
                else if (this.pieceMoved.OutOfSupply)
                {
                    ruleString = "Out of supply units may not strat move, see 3.4 Effects of Being Out of Supply (OOS)";
                    return false;
                }
                else
                    return true;
            }
        }
        /// <summary>
        /// Decides whether an Axis piece may pass between two adjacent sea regions. Baltic to
        /// Atlantic (either way) needs Axis control of the Rhur or Denmark. Atlantic to
        /// Mediterranean (either way) needs Axis Gibraltar and Italy at war. Every other pair
        /// returns false.
        /// </summary>
        private bool AxisPlayerCanTranferFleetPoints(MapInfo.RegionID from, MapInfo.RegionID to)
        {
            // They would only be able to transfer fleet points across the atlantic if either of their home ports is within their control
            if ((from == MapInfo.RegionID.BalticSea && to == MapInfo.RegionID.AtlanticOcean) ||
                    (from == MapInfo.RegionID.AtlanticOcean && to == MapInfo.RegionID.BalticSea))
            {
                if (gameInfoProvider.IsAxisCountry(gameInfoProvider.GetRegionControl(MapInfo.RegionID.Rhur)) ||
                    gameInfoProvider.IsAxisCountry(gameInfoProvider.GetRegionControl(MapInfo.RegionID.Denmark)))
                    return true;

            }
            else if (((from == MapInfo.RegionID.AtlanticOcean && to == MapInfo.RegionID.MediteraneanSea) ||
                    (from == MapInfo.RegionID.MediteraneanSea && to == MapInfo.RegionID.AtlanticOcean)))
            {
                // If the Axis don't control gibraltar or the Italians are not at war then they do not have operational range to move an Italian fleet across
                if (!gameInfoProvider.IsAxisCountry(gameInfoProvider.GetRegionControl(MapInfo.RegionID.Gibraltar)) ||
                    !gameInfoProvider.IsNationAtWar(MapInfo.CountryID.Italy))
                    return false;
                // This is the only direction-dependent check. For example, with Axis Gibraltar,
                // Italy at war, Allied Alexandria and the USSR at peace, Mediterranean to Atlantic
                // fails while Atlantic to Mediterranean succeeds.
                if (from == MapInfo.RegionID.MediteraneanSea && to == MapInfo.RegionID.AtlanticOcean)
                {
                    /*
                     * An Italian fleet can make the journey around the back because they have operational range from Gibraltar.
                     * This is as long as the control Alexandria, or the USSR is not at war.
                     * If the USSR does then the Axis must control alexandria to make this move. 
                     * This is so that an Italian fleet doesn't move from the Atlantic to the red sea.
                     * */
                    if (!gameInfoProvider.IsAxisCountry(gameInfoProvider.GetRegionControl(MapInfo.RegionID.Alexandria)) &&
                        !gameInfoProvider.IsNationAtWar(MapInfo.CountryID.USSR))
                        return false;
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// Allies may pass only between the Atlantic and the Mediterranean, and only while they
        /// control Gibraltar, or both Alexandria and Sinai. Every other sea pair returns false.
        /// </summary>
        private bool AlliedPlayerCanTranferFleetPoints(MapInfo.RegionID from, MapInfo.RegionID to)
        {
            if ((from == MapInfo.RegionID.AtlanticOcean && to == MapInfo.RegionID.MediteraneanSea) ||
                (to == MapInfo.RegionID.AtlanticOcean && from == MapInfo.RegionID.MediteraneanSea))
            {
                if (gameInfoProvider.IsAlliedCountry(gameInfoProvider.GetRegionControl(MapInfo.RegionID.Gibraltar)))
                    return true;
                else if (gameInfoProvider.IsAlliedCountry(gameInfoProvider.GetRegionControl(MapInfo.RegionID.Alexandria)) &&
                    gameInfoProvider.IsAlliedCountry(gameInfoProvider.GetRegionControl(MapInfo.RegionID.Sinai)))
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Edge filter that FindRoute hands to MapInfo.GetPaths. Start is the region the search
        /// stands on and currentPath is the route so far. The edge is checked by its adjacency type
        /// first, then each land end against the mover's side, then swamp for armour, and any
        /// failed check returns false. It relies on gameInfoProvider, numSeaRegionsAllowed and the
        /// western-zone flag that FindRoute sets before each search.
        /// </summary>
        public bool IsValidMapConnection(Edge<Region, Adjacency> edge, Region start, List<Region> currentPath)
        {
            // Receives the operation-limit rule text, which is not reported from the search.
            string tempStr = "";
            // If it's a land connection
            if (edge.Data is LandToLandAdjacency)
            {
         
                if (findRouteWithoutGoingThroughWesternWeatherZone)
                {
                    LandRegion regionA = (LandRegion)MapInfo.GetRegion(edge.Start.RegionID);
                    LandRegion regionB = (LandRegion)MapInfo.GetRegion(edge.End.RegionID);
                    if (regionA.WeatherZone == MapInfo.weatherZone.westernZone || regionB.WeatherZone == MapInfo.weatherZone.westernZone)
                        return false;
                }
                // Air connections carry only ground support units.
                if (((LandToLandAdjacency)edge.Data).ConnectionType == LandToLandAdjacency.LandConnectionType.AirConnection)
                {
                    if (!(this.pieceMoved is GroundSupportUnit))
                        return false;
                }
                // Operation limits are checked from the region the search stands on to the far end
                // of the edge, whichever way round the edge is stored.
                MapInfo.RegionID otherRegion = edge.Start.RegionID==start.RegionID ? edge.End.RegionID : edge.Start.RegionID;
                if (!IsWithinOperationLimits(this.gameInfoProvider, start.RegionID, otherRegion, this.pieceMoved, true, ref tempStr))
                    return false;
                if (moveBlockedByBreakthroughWeather(edge.Start.RegionID, gameInfoProvider))
                    return false;
                if (moveBlockedByBreakthroughWeather(edge.End.RegionID, gameInfoProvider))
                    return false;
            }
            else if (edge.Data is SeaLandAdjacency)
            {
                // if it's coming from a land region
                if (start.IsLandRegion())
                {
                    // Counts the sea regions already on the path when stepping from land onto sea.
                    // With numSeaRegionsAllowed at 0 no embarkation is possible, and at 1 a path
                    // that already holds one sea region cannot embark again.
                    int numSeaRegions = 0;
                    foreach (Region r in currentPath)
                    {
                        if (r.IsSeaRegion())
                            numSeaRegions++;
                    }
                    if (numSeaRegions >= this.numSeaRegionsAllowed)
                        return false;
                }
                // This is the land end of the edge, whichever way the edge is stored. It is reused
                // below for the weather, Vichy, beach and fleet checks.
                MapInfo.RegionID regionMovedTo = MapInfo.IsSeaRegion(edge.Start.RegionID) ? edge.End.RegionID : edge.Start.RegionID;
                if (findRouteWithoutGoingThroughWesternWeatherZone)
                {
                    LandRegion landRegion = (LandRegion)MapInfo.GetRegion(regionMovedTo);
                    if (landRegion.WeatherZone == MapInfo.weatherZone.westernZone)
                        return false;
                }
   
                if (moveBlockedByBreakthroughWeather(regionMovedTo, gameInfoProvider))
                    return false;

                if (gameInfoProvider.IsAxisCountry(this.pieceMoved.CountryOwner))
                {
                    MapInfo.RegionID seaRegionMovedFrom = MapInfo.IsSeaRegion(edge.Start.RegionID) ? edge.Start.RegionID : edge.End.RegionID;
                    // Axis pieces may land in or leave a Vichy-controlled region only across the
                    // Mediterranean.
                    if (gameInfoProvider.GetRegionControl(regionMovedTo) == MapInfo.CountryID.VichyFrance && seaRegionMovedFrom != MapInfo.RegionID.MediteraneanSea)
                        return false;
                }
                // A non-port edge is usable only if it has a landing beach and a beachhead already
                // exists in the land region.
                if (!((SeaLandAdjacency)edge.Data).Port)
                {
                    if (((SeaLandAdjacency)edge.Data).LandingBeach > 0)
                    {
                        if (!gameInfoProvider.RegionContainsABeachHead(regionMovedTo))
                            return false;
                    }
                    else
                        return false;
                }
                List<FleetPoint> fleetPointList;

                // Axis transport comes from Italian fleets in the Mediterranean and from German
                // fleets in every other sea.
                if (gameInfoProvider.IsAxisCountry(this.pieceMoved.CountryOwner) || this.pieceMoved.CountryOwner == MapInfo.CountryID.Italy)
                {
                    MapInfo.RegionID seaRegion = MapInfo.IsSeaRegion(edge.Start.RegionID) ? edge.Start.RegionID : edge.End.RegionID;
                    if(seaRegion==MapInfo.RegionID.MediteraneanSea)
                        fleetPointList=gameInfoProvider.GetFleetPointList(MapInfo.CountryID.Italy, seaRegion);
                    else
                        fleetPointList=gameInfoProvider.GetFleetPointList(MapInfo.CountryID.Germany, seaRegion);
                }
                else
                {

                    MapInfo.RegionID seaRegion = MapInfo.IsSeaRegion(edge.Start.RegionID) ? edge.Start.RegionID : edge.End.RegionID;
                    // Allied transport comes from French fleets for French pieces and British
                    // fleets for others in the Mediterranean, Atlantic and Red Sea, and from
                    // Soviet fleets in any other sea.
                    switch (seaRegion)
                    {
                        case MapInfo.RegionID.MediteraneanSea:
                        case MapInfo.RegionID.AtlanticOcean:
                        case MapInfo.RegionID.RedSea:
                            if (this.pieceMoved.CountryOwner == MapInfo.CountryID.France)
                                fleetPointList = gameInfoProvider.GetFleetPointList(MapInfo.CountryID.France, seaRegion);
                            else
                                fleetPointList = gameInfoProvider.GetFleetPointList(MapInfo.CountryID.GreatBritain, seaRegion);
                            break;
                        default:
                            fleetPointList = gameInfoProvider.GetFleetPointList(MapInfo.CountryID.USSR, seaRegion);
                            break;

                    }
                    
                }
                // a unit can only move via sea-transport if there is a fleetpoint in the controlling faction's fleet in the sea that still has its transport
                bool validMove = false;
                foreach (FleetPoint p in fleetPointList)
                {
                    FleetPoint fp = p;
                    if (!fp.WithoutTransport)
                    {
                        validMove = true;
                        break;
                    }
                    
                }
                if (!validMove)
                    return false;
            }
            else if (edge.Data is SeaSeaAdjacency)
            {
                // The far sea is whichever end of the edge is not start. The fleet-transfer rules
                // for the mover's side decide whether the crossing is allowed at all.
                if (gameInfoProvider.IsAxisCountry(this.pieceMoved.CountryOwner) || this.pieceMoved.CountryOwner == MapInfo.CountryID.Italy)
                {
                    if (!AxisPlayerCanTranferFleetPoints(start.RegionID, edge.End.RegionID != start.RegionID ? edge.End.RegionID : edge.Start.RegionID))
                        return false;
                }
                else
                {
                    if (!AlliedPlayerCanTranferFleetPoints(start.RegionID, edge.End.RegionID != start.RegionID ? edge.End.RegionID : edge.Start.RegionID))
                        return false;
                }
                // Both seas of the edge need a fleet point of the transporting nation that still
                // has transport. Nations are chosen as in the sea-to-land case, except that for
                // Allied pieces only the Mediterranean and the Atlantic map to French or British
                // fleets.
                List<FleetPoint> fleetPointList, fleetPointList2;
                if (gameInfoProvider.IsAxisCountry(this.pieceMoved.CountryOwner) || this.pieceMoved.CountryOwner == MapInfo.CountryID.Italy)
                {
                   
                    if(edge.Start.RegionID==MapInfo.RegionID.MediteraneanSea)
                        fleetPointList=gameInfoProvider.GetFleetPointList(MapInfo.CountryID.Italy, edge.Start.RegionID);
                    else
                        fleetPointList=gameInfoProvider.GetFleetPointList(MapInfo.CountryID.Germany, edge.Start.RegionID);
                  
                    if(edge.End.RegionID==MapInfo.RegionID.MediteraneanSea)
                        fleetPointList2=gameInfoProvider.GetFleetPointList(MapInfo.CountryID.Italy, edge.End.RegionID);
                    else
                        fleetPointList2=gameInfoProvider.GetFleetPointList(MapInfo.CountryID.Germany, edge.End.RegionID);
                }
                else
                {
                    if (edge.Start.RegionID == MapInfo.RegionID.MediteraneanSea || edge.Start.RegionID == MapInfo.RegionID.AtlanticOcean)
                    {
                        if (this.pieceMoved.CountryOwner == MapInfo.CountryID.France)
                            fleetPointList = gameInfoProvider.GetFleetPointList(MapInfo.CountryID.France, edge.Start.RegionID);
                        else
                            fleetPointList = gameInfoProvider.GetFleetPointList(MapInfo.CountryID.GreatBritain, edge.Start.RegionID);
                    }
                    else
                    {
                        fleetPointList = gameInfoProvider.GetFleetPointList(MapInfo.CountryID.USSR, edge.Start.RegionID);
                    }
                    if (edge.End.RegionID == MapInfo.RegionID.MediteraneanSea || edge.End.RegionID == MapInfo.RegionID.AtlanticOcean)
                    {
                        if (this.pieceMoved.CountryOwner == MapInfo.CountryID.France)
                            fleetPointList2 = gameInfoProvider.GetFleetPointList(MapInfo.CountryID.France, edge.End.RegionID);
                        else
                            fleetPointList2 = gameInfoProvider.GetFleetPointList(MapInfo.CountryID.GreatBritain, edge.End.RegionID);
                    }
                    else
                    {
                        fleetPointList2 = gameInfoProvider.GetFleetPointList(MapInfo.CountryID.USSR, edge.End.RegionID);
                    }
                }
                bool validMove = false;
                foreach (FleetPoint p in fleetPointList)
                {
                    FleetPoint fp = p;
                    if (!fp.WithoutTransport)
                    {
                        validMove = true;
                        break;
                    }

                }
                if (!validMove)
                    return false;
                validMove = false;
                foreach (FleetPoint p in fleetPointList2)
                {
                    FleetPoint fp = p;
                    if (!fp.WithoutTransport)
                    {
                        validMove = true;
                        break;
                    }

                }
                if (!validMove)
                    return false;
            }
    
            /*
      Axis can't move onto allied controlled territories
     */
            if (gameInfoProvider.IsAxisCountry(this.pieceMoved.CountryOwner) || this.pieceMoved.CountryOwner == MapInfo.CountryID.Italy)
            {
                if (MapInfo.IsLandRegion(edge.Start.RegionID))
                {
                    // If allied blocks are present we cannot move onto this
                    if (gameInfoProvider.GetRegionsAlliedBlockList(edge.Start.RegionID).Count > 0)
                        return false;
                    // If the region is controlled by an axis power at war, then it's fine.
                    // Otherwise only Italian units may move into Italian regions, and Vichy regions may be passed through.
                    if (!(gameInfoProvider.IsAxisCountry(gameInfoProvider.GetRegionControl(edge.Start.RegionID)) &&
                        gameInfoProvider.IsNationAtWar(gameInfoProvider.GetRegionControl(edge.Start.RegionID))))
                    {
                        // For example, an Italian block may enter an Italian-controlled region
                        // before Italy is at war, but a German block may not. Either may pass
                        // through a Vichy-controlled region.
                        if ((this.pieceMoved.CountryOwner != MapInfo.CountryID.Italy ||
                            gameInfoProvider.GetRegionControl(edge.Start.RegionID) != MapInfo.CountryID.Italy))
                        {
                            if (!(gameInfoProvider.GetRegionControl(edge.Start.RegionID) == MapInfo.CountryID.VichyFrance))
                                return false;
                        }
                    }
                }
                if (MapInfo.IsLandRegion(edge.End.RegionID))
                {
                    if (gameInfoProvider.GetRegionsAlliedBlockList(edge.End.RegionID).Count > 0)
                        return false;
                    if (!(gameInfoProvider.IsAxisCountry(gameInfoProvider.GetRegionControl(edge.End.RegionID))
                        && gameInfoProvider.IsNationAtWar(gameInfoProvider.GetRegionControl(edge.End.RegionID))))
                    {
                        if ((this.pieceMoved.CountryOwner != MapInfo.CountryID.Italy ||
                            gameInfoProvider.GetRegionControl(edge.End.RegionID) != MapInfo.CountryID.Italy))
                        {
                            if (!(gameInfoProvider.GetRegionControl(edge.End.RegionID) == MapInfo.CountryID.VichyFrance))
                                return false;
                        }
                    }
                }

            }
            // Allies can't move onto axis controlled territories (Including Vicky France)
            else
            {
                if (MapInfo.IsLandRegion(edge.Start.RegionID))
                {
                    if (gameInfoProvider.GetRegionsAxisBlockList(edge.Start.RegionID).Count > 0)
                        return false;
                    if (!(gameInfoProvider.IsAlliedCountry(gameInfoProvider.GetRegionControl(edge.Start.RegionID))
                        && gameInfoProvider.IsNationAtWar(gameInfoProvider.GetRegionControl(edge.Start.RegionID))))
                    {
                        // Outside Allied control by a nation at war, only a Soviet piece may
                        // enter, and only a Soviet-controlled region. For example, a Soviet block
                        // can cross Soviet land before the USSR is at war.
                        if (this.pieceMoved.CountryOwner != MapInfo.CountryID.USSR ||
                            gameInfoProvider.GetRegionControl(edge.Start.RegionID) != MapInfo.CountryID.USSR)
                            return false;
                    }
                    // Even while the USSR is at war, non-Soviet Allied pieces may not step onto
                    // Soviet-controlled land.
                    if (this.pieceMoved.CountryOwner != MapInfo.CountryID.USSR &&
                            gameInfoProvider.GetRegionControl(edge.Start.RegionID) == MapInfo.CountryID.USSR)
                        return false;
                }
                if (MapInfo.IsLandRegion(edge.End.RegionID))
                {
                    if (gameInfoProvider.GetRegionsAxisBlockList(edge.End.RegionID).Count > 0)
                        return false;
                    if (!(gameInfoProvider.IsAlliedCountry(gameInfoProvider.GetRegionControl(edge.End.RegionID))
                        && gameInfoProvider.IsNationAtWar(gameInfoProvider.GetRegionControl(edge.End.RegionID))))
                    {
                        if (this.pieceMoved.CountryOwner != MapInfo.CountryID.USSR ||
                            gameInfoProvider.GetRegionControl(edge.End.RegionID) != MapInfo.CountryID.USSR)
                            return false;
                    }
                    if (this.pieceMoved.CountryOwner != MapInfo.CountryID.USSR &&
                            gameInfoProvider.GetRegionControl(edge.End.RegionID) == MapInfo.CountryID.USSR)
                        return false;
                }
            }

            if (pieceMoved is Block)
            {
                // Armour and elite armour reject any edge that has a swamp land end, whether the
                // edge is land to land or sea to land.
                if (((Block)pieceMoved).getBlockType() == Block.BlockType.armor || ((Block)pieceMoved).getBlockType() == Block.BlockType.eliteArmor)
                {
                    if (MapInfo.IsLandRegion(edge.Start.RegionID))
                    {
                        if (((LandRegion)edge.Start).Terrain == MapInfo.terrainType.swamp) return false;

                    }
                    if (MapInfo.IsLandRegion(edge.End.RegionID))
                    {
                        if (((LandRegion)edge.End).Terrain == MapInfo.terrainType.swamp) return false;
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Both branches count one transport per sea region in the list. For example, a list of
        /// Atlantic and Mediterranean needs 2.
        /// </summary>
        private int GetNumSeaTransportsNeeded(List<MapInfo.RegionID> path)
        {
            int numTransports = 0;
            if (this.gameInfoProvider.IsAlliedCountry(this.pieceMoved.CountryOwner))
            {

                foreach (MapInfo.RegionID p in path)
                {
                    MapInfo.RegionID rI = p;
                    if (MapInfo.IsSeaRegion(rI))
                    {
                        numTransports++;
                    }
                }
            }
            else
            {
                foreach (MapInfo.RegionID p in path)
                {
                    MapInfo.RegionID rI = p;
                    if (MapInfo.IsSeaRegion(rI)) numTransports++;
                }
            }
            return numTransports;
        }
        /// <summary>
        /// Two paths are equivalent when they hold the same number of sea regions, every sea region
        /// of the complete path is in the partial one, and both end at the same region. Land
        /// regions in between are ignored, so the search keeps one path per set of sea crossings
        /// and end point. For example, From, Atlantic, X and From, Y, Atlantic, X match.
        /// </summary>
        public bool IsEquivalentStratPath(List<Region> completePath, List<Region> partialPath)
        {
            List<Region> completeSeaPath = new List<Region>();
            List<Region> partialSeaPath = new List<Region>();
            foreach (Region r in completePath)
            {
                if (r.IsSeaRegion())
                {
                    completeSeaPath.Add(r);
                }

            }
            foreach (Region r in partialPath)
            {
                if (r.IsSeaRegion())
                {
                    partialSeaPath.Add(r);
                }

            }
            if (completeSeaPath.Count == partialSeaPath.Count)
            {
                foreach (Region r in completeSeaPath)
                {
                    if (!partialSeaPath.Contains(r))
                        return false;
                }
                if (completePath[completePath.Count - 1].RegionID == partialPath[partialPath.Count - 1].RegionID)
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Ends the search as soon as any candidate contains the destination anywhere and has no
        /// more sea regions than are currently allowed.
        /// </summary>
        public bool IsEndStratPathSearch(List<List<Region>> pathsToCheck)
        {
            foreach (List<Region> path in pathsToCheck)
            {
                int numSeaRegions = 0;
                bool validRegion = false;
                foreach (Region r in path)
                {
                    if (r.IsSeaRegion())
                    {
                        numSeaRegions++;
                    }
                    if (r.RegionID == this.regionMovedTo)
                    {
                        validRegion = true;
                    }
                }
                if (numSeaRegions <= this.numSeaRegionsAllowed && validRegion)
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Searches for routes and fills listOfSeaRegionsNeededToPassThrough with the distinct
        /// sea-region sets they need. It returns true with the list empty when a pure land route
        /// exists, and false when a precheck fails or no route is found.
        /// </summary>
        public bool FindRoute(List<List<MapInfo.RegionID>> listOfSeaRegionsNeededToPassThrough, IGameStateInfoProvider gameStateInfoProvider, bool findMoveWithoutGoingThroughWesternWeatherZone, bool moveBlockedByOverlord)
        {
            bool findMoveWithoutGoingThroughWesternZone = true;
            LandRegion regionA = (LandRegion)MapInfo.GetRegion(regionMovedFrom);
            LandRegion regionB = (LandRegion)MapInfo.GetRegion(regionMovedTo);
            // The western-zone restriction applies if either flag asks for it. For example,
            // passing false and true still restricts the first search, and Overlord then forbids
            // the fallback.
            this.findRouteWithoutGoingThroughWesternWeatherZone = findMoveWithoutGoingThroughWesternWeatherZone ? true : moveBlockedByOverlord;
            this.moveBlockedByOperationOverlord = moveBlockedByOverlord;
            List<List<Region>> paths = null;
            string tempStr ="";
            // The endpoints must pass the operation-limit and breakthrough weather checks before
            // any search runs.
            if (!IsWithinOperationLimits(gameStateInfoProvider, this.regionMovedFrom, this.regionMovedTo, this.pieceMoved, ref tempStr))
                return false;
            if (moveBlockedByBreakthroughWeather(this.regionMovedFrom, gameStateInfoProvider))
                return false;
            if (moveBlockedByBreakthroughWeather(this.regionMovedTo, gameStateInfoProvider))
                return false;


            List<List<MapInfo.RegionID>> results = new List<List<MapInfo.RegionID>>();
            // This is assigned only after the breakthrough weather checks above, which use the
            // provider passed to this call.
            this.gameInfoProvider = gameStateInfoProvider;
            // The restricted search is tried only if neither endpoint lies in the western zone. It
            // allows 0, then 1, then 2 sea regions and stops at the first limit that finds paths.
            if (findRouteWithoutGoingThroughWesternWeatherZone)
            {
                if (regionA.WeatherZone != MapInfo.weatherZone.westernZone &&
                    regionB.WeatherZone != MapInfo.weatherZone.westernZone)
                {
                    this.numSeaRegionsAllowed = 0;
                    paths = MapInfo.GetPaths(this.regionMovedFrom, this.regionMovedTo, new Graph<Region, Adjacency>.IsValidConnectionAndPathDelegate(this.IsValidMapConnection), new Graph<Region, Adjacency>.IsEquivalentPathDelegate(this.IsEquivalentStratPath), new Graph<Region, Adjacency>.EndSearhDelegate(this.IsEndStratPathSearch));
                    if (paths == null)
                    {
                        this.numSeaRegionsAllowed++;
                        paths = MapInfo.GetPaths(this.regionMovedFrom, this.regionMovedTo, new Graph<Region, Adjacency>.IsValidConnectionAndPathDelegate(this.IsValidMapConnection), new Graph<Region, Adjacency>.IsEquivalentPathDelegate(this.IsEquivalentStratPath), new Graph<Region, Adjacency>.EndSearhDelegate(this.IsEndStratPathSearch));
                    }
                    if (paths == null)
                    {
                        this.numSeaRegionsAllowed++;
                        paths = MapInfo.GetPaths(this.regionMovedFrom, this.regionMovedTo, new Graph<Region, Adjacency>.IsValidConnectionAndPathDelegate(this.IsValidMapConnection), new Graph<Region, Adjacency>.IsEquivalentPathDelegate(this.IsEquivalentStratPath), new Graph<Region, Adjacency>.EndSearhDelegate(this.IsEndStratPathSearch));
                    }
                }
                // With no restricted route, an Overlord block ends the search. Otherwise the move
                // is marked as crossing the western zone and the unrestricted search below runs.
                if (paths == null)
                {
                    if (this.moveBlockedByOperationOverlord)
                        return false;
                    this.goesThroughWesternWeatherZone = true;
                    findMoveWithoutGoingThroughWesternZone = true;
                    this.findRouteWithoutGoingThroughWesternWeatherZone = false;
                }
                else
                {
                    findMoveWithoutGoingThroughWesternZone = false;
                }
            }
            // The unrestricted search again allows 0, 1 and then 2 sea regions. When no
            // restriction was requested, this is the only search.
            if (findMoveWithoutGoingThroughWesternZone)
            {
                this.numSeaRegionsAllowed = 0;
                paths = MapInfo.GetPaths(this.regionMovedFrom, this.regionMovedTo, new Graph<Region, Adjacency>.IsValidConnectionAndPathDelegate(this.IsValidMapConnection), new Graph<Region, Adjacency>.IsEquivalentPathDelegate(this.IsEquivalentStratPath), new Graph<Region, Adjacency>.EndSearhDelegate(this.IsEndStratPathSearch));
                if (paths == null)
                {
                    this.numSeaRegionsAllowed++;
                    paths = MapInfo.GetPaths(this.regionMovedFrom, this.regionMovedTo, new Graph<Region, Adjacency>.IsValidConnectionAndPathDelegate(this.IsValidMapConnection), new Graph<Region, Adjacency>.IsEquivalentPathDelegate(this.IsEquivalentStratPath), new Graph<Region, Adjacency>.EndSearhDelegate(this.IsEndStratPathSearch));
                }
                if (paths == null)
                {
                    this.numSeaRegionsAllowed++;
                    paths = MapInfo.GetPaths(this.regionMovedFrom, this.regionMovedTo, new Graph<Region, Adjacency>.IsValidConnectionAndPathDelegate(this.IsValidMapConnection), new Graph<Region, Adjacency>.IsEquivalentPathDelegate(this.IsEquivalentStratPath), new Graph<Region, Adjacency>.EndSearhDelegate(this.IsEndStratPathSearch));
                }
            }


            // The output list is cleared even when no route is found, so a false result never
            // leaves entries from an earlier call.
            listOfSeaRegionsNeededToPassThrough.Clear();
            if (paths == null)
                return false;
            if (paths.Count == 0)
            {
                return false;
            }
            // Starts at 4 and drops to the smallest sea-region count seen. For example, paths with
            // 2 and then 1 sea regions leave it at 1, since the transport count of a sea-only list
            // equals its Count.
            int minTransportsNeeded = 4;
            foreach (List<Region> p in paths)
            {
                List<MapInfo.RegionID> seaList = new List<MapInfo.RegionID>();
                foreach (Region r in p)
                {
                    if (MapInfo.IsSeaRegion(r.RegionID))
                        seaList.Add(r.RegionID);
                }
                // Any path with no sea region ends the method at once: true with an empty list,
                // meaning no sea transport is needed.
                if (seaList.Count == 0)
                {
                    listOfSeaRegionsNeededToPassThrough.Clear();
                    return true;
                }
                if (GetNumSeaTransportsNeeded(seaList) < minTransportsNeeded)
                    minTransportsNeeded = seaList.Count;
                results.Add(seaList);
            }

            // A candidate sea list is skipped when an already added list has all its regions
            // inside it. For example, after Atlantic is added, Atlantic plus Mediterranean is
            // skipped but Mediterranean alone is not.
            foreach (List<MapInfo.RegionID> l in results)
            {
                bool itemAlreadyExists = false;
                foreach (List<MapInfo.RegionID> x in listOfSeaRegionsNeededToPassThrough)
                {
                    bool allContained = false;
                    foreach (MapInfo.RegionID y in x)
                    {
                        if (!l.Contains(y))
                        {
                            allContained = true;
                            break;
                        }
                    }
                    if (!allContained)
                    {
                        itemAlreadyExists = true;
                        break;
                    }
                }
                if (!itemAlreadyExists && !(GetNumSeaTransportsNeeded(this.seaRegionsPassedThrough) > minTransportsNeeded))
                    listOfSeaRegionsNeededToPassThrough.Add(l);
            }
            return true;
        }
  
        /// <summary>
        /// Rolls naval interdiction for each sea region on the stored route and records the capped
        /// step losses. It returns true if dice were rolled in at least one region. Nothing is
        /// rolled unless the moving piece's nation is at war, and only the Baltic, Atlantic and
        /// Mediterranean can produce rolls, since other seas leave both counts at zero.
        /// </summary>
        public bool DoNavalInterdiction(IGameStateInfoProvider gameInfoProvider, Random r)
        {
            bool interdictionRun = false;
            int numStepLosses = 0;
            if (gameInfoProvider.IsNationAtWar(this.pieceMoved.CountryOwner))
            {
                bool isAxisCountry = gameInfoProvider.IsAxisCountry(this.pieceMoved.CountryOwner);
                foreach (MapInfo.RegionID sr in seaRegionsPassedThrough)
                {
                    int numFriendlyFP = 0;
                    int numOppositionFP = 0;
                    // In each case numFriendlyFP gets the fleet points of the side opposing the
                    // moving piece, which are the ones that roll below, and numOppositionFP gets
                    // those of the moving piece's side.
                    switch (sr)
                    {
                        case MapInfo.RegionID.BalticSea:
                            if (isAxisCountry)
                            {
                                // Soviet Baltic fleets roll against Axis moves only while the USSR
                                // is at war.
                                if (gameInfoProvider.IsNationAtWar(MapInfo.CountryID.USSR))
                                    numFriendlyFP = gameInfoProvider.GetFleetPointList(MapInfo.CountryID.USSR, MapInfo.RegionID.BalticSea).Count;
                                numOppositionFP = gameInfoProvider.GetFleetPointList(MapInfo.CountryID.Germany, MapInfo.RegionID.BalticSea).Count;
                            }
                            else
                            {
                                numFriendlyFP = gameInfoProvider.GetFleetPointList(MapInfo.CountryID.Germany, MapInfo.RegionID.BalticSea).Count;
                                numOppositionFP = gameInfoProvider.GetFleetPointList(MapInfo.CountryID.USSR, MapInfo.RegionID.BalticSea).Count;
                            }
                            break;
                        case MapInfo.RegionID.AtlanticOcean:
                            if (isAxisCountry)
                            {
                                numFriendlyFP = gameInfoProvider.GetFleetPointList(MapInfo.CountryID.GreatBritain, MapInfo.RegionID.AtlanticOcean).Count +
                                                gameInfoProvider.GetFleetPointList(MapInfo.CountryID.France, MapInfo.RegionID.AtlanticOcean).Count;
                                numOppositionFP = gameInfoProvider.GetFleetPointList(MapInfo.CountryID.Germany, MapInfo.RegionID.AtlanticOcean).Count;
                            }
                            else
                            {
                                numFriendlyFP = gameInfoProvider.GetFleetPointList(MapInfo.CountryID.Germany, MapInfo.RegionID.AtlanticOcean).Count;
                                numOppositionFP = gameInfoProvider.GetFleetPointList(MapInfo.CountryID.GreatBritain, MapInfo.RegionID.AtlanticOcean).Count +
                                                  gameInfoProvider.GetFleetPointList(MapInfo.CountryID.France, MapInfo.RegionID.AtlanticOcean).Count;
                            }
                            break;
                        case MapInfo.RegionID.MediteraneanSea:
                            if (isAxisCountry)
                            {
                                if (gameInfoProvider.IsNationAtWar(MapInfo.CountryID.Italy))
                                    numFriendlyFP = gameInfoProvider.GetFleetPointList(MapInfo.CountryID.GreatBritain, MapInfo.RegionID.MediteraneanSea).Count + gameInfoProvider.GetFleetPointList(MapInfo.CountryID.France, MapInfo.RegionID.MediteraneanSea).Count;
                                numOppositionFP = gameInfoProvider.GetFleetPointList(MapInfo.CountryID.Italy, MapInfo.RegionID.MediteraneanSea).Count;
                            }
                            else
                            {
                                // Italian fleets roll against Allied Mediterranean moves only
                                // while Italy is at war and its morale has not collapsed.
                                if (gameInfoProvider.IsNationAtWar(MapInfo.CountryID.Italy) && !gameInfoProvider.ItalianMoraleHasCollapsed())
                                    numFriendlyFP = gameInfoProvider.GetFleetPointList(MapInfo.CountryID.Italy, MapInfo.RegionID.MediteraneanSea).Count;
                                numOppositionFP = gameInfoProvider.GetFleetPointList(MapInfo.CountryID.GreatBritain, MapInfo.RegionID.MediteraneanSea).Count +
                                                  gameInfoProvider.GetFleetPointList(MapInfo.CountryID.France, MapInfo.RegionID.MediteraneanSea).Count;
                            }
                            break;
                    }
                    // Rolls happen when the rolling fleets are at least half the other side's,
                    // using integer division. For example, 2 rolling fleet points against 5
                    // qualify because 5/2 is 2, while zero rolling fleet points never roll.
                    if (numFriendlyFP >= (int)(numOppositionFP / 2) && numFriendlyFP > 0)
                    {
                        // If the rolling side's camp holds Sicily or Malta, a 5 also scores, in
                        // whichever sea the roll happens. Otherwise only a 6 scores.
                        bool interdictionPossible = false;
                        if (isAxisCountry)
                        {
                            if (gameInfoProvider.IsAlliedCountry(gameInfoProvider.GetRegionControl(MapInfo.RegionID.Sicily)) ||
                                 gameInfoProvider.IsAlliedCountry(gameInfoProvider.GetRegionControl(MapInfo.RegionID.Malta)))
                                interdictionPossible = true;
                        }
                        else
                        {
                            if (gameInfoProvider.IsAxisCountry(gameInfoProvider.GetRegionControl(MapInfo.RegionID.Sicily)) ||
                                 gameInfoProvider.IsAxisCountry(gameInfoProvider.GetRegionControl(MapInfo.RegionID.Malta)))
                                interdictionPossible = true;
                        }
                        for (int i = 0; i < numFriendlyFP; i++)
                        {
                            // r.Next(6)+1 gives a die from 1 to 6. For example, 3 rolling fleet
                            // points with Malta held that roll 6, 5 and 2 score 2 losses, and
                            // without Malta they score 1.
                            uint dieRoll = (uint)(r.Next(6) + 1);
                            if (dieRoll == 6)
                                numStepLosses++;
                            else if (dieRoll == 5 && interdictionPossible)
                                numStepLosses++;
                        }
                        interdictionRun = true;

                    }
                }
            }
            // Losses from all seas are totalled, then capped: a ground support unit records 1 for
            // any loss, and a block records at most its current strength. For example, 4 losses
            // against a strength-3 block record 3.
            if (this.pieceMoved is GroundSupportUnit)
            {
                if (numStepLosses > 0)
                    numStepLossesFromNavalInterdiction = 1;

            }
            else
            {
                if (numStepLosses > (long)((Block)pieceMoved).CurrentStrength)
                    numStepLossesFromNavalInterdiction = (int)((Block)pieceMoved).CurrentStrength;
                else
                    numStepLossesFromNavalInterdiction = numStepLosses;
            }
            return interdictionRun;
        }
        /// <summary>
        /// Edge filter for the PathExists calls in AroundTheCapePossible. Land steps must stay on
        /// Allied-controlled regions free of Axis blocks. A sea-land edge is usable only as a port
        /// link whose sea end is the Atlantic or the Red Sea and whose land end is
        /// Allied-controlled with no Axis blocks. Any other edge, such as sea to sea, passes.
        /// </summary>
        public bool IsValidConnectionForAroundTheCapeStratMove(Edge<Region, Adjacency> edge, Region start)
        {
            if (MapInfo.IsLandRegion(edge.Start.RegionID) && MapInfo.IsLandRegion(edge.End.RegionID))
            {
                if (!(edge.Data is LandToLandAdjacency))
                    return false;
                if (((LandToLandAdjacency)edge.Data).ConnectionType == LandToLandAdjacency.LandConnectionType.AirConnection)
                {
                    if (!(this.pieceMoved is GroundSupportUnit))
                        return false;
                }
                if (!gameInfoProvider.IsAlliedCountry(this.gameInfoProvider.GetRegionControl(edge.Start.RegionID)))
                    return false;
                if (!gameInfoProvider.IsAlliedCountry(this.gameInfoProvider.GetRegionControl(edge.End.RegionID)))
                    return false; ;
                if (gameInfoProvider.GetRegionsAxisBlockList(edge.Start.RegionID).Count > 0)
                    return false;
                if (gameInfoProvider.GetRegionsAxisBlockList(edge.End.RegionID).Count > 0)
                    return false;
            }
            else if (edge.Data is SeaLandAdjacency)
            {
                MapInfo.RegionID seaLink = MapInfo.IsSeaRegion(edge.Start.RegionID) ? edge.End.RegionID : edge.Start.RegionID;
                MapInfo.RegionID landLink = MapInfo.IsLandRegion(edge.Start.RegionID) ? edge.End.RegionID : edge.Start.RegionID;
                if (landLink != MapInfo.RegionID.AtlanticOcean && landLink != MapInfo.RegionID.RedSea)
                    return false;
                LandRegion link = (LandRegion)MapInfo.GetRegion(seaLink);
                if (!((SeaLandAdjacency)edge.Data).Port)
                    return false;
                if (!gameInfoProvider.IsAlliedCountry(this.gameInfoProvider.GetRegionControl(seaLink)))
                    return false;
                if (gameInfoProvider.GetRegionsAxisBlockList(seaLink).Count > 0)
                    return false;
                    
            }
            return true;
        }
        /// <summary>
        /// Stores the provider for the edge filter. Only a British piece qualifies, and only with
        /// at least four British Atlantic fleet points that still have transport. The origin must
        /// then reach one end of the Cape route and the destination the other. The pairing that
        /// starts at the Red Sea is tried only when the origin cannot reach the Atlantic.
        /// </summary>
        public bool AroundTheCapePossible(IGameStateInfoProvider gameInfoProvider)
        {
            this.gameInfoProvider = gameInfoProvider;
            if (this.Piece.CountryOwner == MapInfo.CountryID.GreatBritain)
            {
                int numFleetPoints = 0;
                List<FleetPoint> fleetPointList = gameInfoProvider.GetFleetPointList(MapInfo.CountryID.GreatBritain, MapInfo.RegionID.AtlanticOcean);
                foreach (FleetPoint fp in fleetPointList)
                {
                    if(!fp.WithoutTransport)
                        numFleetPoints++;
                }
                if(numFleetPoints>=4)
                {
                    if (MapInfo.PathExists(this.regionMovedFrom, MapInfo.RegionID.AtlanticOcean, new Graph<Region, Adjacency>.IsValidConnectionDelegate(this.IsValidConnectionForAroundTheCapeStratMove)))
                    {
                        if (MapInfo.PathExists(this.regionMovedTo, MapInfo.RegionID.RedSea, new Graph<Region, Adjacency>.IsValidConnectionDelegate(this.IsValidConnectionForAroundTheCapeStratMove)))
                            return true;
                    }
                    else if (MapInfo.PathExists(this.regionMovedFrom, MapInfo.RegionID.RedSea, new Graph<Region, Adjacency>.IsValidConnectionDelegate(this.IsValidConnectionForAroundTheCapeStratMove)))
                    {
                        if (MapInfo.PathExists(this.regionMovedTo, MapInfo.RegionID.AtlanticOcean, new Graph<Region, Adjacency>.IsValidConnectionDelegate(this.IsValidConnectionForAroundTheCapeStratMove)))
                            return true;
                    }
                }
            }
            return false;


        }

        /// <summary>
        /// Full legality check, run in this order: no breakthrough out of swamp, the route-free
        /// checks, operation limits, fortress stacking, then either the Cape requirements or the
        /// 9.12 Mediterranean limits for each stored sea region. The route itself is not searched
        /// here.
        /// </summary>
        public override bool IsLegal(IGameStateInfoProvider gameStateInfoProvider, ref String ruleString)
        {
            LandRegion regionA = (LandRegion)MapInfo.GetRegion(regionMovedFrom);
            if (regionA.Terrain == MapInfo.terrainType.swamp && this.breakThroughMove)
            {
                ruleString = "5.15 Swamp Terrain has the following effects:...b) Units in swamp areas may not use Breakthrough Movement Phases.";
                return false;
            }
            if (!IsLegalWithoutConsideringRoute(gameStateInfoProvider, ref ruleString))
                return false;
            if (!IsWithinOperationLimits(gameStateInfoProvider, this.regionMovedFrom, this.regionMovedTo, this.pieceMoved, ref ruleString))
                return false;
#region Fortress Moves
            // 9.2   If the territory to which a unit is moving is a fortress, then 5.5 applies.
            if (regionMovedTo == MapInfo.RegionID.Tobruk || regionMovedTo == MapInfo.RegionID.Sevastopol || regionMovedTo == MapInfo.RegionID.Leningrad || regionMovedTo == MapInfo.RegionID.Gibraltar || regionMovedTo == MapInfo.RegionID.Malta)
            {
                // Counts only blocks of the mover's side already in the fortress. For example,
                // with a Fortress value of 2 and two friendly blocks present, a third block is
                // refused.
                int numBlocksInRegion = gameStateInfoProvider.IsAxisCountry(this.pieceMoved.CountryOwner) ?
                                gameStateInfoProvider.GetRegionsAxisBlockList(regionMovedTo).Count :
                                gameStateInfoProvider.GetRegionsAlliedBlockList(regionMovedTo).Count;
                int numGSUsInRegion = gameStateInfoProvider.IsAxisCountry(this.pieceMoved.CountryOwner) ?
                                gameStateInfoProvider.GetRegionsAxisGSUList(regionMovedTo).Count :
                                gameStateInfoProvider.GetRegionsAlliedGSUList(regionMovedTo).Count;
                if (this.pieceMoved is GroundSupportUnit)
                {
                    ruleString = "GSU's may not move to an fortress unless it is to launch an attack, see 5.5 Stacking Limits";
                    return false;
                }
                LandRegion landRegion = (LandRegion)MapInfo.GetRegion(regionMovedTo);
                if (numBlocksInRegion >= (int)landRegion.Fortress)
                {
                    ruleString = "The stacking limit for a fortress cannot be exceeded, see 5.5 Stacking Limits";
                    return false;
                }

            }
#endregion
            if (aroundTheCape)
            {
                if (!this.AroundTheCapePossible(gameStateInfoProvider))
                    return false;
            }
            else
            {
                // Each stored sea region is checked, but only a block crossing the Mediterranean
                // meets the 9.12 limits, so ground support units are not restricted here.
                foreach (MapInfo.RegionID sr in this.seaRegionsPassedThrough)
                {
                    /* 9.12 Rule */
                    /* No Vichy-controlled sea regions may be included in the sea-transport part of a route from one land territory to a noncancontiguous land territory; 
                     * no more than one German ground unit may move using Italian sea-transport per game-turn (Operational or Strategic Movement); and, 
                     * no German ground unit may move into Africa via sea-transport unless, at the instant the move is made, there are more Italian ground units 
                     * than German ground units already in Africa. All of these effects are contingent upon Vichy France being declared. 
                     * This rule keeps a large number of Axis mobile units on the European Continent, 
                     * forcing the use of large amounts of Axis strategic movement points to reposition them."*/

                    if (sr == MapInfo.RegionID.MediteraneanSea && this.pieceMoved is Block)
                    {
                        // The 9.12 limits apply only while Vichy has been declared but is neither
                        // at war nor conquered.
                        if (this.pieceMoved.CountryOwner == MapInfo.CountryID.Germany &&
                            gameStateInfoProvider.HasVichyBeenDeclared() &&
                             !gameStateInfoProvider.IsNationAtWar(MapInfo.CountryID.VichyFrance) &&
                            !gameStateInfoProvider.IsNationConquered(MapInfo.CountryID.VichyFrance) && gameInfoProvider.HasGermanUnitUsedItalianSeaTransportThisTurn())
                        {
                            ruleString = "9.12...Only one German ground unit may move using Italian Sea-transport per game-turn (Operational or Strategic Movement)";
                            return false;

                        }
                        // Counts Italian and German Axis blocks across every African region. For
                        // example, 3 Italian and 2 German blocks allow a German landing in Africa,
                        // but 2 and 2 do not.
                        int numInItaly = 0;
                        int numInGermany = 0;
                        System.Collections.IEnumerator r = MapInfo.GetEuropeEngulfedRegions();
                        while (r.MoveNext())
                        {
                            Region s = (Region)r.Current;
                            if (MapInfo.IsInAfrica(s.RegionID))
                            {
                                foreach (Block b in gameInfoProvider.GetRegionsAxisBlockList(s.RegionID))
                                {
                                    if (b.CountryOwner == MapInfo.CountryID.Italy)
                                        numInItaly++;
                                    else if (b.CountryOwner == MapInfo.CountryID.Germany)
                                        numInGermany++;
                                }
                            }
                        }
                        if (this.pieceMoved.CountryOwner == MapInfo.CountryID.Germany && MapInfo.IsInAfrica(this.regionMovedTo) &&
                            gameStateInfoProvider.HasVichyBeenDeclared() &&
                            !gameStateInfoProvider.IsNationAtWar(MapInfo.CountryID.VichyFrance) &&
                            !gameStateInfoProvider.IsNationConquered(MapInfo.CountryID.VichyFrance) &&
                            numInGermany >= numInItaly)
                        {
                            ruleString = "9.12...No German ground unit may move into Africa via Sea-transport unless, at the instant the move is made, there are more Italian ground units than German ground units already in Africa.";
                            return false;
                        }
                    }
                }
            }
            return true;
        }
        #region For Serializing
        /// <summary>
        /// Writes a Move element with the type name and each field as attributes, and the game
        /// turn, the piece and the sea-region list as child elements. The provider is not stored.
        /// Enum values are written by name, so Deserialise needs the same member names to parse
        /// them back.
        /// </summary>
        public override XmlNode Serialise(XmlDocument xml)
        {
            XmlNode movedPieceNode = xml.CreateElement("pieceMoved");
            XmlNode seaRegionsPassedThroughNode = xml.CreateElement("seaRegionsPassedThrough");
            XmlNode strategicMoveNode = xml.CreateElement("Move");
            XmlAttribute strategicMoveType = xml.CreateAttribute("Type");
            XmlAttribute regionMovedFromAttr = xml.CreateAttribute("regionMovedFrom");
            XmlAttribute regionMovedToAttr = xml.CreateAttribute("regionMovedTo");
            XmlAttribute numStepLossesFromNavalInterdictionAttr = xml.CreateAttribute("numStepLossesFromNavalInterdiction");
            XmlAttribute aroundTheCapeAttr = xml.CreateAttribute("aroundTheCape");
            XmlAttribute breakThroughMoveAttr = xml.CreateAttribute("breakThroughMove");
            XmlAttribute goesThroughWesternWeatherZoneAttr = xml.CreateAttribute("goesThroughWesternWeatherZone");
            XmlAttribute findRouteWithoutGoingThroughWesternWeatherZoneAttr = xml.CreateAttribute("findRouteWithoutGoingThroughWesternWeatherZone");
            XmlAttribute moveBlockedByOperationOverlordAttr = xml.CreateAttribute("moveBlockedByOperationOverlord");
            XmlAttribute  numSeaRegionsAllowedAttr = xml.CreateAttribute("numSeaRegionsAllowed");
         
            strategicMoveNode.AppendChild(this.gameTurn.Serialise(xml));
            strategicMoveType.Value = this.GetType().ToString();
            regionMovedFromAttr.Value = Enum.GetName(this.regionMovedFrom.GetType(), this.regionMovedFrom);
            regionMovedToAttr.Value = Enum.GetName(this.regionMovedTo.GetType(), this.regionMovedTo);
            numStepLossesFromNavalInterdictionAttr.Value = this.numStepLossesFromNavalInterdiction.ToString();
            aroundTheCapeAttr.Value = this.aroundTheCape.ToString();
            breakThroughMoveAttr.Value = this.breakThroughMove.ToString();
            goesThroughWesternWeatherZoneAttr.Value = this.goesThroughWesternWeatherZone.ToString();
            findRouteWithoutGoingThroughWesternWeatherZoneAttr.Value = this.findRouteWithoutGoingThroughWesternWeatherZone.ToString();
            moveBlockedByOperationOverlordAttr.Value = this.moveBlockedByOperationOverlord.ToString();
            numSeaRegionsAllowedAttr.Value = this.numSeaRegionsAllowed.ToString();
            strategicMoveNode.Attributes.Append(strategicMoveType);
            strategicMoveNode.Attributes.Append(regionMovedFromAttr);
            strategicMoveNode.Attributes.Append(regionMovedToAttr);
            strategicMoveNode.Attributes.Append(numStepLossesFromNavalInterdictionAttr);
            strategicMoveNode.Attributes.Append(aroundTheCapeAttr);
            strategicMoveNode.Attributes.Append(breakThroughMoveAttr);
            strategicMoveNode.Attributes.Append(goesThroughWesternWeatherZoneAttr);
            strategicMoveNode.Attributes.Append(findRouteWithoutGoingThroughWesternWeatherZoneAttr);
            strategicMoveNode.Attributes.Append(moveBlockedByOperationOverlordAttr);
            strategicMoveNode.Attributes.Append(numSeaRegionsAllowedAttr);
            // A piece that is neither a block nor a ground support unit leaves the pieceMoved
            // element empty.
            if (this.pieceMoved is Block)
                movedPieceNode.AppendChild(((Block)this.pieceMoved).Serialise(xml));
            else if (this.pieceMoved is GroundSupportUnit)
                movedPieceNode.AppendChild(((GroundSupportUnit)this.pieceMoved).Serialise(xml));
            strategicMoveNode.AppendChild(movedPieceNode);
            foreach (MapInfo.RegionID rID in seaRegionsPassedThrough)
            {
                XmlNode seaRegionRegionID = xml.CreateElement("seaRegionPassedThrough");
                seaRegionRegionID.InnerText = Enum.GetName(rID.GetType(), rID);
                seaRegionsPassedThroughNode.AppendChild(seaRegionRegionID);
            }
            strategicMoveNode.AppendChild(seaRegionsPassedThroughNode);

            return strategicMoveNode;
        }
        /// <summary>
        /// Rebuilds a move from the element that Serialise writes. It accepts only a Move element
        /// whose Type matches this class and throws InvalidOperationException otherwise. Fields are
        /// restored directly, so no route search or interdiction is rerun.
        /// </summary>
        public static Move Deserialise(XmlNode node)
        {
            if (node.Attributes["Type"].Value == typeof(StrategicMove).ToString() && node.Name == "Move")
            {
                XmlNode seaRegionsPassedThroughNode = node.SelectSingleNode("seaRegionsPassedThrough");
                // The game turn is read from the child element named GameTurn.
                GameTurn gameTurn = GameTurn.Deserialise(node.SelectSingleNode("GameTurn"));
                StrategicMove move = new StrategicMove(
                        gameTurn.CurrentGameDate,
                        gameTurn.CurrentGamePhase,
                        gameTurn.CurrentGameSubPhase,

                 (MapInfo.RegionID)Enum.Parse(typeof(MapInfo.RegionID), node.Attributes["regionMovedFrom"].Value),
                   (MapInfo.RegionID)Enum.Parse(typeof(MapInfo.RegionID), node.Attributes["regionMovedTo"].Value),
                  PlayingPiece.Deserialise(node.SelectSingleNode("pieceMoved")));
                foreach (XmlNode regionPassedThroughNode in seaRegionsPassedThroughNode)
                {
                    move.seaRegionsPassedThrough.Add((MapInfo.RegionID)Enum.Parse(typeof(MapInfo.RegionID), regionPassedThroughNode.InnerText));
                }
                move.numStepLossesFromNavalInterdiction = int.Parse(node.Attributes["numStepLossesFromNavalInterdiction"].Value);
                move.aroundTheCape = bool.Parse(node.Attributes["aroundTheCape"].Value);
                move.breakThroughMove = bool.Parse(node.Attributes["breakThroughMove"].Value);
                move.goesThroughWesternWeatherZone = bool.Parse(node.Attributes["goesThroughWesternWeatherZone"].Value);
                move.findRouteWithoutGoingThroughWesternWeatherZone = bool.Parse(node.Attributes["findRouteWithoutGoingThroughWesternWeatherZone"].Value);
                move.moveBlockedByOperationOverlord = bool.Parse(node.Attributes["moveBlockedByOperationOverlord"].Value);
                move.numSeaRegionsAllowed = int.Parse(node.Attributes["numSeaRegionsAllowed"].Value);   
               return move;
            }
            else
                throw new InvalidOperationException();
        }
        #endregion
        #endregion
        #region GUI

        /// <summary>
        /// This function will return a TreeView node that displays this move in the tree
        /// </summary>
        /// <param name="treeView">The tree view that will display the node</param>
        /// <returns>A TreeView node that displays this move</returns>
        public override TreeNode GetMoveTreeNode(TreeView treeView)
        {
            // The piece's image is drawn once per image-list key and reused by later nodes with
            // the same key.
            if (!treeView.ImageList.Images.ContainsKey(this.pieceMoved.GetTreeViewImageListKey(true)))
            {
                Bitmap image;
                Graphics g;
                if (this.pieceMoved is Block)
                {
                    image = new Bitmap(treeView.ImageList.ImageSize.Width, treeView.ImageList.ImageSize.Height); ;
                    g = Graphics.FromImage(image);
                    PlayingPieceGraphics.PaintBlockFace(g, ((Block)this.pieceMoved), new Rectangle(0, 0, treeView.ImageList.ImageSize.Width, treeView.ImageList.ImageSize.Height), true);
                    treeView.ImageList.Images.Add(this.pieceMoved.GetTreeViewImageListKey(true), image);
                }
                else if (this.pieceMoved is GroundSupportUnit)
                {
                    image = new Bitmap(treeView.ImageList.ImageSize.Width, treeView.ImageList.ImageSize.Height); ;
                    g = Graphics.FromImage(image);
                    PlayingPieceGraphics.PaintGSUFace(g, (GroundSupportUnit)this.pieceMoved, new Rectangle(0, 0, treeView.ImageList.ImageSize.Width, treeView.ImageList.ImageSize.Height), true);
                    treeView.ImageList.Images.Add(this.pieceMoved.GetTreeViewImageListKey(true), image);
                }
            }
            // The same image index is used for both the normal and the selected image.
            return 
                new TreeNode("Strat-move from " + MapInfo.GetRegionName(this.regionMovedFrom) + " to " + MapInfo.GetRegionName(this.regionMovedTo), treeView.ImageList.Images.IndexOfKey(this.pieceMoved.GetTreeViewImageListKey(true)), treeView.ImageList.Images.IndexOfKey(this.pieceMoved.GetTreeViewImageListKey(true)));
        }
        /// <summary>
        /// Uses the piece's hidden description and the region enum names. For example, with 2
        /// losses the text ends "with 2 step losses from naval interdiction", and with 0 losses
        /// nothing is appended.
        /// </summary>
        public override string GetStringForNetworkMessage()
        {
            string retVal= "Strategically Moved " + this.pieceMoved.GetHiddenStringDescription()
                + " from " + Enum.GetName(typeof(MapInfo.RegionID), this.regionMovedFrom)
                + " to " + Enum.GetName(typeof(MapInfo.RegionID), this.regionMovedTo);
            if (this.numStepLossesFromNavalInterdiction > 0)
                retVal += " with " + this.numStepLossesFromNavalInterdiction.ToString() 
                + " step losses from naval interdiction";
            return retVal;

        }
        #endregion
        #endregion
    }
}
