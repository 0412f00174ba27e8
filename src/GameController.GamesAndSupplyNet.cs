using System;
using System.Xml;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Collections; // for IEnumerator
using System.IO;

namespace EuropeEngulfed.NET
{
    partial class GameController
    {
        /// <summary>
        /// Special-action limits per power and period, looked up by era name; values are game-rule
        /// numbers and are not derived here.
        /// </summary>
        private const int MAX_GERMAN_SPECIAL_ACTIONS_41 = 5;
        private const int MAX_GERMAN_SPECIAL_ACTIONS_42 = 4;
        private const int MAX_GERMAN_SPECIAL_ACTIONS_44 = 3;

        private const int MAX_USSR_SPECIAL_ACTIONS_42 = 1;
        private const int MAX_USSR_SPECIAL_ACTIONS_43 = 2;
        private const int MAX_USSR_SPECIAL_ACTIONS_44 = 3;

        private const int MAX_USA_SPECIAL_ACTIONS_42 = 1;
        private const int MAX_USA_SPECIAL_ACTIONS_43 = 2;
        private const int MAX_USA_SPECIAL_ACTIONS_44 = 3;

        /// <summary>
        /// Fixed production values used outside this file; USSR has separate pre and post 41
        /// figures plus an off-map figure.
        /// </summary>
        private const int ITALIAN_PEACETIME_PRODUCTION = 5;
        private const int USSR_PEACETIME_PRODUCTION_PRE41 = 9;
        private const int USSR_PEACETIME_PRODUCTION_POST41 = 17;
        private const int USSR_OFFMAP_PRODUCTION = 17;

        Random random = new Random();

        protected GameState currentEuropeEngulfedGameState;
        private IPlayer axisPlayer;
        private IPlayer alliedPlayer;
        private bool loadingGame = false;
        private bool endGame = false;
        private bool gameStarted = false;
        public bool GameStarted
        {
            get { return gameStarted; }
        }

        /// <summary>
        /// Any value other than AxisPlayer maps to AxisPlayer, so a third player type would be
        /// treated as Allied.
        /// </summary>
        public static playerType GetOppositePlayer( playerType player )
        {
            if ( player == playerType.AxisPlayer )
                return playerType.AlliedPlayer;
            else
                return playerType.AxisPlayer;
        }

        public GameController()
        {
        }

        /// <summary>
        /// Only raises the flag; the running engine loop is expected to notice it and stop.
        /// </summary>
        public virtual void EndGame()
        {
            this.endGame = true;
        }

        /// <summary>
        /// Creates an empty state but neither marks the game as started nor runs the engine, unlike
        /// the other start paths.
        /// </summary>
        public virtual void StartBlankGame()
        {
            currentEuropeEngulfedGameState = new GameState();
        }

        /// <summary>
        /// The flag is set once the campaign is set up and before the engine runs, so that a
        /// joining player waiting on GameStarted reads the whole state.
        /// </summary>
        public virtual void Start39CampaignGame()
        {
            currentEuropeEngulfedGameState = new GameState();
            currentEuropeEngulfedGameState.Setup39Campaign();
            gameStarted = true;
            GameEngine();
        }

        public virtual System.Xml.XmlDocument SaveGame()
        {
            return currentEuropeEngulfedGameState.Serialise();
        }

        public XmlDocument GetXMLGame( GameTurn.GameDate gameDateCutoffForMoveHistory )
        {
            return currentEuropeEngulfedGameState.Serialise( gameDateCutoffForMoveHistory );
        }
        
        public virtual void AutoSave()
        {
            // File name is temp folder + game date + first two letters of the phase name + full
            // sub-phase name. Each sub-phase gets its own autosave, and autosaving twice in the
            // same sub-phase overwrites the earlier file.
            string fileName = Path.GetTempPath() + GameTurn.GameDateToString( GetCurrentGameDate() ) + Enum.GetName( GetCurrentGamePhase().GetType(), GetCurrentGamePhase() ).Substring( 0, 2 ) + Enum.GetName( GetCurrentGameSubPhase().GetType(), GetCurrentGameSubPhase() ) + "EE_NET_Autosave.xml";

            // The document is rendered to an indented string in memory first, and only then
            // written to disk.
            StringWriter sw = new System.IO.StringWriter();
            XmlTextWriter xtw = new XmlTextWriter( sw );
            xtw.Formatting = Formatting.Indented;
            SaveGame().WriteTo( xtw );
            xtw.Close();

            // StreamWriter creates the file or truncates an existing one, so a repeated autosave
            // replaces the old contents.
            StreamWriter writer = new StreamWriter( fileName );
            writer.Write( sw.ToString() );
            writer.Close();
        }

        /// <summary>
        /// Resets endGame so a game loaded after an earlier EndGame does not stop at once, then
        /// runs the engine on the loaded state.
        /// </summary>
        public virtual void LoadGameAndStart( XmlDocument xmlToLoad )
        {
            gameStarted = true;
            endGame = false;
            currentEuropeEngulfedGameState = GameState.Deserialise( xmlToLoad );
            loadingGame = true;
            // start game here.
            GameEngine();
        }

        /// <summary>
        /// Same state setup as LoadGameAndStart, but the engine is not run; Start() must be called
        /// afterwards.
        /// </summary>
        public void LoadGame( XmlDocument xmlToLoad )
        {
            gameStarted = true;
            endGame = false;
            currentEuropeEngulfedGameState = GameState.Deserialise( xmlToLoad );
            loadingGame = true;
        }

