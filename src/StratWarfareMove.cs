/*
 * Records one strategic warfare step: either a decision to bomb, intercept or launch rockets, or
 * the results of bombing, U-boat warfare or a V1 or V2 attack. Constructors and factories fill in
 * loss totals, some of them by summing per-cause breakdowns. ProcessMove applies results to the
 * shared GameState: it cuts WERPs by the hits, subtracts losses from air, U-boat and rocket
 * points, and withdraws strategic moves in proportion to the surviving force. Serialise and
 * Deserialise round-trip the move as a Move element, and GetMoveTreeNode renders it for a
 * TreeView.
 */
using System;
using System.Reflection;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using System.Drawing;

namespace EuropeEngulfed.NET
{
    internal class StratWarfareMove : Move
    {
        /// <summary>
        /// The four Do values are decisions, which ProcessMove ignores. The four Results values
        /// carry outcomes, which ProcessMove applies.
        /// </summary>
        public enum stratWarfareMoveType { DoStratBombing = 0, DoFighterIntercept, DoV1RocketAttack, DoV2RocketAttack, UBoatWarfareResults, StratBombingResults, V1RocketAttackResults, V2RocketAttackResults };

        /// <summary>
        /// Size of the attacking force. Depending on moveType, this one field holds bombers,
        /// U-boats or rockets.
        /// </summary>
        private int numBombersUBoatsRocketsAttack;

        /// <summary>
        /// Loss totals used by ProcessMove and the XML. When a breakdown constructor is used, each
        /// total is the sum of its breakdown fields declared below.
        /// </summary>
        private int numInterceptorsShotDown;
        private int numEscortsShotDown;
        private int numBombersUBoatsRocketsDestroyed;
        /// <summary>
        /// Raw hit count. ProcessMove either caps it and takes it off WERPs, or, for Overlord,
        /// turns it into an effect on German strategic moves.
        /// </summary>
        private int numStratWarfareHits;

        /// <summary>
        /// When set on an Allied results move, ProcessMove records the hits as an effect on German
        /// strategic moves instead of reducing German WERPs.
        /// </summary>
        private bool operationOverlord;

        private stratWarfareMoveType moveType;

        /// <summary>
        /// Whose results these are. ProcessMove treats AlliedPlayer as Allied bombing of Germany
        /// and every other value as Axis attacks on Britain.
        /// </summary>
        private GameController.playerType player;

        /// <summary>
        /// Returns the attack count for every move type, not only for rocket moves.
        /// </summary>
        public int NumRocketsLaunched
        {
            get { return numBombersUBoatsRocketsAttack; }
        }

        /// <summary>
        /// Per-cause breakdowns. They stay 0 unless a breakdown constructor or an XML attribute
        /// sets them.
        /// </summary>
        public int NumInterceptorsShotDownByEscorts
        {
            get { return numInterceptorsShotDownByEscorts; }
        }
        public int NumInterceptorsShotDownByBombers
        {
            get { return numInterceptorsShotDownByBombers; }
        }
        public int NumBombersShotDownByFlak
        {
            get { return numBombersShotDownByFlak; }
        }
        public int NumBombersShotDownByInterceptors
        {
            get { return numBombersShotDownByInterceptors; }
        }

        public int InterceptorsShotDown
        {
            get { return numInterceptorsShotDown; }
        }

        public int EscortsShotDown
        {
            get { return numEscortsShotDown; }
        }

        /// <summary>
        /// Returns the destroyed total for every move type, including U-boats and rockets.
        /// </summary>
        public int BombersShotDown
        {
            get { return numBombersUBoatsRocketsDestroyed; }
        }

        /// <summary>
        /// Uncapped hits. ProcessMove applies its own limits.
        /// </summary>
        public int WERPHits
        {
            get { return numStratWarfareHits; }
        }

        public bool OperationOverlord
        {
            get { return operationOverlord; }
            set { operationOverlord = value; }
        }

        /// <summary>
        /// Field initialisers run before any constructor body, so the values the breakdown
        /// constructors assign after chaining are the ones that remain.
        /// </summary>
        private int numInterceptorsShotDownByEscorts = 0;
        private int numInterceptorsShotDownByBombers = 0;
        private int numBombersShotDownByFlak = 0;
        private int numBombersShotDownByInterceptors = 0;

