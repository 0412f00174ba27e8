/*
 * Holds the live state of one land region: its blocks and ground support units (GSUs) in two
 * ordered lists, the controlling country, the fortification level, the beachhead flag and its
 * country, and the new-battle status. Pieces enter through AddBlock, AddGSU or Deserialise. They
 * leave through RemoveBlock and RemoveGSU, mostly via ReturnPlayingPieceToForcePool, which passes
 * the removed piece to GameState. GetPlayingPieceAt treats the blocks and then the GSUs as one
 * sequence, and the cleanup methods walk that sequence by index until it returns null. Axis or
 * Allied membership is always decided by GameState.IsAxisCountry and IsAlliedCountry, and
 * Serialise and Deserialise round-trip the state through XML attribute names and child elements.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;


namespace EuropeEngulfed.NET
{
    /// <summary>
    /// regionID is not declared here; the constructor assigns it from the base class, and Equals,
    /// Serialise and RegionID all rely on it.
    /// </summary>
    class LandRegionState : RegionState
    {
        /// <summary>
        /// Order matters: GetBlockAt and GetPlayingPieceAt index into this list directly, and
        /// AddBlock appends without checking for duplicates.
        /// </summary>
        List<Block> blocksInRegion;
        /// <summary>
        /// GSUs come after all blocks in the combined index that GetPlayingPieceAt exposes.
        /// </summary>
        private List<GroundSupportUnit> GSUInRegion;
        private FieldFortificationLevel fieldfortificationlevel;
        private MapInfo.CountryID countryControl;
        /// <summary>
        /// Starts false; the beachhead cleanup reads beachHeadCountry only when this flag is set.
        /// </summary>
        private bool beachHead = false;
        /// <summary>
        /// Defaults to GreatBritain even when there is no beachhead; Serialise writes it and Equals
        /// compares it regardless of the flag.
        /// </summary>
        private MapInfo.CountryID beachHeadCountry = MapInfo.CountryID.GreatBritain;
        private NewBattleStatus newBattleStatus = NewBattleStatus.notNew;

        /// <summary>
        /// countryControl is not set here, so it keeps the default value zero of MapInfo.CountryID
        /// until it is assigned or deserialised.
        /// </summary>
        public LandRegionState(MapInfo.RegionID regionID)
        {
            this.regionID = regionID;
            blocksInRegion = new List<Block>();
            GSUInRegion = new List<GroundSupportUnit>();
            // The lists start empty so that AddBlock, AddGSU and Deserialise can append straight
            // away.
            fieldfortificationlevel = FieldFortificationLevel.none;
        }

        public MapInfo.CountryID BeachHeadCountry
        {
            get
            {
                return beachHeadCountry;
            }
            set
            {
                beachHeadCountry = value;
            }
        }

        /// <summary>
        /// Collapses the status to a bool. Any value other than notNew reads as true, and setting
        /// true always stores plain newBattle, so a finer kind such as newAmphibiousBattle is lost;
        /// use NewBattleState to keep it.
        /// </summary>
        public bool NewBattle
        {
            get
            {
                if (newBattleStatus == NewBattleStatus.notNew) return false; else return true;
            }
            set
            {
                if (value == true) newBattleStatus = NewBattleStatus.newBattle; else newBattleStatus = NewBattleStatus.notNew;
            }
        }

        public NewBattleStatus NewBattleState
        {
            get
            {
                return newBattleStatus;
            }
            set
            {
                newBattleStatus = value;
            }
        }

        public bool BeachHead
        {
            get
            {
                return beachHead;
            }
            set
            {
                beachHead = value;
            }
        }

       

        

        
        /// <summary>
        /// Gets or Sets the country which has control over the region
        /// </summary>
        public MapInfo.CountryID CountryControl
        {
            get
            {
                return countryControl;
            }
            set
            {
                countryControl = value;
            }
        }

        /// <summary>
        /// Gets or Sets the fortification level for the region
        /// </summary>
        public FieldFortificationLevel FortLevel
        {
            get
            {
                return fieldfortificationlevel;
            }
            set
            {
                fieldfortificationlevel = value;
            }
        }

        /// <summary>
        /// Gets the block at the given index in the region
        /// </summary>
        public Block GetBlockAt(int iIndex)
        {
            // An index at or past Count yields null instead of throwing, which is what lets
            // callers loop until null.
            if (iIndex < blocksInRegion.Count)
                return (Block)blocksInRegion[iIndex];
            else
                return null;
        }

        /// <summary>
        /// Returns the GSU in the region
        /// </summary>
        public GroundSupportUnit GetGSUAt(int iIndex)
        {
            if (iIndex < GSUInRegion.Count)
                return (GroundSupportUnit)GSUInRegion[iIndex];
            else
                return null;
        }

        /// <summary>
        /// Gets all playing pieces in a region (Blocks and GSU's)
        /// </summary>
        public PlayingPiece GetPlayingPieceAt(int iIndex)
        {
            // Blocks fill the low indices and GSUs follow. With 3 blocks and 2 GSUs, indices 0-2
            // are blocks, 3 maps to GSU 0 (3-3), 4 maps to GSU 1, and 5 returns null.
            if (iIndex < blocksInRegion.Count)
                return (PlayingPiece)blocksInRegion[iIndex];
            else if ((iIndex - blocksInRegion.Count) < GSUInRegion.Count)
                return (PlayingPiece)GSUInRegion[iIndex - blocksInRegion.Count];
            else
                return null;
        }

        ///<summary>
        ///Sets initial block from setup routine
        ///</summary>
        public void AddBlock(Block block)
        {
            // A null block is ignored without notice.
            if (block != null)
                blocksInRegion.Add(block);
        }

        //This function removes a block from the stack that matches the arguments passed in: country, blocktype,cs, ms and returns the block removed
        //If no matching block is found a null is returned
        public Block RemoveBlock(MapInfo.CountryID country, Block.BlockType blockType, int currentStrength, int maxStrength, Boolean bOOS)
        {
            // The first block in list order that matches every field is removed, which need not be
            // a particular object. Returning straight after Remove keeps the foreach from
            // advancing over the modified list.
            foreach (Block b in blocksInRegion)
            {
                if (country == b.CountryOwner)
                    if (blockType == b.getBlockType())
                        if (currentStrength == b.CurrentStrength)
                            if (maxStrength == b.MaxStrength)
                                if (bOOS == b.OutOfSupply)
                                {
                                    // Remove deletes the first list entry the list considers equal
                                    // to b, and the method then exits before the enumerator moves
                                    // on.
                                    blocksInRegion.Remove(b);
                                    return (b);
                                }
            }
            return null;
        }

        /// <summary>
        /// Finds the entry equal to blockToRemove by == and reports whether one was removed. As
        /// above, it returns right after removal so the loop never continues over the changed list.
        /// </summary>
        public bool RemoveBlock(Block blockToRemove)
        {
            foreach (Block b in blocksInRegion)
            {
                if (b == blockToRemove)
                {
                    blocksInRegion.Remove(b);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Removes a piece matching the given one by value rather than by reference, then hands it
        /// to gameState. Blocks match on owner, type, both strengths and supply flag; anything that
        /// is not a Block is treated as a GSU and matches only on owner and supply flag. If nothing
        /// matches, gameState is not called.
        /// </summary>
        public void ReturnPlayingPieceToForcePool(GameState gameState, PlayingPiece playingPieceToReturn)
        {
            if (playingPieceToReturn is Block)
            {
                // The strengths are cast to int to fit the int parameters of RemoveBlock.
                Block blockRemoved = RemoveBlock(playingPieceToReturn.CountryOwner, ((Block)playingPieceToReturn).getBlockType(), (int)((Block)playingPieceToReturn).CurrentStrength, (int)((Block)playingPieceToReturn).MaxStrength, ((Block)playingPieceToReturn).OutOfSupply);
                if (blockRemoved != null)
                {
                    gameState.ReturnPlayingPieceToForcePool(blockRemoved);
                }
            }
            else
            {
                GroundSupportUnit gsu = RemoveGSU(playingPieceToReturn.CountryOwner, playingPieceToReturn.OutOfSupply);
                if (gsu != null)
                {
                    gameState.ReturnPlayingPieceToForcePool(gsu);
                }
            }
        }

        /// <summary>
        /// A null GSU is ignored without notice, the same as AddBlock.
        /// </summary>
        public void AddGSU(GroundSupportUnit GSU)
        {
            if (GSU != null)
                GSUInRegion.Add(GSU);
        }

        /// <summary>
        /// This function removes a GSU that matches 'country' from the stack of GSU, if no matching GSU is found Null is returned
        /// </summary>
        public GroundSupportUnit RemoveGSU(MapInfo.CountryID country, bool OOS)
        {
            // Removes the first GSU whose owner and OutOfSupply flag both match and returns it, or
            // null if none does. Returning at once after Remove avoids iterating the modified
            // list.
            foreach (GroundSupportUnit gsu in GSUInRegion)
            {
                if (country == gsu.CountryOwner && gsu.OutOfSupply == OOS)
                {
                    GSUInRegion.Remove(gsu);
                    return gsu;
                }
            }
            return null;
        }

       

        

        /// <summary>
        /// Sets the Out Of Supply flag to false for all playing pieces in the region under the control of 
        /// country
        /// </summary>
        /// <param name="country"></param>
        public void SetAllCountryPlayingPiecesAsSupplied(GameState gameState, MapInfo.CountryID country)
        {
            // Scans both lists and marks every piece owned by country as InSupply, whatever its
            // earlier state was.
            foreach (Block block in blocksInRegion)
            {
                if (block.CountryOwner == country)
                    block.OutOfSupplyState = PlayingPiece.OOSState.InSupply;
            }
            foreach (GroundSupportUnit GSU in GSUInRegion)
            {
                if (GSU.CountryOwner == country)
                    GSU.OutOfSupplyState = PlayingPiece.OOSState.InSupply;
            }

        }

        /// <summary>
        /// Sets the OOS flag to false for all units in region controlled by Axis country
        /// </summary>
        public void SetAllAxisPlayingPiecesAsSupplied(GameState gameState)
        {
            // Marks every Axis-owned piece in both lists InSupply, using GameState to decide which
            // side owns it.
            foreach (Block block in blocksInRegion)
            {
                if (gameState.IsAxisCountry(block.CountryOwner))
                    block.OutOfSupplyState = PlayingPiece.OOSState.InSupply;
            }
            foreach (GroundSupportUnit GSU in GSUInRegion)
            {
                if (gameState.IsAxisCountry(GSU.CountryOwner))
                    GSU.OutOfSupplyState = PlayingPiece.OOSState.InSupply;
            }
        }

        /// <summary>
        /// Sets the OOS flag to false for all units in a region controlled by an Allied country
        /// </summary>
        public void SetAllAlliedPlayingPiecesAsSupplied(GameState gameState)
        {
            // Marks every Allied-owned piece in both lists InSupply; the test differs from the
            // Axis version only in the side check.
            foreach (Block block in blocksInRegion)
            {
                if (gameState.IsAlliedCountry(block.CountryOwner))
                    block.OutOfSupplyState = PlayingPiece.OOSState.InSupply;
            }
            foreach (GroundSupportUnit GSU in GSUInRegion)
            {
                if (gameState.IsAlliedCountry(GSU.CountryOwner))
                    GSU.OutOfSupplyState = PlayingPiece.OOSState.InSupply;
            }
        }

        /// <summary>
        /// Sets the Out of Supply flag to true for all the playing pieces in the region under the control of 
        /// an Axis country
        /// </summary>
        public override void SetAllAxisPlayingPiecesAsUnSupplied(GameState gameState)
        {
            // Vichy French blocks keep their state here; the exclusion applies to blocks only, not
            // to GSUs.
            foreach (Block block in blocksInRegion)
            {
                if (gameState.IsAxisCountry(block.CountryOwner) && block.CountryOwner != MapInfo.CountryID.VichyFrance)
                {
                    // Pieces already reporting OutOfSupply are skipped, so an existing
                    // OutOfSupplyState value is not overwritten with OOS.
                    if (!block.OutOfSupply)
                        block.OutOfSupplyState = PlayingPiece.OOSState.OOS;
                }
            }
            foreach (GroundSupportUnit GSU in GSUInRegion)
            {
                if (gameState.IsAxisCountry(GSU.CountryOwner))
                {
                    if (!GSU.OutOfSupply)
                        GSU.OutOfSupplyState = PlayingPiece.OOSState.OOS;
                }
            }

        }

        /// <summary>
        /// Allied counterpart of the Axis method. It has no country exclusion, and only pieces
        /// currently in supply are switched to OOS.
        /// </summary>
        public override void SetAllAlliedPlayingPiecesAsUnSupplied(GameState gameState)
        {
            foreach (Block block in blocksInRegion)
            {
                if (gameState.IsAlliedCountry(block.CountryOwner))
                {
                    if (!block.OutOfSupply)
                        block.OutOfSupplyState = PlayingPiece.OOSState.OOS;
                }
            }
            foreach (GroundSupportUnit GSU in GSUInRegion)
            {
                if (gameState.IsAlliedCountry(GSU.CountryOwner))
                {
                    if (!GSU.OutOfSupply)
                        GSU.OutOfSupplyState = PlayingPiece.OOSState.OOS;
                }
            }

        }
        

        

        /// <summary>
        /// Gets the number of playing pieces under control of 'country', given as a parameter
        /// </summary>
        public int GetNumberOfPlayingPiecesByCountry(MapInfo.CountryID country)
        {
            // Counts blocks and GSUs together. For example, 2 matching blocks and 1 matching GSU
            // return 3.
            int iCount = 0;
            foreach (Block block in blocksInRegion)
            {
                if (block.CountryOwner == country)
                    iCount += 1;
            }
            foreach (GroundSupportUnit GSU in GSUInRegion)
            {
                if (GSU.CountryOwner == country)
                    iCount += 1;
            }
            return iCount;
        }

        /// <summary>
        /// Looks at blocks only; GSUs do not count toward a side still being present.
        /// </summary>
        public bool AnyAxisBlocksRemaining(GameState gameState)
        {
            foreach (Block block in blocksInRegion)
            {
                if (gameState.IsAxisCountry(block.CountryOwner))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Looks at blocks only, mirroring AnyAxisBlocksRemaining.
        /// </summary>
        public bool AnyAlliedBlocksRemaining(GameState gameState)
        {
            foreach (Block block in blocksInRegion)
            {
                if (gameState.IsAlliedCountry(block.CountryOwner))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Looks at GSUs only, for use alongside the block checks.
        /// </summary>
        public bool AnyAxisGSURemaining(GameState gameState)
        {
            foreach (GroundSupportUnit GSU in GSUInRegion)
            {
                if (gameState.IsAxisCountry(GSU.CountryOwner))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Looks at GSUs only, mirroring AnyAxisGSURemaining.
        /// </summary>
        public bool AnyAlliedGSURemaining(GameState gameState)
        {
            foreach (GroundSupportUnit GSU in GSUInRegion)
            {
                if (gameState.IsAlliedCountry(GSU.CountryOwner))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Enums are written by name and beachHead through bool.ToString, giving "True" or "False".
        /// Deserialise reads back exactly these six attribute names, so a rename on either side
        /// must be matched on the other.
        /// </summary>
        public override XmlNode Serialise(XmlDocument xml)
        {
            XmlNode node = xml.CreateElement("LandRegionState");

            XmlAttribute newAttr = xml.CreateAttribute("RegionID");
            XmlAttribute newAttr2 = xml.CreateAttribute("CountryControl");
            XmlAttribute newAttr3 = xml.CreateAttribute("Fortification");
            XmlAttribute newAttr4 = xml.CreateAttribute("NewBattleStatus");
            XmlAttribute newAttr5 = xml.CreateAttribute("BeachHead");
            XmlAttribute newAttr6 = xml.CreateAttribute("BeachHeadCountry");

            newAttr.Value = Enum.GetName(typeof(MapInfo.RegionID), regionID);
            newAttr2.Value = Enum.GetName(typeof(MapInfo.CountryID), countryControl);
            newAttr3.Value = Enum.GetName(typeof(FieldFortificationLevel), fieldfortificationlevel);
            newAttr4.Value = Enum.GetName(typeof(NewBattleStatus), newBattleStatus);
            newAttr5.Value = beachHead.ToString();
            newAttr6.Value = Enum.GetName(typeof(MapInfo.CountryID), beachHeadCountry);

            node.Attributes.Append(newAttr);
            node.Attributes.Append(newAttr2);
            node.Attributes.Append(newAttr3);
            node.Attributes.Append(newAttr4);
            node.Attributes.Append(newAttr5);
            node.Attributes.Append(newAttr6);

            // Blocks are appended before GSUs, and each list keeps its order. As a result, piece
            // indices come back the same after a round trip.
            foreach (Block b in blocksInRegion)
            {
                node.AppendChild(b.Serialise(xml));
            }

            foreach (GroundSupportUnit GSU in GSUInRegion)
            {
                node.AppendChild(GSU.Serialise(xml));
            }
            return node;
        }

        /// <summary>
        /// All six attributes must be present: a missing one makes Attributes[...] return null and
        /// .Value throw. An unknown enum name makes Enum.Parse throw, and bool.Parse accepts the
        /// "True" or "False" that Serialise writes.
        /// </summary>
        public static RegionState Deserialise(XmlNode node)
        {
            LandRegionState newRegion = new LandRegionState((MapInfo.RegionID)Enum.Parse(typeof(MapInfo.RegionID), node.Attributes["RegionID"].Value));
            // The fields are set directly, bypassing the property setters; for newBattleStatus
            // this keeps the exact kind, which the NewBattle setter would reduce.
            newRegion.countryControl = (MapInfo.CountryID)Enum.Parse(typeof(MapInfo.CountryID), node.Attributes["CountryControl"].Value);
            newRegion.fieldfortificationlevel = (FieldFortificationLevel)Enum.Parse(typeof(FieldFortificationLevel), node.Attributes["Fortification"].Value);
            newRegion.newBattleStatus = (NewBattleStatus)Enum.Parse(typeof(NewBattleStatus), node.Attributes["NewBattleStatus"].Value);
            newRegion.beachHead = Boolean.Parse(node.Attributes["BeachHead"].Value);
            newRegion.beachHeadCountry = (MapInfo.CountryID)Enum.Parse(typeof(MapInfo.CountryID), node.Attributes["BeachHeadCountry"].Value);
            // Child elements are dispatched by name, and any element named neither "Block" nor
            // "GSU" is skipped.
            foreach (XmlNode subNode in node)
            {
                switch (subNode.Name)
                {
                    case "Block":
                        {
                            newRegion.blocksInRegion.Add(Block.Deserialise(subNode));
                            break;
                        }
                    case "GSU":
                        {
                            newRegion.GSUInRegion.Add(GroundSupportUnit.Deserialise(subNode));
                            break;
                        }
                }
            }
            return newRegion;
        }

        /// <summary>
        /// Blocks and GSUs are compared as multisets: each match is struck from a copy of the other
        /// list so duplicates must pair one for one. The beachhead flag is part of the
        /// comparison.
        /// </summary>
        public override bool Equals(RegionState regionStateToCompare)
        {
            //compare regionstates
            if (regionStateToCompare is LandRegionState)
            {
                LandRegionState regionStateToCompareToLand = (LandRegionState)regionStateToCompare;
                // Scalar fields are checked first and the first mismatch returns false before any
                // list work.
                if (!countryControl.Equals(regionStateToCompareToLand.countryControl)) return false;
                if (!fieldfortificationlevel.Equals(regionStateToCompareToLand.fieldfortificationlevel)) return false;
                if (!regionID.Equals(regionStateToCompareToLand.regionID)) return false;
                if (!newBattleStatus.Equals(regionStateToCompareToLand.newBattleStatus)) return false;
                if (!beachHead.Equals(regionStateToCompareToLand.beachHead)) return false;
                // The count check is what makes the strike-out matching exact. If every block here
                // finds and removes a partner and the counts are equal, the copy ends up empty;
                // without the check the other region could hold extra blocks and still compare
                // equal.
                if (!blocksInRegion.Count.Equals(regionStateToCompareToLand.blocksInRegion.Count)) return false;
                if (!beachHeadCountry.Equals(regionStateToCompareToLand.beachHeadCountry)) return false;

                // A copy is used so that striking matches does not change the other region's own
                // list.
                List<Block> regionStateToCompareToLandBlocks = new List<Block>(regionStateToCompareToLand.blocksInRegion);
                bool found;
                foreach (Block block in blocksInRegion)
                {
                    found = false;
                    foreach (Block blockToCompare in regionStateToCompareToLandBlocks)
                    {
                        if (block.Equals(blockToCompare))
                        {
                            found = true;
                            // Striking the match prevents it from pairing twice. For example, this
                            // [A, A] against other [A, B] matches the first A, then the second A
                            // finds only B and the method returns false. The break leaves the loop
                            // before it can iterate the changed copy.
                            regionStateToCompareToLandBlocks.Remove(blockToCompare);
                            break;
                        }
                    }
                    if (!found) return false;
                }

                // The same count-then-strike matching as for blocks, applied to the GSUs.
                if (!GSUInRegion.Count.Equals(regionStateToCompareToLand.GSUInRegion.Count)) return false;
                List<GroundSupportUnit> regionStateToCompareToLandGSU = new List<GroundSupportUnit>(regionStateToCompareToLand.GSUInRegion);
                foreach (GroundSupportUnit GSU in GSUInRegion)
                {
                    found = false;
                    foreach (GroundSupportUnit GSUToCompare in regionStateToCompareToLandGSU)
                    {
                        if (GSU.Equals(GSUToCompare))
                        {
                            found = true;
                            regionStateToCompareToLandGSU.Remove(GSUToCompare);
                            break;
                        }
                    }
                    if (!found) return false;
                }

                return true;
            }
            else
                return false;

        }

        /// <summary>
        /// Only blocks decide this; a region holding Allied blocks plus only Axis GSUs is not
        /// contested.
        /// </summary>
        public bool IsContested(GameState gameState)
        {
            //if this region contains blocks from both teams it's a battle ground
            if (AnyAlliedBlocksRemaining(gameState))
            {
                if (AnyAxisBlocksRemaining(gameState))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Any playerType other than AxisPlayer is treated as the Allied player. If countryControl
        /// belongs to neither side, both this and IsFriendlyControlled return false.
        /// </summary>
        public bool IsEnemyControlled(GameState gameState, GameController.playerType playerType)
        {
            if (playerType == GameController.playerType.AxisPlayer)
            {
                if (gameState.IsAlliedCountry(countryControl))
                    return true;
                else
                    return false;
            }
            else
            {
                if (gameState.IsAxisCountry(countryControl))
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// Mirror of IsEnemyControlled with the side tests swapped, under the same rule for the
        /// player type.
        /// </summary>
        public bool IsFriendlyControlled(GameState gameState, GameController.playerType playerType)
        {
            if (playerType == GameController.playerType.AxisPlayer)
            {
                if (gameState.IsAxisCountry(countryControl))
                    return true;
                else
                    return false;
            }
            else
            {
                if (gameState.IsAlliedCountry(countryControl))
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// Only the names reach XML, so the numeric values can change without affecting saved data,
        /// but a rename cannot.
        /// </summary>
        public enum FieldFortificationLevel
        {
            none = 0,
            fieldfortification = 1,
            sovietheavyfieldfortification = 2
        }

        /// <summary>
        /// Stored by name in XML, so renaming or removing a member breaks Enum.Parse on saved state
        /// that uses it.
        /// </summary>
        public enum NewBattleStatus
        {
            notNew,
            newBattle,
            newMaginotBattle,
            newMaginotAndRiverAgainstInfBattle,
            newMaginotAndRiverAgainstArmorBattle,
            newMaginotAndRiverAgainstInfAndArmorBattle,
            newRiverCrossingAgainstInfBattle,
            newRiverCrossingAgainstArmorBattle,
            newRiverCrossingAgainstInfAndArmorBattle,
            newAmphibiousBattle,
            newAirborneBattle
        }

        /// <summary>
        /// Each removal shifts the later indices, so after every removal the scan restarts from
        /// index 0. It stops once a full pass finds no piece of countryID. Each match returns some
        /// piece with the same owner, because a piece always matches its own fields, so every pass
        /// that finds one shrinks the region.
        /// </summary>
        public void RemoveAllUnitsOfCountry(GameState gameState, MapInfo.CountryID countryID)
        {
            bool unitRemoved = true;
            while (unitRemoved)
            {
                unitRemoved = false;
                for (int iIndex = 0; GetPlayingPieceAt(iIndex) != null; iIndex++)
                {
                    PlayingPiece playingPieceInPath = GetPlayingPieceAt(iIndex);

                    if (playingPieceInPath.CountryOwner == countryID)
                    {
                        ReturnPlayingPieceToForcePool(gameState, playingPieceInPath);
                        unitRemoved = true;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Classifies the pieces into Axis and Allied blocks and GSUs, then cleans up a side that
        /// has no blocks while the other side does: its beachhead is removed and all its GSUs are
        /// returned. For example, an Allied block plus an Axis GSU and no Axis block sends every
        /// Axis GSU to the force pool. Pieces of a country on neither side are ignored, and if
        /// neither side has blocks nothing changes.
        /// </summary>
        public void RemoveGSUAndBeachHeadsAloneWithGroundUnits(GameState gameState)
        {
            bool axisElement = false;
            bool alliedElememnt = false;
            bool axisGSU = false;
            bool alliedGSU = false;
            for (int iIndex = 0; GetPlayingPieceAt(iIndex) != null; iIndex++)
            {
                PlayingPiece playingPieceInPath = GetPlayingPieceAt(iIndex);
                if (playingPieceInPath is Block)
                {
                    if (gameState.IsAxisCountry(playingPieceInPath.CountryOwner))
                    {
                        axisElement = true;
                    }
                    else if (gameState.IsAlliedCountry(playingPieceInPath.CountryOwner))
                    {
                        alliedElememnt = true;
                    }
                }
                else if (playingPieceInPath is GroundSupportUnit)
                {
                    if (gameState.IsAxisCountry(playingPieceInPath.CountryOwner))
                    {
                        axisGSU = true;
                    }
                    else if (gameState.IsAlliedCountry(playingPieceInPath.CountryOwner))
                    {
                        alliedGSU = true;
                    }
                }

            }
            // The region holds only Allied blocks while the beachhead belongs to an Axis country,
            // so the beachhead is removed through gameState.
            if (alliedElememnt && !axisElement && BeachHead && gameState.IsAxisCountry(beachHeadCountry))
            {
                gameState.RemoveBeachHead(RegionID);
            }
            // The same case with the sides reversed: only Axis blocks remain and the beachhead
            // belongs to an Allied country.
            if (axisElement && !alliedElememnt && BeachHead && gameState.IsAlliedCountry(beachHeadCountry))
            {
                gameState.RemoveBeachHead(RegionID);
            }
            // The flags were computed before any removal, and the two branches cannot both hold
            // because each needs the other side to have no blocks.
            if (alliedElememnt && !axisElement && axisGSU)
            {
                bool unitRemoved = true;
                while (unitRemoved)
                {
                    unitRemoved = false;
                    // The scan restarts from 0 after each return, because removing a GSU shifts
                    // the combined indices that follow it.
                    for (int iIndex = 0; GetPlayingPieceAt(iIndex) != null; iIndex++)
                    {
                        PlayingPiece playingPieceInPath = GetPlayingPieceAt(iIndex);
                        if (gameState.IsAxisCountry(playingPieceInPath.CountryOwner))
                        {
                            if (playingPieceInPath is GroundSupportUnit)
                            {
                                ReturnPlayingPieceToForcePool(gameState, playingPieceInPath);
                                unitRemoved = true;
                                break;
                            }
                        }
                    }
                }
            }
            else if (axisElement && !alliedElememnt && alliedGSU)
            {
                bool unitRemoved = true;
                while (unitRemoved)
                {
                    unitRemoved = false;
                    // Same restart-after-removal loop for Allied GSUs; it ends when a full pass
                    // finds none left.
                    for (int iIndex = 0; GetPlayingPieceAt(iIndex) != null; iIndex++)
                    {
                        PlayingPiece playingPieceInPath = GetPlayingPieceAt(iIndex);
                        if (gameState.IsAlliedCountry(playingPieceInPath.CountryOwner))
                        {
                            if (playingPieceInPath is GroundSupportUnit)
                            {
                                ReturnPlayingPieceToForcePool(gameState, playingPieceInPath);
                                unitRemoved = true;
                                break;
                            }
                        }
                    }
                }

            }
        }
    }
}
