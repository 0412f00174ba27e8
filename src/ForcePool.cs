/*
 * Keeps one country's reserve of blocks and ground support units, plus spendable counters for
 * special actions and beachheads. The Create methods fill the pool and set the counters while the
 * factory lock is off, and after that they throw. In play, pieces leave through GetBlock and
 * GetGSU and come back through ReturnBlock and ReturnGSU. Counters are spent with GetSpecialAction
 * and GetBeachhead and restored up to their maximum with the Return methods. Serialise and
 * Deserialise store everything except the lock as XML, and Equals compares two pools field by
 * field, with the piece lists compared as unordered collections.
 */
using System;
using System.Collections.Generic;
using System.Xml;


namespace EuropeEngulfed.NET
{
     class ForcePool
    {
        /// <summary>
        /// Pieces in reserve: GetBlock takes the first matching block out of this list and
        /// ReturnBlock appends one.
        /// </summary>
        private List<Block> blocksInPool;
        private List<GroundSupportUnit> GSUInPool;
        private MapInfo.CountryID country;
        /// <summary>
        /// The current count drops on each GetSpecialAction and never rises above the maximum
        /// through ReturnSpecialAction or the MaxSpecialActions setter.
        /// </summary>
        private int currentSpecialActions,maxSpecialActions;
        private int currentBeachHeads,maxBeachHeads;
        /// <summary>
        /// While true, CreateBeachHeads, CreateSpecialActions, CreateGSUInPool and
        /// CreateBlocksInPool all throw. The flag is not written by Serialise, so a deserialised
        /// pool starts unlocked.
        /// </summary>
        private bool poolFactoryLocked;

        /// <summary>
        /// The maximum counters are left at their default of zero, so ReturnSpecialAction and
        /// ReturnBeachHead do nothing until a Create call or the MaxSpecialActions setter raises
        /// them.
        /// </summary>
        public ForcePool(MapInfo.CountryID validCountry)
        {
            poolFactoryLocked = false;
            blocksInPool = new List<Block>();
            GSUInPool = new List<GroundSupportUnit>();
            country = validCountry;
            currentSpecialActions = 0;
            currentBeachHeads = 0;

        }

        /// <summary>
        /// Write-only. Setting it back to false unlocks the Create methods again.
        /// </summary>
        public bool PoolFactoryLock { set { poolFactoryLocked = value;} }

        public int CurrentBeachHeads { get { return currentBeachHeads;}}

        /// <summary>
        /// Spends one special action if any remain. It returns false without changing anything when
        /// the count is zero or below.
        /// </summary>
        public bool GetSpecialAction()
        {
            if (currentSpecialActions > 0)
            {
                currentSpecialActions--;
                return true;
            }
            else
                return false;
        }

        public int MaxSpecialActions
        {
            get { return maxSpecialActions; }
            // Lowering the maximum clamps the current count. For example, current 3 with the
            // maximum set to 2 leaves current at 2, while raising the maximum leaves the current
            // count as it is.
            set
            {
                maxSpecialActions = value;
                if (currentSpecialActions > maxSpecialActions)
                    currentSpecialActions = maxSpecialActions;
            }
        }
        /// <summary>
        /// Gives one action back, capped at the maximum, so returning more actions than were spent
        /// cannot push the count above it.
        /// </summary>
        public void ReturnSpecialAction()
        {
            if (currentSpecialActions < maxSpecialActions)
                currentSpecialActions++;
        }

        /// <summary>
        /// Spends one beachhead if any remain. It returns false and leaves the count unchanged at
        /// zero.
        /// </summary>
        public bool GetBeachhead()
        {
            if (currentBeachHeads > 0)
            {
                currentBeachHeads--;
                return true;
            }
            else
                return false;
        }


        /// <summary>
        /// The cap is maxBeachHeads, which only CreateBeachHeads or Deserialise sets.
        /// </summary>
        public void ReturnBeachHead()
        {
            if (currentBeachHeads < maxBeachHeads)
                currentBeachHeads++;
        }