        /// <summary>
        /// Sets only the attack size, leaving every result at 0 and operationOverlord false.
        /// Deserialise uses this constructor and then fills in the results.
        /// </summary>
        public StratWarfareMove(GameTurn.GameDate gameDate, GameTurn.GamePhase gamePhase, GameController.playerType player,
            stratWarfareMoveType moveType, int numBombersUBoatsRocketsAttack)
            : base(gameDate, gamePhase, GameTurn.GameSubPhase.StrategicWarfare)
        {
            this.moveType = moveType;
            this.numBombersUBoatsRocketsAttack = numBombersUBoatsRocketsAttack;
            this.player = player;

            this.numBombersUBoatsRocketsDestroyed = 0;
            this.numEscortsShotDown = 0;
            this.numInterceptorsShotDown = 0;
            this.numStratWarfareHits = 0;
        }

        /// <summary>
        /// Takes the totals directly. The breakdown fields stay 0, and operationOverlord is reset
        /// to false.
        /// </summary>
        public StratWarfareMove(GameTurn.GameDate gameDate, GameTurn.GamePhase gamePhase, GameController.playerType player,
            stratWarfareMoveType moveType, int numBombersBoatsRocketsAttack, int numBombersUBoatsRocketsDestroyed,
            int numEscortsShotDown, int numInterceptorsShotDown, int numStratWarfareHits)
            : base(gameDate, gamePhase, GameTurn.GameSubPhase.StrategicWarfare)
        {
            this.moveType = moveType;
            this.numBombersUBoatsRocketsAttack = numBombersBoatsRocketsAttack;
            this.player = player;

            this.numBombersUBoatsRocketsDestroyed = numBombersUBoatsRocketsDestroyed;
            this.numEscortsShotDown = numEscortsShotDown;
            this.numInterceptorsShotDown = numInterceptorsShotDown;
            this.numStratWarfareHits = numStratWarfareHits;

            operationOverlord = false;
        }

        /// <summary>
        /// Sums the two bomber-loss causes into the total and passes 0 escorts and 0 interceptors.
        /// For example, 2 lost to flak and 3 to interceptors gives BombersShotDown 5, with 2 and 3
        /// kept in the breakdown.
        /// </summary>
        public StratWarfareMove(GameTurn.GameDate gameDate, GameTurn.GamePhase gamePhase, GameController.playerType player,
            stratWarfareMoveType moveType, int numBombersBoatsRocketsAttack, int numBombersShotDownByFlak,
            int numBombersShotDownByInterceptors, int numStratWarfareHits)
            : this(gameDate, gamePhase, player, moveType, numBombersBoatsRocketsAttack,
                   (numBombersShotDownByFlak + numBombersShotDownByInterceptors), 0, 0, numStratWarfareHits)
        {
            this.numBombersShotDownByFlak = numBombersShotDownByFlak;
            this.numBombersShotDownByInterceptors = numBombersShotDownByInterceptors;
        }

        /// <summary>
        /// Sums both bomber-loss causes and both interceptor-loss causes before chaining. For
        /// example, 1 interceptor lost to escorts and 2 to bombers gives InterceptorsShotDown 3.
        /// </summary>
        public StratWarfareMove(GameTurn.GameDate gameDate, GameTurn.GamePhase gamePhase, GameController.playerType player,
            stratWarfareMoveType moveType, int numBombersBoatsRocketsAttack, int numBombersShotDownByFlak,
            int numBombersShotDownByInterceptors, int numEscortsShotDown, int numInterceptorsShotDownByEscorts,
            int numInterceptorsShotDownByBombers, int numStratWarfareHits)
            : this(gameDate, gamePhase, player, moveType, numBombersBoatsRocketsAttack,
                   (numBombersShotDownByFlak + numBombersShotDownByInterceptors), numEscortsShotDown,
                   (numInterceptorsShotDownByEscorts + numInterceptorsShotDownByBombers), numStratWarfareHits)
        {
            this.numBombersShotDownByFlak = numBombersShotDownByFlak;
            this.numBombersShotDownByInterceptors = numBombersShotDownByInterceptors;
            this.numInterceptorsShotDownByBombers = numInterceptorsShotDownByBombers;
            this.numInterceptorsShotDownByEscorts = numInterceptorsShotDownByEscorts;
        }

