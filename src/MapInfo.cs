/*
 * Holds the static map data for the game: a fixed table of land and sea regions, a graph of the
 * connections between them, a weather type for each game date, and switch-based lookups over
 * region and country IDs. InitialiseMapInfo builds the connection graph from the region table and
 * then fills the weather dictionary. Until it runs, the graph field is null, so every graph query
 * throws, and GetWeatherForGameDate finds no dates. Region lookups scan the table by RegionID and
 * return the same Region instances that become graph nodes, so ID-based queries convert IDs to
 * those objects before asking the graph. AreRegionsAdjacentWithFortressRule adds a rule on top of
 * plain adjacency by reading live game state through an IGameStateInfoProvider.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace EuropeEngulfed.NET
{
    /// <summary>
    /// Class that contains information about the game map, such as what regions are
    /// adjacent.
    /// </summary>
    class MapInfo
    {
        /// <summary>
        /// Contains the ID of all regions in the Europe Engulfed map.
        /// </summary>
        public enum RegionID
        {
            /// <summary>
            /// Members take implicit values from zero in declaration order. Inserting a name
            /// anywhere but the end shifts every later value, so anything that stores or casts
            /// these numbers would then refer to a different region. Lookups in this class compare
            /// enum values and never rely on position in the region table, which lists regions in
            /// its own order (Marseille comes second there).
            /// </summary>
            Paris,
            Metz,
            FrenchAlps,
            Marseille,
            PaxDeCalais,
            Lyon,
            Normandy,
            Bordeaux,
            Rhur,
            Rhineland,
            Baden,
            Bohemia,
            Austria,
            Slovakia,
            Berlin,
            Silesia,
            EastPrussia,
            /// <summary>
            /// Switzerland is both a RegionID and a CountryID. GetCountryCapitalRegion maps the
            /// country to this same-named region, as it does for Belgium, Bulgaria, Denmark,
            /// Portugal and USA.
            /// </summary>
            Piedmont,
            Tuscany,
            Veneto,
            Rome,
            Campania,
            Calabria,
            Sicily,
            ScottishHighlands,
            Glasgow,
            Liverpool,
            Wales,
            London,
            Southampton,
            Catalonia,
            Canabria,
            Valencia,
            Madrid,
            Andalucia,
            Portugal,
            Switzerland,
            Belgium,
            TheNetherlands,
            Denmark,
            Bergen,
            Oslo,
            Trondheim,
            Gotaland,
            Stockholm,
            Jamtland,
            Lappland,
            Helsinki,
            Karelia,
            Lodz,
            Lublin,
            Warsaw,
            Lvov,
            BrestLitovsk,
            Lithuania,
            Latvia,
            Estonia,
            Zagreb,
            Belgrade,
            Skopje,
            Albania,
            NorthernGreece,
            Thessalonika,
            Athens,
            Crete,
            Budapest,
            Ruthenia,
            Bessarabia,
            Bucharest,
            Ploesti,
            Bulgaria,
            Istanbul,
            Izmir,
            Ankara,
            TaurusMountains,
            Cappadocia,
            SouthernAnatolia,
            EasternAnatolia,
            UralMountains,
            Ufa,
            Guryev,
            Kazan,
            Kuibyshev,
            Stalingrad,
            SouthernSteppes,
            Krasnodar,
            Batumi,
            Grozny,
            Baku,
            Gorky,
            Archangel,
            Vologda,
            /// <summary>
            /// The Dvina, Onega and Ladoga swamp regions have swamp terrain in the table. The graph
            /// links them into one block that touches Karelia, Novgorod and Moscow.
            /// </summary>
            DvinaSwamps,
            OnegaSwamps,
            LadogaSwamps,
            Moscow,
            Yaroslavl,
            Saratov,
            Voronezh,
            Novgorod,
            VelikiyeLuki,
            Tula,
            Kursk,
            /// <summary>
            /// Names that contain River are ordinary land regions. River crossings are expressed by
            /// the River connection type on edges, not by any property of a region.
            /// </summary>
            DonRiver,
            Kharkov,
            Bryansk,
            Crimea,
            DneprRiverBend,
            Kiev,
            Smolensk,
            PripetMarshes,
            Minsk,
            /// <summary>
            /// Persia through Sinai, together with Syria and Lebanon (counted through
            /// IsFrenchLevant), are the regions that IsInMiddleEast accepts.
            /// </summary>
            Persia,
            NorthernIraq,
            SouthernIraq,
            Transjordan,
            Syria,
            Lebanon,
            Sinai,
            UpperEgypt,
            Alexandria,
            ElAlamein,
            WesternEgypt,
            Marmarica,
            Cyrenaica,
            Sirte,
            Tripolitania,
            Tunisia,
            EastAlgeria,
            Algiers,
            Oran,
            Morocco,
            /// <summary>
            /// Sardinia and Corsica have no Normal land links: every land connection they get is an
            /// AirConnection, and each also has a Mediterranean edge.
            /// </summary>
            Sardinia,
            Corsica,
            /// <summary>
            /// USA is a land region with no land-to-land connection at all. It reaches the rest of
            /// the map only through its Atlantic Ocean edge, which is a port.
            /// </summary>
            USA,
            /// <summary>
            /// Cyprus and Malta, like the western islands, connect to land only by AirConnection:
            /// Cyprus to Cappadocia, Syria and Lebanon, and Malta to Sicily.
            /// </summary>
            Cyprus,
            Malta,
            /// <summary>
            /// These five are the only IDs IsSeaRegion accepts and the only ones built as SeaRegion
            /// in the table. GetShortRegionName abbreviates four of them and leaves RedSea at its
            /// full name.
            /// </summary>
            BalticSea,
            AtlanticOcean,
            MediteraneanSea,
            BlackSea,
            RedSea,
            /// <summary>
            /// Leningrad, Gibraltar, Tobruk and Sevastopol are the four fortress IDs that
            /// AreRegionsAdjacentWithFortressRule handles. InitialiseConnectionGraph gives each one
            /// exactly one land link, to the region that rule uses as its defender region.
            /// </summary>
            Leningrad,
            Gibraltar,
            Tobruk,
            Sevastopol
        }

        /// <summary>
        /// Contains the id of all countries in the game
        /// </summary>
        public enum CountryID
        {
            /// <summary>
            /// The order here gives the implicit numeric values, so inserting a member shifts every
            /// later value, as with RegionID.
            /// </summary>
            GreatBritain,
            France,
            /// <summary>
            /// VichyFrance and FreeFrance are separate from France. IsRegionCountryHomeRegion lets
            /// FreeFrance claim France's home regions, and GetCountryCapitalRegion gives FreeFrance
            /// Paris and VichyFrance Lyon.
            /// </summary>
            VichyFrance,
            FreeFrance,
            Germany,
            Italy,
            USA,
            USSR,
            Belgium,
            Netherlands,
            Spain,
            Portugal,
            Denmark,
            Norway,
            Finland,
            Sweden,
            /// <summary>
            /// BalticStates is a single country that owns Lithuania, Latvia and Estonia in the
            /// table. GetCountryCapitalRegion treats Latvia as its capital.
            /// </summary>
            BalticStates,
            Poland,
            Switzerland,
            Hungary,
            Rumania,
            Yugoslavia,
            Bulgaria,
            Greece,
            Turkey,
            /// <summary>
            /// None and Neutral are the two IDs that GetCountryCapitalRegion and
            /// GetCountryAdjective do not handle, so both methods throw InvalidOperationException
            /// for them. GetEquivalentSupportCountry returns them unchanged.
            /// </summary>
            None,
            Neutral
        }

        /// <summary>
        /// Connection graph of the map. It stays null until InitialiseConnectionGraph runs, and
        /// that method replaces it with a new graph each time. Every method that reads it, directly
        /// or through GetEdgesFromRegion, needs InitialiseMapInfo to have run first.
        /// </summary>
        private static Graph<Region, Adjacency> europeEngulfedMapRegion;
        /// <summary>
        /// The dictionary exists from type initialisation but stays empty until
        /// InitialiseGameDateWeatherTypes fills it. Nothing ever clears it, so filling it a second
        /// time would hit keys that are already present.
        /// </summary>
        private static Dictionary<GameTurn.GameDate, gameDateWeatherType> gameDateWeatherTypes = new Dictionary<GameTurn.GameDate, gameDateWeatherType>();

        /// <summary>
        /// Returns a Region object that corresponds to a certain RegionID
        /// </summary>
        /// <param name="regionID">RegionID of the region</param>
        /// <returns></returns>
        public static Region GetRegion(RegionID regionID)
        {
            // Linear scan of the region table, costing up to one comparison per entry on every
            // call. The returned object is the shared table instance, which is the object the
            // graph stores when InitialiseConnectionGraph adds it, so it can be passed straight
            // back to graph calls.
            foreach (Region r in EuropeEngulfedRegions)
            {
                if (regionID == r.RegionID)
                    return r;
               
            }
            // Reached only when no table entry has this ID. Callers that hand the result to the
            // graph do not test for null, so such an ID would reach the graph as null.
            return null;
        }

        /// <summary>
        /// Returns the name of a region
        /// </summary>
        /// <param name="regionID">RegionID</param>
        /// <returns></returns>
        public static string GetRegionName(RegionID regionID)
        {
            // Uses the same linear scan as GetRegion but returns the display name stored in the
            // table entry; for example, PaxDeCalais yields "Pax de Calais".
            foreach (Region r in EuropeEngulfedRegions)
            {
                if (regionID == r.RegionID)
                    return r.Name;
            }
            // An ID with no table entry yields an empty string rather than null.
            return "";
        }

        /// <summary>
        /// Return the shortened name of a sea region (ex. Mediterranean Sea => Med).
        /// For all other regions the region's full name is returned.
        /// </summary>
        /// <param name="regionID"></param>
        /// <returns></returns>
        public static string GetShortRegionName(RegionID regionID)
        {
            // Only four sea names are shortened. RedSea has no case, so it falls to the default
            // branch and comes back as its full table name "Red Sea", as every land region does.
            switch (regionID)
            {
                case RegionID.MediteraneanSea:
                    return "Med";
                case RegionID.AtlanticOcean:
                    return "Atlantic";
                case RegionID.BlackSea:
                    return "Black";
                case RegionID.BalticSea:
                    return "Baltic";
                default:
                    return GetRegionName(regionID);
            }
        }

        /// <summary>
        /// Returns an iterator over all regions in the Europe Engulfed map.
        /// </summary>
        /// <returns></returns>
        public static System.Collections.IEnumerator GetEuropeEngulfedRegions()
        {
            // Returns the array's own non-generic enumerator, so callers receive each Region typed
            // as object and must cast it. The sequence covers sea regions as well as land regions,
            // in table order, and yields the shared instances used everywhere else in this class.
            return EuropeEngulfedRegions.GetEnumerator();
        }

        /// <summary>
        /// Returns the country that controlled a region in the original Europe Engulfed boardgame.
        /// If the region is not a land region, an Exception will be thrown.
        /// </summary>
        /// <param name="regionId"></param>
        /// <returns></returns>
        public static CountryID GetRegionOriginalCountryControl(RegionID regionID)
        {
            // The switch check comes first, so a sea ID skips the scan. The cast below relies on
            // the table holding a LandRegion for every ID that IsLandRegion accepts; a SeaRegion
            // entry under such an ID would make the cast throw InvalidCastException.
            if (IsLandRegion(regionID))
            {
                foreach (Region r in EuropeEngulfedRegions)
                {
                    if (regionID == r.RegionID)
                        return ((LandRegion)r).OriginalCountry;
                }
            }
            // Reached both for sea regions and for a land ID with no table entry. The base
            // Exception type is thrown, so a catch has to target Exception itself.
            throw new Exception("RegionID not in map info table");
        }

        /// <summary>
        /// Returns whether or not the region is a home region for the specified country, i.e 
        /// it was originally controlled by the country and so will also not be reverted
        /// to Vichy France after Paris is captured.
        /// </summary>
        /// <param name="regionId"></param>
        /// <param name="country"></param>
        /// <returns></returns>
        public static bool IsRegionCountryHomeRegion(RegionID regionID, CountryID country)
        {
            // Sea IDs return false without scanning, so unlike GetRegionOriginalCountryControl
            // this method never throws for them.
            if (IsLandRegion(regionID))
            {
                foreach (Region r in EuropeEngulfedRegions)
                {
                    // Worked case: a home region originally owned by France returns true when
                    // asked about FreeFrance, through the second clause, but false when asked
                    // about VichyFrance, which gets no substitution. A region whose HomeRegion
                    // flag is false returns false for every country, including its own original
                    // owner.
                    if (regionID == r.RegionID)
                    {
                        // A home region originally owned by France also counts as home for
                        // FreeFrance. Otherwise, the region's original owner must match.
                        return (((LandRegion)r).HomeRegion && (((LandRegion)r).OriginalCountry == country ||
                            (((LandRegion)r).OriginalCountry == CountryID.France && country == CountryID.FreeFrance)));
                    }
                }
            }

            // Also reached for a land ID that is missing from the table, which gives false rather
            // than an exception.
            return false;
        }

        /// <summary>
        /// Returns whether the specified region lies in the German free replacement zone.
        /// </summary>
        /// <param name="regionID"></param>
        /// <returns></returns>
        public static bool IsRegionInGermanFreeReplacementZone(RegionID regionID)
        {
            // Fixed list, independent of the table and the graph. By table ownership it covers
            // France's eight mainland regions (not Corsica), all nine German regions, Italy's
            // peninsula and Sicily (not Sardinia, Albania or Libya), Belgium, the Netherlands,
            // Denmark, all five Polish regions and both Hungarian regions. Every other ID,
            // including every sea, falls through to false.
            switch (regionID)
            {
                case RegionID.Paris:
                case RegionID.Metz:
                case RegionID.FrenchAlps:
                case RegionID.Marseille:
                case RegionID.PaxDeCalais:
                case RegionID.Lyon:
                case RegionID.Normandy:
                case RegionID.Bordeaux:
                case RegionID.Rhur:
                case RegionID.Rhineland:
                case RegionID.Baden:
                case RegionID.Bohemia:
                case RegionID.Austria:
                case RegionID.Slovakia:
                case RegionID.Berlin:
                case RegionID.Silesia:
                case RegionID.EastPrussia:
                case RegionID.Piedmont:
                case RegionID.Tuscany:
                case RegionID.Veneto:
                case RegionID.Rome:
                case RegionID.Campania:
                case RegionID.Calabria:
                case RegionID.Sicily:
                case RegionID.Belgium:
                case RegionID.TheNetherlands:
                case RegionID.Denmark:
                case RegionID.Lodz:
                case RegionID.Lublin:
                case RegionID.Warsaw:
                case RegionID.Lvov:
                case RegionID.BrestLitovsk:
                case RegionID.Budapest:
                case RegionID.Ruthenia:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Hand-kept list that is not derived from the Atlantic edges or their port flags in
        /// InitialiseConnectionGraph. A change to one is not reflected in the other and has to be
        /// made in both places.
        /// </summary>
        public static bool IsAtlanticPort(RegionID regionID)
        {
            // The list includes the USA and Gibraltar, which reach the Atlantic Ocean through
            // their own sea edges, and Rhur, which also has an Atlantic edge.
            switch (regionID)
            {
                case RegionID.PaxDeCalais:
                case RegionID.Normandy:
                case RegionID.Bordeaux:
                case RegionID.Rhur:
                case RegionID.ScottishHighlands:
                case RegionID.Glasgow:
                case RegionID.Liverpool:
                case RegionID.Wales:
                case RegionID.London:
                case RegionID.Southampton:
                case RegionID.Canabria:
                case RegionID.Portugal:
                case RegionID.Belgium:
                case RegionID.TheNetherlands:
                case RegionID.Trondheim:
                case RegionID.Morocco:
                case RegionID.USA:
                case RegionID.Gibraltar:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Returns true for four Soviet regions only. The four fortress IDs of
        /// AreRegionsAdjacentWithFortressRule are not in this list and return false here.
        /// </summary>
        public static bool IsHeavyFortificationRegion(RegionID regionID)
        {
            switch (regionID)
            {
                case RegionID.Guryev:
                case RegionID.Stalingrad:
                case RegionID.Gorky:
                case RegionID.Moscow:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Syria and Lebanon are counted through IsFrenchLevant before the switch, so changing the
        /// Levant list changes this method's answer as well.
        /// </summary>
        public static bool IsInMiddleEast(RegionID regionID)
        {
            if (IsFrenchLevant(regionID))
                return true;

            switch (regionID)
            {
                case RegionID.Persia:
                case RegionID.NorthernIraq:
                case RegionID.SouthernIraq:
                case RegionID.Transjordan:
                case RegionID.Sinai:
                    return true;
            }
            return false;
        }

        public static bool IsInAfrica(RegionID regionID)
        {
            // Covers the North African land chain from Morocco east to UpperEgypt plus the Tobruk
            // fortress. Sinai belongs to IsInMiddleEast instead.
            switch (regionID)
            {
                case RegionID.UpperEgypt:
                case RegionID.ElAlamein:
                case RegionID.WesternEgypt:
                case RegionID.Marmarica:
                case RegionID.Cyrenaica:
                case RegionID.Sirte:
                case RegionID.Tripolitania:
                case RegionID.Tunisia:
                case RegionID.EastAlgeria:
                case RegionID.Algiers:
                case RegionID.Oran:
                case RegionID.Morocco:
                case RegionID.Tobruk:
                    return true;
                // Alexandria has its own case that only breaks and so reaches the shared false.
                // IsInMiddleEast does not list it either, so it counts as neither area, while its
                // neighbours UpperEgypt and ElAlamein count as Africa.
                case RegionID.Alexandria:
                    break;
            }
            return false;
        }

        /// <summary>
        /// Only Syria and Lebanon, the two French-owned regions in the Middle East part of the
        /// table. IsInMiddleEast reuses this check.
        /// </summary>
        public static bool IsFrenchLevant(RegionID regionID)
        {
            switch (regionID)
            {
                case RegionID.Syria:
                case RegionID.Lebanon:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Terrain of each land region in the table. All three values are used; for example,
        /// Karelia, Archangel, the three northern swamp regions and PripetMarshes are swamp.
        /// </summary>
        public enum terrainType {clear, rough, swamp};

        /// <summary>
        /// Weather zone of each land region. SeaRegion is built with only an ID and a name, so sea
        /// regions carry no zone.
        /// </summary>
        public enum weatherZone {southernZone, westernZone, easternZone};

        /// <summary>
        /// One value per game date, assigned by InitialiseGameDateWeatherTypes in a yearly cycle
        /// and read back through GetWeatherForGameDate.
        /// </summary>
        public enum gameDateWeatherType
        {
            snowEastWestLtMudSouth,
            variableWeather,
            clearWeatherAll,
            clearWestSouthLtMudEast
        }

        ///<summary>
        ///All the regions in the game.
        ///</summary>
        private static Region[] EuropeEngulfedRegions =
        {
                    new LandRegion(RegionID.Paris, "Paris", CountryID.France, 8, true, true, 0, terrainType.clear, weatherZone.westernZone),
                    new LandRegion(RegionID.Marseille, "Marseille", CountryID.France, 8, false, true, 0, terrainType.clear, weatherZone.southernZone),
                    new LandRegion(RegionID.Bordeaux, "Bordeaux", CountryID.France, 0, false, true, 0, terrainType.clear, weatherZone.westernZone),
                    new LandRegion(RegionID.FrenchAlps, "French Alps", CountryID.France, 0, false, true, 0, terrainType.rough, weatherZone.southernZone),
                    new LandRegion(RegionID.Lyon, "Lyon", CountryID.France, 0, false, true, 0, terrainType.clear, weatherZone.southernZone),
                    new LandRegion(RegionID.Metz, "Metz", CountryID.France, 0, false, true, 0, terrainType.clear, weatherZone.westernZone),
                    new LandRegion(RegionID.Normandy, "Normandy", CountryID.France, 0, false, true, 0, terrainType.clear, weatherZone.westernZone),
                    new LandRegion(RegionID.PaxDeCalais, "Pax de Calais", CountryID.France, 0, false, true, 0, terrainType.clear, weatherZone.westernZone),
                    new LandRegion(RegionID.Rhur, "Rhur", CountryID.Germany, 6, false, true, 0, terrainType.clear, weatherZone.westernZone),
                    new LandRegion(RegionID.Rhineland, "Rhineland", CountryID.Germany, 6, false, true, 0, terrainType.clear, weatherZone.westernZone),
                    new LandRegion(RegionID.Baden, "Baden", CountryID.Germany, 6, false, true, 0, terrainType.clear, weatherZone.westernZone),
                    new LandRegion(RegionID.Bohemia, "Bohemia", CountryID.Germany, 6, false, true, 0, terrainType.clear, weatherZone.easternZone),
                    new LandRegion(RegionID.Austria, "Austria", CountryID.Germany, 0, false, true, 0, terrainType.rough, weatherZone.westernZone),
                    new LandRegion(RegionID.Slovakia, "Slovakia", CountryID.Germany, 0, false, true, 0, terrainType.rough, weatherZone.easternZone),
                    new LandRegion(RegionID.Berlin, "Berlin", CountryID.Germany, 6, true, true, 0, terrainType.clear, weatherZone.easternZone),
                    new LandRegion(RegionID.Silesia, "Silesia", CountryID.Germany, 0, false, true, 0, terrainType.clear, weatherZone.easternZone),
                    new LandRegion(RegionID.EastPrussia, "East Prussia", CountryID.Germany, 0, false, true, 0, terrainType.clear, weatherZone.easternZone),
                    new LandRegion(RegionID.Piedmont, "Piedmont", CountryID.Italy, 5, false, true, 0, terrainType.rough, weatherZone.southernZone),
                    new LandRegion(RegionID.Tuscany, "Tuscany", CountryID.Italy, 0, false, true, 0, terrainType.rough, weatherZone.southernZone),
                    new LandRegion(RegionID.Veneto, "Veneto", CountryID.Italy, 0, false, true, 0, terrainType.rough, weatherZone.southernZone),
                    new LandRegion(RegionID.Rome, "Rome", CountryID.Italy, 5, true, true, 0, terrainType.rough, weatherZone.southernZone),
                    new LandRegion(RegionID.Campania, "Campania", CountryID.Italy, 0, false, true, 0, terrainType.rough, weatherZone.southernZone),
                    new LandRegion(RegionID.Calabria, "Calabria", CountryID.Italy, 0, false, true, 0, terrainType.rough, weatherZone.southernZone),
                    new LandRegion(RegionID.Sicily, "Sicily", CountryID.Italy, 0, false, true, 0, terrainType.clear, weatherZone.southernZone),
                    new LandRegion(RegionID.ScottishHighlands, "Scottish Highlands", CountryID.GreatBritain, 0, false, true, 0, terrainType.rough, weatherZone.westernZone),
                    new LandRegion(RegionID.Glasgow, "Glasgow", CountryID.GreatBritain, 0, false, true, 0, terrainType.clear, weatherZone.westernZone),
                    new LandRegion(RegionID.Liverpool, "Liverpool", CountryID.GreatBritain, 8, false, true, 0, terrainType.clear, weatherZone.westernZone),
                    new LandRegion(RegionID.Wales, "Wales", CountryID.GreatBritain, 8, false, true, 0, terrainType.clear, weatherZone.westernZone),
                    new LandRegion(RegionID.London, "London", CountryID.GreatBritain, 8, true, true, 0, terrainType.clear, weatherZone.westernZone),
                    new LandRegion(RegionID.Southampton, "Southampton", CountryID.GreatBritain, 0, false, true, 0, terrainType.clear, weatherZone.westernZone),
                    new LandRegion(RegionID.Catalonia, "Catalonia", CountryID.Spain, 0, false, true, 0, terrainType.rough, weatherZone.southernZone),
                    new LandRegion(RegionID.Canabria, "Canabria", CountryID.Spain, 0, false, true, 0, terrainType.clear, weatherZone.southernZone),
                    new LandRegion(RegionID.Valencia, "Valencia", CountryID.Spain, 0, false, true, 0, terrainType.clear, weatherZone.southernZone),
                    new LandRegion(RegionID.Madrid, "Madrid", CountryID.Spain, 2, true, true, 0, terrainType.clear, weatherZone.southernZone),
                    new LandRegion(RegionID.Andalucia, "Andalucia", CountryID.Spain, 0, false, true, 0, terrainType.clear, weatherZone.southernZone),
                    new LandRegion(RegionID.Portugal, "Portugal", CountryID.Portugal, 0, false, true, 0, terrainType.clear, weatherZone.southernZone),
                    new LandRegion(RegionID.Switzerland, "Switzerland", CountryID.Switzerland, 0, false, true, 0, terrainType.rough, weatherZone.westernZone),
                    new LandRegion(RegionID.Belgium, "Belgium", CountryID.Belgium, 2, true, true, 0, terrainType.clear, weatherZone.westernZone),
                    new LandRegion(RegionID.TheNetherlands, "The Netherlands", CountryID.Netherlands, 2, true, true, 0, terrainType.clear, weatherZone.westernZone),
                    new LandRegion(RegionID.Denmark, "Denmark", CountryID.Denmark, 0, true, true, 0, terrainType.clear, weatherZone.westernZone),
                    new LandRegion(RegionID.Bergen, "Bergen", CountryID.Norway, 0, false, true, 0, terrainType.rough, weatherZone.westernZone),
                    new LandRegion(RegionID.Oslo, "Oslo", CountryID.Norway, 0, true, true, 0, terrainType.clear, weatherZone.westernZone),
                    new LandRegion(RegionID.Trondheim, "Trondheim", CountryID.Norway, 0, false, true, 0, terrainType.rough, weatherZone.westernZone),
                    new LandRegion(RegionID.Gotaland, "Götaland", CountryID.Sweden, 0, false, true, 0, terrainType.clear, weatherZone.westernZone),
                    new LandRegion(RegionID.Stockholm, "Stockholm", CountryID.Sweden, 2, true, true, 0, terrainType.clear, weatherZone.westernZone),
                    new LandRegion(RegionID.Jamtland, "Jämtland", CountryID.Sweden, 0, false, true, 0, terrainType.rough, weatherZone.westernZone),
                    new LandRegion(RegionID.Lappland, "Lappland", CountryID.Sweden, 0, false,true, 0, terrainType.rough, weatherZone.westernZone),
                    new LandRegion(RegionID.Helsinki, "Helsinki", CountryID.Finland, 0, true, true, 0, terrainType.clear, weatherZone.easternZone),
                    new LandRegion(RegionID.Karelia, "Karelia", CountryID.Finland, 0, false, true, 0, terrainType.swamp, weatherZone.easternZone),
                    new LandRegion(RegionID.Lodz, "Lodz", CountryID.Poland, 0, false, true, 0, terrainType.clear, weatherZone.easternZone),
                    new LandRegion(RegionID.Lublin, "Lublin", CountryID.Poland, 0, false, true, 0, terrainType.clear, weatherZone.easternZone),
                    new LandRegion(RegionID.Warsaw, "Warsaw", CountryID.Poland, 2, true, true, 0, terrainType.clear, weatherZone.easternZone),
                    new LandRegion(RegionID.Lvov, "Lvov", CountryID.Poland, 0, false, true, 0, terrainType.clear, weatherZone.easternZone),
                    new LandRegion(RegionID.BrestLitovsk, "Brest-Litovsk", CountryID.Poland, 0, false, true, 0, terrainType.clear, weatherZone.easternZone),
                    new LandRegion(RegionID.Lithuania, "Lithuania", CountryID.BalticStates, 0, false, true, 0, terrainType.clear, weatherZone.easternZone),
                    new LandRegion(RegionID.Latvia, "Latvia", CountryID.BalticStates, 0, false, true, 0, terrainType.clear, weatherZone.easternZone),
                    new LandRegion(RegionID.Estonia, "Estonia", CountryID.BalticStates, 0, false, true, 0, terrainType.clear, weatherZone.easternZone),
                    new LandRegion(RegionID.Zagreb, "Zagreb", CountryID.Yugoslavia, 0, false, true, 0, terrainType.rough, weatherZone.southernZone),
                    new LandRegion(RegionID.Belgrade, "Belgrade", CountryID.Yugoslavia, 2, true, true, 0, terrainType.clear, weatherZone.southernZone),
                    new LandRegion(RegionID.Skopje, "Skopje", CountryID.Yugoslavia, 0, false, true, 0, terrainType.rough, weatherZone.southernZone),
                    new LandRegion(RegionID.Albania, "Albania", CountryID.Italy, 0, false, false, 0, terrainType.rough, weatherZone.southernZone),
                    new LandRegion(RegionID.NorthernGreece, "Northern Greece", CountryID.Greece, 0, false, true, 0, terrainType.rough, weatherZone.southernZone),
                    new LandRegion(RegionID.Thessalonika, "Thessalonika", CountryID.Greece, 0, false, true, 0, terrainType.rough, weatherZone.southernZone),
                    new LandRegion(RegionID.Athens, "Athens", CountryID.Greece, 2, true, true, 0, terrainType.clear, weatherZone.southernZone),
                    new LandRegion(RegionID.Crete, "Crete", CountryID.Greece, 0, false, true, 0, terrainType.clear, weatherZone.southernZone),
                    new LandRegion(RegionID.Budapest, "Budapest", CountryID.Hungary, 0, true, true, 0, terrainType.clear, weatherZone.easternZone),
                    new LandRegion(RegionID.Ruthenia, "Ruthenia", CountryID.Hungary, 0, false, true, 0, terrainType.rough, weatherZone.easternZone),
                    new LandRegion(RegionID.Bessarabia, "Bessarabia", CountryID.Rumania, 0, false, true, 0, terrainType.clear, weatherZone.easternZone),
                    new LandRegion(RegionID.Bucharest, "Bucharest", CountryID.Rumania, 0, true, true, 0, terrainType.clear, weatherZone.easternZone),
                    new LandRegion(RegionID.Ploesti, "Ploesti", CountryID.Rumania, 2, false, true, 0, terrainType.rough, weatherZone.easternZone),
                    new LandRegion(RegionID.Bulgaria, "Bulgaria", CountryID.Bulgaria, 0, true, true, 0, terrainType.clear, weatherZone.easternZone),
                    new LandRegion(RegionID.Istanbul, "Istanbul", CountryID.Turkey, 0, false, true, 0, terrainType.clear, weatherZone.southernZone),
                    new LandRegion(RegionID.Izmir, "Izmir", CountryID.Turkey, 0, false, true, 0, terrainType.clear, weatherZone.southernZone),
                    new LandRegion(RegionID.Ankara, "Ankara", CountryID.Turkey, 0, true, true, 0, terrainType.rough, weatherZone.southernZone),
                    new LandRegion(RegionID.TaurusMountains, "Taurus Mountains", CountryID.Turkey, 2, false, true, 0, terrainType.rough, weatherZone.southernZone),
                    new LandRegion(RegionID.Cappadocia, "Cappadocia", CountryID.Turkey, 0, false, true, 0, terrainType.rough, weatherZone.southernZone),
                    new LandRegion(RegionID.SouthernAnatolia, "Southern Anatolia", CountryID.Turkey, 0, false, true, 0, terrainType.rough, weatherZone.southernZone),
                    new LandRegion(RegionID.EasternAnatolia, "Eastern Anatolia", CountryID.Turkey, 0, false, true, 0, terrainType.rough, weatherZone.southernZone),
                    new LandRegion(RegionID.UralMountains, "Ural Mountains", CountryID.USSR, 0, false, true, 0, terrainType.rough, weatherZone.easternZone),
                    new LandRegion(RegionID.Ufa, "Ufa", CountryID.USSR, 0, false, true, 0, terrainType.clear, weatherZone.easternZone),
                    new LandRegion(RegionID.Guryev, "Guryev", CountryID.USSR, 1, false, true, 0, terrainType.clear, weatherZone.easternZone),
                    new LandRegion(RegionID.Kazan, "Kazan", CountryID.USSR, 0, false,true, 0, terrainType.clear, weatherZone.easternZone),
                    new LandRegion(RegionID.Kuibyshev, "Kuibyshev", CountryID.USSR, 0, false, true, 0, terrainType.clear, weatherZone.easternZone),
                    new LandRegion(RegionID.Stalingrad, "Stalingrad", CountryID.USSR, 1, false, true, 0, terrainType.clear, weatherZone.easternZone),
                    new LandRegion(RegionID.SouthernSteppes, "Southern Steppes", CountryID.USSR, 0, false, true, 0, terrainType.clear, weatherZone.easternZone),
                    new LandRegion(RegionID.Krasnodar, "Krasnodar", CountryID.USSR, 0, false, true, 0, terrainType.clear, weatherZone.easternZone),
                    new LandRegion(RegionID.Batumi, "Batumi", CountryID.USSR, 0, false, true, 0, terrainType.rough, weatherZone.easternZone),
                    new LandRegion(RegionID.Grozny, "Grozny", CountryID.USSR, 1, false, true, 0, terrainType.rough, weatherZone.easternZone),
                    new LandRegion(RegionID.Baku, "Baku", CountryID.USSR, 5, false, true, 0, terrainType.rough, weatherZone.easternZone),
                    new LandRegion(RegionID.Gorky, "Gorky", CountryID.USSR, 1, false, true, 0, terrainType.clear, weatherZone.easternZone),
                    new LandRegion(RegionID.Archangel, "Archangel", CountryID.USSR, 0, false, true, 0, terrainType.swamp, weatherZone.easternZone),
                    new LandRegion(RegionID.Vologda, "Vologda", CountryID.USSR, 0, false, true, 0, terrainType.clear, weatherZone.easternZone),
                    new LandRegion(RegionID.DvinaSwamps, "Dvina Swamps", CountryID.USSR, 0, false, true, 0, terrainType.swamp, weatherZone.easternZone),
                    new LandRegion(RegionID.OnegaSwamps, "Onega Swamps", CountryID.USSR, 0, false, true, 0, terrainType.swamp, weatherZone.easternZone),
                    new LandRegion(RegionID.LadogaSwamps, "Ladoga Swamps", CountryID.USSR, 0, false, true, 0, terrainType.swamp, weatherZone.easternZone),
                    new LandRegion(RegionID.Moscow, "Moscow", CountryID.USSR, 4, true, true, 0, terrainType.clear, weatherZone.easternZone),
                    new LandRegion(RegionID.Yaroslavl, "Yaroslavl", CountryID.USSR, 0, false, true, 0, terrainType.clear, weatherZone.easternZone),
                    new LandRegion(RegionID.Saratov, "Saratov", CountryID.USSR, 0, false, true, 0, terrainType.clear, weatherZone.easternZone),
                    new LandRegion(RegionID.Voronezh, "Voronezh", CountryID.USSR, 0, false, true, 0, terrainType.clear, weatherZone.easternZone),
                    new LandRegion(RegionID.Novgorod, "Novgorod", CountryID.USSR, 0, false, true, 0, terrainType.clear, weatherZone.easternZone),
                    new LandRegion(RegionID.VelikiyeLuki, "Velikiye Luki", CountryID.USSR, 0, false, true, 0, terrainType.clear, weatherZone.easternZone),
                    new LandRegion(RegionID.Tula, "Tula", CountryID.USSR, 0, false, true, 0, terrainType.clear, weatherZone.easternZone),
                    new LandRegion(RegionID.Kursk, "Kursk", CountryID.USSR, 0, false, true, 0, terrainType.clear, weatherZone.easternZone),
                    new LandRegion(RegionID.DonRiver, "Don River", CountryID.USSR, 0, false, true, 0, terrainType.clear, weatherZone.easternZone),
                    new LandRegion(RegionID.Kharkov, "Kharkov", CountryID.USSR, 1, false, true, 0, terrainType.clear, weatherZone.easternZone),
                    new LandRegion(RegionID.Bryansk, "Bryansk", CountryID.USSR, 1, false, true, 0, terrainType.clear, weatherZone.easternZone),
                    new LandRegion(RegionID.Crimea, "Crimea", CountryID.USSR, 0, false, true, 0, terrainType.clear, weatherZone.easternZone),
                    new LandRegion(RegionID.DneprRiverBend, "Dnepr River Bend", CountryID.USSR, 1, false, true, 0, terrainType.clear, weatherZone.easternZone),
                    new LandRegion(RegionID.Kiev, "Kiev", CountryID.USSR, 0, false, true, 0, terrainType.clear, weatherZone.easternZone),
                    new LandRegion(RegionID.Smolensk, "Smolensk", CountryID.USSR, 0, false, true, 0, terrainType.clear, weatherZone.easternZone),
                    new LandRegion(RegionID.PripetMarshes, "Pripet Marshes", CountryID.USSR, 0, false, true, 0, terrainType.swamp, weatherZone.easternZone),
                    new LandRegion(RegionID.Minsk, "Minsk", CountryID.USSR, 0, false, true, 0, terrainType.clear, weatherZone.easternZone),
                    new LandRegion(RegionID.Persia, "Persia", CountryID.GreatBritain, 0, false, false, 0, terrainType.rough, weatherZone.southernZone),
                    new LandRegion(RegionID.NorthernIraq, "Northern Iraq", CountryID.GreatBritain, 0, false, false, 0, terrainType.rough, weatherZone.southernZone),
                    new LandRegion(RegionID.SouthernIraq, "Southern Iraq", CountryID.GreatBritain, 0, false, false, 0, terrainType.clear, weatherZone.southernZone),
                    new LandRegion(RegionID.Transjordan, "Transjordan", CountryID.GreatBritain, 0, false, false, 0, terrainType.clear, weatherZone.southernZone),
                    new LandRegion(RegionID.Syria, "Syria", CountryID.France, 0, false, false, 0, terrainType.clear, weatherZone.southernZone),
                    new LandRegion(RegionID.Lebanon, "Lebanon", CountryID.France, 0, false, false, 0, terrainType.clear, weatherZone.southernZone),
                    new LandRegion(RegionID.Sinai, "Sinai", CountryID.GreatBritain, 0, false, false, 0, terrainType.clear, weatherZone.southernZone),
                    new LandRegion(RegionID.UpperEgypt, "Upper Egypt", CountryID.GreatBritain, 0, false, false, 0, terrainType.clear, weatherZone.southernZone),
                    new LandRegion(RegionID.Alexandria, "Alexandria", CountryID.GreatBritain, 2, false, false, 0, terrainType.clear, weatherZone.southernZone),
                    new LandRegion(RegionID.ElAlamein, "El Alamein", CountryID.GreatBritain, 0, false, false, 0, terrainType.clear, weatherZone.southernZone),
                    new LandRegion(RegionID.WesternEgypt, "Western Egypt", CountryID.GreatBritain, 0, false, false, 0, terrainType.clear, weatherZone.southernZone),
                    new LandRegion(RegionID.Marmarica, "Marmarica", CountryID.Italy, 0, false, false, 0, terrainType.clear, weatherZone.southernZone),
                    new LandRegion(RegionID.Cyrenaica, "Cyrenaica", CountryID.Italy, 0, false, false, 0, terrainType.clear, weatherZone.southernZone),
                    new LandRegion(RegionID.Sirte, "Sirte", CountryID.Italy, 0, false, false, 0, terrainType.clear, weatherZone.southernZone),
                    new LandRegion(RegionID.Tripolitania, "Tripolitania", CountryID.Italy, 0, false, false, 0, terrainType.clear, weatherZone.southernZone),
                    new LandRegion(RegionID.Tunisia, "Tunisia", CountryID.France, 0, false, false, 0, terrainType.clear, weatherZone.southernZone),
                    new LandRegion(RegionID.EastAlgeria, "East Algeria", CountryID.France, 0, false, false, 0, terrainType.clear, weatherZone.southernZone),
                    new LandRegion(RegionID.Algiers, "Algiers", CountryID.France, 0, false, false, 0, terrainType.clear, weatherZone.southernZone),
                    new LandRegion(RegionID.Oran, "Oran", CountryID.France, 0, false, false, 0, terrainType.clear, weatherZone.southernZone),
                    new LandRegion(RegionID.Morocco, "Morocco", CountryID.France, 0, false, false, 0, terrainType.clear, weatherZone.southernZone),
                    new LandRegion(RegionID.Corsica, "Corsica", CountryID.France, 0, false, false, 0, terrainType.clear, weatherZone.southernZone),
                    new LandRegion(RegionID.Sardinia, "Sardinia", CountryID.Italy, 0, false, false, 0, terrainType.clear, weatherZone.southernZone),
                    new LandRegion(RegionID.USA, "USA", CountryID.USA, 40, true, true, 0, terrainType.clear, weatherZone.southernZone),
                    new LandRegion(RegionID.Cyprus, "Cyprus", CountryID.GreatBritain, 0, false, false, 0, terrainType.clear, weatherZone.southernZone),
                    new LandRegion(RegionID.Malta, "Malta", CountryID.GreatBritain, 0, false, false, 1, terrainType.clear, weatherZone.southernZone),
                    new LandRegion(RegionID.Tobruk, "Tobruk", CountryID.Italy, 0, false, false, 1, terrainType.clear, weatherZone.southernZone),
                    new LandRegion(RegionID.Gibraltar, "Gibraltar", CountryID.GreatBritain, 0, false, false, 1, terrainType.clear, weatherZone.southernZone),
                    new LandRegion(RegionID.Sevastopol, "Sevastopol", CountryID.USSR, 0, false, true, 2, terrainType.clear, weatherZone.easternZone),
                    new LandRegion(RegionID.Leningrad, "Leningrad", CountryID.USSR, 1, false, true, 2, terrainType.clear, weatherZone.easternZone),
                    new SeaRegion(RegionID.BalticSea, "Baltic Sea"),
                    new SeaRegion(RegionID.AtlanticOcean, "Atlantic Ocean"),
                    new SeaRegion(RegionID.MediteraneanSea, "Mediterranean Sea"),
                    new SeaRegion(RegionID.BlackSea, "Black Sea"),
                    new SeaRegion(RegionID.RedSea, "Red Sea")
                };



        /// <summary>
        /// Initialise a Graph which represents the connections between countries/regions.
        /// </summary>
        private static void InitialiseConnectionGraph()
        {
            // Recreating the graph on every call means a repeated call discards the earlier nodes
            // and edges instead of adding duplicates.
            europeEngulfedMapRegion = new Graph<Region, Adjacency>(false, false);

            //Add all regions in the map to the Graph
            foreach (Region r in EuropeEngulfedRegions)
            {
                // Nodes are added before any edge is created below. The Add...MapConnection
                // helpers look regions up in the table, not in the graph, so this filter is the
                // only place that decides which regions become nodes.
                if (r.shouldBeAddedToMapGraph())
                    europeEngulfedMapRegion.Add(r);
            }

            //Add paths between regions
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.ScottishHighlands, RegionID.Glasgow);
            // British mainland chain. Liverpool–London and Southampton–London are River links;
            // Britain's other internal links are Normal.
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Glasgow, RegionID.Liverpool);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Liverpool, RegionID.Wales);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.River, RegionID.Liverpool, RegionID.London);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Wales, RegionID.London);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Wales, RegionID.Southampton);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.River, RegionID.Southampton, RegionID.London);
            // Britain has no Normal link to the continent: its links from Southampton and London
            // to Normandy, Pax de Calais, Belgium and the Netherlands are all AirConnection.
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.AirConnection, RegionID.Southampton, RegionID.Normandy);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.AirConnection, RegionID.Southampton, RegionID.PaxDeCalais);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.AirConnection, RegionID.Southampton, RegionID.Belgium);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.AirConnection, RegionID.London, RegionID.Belgium);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.AirConnection, RegionID.London, RegionID.TheNetherlands);
            // French interior. Normandy–Bordeaux and Paris–PaxDeCalais are River links and the
            // rest are Normal.
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Normandy, RegionID.Paris);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.River, RegionID.Normandy, RegionID.Bordeaux);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Paris, RegionID.Bordeaux);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Paris, RegionID.Lyon);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Paris, RegionID.Metz);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.River, RegionID.Paris, RegionID.PaxDeCalais);
            // Bordeaux and Marseille both border Catalonia, which joins France to the Iberian
            // block that follows.
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Bordeaux, RegionID.Catalonia);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Bordeaux, RegionID.Marseille);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Bordeaux, RegionID.Lyon);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Catalonia, RegionID.Marseille);
            // Iberian links: Catalonia–Valencia, Catalonia–Canabria and Canabria–Madrid are River,
            // and the others are Normal.
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.River, RegionID.Catalonia, RegionID.Valencia);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.River, RegionID.Catalonia, RegionID.Canabria);
            // Spain's links to North Africa (Valencia to Algiers and Oran, Andalucia to Oran and
            // Morocco) are all AirConnection, so Spain and Africa share no Normal edge.
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.AirConnection, RegionID.Valencia, RegionID.Algiers);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.AirConnection, RegionID.Valencia, RegionID.Oran);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Valencia, RegionID.Andalucia);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Valencia, RegionID.Madrid);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Valencia, RegionID.Canabria);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.AirConnection, RegionID.Andalucia, RegionID.Oran);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.AirConnection, RegionID.Andalucia, RegionID.Morocco);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Andalucia, RegionID.Portugal);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Andalucia, RegionID.Madrid);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Portugal, RegionID.Madrid);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Portugal, RegionID.Canabria);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.River, RegionID.Canabria, RegionID.Madrid);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Marseille, RegionID.FrenchAlps);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Marseille, RegionID.Lyon);
            // FrenchAlps–Corsica is Corsica's only link to a French mainland region, and it is an
            // air link.
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.AirConnection, RegionID.FrenchAlps, RegionID.Corsica);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.FrenchAlps, RegionID.Piedmont);
            // Switzerland gets Normal links from FrenchAlps, Lyon, Metz, Baden, Piedmont, Veneto
            // and Austria, seven in all, so it sits on several land routes.
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.FrenchAlps, RegionID.Switzerland);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.FrenchAlps, RegionID.Lyon);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Lyon, RegionID.Metz);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Lyon, RegionID.Switzerland);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Metz, RegionID.Switzerland);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Metz, RegionID.PaxDeCalais);
            // The three Metz links to Belgium, Rhineland and Baden are the only ones built through
            // the four-argument overload with the maginot flag set. Metz–Baden is also a River
            // link, which shows that the flag and the connection type are stored independently.
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Metz, RegionID.Belgium, true);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Metz, RegionID.Rhineland, true);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.River, RegionID.Metz, RegionID.Baden, true);
            // Low Countries and western Germany. Belgium–TheNetherlands and Rhur–Rhineland are
            // River links.
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Belgium, RegionID.Rhineland);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.River, RegionID.Belgium, RegionID.TheNetherlands);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Belgium, RegionID.PaxDeCalais);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.TheNetherlands, RegionID.Rhur);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.River, RegionID.Rhur, RegionID.Rhineland);
            // Rhur–Denmark is Denmark's only Normal land link. Its only other land link, to Oslo,
            // is by air.
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Rhur, RegionID.Denmark);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Rhur, RegionID.Baden);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Rhur, RegionID.Berlin);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Baden, RegionID.Switzerland);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Baden, RegionID.Austria);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Baden, RegionID.Bohemia);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Baden, RegionID.Berlin);
            // Baden–Rhineland is a River link, just as Metz–Baden is.
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.River, RegionID.Baden, RegionID.Rhineland);
            // Western Mediterranean islands, joined by air. Sardinia–Tunisia, and Sicily–Tunisia
            // further down, connect Italy's islands to Africa.
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.AirConnection, RegionID.Corsica, RegionID.Piedmont);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.AirConnection, RegionID.Corsica, RegionID.Tuscany);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.AirConnection, RegionID.Corsica, RegionID.Rome);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.AirConnection, RegionID.Corsica, RegionID.Sardinia);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.AirConnection, RegionID.Sardinia, RegionID.Rome);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.AirConnection, RegionID.Sardinia, RegionID.Tunisia);
            // North Italian links. Piedmont–Tuscany and Veneto–Tuscany are River, and the Italian
            // peninsula then runs as a Normal chain from Tuscany through Rome and Campania to
            // Calabria.
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Piedmont, RegionID.Switzerland);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Piedmont, RegionID.Veneto);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Veneto, RegionID.Switzerland);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.River, RegionID.Piedmont, RegionID.Tuscany);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.River, RegionID.Veneto, RegionID.Tuscany);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Switzerland, RegionID.Austria);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Veneto, RegionID.Austria);
            // Veneto–Zagreb and Austria's links to Zagreb and Belgrade lead into the Balkans.
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Veneto, RegionID.Zagreb);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Tuscany, RegionID.Rome);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Rome, RegionID.Campania);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Campania, RegionID.Calabria);
            // Calabria–Albania is an air link. Calabria–Sicily uses the Straits type, one of three
            // Straits links in the graph; the others are Krasnodar–Crimea and Izmir–Istanbul.
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.AirConnection, RegionID.Calabria, RegionID.Albania);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Straits, RegionID.Calabria, RegionID.Sicily);
            // Sicily–Malta is Malta's only land link.
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.AirConnection, RegionID.Sicily, RegionID.Malta);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.AirConnection, RegionID.Sicily, RegionID.Tunisia);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Austria, RegionID.Zagreb);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Austria, RegionID.Belgrade);
            // Austria's links to Bohemia and Budapest are River, while Bohemia's own links to
            // Budapest, Berlin and Slovakia are Normal.
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.River, RegionID.Austria, RegionID.Bohemia);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.River, RegionID.Austria, RegionID.Budapest);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Bohemia, RegionID.Budapest);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Bohemia, RegionID.Berlin);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Bohemia, RegionID.Slovakia);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.River, RegionID.Bohemia, RegionID.Silesia);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.River, RegionID.Berlin, RegionID.Silesia);
            // Berlin–Gotaland is an air link and the only link from Germany into Sweden.
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.AirConnection, RegionID.Berlin, RegionID.Gotaland);
            // Silesia, Slovakia and Lodz lead into Poland. Lodz's links to Lublin, Warsaw and
            // EastPrussia are River.
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Silesia, RegionID.Lodz);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Silesia, RegionID.Slovakia);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Slovakia, RegionID.Budapest);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Slovakia, RegionID.Ruthenia);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.River, RegionID.Slovakia, RegionID.Lublin);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Slovakia, RegionID.Lodz);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.River, RegionID.Lodz, RegionID.Lublin);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.River, RegionID.Lodz, RegionID.Warsaw);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.River, RegionID.Lodz, RegionID.EastPrussia);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.EastPrussia, RegionID.Lithuania);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.EastPrussia, RegionID.Warsaw);
            // Scandinavia. Denmark–Oslo is by air, and the Norwegian and Swedish regions are
            // joined by Normal links among themselves.
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.AirConnection, RegionID.Denmark, RegionID.Oslo);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Gotaland, RegionID.Stockholm);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Stockholm, RegionID.Oslo);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Stockholm, RegionID.Jamtland);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Oslo, RegionID.Bergen);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Oslo, RegionID.Trondheim);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Trondheim, RegionID.Jamtland);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Oslo, RegionID.Jamtland);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Bergen, RegionID.Trondheim);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Trondheim, RegionID.Lappland);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Lappland, RegionID.Jamtland);
            // Helsinki–Karelia is Finland's internal link. Finland joins the rest of the land
            // graph only through Karelia's links to Novgorod and OnegaSwamps further down;
            // Helsinki also has a Baltic Sea edge.
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Helsinki, RegionID.Karelia);
            // Yugoslavia, Albania and Greece, all joined by Normal links.
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Zagreb, RegionID.Belgrade);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Zagreb, RegionID.Skopje);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Zagreb, RegionID.Albania);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Belgrade, RegionID.Skopje);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.River, RegionID.Belgrade, RegionID.Ploesti);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.River, RegionID.Belgrade, RegionID.Budapest);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Albania, RegionID.Skopje);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Albania, RegionID.NorthernGreece);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.NorthernGreece, RegionID.Skopje);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.NorthernGreece, RegionID.Thessalonika);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.NorthernGreece, RegionID.Athens);
            // Athens–Crete is Crete's only land link, and it is by air.
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.AirConnection, RegionID.Athens, RegionID.Crete);
            // Thessalonika–Istanbul joins Greece to the European part of Turkey.
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Thessalonika, RegionID.Istanbul);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Thessalonika, RegionID.Skopje);
            // Bulgaria and Rumania. Skopje–Ploesti, Belgrade–Ploesti, Bulgaria–Ploesti and
            // Bulgaria–Bucharest are River links.
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Skopje, RegionID.Bulgaria);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.River, RegionID.Skopje, RegionID.Ploesti);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Bulgaria, RegionID.Thessalonika);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Bulgaria, RegionID.Istanbul);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.River, RegionID.Bulgaria, RegionID.Ploesti);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.River, RegionID.Bulgaria, RegionID.Bucharest);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Ploesti, RegionID.Bucharest);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Ploesti, RegionID.Budapest);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Ploesti, RegionID.Ruthenia);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Budapest, RegionID.Ruthenia);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Bucharest, RegionID.Ruthenia);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.River, RegionID.Bucharest, RegionID.Bessarabia);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Ruthenia, RegionID.Bessarabia);
            // Ruthenia and Bessarabia connect Hungary and Rumania to Poland. Bessarabia–Lvov and
            // Bucharest–Bessarabia are River links.
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Ruthenia, RegionID.Lvov);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Ruthenia, RegionID.Lublin);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Lublin, RegionID.Lvov);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Lublin, RegionID.Warsaw);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Lublin, RegionID.BrestLitovsk);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Warsaw, RegionID.BrestLitovsk);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Warsaw, RegionID.Lithuania);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.River, RegionID.Bessarabia, RegionID.Lvov);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Lithuania, RegionID.BrestLitovsk);
            // Baltic states. Lithuania–Latvia and Latvia–BrestLitovsk are River links.
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.River, RegionID.Lithuania, RegionID.Latvia);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.River, RegionID.Latvia, RegionID.BrestLitovsk);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Latvia, RegionID.Estonia);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Latvia, RegionID.Minsk);
            // Estonia–Novgorod and Latvia–Minsk are where the Baltic states enter Soviet
            // territory.
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Estonia, RegionID.Novgorod);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Novgorod, RegionID.Karelia);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Novgorod, RegionID.LadogaSwamps);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Novgorod, RegionID.Minsk);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Novgorod, RegionID.VelikiyeLuki);
            // Northern swamp block. DvinaSwamps–Moscow is the block's only River link.
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Karelia, RegionID.OnegaSwamps);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.OnegaSwamps, RegionID.LadogaSwamps);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.OnegaSwamps, RegionID.DvinaSwamps);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.DvinaSwamps, RegionID.LadogaSwamps);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.River, RegionID.DvinaSwamps, RegionID.Moscow);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.DvinaSwamps, RegionID.Vologda);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.DvinaSwamps, RegionID.Archangel);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Archangel, RegionID.Vologda);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Archangel, RegionID.Gorky);
            // Urals and the middle Volga region, where most links are River.
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Archangel, RegionID.UralMountains);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.UralMountains, RegionID.Gorky);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.UralMountains, RegionID.Kazan);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.River, RegionID.UralMountains, RegionID.Ufa);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.River, RegionID.Ufa, RegionID.Kazan);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.River, RegionID.Ufa, RegionID.Kuibyshev);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.River, RegionID.Ufa, RegionID.Guryev);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.River, RegionID.Kazan, RegionID.Gorky);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.River, RegionID.Kazan, RegionID.Yaroslavl);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Kazan, RegionID.Kuibyshev);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Guryev, RegionID.Kuibyshev);
            // Lower Volga around Stalingrad. Stalingrad's links to Guryev, Kuibyshev and DonRiver
            // are River, and its links to Saratov, SouthernSteppes and Grozny are Normal.
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.River, RegionID.Guryev, RegionID.Stalingrad);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.River, RegionID.Kuibyshev, RegionID.Stalingrad);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.River, RegionID.Kuibyshev, RegionID.Saratov);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.River, RegionID.Kuibyshev, RegionID.Yaroslavl);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Stalingrad, RegionID.Saratov);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.River, RegionID.Stalingrad, RegionID.DonRiver);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Stalingrad, RegionID.SouthernSteppes);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Stalingrad, RegionID.Grozny);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.River, RegionID.SouthernSteppes, RegionID.DonRiver);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.SouthernSteppes, RegionID.Krasnodar);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.SouthernSteppes, RegionID.Batumi);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.SouthernSteppes, RegionID.Grozny);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.River, RegionID.Krasnodar, RegionID.DonRiver);
            // Krasnodar–Crimea is a Straits link.
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Straits, RegionID.Krasnodar, RegionID.Crimea);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Krasnodar, RegionID.Batumi);
            // Caucasus. Batumi and Grozny lead to EasternAnatolia, and Grozny and Baku lead to
            // Persia.
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Batumi, RegionID.EasternAnatolia);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Batumi, RegionID.Grozny);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Grozny, RegionID.EasternAnatolia);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Grozny, RegionID.Persia);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Grozny, RegionID.Baku);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Baku, RegionID.Persia);
            // Central Russia around Moscow, Voronezh and Tula.
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.DonRiver, RegionID.Kharkov);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.DonRiver, RegionID.Kursk);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.River, RegionID.DonRiver, RegionID.Voronezh);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.River, RegionID.DonRiver, RegionID.Saratov);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Saratov, RegionID.Voronezh);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Saratov, RegionID.Yaroslavl);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Yaroslavl, RegionID.Voronezh);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Yaroslavl, RegionID.Moscow);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.River, RegionID.Yaroslavl, RegionID.Vologda);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.River, RegionID.Yaroslavl, RegionID.Gorky);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Vologda, RegionID.Gorky);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.River, RegionID.Vologda, RegionID.Moscow);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Moscow, RegionID.Voronezh);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.River, RegionID.Moscow, RegionID.Tula);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Moscow, RegionID.LadogaSwamps);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.LadogaSwamps, RegionID.VelikiyeLuki);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.LadogaSwamps, RegionID.Tula);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.VelikiyeLuki, RegionID.Minsk);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.VelikiyeLuki, RegionID.Tula);
             AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.River, RegionID.VelikiyeLuki, RegionID.Smolensk);
             AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Tula, RegionID.Smolensk);
             AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Tula, RegionID.Kursk);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.River, RegionID.Tula, RegionID.Voronezh);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.River, RegionID.Kursk, RegionID.Voronezh);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Kursk, RegionID.Smolensk);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Kursk, RegionID.Bryansk);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Kursk, RegionID.Kharkov);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.River, RegionID.Smolensk, RegionID.Minsk);
            // Belorussia and Ukraine. PripetMarshes–Bryansk and the DneprRiverBend links are
            // River.
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.River, RegionID.Smolensk, RegionID.PripetMarshes);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Smolensk, RegionID.Bryansk);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Minsk, RegionID.BrestLitovsk);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Minsk, RegionID.PripetMarshes);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.PripetMarshes, RegionID.BrestLitovsk);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.PripetMarshes, RegionID.Lvov);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.PripetMarshes, RegionID.Kiev);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.River, RegionID.PripetMarshes, RegionID.Bryansk);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Kiev, RegionID.Lvov);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.River, RegionID.Kiev, RegionID.Bessarabia);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Kiev, RegionID.DneprRiverBend);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.River, RegionID.Kiev, RegionID.Bryansk);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.River, RegionID.DneprRiverBend, RegionID.Bessarabia);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.River, RegionID.DneprRiverBend, RegionID.Bryansk);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.River, RegionID.DneprRiverBend, RegionID.Crimea);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.River, RegionID.DneprRiverBend, RegionID.Kharkov);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Kharkov, RegionID.Crimea);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Kharkov, RegionID.Bryansk);
            // Anatolia. Cappadocia–Ankara is a River link.
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.EasternAnatolia, RegionID.Persia);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.EasternAnatolia, RegionID.SouthernAnatolia);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.SouthernAnatolia, RegionID.Cappadocia);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Cappadocia, RegionID.TaurusMountains);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.River, RegionID.Cappadocia, RegionID.Ankara);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Ankara, RegionID.TaurusMountains);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.TaurusMountains, RegionID.Izmir);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Izmir, RegionID.Ankara);
            // Izmir–Istanbul is a Straits link and Istanbul's only link to an Anatolian region.
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Straits, RegionID.Izmir, RegionID.Istanbul);
            // Middle East links joining Turkey, Persia, Iraq and the Levant.
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Persia, RegionID.NorthernIraq);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.NorthernIraq, RegionID.EasternAnatolia);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.NorthernIraq, RegionID.SouthernAnatolia);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.SouthernAnatolia, RegionID.Syria);
            // Cyprus is reached only by air, from Cappadocia, Syria and Lebanon.
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.AirConnection, RegionID.Cappadocia, RegionID.Cyprus);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.AirConnection, RegionID.Syria, RegionID.Cyprus);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.AirConnection, RegionID.Lebanon, RegionID.Cyprus);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.NorthernIraq, RegionID.Syria);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.NorthernIraq, RegionID.SouthernIraq);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Syria, RegionID.SouthernIraq);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Syria, RegionID.Lebanon);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Lebanon, RegionID.SouthernIraq);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.SouthernIraq, RegionID.Transjordan);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Transjordan, RegionID.Lebanon);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Transjordan, RegionID.Sinai);
            // Sinai–Alexandria, a River link, is the only land link between the Middle East block
            // and Egypt.
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.River, RegionID.Sinai, RegionID.Alexandria);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Alexandria, RegionID.UpperEgypt);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.River, RegionID.Alexandria, RegionID.ElAlamein);
            // North African coast. Westward from Alexandria, each region's land links run only to
            // its coastal neighbours, so the land route is a single chain from Alexandria through
            // ElAlamein to Morocco; UpperEgypt hangs off Alexandria and Tobruk off Marmarica.
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.ElAlamein, RegionID.WesternEgypt);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.WesternEgypt, RegionID.Marmarica);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Marmarica, RegionID.Cyrenaica);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Cyrenaica, RegionID.Sirte);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Sirte, RegionID.Tripolitania);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Tripolitania, RegionID.Tunisia);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Tunisia, RegionID.EastAlgeria);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.EastAlgeria, RegionID.Algiers);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Algiers, RegionID.Oran);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Oran, RegionID.Morocco);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Lvov, RegionID.BrestLitovsk);
            //Fortress regions
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Leningrad, RegionID.Novgorod);
            // Each fortress gets one Normal land link, to the same region that
            // AreRegionsAdjacentWithFortressRule maps it to: Leningrad–Novgorod,
            // Sevastopol–Crimea, Tobruk–Marmarica and Gibraltar–Andalucia. The two lists have to
            // stay in step.
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Sevastopol, RegionID.Crimea);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Tobruk, RegionID.Marmarica);
            AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType.Normal, RegionID.Gibraltar, RegionID.Andalucia);

            // Baltic coast. Every Baltic edge is a port, and the beach value is non-zero only for
            // Lithuania, Gotaland and Oslo.
            AddLandToSeaMapConnection(true, 0, RegionID.Berlin, RegionID.BalticSea);
            AddLandToSeaMapConnection(true, 0, RegionID.Lodz, RegionID.BalticSea);
            AddLandToSeaMapConnection(true, 0, RegionID.EastPrussia, RegionID.BalticSea);
            AddLandToSeaMapConnection(true, 2, RegionID.Lithuania, RegionID.BalticSea);
            // The Leningrad fortress has its own Baltic edge, so it reaches the sea without going
            // through Novgorod.
            AddLandToSeaMapConnection(true, 0, RegionID.Leningrad, RegionID.BalticSea);
            AddLandToSeaMapConnection(true, 0, RegionID.Helsinki, RegionID.BalticSea);
            AddLandToSeaMapConnection(true, 0, RegionID.Stockholm, RegionID.BalticSea);
            AddLandToSeaMapConnection(true, 2, RegionID.Gotaland, RegionID.BalticSea);
            AddLandToSeaMapConnection(true, 2, RegionID.Oslo, RegionID.BalticSea);
            AddLandToSeaMapConnection(true, 0, RegionID.Denmark, RegionID.BalticSea);

            // Denmark is a port on its Baltic edge but not on this Atlantic edge, which shows that
            // port status belongs to each edge, not to the region.
            AddLandToSeaMapConnection(false, 2, RegionID.Denmark, RegionID.AtlanticOcean);
            AddLandToSeaMapConnection(true, 3, RegionID.Trondheim, RegionID.AtlanticOcean);
            AddLandToSeaMapConnection(true, 0, RegionID.USA, RegionID.AtlanticOcean);
            AddLandToSeaMapConnection(true, 0, RegionID.Glasgow, RegionID.AtlanticOcean);
            AddLandToSeaMapConnection(true, 0, RegionID.Liverpool, RegionID.AtlanticOcean);
            AddLandToSeaMapConnection(true, 0, RegionID.Wales, RegionID.AtlanticOcean);
            // Southampton and PaxDeCalais carry a beach value of 5, the highest used on any
            // land-to-sea edge.
            AddLandToSeaMapConnection(true, 5, RegionID.Southampton, RegionID.AtlanticOcean);
            AddLandToSeaMapConnection(true, 4, RegionID.London, RegionID.AtlanticOcean);
            AddLandToSeaMapConnection(true, 0, RegionID.TheNetherlands, RegionID.AtlanticOcean);
            AddLandToSeaMapConnection(true, 3, RegionID.Belgium, RegionID.AtlanticOcean);
            AddLandToSeaMapConnection(true, 5, RegionID.PaxDeCalais, RegionID.AtlanticOcean);
            AddLandToSeaMapConnection(true, 4, RegionID.Normandy, RegionID.AtlanticOcean);
            AddLandToSeaMapConnection(true, 3, RegionID.Bordeaux, RegionID.AtlanticOcean);
            AddLandToSeaMapConnection(true, 3, RegionID.Canabria, RegionID.AtlanticOcean);
            AddLandToSeaMapConnection(true, 3, RegionID.Portugal, RegionID.AtlanticOcean);
            // Andalucia's Atlantic edge is not a port. Gibraltar, next to it, has port edges on
            // both the Mediterranean and the Atlantic.
            AddLandToSeaMapConnection(false, 2, RegionID.Andalucia, RegionID.AtlanticOcean);
            AddLandToSeaMapConnection(true, 2, RegionID.Morocco, RegionID.AtlanticOcean);
            AddLandToSeaMapConnection(true, 0, RegionID.Rhur, RegionID.AtlanticOcean);
            // Gibraltar is the only region with edges to both the Atlantic Ocean and the
            // Mediterranean Sea.
            AddLandToSeaMapConnection(true, 0, RegionID.Gibraltar, RegionID.MediteraneanSea);
            AddLandToSeaMapConnection(true, 0, RegionID.Gibraltar, RegionID.AtlanticOcean);

            // Western and central Mediterranean. Sicily's value of 4 is the highest on this sea.
            AddLandToSeaMapConnection(true, 2, RegionID.Algiers, RegionID.MediteraneanSea);
            AddLandToSeaMapConnection(true, 3, RegionID.Valencia, RegionID.MediteraneanSea);
            AddLandToSeaMapConnection(true, 0, RegionID.Catalonia, RegionID.MediteraneanSea);
            AddLandToSeaMapConnection(true, 3, RegionID.Marseille, RegionID.MediteraneanSea);
            AddLandToSeaMapConnection(true, 0, RegionID.Tunisia, RegionID.MediteraneanSea);
            AddLandToSeaMapConnection(true, 3, RegionID.Sardinia, RegionID.MediteraneanSea);
            AddLandToSeaMapConnection(true, 2, RegionID.Corsica, RegionID.MediteraneanSea);
            AddLandToSeaMapConnection(true, 3, RegionID.Tuscany, RegionID.MediteraneanSea);
            AddLandToSeaMapConnection(true, 0, RegionID.Veneto, RegionID.MediteraneanSea);
            // Campania is the only Italian mainland coast edge that is not a port.
            AddLandToSeaMapConnection(false, 2, RegionID.Campania, RegionID.MediteraneanSea);
            AddLandToSeaMapConnection(true, 3, RegionID.Calabria, RegionID.MediteraneanSea);
            AddLandToSeaMapConnection(true, 4, RegionID.Sicily, RegionID.MediteraneanSea);
            AddLandToSeaMapConnection(true, 2, RegionID.Malta, RegionID.MediteraneanSea);
            AddLandToSeaMapConnection(true, 0, RegionID.Tripolitania, RegionID.MediteraneanSea);
            AddLandToSeaMapConnection(true, 0, RegionID.Sirte, RegionID.MediteraneanSea);
            AddLandToSeaMapConnection(true, 0, RegionID.Albania, RegionID.MediteraneanSea);
            AddLandToSeaMapConnection(true, 3, RegionID.Athens, RegionID.MediteraneanSea);
            AddLandToSeaMapConnection(true, 3, RegionID.Crete, RegionID.MediteraneanSea);
            AddLandToSeaMapConnection(true, 0, RegionID.Tobruk, RegionID.MediteraneanSea);
            AddLandToSeaMapConnection(true, 0, RegionID.Alexandria, RegionID.MediteraneanSea);
            // Red Sea. Only UpperEgypt and Persia touch it, and no sea-to-sea link involves it, so
            // a sea route cannot pass from it to another sea.
            AddLandToSeaMapConnection(true, 3, RegionID.UpperEgypt, RegionID.RedSea);
            AddLandToSeaMapConnection(true, 0, RegionID.Persia, RegionID.RedSea);

            // Eastern Mediterranean and the Aegean.
            AddLandToSeaMapConnection(true, 0, RegionID.Lebanon, RegionID.MediteraneanSea);
            AddLandToSeaMapConnection(true, 2, RegionID.Cyprus, RegionID.MediteraneanSea);
            AddLandToSeaMapConnection(true, 3, RegionID.Izmir, RegionID.MediteraneanSea);
            // Istanbul is not a port on the Mediterranean but is a port on its Black Sea edge.
            AddLandToSeaMapConnection(false, 2, RegionID.Istanbul, RegionID.MediteraneanSea);
            AddLandToSeaMapConnection(true, 2, RegionID.Thessalonika, RegionID.MediteraneanSea);

            // Black Sea. Izmir and Istanbul touch both this sea and the Mediterranean.
            AddLandToSeaMapConnection(true, 0, RegionID.Izmir, RegionID.BlackSea);
            AddLandToSeaMapConnection(true, 0, RegionID.Istanbul, RegionID.BlackSea);
            AddLandToSeaMapConnection(true, 2, RegionID.DneprRiverBend, RegionID.BlackSea);
            AddLandToSeaMapConnection(true, 0, RegionID.Sevastopol, RegionID.BlackSea);
            // Crimea's Black Sea edge is not a port, while its fortress Sevastopol has a port edge
            // of its own.
            AddLandToSeaMapConnection(false, 2, RegionID.Crimea, RegionID.BlackSea);
            AddLandToSeaMapConnection(true, 0, RegionID.Batumi, RegionID.BlackSea);

            // These are the only two sea-to-sea links: Baltic–Atlantic–Mediterranean form one
            // chain, and the Black Sea and Red Sea connect to no other sea.
            AddSeaToSeaMapConnection(RegionID.BalticSea, RegionID.AtlanticOcean);
            AddSeaToSeaMapConnection(RegionID.AtlanticOcean, RegionID.MediteraneanSea);

        }


        private static void InitialiseGameDateWeatherTypes()
        {
            // Six dates a year in a fixed cycle: SepOct clearWeatherAll, NovDec variableWeather,
            // JanFeb snowEastWestLtMudSouth, MarApr variableWeather, MayJun
            // clearWestSouthLtMudEast, JulAug clearWeatherAll. There are 38 entries, from SepOct39
            // to NovDec45. Dictionary.Add throws ArgumentException on a key that is already
            // present, so this must run only once.
            gameDateWeatherTypes.Add(GameTurn.GameDate.SepOct39, gameDateWeatherType.clearWeatherAll);
            gameDateWeatherTypes.Add(GameTurn.GameDate.NovDev39, gameDateWeatherType.variableWeather);
            gameDateWeatherTypes.Add(GameTurn.GameDate.JanFeb40, gameDateWeatherType.snowEastWestLtMudSouth);
            gameDateWeatherTypes.Add(GameTurn.GameDate.MarApr40, gameDateWeatherType.variableWeather);
            gameDateWeatherTypes.Add(GameTurn.GameDate.MayJun40, gameDateWeatherType.clearWestSouthLtMudEast);
            gameDateWeatherTypes.Add(GameTurn.GameDate.JulAug40, gameDateWeatherType.clearWeatherAll);
            gameDateWeatherTypes.Add(GameTurn.GameDate.SepOct40, gameDateWeatherType.clearWeatherAll);
            gameDateWeatherTypes.Add(GameTurn.GameDate.NovDec40, gameDateWeatherType.variableWeather);
            gameDateWeatherTypes.Add(GameTurn.GameDate.JanFeb41, gameDateWeatherType.snowEastWestLtMudSouth);
            gameDateWeatherTypes.Add(GameTurn.GameDate.MarApr41, gameDateWeatherType.variableWeather);
            gameDateWeatherTypes.Add(GameTurn.GameDate.MayJun41, gameDateWeatherType.clearWestSouthLtMudEast);
            gameDateWeatherTypes.Add(GameTurn.GameDate.JulAug41, gameDateWeatherType.clearWeatherAll);
            gameDateWeatherTypes.Add(GameTurn.GameDate.SepOct41, gameDateWeatherType.clearWeatherAll);
            gameDateWeatherTypes.Add(GameTurn.GameDate.NovDec41, gameDateWeatherType.variableWeather);
            gameDateWeatherTypes.Add(GameTurn.GameDate.JanFeb42, gameDateWeatherType.snowEastWestLtMudSouth);
            gameDateWeatherTypes.Add(GameTurn.GameDate.MarApr42, gameDateWeatherType.variableWeather);
            gameDateWeatherTypes.Add(GameTurn.GameDate.MayJun42, gameDateWeatherType.clearWestSouthLtMudEast);
            gameDateWeatherTypes.Add(GameTurn.GameDate.JulAug42, gameDateWeatherType.clearWeatherAll);
            gameDateWeatherTypes.Add(GameTurn.GameDate.SepOct42, gameDateWeatherType.clearWeatherAll);
            gameDateWeatherTypes.Add(GameTurn.GameDate.NovDec42, gameDateWeatherType.variableWeather);
            gameDateWeatherTypes.Add(GameTurn.GameDate.JanFeb43, gameDateWeatherType.snowEastWestLtMudSouth);
            gameDateWeatherTypes.Add(GameTurn.GameDate.MarApr43, gameDateWeatherType.variableWeather);
            gameDateWeatherTypes.Add(GameTurn.GameDate.MayJun43, gameDateWeatherType.clearWestSouthLtMudEast);
            gameDateWeatherTypes.Add(GameTurn.GameDate.JulAug43, gameDateWeatherType.clearWeatherAll);
            gameDateWeatherTypes.Add(GameTurn.GameDate.SepOct43, gameDateWeatherType.clearWeatherAll);
            gameDateWeatherTypes.Add(GameTurn.GameDate.NovDec43, gameDateWeatherType.variableWeather);
            gameDateWeatherTypes.Add(GameTurn.GameDate.JanFeb44, gameDateWeatherType.snowEastWestLtMudSouth);
            gameDateWeatherTypes.Add(GameTurn.GameDate.MarApr44, gameDateWeatherType.variableWeather);
            gameDateWeatherTypes.Add(GameTurn.GameDate.MayJun44, gameDateWeatherType.clearWestSouthLtMudEast);
            gameDateWeatherTypes.Add(GameTurn.GameDate.JulAug44, gameDateWeatherType.clearWeatherAll);
            gameDateWeatherTypes.Add(GameTurn.GameDate.SepOct44, gameDateWeatherType.clearWeatherAll);
            gameDateWeatherTypes.Add(GameTurn.GameDate.NovDec44, gameDateWeatherType.variableWeather);
            gameDateWeatherTypes.Add(GameTurn.GameDate.JanFeb45, gameDateWeatherType.snowEastWestLtMudSouth);
            gameDateWeatherTypes.Add(GameTurn.GameDate.MarApr45, gameDateWeatherType.variableWeather);
            gameDateWeatherTypes.Add(GameTurn.GameDate.MayJun45, gameDateWeatherType.clearWestSouthLtMudEast);
            gameDateWeatherTypes.Add(GameTurn.GameDate.JulAug45, gameDateWeatherType.clearWeatherAll);
            gameDateWeatherTypes.Add(GameTurn.GameDate.SepOct45, gameDateWeatherType.clearWeatherAll);
            // Last entry. Any GameDate not added here makes GetWeatherForGameDate throw
            // KeyNotFoundException.
            gameDateWeatherTypes.Add(GameTurn.GameDate.NovDec45, gameDateWeatherType.variableWeather);
        }

        /// <summary>
        /// Initialise all map info.
        /// </summary>
        public static void InitialiseMapInfo()
        {
            // The graph is built before the weather table is filled, but the two steps share no
            // state. Run this method once only: a second call rebuilds the graph and then fails in
            // InitialiseGameDateWeatherTypes on the first date that is already present.
            InitialiseConnectionGraph();
            InitialiseGameDateWeatherTypes();
        }

        /// <summary>
        /// Adds a land connection between two land regions without a maginot defence
        /// </summary>
        /// <param name="connectionType"></param>
        /// <param name="regionID1"></param>
        /// <param name="regionID2"></param>
        private static void AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType connectionType, RegionID regionID1, RegionID regionID2)
        {
            // Overload used for every non-maginot link. It forwards with the flag set to false.
            AddLandToLandMapConnection(connectionType, regionID1, regionID2, false);
        }

        /// <summary>
        /// Add a land connection between two regions
        /// </summary>
        /// <param name="connectionType">Type of the connection between the regions</param>
        /// <param name="regionID1">first region</param>
        /// <param name="regionID2">second region</param>
        /// <param name="maginot">Whether the connection has a maginot defence</param>
        private static void AddLandToLandMapConnection(LandToLandAdjacency.LandConnectionType connectionType, RegionID regionID1, RegionID regionID2, bool maginot)
        {
            // Both regions are found in one pass over the table, and each stays null until its ID
            // matches an entry.
            Region region1 = null;
            Region region2 = null;

            foreach (Region r in EuropeEngulfedRegions)
            {
                // Because of the else-if, one entry can fill at most one slot. If both IDs are
                // equal, region2 is never set and no edge is added.
                if (regionID1 == r.RegionID)
                    region1 = r;
                else if (regionID2 == r.RegionID)
                    region2 = r;

            }

            // A missing ID silently skips the edge instead of throwing, so a wrong ID in
            // InitialiseConnectionGraph shows up only as a missing connection.
            if (region1 != null && region2 != null)
            {
                // With the flag set, the constructor gets true as its second argument; without it,
                // the one-argument constructor is used.
                if (maginot)
                    europeEngulfedMapRegion.AddEdge(region1, region2, new LandToLandAdjacency(connectionType, true));
                else
                europeEngulfedMapRegion.AddEdge(region1, region2, new LandToLandAdjacency(connectionType));

            }

        }

        /// <summary>
        /// Add a Land To Sea connection between two regions.
        /// </summary>
        /// <param name="port">If the land region can be a port</param>
        /// <param name="landingBeach">The minimum landing beach rate</param>
        /// <param name="regionID1">Land Region</param>
        /// <param name="regionID2">Sea Region</param>
        private static void AddLandToSeaMapConnection(bool port, int landingBeach, RegionID regionID1, RegionID regionID2)
        {
            // Same single-pass lookup as the land-to-land helper, with the same silent skip when
            // either ID is not found.
            Region region1 = null;
            Region region2 = null;

            foreach (Region r in EuropeEngulfedRegions)
            {
                if (regionID1 == r.RegionID)
                    region1 = r;
                else if (regionID2 == r.RegionID)
                    region2 = r;

            }

            // The adjacency takes landingBeach first and port second, the reverse of this method's
            // parameter order.
            if (region1 != null && region2 != null)
                europeEngulfedMapRegion.AddEdge(region1, region2, new SeaLandAdjacency(landingBeach, port));
        }

        /// <summary>
        /// Adds a connection between two regions (must be sea)
        /// </summary>
        /// <param name="regionID1">Source Region</param>
        /// <param name="regionID2">Destination Region</param>
        private static void AddSeaToSeaMapConnection(RegionID regionID1, RegionID regionID2)
        {
            // Nothing here checks that both IDs are sea regions; only the two calls in
            // InitialiseConnectionGraph decide that.
            Region region1 = null;
            Region region2 = null;

            foreach (Region r in EuropeEngulfedRegions)
            {
                if (regionID1 == r.RegionID)
                    region1 = r;
                else if (regionID2 == r.RegionID)
                    region2 = r;

            }

            if (region1 != null && region2 != null)
                europeEngulfedMapRegion.AddEdge(region1, region2, new SeaSeaAdjacency());
        }

        /// <summary>
        /// Returns an IEnumerable over all Edge objects in the Map graph.
        /// This can be used to retrieve land-land, land-sea, and sea-sea connections.
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<Edge<Region, Adjacency>> GetMapConnections()
        {
            // Returns the graph's edge collection and needs the graph to have been built first.
            return europeEngulfedMapRegion.Edges;
        }

        /// <summary>
        /// Returns the weather type for the month/game-date this game turn is in.
        /// </summary>
        /// <param name="gameDate">The game date of a game turn</param>
        /// <returns>
        /// Returns the gameDateWeatherType for that game date.
        /// </returns>
        public static gameDateWeatherType GetWeatherForGameDate(GameTurn.GameDate gameDate)
        {
            // Indexer lookup, so an unlisted date throws KeyNotFoundException instead of returning
            // a default weather type.
            return gameDateWeatherTypes[gameDate];
        }

        /// <summary>
        /// Check if the region is a land region.
        /// </summary>
        /// <param name="regionId"></param>
        /// <returns></returns>
        public static bool IsLandRegion(RegionID regionID)
        {
            // Hand-kept list that mirrors the LandRegion entries of the table.
            // GetRegionOriginalCountryControl casts to LandRegion whenever this returns true, so a
            // new land ID belongs both here and in the table as a LandRegion.
            switch (regionID)
            {
                case RegionID.Paris:
                case RegionID.Metz:
                case RegionID.FrenchAlps:
                case RegionID.Marseille:
                case RegionID.PaxDeCalais:
                case RegionID.Lyon:
                case RegionID.Normandy:
                case RegionID.Bordeaux:
                case RegionID.Rhur:
                case RegionID.Rhineland:
                case RegionID.Baden:
                case RegionID.Bohemia:
                case RegionID.Austria:
                case RegionID.Slovakia:
                case RegionID.Berlin:
                case RegionID.Silesia:
                case RegionID.EastPrussia:
                case RegionID.Piedmont:
                case RegionID.Tuscany:
                case RegionID.Veneto:
                case RegionID.Rome:
                case RegionID.Campania:
                case RegionID.Calabria:
                case RegionID.Sicily:
                case RegionID.ScottishHighlands:
                case RegionID.Glasgow:
                case RegionID.Liverpool:
                case RegionID.Wales:
                case RegionID.London:
                case RegionID.Southampton:
                case RegionID.Catalonia:
                case RegionID.Canabria:
                case RegionID.Valencia:
                case RegionID.Madrid:
                case RegionID.Andalucia:
                case RegionID.Portugal:
                case RegionID.Switzerland:
                case RegionID.Belgium:
                case RegionID.TheNetherlands:
                case RegionID.Denmark:
                case RegionID.Bergen:
                case RegionID.Oslo:
                case RegionID.Trondheim:
                case RegionID.Gotaland:
                case RegionID.Stockholm:
                case RegionID.Jamtland:
                case RegionID.Lappland:
                case RegionID.Helsinki:
                case RegionID.Karelia:
                case RegionID.Lodz:
                case RegionID.Lublin:
                case RegionID.Warsaw:
                case RegionID.Lvov:
                case RegionID.BrestLitovsk:
                case RegionID.Lithuania:
                case RegionID.Latvia:
                case RegionID.Estonia:
                case RegionID.Zagreb:
                case RegionID.Belgrade:
                case RegionID.Skopje:
                case RegionID.Albania:
                case RegionID.NorthernGreece:
                case RegionID.Thessalonika:
                case RegionID.Athens:
                case RegionID.Crete:
                case RegionID.Budapest:
                case RegionID.Ruthenia:
                case RegionID.Bessarabia:
                case RegionID.Bucharest:
                case RegionID.Ploesti:
                case RegionID.Bulgaria:
                case RegionID.Istanbul:
                case RegionID.Izmir:
                case RegionID.Ankara:
                case RegionID.TaurusMountains:
                case RegionID.Cappadocia:
                case RegionID.SouthernAnatolia:
                case RegionID.EasternAnatolia:
                case RegionID.UralMountains:
                case RegionID.Ufa:
                case RegionID.Guryev:
                case RegionID.Kazan:
                case RegionID.Kuibyshev:
                case RegionID.Stalingrad:
                case RegionID.SouthernSteppes:
                case RegionID.Krasnodar:
                case RegionID.Batumi:
                case RegionID.Grozny:
                case RegionID.Baku:
                case RegionID.Gorky:
                case RegionID.Archangel:
                case RegionID.Vologda:
                case RegionID.DvinaSwamps:
                case RegionID.OnegaSwamps:
                case RegionID.LadogaSwamps:
                case RegionID.Moscow:
                case RegionID.Yaroslavl:
                case RegionID.Saratov:
                case RegionID.Voronezh:
                case RegionID.Novgorod:
                case RegionID.VelikiyeLuki:
                case RegionID.Tula:
                case RegionID.Kursk:
                case RegionID.DonRiver:
                case RegionID.Kharkov:
                case RegionID.Bryansk:
                case RegionID.Crimea:
                case RegionID.DneprRiverBend:
                case RegionID.Kiev:
                case RegionID.Smolensk:
                case RegionID.PripetMarshes:
                case RegionID.Minsk:
                case RegionID.Persia:
                case RegionID.NorthernIraq:
                case RegionID.SouthernIraq:
                case RegionID.Transjordan:
                case RegionID.Syria:
                case RegionID.Lebanon:
                case RegionID.Sinai:
                case RegionID.UpperEgypt:
                case RegionID.Alexandria:
                case RegionID.ElAlamein:
                case RegionID.WesternEgypt:
                case RegionID.Marmarica:
                case RegionID.Cyrenaica:
                case RegionID.Sirte:
                case RegionID.Tripolitania:
                case RegionID.Tunisia:
                case RegionID.EastAlgeria:
                case RegionID.Algiers:
                case RegionID.Oran:
                case RegionID.Morocco:
                case RegionID.Sardinia:
                case RegionID.Corsica:
                case RegionID.USA:
                case RegionID.Cyprus:
                case RegionID.Malta:
                case RegionID.Leningrad:
                case RegionID.Gibraltar:
                case RegionID.Tobruk:
                case RegionID.Sevastopol:
                    return true;
            }

            // The five sea IDs fall through to false, and so would any new enum member that is not
            // added to this list.
            return false;
        }

        /// <summary>
        /// Check if the region is a sea region
        /// </summary>
        /// <param name="regionID"></param>
        /// <returns></returns>
        public static bool IsSeaRegion(RegionID regionID)
        {
            // The same five IDs that the table builds as SeaRegion.
            switch (regionID)
            {
                case RegionID.BalticSea:
                case RegionID.AtlanticOcean:
                case RegionID.MediteraneanSea:
                case RegionID.BlackSea:
                case RegionID.RedSea:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Returns true for the twelve listed countries. The major powers, the Vichy and Free
        /// French IDs, Finland, Hungary, Rumania, Bulgaria and BalticStates all return false.
        /// </summary>
        public static bool IsNeutralCountry(CountryID countryID)
        {
            switch (countryID)
            {
                case CountryID.Belgium:
                case CountryID.Netherlands:
                case CountryID.Spain:
                case CountryID.Portugal:
                case CountryID.Denmark:
                case CountryID.Norway:
                case CountryID.Sweden:
                case CountryID.Poland:
                case CountryID.Switzerland:
                case CountryID.Yugoslavia:
                case CountryID.Greece:
                case CountryID.Turkey:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Returns a list of Regions that are adjacent to the given Region.
        /// </summary>
        /// <param name="regionID"></param>
        /// <returns></returns>
        public List<Region> GetAdjacentRegions(RegionID regionID)
        {
            // Unlike the rest of the class this is an instance method, so callers need a MapInfo
            // object even though it reads only static state.
            List<Region> adjacentList = new List<Region>();

            Region region = GetRegion(regionID);

            // GetNodesTo supplies the neighbours, and the loop copies them into a new list, so
            // callers can change the result without touching the graph.
            foreach(Region node in europeEngulfedMapRegion.GetNodesTo(region))
            {
                adjacentList.Add(node);
            }

            return adjacentList;

        }

        /// <summary>
        /// Returns all Edges from the given RegionID
        /// </summary>
        /// <param name="regionID"></param>
        /// <returns></returns>
        public static List<Edge<Region, Adjacency>> GetEdgesFromRegion(RegionID regionID)
        {

            // The graph's edges for the region are copied into a new list, so callers can iterate
            // or modify it freely. GetRegion supplies the shared table instance, which is the
            // object the graph stores.
            List<Edge<Region, Adjacency>> edgeList = new List<Edge<Region, Adjacency>>();

            Region region = GetRegion(regionID);

            foreach (Edge<Region, Adjacency> edge in europeEngulfedMapRegion.GetEdgesFrom(region))
            {
                edgeList.Add(edge);
            }

            return edgeList;

        }

        /// <summary>
        /// Returns the edge between the two regions scpecified by RegionID. Can be returned to edgeToReturn.
        /// Returns whether the operation was a success.
        /// </summary>
        /// <param name="edgeToReturn"></param>
        /// <param name="region1"></param>
        /// <param name="region2"></param>
        /// <returns></returns>
        public static bool GetEdge(ref Edge<Region, Adjacency> edgeToReturn, RegionID region1, RegionID region2)
        {

            // Returns the first edge reported for region1 that has region2 at either end. Testing
            // both ends means the match does not depend on which end the graph lists region1 at.
            foreach (Edge<Region, Adjacency> edge in GetEdgesFromRegion(region1))
            {
                if (edge.Start.RegionID == region2 || edge.End.RegionID == region2)
                {
                    edgeToReturn = edge;
                    return true;
                }
            }

            // When nothing matches, edgeToReturn is left exactly as the caller passed it.
            return false;
        }

        /// <summary>
        /// Returns the capital region for the country (i.e Paris for France).
        /// Will throw an InvalidOperationException if the country doesn't have a capital.
        /// </summary>
        /// <param name="country"></param>
        /// <returns></returns>
        public static RegionID GetCountryCapitalRegion(CountryID country)
        {
            switch(country)
            {
                // Latvia serves as the capital of all three Baltic regions.
                case CountryID.BalticStates:
                    return RegionID.Latvia;
                case CountryID.Belgium:
                    return RegionID.Belgium;
                case CountryID.Bulgaria:
                    return RegionID.Bulgaria;
                case CountryID.Denmark:
                    return RegionID.Denmark;
                case CountryID.Finland:
                    return RegionID.Helsinki;
                // France and FreeFrance share Paris, while VichyFrance maps to Lyon further down.
                case CountryID.France:
                case CountryID.FreeFrance:
                    return RegionID.Paris;
                case CountryID.Germany:
                    return RegionID.Berlin;
                case CountryID.GreatBritain:
                    return RegionID.London;
                case CountryID.Greece:
                    return RegionID.Athens;
                case CountryID.Hungary:
                    return RegionID.Budapest;
                case CountryID.Italy:
                    return RegionID.Rome;
                case CountryID.Netherlands:
                    return RegionID.TheNetherlands;
                case CountryID.Norway:
                    return RegionID.Oslo;
                case CountryID.Poland:
                    return RegionID.Warsaw;
                case CountryID.Portugal:
                    return RegionID.Portugal;
                case CountryID.Rumania:
                    return RegionID.Bucharest;
                case CountryID.Spain:
                    return RegionID.Madrid;
                case CountryID.Sweden:
                    return RegionID.Stockholm;
                case CountryID.Switzerland:
                    return RegionID.Switzerland;
                case CountryID.Turkey:
                    return RegionID.Ankara;
                case CountryID.USA:
                    return RegionID.USA;
                case CountryID.USSR:
                    return RegionID.Moscow;
                case CountryID.VichyFrance:
                    return RegionID.Lyon;
                case CountryID.Yugoslavia:
                    return RegionID.Belgrade;
                default:
                    // Only None and Neutral reach this branch, since every other CountryID has a
                    // case.
                    throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Returns whether or not the specified country is a major power
        /// </summary>
        /// <param name="country"></param>
        /// <returns></returns>
        public static bool IsMajorPower(CountryID country)
        {
            // France counts as a major power here, but VichyFrance and FreeFrance do not.
            switch(country)
            {
                case CountryID.GreatBritain:
                case CountryID.France:
                case CountryID.Germany:
                case CountryID.Italy:
                case CountryID.USA:
                case CountryID.USSR:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Returns true if the country is an axis minor power.
        /// </summary>
        /// <param name="country"></param>
        /// <returns></returns>
        public static bool IsAxisMinorPower(CountryID country)
        {
            // The same four countries that GetEquivalentSupportCountry maps to Germany.
            switch (country)
            {
                case CountryID.Finland:
                case CountryID.Hungary:
                case CountryID.Rumania:
                case CountryID.Bulgaria:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Returns whether a path exists between region 1 and region 2, for a specified connection validity function
        /// </summary>
        /// <param name="regionID1"></param>
        /// <param name="regionID2"></param>
        /// <param name="isValidConnection"></param>
        /// <returns></returns>
        public static bool PathExists(RegionID regionID1, RegionID regionID2, Graph<Region, Adjacency>.IsValidConnectionDelegate isValidConnection)
        {
            // Both IDs are turned into table instances first. The delegate decides, connection by
            // connection, whether an edge may be used, and the search itself runs in the graph.
            return europeEngulfedMapRegion.PathExists(GetRegion(regionID1), GetRegion(regionID2), isValidConnection);
        }

        /// <summary>
        /// Returns the paths between two regions
        /// </summary>
        /// <param name="regionID1"></param>
        /// <param name="regionID2"></param>
        /// <param name="isValidConnection"></param>
        /// <param name="isEquivalentPath"></param>
        /// <param name="endSearch"></param>
        /// <returns></returns>
        public static List<List<Region>> GetPaths(RegionID regionID1, RegionID regionID2, Graph<Region, Adjacency>.IsValidConnectionAndPathDelegate isValidConnection, Graph<Region,Adjacency>.IsEquivalentPathDelegate isEquivalentPath, Graph<Region, Adjacency>.EndSearhDelegate endSearch)
        {
            // Forwards to the graph's FindPath with the three caller-supplied delegates. The
            // result is a list of lists of regions, so a caller can receive several paths.
            return europeEngulfedMapRegion.FindPath(GetRegion(regionID1), GetRegion(regionID2), isValidConnection, isEquivalentPath, endSearch);
        }

        /// <summary>
        /// Returns whether two regions are adjacent.
        /// </summary>
        /// <param name="regionID1"></param>
        /// <param name="regionID2"></param>
        /// <returns></returns>
        public static bool AreRegionsAdjacent(RegionID regionID1, RegionID regionID2)
        {
            // Uses the same both-ends test as GetEdge but only reports whether a match exists.
            // Each call rebuilds the edge list through GetEdgesFromRegion.
            foreach (Edge<Region, Adjacency> edge in GetEdgesFromRegion(regionID1))
            {
                if (edge.Start.RegionID == regionID2 || edge.End.RegionID == regionID2)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the support country for the respective minor power. Germany = finland, hungary, rumania, bulgaria;
        /// USA = free france; nothing else
        /// </summary>
        /// <param name="country"></param>
        /// <returns></returns>
        public static CountryID GetEquivalentSupportCountry(CountryID country)
        {
            // Finland, Hungary, Rumania and Bulgaria map to Germany and FreeFrance to USA. Every
            // other country, including None and Neutral, is its own support country.
            switch(country)
            {
                case CountryID.Finland:
                case CountryID.Hungary:
                case CountryID.Rumania:
                case CountryID.Bulgaria:
                    return CountryID.Germany;
                case CountryID.FreeFrance:
                    return CountryID.USA;
            }
            return country;
        }

        /// <summary>
        /// Returns whether or not the given regions are adjacent, with the special Fortress battle rule for
        /// Gibraltar, Tobruk, Leningrad and Sevastopol.
        /// Will be false if the regions have enemy blocks etc.
        /// </summary>
        /// <param name="player"></param>
        /// <param name="gameInfoProvider"></param>
        /// <param name="regionID1"></param>
        /// <param name="regionID2"></param>
        /// <returns></returns>
        public static bool AreRegionsAdjacentWithFortressRule(GameController.playerType player, IGameStateInfoProvider gameInfoProvider, RegionID regionID1, RegionID regionID2)
        {
            // Plain adjacency is checked first; when it holds, the game state provider is never
            // consulted.
            if (MapInfo.AreRegionsAdjacent(regionID1, regionID2))
                return true;

            // Fortress given as the first region. Because the branch below is an else-if,
            // regionID2 is never tested as a fortress when regionID1 already is one.
            if (regionID1 == RegionID.Gibraltar ||
                regionID1 == RegionID.Tobruk || 
                regionID1 == RegionID.Leningrad || 
                regionID1 == RegionID.Sevastopol)
            {
                //check for enemy units
                bool attackerOccupied;
                // The player's side must control the fortress. Despite its name, attackerOccupied
                // tests who controls regionID1 through GetRegionControl, not whether any blocks
                // are in it.
                bool defenderOccupied;

                if (player == GameController.playerType.AxisPlayer)
                    attackerOccupied = gameInfoProvider.IsAxisCountry(gameInfoProvider.GetRegionControl(regionID1));
                else
                    attackerOccupied = gameInfoProvider.IsAlliedCountry(gameInfoProvider.GetRegionControl(regionID1));

                if (attackerOccupied)
                {

                    defenderOccupied = false;

                    // Crimea is only an initial value. The enclosing condition admits just the
                    // four fortress IDs, and the switch maps each of them.
                    RegionID defenderRegionID = RegionID.Crimea;

                    switch (regionID1)
                    {
                        // This mapping matches the single land link that InitialiseConnectionGraph
                        // gives each fortress.
                        case RegionID.Sevastopol: defenderRegionID = RegionID.Crimea; break;
                        case RegionID.Tobruk: defenderRegionID = RegionID.Marmarica; break;
                        case RegionID.Leningrad: defenderRegionID = RegionID.Novgorod; break;
                        case RegionID.Gibraltar: defenderRegionID = RegionID.Andalucia; break;
                    }

                    // Enemy blocks in the defender region: the Axis player looks at Allied blocks,
                    // and the Allied player looks at Axis blocks.
                    if (player == GameController.playerType.AxisPlayer)
                    {
                        defenderOccupied = (gameInfoProvider.GetRegionsAlliedBlockList( defenderRegionID).Count > 0);
                    }
                    else
                    {
                        defenderOccupied = (gameInfoProvider.GetRegionsAxisBlockList(defenderRegionID).Count > 0);
                    }

                    // The player's side must also control the defender region, and it must hold no
                    // enemy blocks. Adjacency is then judged from the defender region. Example:
                    // Axis holds Tobruk and Marmarica with no Allied blocks in Marmarica; Tobruk
                    // and Cyrenaica share no edge, so the result becomes
                    // AreRegionsAdjacent(Marmarica, Cyrenaica), backed by the Marmarica–Cyrenaica
                    // edge.
                    if ((player == GameController.playerType.AxisPlayer ? gameInfoProvider.IsAxisCountry(gameInfoProvider.GetRegionControl(defenderRegionID)) : gameInfoProvider.IsAlliedCountry(gameInfoProvider.GetRegionControl(defenderRegionID))) && !defenderOccupied )
                    {
                        return MapInfo.AreRegionsAdjacent(defenderRegionID, regionID2);
                    }

                }
            }

            else if (regionID2 == RegionID.Gibraltar ||
                regionID2 == RegionID.Tobruk ||
                regionID2 == RegionID.Leningrad ||
                regionID2 == RegionID.Sevastopol)
            {
                //check for enemy units
                bool attackerOccupied;
                bool defenderOccupied;

                // Mirror of the branch above with the fortress as regionID2. Control is read from
                // regionID2, and the final test pairs the defender region with regionID1.
                if (player == GameController.playerType.AxisPlayer)
                    attackerOccupied = gameInfoProvider.IsAxisCountry(gameInfoProvider.GetRegionControl(regionID2));
                else
                    attackerOccupied = gameInfoProvider.IsAlliedCountry(gameInfoProvider.GetRegionControl(regionID2));

                if (attackerOccupied)
                {
                    defenderOccupied = false;

                    RegionID defenderRegionID = RegionID.Crimea;

                    // Same fortress-to-defender mapping as in the first branch; Crimea is again
                    // only the initial value.
                    switch (regionID2)
                    {
                        case RegionID.Sevastopol: defenderRegionID = RegionID.Crimea; break;
                        case RegionID.Tobruk: defenderRegionID = RegionID.Marmarica; break;
                        case RegionID.Leningrad: defenderRegionID = RegionID.Novgorod; break;
                        case RegionID.Gibraltar: defenderRegionID = RegionID.Andalucia; break;
                    }

                    if (player == GameController.playerType.AxisPlayer)
                    {
                        defenderOccupied = (gameInfoProvider.GetRegionsAlliedBlockList(defenderRegionID).Count > 0);
                    }
                    else
                    {
                        defenderOccupied = (gameInfoProvider.GetRegionsAxisBlockList(defenderRegionID).Count > 0);
                    }

                    // The same two conditions as in the first branch. If either fails, control
                    // falls to the final false.
                    if ((player == GameController.playerType.AxisPlayer ? gameInfoProvider.IsAxisCountry(gameInfoProvider.GetRegionControl(defenderRegionID)) : gameInfoProvider.IsAlliedCountry(gameInfoProvider.GetRegionControl(defenderRegionID))) && !defenderOccupied)
                    {
                        return MapInfo.AreRegionsAdjacent(defenderRegionID, regionID1);
                    }

                }
            }

            // Reached when the regions share no edge and either neither is a fortress or the
            // control and block conditions fail.
            return false;
        }


        /// <summary>
        /// Returns a string of the adjective for the specified country
        /// </summary>
        /// <param name="country"></param>
        /// <returns></returns>
        public static string GetCountryAdjective(CountryID country)
        {
            // Covers the same 25 countries as GetCountryCapitalRegion. Each returns a fixed
            // display string.
            switch(country)
            {
                case CountryID.BalticStates:
                    return "Baltic";
                case CountryID.Belgium:
                    return "Belgium";
                case CountryID.Bulgaria:
                    return "Bulgarian";
                case CountryID.Denmark:
                    return "Danish";
                case CountryID.Finland:
                    return "Finnish";
                case CountryID.France:
                    return "French";
                case CountryID.FreeFrance:
                    return "Free French";
                case CountryID.Germany:
                    return "German";
                case CountryID.GreatBritain:
                    return "British";
                case CountryID.Greece:
                    return "Greek";
                case CountryID.Hungary:
                    return "Hungarian";
                case CountryID.Italy:
                    return "Italian";
                case CountryID.Netherlands:
                    return "Dutch";
                case CountryID.Norway:
                    return "Norwegian";
                case CountryID.Poland:
                    return "Polish";
                case CountryID.Portugal:
                    return "Portuguese";
                case CountryID.Rumania:
                    return "Romanian";
                case CountryID.Spain:
                    return "Spanish";
                case CountryID.Sweden:
                    return "Swedish";
                case CountryID.Switzerland:
                    return "Swiss";
                case CountryID.Turkey:
                    return "Turkish";
                case CountryID.USA:
                    return "American";
                case CountryID.USSR:
                    return "Soviet";
                case CountryID.VichyFrance:
                    return "Vichy French";
                case CountryID.Yugoslavia:
                    return "Yugoslavian";
                default:
                    // None and Neutral have no adjective and throw here, as they do in
                    // GetCountryCapitalRegion.
                    throw new InvalidOperationException();
            }
        }
    }
}