        /// <summary>
        /// Builds fresh copies of every pooled piece, blocks first and then ground support units,
        /// without removing anything from the pool. Block copies are reset to full strength, so a
        /// pooled 4-step block at current strength 1 appears as 4 of 4, and every copy is marked in
        /// supply.
        /// </summary>
        public List<PlayingPiece> GetCopyOfEuropeEngulfedPlayingPieces()
        {
            List<PlayingPiece> listToReturn = new List<PlayingPiece>();
            Block blockCopy;
            foreach (Block b in blocksInPool)
            {
                blockCopy = b.Copy();
                blockCopy.CurrentStrength = blockCopy.MaxStrength;
                blockCopy.OutOfSupplyState = PlayingPiece.OOSState.InSupply;
                listToReturn.Add(blockCopy);
            }

            GroundSupportUnit GSUCopy;
            foreach (GroundSupportUnit g in GSUInPool)
            {
                GSUCopy = g.Copy();
                GSUCopy.OutOfSupplyState = PlayingPiece.OOSState.InSupply;
                listToReturn.Add(GSUCopy);
            }

            return listToReturn;
        }

        /// <summary>
        /// Returns the first block in pool order that matches owner, type and maximum strength,
        /// removed from the pool, or null when none matches. Current strength and supply state play
        /// no part in the match.
        /// </summary>
        public Block GetBlock(MapInfo.CountryID countryOwner, Block.BlockType blockType, uint maxStrength) 
        {
            foreach (Block b in blocksInPool)
            {
                if (b.CountryOwner == countryOwner)
                    if (b.getBlockType() == blockType)
                        if (b.MaxStrength == maxStrength)
                        {
                            // Returning straight after Remove ends the foreach before its
                            // enumerator is used again on the changed list, which would otherwise
                            // throw.
                            blocksInPool.Remove(b);
                            return b;
                        }
            }
            return null;
        }

        /// <summary>
        /// Adds the block without checking its owner or type against the pool's rules. A null
        /// argument is ignored.
        /// </summary>
        public void ReturnBlock(Block block)
        {
            if (block != null)
                blocksInPool.Add(block);
        }

        /// <summary>
        /// Removes and returns the first unit owned by the given country, or null if there is none.
        /// Returning at once after Remove ends the enumeration before the list change can break it.
        /// </summary>
        public GroundSupportUnit GetGSU(MapInfo.CountryID countryOwner)
        {
            foreach (GroundSupportUnit g in GSUInPool)
            {
                if (g.CountryOwner == countryOwner)
                {
                    GSUInPool.Remove(g);
                    return g;
                }

            }
            return null;

        }

        public void ReturnGSU(GroundSupportUnit GSU)
        {
            if (GSU != null)
                GSUInPool.Add(GSU);
        }




