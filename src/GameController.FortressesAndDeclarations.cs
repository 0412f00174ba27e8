/*
 * Enforces fortress stacking rules and carries out the French armistice and Axis-minor entry
 * events, all by reading and writing currentEuropeEngulfedGameState directly.
 * ImplementFortressesStackingLimits runs a per-fortress check for one side over five fixed
 * fortress regions and collects the regions where that side is still over the limit. The
 * per-fortress routine returns pieces to force pools or moves them to a neighbouring region or a
 * Mediterranean port. OfferVichy tests French region control and a land path from Paris, and
 * DoVichyFranceDeclaration then rewrites region control, removes French pieces and moves French
 * blocks between force pools without repeating that test itself. CheckForFreeFrenchReinforcements
 * and DoAxisMinorAndItalyDeclarationOfWar add Free French blocks to the USA pool and bring minor
 * nations and Italy into the Axis.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace EuropeEngulfed.NET
{
     // ******************************************************************************************************
     // GameController Class
     // ******************************************************************************************************
    internal partial class GameController
    {
        #region Various Routines

        // ---------------------------------------------------------------------------
        // ImplementFortressStackingLimits
        //
        // Checks the fortress given and removes units  if the Axis or Allies
        // have gone beyond the rules
        // ---------------------------------------------------------------------------
        private bool ImplementFortressStackingLimits(playerType player, MapInfo.RegionID fortressRegionID)
        {
            // Stays false unless, after the removals below, the acting side's block count still
            // exceeds the limit tested at the end of its branch. The caller uses a true result to
            // add this fortress to its list of regions with losses.
            bool IncurredLosses = false;

            // Get the fortress
            if ((fortressRegionID != MapInfo.RegionID.Malta))
            {
                // Special Case if a Fortress gets overrun, GSUs move automatically into the adjacent friendly owned region
                MapInfo.RegionID overrunFortressMoveToRegionID = MapInfo.RegionID.Crimea;
                // Chooses where the acting side's GSUs go when they leave the fortress. Any
                // fortress without a case here keeps the Crimea default, so a fortress added to
                // the caller's list without a matching case would send its GSUs to Crimea.
                switch (fortressRegionID)
                {
                    case MapInfo.RegionID.Leningrad:
                        overrunFortressMoveToRegionID = MapInfo.RegionID.Novgorod;
                        break;
                    case MapInfo.RegionID.Sevastopol:
                        overrunFortressMoveToRegionID = MapInfo.RegionID.Crimea;
                        break;
                    case MapInfo.RegionID.Tobruk:
                        overrunFortressMoveToRegionID = MapInfo.RegionID.Marmarica;
                        break;
                    case MapInfo.RegionID.Gibraltar:
                        overrunFortressMoveToRegionID = MapInfo.RegionID.Andalucia;
                        break;
                }

                // The cast requires the fortress region to be a LandRegion; its Fortress value is
                // the base number used by both stacking tests below, once doubled and once as is.
                LandRegion Fortress = (LandRegion)MapInfo.GetRegion(fortressRegionID);
                // Any player value other than AxisPlayer takes the Allied branch, which mirrors
                // this one with the ownership tests swapped.
                if (player == playerType.AxisPlayer)
                {
                    // Stacking limits for Axis Fortresses, 2 times the normal stacking,
                    // naval move through is normal stacking
                    List<Block> AxisBlockList = GetRegionsAxisBlockList(fortressRegionID);
                    // Both lists are read before anything changes; the GSU list is used only for
                    // its count, which decides whether the GSU move below runs at all.
                    List<GroundSupportUnit> AxisGSUList = GetRegionsAxisGSUList(fortressRegionID);

                    // The airborne removal is only considered when the Axis block count exceeds
                    // twice the fortress value; for example, with Fortress 2 five Axis blocks
                    // trigger it while four do not.
                    if (AxisBlockList.Count > (Fortress.Fortress * 2))
                    {
                        // Removal works on the live region state rather than on the lists fetched
                        // above, so the blocks are read again from the state by index.
                        LandRegionState FortressRegionState = (LandRegionState)currentEuropeEngulfedGameState.GetRegionState(fortressRegionID);

                        // Paradrops, however, must also follow the normal stack limit but only against the enemy and 
                        // only if there are enemy units in the Region.
                        if (FortressRegionState.IsContested(currentEuropeEngulfedGameState))
                        {

                            // Scans the fortress's blocks by index and returns the first Axis
                            // airborne block found to the force pool.
                            bool isAZeroStrengthParadrop = false;
                            do
                            {
                                isAZeroStrengthParadrop = false;
                                int cnt = 0;
                                // GetBlockAt returning null marks the end of the block list, so
                                // the scan needs no separate count.
                                while (FortressRegionState.GetBlockAt(cnt) != null)
                                {
                                    Block currentBlock = FortressRegionState.GetBlockAt(cnt);
                                    // Non-airborne blocks and enemy airborne blocks are skipped;
                                    // only the acting side's airborne pieces are taken out here.
                                    if (currentBlock is AirborneBlock)
                                    {
                                        if (IsAxisCountry(currentBlock.CountryOwner))
                                        {
                                            // Remove the block
                                            FortressRegionState.ReturnPlayingPieceToForcePool(currentEuropeEngulfedGameState, currentBlock);
                                            // Stops the scan right after the removal, because the
                                            // indices read so far no longer describe the same
                                            // blocks once one has left the region.
                                            break;
                                        }
                                    }
                                    cnt++;
                                }
                            }
                            while (isAZeroStrengthParadrop);
                        }
                    }
                    // Runs whenever any Axis GSU sits in the fortress, whether or not the block
                    // limit was exceeded, so every Axis GSU leaves for the region chosen in the
                    // switch.
                    if (AxisGSUList.Count > 0)
                    {
                        LandRegionState FortressRegionState = (LandRegionState)currentEuropeEngulfedGameState.GetRegionState(fortressRegionID);
                        bool isAllGSUMoved = false;
                        // The scan restarts after each move until no Axis GSU is left.
                        do
                        {
                            isAllGSUMoved = false;
                            // Move GSUs back to adjacent friendly-owned region
                            int cnt = 0;
                            // GetGSUAt returning null ends the pass; the inner null test below
                            // repeats that guard on the fetched value.
                            while (FortressRegionState.GetGSUAt(cnt) != null)
                            {
                                GroundSupportUnit currentGSU = FortressRegionState.GetGSUAt(cnt);
                                if (currentGSU != null)
                                {
                                    if (IsAxisCountry(currentGSU.CountryOwner))
                                    {
                                        // The destination state is looked up for each move; the
                                        // cast requires the destination chosen in the switch to be
                                        // a land region.
                                        LandRegionState NewRegionState = (LandRegionState)currentEuropeEngulfedGameState.GetRegionState(overrunFortressMoveToRegionID);
                                        // RemoveGSU is keyed by owner and supply status rather
                                        // than by the object found, so it takes out a GSU of that
                                        // country and supply state, which is then added to the
                                        // destination.
                                        GroundSupportUnit MovedGSU = FortressRegionState.RemoveGSU(currentGSU.CountryOwner, currentGSU.OutOfSupply);
                                        NewRegionState.AddGSU(MovedGSU);
                                        // The flag and break are needed because the removal
                                        // changes what the remaining indices refer to; the next
                                        // pass starts again at index 0.
                                        isAllGSUMoved = true;
                                        break;
                                    }
                                }
                                cnt++;
                            }
                        }
                        while (isAllGSUMoved);
                    }

                    // Now check to see if we still are above the stacking limit and need to send
                    // more units home.
                    AxisBlockList = GetRegionsAxisBlockList(fortressRegionID);
                    // The final test compares with the fortress value itself, not twice it: with
                    // Fortress 2, three Axis blocks left after the removals make the routine
                    // return true.
                    if (AxisBlockList.Count > (Fortress.Fortress))
                        IncurredLosses = true;
                }
                else
                {
                    // Allied branch: the same doubled limit, airborne removal, GSU move and
                    // single-limit final test as the Axis branch, with IsAlliedCountry deciding
                    // ownership.
                    List<Block> AlliedBlockList = GetRegionsAlliedBlockList(fortressRegionID);
                    List<GroundSupportUnit> AlliedGSUList = GetRegionsAlliedGSUList(fortressRegionID);

                    // Example: with Fortress 3, seven or more Allied blocks are needed before the
                    // airborne removal is considered; six leave this block skipped.
                    if (AlliedBlockList.Count > (Fortress.Fortress * 2))
                    {

                        // Removal again acts on the live region state, and only when the fortress
                        // is contested as judged by IsContested on the current game state.
                        LandRegionState FortressRegionState = (LandRegionState)currentEuropeEngulfedGameState.GetRegionState(fortressRegionID);

                        // Paradrops, however, must also follow the normal stack limit but only against the enemy and 
                        // only if there are enemy units in the Region.
						if (FortressRegionState.IsContested(currentEuropeEngulfedGameState))
						{

                            // Scans the blocks by index and returns the first Allied airborne
                            // block found to the force pool.
                            bool isAZeroStrengthParadrop = false;
                            do
                            {
                                isAZeroStrengthParadrop = false;
                                int cnt = 0;
                                while (FortressRegionState.GetBlockAt(cnt) != null)
                                {
                                    Block currentBlock = FortressRegionState.GetBlockAt(cnt);
                                    if (currentBlock is AirborneBlock)
                                    {
                                        // Axis airborne blocks in the same contested fortress are
                                        // left in place; only the acting side's pieces are
                                        // removed.
                                        if (IsAlliedCountry(currentBlock.CountryOwner))
                                        {
                                            // Remove the block
                                            FortressRegionState.ReturnPlayingPieceToForcePool(currentEuropeEngulfedGameState, currentBlock);
                                            // Breaking right after the removal keeps the scan from
                                            // reading indices that have changed.
                                            break;
                                        }
                                    }
                                    cnt++;
                                }
                            }
                            while (isAZeroStrengthParadrop);
                        }
                    }
                    // As on the Axis side, every Allied GSU is moved out whenever one is present,
                    // even if the block count is within limits.
                    if (AlliedGSUList.Count > 0)
                    {

                        LandRegionState FortressRegionState = (LandRegionState)currentEuropeEngulfedGameState.GetRegionState(fortressRegionID);
                        bool isAllGSUMoved = false;
                        // The scan restarts after each move until no Allied GSU is left.
                        do
                        {
                            isAllGSUMoved = false;
                            // Move GSUs back to adjacent friendly-owned region
                            int cnt = 0;
                            // The pass runs until GetGSUAt returns null, restarting from index 0
                            // after each move.
                            while (FortressRegionState.GetGSUAt(cnt) != null)
                            {
                                GroundSupportUnit currentGSU = FortressRegionState.GetGSUAt(cnt);
                                if (currentGSU != null)
                                {
                                    if (IsAlliedCountry(currentGSU.CountryOwner))
                                    {
                                        // The destination is the neighbouring region chosen by the
                                        // switch, for example Marmarica when the fortress is
                                        // Tobruk or Novgorod when it is Leningrad.
                                        LandRegionState NewRegionState = (LandRegionState)currentEuropeEngulfedGameState.GetRegionState(overrunFortressMoveToRegionID);
                                        // The GSU removed is the one matching the found GSU's
                                        // owner and supply status, and it is added unchanged to
                                        // the destination region.
                                        GroundSupportUnit MovedGSU = FortressRegionState.RemoveGSU(currentGSU.CountryOwner, currentGSU.OutOfSupply);
                                        NewRegionState.AddGSU(MovedGSU);
                                        isAllGSUMoved = true;
                                        break;
                                    }
                                }
                                cnt++;
                            }
                        }
                        while (isAllGSUMoved);
                    }

                    // Now check to see if we still are above the stacking limit and need to send
                    // more units home.
                    AlliedBlockList = GetRegionsAlliedBlockList(fortressRegionID);
                    // With Fortress 1, two Allied blocks still present after the removals set the
                    // result to true.
                    if (AlliedBlockList.Count > Fortress.Fortress)
                        IncurredLosses = true;
                }
            }
            else
            {
                // Malta is a special case, no ground, air, or paradrop stacking combat  If a non-Vichy 
                // Invaded force goes above the limit, remove the extra forces in the following
                // manner
                //
                // 1. Select a random port the invasion has taken
                // 2. Move all of the GSUs into this port
                // 3. Move all paradropped units into this port
                // 4. Move all blocks into this port until no more than three land units remain
                // ** Note: if there are no ports... units will just vanish!

                LandRegion Malta = (LandRegion)MapInfo.GetRegion(MapInfo.RegionID.Malta);
                // Axis acting on Malta: a receiving port is chosen first, then either every Axis
                // piece leaves Malta (when the Allies still hold it with blocks present) or only
                // an overstack is trimmed.
                if (player == playerType.AxisPlayer)
                {

                    // Look for Aliied Ports surrounding MEDSEA that are in axis hands
                    bool MovePortAssigned = false;
                    // Holds UralMountains until a port is chosen; the block moves below check
                    // MovePortAssigned, while the GSU moves only test whether this equals Sicily.
                    MapInfo.RegionID MovePortRegionID = MapInfo.RegionID.UralMountains;
                    // Sicily is tried before any other port and is chosen when it is
                    // Axis-controlled and holds no Allied blocks.
                    if (IsAxisCountry(GetRegionControl(MapInfo.RegionID.Sicily)))
                    {
                        // A count of zero or less means no Allied blocks are in Sicily, so it can
                        // receive Axis pieces.
                        if (GetRegionsAlliedBlockList(MapInfo.RegionID.Sicily).Count <= 0)
                        {
                            MovePortRegionID = MapInfo.RegionID.Sicily;
                            MovePortAssigned = true;
                        }
                    }

                    if (!MovePortAssigned)
                    {
                        // Walks the edges touching the Mediterranean Sea in the order MapInfo
                        // returns them and takes the first qualifying port; the break stops the
                        // search there.
                        foreach (Edge<Region, Adjacency> currentEdge in MapInfo.GetEdgesFromRegion(MapInfo.RegionID.MediteraneanSea))
                        {
                            Region otherRegion;
                            // An edge may list the sea at either end, so the endpoint that is not
                            // the sea is taken as the candidate region.
                            if (currentEdge.Start.RegionID != MapInfo.RegionID.MediteraneanSea)
                                otherRegion = currentEdge.Start;
                            else
                                otherRegion = currentEdge.End;

                            // See if adjoining regions are ports for Axis Forces
                            if (currentEdge.Data is SeaLandAdjacency)
                            {
                                // Only sea-land edges flagged as ports qualify; plain coastal
                                // adjacency is not enough.
                                if (((SeaLandAdjacency)currentEdge.Data).Port)
                                {
                                    // The port must be under Axis control and free of Allied
                                    // blocks, the same tests applied to Sicily above.
                                    if (IsAxisCountry(GetRegionControl(otherRegion.RegionID)))
                                    {
                                        if (GetRegionsAlliedBlockList(otherRegion.RegionID).Count <= 0)
                                        {
                                            MovePortRegionID = otherRegion.RegionID;
                                            MovePortAssigned = true;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Begin stacking limit removal

                    LandRegionState MaltaRegionState = (LandRegionState)currentEuropeEngulfedGameState.GetRegionState(MapInfo.RegionID.Malta);
                    // Contested case: Axis blocks are on Malta while Malta is Allied-controlled
                    // and Allied blocks are present. All Axis pieces leave Malta here regardless
                    // of the stacking count.
                    if ((GetRegionsAxisBlockList(MapInfo.RegionID.Malta).Count > 0) &&
                      (IsAlliedCountry(GetRegionControl(MapInfo.RegionID.Malta))) && (GetRegionsAlliedBlockList(MapInfo.RegionID.Malta).Count > 0))
                    {
                        // The number of Italian fleet point entries in the Mediterranean caps how
                        // many Axis blocks can be moved to the port; for example, two entries let
                        // two blocks move and any further Axis blocks go back to the force pool.
                        int Leftover = GetFleetPointList(MapInfo.CountryID.Italy, MapInfo.RegionID.MediteraneanSea).Count;
                        // Invasion has been repulsed...no land battle has been done, all landed axis units go
                        // back a port, units that won't go to a free port are destroyed
                        bool isEndOfList = false;
                        // Returns the first Axis airborne block found on Malta to the force pool.
                        do
                        {
                            isEndOfList = false;
                            int cnt = 0;
                            // Blocks are read by index from Malta's state until GetBlockAt returns
                            // null.
                            while (MaltaRegionState.GetBlockAt(cnt) != null)
                            {
                                Block currentBlock = MaltaRegionState.GetBlockAt(cnt);
                                if (currentBlock is AirborneBlock)
                                {
                                    if (IsAxisCountry(currentBlock.CountryOwner))
                                    {
                                        MaltaRegionState.ReturnPlayingPieceToForcePool(currentEuropeEngulfedGameState, currentBlock);
                                        break;
                                    }
                                }
                                cnt++;
                            }
                        }
                        while (isEndOfList);

                        // Move GSU 
                        isEndOfList = false;
                        // The scan restarts after each change until no Axis GSU is left.
                        do
                        {
                            isEndOfList = false;
                            int cnt = 0;
                            // GSUs are scanned by index; each change breaks the pass and starts a
                            // new one.
                            while (MaltaRegionState.GetGSUAt(cnt) != null)
                            {
                                GroundSupportUnit currentGSU = MaltaRegionState.GetGSUAt(cnt);
                                if (currentGSU != null)
                                {
                                    if (IsAxisCountry(currentGSU.CountryOwner))
                                    {
                                        // GSUs are moved only when the chosen port is Sicily; any
                                        // other port, or none at all, sends the GSU back to the
                                        // force pool instead.
                                        if (MovePortRegionID == MapInfo.RegionID.Sicily)
                                        {
                                            LandRegionState NewRegionState = (LandRegionState)currentEuropeEngulfedGameState.GetRegionState(MovePortRegionID);
                                            GroundSupportUnit MovedGSU = MaltaRegionState.RemoveGSU(currentGSU.CountryOwner, currentGSU.OutOfSupply);
                                            NewRegionState.AddGSU(MovedGSU);
                                        }
                                        else
                                        {
                                            // Returning a GSU to the force pool removes it from
                                            // Malta just as the move does, so either way the next
                                            // pass finds one fewer Axis GSU.
                                            MaltaRegionState.ReturnPlayingPieceToForcePool(currentEuropeEngulfedGameState, currentGSU);
                                        }
                                        isEndOfList = true;
                                        break;
                                    }
                                }
                                cnt++;
                            }
                        }
                        while (isEndOfList);

                        // Move units out, if there are enough ports
                        isEndOfList = false;
                        // The scan restarts after each change until no Axis block is left.
                        do
                        {
                            isEndOfList = false;
                            int cnt = 0;
                            while (MaltaRegionState.GetBlockAt(cnt) != null)
                            {
                                Block currentBlock = MaltaRegionState.GetBlockAt(cnt);
                                // Every Axis block, airborne or not, is handled here, so this pass
                                // empties Malta of Axis blocks.
                                if (IsAxisCountry(currentBlock.CountryOwner))
                                {
                                    // A block moves only if a port was found and fleet capacity
                                    // remains; otherwise it goes to the force pool, so with no
                                    // port every remaining Axis block on Malta is removed.
                                    if ((Leftover > 0) && (MovePortAssigned))
                                    {
                                        LandRegionState NewRegionState = (LandRegionState)currentEuropeEngulfedGameState.GetRegionState(MovePortRegionID);
                                        // RemoveBlock is matched by owner, type, current and
                                        // maximum strength and supply status, so it takes out a
                                        // block with the same attributes as the one found.
                                        Block MovedBlock = MaltaRegionState.RemoveBlock(currentBlock.CountryOwner, currentBlock.getBlockType(), (int)currentBlock.CurrentStrength, (int)currentBlock.MaxStrength, currentBlock.OutOfSupply);
                                        NewRegionState.AddBlock(MovedBlock);
                                        // Each moved block uses up one of the fleet point entries
                                        // counted above; at zero the remaining blocks go to the
                                        // force pool.
                                        Leftover--;
                                    }
                                    else
                                        MaltaRegionState.ReturnPlayingPieceToForcePool(currentEuropeEngulfedGameState, currentBlock);
                                    // Restart the scan after each change because the block list has
                                    // shifted.
                                    isEndOfList = true;
                                    break;
                                }
                                cnt++;
                            }
                        }
                        while (isEndOfList);
                    }
                    else if (GetRegionsAxisBlockList(MapInfo.RegionID.Malta).Count > Malta.Fortress)
                    {
                        // Overstack case: Axis blocks on Malta exceed its fortress value without
                        // the contested conditions above, so only airborne pieces and GSUs are
                        // handled before the final test.
                        bool isEndOfList = false;
                        do
                        {
                            isEndOfList = false;
                            int cnt = 0;
                            // Scans Malta's blocks and returns the first Axis airborne block found
                            // to the force pool.
                            while (MaltaRegionState.GetBlockAt(cnt) != null)
                            {
                                Block currentBlock = MaltaRegionState.GetBlockAt(cnt);
                                if (currentBlock is AirborneBlock)
                                {
                                    if (IsAxisCountry(currentBlock.CountryOwner))
                                    {
                                        MaltaRegionState.ReturnPlayingPieceToForcePool(currentEuropeEngulfedGameState, currentBlock);
                                        break;
                                    }
                                }
                                cnt++;
                            }
                        }
                        while (isEndOfList);

                        // Move GSU 
                        isEndOfList = false;
                        do
                        {
                            isEndOfList = false;
                            int cnt = 0;
                            // GSUs are scanned by index until GetGSUAt returns null.
                            while (MaltaRegionState.GetGSUAt(cnt) != null)
                            {
                                GroundSupportUnit currentGSU = MaltaRegionState.GetGSUAt(cnt);
                                if (currentGSU != null)
                                {
                                    if (IsAxisCountry(currentGSU.CountryOwner))
                                    {
                                        // The same Sicily-only rule as in the contested case: GSUs
                                        // move to Sicily or otherwise go back to the force pool.
                                        if (MovePortRegionID == MapInfo.RegionID.Sicily)
                                        {
                                            LandRegionState NewRegionState = (LandRegionState)currentEuropeEngulfedGameState.GetRegionState(MovePortRegionID);
                                            GroundSupportUnit MovedGSU = MaltaRegionState.RemoveGSU(currentGSU.CountryOwner, currentGSU.OutOfSupply);
                                            NewRegionState.AddGSU(MovedGSU);
                                        }
                                        else
                                        {
                                            MaltaRegionState.ReturnPlayingPieceToForcePool(currentEuropeEngulfedGameState, currentGSU);
                                        }
                                        break;
                                    }
                                }
                                cnt++;
                            }
                        }
                        while (isEndOfList);

                        // Finally, see if any more units need to return
                        if (GetRegionsAxisBlockList(MapInfo.RegionID.Malta).Count > Malta.Fortress)
                        {
                            // Set when Axis blocks on Malta still exceed its fortress value;
                            // non-airborne blocks are not moved in this branch, so the caller
                            // learns of the excess through this flag.
                            IncurredLosses = true;
                        }
                    }
                }
                else
                {
                    // Look for Axis Ports surrounding MEDSEA that are in allied hands
                    bool MovePortAssigned = false;
                    // Holds UralMountains until a port is chosen, as in the Axis branch;
                    // MovePortAssigned and the Sicily test decide what happens to pieces.
                    MapInfo.RegionID MovePortRegionID = MapInfo.RegionID.UralMountains;

                    // Malta's state is fetched before the port search here, and is used by both
                    // the contested and overstack cases below.
                    LandRegionState MaltaRegionState = (LandRegionState)currentEuropeEngulfedGameState.GetRegionState(MapInfo.RegionID.Malta);

                    // Sicily is tried first and chosen when Allied-controlled and free of Axis
                    // blocks.
                    if (IsAlliedCountry(GetRegionControl(MapInfo.RegionID.Sicily)))
                    {

                        if (GetRegionsAxisBlockList(MapInfo.RegionID.Sicily).Count <= 0)
                        {
                            MovePortRegionID = MapInfo.RegionID.Sicily;
                            MovePortAssigned = true;
                        }
                    }

                    if (!MovePortAssigned)
                    {
                        // Otherwise the first Mediterranean port edge whose land end is
                        // Allied-controlled and holds no Axis blocks is chosen, in the order
                        // MapInfo returns the edges.
                        foreach (Edge<Region, Adjacency> currentEdge in MapInfo.GetEdgesFromRegion(MapInfo.RegionID.MediteraneanSea))
                        {
                            Region otherRegion;
                            // The candidate is whichever endpoint of the edge is not the
                            // Mediterranean Sea.
                            if (currentEdge.Start.RegionID != MapInfo.RegionID.MediteraneanSea)
                                otherRegion = currentEdge.Start;
                            else
                                otherRegion = currentEdge.End;

                            // See if adjoining regions are ports for Allied Forces
                            if (currentEdge.Data is SeaLandAdjacency)
                            {
                                // Only sea-land edges flagged as ports can receive Allied pieces.
                                if (((SeaLandAdjacency)currentEdge.Data).Port)
                                {
                                    // Control and the absence of Axis blocks are both required,
                                    // mirroring the Axis search.
                                    if (IsAlliedCountry(GetRegionControl(otherRegion.RegionID)))
                                    {
                                        if (GetRegionsAxisBlockList(otherRegion.RegionID).Count <= 0)
                                        {
                                            MovePortRegionID = otherRegion.RegionID;
                                            MovePortAssigned = true;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Begin stacking limit removal

                    if ((GetRegionsAlliedBlockList(MapInfo.RegionID.Malta).Count > 0) &&
                       (IsAxisCountry(GetRegionControl(MapInfo.RegionID.Malta))) && (GetRegionsAxisBlockList(MapInfo.RegionID.Malta).Count > 0))
                    {
                        // Great Britain's fleet point entries in the Mediterranean set how many
                        // Allied blocks can be shipped to the port; with none, every Allied block
                        // on Malta goes to the force pool.
                        int Leftover = GetFleetPointList(MapInfo.CountryID.GreatBritain, MapInfo.RegionID.MediteraneanSea).Count;
                        // Invasion has been repulsed...no land battle has been done, all landed allied units go
                        // back a port, units that won't go to a free port are destroyed
                        bool isEndOfList = false;
                        // Returns the first Allied airborne block found on Malta to the force
                        // pool.
                        do
                        {
                            isEndOfList = false;
                            int cnt = 0;
                            // Blocks are read by index until GetBlockAt returns null.
                            while (MaltaRegionState.GetBlockAt(cnt) != null)
                            {
                                Block currentBlock = MaltaRegionState.GetBlockAt(cnt);
                                if (currentBlock is AirborneBlock)
                                {
                                    if (IsAlliedCountry(currentBlock.CountryOwner))
                                    {
                                        MaltaRegionState.ReturnPlayingPieceToForcePool(currentEuropeEngulfedGameState, currentBlock);
                                        break;
                                    }
                                }
                                cnt++;
                            }
                        }
                        while (isEndOfList);

                        // Move GSU 
                        isEndOfList = false;
                        // The scan restarts after each change until no Allied GSU is left.
                        do
                        {
                            isEndOfList = false;
                            int cnt = 0;
                            // GSUs are scanned by index and the pass restarts after each change.
                            while (MaltaRegionState.GetGSUAt(cnt) != null)
                            {
                                GroundSupportUnit currentGSU = MaltaRegionState.GetGSUAt(cnt);
                                if (currentGSU != null)
                                {
                                    if (IsAlliedCountry(currentGSU.CountryOwner))
                                    {
                                        // Allied GSUs move only when the chosen port is Sicily;
                                        // for any other port or no port they are returned to the
                                        // force pool.
                                        if (MovePortRegionID == MapInfo.RegionID.Sicily)
                                        {
                                            LandRegionState NewRegionState = (LandRegionState)currentEuropeEngulfedGameState.GetRegionState(MovePortRegionID);
                                            GroundSupportUnit MovedGSU = MaltaRegionState.RemoveGSU(currentGSU.CountryOwner, currentGSU.OutOfSupply);
                                            NewRegionState.AddGSU(MovedGSU);
                                        }
                                        else
                                        {
                                            MaltaRegionState.ReturnPlayingPieceToForcePool(currentEuropeEngulfedGameState, currentGSU);
                                        }
                                        isEndOfList = true;
                                        break;
                                    }
                                }
                                cnt++;
                            }
                        }
                        while (isEndOfList);

                        // Move units out, if there are enough ports
                        isEndOfList = false;
                        // The scan restarts after each change until no Allied block is left.
                        do
                        {
                            isEndOfList = false;
                            int cnt = 0;
                            while (MaltaRegionState.GetBlockAt(cnt) != null)
                            {
                                Block currentBlock = MaltaRegionState.GetBlockAt(cnt);
                                // Every Allied block is handled here, airborne or not, so this
                                // pass empties Malta of Allied blocks.
                                if (IsAlliedCountry(currentBlock.CountryOwner))
                                {
                                    // A block is shipped only while a port exists and fleet
                                    // capacity remains; otherwise it goes to the force pool.
                                    if ((Leftover > 0) && (MovePortAssigned))
                                    {
                                        LandRegionState NewRegionState = (LandRegionState)currentEuropeEngulfedGameState.GetRegionState(MovePortRegionID);
                                        // The block taken out matches the found block's owner,
                                        // type, strengths and supply status, and is then added to
                                        // the chosen port.
                                        Block MovedBlock = MaltaRegionState.RemoveBlock(currentBlock.CountryOwner, currentBlock.getBlockType(), (int)currentBlock.CurrentStrength, (int)currentBlock.MaxStrength, currentBlock.OutOfSupply);
                                        NewRegionState.AddBlock(MovedBlock);
                                        // Each moved block uses up one fleet point entry.
                                        Leftover--;
                                    }
                                    else
                                        MaltaRegionState.ReturnPlayingPieceToForcePool(currentEuropeEngulfedGameState, currentBlock);
                                    isEndOfList = true;
                                    break;
                                }
                                cnt++;
                            }
                        } while (isEndOfList);
                    }
                    // Allied Forces return 
                    else if (GetRegionsAlliedBlockList(MapInfo.RegionID.Malta).Count > Malta.Fortress)
                    {
                        // Else goto stack limit procedure like normal...return overstacking units to
                        // move to adjacent Italian port or destroyed
                        bool isEndOfList = false;
                        // Overstack case for the Allies: returns the first Allied airborne block
                        // found on Malta to the force pool before the GSUs are handled.
                        do
                        {
                            isEndOfList = false;
                            int cnt = 0;
                            while (MaltaRegionState.GetBlockAt(cnt) != null)
                            {
                                Block currentBlock = MaltaRegionState.GetBlockAt(cnt);
                                if (currentBlock is AirborneBlock)
                                {
                                    if (IsAlliedCountry(currentBlock.CountryOwner))
                                    {
                                        MaltaRegionState.ReturnPlayingPieceToForcePool(currentEuropeEngulfedGameState, currentBlock);
                                        break;
                                    }
                                }
                                cnt++;
                            }
                        } while (isEndOfList);

                        // Move GSU 
                        isEndOfList = false;
                        do
                        {
                            isEndOfList = false;
                            int cnt = 0;
                            // GSUs are scanned by index until GetGSUAt returns null.
                            while (MaltaRegionState.GetGSUAt(cnt) != null)
                            {
                                GroundSupportUnit currentGSU = MaltaRegionState.GetGSUAt(cnt);
                                if (currentGSU != null)
                                {
                                    if (IsAlliedCountry(currentGSU.CountryOwner))
                                    {
                                        // GSUs go to Sicily only when it is the chosen port;
                                        // otherwise they return to the force pool.
                                        if (MovePortRegionID == MapInfo.RegionID.Sicily)
                                        {
                                            LandRegionState NewRegionState = (LandRegionState)currentEuropeEngulfedGameState.GetRegionState(MovePortRegionID);
                                            GroundSupportUnit MovedGSU = MaltaRegionState.RemoveGSU(currentGSU.CountryOwner, currentGSU.OutOfSupply);
                                            NewRegionState.AddGSU(MovedGSU);
                                        }
                                        else
                                        {
                                            MaltaRegionState.ReturnPlayingPieceToForcePool(currentEuropeEngulfedGameState, currentGSU);
                                        }
                                        break;
                                    }
                                }
                                cnt++;
                            }
                        } while (isEndOfList);

                        // Finally, see if any more units need to return
                        if (GetRegionsAlliedBlockList(MapInfo.RegionID.Malta).Count > Malta.Fortress)
                        {
                            // Set when Allied blocks on Malta still exceed its fortress value
                            // after the airborne and GSU handling.
                            IncurredLosses = true;
                        }
                    }
                }
            }
            // The contested Malta cases never set this, since they remove all of the acting side's
            // blocks from Malta; only the final limit tests do.
            return IncurredLosses;
        }


        // ---------------------------------------------------------------------------
        // ImplementFortressesStackingLimits
        //
        // Checks the fortress stacking limitations
        //  Leningrad
        //  Sevastopol
        //  Tobruk
        //  Malta
        //  Gibraltar
        // ---------------------------------------------------------------------------

        private List<MapInfo.RegionID> ImplementFortressesStackingLimits(playerType player)
        {
            // Each fortress is checked for the same player in a fixed order, and each call may
            // change the game state before the next runs. The list names only fortresses whose
            // check returned true, in that order; an empty list means none stayed over the limit.
            List<MapInfo.RegionID> IncurredLossesRegionList = new List<MapInfo.RegionID>();
            if (ImplementFortressStackingLimits(player, MapInfo.RegionID.Leningrad))
                IncurredLossesRegionList.Add(MapInfo.RegionID.Leningrad);
            if (ImplementFortressStackingLimits(player, MapInfo.RegionID.Sevastopol))
                IncurredLossesRegionList.Add(MapInfo.RegionID.Sevastopol);
            if (ImplementFortressStackingLimits(player, MapInfo.RegionID.Tobruk))
                IncurredLossesRegionList.Add(MapInfo.RegionID.Tobruk);
            if (ImplementFortressStackingLimits(player, MapInfo.RegionID.Malta))
                IncurredLossesRegionList.Add(MapInfo.RegionID.Malta);
            if (ImplementFortressStackingLimits(player, MapInfo.RegionID.Gibraltar))
                IncurredLossesRegionList.Add(MapInfo.RegionID.Gibraltar);
            return IncurredLossesRegionList;
        }


        // ---------------------------------------------------------------------------
        // OfferVichy
        //
        // Checks to see if Allies have gained control of strategic areas
        // of France in the process of weakening it such that the Allies may offer
        // Vichy France to Germany.
        // ---------------------------------------------------------------------------

        private bool OfferVichy()
        {
            // Reults: True if we can offer Vichy France, False if not
            if (!HasVichyFranceBeenOffered() && !IsNationConquered(MapInfo.CountryID.France))
            {
                // Look at Four Possible cases
                if (IsAxisCountry(GetRegionControl(MapInfo.RegionID.Paris)))
                {
                    // Need to see if Paris connects to Allied territory, otherwise, 
                    // Germany can declare independance for Paris...
                    bool ConnectsToAlliedTerritory = false;
                    // Tests land paths from Paris to eight regions in turn, using
                    // IsValidAxisLandConnection as the edge filter; each later test runs only if
                    // no earlier one found a path, and any single path makes the offer possible.
                    ConnectsToAlliedTerritory = MapInfo.PathExists(MapInfo.RegionID.Paris, MapInfo.RegionID.Baden, new Graph<Region, Adjacency>.IsValidConnectionDelegate(this.IsValidAxisLandConnection));
                    if (!ConnectsToAlliedTerritory)
                        ConnectsToAlliedTerritory = MapInfo.PathExists(MapInfo.RegionID.Paris, MapInfo.RegionID.Rhineland, new Graph<Region, Adjacency>.IsValidConnectionDelegate(this.IsValidAxisLandConnection));
                    if (!ConnectsToAlliedTerritory)
                        ConnectsToAlliedTerritory = MapInfo.PathExists(MapInfo.RegionID.Paris, MapInfo.RegionID.Austria, new Graph<Region, Adjacency>.IsValidConnectionDelegate(this.IsValidAxisLandConnection));
                    if (!ConnectsToAlliedTerritory)
                        ConnectsToAlliedTerritory = MapInfo.PathExists(MapInfo.RegionID.Paris, MapInfo.RegionID.Rhur, new Graph<Region, Adjacency>.IsValidConnectionDelegate(this.IsValidAxisLandConnection));
                    if (!ConnectsToAlliedTerritory)
                        ConnectsToAlliedTerritory = MapInfo.PathExists(MapInfo.RegionID.Paris, MapInfo.RegionID.Berlin, new Graph<Region, Adjacency>.IsValidConnectionDelegate(this.IsValidAxisLandConnection));
                    if (!ConnectsToAlliedTerritory)
                        ConnectsToAlliedTerritory = MapInfo.PathExists(MapInfo.RegionID.Paris, MapInfo.RegionID.Bohemia, new Graph<Region, Adjacency>.IsValidConnectionDelegate(this.IsValidAxisLandConnection));
                    if (!ConnectsToAlliedTerritory)
                        ConnectsToAlliedTerritory = MapInfo.PathExists(MapInfo.RegionID.Paris, MapInfo.RegionID.Silesia, new Graph<Region, Adjacency>.IsValidConnectionDelegate(this.IsValidAxisLandConnection));
                    if (!ConnectsToAlliedTerritory)
                        ConnectsToAlliedTerritory = MapInfo.PathExists(MapInfo.RegionID.Paris, MapInfo.RegionID.Slovakia, new Graph<Region, Adjacency>.IsValidConnectionDelegate(this.IsValidAxisLandConnection));
                    // If no path is found, control falls through to the five-region test below
                    // instead of returning false.
                    if (ConnectsToAlliedTerritory)
                        return true;
                }
                // Second route to an offer: all five listed French regions are Axis-controlled. It
                // is tested whether or not Paris is Axis-held, and a single region not under Axis
                // control makes it fail.
                if (IsAxisCountry(GetRegionControl(MapInfo.RegionID.Metz))
                  && IsAxisCountry(GetRegionControl(MapInfo.RegionID.PaxDeCalais))
                  && IsAxisCountry(GetRegionControl(MapInfo.RegionID.Normandy))
                  && IsAxisCountry(GetRegionControl(MapInfo.RegionID.Bordeaux))
                  && IsAxisCountry(GetRegionControl(MapInfo.RegionID.Lyon)))
                    return true;
            }
            // Reached when Vichy was already offered, France is already conquered, or neither
            // route to an offer holds.
            return false;
        }

        // ---------------------------------------------------------------------------
        // DoVichyFranceDeclaration
        //
        // Carries out Vichy France Declaration and new Vichy Phasing Component of 
        // SubSequent Turnes. Be sure to use OfferVichy to check if it will be ok.
        // This also adds 3 infantry 2 steps to the available Vichy forces..
        // (taken from free French grouping)
        // ---------------------------------------------------------------------------
        private void DoVichyFranceDeclaration()
        {
            // Vichy is marked declared and France conquered before the region pass, so anything
            // reading those flags afterwards sees France as conquered.
            currentEuropeEngulfedGameState.VichyDeclared = true;
            currentEuropeEngulfedGameState.SetNationConquered(MapInfo.CountryID.France);
            // Visits every RegionID value: land regions get unit and control changes, and every
            // other region is cast to a sea region state and loses its French fleet points.
            foreach (MapInfo.RegionID regionID in Enum.GetValues(typeof(MapInfo.RegionID)))
            {
                // Reused by each of the restart loops below as the flag for another pass.
                bool MoveUnitsHome = true;
                if (MapInfo.IsLandRegion(regionID))
                {
                    LandRegion currentRegion = (LandRegion)MapInfo.GetRegion(regionID);
                    LandRegionState currentRegionState = (LandRegionState)currentEuropeEngulfedGameState.GetRegionState(regionID);

                    // Remove All French Units in the  Region
                    MoveUnitsHome = true;
                    // Removes every French piece in the region, starting a new index scan after
                    // each removal until a full pass finds none.
                    while (MoveUnitsHome)
                    {
                        MoveUnitsHome = false;
                        int cnt = 0;
                        while (currentRegionState.GetPlayingPieceAt(cnt) != null)
                        {
                            if (currentRegionState.GetPlayingPieceAt(cnt).CountryOwner == MapInfo.CountryID.France)
                            {
                                currentRegionState.ReturnPlayingPieceToForcePool(currentEuropeEngulfedGameState, currentRegionState.GetPlayingPieceAt(cnt));
                                MoveUnitsHome = true;
                                break;
                            }
                            cnt++;
                        }
                    }

                    // Clears NewBattle when, after the French pieces are gone, the region holds no
                    // Allied blocks.
                    if (currentRegionState.NewBattle)
                    {
                        if (!currentRegionState.AnyAlliedBlocksRemaining(currentEuropeEngulfedGameState))
                            currentRegionState.NewBattle = false;
                    }

                    // French home regions are split by weather zone: southern-zone ones become
                    // Vichy, the rest go to Great Britain or Germany depending on which Allied
                    // pieces remain.
                    if ((currentRegion.HomeRegion) && (currentRegion.OriginalCountry == MapInfo.CountryID.France))
                    {
                        if (currentRegion.WeatherZone == MapInfo.weatherZone.southernZone)
                        {
                            // The non-Vichy nation gets it, existing forces go home
                            currentRegionState.CountryControl = MapInfo.CountryID.VichyFrance;
                            // In a new Vichy region, British pieces go back to the force pool
                            // while German pieces are moved out to Bordeaux or Paris.
                            MoveUnitsHome = true;
                            while (MoveUnitsHome)
                            {
                                MoveUnitsHome = false;
                                int cnt = 0;
                                while (currentRegionState.GetPlayingPieceAt(cnt) != null)
                                {
                                    if (currentRegionState.GetPlayingPieceAt(cnt).CountryOwner == MapInfo.CountryID.GreatBritain)
                                    {
                                        currentRegionState.ReturnPlayingPieceToForcePool(currentEuropeEngulfedGameState, currentRegionState.GetPlayingPieceAt(cnt));
                                        MoveUnitsHome = true;
                                        break;
                                    }
                                    if (currentRegionState.GetPlayingPieceAt(cnt).CountryOwner == MapInfo.CountryID.Germany)
                                    {
                                        // Move unit to Paris or Bordeaux respectively
                                        LandRegionState newLandRegionState;
                                        // Marseille and FrenchAlps send German pieces to Bordeaux;
                                        // every other southern French home region sends them to
                                        // Paris.
                                        if (regionID == MapInfo.RegionID.Marseille || regionID == MapInfo.RegionID.FrenchAlps)
                                            newLandRegionState = (LandRegionState)currentEuropeEngulfedGameState.GetRegionState(MapInfo.RegionID.Bordeaux);
                                        else
                                            newLandRegionState = (LandRegionState)currentEuropeEngulfedGameState.GetRegionState(MapInfo.RegionID.Paris);
                                        // A Block is removed by its owner, type, strengths and
                                        // supply status and added to the target region; any other
                                        // piece is handled as a GSU by owner and supply status.
                                        if (currentRegionState.GetPlayingPieceAt(cnt) is Block)
                                        {
                                            // After removal the pass restarts, as in the British
                                            // case, because the indices have shifted.
                                            Block movedBlock = currentRegionState.RemoveBlock(currentRegionState.GetPlayingPieceAt(cnt).CountryOwner, ((Block)currentRegionState.GetPlayingPieceAt(cnt)).getBlockType(), (int)((Block)currentRegionState.GetPlayingPieceAt(cnt)).CurrentStrength, (int)((Block)currentRegionState.GetPlayingPieceAt(cnt)).MaxStrength, ((Block)currentRegionState.GetPlayingPieceAt(cnt)).OutOfSupply);
                                            newLandRegionState.AddBlock(movedBlock);
                                        }
                                        else
                                        {
                                            GroundSupportUnit MovedGSU = currentRegionState.RemoveGSU(currentRegionState.GetPlayingPieceAt(cnt).CountryOwner, currentRegionState.GetPlayingPieceAt(cnt).OutOfSupply);
                                            newLandRegionState.AddGSU(MovedGSU);
                                        }
                                        // After a move the pass restarts from index 0, as after a
                                        // British removal, because the piece list has changed.
                                        MoveUnitsHome = true;
                                        break;
                                    }
                                    cnt++;
                                }
                            }
                        }
                        else 
                        {
                            // In non-southern French home regions, remaining Allied blocks keep
                            // the region Allied; control passes to Great Britain only if France
                            // held it, otherwise it stays with its current controller.
                            if (currentRegionState.AnyAlliedBlocksRemaining(currentEuropeEngulfedGameState))
                            {
                                if (currentRegionState.CountryControl == MapInfo.CountryID.France)
                                    currentRegionState.CountryControl = MapInfo.CountryID.GreatBritain;
                            }
                            else if (currentRegionState.AnyAlliedGSURemaining(currentEuropeEngulfedGameState))
                            {
                                // With only Allied GSUs and no Allied blocks, Germany takes the
                                // region and every British piece there returns to the force pool.
                                currentRegionState.CountryControl = MapInfo.CountryID.Germany;
                                MoveUnitsHome = true;
                                while (MoveUnitsHome)
                                {
                                    MoveUnitsHome = false;
                                    int cnt = 0;
                                    while (currentRegionState.GetPlayingPieceAt(cnt) != null)
                                    {
                                        // Only Great Britain's pieces are removed here; pieces of
                                        // other Allied countries stay in the now German-controlled
                                        // region.
                                        if (currentRegionState.GetPlayingPieceAt(cnt).CountryOwner == MapInfo.CountryID.GreatBritain)
                                        {
                                            currentRegionState.ReturnPlayingPieceToForcePool(currentEuropeEngulfedGameState, currentRegionState.GetPlayingPieceAt(cnt));
                                            MoveUnitsHome = true;
                                            break;
                                        }
                                        cnt++;
                                    }
                                }
                            }
                            else
                            {
                                // No Allied pieces of either kind remain, so Germany takes
                                // control.
                                currentRegionState.CountryControl = MapInfo.CountryID.Germany;
                            }
                        }
                    }
                    else if (currentRegion.OriginalCountry == MapInfo.CountryID.France)
                    {
                        // French regions that are not home regions all become Vichy-controlled,
                        // whatever their weather zone.
                        currentRegionState.CountryControl = MapInfo.CountryID.VichyFrance;
                    }
                }
                else
                {
                    // The cast requires every non-land RegionID to have a SeaRegionState; French
                    // fleet points are removed from each such region.
                    SeaRegionState currentSeaRegionState = (SeaRegionState)currentEuropeEngulfedGameState.GetRegionState(regionID);
                    currentSeaRegionState.RemoveAllFleetPoints(MapInfo.CountryID.France);
                }
            }
            // Assign 3 2-step French infantry blocks to Vichy and
            // add a 3-step Free French infantry block to the US Force Pool
            Block freeFInf;
            // VichyPool is France's own force pool: three 2-step French infantry blocks are taken
            // from it, relabelled VichyFrance and returned to that same pool.
            ForcePool VichyPool = currentEuropeEngulfedGameState.GetForcePoolForCountry(MapInfo.CountryID.France);
            ForcePool USPool = currentEuropeEngulfedGameState.GetForcePoolForCountry(MapInfo.CountryID.USA);
            // GetBlock draws a French infantry block with the given step count from France's pool;
            // the relabelled block then goes back via ReturnBlock.
            freeFInf = VichyPool.GetBlock(MapInfo.CountryID.France, Block.BlockType.infantry, 2u);
            freeFInf.CountryOwner = MapInfo.CountryID.VichyFrance;
            VichyPool.ReturnBlock(freeFInf);

            freeFInf = VichyPool.GetBlock(MapInfo.CountryID.France, Block.BlockType.infantry, 2u);
            freeFInf.CountryOwner = MapInfo.CountryID.VichyFrance;
            VichyPool.ReturnBlock(freeFInf);

            freeFInf = VichyPool.GetBlock(MapInfo.CountryID.France, Block.BlockType.infantry, 2u);
            freeFInf.CountryOwner = MapInfo.CountryID.VichyFrance;
            VichyPool.ReturnBlock(freeFInf);

            // The fourth block, a 3-step infantry, is relabelled FreeFrance and placed in the USA
            // pool rather than back in France's pool.
            freeFInf = VichyPool.GetBlock(MapInfo.CountryID.France, Block.BlockType.infantry, 3u);
            freeFInf.CountryOwner = MapInfo.CountryID.FreeFrance;
            USPool.ReturnBlock(freeFInf);

            // Allow Axis Deployment
            List<DeploymentMove> DeploementListToBeCarriedOut = axisPlayer.DoNewCountryDeployment(playerType.AxisPlayer, MapInfo.CountryID.VichyFrance);
            // The Axis player chooses where the new Vichy pieces deploy; each returned move is
            // applied to the game state and recorded.
            foreach (DeploymentMove move in DeploementListToBeCarriedOut)
            {
                move.ProcessMoveAndAddToListOfMoves(currentEuropeEngulfedGameState);
            }

            // The Allied player is told of the declaration and of the Free French block now in the
            // US force pool.
            alliedPlayer.InformPlayer(playerType.AlliedPlayer, "Vichy France Declared. A free French 3 step infantry block has been added to the US force pool");
        }

        /// <summary>
        /// Gives the Allies Free French reinforcements once any French home region other than
        /// Corsica is Allied-controlled: two 3-step infantry and one 3-step armor block leave
        /// France's pool, are relabelled FreeFrance and go to the USA pool.
        /// </summary>
        private void CheckForFreeFrenchReinforcements()
        {
            // Becomes true at the first qualifying region; the scan then stops.
            bool CanReceiveFreeFrench = false;
            foreach (MapInfo.RegionID regionID in Enum.GetValues(typeof(MapInfo.RegionID)))
            {
                if (MapInfo.IsLandRegion(regionID))
                {
                    LandRegion currentRegion = (LandRegion)MapInfo.GetRegion(regionID);
                    // Only French home regions count, and Corsica is excluded, so Allied control
                    // of Corsica alone does not qualify.
                    if ((currentRegion.OriginalCountry == MapInfo.CountryID.France) && currentRegion.HomeRegion &&
                       (currentRegion.RegionID != MapInfo.RegionID.Corsica))
                    {
                        // Control is read through the game state's own lookup and its
                        // IsAlliedCountry test, rather than the controller's helpers used
                        // elsewhere in this file.
                        if (currentEuropeEngulfedGameState.IsAlliedCountry(currentEuropeEngulfedGameState.GetRegionCountryControl(regionID)))
                        {
                            CanReceiveFreeFrench = true;
                            break;
                        }
                    }
                }
            }
            // When no qualifying region is found nothing changes and no message is sent.
            if (CanReceiveFreeFrench)
            {
                // Add 2 3-step Free French infantry blocks and 1 3-step Free French armor block
                // to the US Force Pool
                Block freeFInf;
                ForcePool VichyPool = currentEuropeEngulfedGameState.GetForcePoolForCountry(MapInfo.CountryID.France);
                ForcePool USPool = currentEuropeEngulfedGameState.GetForcePoolForCountry(MapInfo.CountryID.USA);
                // Each block is drawn from France's pool by country, type and step count before
                // being relabelled and placed in the USA pool.
                freeFInf = VichyPool.GetBlock(MapInfo.CountryID.France, Block.BlockType.infantry, 3u);
                freeFInf.CountryOwner = MapInfo.CountryID.FreeFrance;
                USPool.ReturnBlock(freeFInf);

                freeFInf = VichyPool.GetBlock(MapInfo.CountryID.France, Block.BlockType.infantry, 3u);
                freeFInf.CountryOwner = MapInfo.CountryID.FreeFrance;
                USPool.ReturnBlock(freeFInf);

                freeFInf = VichyPool.GetBlock(MapInfo.CountryID.France, Block.BlockType.armor, 3u);
                freeFInf.CountryOwner = MapInfo.CountryID.FreeFrance;
                USPool.ReturnBlock(freeFInf);

                // The message is sent each time the three blocks are added.
                alliedPlayer.InformPlayer(playerType.AlliedPlayer, "Allies control a region of continental France in 1944 or later...remaining free French units added to US Force pool");
            }

        }


        // -------------------------------------------------------------------------
        // DoAxisMinorAndItalyDeclarationOfWar (Special Method to allow other nations
        // ready to declare war on the start of a turn to declare Independanceat the
        // start of hte appropriate phase... this is because it is embarassing to
        // attack someone who hasn't been confirmed to be an enemy but will be one.
        // -------------------------------------------------------------------------
        private void DoAxisMinorAndItalyDeclarationOfWar()
        {
            // Nothing happens until France is conquered; after that, each nation below is handled
            // only while IsNationAtWar reports it is not yet at war.
            if (IsNationConquered(MapInfo.CountryID.France))
            {
                // Hungary Joins the Axis
                if (!IsNationAtWar(MapInfo.CountryID.Hungary))
                {
                    // The at-war and Axis-membership flags are set before the deployment, and the
                    // Axis player chooses where Hungary's pieces are placed.
                    currentEuropeEngulfedGameState.SetNationAtWar(MapInfo.CountryID.Hungary);
                    currentEuropeEngulfedGameState.SetNationJoinAxis(MapInfo.CountryID.Hungary);
                    axisPlayer.InformPlayer(playerType.AxisPlayer, "Hungary joins the Axis.");
                    // Each returned deployment move is applied to the game state and added to the
                    // move list.
                    List<DeploymentMove> DeploymentListToBeCarriedOut = axisPlayer.DoNewCountryDeployment(playerType.AxisPlayer, MapInfo.CountryID.Hungary);
                    foreach (DeploymentMove move in DeploymentListToBeCarriedOut)
                    {
                        move.ProcessMoveAndAddToListOfMoves(currentEuropeEngulfedGameState);
                    }
                }

                // Bulgaria Joins the Axis
                if (!IsNationAtWar(MapInfo.CountryID.Bulgaria))
                {
                    // Bulgaria's pieces are not placed by the Axis player: every piece listed for
                    // deployment is put directly into the Bulgaria region.
                    List<PlayingPiece> PlayingPieceList = new List<PlayingPiece>();
                    currentEuropeEngulfedGameState.SetNationAtWar(MapInfo.CountryID.Bulgaria);
                    currentEuropeEngulfedGameState.SetNationJoinAxis(MapInfo.CountryID.Bulgaria);
                    axisPlayer.InformPlayer(playerType.AxisPlayer, "Bulgaria joins the Axis.");
                    List<DeploymentMove> DeploymentListToBeCarriedOut = new List<DeploymentMove>();
                    // Fills PlayingPieceList with Bulgaria's pieces to deploy; an empty list
                    // yields no moves.
                    GameState.GetListOfPlayingPiecesToDeploy(PlayingPieceList, MapInfo.CountryID.Bulgaria);
                    foreach (PlayingPiece aPiece in PlayingPieceList)
                    {
                        // Each move is stamped with the current game date, phase and subphase and
                        // targets the Bulgaria region.
                        DeploymentListToBeCarriedOut.Add(new DeploymentMove(GetCurrentGameDate(), GetCurrentGamePhase(), GetCurrentGameSubPhase(), MapInfo.CountryID.Bulgaria, aPiece, MapInfo.RegionID.Bulgaria));
                    }
                    foreach (DeploymentMove move in DeploymentListToBeCarriedOut)
                    {
                        move.ProcessMoveAndAddToListOfMoves(currentEuropeEngulfedGameState);
                    }
                }

                // Rumania Joins the Axis
                if (!IsNationAtWar(MapInfo.CountryID.Rumania))
                {
                    // Rumania joins like Hungary, with the Axis player choosing its deployment.
                    currentEuropeEngulfedGameState.SetNationAtWar(MapInfo.CountryID.Rumania);
                    currentEuropeEngulfedGameState.SetNationJoinAxis(MapInfo.CountryID.Rumania);
                    axisPlayer.InformPlayer(playerType.AxisPlayer, "Rumania joins the Axis.");
                    List<DeploymentMove> DeploymentListToBeCarriedOut = axisPlayer.DoNewCountryDeployment(playerType.AxisPlayer, MapInfo.CountryID.Rumania);
                    foreach (DeploymentMove move in DeploymentListToBeCarriedOut)
                    {
                        move.ProcessMoveAndAddToListOfMoves(currentEuropeEngulfedGameState);
                    }
                }

                // Finland Joins the Axis
                if (!IsNationAtWar(MapInfo.CountryID.Finland))
                {
                    // Finland joins the same way, with its placements chosen by the Axis player.
                    currentEuropeEngulfedGameState.SetNationAtWar(MapInfo.CountryID.Finland);
                    currentEuropeEngulfedGameState.SetNationJoinAxis(MapInfo.CountryID.Finland);
                    axisPlayer.InformPlayer(playerType.AxisPlayer, "Finland joins the Axis.");
                    List<DeploymentMove> DeploymentListToBeCarriedOut = axisPlayer.DoNewCountryDeployment(playerType.AxisPlayer, MapInfo.CountryID.Finland);
                    foreach (DeploymentMove move in DeploymentListToBeCarriedOut)
                    {
                        move.ProcessMoveAndAddToListOfMoves(currentEuropeEngulfedGameState);
                    }
                }

                // Italy joins the Axis
                if (!IsNationAtWar(MapInfo.CountryID.Italy))
                {
                    // Italy only gets its at-war and Axis flags set and a message; no deployment
                    // moves are made for it here.
                    currentEuropeEngulfedGameState.SetNationAtWar(MapInfo.CountryID.Italy);
                    currentEuropeEngulfedGameState.SetNationJoinAxis(MapInfo.CountryID.Italy);
                    axisPlayer.InformPlayer(playerType.AxisPlayer, "Italy joins the Axis.");
                }
            }
        }
        #endregion
    }
}
