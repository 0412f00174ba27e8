using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Xml;

namespace EuropeEngulfed.NET
{
    /// <summary>
    /// Lets the Axis player move a Soviet block or ground support unit into the frontier regions
    /// Bessarabia, Lvov, Brest-Litovsk and Lithuania once Poland is conquered, while the USSR is
    /// not at war.
    /// </summary>
    class SovietUpFrontDefenseRedeploymentMove : Move
    {
        //storage variables
        MapInfo.RegionID regionFrom;
        MapInfo.RegionID regionTo;
        PlayingPiece pieceMoved;

        public SovietUpFrontDefenseRedeploymentMove(GameTurn.GameDate gameDate, GameTurn.GamePhase gamePhase, GameTurn.GameSubPhase gameSubPhase,
           MapInfo.RegionID regionFrom, MapInfo.RegionID regionTo, PlayingPiece pieceMoved)
            : base(gameDate, gamePhase, gameSubPhase)
        {
            this.regionFrom = regionFrom;
            this.regionTo = regionTo;
            this.pieceMoved = pieceMoved;            
        }

        protected override void ProcessMove(GameState gameState)
        {
            LandRegionState lrsFrom = (LandRegionState)gameState.GetRegionState(regionFrom);
            LandRegionState lrsTo = (LandRegionState)gameState.GetRegionState(regionTo);

            if (pieceMoved is Block)
            {
                Block pm = (Block)pieceMoved;
                // The piece is found by owner, type, strength and supply state rather than by
                // reference, so any matching piece in the source region is the one moved.
                Block newBlock = (Block)lrsFrom.RemoveBlock(pm.CountryOwner, pm.getBlockType(), (int)pm.CurrentStrength, (int)pm.MaxStrength, pm.OutOfSupply);
                lrsTo.AddBlock(newBlock);
            }
            else if (pieceMoved is GroundSupportUnit)
            {
                GroundSupportUnit gsu = (GroundSupportUnit)pieceMoved;
                GroundSupportUnit newGSU = (GroundSupportUnit)lrsFrom.RemoveGSU(gsu.CountryOwner, gsu.OutOfSupply);
                lrsTo.AddGSU(newGSU);
            }

            //Might as well set country control
            lrsTo.CountryControl = MapInfo.CountryID.USSR;
        }

        //Checks to see if axis player will have to give up a redeployment
        // note: returns false if there is nothing to be redeployed, even if it is because this isn't a redeployment
        private bool CheckRussianUpFrontDefenseRequirement(IGameStateInfoProvider gameStateInfoProvider,
            ref bool blockRequirementMet, ref bool GSURequirementMet, List<MapInfo.RegionID> emptyUpFrontRegions)
        {
            //Assume requirements are met
            blockRequirementMet = true;
            // Until Poland is conquered, or once the USSR is at war, none of the checks below run
            // and the method returns true.
            GSURequirementMet = true;
            emptyUpFrontRegions.Clear();

            //Check for first case only, since after this point other player cannot choose not to defend up front
            // note: also can't redeploy as a defensive option at this point anyways.
            if (gameStateInfoProvider.IsNationConquered(MapInfo.CountryID.Poland) &&
                !gameStateInfoProvider.IsNationAtWar(MapInfo.CountryID.USSR))
            {

                //number of up-front blocks 
                int blocksInHomelands = 0, blocksInUpFrontRegion=0, totalBlocksUpFront=0;

                // see if up front regions are occupied.
                
                blocksInUpFrontRegion = gameStateInfoProvider.GetRegionsAlliedBlockList(MapInfo.RegionID.Bessarabia).Count;
                // Each frontier region with no Allied block is noted, and its block count is added
                // to the frontier total.
                if (blocksInUpFrontRegion == 0) {emptyUpFrontRegions.Add(MapInfo.RegionID.Bessarabia);}
                totalBlocksUpFront += blocksInUpFrontRegion;
                blocksInUpFrontRegion = gameStateInfoProvider.GetRegionsAlliedBlockList(MapInfo.RegionID.Lvov).Count;
                if (blocksInUpFrontRegion == 0) { emptyUpFrontRegions.Add(MapInfo.RegionID.Lvov); }
                totalBlocksUpFront += blocksInUpFrontRegion;
                blocksInUpFrontRegion = gameStateInfoProvider.GetRegionsAlliedBlockList(MapInfo.RegionID.BrestLitovsk).Count;
                if (blocksInUpFrontRegion == 0) { emptyUpFrontRegions.Add(MapInfo.RegionID.BrestLitovsk); }
                totalBlocksUpFront += blocksInUpFrontRegion;
                blocksInUpFrontRegion = gameStateInfoProvider.GetRegionsAlliedBlockList(MapInfo.RegionID.Lithuania).Count;
                if (blocksInUpFrontRegion == 0) { emptyUpFrontRegions.Add(MapInfo.RegionID.Lithuania); }
                totalBlocksUpFront += blocksInUpFrontRegion;


                //if before present second stage, can't be empty
                if (gameTurn.CurrentGameDate < GameTurn.GameDate.JanFeb41)
                    emptyUpFrontRegions.Clear();

                // Before JanFeb41 an empty frontier region is not held
                // against the Axis, so the list is cleared.
                LandRegion lr;

                //Go through all soviet regions (+Latvia, Lith, Est)
                foreach (MapInfo.RegionID region in Enum.GetValues(typeof(MapInfo.RegionID)))
                {
                    // The count takes in every Soviet home region plus Latvia and Estonia; the four
                    // frontier regions are not among them.
                    if (MapInfo.IsLandRegion(region) && 
                        ((((lr = (LandRegion)MapInfo.GetRegion(region)).HomeRegion &&
                            lr.OriginalCountry == MapInfo.CountryID.USSR) || //Soviet Union region OR
                        region == MapInfo.RegionID.Latvia || region == MapInfo.RegionID.Estonia)))
                    {

                        //Increase total blocks in homelands
                        blocksInHomelands += gameStateInfoProvider.GetRegionsAlliedBlockList(region).Count;

                        // A ground support unit anywhere in these regions counts the GSU
                        // requirement as unmet.
                        if (gameStateInfoProvider.GetRegionsAlliedGSUList(region).Count>0)
                            //if there is a GSU in this region, then the redeployment should be a GSU one
                            GSURequirementMet = false;
                    }
                }
                                
                // This tests whether at least half of the counted Soviet blocks are on the
                // frontier. For example, with 4 frontier blocks and 6 elsewhere, 8 < 10 and the
                // requirement is unmet; with 6 and 4, 12 < 10 fails and the requirement is met.
                if (totalBlocksUpFront * 2 < blocksInHomelands + totalBlocksUpFront)
                    //Can't have more than half the blocks not up front
                    blockRequirementMet = false;
            }
            return (blockRequirementMet && GSURequirementMet && emptyUpFrontRegions.Count<=0);
        }