        /// <summary>
        /// Table of the block types and strengths each country may field. Strength must be from 1
        /// to 4, and any type not listed falls through to false. For example, infantry at strength
        /// 2 is refused for the USA but strength 3 is accepted.
        /// </summary>
        private bool IsValidBlockType(MapInfo.CountryID countryOwner,Block.BlockType blockType,uint maxStrength)
        {
            if (maxStrength > 0 && maxStrength <=4)
            {
                switch (blockType)
                {
                    case Block.BlockType.militia:
                        // Only these three countries may have militia, and only at strength 1 or
                        // 2.
                        if ((countryOwner == MapInfo.CountryID.BalticStates) || (countryOwner == MapInfo.CountryID.Germany) || (countryOwner == MapInfo.CountryID.GreatBritain))
                        {
                            if (maxStrength <= 2)
                                return true;
                        }
                        break;
                    case Block.BlockType.infantry:
                        // There is no case for strength 1, so a 1-step infantry block is never
                        // valid for any country.
                        switch (maxStrength)
                        {
                            case 2:
                                if ((countryOwner != MapInfo.CountryID.USA) && (countryOwner != MapInfo.CountryID.GreatBritain))
                                    return true;
                                break;
                            case 3:
                                if ((countryOwner != MapInfo.CountryID.Bulgaria) )
                                    return true;
                                break;
                            case 4:
                                if ((countryOwner == MapInfo.CountryID.France) || (countryOwner == MapInfo.CountryID.Germany) || (countryOwner == MapInfo.CountryID.USA) || (countryOwner == MapInfo.CountryID.USSR) || (countryOwner == MapInfo.CountryID.Finland) || (countryOwner == MapInfo.CountryID.GreatBritain))
                                    return true;
                                break;
                        }
                        break;
                    case Block.BlockType.cavalry:
                        switch (maxStrength)
                        {
                            case 2:
                                // Strength-2 cavalry is allowed for Germany and for any country
                                // that MapInfo.IsNeutralCountry reports as neutral.
                                if ((countryOwner == MapInfo.CountryID.Germany)||(MapInfo.IsNeutralCountry(countryOwner)))
                                    return true;
                                break;
                            case 3:
                                if ((countryOwner == MapInfo.CountryID.USSR))
                                    return true;
                                break;
                        }
                        break;
                    case Block.BlockType.armor:
                        switch (maxStrength)
                        {
                            case 2:
                                if ((countryOwner == MapInfo.CountryID.France) || (countryOwner == MapInfo.CountryID.USSR) || (countryOwner == MapInfo.CountryID.Rumania) || (countryOwner == MapInfo.CountryID.Italy) || (MapInfo.IsNeutralCountry(countryOwner)))
                                    return true;
                                break;
                            case 3:
                                if ((countryOwner == MapInfo.CountryID.France) || (countryOwner == MapInfo.CountryID.Germany) || (countryOwner == MapInfo.CountryID.GreatBritain) || (countryOwner == MapInfo.CountryID.USSR) || (countryOwner == MapInfo.CountryID.Italy)|| (countryOwner == MapInfo.CountryID.USA))
                                    return true;
                                break;
                            case 4:
                                if ((countryOwner == MapInfo.CountryID.Germany) || (countryOwner == MapInfo.CountryID.GreatBritain) || (countryOwner == MapInfo.CountryID.USSR)||(countryOwner == MapInfo.CountryID.USA))
                                    return true;
                                break;
                        }
                        break;
                    case Block.BlockType.airborne:
                        switch (maxStrength)
                        {
                            case 2:
                                if ((countryOwner == MapInfo.CountryID.Italy) || (countryOwner == MapInfo.CountryID.Germany)||(countryOwner == MapInfo.CountryID.GreatBritain)||(countryOwner == MapInfo.CountryID.USA)||(countryOwner == MapInfo.CountryID.USSR))
                                    return true;
                                break;
                            case 3:
                                if ((countryOwner == MapInfo.CountryID.Germany) || (countryOwner == MapInfo.CountryID.GreatBritain) || (countryOwner == MapInfo.CountryID.USA) || (countryOwner == MapInfo.CountryID.USSR))
                                    return true;
                                break;
                        }
                        break;
                    case Block.BlockType.eliteInfantry:
                        // Elite infantry exists only as 4-step blocks for Germany or the USSR.
                        if ((maxStrength == 4)&&((countryOwner == MapInfo.CountryID.Germany) || (countryOwner == MapInfo.CountryID.USSR)))
                            return true;
                        break;
                    case Block.BlockType.eliteArmor:
                        // Germany may field elite armor at strength 3 or 4, and the USSR only at
                        // strength 4.
                        if ((maxStrength == 3)&&(countryOwner == MapInfo.CountryID.Germany))
                            return true;
                        if ((maxStrength == 4) && ((countryOwner == MapInfo.CountryID.Germany) || (countryOwner == MapInfo.CountryID.USSR)))
                            return true;
                        break;
                }
            }
            return false;
        }

        /// <summary>
        /// Sets the current and maximum beachheads to the same value, which replaces any earlier
        /// count instead of adding to it.
        /// </summary>
        public void CreateBeachHeads(int numBeachHeads)
        {
            if (!poolFactoryLocked)
            {
                currentBeachHeads = numBeachHeads;
                maxBeachHeads = numBeachHeads;
            }
            else
                throw new Exception("Pool Factory Locked");
        }

        /// <summary>
        /// Sets the current and maximum special actions to the same value, which replaces any
        /// earlier count.
        /// </summary>
        public void CreateSpecialActions(int numSpecialActions)
        {
            if (!poolFactoryLocked)
            {
                currentSpecialActions = numSpecialActions;
                maxSpecialActions = numSpecialActions;
            }
            else
                throw new Exception("Pool Factory Locked");

        }

        /// <summary>
        /// Only units for the pool's own country are accepted. A count of zero adds nothing, and
        /// because the count is unsigned it can never be negative.
        /// </summary>
        public void CreateGSUInPool(MapInfo.CountryID countryOwner, uint numGSU)
        {
            if (!poolFactoryLocked)
            {
                if (countryOwner == country )
                {
                    while (numGSU != 0)
                    {
                        GroundSupportUnit GSU = new GroundSupportUnit(countryOwner);
                        GSUInPool.Add(GSU);
                        numGSU--;
                    }
                }
                else
                {
                    throw new Exception("Invalid country GSU added to pool");
                }
            }
            else
                throw new Exception("Pool Factory Locked");
            
        }