        /// <summary>
        /// U-boat results are recorded as the Axis player's, in the Allied phase, with
        /// numSubsDestroyed as the destroyed total and no air losses.
        /// </summary>
        public static StratWarfareMove CreateNewSubWarfareResultsMove (GameTurn.GameDate gameDate, int numSubs,
            int numSubsDestroyed, int numStratWarfareHits)
        {
            return new StratWarfareMove(gameDate, GameTurn.GamePhase.AlliedPlayerTurn, GameController.playerType.AxisPlayer,
                stratWarfareMoveType.UBoatWarfareResults, numSubs, numSubsDestroyed, 0, 0,
                numStratWarfareHits);
        }

        /// <summary>
        /// Uses the totals constructor, so the breakdown fields stay 0. The Overlord flag is set
        /// afterwards because that constructor resets it to false.
        /// </summary>
        public static StratWarfareMove CreateNewStratBombingResultsMove(GameTurn.GameDate gameDate, GameTurn.GamePhase gamePhase,
            GameController.playerType player, int numBombers, int numBombersDestroyed, int numEscortsShotDown, int numInterceptorsShotDown, 
            int numStratWarfareHits, bool operationOverlord)
        {
            StratWarfareMove stratWarfareMove =  new StratWarfareMove(gameDate, gamePhase, player, stratWarfareMoveType.StratBombingResults,
                numBombers, numBombersDestroyed, numEscortsShotDown, numInterceptorsShotDown, numStratWarfareHits);

            stratWarfareMove.operationOverlord = operationOverlord;

            return stratWarfareMove;
        }

        /// <summary>
        /// Chains to the four-count constructor, so the destroyed total is the flak count plus the
        /// fighter count. For example, 2 and 1 give 3.
        /// </summary>
        public static StratWarfareMove CreateNewV1RocketResultsMove(GameTurn.GameDate gameDate, int V1Rockets, int V1Destroyed,
            int numStratWarfareHits, int numV1sDestroyedByFlak, int numV1sDestroyedByFighters)
        {
            return new StratWarfareMove(gameDate, GameTurn.GamePhase.AlliedPlayerTurn, GameController.playerType.AxisPlayer,
                stratWarfareMoveType.V1RocketAttackResults, V1Rockets, numV1sDestroyedByFlak, numV1sDestroyedByFighters,
                numStratWarfareHits);
        }

        /// <summary>
        /// Passes two zeros as the loss causes, so the destroyed total is 0 and ProcessMove takes
        /// nothing off the V2 level.
        /// </summary>
        public static StratWarfareMove CreateNewV2RocketResultsMove(GameTurn.GameDate gameDate, int V2Rockets, int V2Destroyed,
            int numStratWarfareHits)
        {
            return new StratWarfareMove(gameDate, GameTurn.GamePhase.AlliedPlayerTurn, GameController.playerType.AxisPlayer,
                stratWarfareMoveType.V2RocketAttackResults, V2Rockets, 0, 0,
                numStratWarfareHits);
        }

        /// <summary>
        /// True for the four Do types, which ProcessMove skips.
        /// </summary>
        public bool IsDecisionMove()
        {
            return (moveType == stratWarfareMoveType.DoStratBombing || moveType == stratWarfareMoveType.DoFighterIntercept ||
                    moveType == stratWarfareMoveType.DoV1RocketAttack || moveType == stratWarfareMoveType.DoV2RocketAttack);
        }

        /// <summary>
        /// Matches only the V1 results type, not the DoV1RocketAttack decision.
        /// </summary>
        public bool IsV1Move()
        {
            return (moveType == stratWarfareMoveType.V1RocketAttackResults);
        }

        /// <summary>
        /// Matches only the V2 results type, not the DoV2RocketAttack decision.
        /// </summary>
        public bool IsV2Move()
        {
                return (moveType == stratWarfareMoveType.V2RocketAttackResults);
        }