        /// <summary>
        /// Applies this move to a copy of a region's block list, adding the piece in regionTo and
        /// removing the first equal block from regionFrom. Other regions and GSU moves are left as
        /// they are.
        /// </summary>
        public void ProcessBlockListModification(List<Block> listToModify, MapInfo.RegionID region)
        {
            if (pieceMoved is Block)
            {
                if (regionTo == region)
                {
                    Block newBlock = ((Block)pieceMoved).Copy();
                    listToModify.Add(newBlock);
                }
                else if (regionFrom == region)
                {
                    // The loop breaks as soon as it removes a block, since changing a List inside
                    // foreach makes the next step throw.
                    foreach (Block block in listToModify)
                    {
                        if (block.Equals((Block)pieceMoved)){
                            listToModify.Remove(block);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The same as the block version, but for ground support units; here the piece itself is
        /// added rather than a copy.
        /// </summary>
        public void ProcessGSUListModification(List<GroundSupportUnit> listToModify, MapInfo.RegionID region)
        {
            if (pieceMoved is GroundSupportUnit)
            {
                if (regionTo == region)
                {
                    listToModify.Add((GroundSupportUnit)pieceMoved);
                }
                else if (regionFrom == region)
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

        public override bool IsLegal(IGameStateInfoProvider gameStateInfoProvider, ref string ruleString)
        {
            List<MapInfo.RegionID> emptyUpFrontRegions = new List<MapInfo.RegionID>();
            bool blockRequirementMet = true, GSURequirementMet = true;

            if (MapInfo.IsLandRegion(regionFrom))
            {
                LandRegion lr = (LandRegion)MapInfo.GetRegion(regionFrom);
                // The only source check is that the region was originally Soviet; any Soviet
                // region passes, frontier ones included.
                if (lr.OriginalCountry != MapInfo.CountryID.USSR)
                {
                    ruleString = "The axis player can only redeploy units that are outside the up front defense areas";
                    return false;
                }
                if (regionTo != MapInfo.RegionID.Bessarabia && regionTo != MapInfo.RegionID.Lvov
                    && regionTo != MapInfo.RegionID.BrestLitovsk && regionTo != MapInfo.RegionID.Lithuania)
                {
                    ruleString = "The axis player can only redeploy units to the front defense area";
                    return false;
                }

                // A true result means the frontier is full enough, so no redeployment is allowed.
                if (CheckRussianUpFrontDefenseRequirement(gameStateInfoProvider, ref blockRequirementMet, ref GSURequirementMet, emptyUpFrontRegions))
                {
                    ruleString = "The Soviet Up Front Defense Requirement Has Already Been Met";
                    return false;
                }
                // While any frontier region is empty, moves may only fill an empty one.
                if (emptyUpFrontRegions.Count > 0)
                {
                    if (!emptyUpFrontRegions.Contains(regionTo))
                    {
                        ruleString = "The Soviet Up Front Defense Requirement of having at least one block in each region must be met first.";
                        return false;
                    }
                }
                // Blocks may not be moved once only the GSU requirement is left unmet. Moving a
                // GSU while blocks are still short is allowed.
                if (blockRequirementMet && !GSURequirementMet)
                {
                    if (pieceMoved is Block)
                    {
                        ruleString = "The only Soviet Up Front Defense Requirement not met is that of all GSU being in the up front regions. Only GSUs can be moved.";
                        return false;
                    }
                }
                return true;
            }
            else
            {
                ruleString = "The region redeployed from was not a land region.";
                return false;
            }

        }

        public override XmlNode Serialise(XmlDocument xml)
        {
            XmlNode moveNode = xml.CreateElement("Move");
            XmlNode pieceMovedNode = xml.CreateElement("pieceMoved");
            XmlAttribute moveTypeAttribute = xml.CreateAttribute("Type");
            XmlAttribute regionFromAttribute = xml.CreateAttribute("regionFrom");
            XmlAttribute regionToAttribute = xml.CreateAttribute("regionTo");

            moveNode.AppendChild(gameTurn.Serialise(xml));
            moveTypeAttribute.Value = GetType().ToString();
            regionFromAttribute.Value = Enum.GetName(regionFrom.GetType(), regionFrom);
            regionToAttribute.Value = Enum.GetName(regionTo.GetType(), regionTo);
            moveNode.Attributes.Append(moveTypeAttribute);
            moveNode.Attributes.Append(regionFromAttribute);
            moveNode.Attributes.Append(regionToAttribute);

            if (pieceMoved is Block)
                pieceMovedNode.AppendChild(((Block)pieceMoved).Serialise(xml));
            else if (pieceMoved is GroundSupportUnit)
                pieceMovedNode.AppendChild(((GroundSupportUnit)pieceMoved).Serialise(xml));

            moveNode.AppendChild(pieceMovedNode);

            return moveNode;
        }

        public static Move Deserialise(XmlNode node)
        {
            if (node.Attributes["Type"].Value == typeof(SovietUpFrontDefenseRedeploymentMove).ToString() &&
                node.Name == "Move")
            {
                GameTurn gt = GameTurn.Deserialise(node.SelectSingleNode("GameTurn"));

                SovietUpFrontDefenseRedeploymentMove suvr = new SovietUpFrontDefenseRedeploymentMove(gt.CurrentGameDate, gt.CurrentGamePhase, gt.CurrentGameSubPhase,
                    (MapInfo.RegionID)Enum.Parse(typeof(MapInfo.RegionID), node.Attributes["regionFrom"].Value),
                    (MapInfo.RegionID)Enum.Parse(typeof(MapInfo.RegionID), node.Attributes["regionTo"].Value),
                    PlayingPiece.Deserialise(node.SelectSingleNode("pieceMoved")));
                return suvr;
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
                if (pieceMoved is Block)
                {
                    Bitmap bitmap = new Bitmap(treeView.ImageList.ImageSize.Width, treeView.ImageList.ImageSize.Height);
                    Graphics graphics = Graphics.FromImage(bitmap);
                    PlayingPieceGraphics.PaintBlockFace(graphics, (Block)pieceMoved, new Rectangle(0, 0, treeView.ImageList.ImageSize.Width, treeView.ImageList.ImageSize.Height), true);
                    treeView.ImageList.Images.Add(pieceMoved.GetTreeViewImageListKey(true), bitmap);
                }
                else if (pieceMoved is GroundSupportUnit)
                {
                    Bitmap bitmap = new Bitmap(treeView.ImageList.ImageSize.Width, treeView.ImageList.ImageSize.Height);
                    Graphics graphics = Graphics.FromImage(bitmap);
                    PlayingPieceGraphics.PaintGSUFace(graphics, (GroundSupportUnit)pieceMoved, new Rectangle(0, 0, treeView.ImageList.ImageSize.Width, treeView.ImageList.ImageSize.Height), true);
                    treeView.ImageList.Images.Add(pieceMoved.GetTreeViewImageListKey(true), bitmap);
                }
            }
            return new TreeNode("Axis redeployment of soviet up front defenses from " + MapInfo.GetRegionName(regionFrom) + " to " + MapInfo.GetRegionName(regionTo),
                treeView.ImageList.Images.IndexOfKey(pieceMoved.GetTreeViewImageListKey(true)), treeView.ImageList.Images.IndexOfKey(pieceMoved.GetTreeViewImageListKey(true)));
        }

        public override string GetStringForNetworkMessage()
        {
            return "Axis redeploy piece from " + Enum.GetName(typeof(MapInfo.RegionID), regionFrom) +
                    " to " + Enum.GetName(typeof(MapInfo.RegionID),regionTo);
        }
    }
}