        /// <summary>
        /// Checks run in a fixed order: the lock first, then the owner against the pool's country,
        /// then IsValidBlockType. The first check that fails throws, and nothing is added. A
        /// numBlocks of zero or less adds no blocks.
        /// </summary>
        public void CreateBlocksInPool(MapInfo.CountryID countryOwner, Block.BlockType blockType, uint maxStrength, int numBlocks)
        {
            if (!poolFactoryLocked)
            {
                if (countryOwner == country)
                {
                    if (IsValidBlockType(countryOwner, blockType, maxStrength))
                    {
                        while (numBlocks > 0)
                        {
                            Block block = null;
                            // Each type that IsValidBlockType accepts has its own case here, and
                            // each block is a separate new instance.
                            switch (blockType)
                            {
                                case Block.BlockType.militia:
                                    block = new MilitiaBlock(countryOwner, maxStrength);
                                    break;
                                case Block.BlockType.infantry:
                                    block = new InfantryBlock(countryOwner, maxStrength);
                                    break;
                                case Block.BlockType.armor:
                                    block = new ArmorBlock(countryOwner, maxStrength);
                                    break;
                                case Block.BlockType.cavalry:
                                    block = new CavalryBlock(countryOwner, maxStrength);
                                    break;
                                case Block.BlockType.airborne:
                                    block = new AirborneBlock(countryOwner, maxStrength);
                                    break;
                                case Block.BlockType.eliteInfantry:
                                    block = new EliteInfantryBlock(countryOwner, maxStrength);
                                    break;
                                case Block.BlockType.eliteArmor:
                                    block = new EliteArmorBlock(countryOwner, maxStrength);
                                    break;
                                default:
                                    throw new Exception("Unhandled Block Type");

                            }
                            blocksInPool.Add(block);
                            numBlocks--;
                        }
                    }
                    else
                        throw new Exception("Invalid block type added");
                }
                else
                {
                    throw new Exception("Invalid country block added to pool");
                }
            }
            else
            {
                throw new Exception("Pool Locked");
            }
            
        }

        /// <summary>
        /// Writes a ForcePool element whose Country attribute holds the enum name. It contains the
        /// four counter elements and then the BlocksInPool and GSUInPool lists, with each piece
        /// serialised by its own class. The element is created from the given document but not
        /// attached to it.
        /// </summary>
        public XmlNode Serialise(XmlDocument xml)
        {
            XmlNode poolNode = xml.CreateElement("ForcePool");
            XmlAttribute countryAttrib = xml.CreateAttribute("Country");
            countryAttrib.Value = Enum.GetName(typeof(MapInfo.CountryID), country);
            poolNode.Attributes.Append(countryAttrib);

            XmlNode specialNode = xml.CreateElement("SpecialActions");
            specialNode.InnerText = currentSpecialActions.ToString();
            XmlNode maxSpecialNode = xml.CreateElement("MaxSpecialActions");
            maxSpecialNode.InnerText = maxSpecialActions.ToString();
            XmlNode beachNode = xml.CreateElement("BeachHeads");
            beachNode.InnerText = currentBeachHeads.ToString();
            XmlNode maxBeachNode = xml.CreateElement("MaxBeachHeads");
            maxBeachNode.InnerText = maxBeachHeads.ToString();

            poolNode.AppendChild(specialNode);
            poolNode.AppendChild(maxSpecialNode);
            poolNode.AppendChild(beachNode);
            poolNode.AppendChild(maxBeachNode);

            XmlNode blockInPoolNode = xml.CreateElement("BlocksInPool");
            foreach (Block b in blocksInPool)
            {
                blockInPoolNode.AppendChild(b.Serialise(xml));
            }
            poolNode.AppendChild(blockInPoolNode);

            XmlNode GSUInPoolNode = xml.CreateElement("GSUInPool");
            foreach (GroundSupportUnit g in GSUInPool)
            {
                GSUInPoolNode.AppendChild(g.Serialise(xml));
            }
            poolNode.AppendChild(GSUInPoolNode);

            return poolNode;
        }

