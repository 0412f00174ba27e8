using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Xml;

namespace EuropeEngulfed.NET
{
    /// <summary>
    /// Moves one block or ground support unit by land from its region to an adjacent one. It is
    /// used for ordinary and breakthrough operational movement (including the double move of
    /// armour and cavalry through an in-between region), retreat before combat, reinforcing a
    /// battle, counterattacks and fortress overstack.
    /// </summary>
    class MovePieceOperationalMove : OperationalMove
    {
        //storage variables
        PlayingPiece pieceMoved;
        MapInfo.RegionID regionMovedFrom;
        MapInfo.RegionID regionMovedTo;
        /// <summary>
        /// Only meaningful when doubleMove is true; a single move stores its starting region here.
        /// </summary>
        MapInfo.RegionID inBetweenRegion;
        bool doubleMove = false;
        bool retreatBeforeCombat = false;

        /// <summary>
        /// The regions Rule 9.25 lets the Soviets occupy once Poland is conquered, before Germany
        /// and the USSR are at war.
        /// </summary>
        static readonly MapInfo.RegionID[] brestLitovskTreatyZones = new MapInfo.RegionID[6] {
            MapInfo.RegionID.Estonia, MapInfo.RegionID.Latvia, MapInfo.RegionID.Lithuania,
            MapInfo.RegionID.BrestLitovsk, MapInfo.RegionID.Lvov, MapInfo.RegionID.Bessarabia };

        /// <summary>
        /// A move to an adjacent region; retreat marks a retreat before combat, which needs no
        /// rearguard.
        /// </summary>
        public MovePieceOperationalMove(GameTurn.GameDate gameDate, GameTurn.GamePhase gamePhase, GameTurn.GameSubPhase gameSubPhase,
            PlayingPiece pieceMoved, MapInfo.RegionID regionMovedFrom, MapInfo.RegionID regionMovedTo, bool retreat)
            : base(gameDate, gamePhase, gameSubPhase)
        {
            this.pieceMoved = pieceMoved;
            this.regionMovedFrom = regionMovedFrom;
            this.regionMovedTo = regionMovedTo;
            this.inBetweenRegion = regionMovedFrom;
            this.retreatBeforeCombat = retreat;
        }

        /// <summary>
        /// A double move from regionMovedFrom through inBetweenRegion to regionMovedTo.
        /// </summary>
        public MovePieceOperationalMove(GameTurn.GameDate gameDate, GameTurn.GamePhase gamePhase, GameTurn.GameSubPhase gameSubPhase,
            PlayingPiece pieceMoved, MapInfo.RegionID regionMovedFrom, MapInfo.RegionID inBetweenRegion, MapInfo.RegionID regionMovedTo)
            : base(gameDate, gamePhase, gameSubPhase)
        {
            this.pieceMoved = pieceMoved;
            this.regionMovedFrom = regionMovedFrom;
            this.regionMovedTo = regionMovedTo;
            this.inBetweenRegion = inBetweenRegion;
            this.doubleMove = true;
        }

        public PlayingPiece PieceMoved
        {
            get { return pieceMoved; }
        }

        public MapInfo.RegionID RegionMovedFrom
        {
            get { return regionMovedFrom; }
        }

        public MapInfo.RegionID RegionMovedTo
        {
            get { return regionMovedTo; }
        }

        public MapInfo.RegionID InBetweenRegion
        {
            get { return inBetweenRegion; }
        }

        public bool DoubleMove
        {
            get { return doubleMove; }
        }

        public bool BreakThroughMove
        {
            set { breakThroughMove = value; }
        }