        public void Start()
        {
            GameEngine();
        }

        public virtual void SetAxisPlayer( IPlayer player )
        {
            axisPlayer = player;
        }

        public virtual void SetAlliedPlayer( IPlayer player )
        {
            alliedPlayer = player;
        }

        /// <summary>
        /// Fleet point moves between seas. Baltic and Atlantic need Rhur or Denmark Axis-held.
        /// Atlantic and Med need Gibraltar Axis-held or Italy not at war. Med to Atlantic
        /// additionally needs Alexandria Axis-held and the USSR at war. Every other pair of seas is
        /// refused.
        /// </summary>
        private bool AxisPlayerCanTranferFleetPoints( MapInfo.RegionID from, MapInfo.RegionID to )
        {
            // if we are going from baltic to atlantic or atlantic to baltic then we can 
            // only do a fleet point transfer if we control rhur or denmark.
            if ( ( from == MapInfo.RegionID.BalticSea && to == MapInfo.RegionID.AtlanticOcean )
                || ( from == MapInfo.RegionID.AtlanticOcean && to == MapInfo.RegionID.BalticSea ))
            {
                LandRegionState rhurState = (LandRegionState)currentEuropeEngulfedGameState.GetRegionState( MapInfo.RegionID.Rhur );
                LandRegionState denmarkState = (LandRegionState)currentEuropeEngulfedGameState.GetRegionState( MapInfo.RegionID.Denmark );
                if ( currentEuropeEngulfedGameState.IsAxisCountry( rhurState.CountryControl )
                    || currentEuropeEngulfedGameState.IsAxisCountry( denmarkState.CountryControl ) )
                    return true;
            }
                // we can always transfer from med to atlantic if gibralter is axis controlled or we are not at war with italy
               else if ( ( from == MapInfo.RegionID.AtlanticOcean && to == MapInfo.RegionID.MediteraneanSea )
                || ( from == MapInfo.RegionID.MediteraneanSea && to == MapInfo.RegionID.AtlanticOcean ))
            {
                LandRegionState gibraltarState = (LandRegionState)currentEuropeEngulfedGameState.GetRegionState( MapInfo.RegionID.Gibraltar );
                // When Italy is not at war this test passes whoever holds Gibraltar, so only the
                // Alexandria check below can still refuse.
                if ( !currentEuropeEngulfedGameState.IsAxisCountry( gibraltarState.CountryControl ) && currentEuropeEngulfedGameState.IsNationAtWar( MapInfo.CountryID.Italy ) )
                    return false;
                else // if we are going from med to atlantic must have alex axis controlled and be at war with russia
                    if ( from == MapInfo.RegionID.MediteraneanSea && to == MapInfo.RegionID.AtlanticOcean )
                    {
                        // Applies only in the Med to Atlantic direction; Atlantic to Med stops at
                        // the Gibraltar test.
                        LandRegionState alexState = (LandRegionState)currentEuropeEngulfedGameState.GetRegionState( MapInfo.RegionID.Alexandria );
                        if ( !currentEuropeEngulfedGameState.IsAxisCountry( alexState.CountryControl ) || !currentEuropeEngulfedGameState.IsNationAtWar( MapInfo.CountryID.USSR ) )
                            return false;
                    }
                    return true;
            }
            // Reached for Baltic/Atlantic when neither Rhur nor Denmark is Axis, and for any sea
            // pair not listed above.
            return false;
        }

