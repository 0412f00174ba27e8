/*
 * Records a supply choice for a region and applies it to the game state in one of two ways. By
 * sea, a single stored piece that is out of supply in the region is found by equality and set in
 * supply, while the sea route is kept only for saving and loading. By special action, each
 * out-of-supply block in the region whose owner the spending country covers is put in supply at
 * the cost of one strength step, and then one special action is charged to that country. The
 * constructor used sets the move type and decides which fields are filled. Serialise and
 * Deserialise carry that type so a loaded move takes the same branch.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;

namespace EuropeEngulfed.NET
{
    class SupplySelectionMove : Move
    {
        /// <summary>
        /// Selects the branch taken by ProcessMove, GetMoveTreeNode and GetStringForNetworkMessage.
        /// </summary>
        public enum supplyMoveType { supplyBySea, supplyBySpecialAction };
        //Convenience Variables
        MapInfo.RegionID regionSupplied;
        /// <summary>
        /// Set only by the special-action constructor; a sea move keeps the enum default here but
        /// still writes it out in Serialise.
        /// </summary>
        MapInfo.CountryID countrySpending;

        //Storage Variables
        PlayingPiece playingPieceToSetSupply; //playing piece to process
        supplyMoveType moveType; //what type of move was made?

        GameController.SeaSupplySolution seaSupplySolution; //how a special solution

        public MapInfo.RegionID RegionSupplied { get { return regionSupplied; } }
        /// <summary>
        /// ProcessMove's sea branch replaces this with the matching piece found in the region.
        /// </summary>
        public PlayingPiece PlayingPieceToSetSupply { get { return playingPieceToSetSupply; } set { playingPieceToSetSupply = value; } }

        public SupplySelectionMove(GameTurn.GameDate gameDate, GameTurn.GamePhase gamePhase, GameTurn.GameSubPhase gameSubPhase,
            MapInfo.RegionID regionSupplied, PlayingPiece playingPieceToSetSupply,
            GameController.SeaSupplySolution seaSupplySolution)
            : base(gameDate, gamePhase, gameSubPhase)
        {
            moveType = supplyMoveType.supplyBySea;

            this.playingPieceToSetSupply = playingPieceToSetSupply;
            this.playingPieceToSetSupply.OutOfSupplyState = PlayingPiece.OOSState.OOS;

            this.seaSupplySolution = seaSupplySolution;
            this.regionSupplied = regionSupplied;
        }

        public SupplySelectionMove(GameTurn.GameDate gameDate, GameTurn.GamePhase gamePhase, GameTurn.GameSubPhase gameSubPhase,
            MapInfo.RegionID regionSupplied, MapInfo.CountryID countrySpending)
            : base(gameDate, gamePhase, gameSubPhase)
        {
            // This constructor leaves playingPieceToSetSupply null and seaSupplySolution at its
            // default value.
            moveType = supplyMoveType.supplyBySpecialAction;

            this.regionSupplied = regionSupplied;
            this.countrySpending = countrySpending;
        }

        /// <summary>
        /// Finland, Hungary, Rumania and Bulgaria are covered only by Germany, and FreeFrance only
        /// by the USA; every other country covers only itself. For example, a Hungarian block with
        /// Germany spending gives true, and an Italian block with Germany spending falls to the
        /// default and gives false.
        /// </summary>
        public bool IsCountryCoveredBySpecialAction(MapInfo.CountryID countrySpending, MapInfo.CountryID country)
        {
            switch (country)
            {
                case MapInfo.CountryID.Finland: //german specials
                case MapInfo.CountryID.Hungary:
                case MapInfo.CountryID.Rumania:
                case MapInfo.CountryID.Bulgaria:
                    return (countrySpending == MapInfo.CountryID.Germany);
                case MapInfo.CountryID.FreeFrance: //US specials
                    return (countrySpending == MapInfo.CountryID.USA);
                default:
                    return (countrySpending == country);
            }
        }

        protected override void ProcessMove(GameState gameState)
        {
            LandRegionState lrs;
            int index;

            if (moveType == supplyMoveType.supplyBySpecialAction)
            {
                lrs = (LandRegionState)gameState.GetRegionState(RegionSupplied);
                index = 0;
                // Blocks are walked by slot index until GetBlockAt returns null, so the loop ends
                // at the first empty slot.
                while (lrs.GetBlockAt(index) != null)
                {
                    Block b = lrs.GetBlockAt(index);
                    if (b.OutOfSupply)
                    {
                        if (IsCountryCoveredBySpecialAction(countrySpending, b.CountryOwner))
                        {
                            b.OutOfSupplyState = Block.OOSState.InSupply;

                            // Limited supply costs a step. A covered block at strength 3 ends in
                            // supply at 2, while one at strength 1 is returned to the force pool
                            // instead. Blocks already in supply, or owned by an uncovered country,
                            // are left untouched.
                            if (b.CurrentStrength > 1)
                                b.CurrentStrength--;
                            else
                            {
                                // Removing the block can shift the next block into this slot, so
                                // the index is not advanced and that block is looked at next.
                                lrs.ReturnPlayingPieceToForcePool(gameState, b);
                                continue;
                            }
                        }
                    }
                    index++;
                }

                // This is charged once per move, even when no block in the region was covered or
                // out of supply.
                gameState.SpendSpecialAction(countrySpending);
            }
            else
            {
                lrs = (LandRegionState)gameState.GetRegionState(RegionSupplied);
                // Any piece that is not a Block is searched for among the region's ground support
                // units.
                if (PlayingPieceToSetSupply is Block)
                {
                    index = 0;
                    while (lrs.GetBlockAt(index) != null)
                    {
                        Block b = lrs.GetBlockAt(index);
                        // An equal piece that is already in supply is passed over and the search
                        // goes on; if nothing matches, the region is left unchanged.
                        if (b.Equals(PlayingPieceToSetSupply))
                            if (b.OutOfSupply)
                            {
                                b.OutOfSupplyState = Block.OOSState.InSupply;
                                // From here on, the stored reference is the instance held by the
                                // region rather than the one given to the constructor.
                                PlayingPieceToSetSupply = b;
                                break;
                            }
                        index++;
                    }
                }
                else
                {
                    index = 0;
                    while (lrs.GetGSUAt(index) != null)
                    {
                        GroundSupportUnit gsu = lrs.GetGSUAt(index);
                        if (gsu.Equals(PlayingPieceToSetSupply))
                            if (gsu.OutOfSupply)
                            {
                                gsu.OutOfSupplyState = GroundSupportUnit.OOSState.InSupply;
                                PlayingPieceToSetSupply = gsu;
                                break;
                            }
                        index++;
                    }
                }
            }
        }

        public override bool IsLegal(IGameStateInfoProvider gameStateInfoProvider, ref string ruleString)
        {
            // Every supply selection is accepted, and ruleString is left as it was.
            return true;
        }

        public override XmlNode Serialise(XmlDocument xml)
        {
            XmlNode playingPieceToSetSupplyNode = xml.CreateElement("playingPieceToSetSupply");
            XmlNode seaSupplySolutionNode = xml.CreateElement("seaSupplySolution");

            XmlNode moveNode = xml.CreateElement("Move");
            XmlAttribute moveTypeAttribute = xml.CreateAttribute("Type");
            XmlAttribute supplyMoveTypeAttribute = xml.CreateAttribute("moveType");
            XmlAttribute regionSuppliedAttribute = xml.CreateAttribute("regionSupplied");
            XmlAttribute countrySpendingAttribute = xml.CreateAttribute("countrySpending");

            moveNode.AppendChild(gameTurn.Serialise(xml));
            moveTypeAttribute.Value = GetType().ToString();
            supplyMoveTypeAttribute.Value = Enum.GetName(moveType.GetType(), moveType);
            regionSuppliedAttribute.Value = Enum.GetName(regionSupplied.GetType(), regionSupplied);
            // This is written for both move types, and Deserialise always reads it back, so the
            // attribute is present even on sea moves.
            countrySpendingAttribute.Value = Enum.GetName(countrySpending.GetType(), countrySpending);

            if (playingPieceToSetSupply is Block)
                playingPieceToSetSupplyNode.AppendChild(((Block)playingPieceToSetSupply).Serialise(xml));
            else if (playingPieceToSetSupply is GroundSupportUnit)
                playingPieceToSetSupplyNode.AppendChild(((GroundSupportUnit)playingPieceToSetSupply).Serialise(xml));

            moveNode.AppendChild(playingPieceToSetSupplyNode);
            moveNode.Attributes.Append(moveTypeAttribute);
            moveNode.Attributes.Append(supplyMoveTypeAttribute);
            moveNode.Attributes.Append(regionSuppliedAttribute);
            moveNode.Attributes.Append(countrySpendingAttribute);


            XmlAttribute directFromRegionAttribute = xml.CreateAttribute("fromBeachHead");
            directFromRegionAttribute.Value = seaSupplySolution.fromBeachHead.ToString();
            seaSupplySolutionNode.Attributes.Append(directFromRegionAttribute);
            // A null path writes no seaRegion children, and on loading it comes back as an empty
            // list.
            if (seaSupplySolution.seaRegionPath != null)
                foreach (SeaRegion s in seaSupplySolution.seaRegionPath)
                {
                    XmlNode seaRegionNode = xml.CreateElement("seaRegion");
                    seaRegionNode.InnerText = Enum.GetName(s.RegionID.GetType(), s.RegionID);
                    seaSupplySolutionNode.AppendChild(seaRegionNode);
                }

            moveNode.AppendChild(seaSupplySolutionNode);

            return moveNode;
        }

        public static Move Deserialise(XmlNode node)
        {
            if (node.Attributes["Type"].Value == typeof(SupplySelectionMove).ToString() &&
                node.Name == "Move")
            {
                XmlNode seaSupplySolution = node.SelectSingleNode("seaSupplySolution");
                GameTurn gt = GameTurn.Deserialise(node.SelectSingleNode("GameTurn"));
                // The special-action constructor builds every loaded move, and moveType is then
                // overwritten from the saved attribute.
                SupplySelectionMove ssm = new SupplySelectionMove(gt.CurrentGameDate, gt.CurrentGamePhase, gt.CurrentGameSubPhase,
                    (MapInfo.RegionID)Enum.Parse(typeof(MapInfo.RegionID), node.Attributes["regionSupplied"].Value),
                    (MapInfo.CountryID)Enum.Parse(typeof(MapInfo.CountryID), node.Attributes["countrySpending"].Value));
                ssm.moveType = (supplyMoveType)Enum.Parse(typeof(supplyMoveType), node.Attributes["moveType"].Value);
                // Only sea moves restore the piece and the route; a loaded special-action move
                // keeps a null piece.
                if (ssm.moveType != supplyMoveType.supplyBySpecialAction)
                {
                    ssm.playingPieceToSetSupply = PlayingPiece.Deserialise(node.SelectSingleNode("playingPieceToSetSupply"));
                    ssm.seaSupplySolution.fromBeachHead = bool.Parse(seaSupplySolution.Attributes["fromBeachHead"].Value);
                    ssm.seaSupplySolution.seaRegionPath = new List<SeaRegion>();
                    // Every child of the seaSupplySolution node is parsed as a region name and
                    // cast to a sea region, so that node can hold only seaRegion elements.
                    foreach (XmlNode seaRegionNode in seaSupplySolution)
                    {
                        ssm.seaSupplySolution.seaRegionPath.Add((SeaRegion)MapInfo.GetRegion((MapInfo.RegionID)Enum.Parse(typeof(MapInfo.RegionID), seaRegionNode.InnerText)));
                    }
                }
                return ssm;
            }
            else
            {
                throw new InvalidOperationException();
            }
        }

        public override TreeNode GetMoveTreeNode(TreeView treeView)
        {
            // No image index is passed, unlike moves that paint a piece icon.
            if (moveType == supplyMoveType.supplyBySpecialAction)
                return new TreeNode("Units in " + MapInfo.GetRegionName(regionSupplied) + " supplied by special action (limited supply)");
            else
                return new TreeNode("Unit in " + MapInfo.GetRegionName(regionSupplied) + " supplied by sea");
        }

        public override string GetStringForNetworkMessage()
        {
            if (moveType == supplyMoveType.supplyBySpecialAction)
            {
                return "Special Action spent for limited supply in " + Enum.GetName(typeof(MapInfo.RegionID), regionSupplied) + " by " + Enum.GetName(typeof(MapInfo.CountryID),countrySpending);
            }
            else
            {
                // Sea supply moves produce an empty network message.
                return "";
            }
        }
    }
}