        /// <summary>
        /// Applies this move to a copy of a region's block list: a copy of the piece, marked as
        /// moved, is added in regionMovedTo and the first equal block is removed from
        /// regionMovedFrom. A piece only passes through the in-between region of a double move.
        /// </summary>
        public void ProcessBlockListModification(List<Block> listToModify, MapInfo.RegionID region)
        {
            if (pieceMoved is Block)
            {
                if (regionMovedTo == region)
                {
                    Block newBlock = ((Block)pieceMoved).Copy();
                    newBlock.Moved = true;
                    listToModify.Add(newBlock);
                }
                else if (regionMovedFrom == region)
                {
                    // The loop breaks as soon as it removes a block, since changing a List inside
                    // foreach makes the next step throw.
                    foreach (Block block in listToModify)
                    {
                        if (block.Equals((Block)pieceMoved))
                        {
                            listToModify.Remove(block);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The same as the block version, but for ground support units.
        /// </summary>
        public void ProcessGSUListModification(List<GroundSupportUnit> listToModify, MapInfo.RegionID region)
        {
            if (pieceMoved is GroundSupportUnit)
            {
                if (regionMovedTo == region)
                {
                    GroundSupportUnit newGSU = ((GroundSupportUnit)pieceMoved).Copy();
                    newGSU.Moved = true;
                    listToModify.Add(newGSU);
                }
                else if (regionMovedFrom == region)
                {
                    foreach (GroundSupportUnit gsu in listToModify)
                    {
                        if (gsu.Equals((GroundSupportUnit)pieceMoved))
                        {
                            listToModify.Remove(gsu);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The checks run in order and the first broken rule is left in ruleString.
        /// </summary>
        public override bool IsLegal(IGameStateInfoProvider gameStateInfoProvider, ref string ruleString)
        {
            bool axisPiece = gameStateInfoProvider.IsAxisCountry(pieceMoved.CountryOwner);
            GameController.playerType player = axisPiece ? GameController.playerType.AxisPlayer : GameController.playerType.AlliedPlayer;
            // The region the piece enters regionMovedTo from.
            MapInfo.RegionID lastRegionBeforeDestination = doubleMove ? inBetweenRegion : regionMovedFrom;

            if (!MapInfo.IsLandRegion(regionMovedFrom) || !MapInfo.IsLandRegion(regionMovedTo) || !MapInfo.IsLandRegion(lastRegionBeforeDestination))
            {
                ruleString = "Units cannot be moved to a sea region";
                return false;
            }

            // Adjacency counts the fortress rule, so a friendly fortress borrows the neighbours of
            // its surrounding region.
            if (!MapInfo.AreRegionsAdjacentWithFortressRule(player, gameStateInfoProvider, regionMovedFrom, lastRegionBeforeDestination)
                || !MapInfo.AreRegionsAdjacentWithFortressRule(player, gameStateInfoProvider, lastRegionBeforeDestination, regionMovedTo))
            {
                if (doubleMove)
                    ruleString = "A double move must pass through an area adjacent to both the area moved from and the area moved to";
                else
                    ruleString = "A unit may only move to an adjacent area";
                return false;
            }

            // Air connections between land regions can only be used by GSUs.
            if (!(pieceMoved is GroundSupportUnit) && (UsesAirConnection(regionMovedFrom, lastRegionBeforeDestination) || UsesAirConnection(lastRegionBeforeDestination, regionMovedTo)))
            {
                ruleString = "Air connections between land areas can only be used by Ground Support Units";
                return false;
            }

            if (doubleMove && !IsEnteringNationAtWar(gameStateInfoProvider, inBetweenRegion))
            {
                ruleString = "Units may not enter an area of a nation that is not at war, war must be declared on it first";
                return false;
            }
            if (!IsEnteringNationAtWar(gameStateInfoProvider, regionMovedTo))
            {
                ruleString = "Units may not enter an area of a nation that is not at war, war must be declared on it first";
                return false;
            }

            if (breakThroughMove && ((LandRegion)MapInfo.GetRegion(regionMovedFrom)).Terrain == MapInfo.terrainType.swamp)
            {
                ruleString = "5.15 Swamp Terrain has the following effects:...b) Units in swamp areas may not use Breakthrough Movement Phases.";
                return false;
            }
            if (moveBlockedByBreakthroughWeather(regionMovedFrom, ref ruleString, gameStateInfoProvider)
                || (doubleMove && moveBlockedByBreakthroughWeather(inBetweenRegion, ref ruleString, gameStateInfoProvider))
                || moveBlockedByBreakthroughWeather(regionMovedTo, ref ruleString, gameStateInfoProvider))
                return false;

            // Enemy blocks in the region moved from make it contested, and a piece must then be
            // able to leave it (5.14).
            int enemyBlocksInRegionMovedFrom = axisPiece ? gameStateInfoProvider.GetRegionsAlliedBlockList(regionMovedFrom).Count : gameStateInfoProvider.GetRegionsAxisBlockList(regionMovedFrom).Count;
            if (enemyBlocksInRegionMovedFrom > 0)
            {
                if (doubleMove)
                {
                    if (!CanPieceLeaveContestedRegionForDoubleMovement(gameStateInfoProvider, pieceMoved, regionMovedFrom, inBetweenRegion, regionMovedTo, ref ruleString))
                        return false;
                }
                else if (!CanPieceLeaveContestedRegion(gameStateInfoProvider, pieceMoved, regionMovedFrom, regionMovedTo, ref ruleString, retreatBeforeCombat))
                    return false;
            }

            // Only blocks take control of areas, so a GSU must end where its side already holds
            // the area or has blocks.
            if (pieceMoved is GroundSupportUnit)
            {
                bool friendlyControlled = axisPiece ? gameStateInfoProvider.IsAxisCountry(gameStateInfoProvider.GetRegionControl(regionMovedTo)) : gameStateInfoProvider.IsAlliedCountry(gameStateInfoProvider.GetRegionControl(regionMovedTo));
                int friendlyBlocks = axisPiece ? gameStateInfoProvider.GetRegionsAxisBlockList(regionMovedTo).Count : gameStateInfoProvider.GetRegionsAlliedBlockList(regionMovedTo).Count;
                if (!friendlyControlled && friendlyBlocks <= 0)
                {
                    ruleString = "Ground Support Units may not enter an area that is neither friendly controlled nor holds friendly blocks";
                    return false;
                }
            }

            if (doubleMove && !IsWithinOperationLimits(gameStateInfoProvider, regionMovedFrom, inBetweenRegion, pieceMoved, ref ruleString))
                return false;
            if (!IsWithinOperationLimits(gameStateInfoProvider, lastRegionBeforeDestination, regionMovedTo, pieceMoved, ref ruleString))
                return false;

            //russian units have to respect the Brest-Litovsk treaty requirements
            if (pieceMoved.CountryOwner == MapInfo.CountryID.USSR)
                if (!CheckRussianRequirementToOccupyRegionsAfterBrestLitovskTreaty(gameStateInfoProvider, ref ruleString, regionMovedTo, breakThroughMove))
                    return false;

            return true;
        }

        /// <summary>
        /// True when the land edge between the two regions is an air connection. Regions joined
        /// only through the fortress rule have no edge and so are not air connected.
        /// </summary>
        static bool UsesAirConnection(MapInfo.RegionID region1, MapInfo.RegionID region2)
        {
            Edge<Region, Adjacency> edge = default(Edge<Region, Adjacency>);
            if (MapInfo.GetEdge(ref edge, region1, region2) && edge.Data is LandToLandAdjacency)
                return ((LandToLandAdjacency)edge.Data).ConnectionType == LandToLandAdjacency.LandConnectionType.AirConnection;
            return false;
        }

        /// <summary>
        /// An area may be entered when its controller is at war or is the piece's own nation.
        /// The Axis may also enter Italian areas before Italy is at war, Vichy areas are left to
        /// the operating limits, and the Soviets may enter the Brest-Litovsk treaty zones (9.25).
        /// </summary>
        bool IsEnteringNationAtWar(IGameStateInfoProvider gameStateInfoProvider, MapInfo.RegionID region)
        {
            MapInfo.CountryID regionControl = gameStateInfoProvider.GetRegionControl(region);
            if (gameStateInfoProvider.IsNationAtWar(regionControl) || regionControl == pieceMoved.CountryOwner)
                return true;
            if (gameStateInfoProvider.IsAxisCountry(pieceMoved.CountryOwner) && (regionControl == MapInfo.CountryID.Italy || regionControl == MapInfo.CountryID.VichyFrance))
                return true;
            return pieceMoved.CountryOwner == MapInfo.CountryID.USSR && Array.IndexOf(brestLitovskTreatyZones, region) >= 0
                && gameStateInfoProvider.IsNationConquered(MapInfo.CountryID.Poland) && !gameStateInfoProvider.HasGermanyAndUSSRBeenAtWarSinceStartOfTurn();
        }

        protected override void ProcessMove(GameState gameState)
        {
            LandRegionState lrsFrom = (LandRegionState)gameState.GetRegionState(regionMovedFrom);
            LandRegionState lrsTo = (LandRegionState)gameState.GetRegionState(regionMovedTo);
            bool axisPiece = gameState.IsAxisCountry(pieceMoved.CountryOwner);
            bool friendlyBlocksAlreadyInRegionMovedTo = axisPiece ? lrsTo.AnyAxisBlocksRemaining(gameState) : lrsTo.AnyAlliedBlocksRemaining(gameState);

            if (pieceMoved is Block)
            {
                Block pm = (Block)pieceMoved;
                // The piece is found by owner, type, strength and supply state rather than by
                // reference, so any matching piece in the source region is the one moved.
                Block newBlock = lrsFrom.RemoveBlock(pm.CountryOwner, pm.getBlockType(), (int)pm.CurrentStrength, (int)pm.MaxStrength, pm.OutOfSupply);
                // An out-of-supply unit that moves is marked as having moved while out of supply.
                if (newBlock.OutOfSupply)
                    newBlock.OutOfSupplyState = PlayingPiece.OOSState.OOSMoved;
                lrsTo.AddBlock(newBlock);
            }
            else if (pieceMoved is GroundSupportUnit)
            {
                GroundSupportUnit gsu = (GroundSupportUnit)pieceMoved;
                GroundSupportUnit newGSU = lrsFrom.RemoveGSU(gsu.CountryOwner, gsu.OutOfSupply);
                if (newGSU.OutOfSupply)
                    newGSU.OutOfSupplyState = PlayingPiece.OOSState.OOSMoved;
                lrsTo.AddGSU(newGSU);
            }

            // A contested region left without friendly blocks passes to the enemy still in it.
            if ((axisPiece ? gameState.IsAxisCountry(lrsFrom.CountryControl) : gameState.IsAlliedCountry(lrsFrom.CountryControl))
                && !(axisPiece ? lrsFrom.AnyAxisBlocksRemaining(gameState) : lrsFrom.AnyAlliedBlocksRemaining(gameState))
                && (axisPiece ? lrsFrom.AnyAlliedBlocksRemaining(gameState) : lrsFrom.AnyAxisBlocksRemaining(gameState)))
                lrsFrom.CountryControl = lrsFrom.GetBlockAt(0).CountryOwner;

            // Only blocks take control, of the region passed through as well as the one entered.
            if (!(pieceMoved is Block))
                return;
            if (doubleMove)
                TakeControlIfNoEnemyBlocks(gameState, inBetweenRegion);
            if (axisPiece ? lrsTo.AnyAlliedBlocksRemaining(gameState) : lrsTo.AnyAxisBlocksRemaining(gameState))
            {
                // Enemy blocks make this a battle, which is new unless this side was already
                // fighting there.
                if (!friendlyBlocksAlreadyInRegionMovedTo || lrsTo.NewBattle)
                    MarkNewBattle(gameState, lrsTo, doubleMove ? inBetweenRegion : regionMovedFrom);
            }
            else
                TakeControlIfNoEnemyBlocks(gameState, regionMovedTo);

            // Germans entering a Vichy Lebanon take Lebanon and Syria and remove a Vichy unit from
            // each, as StrategicMove and SeaMoveOperationalMove do (9.31).
            if (pieceMoved.CountryOwner == MapInfo.CountryID.Germany && regionMovedTo == MapInfo.RegionID.Lebanon
                && !gameState.IsNationAtWar(MapInfo.CountryID.VichyFrance) && lrsTo.CountryControl == MapInfo.CountryID.VichyFrance)
            {
                foreach (MapInfo.RegionID vichyRegion in new MapInfo.RegionID[] { MapInfo.RegionID.Lebanon, MapInfo.RegionID.Syria })
                {
                    LandRegionState vichyState = (LandRegionState)gameState.GetRegionState(vichyRegion);
                    if (vichyState.CountryControl == MapInfo.CountryID.VichyFrance)
                        vichyState.CountryControl = MapInfo.CountryID.Germany;
                    for (int i = 0; vichyState.GetBlockAt(i) != null; i++)
                    {
                        if (vichyState.GetBlockAt(i).CountryOwner == MapInfo.CountryID.VichyFrance)
                        {
                            vichyState.ReturnPlayingPieceToForcePool(gameState, vichyState.GetBlockAt(i));
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The moving block takes a region free of enemy blocks that its side does not hold, or
        /// that a conquered nation holds. Entering the region around a fortress (Marmarica,
        /// Andalucia, Crimea, Novgorod) also takes the fortress across its pass when neither
        /// holds enemy blocks. The form's GetRegionControl shows pending moves the same way.
        /// </summary>
        void TakeControlIfNoEnemyBlocks(GameState gameState, MapInfo.RegionID region)
        {
            bool axisPiece = gameState.IsAxisCountry(pieceMoved.CountryOwner);
            LandRegionState state = (LandRegionState)gameState.GetRegionState(region);
            if (axisPiece ? state.AnyAlliedBlocksRemaining(gameState) : state.AnyAxisBlocksRemaining(gameState))
                return;
            if (!(axisPiece ? gameState.IsAxisCountry(state.CountryControl) : gameState.IsAlliedCountry(state.CountryControl)) || gameState.IsNationConquered(state.CountryControl))
                state.CountryControl = pieceMoved.CountryOwner;

            MapInfo.RegionID fortress;
            switch (region)
            {
                case MapInfo.RegionID.Marmarica: fortress = MapInfo.RegionID.Tobruk; break;
                case MapInfo.RegionID.Andalucia: fortress = MapInfo.RegionID.Gibraltar; break;
                case MapInfo.RegionID.Crimea: fortress = MapInfo.RegionID.Sevastopol; break;
                case MapInfo.RegionID.Novgorod: fortress = MapInfo.RegionID.Leningrad; break;
                default: return;
            }
            LandRegionState fortressState = (LandRegionState)gameState.GetRegionState(fortress);
            if (!(axisPiece ? gameState.IsAxisCountry(fortressState.CountryControl) : gameState.IsAlliedCountry(fortressState.CountryControl))
                && !(axisPiece ? fortressState.AnyAlliedBlocksRemaining(gameState) : fortressState.AnyAxisBlocksRemaining(gameState)))
                fortressState.CountryControl = pieceMoved.CountryOwner;
        }

        /// <summary>
        /// Marks a new battle in regionState. Entering across a river gives the defender the
        /// river crossing bonus against the kind of block that crossed (armour or infantry), and
        /// entering across the unbreached Maginot Line from Germany or Belgium gives the Maginot
        /// bonus; both add to what earlier moves into the same new battle set.
        /// </summary>
        void MarkNewBattle(GameState gameState, LandRegionState regionState, MapInfo.RegionID enteredFrom)
        {
            LandRegionState.NewBattleStatus status = regionState.NewBattleState;
            bool maginot = status == LandRegionState.NewBattleStatus.newMaginotBattle || status == LandRegionState.NewBattleStatus.newMaginotAndRiverAgainstInfBattle
                || status == LandRegionState.NewBattleStatus.newMaginotAndRiverAgainstArmorBattle || status == LandRegionState.NewBattleStatus.newMaginotAndRiverAgainstInfAndArmorBattle;
            bool riverAgainstInf = status == LandRegionState.NewBattleStatus.newMaginotAndRiverAgainstInfBattle || status == LandRegionState.NewBattleStatus.newRiverCrossingAgainstInfBattle
                || status == LandRegionState.NewBattleStatus.newMaginotAndRiverAgainstInfAndArmorBattle || status == LandRegionState.NewBattleStatus.newRiverCrossingAgainstInfAndArmorBattle;
            bool riverAgainstArmor = status == LandRegionState.NewBattleStatus.newMaginotAndRiverAgainstArmorBattle || status == LandRegionState.NewBattleStatus.newRiverCrossingAgainstArmorBattle
                || status == LandRegionState.NewBattleStatus.newMaginotAndRiverAgainstInfAndArmorBattle || status == LandRegionState.NewBattleStatus.newRiverCrossingAgainstInfAndArmorBattle;

            Edge<Region, Adjacency> edge = default(Edge<Region, Adjacency>);
            if (MapInfo.GetEdge(ref edge, enteredFrom, regionMovedTo) && edge.Data is LandToLandAdjacency)
            {
                LandToLandAdjacency adjacency = (LandToLandAdjacency)edge.Data;
                MapInfo.CountryID enteredFromCountry = ((LandRegion)MapInfo.GetRegion(enteredFrom)).OriginalCountry;
                if (adjacency.MaginotLine && !gameState.MaginotBreached && (enteredFromCountry == MapInfo.CountryID.Germany || enteredFromCountry == MapInfo.CountryID.Belgium))
                    maginot = true;
                if (adjacency.ConnectionType == LandToLandAdjacency.LandConnectionType.River)
                {
                    if (((Block)pieceMoved).IsArmorClass())
                        riverAgainstArmor = true;
                    else
                        riverAgainstInf = true;
                }
            }

            if (riverAgainstInf && riverAgainstArmor)
                status = maginot ? LandRegionState.NewBattleStatus.newMaginotAndRiverAgainstInfAndArmorBattle : LandRegionState.NewBattleStatus.newRiverCrossingAgainstInfAndArmorBattle;
            else if (riverAgainstArmor)
                status = maginot ? LandRegionState.NewBattleStatus.newMaginotAndRiverAgainstArmorBattle : LandRegionState.NewBattleStatus.newRiverCrossingAgainstArmorBattle;
            else if (riverAgainstInf)
                status = maginot ? LandRegionState.NewBattleStatus.newMaginotAndRiverAgainstInfBattle : LandRegionState.NewBattleStatus.newRiverCrossingAgainstInfBattle;
            else
                status = maginot ? LandRegionState.NewBattleStatus.newMaginotBattle : LandRegionState.NewBattleStatus.newBattle;
            regionState.NewBattleState = status;
        }

        public override XmlNode Serialise(XmlDocument xml)
        {
            XmlNode moveNode = xml.CreateElement("Move");
            XmlNode pieceMovedNode = xml.CreateElement("pieceMoved");
            XmlAttribute moveTypeAttribute = xml.CreateAttribute("Type");
            XmlAttribute breakThroughAttribute = xml.CreateAttribute("breakThroughMove");
            XmlAttribute regionMovedFromAttribute = xml.CreateAttribute("regionMovedFrom");
            XmlAttribute regionMovedToAttribute = xml.CreateAttribute("regionMovedTo");
            XmlAttribute inBetweenRegionAttribute = xml.CreateAttribute("inBetweenRegion");
            XmlAttribute doubleMoveAttribute = xml.CreateAttribute("doubleMove");
            XmlAttribute retreatAttribute = xml.CreateAttribute("retreatBeforeCombat");

            // Deserialise reads the GameTurn child and these attribute names, so the two methods
            // must stay in step.
            moveNode.AppendChild(gameTurn.Serialise(xml));
            moveTypeAttribute.Value = GetType().ToString();
            breakThroughAttribute.Value = breakThroughMove.ToString();
            regionMovedFromAttribute.Value = Enum.GetName(regionMovedFrom.GetType(), regionMovedFrom);
            regionMovedToAttribute.Value = Enum.GetName(regionMovedTo.GetType(), regionMovedTo);
            inBetweenRegionAttribute.Value = Enum.GetName(inBetweenRegion.GetType(), inBetweenRegion);
            doubleMoveAttribute.Value = doubleMove.ToString();
            retreatAttribute.Value = retreatBeforeCombat.ToString();
            moveNode.Attributes.Append(moveTypeAttribute);
            moveNode.Attributes.Append(breakThroughAttribute);
            moveNode.Attributes.Append(regionMovedFromAttribute);
            moveNode.Attributes.Append(regionMovedToAttribute);
            moveNode.Attributes.Append(inBetweenRegionAttribute);
            moveNode.Attributes.Append(doubleMoveAttribute);
            moveNode.Attributes.Append(retreatAttribute);

            if (pieceMoved is Block)
                pieceMovedNode.AppendChild(((Block)pieceMoved).Serialise(xml));
            else if (pieceMoved is GroundSupportUnit)
                pieceMovedNode.AppendChild(((GroundSupportUnit)pieceMoved).Serialise(xml));

            moveNode.AppendChild(pieceMovedNode);

            return moveNode;
        }

        public static new Move Deserialise(XmlNode node)
        {
            if (node.Attributes["Type"].Value == typeof(MovePieceOperationalMove).ToString() &&
                node.Name == "Move")
            {
                GameTurn gt = GameTurn.Deserialise(node.SelectSingleNode("GameTurn"));
                PlayingPiece piece = PlayingPiece.Deserialise(node.SelectSingleNode("pieceMoved"));
                MapInfo.RegionID from = (MapInfo.RegionID)Enum.Parse(typeof(MapInfo.RegionID), node.Attributes["regionMovedFrom"].Value);
                MapInfo.RegionID to = (MapInfo.RegionID)Enum.Parse(typeof(MapInfo.RegionID), node.Attributes["regionMovedTo"].Value);

                MovePieceOperationalMove move;
                if (Boolean.Parse(node.Attributes["doubleMove"].Value))
                    move = new MovePieceOperationalMove(gt.CurrentGameDate, gt.CurrentGamePhase, gt.CurrentGameSubPhase, piece, from,
                        (MapInfo.RegionID)Enum.Parse(typeof(MapInfo.RegionID), node.Attributes["inBetweenRegion"].Value), to);
                else
                    move = new MovePieceOperationalMove(gt.CurrentGameDate, gt.CurrentGamePhase, gt.CurrentGameSubPhase, piece, from, to,
                        Boolean.Parse(node.Attributes["retreatBeforeCombat"].Value));
                // breakThroughMove is restored after construction because the constructors leave
                // it false.
                move.breakThroughMove = Boolean.Parse(node.Attributes["breakThroughMove"].Value);
                return move;
            }
            else
            {
                throw new InvalidOperationException();
            }
        }

        public override TreeNode GetMoveTreeNode(TreeView treeView)
        {
            // Each piece's icon is drawn once and cached in the tree view's image list under the
            // piece's key. Later nodes reuse it by index.
            if (!treeView.ImageList.Images.ContainsKey(pieceMoved.GetTreeViewImageListKey(true)))
            {
                Bitmap bitmap = new Bitmap(treeView.ImageList.ImageSize.Width, treeView.ImageList.ImageSize.Height);
                Graphics graphics = Graphics.FromImage(bitmap);
                if (pieceMoved is Block)
                    PlayingPieceGraphics.PaintBlockFace(graphics, (Block)pieceMoved, new Rectangle(0, 0, treeView.ImageList.ImageSize.Width, treeView.ImageList.ImageSize.Height), true);
                else if (pieceMoved is GroundSupportUnit)
                    PlayingPieceGraphics.PaintGSUFace(graphics, (GroundSupportUnit)pieceMoved, new Rectangle(0, 0, treeView.ImageList.ImageSize.Width, treeView.ImageList.ImageSize.Height), true);
                treeView.ImageList.Images.Add(pieceMoved.GetTreeViewImageListKey(true), bitmap);
            }
            string text = (retreatBeforeCombat ? "Retreat from " : "Operational move from ") + MapInfo.GetRegionName(regionMovedFrom)
                + (doubleMove ? " through " + MapInfo.GetRegionName(inBetweenRegion) : "") + " to " + MapInfo.GetRegionName(regionMovedTo);
            return new TreeNode(text, treeView.ImageList.Images.IndexOfKey(pieceMoved.GetTreeViewImageListKey(true)), treeView.ImageList.Images.IndexOfKey(pieceMoved.GetTreeViewImageListKey(true)));
        }

        public override string GetStringForNetworkMessage()
        {
            // Uses the hidden description, so the opponent sees where a piece went without its
            // full details.
            return (retreatBeforeCombat ? "Retreated " : "Moved ") + pieceMoved.GetHiddenStringDescription()
                + " from " + Enum.GetName(typeof(MapInfo.RegionID), regionMovedFrom)
                + (doubleMove ? " through " + Enum.GetName(typeof(MapInfo.RegionID), inBetweenRegion) : "")
                + " to " + Enum.GetName(typeof(MapInfo.RegionID), regionMovedTo);
        }
    }
}