        /// <summary>
        /// Sums the resource points of the country's own home land regions still held by its side,
        /// then halves the sum with integer division. The side is Axis for Germany and Allied for
        /// any other country. For example, 7 + 4 = 11 gives a cap of 5, and no qualifying region
        /// gives 0.
        /// </summary>
        private int GetMaxBombingDamage(GameState gameState, MapInfo.CountryID country)
        {
            int maxDamage = 0;

            foreach (MapInfo.RegionID regionID in Enum.GetValues(typeof(MapInfo.RegionID)))
            {
                if (MapInfo.IsLandRegion(regionID))
                {
                    bool changeRequired;

                    if (country == MapInfo.CountryID.Germany)
                        changeRequired = (gameState.IsAxisCountry(gameState.GetRegionCountryControl(regionID)));
                    else
                        changeRequired = (gameState.IsAlliedCountry(gameState.GetRegionCountryControl(regionID)));

                    if (changeRequired)
                    {
                        LandRegion region = (LandRegion)(MapInfo.GetRegion(regionID));

                        // Only home regions originally belonging to the target country count, so
                        // conquered territory adds nothing to the cap.
                        if (region.HomeRegion && region.OriginalCountry == country &&
                            region.ResourcePoints != 0)
                            maxDamage += (int)region.ResourcePoints;
                    }
                }
            }

            return (maxDamage / 2);

        }

        protected override void ProcessMove(GameState gameState)
        {
            // Decision moves only record a choice and change no state.
            if (!IsDecisionMove())
            {
                if (player == GameController.playerType.AlliedPlayer)
                {
                    if (operationOverlord)
                    {
                        // Overlord results replace the WERP damage: the hits become the effect on
                        // German strategic moves, capped at 7. For example, 9 hits record 7.
                        gameState.LastTurnOperationOverlordLaunched = true;

                        gameState.OperationOverlordEffectOnGermanStratMoves = WERPHits;
                     
                        if (gameState.OperationOverlordEffectOnGermanStratMoves > 7)
                            gameState.OperationOverlordEffectOnGermanStratMoves = 7;
                    }
                    else
                    {
                        // Damage to German WERPs is capped at half the German home resource points
                        // still held by the Axis. For example, 9 hits against a cap of 5 removes
                        // 5.
                        int maxBombingDamage = GetMaxBombingDamage(gameState, MapInfo.CountryID.Germany);
                        int totalDamage = WERPHits;

                        if (totalDamage > maxBombingDamage)
                            totalDamage = maxBombingDamage;
                      
                        gameState.CurrentGermanWERPs -= totalDamage;
                    }

                    // Air losses apply whether or not Overlord was launched. The counts are cast
                    // to uint to match the point fields.
                    gameState.GermanFighterPoints -= (uint)InterceptorsShotDown;
                    gameState.WesternAlliedFighterPoints -= (uint)EscortsShotDown;
                    gameState.WesternAlliedBomberPoints -= (uint)BombersShotDown;

                    // Bomber points left after losses decide how many German strategic moves are
                    // withdrawn. Clear or LightMud weather gives one per 5 points; any other
                    // weather gives one per 10. For example, 23 points give 4 or 2.
                    if (gameState.CurrentWesternZoneWeather == GameState.Weather.Clear ||
                        gameState.CurrentWesternZoneWeather == GameState.Weather.LightMud)
                    {
                        int withdrawalMoves = (int)gameState.WesternAlliedBomberPoints / 5;

                        for (int i = 0; i < withdrawalMoves; i ++)
                        {
                            // Withdrawal stops once Germany has a single strategic move left, so
                            // at least one is kept. Each move taken is counted in
                            // StratWarfareEffectOnGermanStratMoves.
                            if (gameState.GetNumStratMovesForCountry(MapInfo.CountryID.Germany) > 1)
                            {
                                gameState.SpendStratMoveForCountry(MapInfo.CountryID.Germany);

                                gameState.StratWarfareEffectOnGermanStratMoves++;
                            }
                            else
                                break;
                        }
                    }
                    else
                    {
                        // Same loop as above, using the larger divisor for worse weather.
                        int withdrawalMoves = (int)gameState.WesternAlliedBomberPoints / 10;

                        for (int i = 0; i < withdrawalMoves; i++)
                        {
                            if (gameState.GetNumStratMovesForCountry(MapInfo.CountryID.Germany) > 1)
                            {
                                gameState.SpendStratMoveForCountry(MapInfo.CountryID.Germany);

                                gameState.StratWarfareEffectOnGermanStratMoves++;
                            }
                            else
                                break;
                        }
                    }
                }
                else
                {
                    // Axis results against Britain. Move types not listed here change nothing.
                    if (moveType == stratWarfareMoveType.StratBombingResults)
                    {
                        // German bombing of Britain is capped the same way, at half of Britain's
                        // home resource points still held by the Allies.
                        int maxBombingDamage = GetMaxBombingDamage(gameState, MapInfo.CountryID.GreatBritain);
                        int totalDamage = WERPHits;

                        if (totalDamage > maxBombingDamage)
                            totalDamage = maxBombingDamage;

                        gameState.CurrentUKWERPs -= totalDamage;

                        // Roles are reversed from the Allied branch: interceptors here are Western
                        // Allied fighters, and escorts are German fighters.
                        gameState.WesternAlliedFighterPoints -= (uint)InterceptorsShotDown;
                        gameState.GermanFighterPoints -= (uint)EscortsShotDown;
                        gameState.GermanBomberPoints -= (uint)BombersShotDown;
                    }
                    else if (moveType == stratWarfareMoveType.UBoatWarfareResults)
                    {
                        // U-boat hits reduce UK WERPs without any cap.
                        gameState.CurrentUKWERPs -= WERPHits;

                        gameState.UBOATPoints -= (uint)numBombersUBoatsRocketsDestroyed;

                        // One withdrawal round per 20 U-boat points left after losses. For
                        // example, 45 points give 2 rounds.
                        int withdrawalMoves = (int)gameState.UBOATPoints / 20;

                        for (int i = 0; i < withdrawalMoves; i++)
                        {
                            // Each round first takes a USA move if more than one remains, then a
                            // British move. Only British moves are counted, and the loop ends as
                            // soon as Britain is down to one.
                            if (gameState.GetNumStratMovesForCountry(MapInfo.CountryID.USA) > 1)
                            {
                                gameState.SpendStratMoveForCountry(MapInfo.CountryID.USA);
                            }

                            if (gameState.GetNumStratMovesForCountry(MapInfo.CountryID.GreatBritain) > 1)
                            {
                                gameState.SpendStratMoveForCountry(MapInfo.CountryID.GreatBritain);

                                gameState.StratWarfareEffectOnWAlliesStratMoves++;
                            }
                            else
                                break;
                        }
                    }
                    else if (moveType == stratWarfareMoveType.V1RocketAttackResults)
                    {
                        // Rocket hits reduce UK WERPs without a cap, and destroyed rockets come
                        // off the matching rocket level.
                        gameState.CurrentUKWERPs -= WERPHits;

                        gameState.V1ROCKETLevel -= (uint)numBombersUBoatsRocketsDestroyed;
                    }
                    else if (moveType == stratWarfareMoveType.V2RocketAttackResults)
                    {
                        gameState.CurrentUKWERPs -= WERPHits;

                        gameState.V2ROCKETLevel -= (uint)numBombersUBoatsRocketsDestroyed;
                    }
                }
            }
        }