        /// <summary>
        /// The signature matches Graph IsValidConnectionDelegate so this can be passed to
        /// MapInfo.PathExists. Only land-to-land edges of type Normal, River or Straits can
        /// qualify.
        /// </summary>
        private bool IsValidAxisLandConnection( Edge<Region, Adjacency> edge, Region start )
        {
            // is it a land 2 land ?
            if ( MapInfo.IsLandRegion( edge.Start.RegionID ) && MapInfo.IsLandRegion( edge.End.RegionID ) )
            {
                LandToLandAdjacency land2Land = (LandToLandAdjacency)edge.Data;
                // is the connection valid (normal or across a river or straits)
                if ( land2Land.ConnectionType == LandToLandAdjacency.LandConnectionType.Normal || land2Land.ConnectionType == LandToLandAdjacency.LandConnectionType.River || land2Land.ConnectionType == LandToLandAdjacency.LandConnectionType.Straits )
                {
                    // are both connected regions Axis controlled and either at war or italian ?
                    LandRegionState fromRegionState = (LandRegionState)currentEuropeEngulfedGameState.GetRegionState( ( (LandRegion)edge.Start ).RegionID );
                    LandRegionState toRegionState = (LandRegionState)currentEuropeEngulfedGameState.GetRegionState( ( (LandRegion)edge.End ).RegionID );
                    // Both ends must be Axis-controlled, and each end's controller must be at war
                    // or be Italy; Italy counts as passable even while not at war.
                    if ( ( currentEuropeEngulfedGameState.IsAxisCountry( fromRegionState.CountryControl ) && currentEuropeEngulfedGameState.IsAxisCountry( toRegionState.CountryControl ) )
                        && ( ( currentEuropeEngulfedGameState.IsNationAtWar( toRegionState.CountryControl ) || toRegionState.CountryControl == MapInfo.CountryID.Italy )
                        && ( currentEuropeEngulfedGameState.IsNationAtWar( fromRegionState.CountryControl ) || fromRegionState.CountryControl == MapInfo.CountryID.Italy ) ) )
                    {
                        // a resource region outside Germany and Italy with no Axis blocks left
                        // blocks the connection.
                        bool destinationRegionIsBlockedByEnemyNationOnlyOption = false;
                        LandRegion fromLandRegion = (LandRegion)edge.Start;
                        LandRegion toLandRegion = (LandRegion)edge.End;
                        // The check is made for each end separately. Either end being a resource
                        // region outside Germany and Italy with no Axis blocks left cuts the edge.
                        if ( fromLandRegion.OriginalCountry != MapInfo.CountryID.Germany && fromLandRegion.OriginalCountry != MapInfo.CountryID.Italy && fromLandRegion.ResourcePoints != 0 )
                        {
                            if ( !fromRegionState.AnyAxisBlocksRemaining( currentEuropeEngulfedGameState ) )
                                destinationRegionIsBlockedByEnemyNationOnlyOption = true;
                        }
                        if ( toLandRegion.OriginalCountry != MapInfo.CountryID.Germany && toLandRegion.OriginalCountry != MapInfo.CountryID.Italy && toLandRegion.ResourcePoints != 0 )
                        {
                            if ( !toRegionState.AnyAxisBlocksRemaining( currentEuropeEngulfedGameState ) )
                                destinationRegionIsBlockedByEnemyNationOnlyOption = true;
                        }
                        if ( destinationRegionIsBlockedByEnemyNationOnlyOption )
                            return false;
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Mirror of the Axis test, with the USSR taking Italy's place as the nation passable while
        /// not at war.
        /// </summary>
        private bool IsValidAlliedLandConnection( Edge<Region, Adjacency> edge, Region start )
        {
            // is it a land 2 land ?
            if ( MapInfo.IsLandRegion( edge.Start.RegionID ) && MapInfo.IsLandRegion( edge.End.RegionID ) )
            {
                LandToLandAdjacency land2Land = (LandToLandAdjacency)edge.Data;
                // is the connection valid (normal or across a river or straits)
                if ( land2Land.ConnectionType == LandToLandAdjacency.LandConnectionType.Normal || land2Land.ConnectionType == LandToLandAdjacency.LandConnectionType.River || land2Land.ConnectionType == LandToLandAdjacency.LandConnectionType.Straits )
                {
                    // are both connected regions Allied controlled and either at war or russian ?
                    LandRegionState fromRegionState = (LandRegionState)currentEuropeEngulfedGameState.GetRegionState( ( (LandRegion)edge.Start ).RegionID );
                    LandRegionState toRegionState = (LandRegionState)currentEuropeEngulfedGameState.GetRegionState( ( (LandRegion)edge.End ).RegionID );
                    // Both ends must be Allied-controlled, and each controller must be at war or
                    // be the USSR.
                    if ( ( currentEuropeEngulfedGameState.IsAlliedCountry( fromRegionState.CountryControl ) && currentEuropeEngulfedGameState.IsAlliedCountry( toRegionState.CountryControl ) )
                        && ( ( currentEuropeEngulfedGameState.IsNationAtWar( toRegionState.CountryControl ) || toRegionState.CountryControl == MapInfo.CountryID.USSR )
                        && ( currentEuropeEngulfedGameState.IsNationAtWar( fromRegionState.CountryControl ) || fromRegionState.CountryControl == MapInfo.CountryID.USSR ) ) )
                    {
                        // a German or Italian resource region with no Allied blocks left
                        // blocks the connection.
                        bool destinationRegionIsBlockedByEnemyNationOnlyOption = false;
                        LandRegion fromLandRegion = (LandRegion)edge.Start;
                        LandRegion toLandRegion = (LandRegion)edge.End;
                        // Here only German or Italian resource regions with no Allied blocks left
                        // cut the edge; Allied resource regions never do.
                        if ( ( fromLandRegion.OriginalCountry == MapInfo.CountryID.Germany || fromLandRegion.OriginalCountry == MapInfo.CountryID.Italy ) && fromLandRegion.ResourcePoints != 0 )
                        {
                            if ( !fromRegionState.AnyAlliedBlocksRemaining( currentEuropeEngulfedGameState ) )
                                destinationRegionIsBlockedByEnemyNationOnlyOption = true;
                        }
                        if ( ( toLandRegion.OriginalCountry == MapInfo.CountryID.Germany || toLandRegion.OriginalCountry == MapInfo.CountryID.Italy ) && toLandRegion.ResourcePoints != 0 )
                        {
                            if ( !toRegionState.AnyAlliedBlocksRemaining( currentEuropeEngulfedGameState ) )
                                destinationRegionIsBlockedByEnemyNationOnlyOption = true;
                        }
                        if ( destinationRegionIsBlockedByEnemyNationOnlyOption )
                            return false;
                        return true;
                    }
                }
            }
            return false;
        }

        // returns a list of home regions that have a land supply path back to a supply source.
        private List<Region> GetValidSupplySources( MapInfo.CountryID country )
        {
            // supplyCountry may differ from country. Free France is looked up as the USA, and the
            // USA also accepts British home regions as its own (see the region filter below).
            MapInfo.CountryID supplyCountry = country;
            IEnumerator supplyRegions = MapInfo.GetEuropeEngulfedRegions();
            List<Region> listOfRegionsPathBackToHome = new List<Region>();
            // free french draw their supply as the americans do.
            if ( country == MapInfo.CountryID.FreeFrance )
                supplyCountry = MapInfo.CountryID.USA;
            while ( supplyRegions.MoveNext() )
            {
                // Only home regions originally belonging to the supply country qualify (British
                // ones too when the USA is supplying), and only if that side currently controls
                // them.
                if ( ( (Region)supplyRegions.Current ).IsLandRegion() && ( ( (LandRegion)supplyRegions.Current ).OriginalCountry == supplyCountry || supplyCountry == MapInfo.CountryID.USA && ( (LandRegion)supplyRegions.Current ).OriginalCountry == MapInfo.CountryID.GreatBritain ) && ( (LandRegion)supplyRegions.Current ).HomeRegion )
                {
                    LandRegionState adjacentRegionSupplyState = (LandRegionState)currentEuropeEngulfedGameState.GetRegionState( ( (LandRegion)supplyRegions.Current ).RegionID );
                    if ( currentEuropeEngulfedGameState.IsAxisCountry( supplyCountry ) && currentEuropeEngulfedGameState.IsAxisCountry( adjacentRegionSupplyState.CountryControl )
                        || currentEuropeEngulfedGameState.IsAlliedCountry( supplyCountry ) && currentEuropeEngulfedGameState.IsAlliedCountry( adjacentRegionSupplyState.CountryControl ) )
                    {
                        // Minor powers need no path: every qualifying home region they hold is a
                        // source (the else branch below).
                        if ( MapInfo.IsMajorPower( supplyCountry ) )
                        {
                            bool regionAdded = false;
                            if ( supplyCountry == MapInfo.CountryID.USSR )
                            {
                                // The Urals and Baku are USSR sources by themselves, with no path
                                // check.
                                if ( ( (LandRegion)supplyRegions.Current ).RegionID == MapInfo.RegionID.UralMountains || ( (LandRegion)supplyRegions.Current ).RegionID == MapInfo.RegionID.Baku )
                                {
                                    listOfRegionsPathBackToHome.Add( (Region)supplyRegions.Current );
                                    regionAdded = true;
                                }
                            }
                            else if ( supplyCountry == MapInfo.CountryID.USA )
                            {
                                // The USA region is a USA source by itself. For Free France this
                                // also applies, since supplyCountry is USA.
                                if ( ( (LandRegion)supplyRegions.Current ).RegionID == MapInfo.RegionID.USA )
                                {
                                    listOfRegionsPathBackToHome.Add( (Region)supplyRegions.Current );
                                    regionAdded = true;
                                }
                            }
                            if ( !regionAdded )
                            {
                                // Neighbours tried in the direct step are recorded here so the
                                // map-wide scan below does not test them again.
                                List<MapInfo.RegionID> visitedRegions = new List<MapInfo.RegionID>();
                                bool foundAdjacentRegionsPath = false;
                                IEnumerator region = MapInfo.GetEuropeEngulfedRegions();
                                foreach ( Edge<Region, Adjacency> edge in MapInfo.GetEdgesFromRegion( ( (Region)supplyRegions.Current ).RegionID ) ) // if my start region is the same as the adjacent region.
                                {
                                    Region adjacentRegion;
                                    if ( edge.Start.RegionID == ( (Region)supplyRegions.Current ).RegionID )
                                        adjacentRegion = edge.End;
                                    else
                                        adjacentRegion = edge.Start;
                                    // A neighbour is recorded as visited even when it is a sea
                                    // region or fails the tests, so it is skipped by the scan
                                    // either way.
                                    visitedRegions.Add( adjacentRegion.RegionID );
                                    // is this a land region ?
                                    if ( MapInfo.IsLandRegion( adjacentRegion.RegionID ) )
                                    {
                                        LandRegion adjacentLandRegion = (LandRegion)adjacentRegion;
                                        // A neighbour counts if it is one of the supplier's own
                                        // home regions or any resource region, whoever it
                                        // originally belonged to.
                                        if ( ( adjacentLandRegion.OriginalCountry == supplyCountry && adjacentLandRegion.HomeRegion || adjacentLandRegion.ResourcePoints != 0 ) )
                                            // this has been added because - for some reason Axis Resource centres never get used to find a path of supply. I can't work out why - i think 
                                            // it has to do with the recustivity of the GrowSupplyNetByLand. Something about the visitedRegions, but to take it out probably causes
                                        // half the work of this to be redone.
                                        {
                                            // we need to check it.
                                            // is it a region under the control of the principal Axis Nations ? and is that nation at war with us (or france / italy)
                                            if ( currentEuropeEngulfedGameState.IsAxisCountry( supplyCountry ) )
                                            {
                                                // One valid neighbouring edge is enough. The home
                                                // region is added once and the edge loop stops.
                                                if ( IsValidAxisLandConnection( edge, (Region)supplyRegions.Current ) )
                                                {
                                                    listOfRegionsPathBackToHome.Add( (Region)supplyRegions.Current );
                                                    foundAdjacentRegionsPath = true;
                                                    break; // already found a path of supply
                                                }
                                            }
                                            else
                                            {
                                                if ( IsValidAlliedLandConnection( edge, (Region)supplyRegions.Current ) )
                                                {
                                                    listOfRegionsPathBackToHome.Add( (Region)supplyRegions.Current );
                                                    foundAdjacentRegionsPath = true;
                                                    break; // already found a path of supply
                                                }
                                            }
                                        }
                                    }
                                }
                                if ( !foundAdjacentRegionsPath )
                                {
                                    // Fallback: look for any other qualifying region on the map,
                                    // of the right side and at war (or Italy/USSR), that has a
                                    // valid land path to this home region.
                                    while ( region.MoveNext() )
                                    {
                                        if ( !visitedRegions.Contains( ( (Region)region.Current ).RegionID ) )
                                        {
                                            if ( ( (Region)region.Current ).IsLandRegion() )
                                            {
                                                if ( ( (Region)region.Current ).RegionID != ( (Region)supplyRegions.Current ).RegionID ) // don't need to check the start one.
                                                {
                                                    LandRegion regionToCheck = (LandRegion)region.Current;
                                                    if ( ( regionToCheck.OriginalCountry == supplyCountry && regionToCheck.HomeRegion ) || regionToCheck.ResourcePoints != 0 )
                                                        // this has been added because - for some reason Axis Resource centres never get used to find a path of supply. I can't work out why - i think 
                                                        // it has to do with the recustivity of the GrowSupplyNetByLand. Something about the visitedRegions, but to take it out probably causes
                                                        // half the work of this to be redone.
                                                    {
                                                        LandRegionState regionToCheckState = (LandRegionState)currentEuropeEngulfedGameState.GetRegionState( ( (LandRegion)region.Current ).RegionID );
                                                        // we need to check it.
                                                        // is it a region under the control of the principal Axis Nations ? and is that nation at war with us (or france / italy)
                                                        if ( currentEuropeEngulfedGameState.IsAxisCountry( supplyCountry ) )
                                                        {
                                                            if ( currentEuropeEngulfedGameState.IsAxisCountry( regionToCheckState.CountryControl ) && ( currentEuropeEngulfedGameState.IsNationAtWar( regionToCheckState.CountryControl ) || regionToCheckState.CountryControl == MapInfo.CountryID.Italy ) )
                                                            {
                                                                // PathExists is given the land-connection test as
                                                                // the validity rule, so every step of the path
                                                                // follows the same control and resource rules.
                                                                if ( MapInfo.PathExists( ( (Region)region.Current ).RegionID, ( (Region)supplyRegions.Current ).RegionID, new Graph<Region, Adjacency>.IsValidConnectionDelegate( IsValidAxisLandConnection ) ) )
                                                                {
                                                                    listOfRegionsPathBackToHome.Add( (Region)supplyRegions.Current );
                                                                    // Stops at the first match, so each home region is
                                                                    // added at most once.
                                                                    break;
                                                                }
                                                            }
                                                        }
                                                        else
                                                        {
                                                            if ( currentEuropeEngulfedGameState.IsAlliedCountry( regionToCheckState.CountryControl ) && ( currentEuropeEngulfedGameState.IsNationAtWar( regionToCheckState.CountryControl ) || regionToCheckState.CountryControl == MapInfo.CountryID.USSR ) )
                                                            {
                                                                bool useRegion = true;
                                                                // Switches on country, not supplyCountry, so Free
                                                                // France matches no case and uses any qualifying
                                                                // region.
                                                                switch ( country )
                                                                {
                                                                    case MapInfo.CountryID.France:
                                                                        // french can't get a supply path back via russia - can via underground routes i.e. paris or lyon.
                                                                        if ( regionToCheck.OriginalCountry != supplyCountry || !regionToCheck.HomeRegion )
                                                                        {
                                                                            // France may not use a foreign region held by the
                                                                            // USSR as the far end, but may use its own home
                                                                            // regions.
                                                                            if ( regionToCheckState.CountryControl == MapInfo.CountryID.USSR )
                                                                                useRegion = false;
                                                                        }
                                                                        break;
                                                                    case MapInfo.CountryID.GreatBritain:
                                                                    case MapInfo.CountryID.USA:
                                                                        // GB/US can't get a supply path back to a resource that is in another countries start area.
                                                                        if ( regionToCheck.OriginalCountry != supplyCountry || !regionToCheck.HomeRegion )
                                                                            useRegion = false;
                                                                        break;
                                                                    case MapInfo.CountryID.USSR:
                                                                        // russia can't get a supply path back to a resource that is in another countries start area.
                                                                        if ( regionToCheck.OriginalCountry != supplyCountry || !regionToCheck.HomeRegion )
                                                                        {
                                                                            // The USSR may use foreign regions only if it holds
                                                                            // them itself.
                                                                            if ( regionToCheckState.CountryControl != MapInfo.CountryID.USSR )
                                                                                useRegion = false;
                                                                        }
                                                                        break;
                                                                }
                                                                if ( useRegion )
                                                                {
                                                                    if ( MapInfo.PathExists( ( (Region)region.Current ).RegionID, ( (Region)supplyRegions.Current ).RegionID, new Graph<Region, Adjacency>.IsValidConnectionDelegate( IsValidAlliedLandConnection ) ) )
                                                                    {
                                                                        listOfRegionsPathBackToHome.Add( (Region)supplyRegions.Current );
                                                                        break;
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                            listOfRegionsPathBackToHome.Add( (Region)supplyRegions.Current );
                    }
                }
            }

            // special case. If we have the ladoga swamps but not leningrad add in leningrad.
            if ( supplyCountry == MapInfo.CountryID.USSR )
            {
                // If Ladoga Swamps made the list but Leningrad did not, Leningrad is added anyway.
                // This is skipped when Leningrad is already present, which avoids a duplicate
                // entry.
                bool ladogaSwamps = false;
                bool leningrad = false;
                foreach ( Region region in listOfRegionsPathBackToHome )
                {
                    if ( region.RegionID == MapInfo.RegionID.Leningrad )
                        leningrad = true;
                    else if ( region.RegionID == MapInfo.RegionID.LadogaSwamps )
                        ladogaSwamps = true;
                }
                if ( !leningrad && ladogaSwamps )
                    listOfRegionsPathBackToHome.Add( MapInfo.GetRegion( MapInfo.RegionID.Leningrad ) );
            }

            return listOfRegionsPathBackToHome;
        }

        /// <summary>
        /// Returns true, meaning blocked, for any region not Axis-controlled. An Axis-held region
        /// is blocked only if it is a resource region, has no blocks in the Axis block list, lies
        /// outside Germany and Italy, and is not Ploesti while Rumania is unconquered.
        /// </summary>
        private bool IsAxisRegionBlockedForSupplyByPartisanEffect( MapInfo.RegionID regionID )
        {
            LandRegion region = (LandRegion)MapInfo.GetRegion( regionID );
            LandRegionState regionState = (LandRegionState)currentEuropeEngulfedGameState.GetRegionState( regionID );
            if ( currentEuropeEngulfedGameState.IsAxisCountry( regionState.CountryControl ) )
            {
                List<Block> blockList = GetRegionsAxisBlockList( regionID );
                if ( region.ResourcePoints == 0 ||  // resource centres are immune
                        blockList.Count > 0 || // all blocks must be already on the map
                        region.OriginalCountry == MapInfo.CountryID.Germany || region.OriginalCountry == MapInfo.CountryID.Italy || // also not germany/italy countries
                        region.RegionID == MapInfo.RegionID.Ploesti && !IsNationConquered( MapInfo.CountryID.Rumania ) ) // or the ploesti oilfield if romania is still a country
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Returns true for any region not Allied-controlled. An Allied-held region is blocked only
        /// if it is a German or Italian resource region with no blocks in the Allied block list.
        /// </summary>
        private bool IsAlliedRegionBlockedForSupplyByPartisanEffect( MapInfo.RegionID regionID )
        {
            LandRegion region = (LandRegion)MapInfo.GetRegion( regionID );
            LandRegionState regionState = (LandRegionState)currentEuropeEngulfedGameState.GetRegionState( regionID );
            if ( currentEuropeEngulfedGameState.IsAlliedCountry( regionState.CountryControl ) )
            {
                List<Block> blockList = GetRegionsAlliedBlockList( regionID );
                if ( region.ResourcePoints == 0 ||  // resource centres are immune
                                blockList.Count > 0 || // all blocks must be already on the map
                                region.OriginalCountry != MapInfo.CountryID.Germany && region.OriginalCountry != MapInfo.CountryID.Italy ) // also only germany/italy countries
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Compares the paths as sets, ignoring order: [A, B] and [B, A] count as the same.
        /// Different lengths never match.
        /// </summary>
        private static bool IsSeaSupplyPathTheSame( List<SeaRegion> seaSupplyPath1, List<SeaRegion> seaSupplyPath2 )
        {
            if ( seaSupplyPath1.Count == seaSupplyPath2.Count )
            {
                foreach ( SeaRegion seaRegion in seaSupplyPath1 )
                {
                    bool found = false;
                    foreach ( SeaRegion seaRegion2 in seaSupplyPath2 )
                    {
                        if ( seaRegion.RegionID == seaRegion2.RegionID )
                        {
                            found = true;
                            break;
                        }
                    }
                    if ( !found )
                    {
                        return false;
                    }
                }
                return true;
            }
            return false; // there can't be a match for the path if there's a different number of sea regions. 
        }

        /// <summary>
        /// A static predicate for RemoveAll. It cannot take an argument, so it reads the
        /// maxNumberOfSeaRegions field, which must be set before each call.
        /// </summary>
        private static bool GreaterThanNumberOfSeaRegions( SeaSupplySolution seaSupplySolution )
        {
            if ( seaSupplySolution.seaRegionPath.Count > maxNumberOfSeaRegions )
                return true;
            else
                return false;
        }

        // NOTE: This is recursive.
        // The 'region' parameter is needed because this function runs through all the land adjacencies from a 
        // 'new' port.
        private void AxisGrowSupplyNetBySea( Dictionary<MapInfo.RegionID, RegionSupplyInfo> supplyNet, Region region, SeaSupplySolution seaSupplySolution )
        {
            // is this a land region ?
            if ( MapInfo.IsLandRegion( region.RegionID ) )
            {
                // The entry is changed through a local and written back into the dictionary
                // further down.
                RegionSupplyInfo supply = supplyNet[region.RegionID];
                // is it already supplied by a land path (because we may still want to check different paths to try and get more supply points ?
                if ( supply.regionSupplyStatus != RegionSupplyStatus.SuppliedByLand )
                {
                    bool lengthOfListIsSameAsOrSmaller = false;
                    bool deletedListEntry = true;
                    // is the supply list currently empty or do we have a list of one or more different supply paths indicating more flexibility for conducting supply via sea ?
                    // if we have a new solution that has less sea moves we delete them all and replace.
                    // if its got the same - we keep the new one and the old.
                    // if it has more/longer 'sea paths' than the current ones we delete the new one.
                    //
                    // There can be an uber rare case where its possible for a supply unit to sea a move backwards from A -> B -> C then forwards C-> B -> A
                    // thereby blocking off an alternative route. Unlikely but possible. So I've added in code to replace old supply lines even if they are
                    // the same length (if they are a different sea route however).

                    while ( deletedListEntry )
                    {
                        // Removing from the list inside foreach would invalidate the enumerator.
                        // So after each Remove the loop breaks and starts again from the top until
                        // a full pass removes nothing.
                        deletedListEntry = false;
                        foreach ( SeaSupplySolution listSeaSupplyPath in supply.listOfSeaSupplySolutions )
                        {
                            if ( IsSeaSupplyPathTheSame( listSeaSupplyPath.seaRegionPath, seaSupplySolution.seaRegionPath ) )
                            {
                                // For the same route, a non-beachhead solution replaces a
                                // beachhead one. Otherwise the existing one stands and the new one
                                // is rejected.
                                if ( listSeaSupplyPath.fromBeachHead && !seaSupplySolution.fromBeachHead )
                                {
                                    supply.listOfSeaSupplySolutions.Remove( listSeaSupplyPath );
                                    deletedListEntry = true;
                                }
                                else
                                {
                                    lengthOfListIsSameAsOrSmaller = true;
                                }
                                break;
                            }
                            else
                                if ( listSeaSupplyPath.seaRegionPath.Count < seaSupplySolution.seaRegionPath.Count )
                                {
                                    // Any stored solution that is strictly shorter rejects the new
                                    // one. Example: with a 2-sea path stored, a 3-sea path is
                                    // dropped.
                                    lengthOfListIsSameAsOrSmaller = true;
                                    break;
                                }
                        }
                    }
                    LandRegionState adjacentRegionSupplyState;
                    if ( !lengthOfListIsSameAsOrSmaller )
                    {
                        // Must be set before RemoveAll. Example: a new path of 2 seas sets the
                        // limit to 2, removes stored 3-sea paths and keeps other 2-sea paths, so
                        // routes of equal length are kept side by side.
                        maxNumberOfSeaRegions = seaSupplySolution.seaRegionPath.Count;
                        supply.listOfSeaSupplySolutions.RemoveAll( GreaterThanNumberOfSeaRegions );
                        // Stores a copy, so later changes to the caller's solution do not alter
                        // the stored one.
                        supply.listOfSeaSupplySolutions.Add( new SeaSupplySolution( seaSupplySolution ) );
                        supply.regionSupplyStatus = RegionSupplyStatus.SuppliedBySea;
                        supplyNet[region.RegionID] = supply;

                        // CALCULATE POSSIBLE ADJECENT REGION MOVES.
                        adjacentRegionSupplyState = (LandRegionState)currentEuropeEngulfedGameState.GetRegionState( region.RegionID );
                        // Sea supply spreads onward only from Axis-held regions that are not
                        // partisan-blocked and whose original country is at war or is Italy. The
                        // region itself is still marked even when it cannot pass supply on.
                        if ( currentEuropeEngulfedGameState.IsAxisCountry( adjacentRegionSupplyState.CountryControl ) )
                            if ( !IsAxisRegionBlockedForSupplyByPartisanEffect( region.RegionID ) )
                                if ( currentEuropeEngulfedGameState.IsNationAtWar( ( (LandRegion)region ).OriginalCountry ) || ( (LandRegion)region ).OriginalCountry == MapInfo.CountryID.Italy )
                                {
                                    foreach ( Edge<Region, Adjacency> edge in MapInfo.GetEdgesFromRegion( region.RegionID ) ) // if my start region is the same as the adjacent region.
                                    {
                                        Region adjacentRegion;
                                        if ( edge.Start.RegionID == region.RegionID )
                                            adjacentRegion = edge.End;
                                        else
                                            adjacentRegion = edge.Start;

                                        // is the adjacent region already supplied by land ? If so there's no 
                                        // point in trying to find another supply route - so just carry on around the
                                        // adjacency list

                                        if ( supplyNet[adjacentRegion.RegionID].regionSupplyStatus != RegionSupplyStatus.SuppliedByLand )
                                        {
                                            // is this a land region ?
                                            if ( MapInfo.IsLandRegion( adjacentRegion.RegionID ) )
                                            {
                                                LandToLandAdjacency l2l = (LandToLandAdjacency)edge.Data;
                                                if ( l2l.ConnectionType == LandToLandAdjacency.LandConnectionType.Normal || l2l.ConnectionType == LandToLandAdjacency.LandConnectionType.River || l2l.ConnectionType == LandToLandAdjacency.LandConnectionType.Straits )
                                                {

                                                    // do the adjacent path grow the sea supply from the region we set from
                                                    AxisGrowSupplyNetBySea( supplyNet, adjacentRegion, seaSupplySolution );
                                                }
                                            }
                                            else if ( MapInfo.IsSeaRegion( adjacentRegion.RegionID ) )
                                            {
                                                SeaLandAdjacency sl = (SeaLandAdjacency)edge.Data;
                                                // A sea region is entered only through a port edge.
                                                // Being a sea region, it fails the land test on
                                                // entry and records nothing further.
                                                if ( sl.Port )
                                                {
                                                    // do the adjacent path grow the sea supply from the region we set from
                                                    AxisGrowSupplyNetBySea( supplyNet, adjacentRegion, seaSupplySolution );
                                                }
                                            }
                                        }
                                    }
                                }
                    }
                }
            }
        }
        // NOTE: This is recursive.
        // The 'region' parameter is needed because this function runs through all the land adjacencies from a 
        // 'new' port.
        private void GrowSupplyNetByLand( playerType player, Dictionary<MapInfo.RegionID, RegionSupplyInfo> supplyNet, Region region )
        {
            // set the region as being supplied by land.
            RegionSupplyInfo regionSupply = supplyNet[region.RegionID];
            // Marked before the neighbours are visited. Each recursive call skips neighbours
            // already SuppliedByLand, so this is what stops endless recursion around loops on the
            // map.
            regionSupply.regionSupplyStatus = RegionSupplyStatus.SuppliedByLand;
            supplyNet[region.RegionID] = regionSupply;

            // CALCULATE POSSIBLE MOVES
            // is this a land region ?
            if ( MapInfo.IsLandRegion( region.RegionID ) )
            {
                bool possibleRegion = false;
                // Sea regions reached through a port are marked above but do not spread supply any
                // further.
                LandRegionState adjacentRegionSupplyState = (LandRegionState)currentEuropeEngulfedGameState.GetRegionState( region.RegionID );
                if ( player == playerType.AxisPlayer )
                {
                    // if its part of the supply line, its not a beachhead any more.
                    if ( adjacentRegionSupplyState.BeachHead )
                        if ( currentEuropeEngulfedGameState.IsAxisCountry( adjacentRegionSupplyState.BeachHeadCountry ) )
                            currentEuropeEngulfedGameState.RemoveBeachHead( adjacentRegionSupplyState.RegionID );

                    // Vichy France counts as passable for the Axis here, although the Axis
                    // connection test used for supply sources does not accept it.
                    possibleRegion = currentEuropeEngulfedGameState.IsAxisCountry( adjacentRegionSupplyState.CountryControl ) && !IsAxisRegionBlockedForSupplyByPartisanEffect( region.RegionID ) && ( currentEuropeEngulfedGameState.IsNationAtWar( adjacentRegionSupplyState.CountryControl ) || adjacentRegionSupplyState.CountryControl == MapInfo.CountryID.Italy || adjacentRegionSupplyState.CountryControl == MapInfo.CountryID.VichyFrance );
                }
                else
                {
                    // if its part of the supply line, its not a beachhead any more.
                    if ( adjacentRegionSupplyState.BeachHead )
                        if ( currentEuropeEngulfedGameState.IsAlliedCountry( adjacentRegionSupplyState.BeachHeadCountry ) )
                            currentEuropeEngulfedGameState.RemoveBeachHead( adjacentRegionSupplyState.RegionID );

                    // The Allied side passes through at-war Allied regions, and through USSR
                    // regions even when the USSR is not at war.
                    possibleRegion = ( currentEuropeEngulfedGameState.IsAlliedCountry( adjacentRegionSupplyState.CountryControl ) && !IsAlliedRegionBlockedForSupplyByPartisanEffect( region.RegionID ) && ( currentEuropeEngulfedGameState.IsNationAtWar( adjacentRegionSupplyState.CountryControl ) || adjacentRegionSupplyState.CountryControl == MapInfo.CountryID.USSR ) );
                }
                // The region was marked above even if it fails these tests; only onward spread
                // depends on them.
                if ( possibleRegion )
                {
                    foreach ( Edge<Region, Adjacency> edge in MapInfo.GetEdgesFromRegion( region.RegionID ) ) // if my start region is the same as the adjacent region.
                    {
                        Region adjacentRegion;
                        if ( edge.Start.RegionID == region.RegionID )
                            adjacentRegion = edge.End;
                        else
                            adjacentRegion = edge.Start;

                        // only grow supply from this region if the region has not been supplied by a previous land path.
                        // i.e. a shorter land path elsewhere.
                        if ( supplyNet[adjacentRegion.RegionID].regionSupplyStatus != RegionSupplyStatus.SuppliedByLand )
                        {
                            // is this a land region ?
                            if ( MapInfo.IsLandRegion( adjacentRegion.RegionID ) )
                            {
                                LandToLandAdjacency l2l = (LandToLandAdjacency)edge.Data;
                                if ( l2l.ConnectionType == LandToLandAdjacency.LandConnectionType.Normal || l2l.ConnectionType == LandToLandAdjacency.LandConnectionType.River || l2l.ConnectionType == LandToLandAdjacency.LandConnectionType.Straits )
                                {

                                    // grow the land supply from the adjacent region
                                    GrowSupplyNetByLand( player, supplyNet, adjacentRegion );
                                }
                            }
                            else if ( MapInfo.IsSeaRegion( adjacentRegion.RegionID ) )
                            {
                                SeaLandAdjacency sl = (SeaLandAdjacency)edge.Data;
                                if ( sl.Port )
                                {
                                    // grow the land supply from the adjacent region
                                    GrowSupplyNetByLand( player, supplyNet, adjacentRegion );
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