        /// <summary>
        /// Rebuilds a pool from the element that Serialise writes. Children are read by name in any
        /// order and unknown names are skipped. If the node is not named ForcePool, the result is
        /// an empty BalticStates pool with zero counters.
        /// </summary>
        public static ForcePool Deserialise(XmlNode node)
        {
            ForcePool POOL = new ForcePool(MapInfo.CountryID.BalticStates);

            if (node.Name == "ForcePool")
            {
                // A missing Country attribute throws a NullReferenceException, and a name that is
                // not in the CountryID enum makes Enum.Parse throw.
                POOL.country = (MapInfo.CountryID)Enum.Parse(typeof(MapInfo.CountryID), node.Attributes["Country"].Value);
                foreach (XmlNode n in node)
                {
                    switch (n.Name)
                    {
                        case "SpecialActions":
                            // int.Parse throws on text that is not a number. The current and
                            // maximum values are read independently, so no clamping is applied
                            // here.
                            POOL.currentSpecialActions = int.Parse(n.InnerText);
                            break;
                        case "MaxSpecialActions":
                            POOL.maxSpecialActions = int.Parse(n.InnerText);
                            break;
                        case "BeachHeads":
                            POOL.currentBeachHeads = int.Parse(n.InnerText);
                            break;
                        case "MaxBeachHeads":
                            POOL.maxBeachHeads = int.Parse(n.InnerText);
                            break;
                        case "BlocksInPool":
                            foreach (XmlNode blockNode in n)
                            {
                                POOL.blocksInPool.Add(Block.Deserialise(blockNode));
                            }
                            break;
                        case "GSUInPool":
                            foreach (XmlNode GSUnode in n)
                            {
                                POOL.GSUInPool.Add(GroundSupportUnit.Deserialise(GSUnode));
                            }
                            break;
                    }
                }
            }
            return POOL;
        }

        /// <summary>
        /// Compares country, all four counters and both piece lists, but not the factory lock. The
        /// argument must not be null, since its fields are read straight away.
        /// </summary>
        public bool Equals(ForcePool forcePoolToCompare)
        {
            if (this.country != forcePoolToCompare.country)
                return false;

            if (this.currentSpecialActions != forcePoolToCompare.currentSpecialActions)  
                return false;

            if (this.maxSpecialActions != forcePoolToCompare.maxSpecialActions)
                return false;

            if (this.currentBeachHeads != forcePoolToCompare.currentBeachHeads)
                return false;

            if (this.maxBeachHeads != forcePoolToCompare.maxBeachHeads)
                return false;

            // Equal counts plus a one-to-one match are needed so that duplicates count. For
            // example, [A,A,B] against [A,B,B]: the first A takes the only A, the second A finds
            // none left, and the result is false.
            if (this.blocksInPool.Count != forcePoolToCompare.blocksInPool.Count)
                return false;

            // A working copy lets matched blocks be removed without changing the other pool's
            // list.
            List<Block> BlocksInPoolCopy = new List<Block>();
            foreach(Block b in forcePoolToCompare.blocksInPool)
                 BlocksInPoolCopy.Add(b);

            bool blockFound;
            foreach(Block b1 in this.blocksInPool)
            {
                blockFound = false;
                foreach (Block b2 in BlocksInPoolCopy)
                {
                    if (b1.Equals(b2))
                    {
                        blockFound = true;
                        // The removal is followed at once by break, so the foreach never advances
                        // over the changed list.
                        BlocksInPoolCopy.Remove(b2);
                        break;
                    }
                }
               if (blockFound == false)
                   return false;
            }

            if (this.GSUInPool.Count != forcePoolToCompare.GSUInPool.Count)
                return false;

            // Ground support units are matched one-to-one in the same way as blocks, removing each
            // match from a copy so that duplicates are counted.
            List<GroundSupportUnit> GSUInPoolCopy = new List<GroundSupportUnit>();
            foreach (GroundSupportUnit GSU in forcePoolToCompare.GSUInPool)
                GSUInPoolCopy.Add(GSU);

            bool GSUFound;
            foreach (GroundSupportUnit GSU1 in this.GSUInPool)
            {
                GSUFound = false;
                foreach(GroundSupportUnit GSU2 in GSUInPoolCopy)
                    if (GSU1.Equals(GSU2))
                    {
                        GSUFound = true;
                        GSUInPoolCopy.Remove(GSU2);
                        break;
                    }
                if (GSUFound == false)
                    return false;
            }


            return true;

        }


    }




}