        /*
         * No real legality here unless we wanted to add in extra validation for full strategic
         * bombing allocation, too much pain, too little gain.
         */
        public override bool IsLegal(IGameStateInfoProvider gameStateInfoProvider, ref string ruleString)
        {
            return true;
        }

        /// <summary>
        /// Writes every count as an attribute of a Move element, with the turn as a child element.
        /// Type holds the runtime type name, which Deserialise matches to pick this class.
        /// </summary>
        public override XmlNode Serialise(XmlDocument xml)
        {

            XmlNode moveNode = xml.CreateElement("Move");

            XmlAttribute typeAttribute = xml.CreateAttribute("Type");

            XmlAttribute numBombersUBoatsRocketsAttackAttribute = xml.CreateAttribute("numBombersUBoatsRocketsAttack");

            XmlAttribute numInterceptorsShotDownAttribute = xml.CreateAttribute("numInterceptorsShotDown");

            XmlAttribute numEscortsShotDownAttribute = xml.CreateAttribute("numEscortsShotDown");

            XmlAttribute numBombersUBoatsRocketsDestroyedAttribute = xml.CreateAttribute("numBombersUBoatsRocketsDestroyed");

            XmlAttribute numStratWarfareHitsAttribute = xml.CreateAttribute("numStratWarfareHits");

            XmlAttribute operationOverlordAttribute = xml.CreateAttribute("operationOverlord");

            XmlAttribute moveTypeAttribute = xml.CreateAttribute("moveType");

            XmlAttribute playerAttribute = xml.CreateAttribute("player");
           
            
            XmlAttribute numInterceptorsShotDownByEscortsAttribute = xml.CreateAttribute("numInterceptorsShotDownByEscorts");
            XmlAttribute numInterceptorsShotDownByBombersAttribute = xml.CreateAttribute("numInterceptorsShotDownByBombers");
            XmlAttribute numBombersShotDownByFlakAttribute = xml.CreateAttribute("numBombersShotDownByFlak");
            XmlAttribute numBombersShotDownByInterceptorsAttribute = xml.CreateAttribute("numBombersShotDownByInterceptors");
            

            // gameTurn comes from the base Move. Its sub-phase is written too, but Deserialise
            // uses only its date and phase.
            moveNode.AppendChild(gameTurn.Serialise(xml));

            typeAttribute.Value = this.GetType().ToString();

            numBombersUBoatsRocketsAttackAttribute.Value = numBombersUBoatsRocketsAttack.ToString();

            numInterceptorsShotDownAttribute.Value = numInterceptorsShotDown.ToString();

            numEscortsShotDownAttribute.Value = numEscortsShotDown.ToString();

            numBombersUBoatsRocketsDestroyedAttribute.Value = numBombersUBoatsRocketsDestroyed.ToString();

            numStratWarfareHitsAttribute.Value = numStratWarfareHits.ToString();

            // bool.ToString writes True or False, both of which bool.Parse accepts on load.
            operationOverlordAttribute.Value = operationOverlord.ToString();

            // Enums are written as names rather than numbers, so Deserialise parses them by name.
            moveTypeAttribute.Value = Enum.GetName(moveType.GetType(), moveType);

            playerAttribute.Value = Enum.GetName(player.GetType(), player);

            /*
             * Back 25/02/2006 to allow for save game compatibility
             */
            

            numInterceptorsShotDownByEscortsAttribute.Value = numInterceptorsShotDownByEscorts.ToString();
            numInterceptorsShotDownByBombersAttribute.Value = numInterceptorsShotDownByBombers.ToString();
            numBombersShotDownByFlakAttribute.Value = numBombersShotDownByFlak.ToString();
            numBombersShotDownByInterceptorsAttribute.Value = numBombersShotDownByInterceptors.ToString();
            

            moveNode.Attributes.Append(typeAttribute);
            moveNode.Attributes.Append(numBombersUBoatsRocketsAttackAttribute);
            moveNode.Attributes.Append(numInterceptorsShotDownAttribute);
            moveNode.Attributes.Append(numEscortsShotDownAttribute);
            moveNode.Attributes.Append(numBombersUBoatsRocketsDestroyedAttribute);
            moveNode.Attributes.Append(numStratWarfareHitsAttribute);
            moveNode.Attributes.Append(operationOverlordAttribute);
            moveNode.Attributes.Append(moveTypeAttribute);
            moveNode.Attributes.Append(playerAttribute);

            
            moveNode.Attributes.Append(numInterceptorsShotDownByEscortsAttribute);
            moveNode.Attributes.Append(numInterceptorsShotDownByBombersAttribute);
            moveNode.Attributes.Append(numBombersShotDownByFlakAttribute);
            moveNode.Attributes.Append(numBombersShotDownByInterceptorsAttribute);

            return moveNode;


        }

        /// <summary>
        /// The Type attribute is read before the node name is checked. A node lacking that
        /// attribute throws a NullReferenceException instead of reaching the
        /// InvalidOperationException below.
        /// </summary>
        public static Move Deserialise (XmlNode node)
        {
            if (node.Attributes["Type"].Value == typeof(StratWarfareMove).ToString() &&
                node.Name == "Move")
            {
                // Only date and phase come from the saved turn. The constructor fixes the
                // sub-phase to StrategicWarfare.
                GameTurn deseriliasedGameTurn = GameTurn.Deserialise(node.SelectSingleNode("GameTurn"));

                // Built with the attack-only constructor, after which the totals and the Overlord
                // flag are overwritten from attributes. Each parse throws on a missing or
                // malformed attribute.
                StratWarfareMove resultMove = new StratWarfareMove(deseriliasedGameTurn.CurrentGameDate,
                    deseriliasedGameTurn.CurrentGamePhase, (GameController.playerType)Enum.Parse(typeof(GameController.playerType), node.Attributes["player"].Value),
                    (stratWarfareMoveType)Enum.Parse(typeof(stratWarfareMoveType), node.Attributes["moveType"].Value), 
                    int.Parse(node.Attributes["numBombersUBoatsRocketsAttack"].Value));

                resultMove.numInterceptorsShotDown = int.Parse(node.Attributes["numInterceptorsShotDown"].Value);
                resultMove.numEscortsShotDown = int.Parse(node.Attributes["numEscortsShotDown"].Value);
                resultMove.numBombersUBoatsRocketsDestroyed =int.Parse(node.Attributes["numBombersUBoatsRocketsDestroyed"].Value);
                resultMove.numStratWarfareHits = int.Parse(node.Attributes["numStratWarfareHits"].Value);
                resultMove.operationOverlord = bool.Parse(node.Attributes["operationOverlord"].Value);

                /*
                 * Back 25/02/2006 to allow for save game compatibility
                 */

                
                if (node.Attributes["numInterceptorsShotDownByEscorts"] != null)
                    resultMove.numInterceptorsShotDownByEscorts = int.Parse(node.Attributes["numInterceptorsShotDownByEscorts"].Value);

                // As with the escort breakdown above, each breakdown attribute is optional, and an
                // absent one leaves its field at 0.
                if (node.Attributes["numInterceptorsShotDownByBombers"] != null)
                    resultMove.numInterceptorsShotDownByBombers = 
                        int.Parse(node.Attributes["numInterceptorsShotDownByBombers"].Value);

                if (node.Attributes["numBombersShotDownByFlak"] != null)
                    resultMove.numBombersShotDownByFlak = int.Parse(node.Attributes["numBombersShotDownByFlak"].Value);

                if (node.Attributes["numBombersShotDownByInterceptors"] != null)
                    resultMove.numBombersShotDownByInterceptors = 
                        int.Parse(node.Attributes["numBombersShotDownByInterceptors"].Value);
                

                return resultMove;
            }
            else
                throw new InvalidOperationException();
        }

        /// <summary>
        /// Decision moves get a plain text node. Each results move adds its image to the tree's
        /// ImageList once, under a fixed key, and uses that index for both the normal and the
        /// selected image. The tree view must already have an ImageList.
        /// </summary>
        public override TreeNode GetMoveTreeNode(TreeView treeView)
        {
            Assembly a = Assembly.GetExecutingAssembly();
            Stream germanUBootPointsStream, germanV1PointsStream, germanV2PointsStream; 
            Bitmap germanV1PointsBitmap, germanV2PointsBitmap, germanUBootPointsBitmap;

            switch (moveType)
            {
                case StratWarfareMove.stratWarfareMoveType.DoFighterIntercept:
                    return new TreeNode("Fighter interception initiated");
                case StratWarfareMove.stratWarfareMoveType.DoStratBombing:
                    return new TreeNode("Strategic bombing initiated");
                case StratWarfareMove.stratWarfareMoveType.DoV1RocketAttack:
                    return new TreeNode("V1 Rocket Attack initiated");
                case StratWarfareMove.stratWarfareMoveType.DoV2RocketAttack:
                    return new TreeNode("V2 Rocket Attack initiated");
                case StratWarfareMove.stratWarfareMoveType.StratBombingResults:

                    // The player decides which bomber image key is registered and shown.
                    if (player == GameController.playerType.AxisPlayer)
                    {
                        if (!treeView.ImageList.Images.ContainsKey("WALLIEDBOMBERIMAGE"))
                        {
                            treeView.ImageList.Images.Add("WALLIEDBOMBERIMAGE", PlayingPieceGraphics.GetWesternAlliedBomberImage());
                        }

                        return new TreeNode(numStratWarfareHits.ToString()+ " bombing hits with " +  numEscortsShotDown.ToString() +
                            " escorts shot down, " + numInterceptorsShotDown.ToString() + " interceptors show down and " +
                            numBombersUBoatsRocketsDestroyed.ToString() + "bombers shot down", treeView.ImageList.Images.IndexOfKey("WALLIEDBOMBERIMAGE"),
                            treeView.ImageList.Images.IndexOfKey("WALLIEDBOMBERIMAGE"));
                    }
                    else
                    {
                        if (!treeView.ImageList.Images.ContainsKey("GERMANBOMBERIMAGE"))
                        {
                            treeView.ImageList.Images.Add("GERMANBOMBERIMAGE", PlayingPieceGraphics.GetGermanBomberImage());
                        }

                        return new TreeNode(numStratWarfareHits.ToString() + " bombing hits with " +  numEscortsShotDown.ToString() +
                            " escorts shot down, " + numInterceptorsShotDown.ToString() + " interceptors show down and " +
                            numBombersUBoatsRocketsDestroyed.ToString() + "bombers shot down", treeView.ImageList.Images.IndexOfKey("GERMANBOMBERIMAGE"),
                            treeView.ImageList.Images.IndexOfKey("GERMANBOMBERIMAGE"));
                    }
                case StratWarfareMove.stratWarfareMoveType.UBoatWarfareResults:

                    if (!treeView.ImageList.Images.ContainsKey("UBOATIMAGE"))
                    {
                        // The U-boat, V1 and V2 images come from bitmaps embedded in this assembly
                        // and are loaded only the first time their key is needed.
                        germanUBootPointsStream = a.GetManifestResourceStream("EuropeEngulfed.NET.Resources.GermanUBoatPoints.bmp");
                        germanUBootPointsBitmap = (Bitmap)Image.FromStream(germanUBootPointsStream);

                        treeView.ImageList.Images.Add("UBOATIMAGE", germanUBootPointsBitmap);

                        germanUBootPointsStream.Dispose();
                    }

                    return new TreeNode(numStratWarfareHits.ToString()+ " WERPs reduction from U-Boat Warfare and " +  
                        numBombersUBoatsRocketsDestroyed.ToString() + "U-Boats destroyed", treeView.ImageList.Images.IndexOfKey("UBOATIMAGE"),
                        treeView.ImageList.Images.IndexOfKey("UBOATIMAGE"));
                case StratWarfareMove.stratWarfareMoveType.V1RocketAttackResults:

                    if (!treeView.ImageList.Images.ContainsKey("V1IMAGE"))
                    {
                        
                        germanV1PointsStream = a.GetManifestResourceStream("EuropeEngulfed.NET.Resources.GermanV1Points.bmp");
                        germanV1PointsBitmap = (Bitmap)Image.FromStream(germanV1PointsStream);

                        treeView.ImageList.Images.Add("V1IMAGE", germanV1PointsBitmap);

                        germanV1PointsStream.Dispose();
                    }

                    return new TreeNode(numStratWarfareHits.ToString() + " bombing hits from " +
                        numBombersUBoatsRocketsDestroyed.ToString() + " V1s launched",
                        treeView.ImageList.Images.IndexOfKey("V1IMAGE"),
                        treeView.ImageList.Images.IndexOfKey("V1IMAGE"));

                case StratWarfareMove.stratWarfareMoveType.V2RocketAttackResults:

                    if (!treeView.ImageList.Images.ContainsKey("V2IMAGE"))
                    {
                        germanV2PointsStream = a.GetManifestResourceStream("EuropeEngulfed.NET.Resources.GermanV2Points.bmp");
                        germanV2PointsBitmap = (Bitmap)Image.FromStream(germanV2PointsStream);

                        treeView.ImageList.Images.Add("V2IMAGE", germanV2PointsBitmap);

                        germanV2PointsStream.Dispose();
                    }

                    return new TreeNode(numStratWarfareHits.ToString() + " bombing hits from " +
                        numBombersUBoatsRocketsDestroyed.ToString() + " V2s launched",
                        treeView.ImageList.Images.IndexOfKey("V2IMAGE"),
                        treeView.ImageList.Images.IndexOfKey("V2IMAGE"));
            }

            // Reached only by a move type that has no case above.
            throw new InvalidOperationException();
        }

#region INetworkMessageHandling methods
        /// <summary>
        /// Returns the same text for every move type.
        /// </summary>
        public override string GetStringForNetworkMessage()
        {
            return "Strategic Warfare Completed";
        }
#endregion
    }
}
