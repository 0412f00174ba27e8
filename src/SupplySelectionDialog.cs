/*
 * Lets a player decide how out-of-supply pieces get supply, either by sea or, on the final
 * selection, by special action. The constructor lists every piece whose owner country is named for
 * a region in regionsCountryOOSorUSingSea, then assigns sea routes one item at a time, keeping
 * each only while no sea region's budget goes negative. Double-clicking a row opens a per-unit
 * dialog and then recomputes remaining sea points and special actions from scratch. The Close
 * button appends SupplySelectionMove records to the caller's list and returns OK, while the eye
 * button returns Cancel without adding any.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EuropeEngulfed.NET
{
    /// <summary>
    /// Modal form whose rows are supplySelectionItem objects painted by
    /// SupplySelectionList_DrawItem; all budget figures are rebuilt from the items' states, never
    /// adjusted step by step.
    /// </summary>
    class SupplySelectionDialog : Form
    {
        /// <summary>
        /// Pixel offset from a row's top-left corner to the edge of the drawn block or ground
        /// support unit.
        /// </summary>
        private const int BLOCK_ITEM_GAP = 15;

        /// <summary>
        /// When false, the special-action box is hidden, the flag is passed on to the per-unit
        /// dialog, and Close records no special-action moves.
        /// </summary>
        bool finalSupplySelection;
        GameController europeEngulfedGame;
        /// <summary>
        /// Region to country to candidate sea supply solutions; its keys decide which pieces get a
        /// row, and each row keeps its own filtered copy of the list.
        /// </summary>
        Dictionary<MapInfo.RegionID, Dictionary<MapInfo.CountryID, List<GameController.SeaSupplySolution>>> regionsCountryOOSorUSingSea;
        /// <summary>
        /// seaSupplyPoints holds the fixed budget per sea region, and seaSupplyRemaining is rebuilt
        /// from it by RecalculateSeaSupply.
        /// </summary>
        Dictionary<MapInfo.RegionID, int> seaSupplyPoints, seaSupplyRemaining;
        /// <summary>
        /// Same pairing for special actions per paying country; RecalculateSpecialActions rebuilds
        /// the remaining counts from the totals.
        /// </summary>
        Dictionary<MapInfo.CountryID, int> specialActions, specialActionsRemaining;
        /// <summary>
        /// The caller's own list object; moves are appended to it only when the Close button is
        /// used.
        /// </summary>
        List<SupplySelectionMove> listOfSelections;

        private ListBox SupplySelectionList;
        private GroupBox seaSupplyRemainingGroup;
        private GroupBox specialActionGroup;
        private Label label1;
        private TextBox seaSupplyTextBox;
        private Button closeButton;
        private TextBox specialActionsRemainingTextBox;
        private Button eyeButton;
        private IContainer components = null;

        public SupplySelectionDialog(List<SupplySelectionMove> listOfSelections, GameController europeEngulfedGame, bool finalSupplySelection, Dictionary<MapInfo.RegionID, Dictionary<MapInfo.CountryID, List<GameController.SeaSupplySolution>>> regionsCountryOOSorUSingSea, Dictionary<MapInfo.RegionID, int> seaSupplyPoints, Dictionary<MapInfo.CountryID, int> specialActions)
        {
            this.finalSupplySelection = finalSupplySelection;
            this.regionsCountryOOSorUSingSea = regionsCountryOOSorUSingSea;
            InitializeComponent();
            // Must follow InitializeComponent, which sets ItemHeight to 30; with OwnerDrawFixed
            // every row gets this height, the block height plus 30 pixels.
            SupplySelectionList.ItemHeight = PlayingPieceGraphics.GetBlockSize().Height + 30;
            SupplySelectionList.Font = new Font(FontFamily.GenericSerif, 25);
            if (!finalSupplySelection) specialActionGroup.Visible = false;

            this.europeEngulfedGame = europeEngulfedGame;
            SupplySelectionList.DrawItem += new DrawItemEventHandler(SupplySelectionList_DrawItem);
            // Both dictionaries are built from the caller's dictionaries, so later subtraction
            // leaves the caller's budgets unchanged.
            seaSupplyRemaining = new Dictionary<MapInfo.RegionID, int>(seaSupplyPoints);
            this.seaSupplyPoints = new Dictionary<MapInfo.RegionID, int>(seaSupplyPoints);
            this.specialActions = new Dictionary<MapInfo.CountryID, int>(specialActions);
            specialActionsRemaining = new Dictionary<MapInfo.CountryID, int>(specialActions);
            this.listOfSelections = listOfSelections;

            // For each region and country pair, the country's side picks the Axis or Allied piece
            // lists, and only pieces owned by exactly that country get a row; a country on neither
            // side adds nothing. The last argument is true when the region's controller is on the
            // same side.
            foreach (MapInfo.RegionID rid in regionsCountryOOSorUSingSea.Keys)
            {
                foreach (MapInfo.CountryID cid in regionsCountryOOSorUSingSea[rid].Keys)
                {
                    if (this.europeEngulfedGame.IsAxisCountry(cid))
                    {
                        List<Block> blockList = this.europeEngulfedGame.GetRegionsAxisBlockList(rid);
                        foreach (Block b in blockList)
                        {
                            // Axis pieces are passed through b.Copy() or a new GroundSupportUnit
                            // built from gsu, while the Allied branch below adds the objects
                            // exactly as the game's lists return them.
                            if (b.CountryOwner == cid) SupplySelectionList.Items.Add(new supplySelectionItem(rid, b.Copy(), supplySelectionItemState.unsupplied, regionsCountryOOSorUSingSea[rid][cid], europeEngulfedGame.IsAxisCountry(europeEngulfedGame.GetRegionControl(rid))));
                        }
                        List<GroundSupportUnit> gsuList = this.europeEngulfedGame.GetRegionsAxisGSUList(rid);
                        foreach (GroundSupportUnit gsu in gsuList)
                        {
                            if (gsu.CountryOwner == cid) SupplySelectionList.Items.Add(new supplySelectionItem(rid, new GroundSupportUnit(gsu), supplySelectionItemState.unsupplied, regionsCountryOOSorUSingSea[rid][cid], europeEngulfedGame.IsAxisCountry(europeEngulfedGame.GetRegionControl(rid))));
                        }
                    }
                    else if (this.europeEngulfedGame.IsAlliedCountry(cid))
                    {
                        List<Block> blockList = this.europeEngulfedGame.GetRegionsAlliedBlockList(rid);
                        foreach (Block b in blockList)
                        {
                            if (b.CountryOwner == cid) SupplySelectionList.Items.Add(new supplySelectionItem(rid, b, supplySelectionItemState.unsupplied, regionsCountryOOSorUSingSea[rid][cid], europeEngulfedGame.IsAlliedCountry(europeEngulfedGame.GetRegionControl(rid))));
                        }
                        List<GroundSupportUnit> gsuList = this.europeEngulfedGame.GetRegionsAlliedGSUList(rid);
                        foreach (GroundSupportUnit gsu in gsuList)
                        {
                            if (gsu.CountryOwner == cid) SupplySelectionList.Items.Add(new supplySelectionItem(rid, gsu, supplySelectionItemState.unsupplied, regionsCountryOOSorUSingSea[rid][cid], europeEngulfedGame.IsAlliedCountry(europeEngulfedGame.GetRegionControl(rid))));
                        }
                    }
                }
            }

            // Greedy first pass in list order: each item with any sea solution tries its first
            // solution and keeps it only if every sea budget stays zero or above. Example:
            // Atlantic budget 10 and three non-beachhead around-the-Cape items costing 4 each give
            // 6, then 2, then -2, so the third item is set back to unsupplied.
            foreach (supplySelectionItem i in SupplySelectionList.Items)
            {
                if (i.seaRegionPaths.Count > 0)
                {
                    i.selectedSeaPathIndex = 0;
                    i.state = supplySelectionItemState.suppliedBySea;
                    i.playingPiece.OutOfSupplyState = PlayingPiece.OOSState.InSupply;
                    // Recalculation starts from the full budgets each time, so items reverted
                    // earlier cost nothing here.
                    RecalculateSeaSupply();

                    foreach (MapInfo.RegionID rid in this.seaSupplyPoints.Keys)
                    {
                        // Every key of seaSupplyPoints is also in seaSupplyRemaining because both
                        // were built from the same dictionary.
                        if (this.seaSupplyRemaining[rid] < 0)
                        {
                            i.state = supplySelectionItemState.unsupplied;
                            i.playingPiece.OutOfSupplyState = PlayingPiece.OOSState.OOS;
                            break;
                        }
                    }
                }
            }

            // After the last revert, seaSupplyRemaining can still hold the negative figures of
            // that failed attempt, so it is rebuilt once more before being shown.
            RecalculateSeaSupply();
            seaSupplyTextBox.Text = GetSeaSupplyDisplayString();
            specialActionsRemainingTextBox.Text = GetSpecialActionsRemainingDisplayString();
        }

        /// <summary>
        /// True if any region on the path is the Red Sea; an empty path gives false. Sea costs and
        /// the displayed route text both branch on this.
        /// </summary>
        public static bool IsAroundTheCapeSeaPath(List<SeaRegion> seaRegionPath)
        {
            foreach (SeaRegion sr in seaRegionPath)
            {
                if (sr.RegionID == MapInfo.RegionID.RedSea) return true;
            }
            return false;
        }

        void SupplySelectionList_DrawItem(object sender, DrawItemEventArgs e)
        {
            // Every entry in the list is a supplySelectionItem, so the cast holds for any drawn
            // index.
            supplySelectionItem item = (supplySelectionItem)SupplySelectionList.Items[e.Index];
            e.DrawBackground();
            if (item.playingPiece is Block)
            {
                // The piece is drawn centred inside a BLOCK_ITEM_GAP margin; the region name goes
                // right of it, and the state text in a box starting 300 pixels in.
                PlayingPieceGraphics.PaintBlock(e.Graphics, (Block)item.playingPiece, new Point(e.Bounds.Location.X + BLOCK_ITEM_GAP + PlayingPieceGraphics.GetBlockSize().Width / 2, e.Bounds.Location.Y + BLOCK_ITEM_GAP + PlayingPieceGraphics.GetBlockSize().Height / 2), 1, false);
            }
            else if (item.playingPiece is GroundSupportUnit)
            {
                PlayingPieceGraphics.PaintGSU(e.Graphics, (GroundSupportUnit)item.playingPiece, new Point(e.Bounds.Location.X + BLOCK_ITEM_GAP + PlayingPieceGraphics.GetBlockSize().Width / 2, e.Bounds.Location.Y + BLOCK_ITEM_GAP + PlayingPieceGraphics.GetBlockSize().Height / 2));
            }
            e.Graphics.DrawString(MapInfo.GetRegionName(item.regionID), e.Font, new SolidBrush(Color.Black), new Point(e.Bounds.Location.X + 30 + PlayingPieceGraphics.GetBlockSize().Width, e.Bounds.Location.Y + PlayingPieceGraphics.GetBlockSize().Height / 2));
            switch (item.state)
            {
                case supplySelectionItemState.unsupplied:
                    e.Graphics.DrawString("Unsupplied", new Font("Century Gothic", 10), new SolidBrush(Color.Black), new RectangleF(e.Bounds.X + 300, e.Bounds.Y, SupplySelectionList.Width - 300, e.Bounds.Height - 15));
                    break;
                case supplySelectionItemState.suppliedBySea:
                    string seaPathString = "Supplied by sea through";
                    // Around-the-Cape routes are summarised rather than listed; a path longer than
                    // two regions is shown as starting in the Mediterranean.
                    if (IsAroundTheCapeSeaPath(item.seaRegionPaths[item.selectedSeaPathIndex].seaRegionPath))
                    {
                        if (item.seaRegionPaths[item.selectedSeaPathIndex].seaRegionPath.Count > 2)
                            seaPathString = "Med->Around the Cape";
                        else
                            seaPathString = "Around the Cape";
                    }
                    else
                    {
                        // Regions are appended last to first. Example: a stored path [A, B] is
                        // shown as "Supplied by sea through->B->A".
                        for (int i = item.seaRegionPaths[item.selectedSeaPathIndex].seaRegionPath.Count - 1; i >= 0; i--)
                        {
                            seaPathString += "->";
                            seaPathString += MapInfo.GetRegionName(item.seaRegionPaths[item.selectedSeaPathIndex].seaRegionPath[i].RegionID);
                        }
                    }
                    // The word is appended directly after the last region name, with no arrow in
                    // between.
                    if (item.seaRegionPaths[item.selectedSeaPathIndex].fromBeachHead) seaPathString += "Beachhead";

                    e.Graphics.DrawString(seaPathString, new Font("Century Gothic", 10), new SolidBrush(Color.Black), new RectangleF(e.Bounds.X + 300, e.Bounds.Y, SupplySelectionList.Width - 300, e.Bounds.Height -15));
                    break;
                case supplySelectionItemState.suppliedBySpecialAction:
                    e.Graphics.DrawString("Supplied by Special Action", new Font("Century Gothic", 10), new SolidBrush(Color.Black), new RectangleF(e.Bounds.X + 300, e.Bounds.Y, SupplySelectionList.Width - 300, e.Bounds.Height -15));
                    break;
            }

        }

        /// <summary>
        /// One line per sea region, as "name remaining", each ending in CR LF; an empty dictionary
        /// gives an empty string.
        /// </summary>
        private string GetSeaSupplyDisplayString()
        {
            string seaSupplyDisplayString = "";
            foreach (MapInfo.RegionID rid in this.seaSupplyRemaining.Keys)
            {
                seaSupplyDisplayString += MapInfo.GetRegionName(rid);
                seaSupplyDisplayString += " ";
                seaSupplyDisplayString += this.seaSupplyRemaining[rid];
                seaSupplyDisplayString += "\r\n";
            }
            return seaSupplyDisplayString;
        }

        /// <summary>
        /// Same layout, using the CountryID enum member name; the order follows the dictionary's
        /// key order.
        /// </summary>
        private string GetSpecialActionsRemainingDisplayString()
        {
            string specialActionsRemainingString = "";
            foreach (MapInfo.CountryID cid in this.specialActionsRemaining.Keys)
            {
                specialActionsRemainingString += Enum.GetName(cid.GetType(), cid);
                specialActionsRemainingString += " ";
                specialActionsRemainingString += this.specialActionsRemaining[cid];
                specialActionsRemainingString += "\r\n";
            }
            return specialActionsRemainingString;
        }

        void SupplySelectionList_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // A double-click with no row selected does nothing.
            if (SupplySelectionList.SelectedIndex < 0) return;
            supplySelectionItemState oldState = ((supplySelectionItem)SupplySelectionList.Items[SupplySelectionList.SelectedIndex]).state;
            // The per-unit dialog gets the live remaining dictionaries, not copies, so it sees
            // current budgets, and it may change the item's state and selected path.
            UnitSupplySelectionDialog unitSupplySelectionDialog = new UnitSupplySelectionDialog((supplySelectionItem)SupplySelectionList.Items[SupplySelectionList.SelectedIndex], seaSupplyRemaining, finalSupplySelection, specialActionsRemaining);
            unitSupplySelectionDialog.ShowDialog();
            // A special action covers every piece of one paying country in one region, so leaving
            // that state also sets back to unsupplied every other special-action item sharing the
            // paying country and region.
            if (oldState == supplySelectionItemState.suppliedBySpecialAction
                && ((supplySelectionItem)SupplySelectionList.Items[SupplySelectionList.SelectedIndex]).state != supplySelectionItemState.suppliedBySpecialAction)
            {
                foreach (var item in SupplySelectionList.Items)
                {
                    supplySelectionItem si = (supplySelectionItem)item;
                    if (si.state == supplySelectionItemState.suppliedBySpecialAction)
                    {
                        if (GetSpecialActionPayingCountry(si.playingPiece.CountryOwner) == GetSpecialActionPayingCountry(((supplySelectionItem)SupplySelectionList.Items[SupplySelectionList.SelectedIndex]).playingPiece.CountryOwner))
                            if (si.regionID == ((supplySelectionItem)SupplySelectionList.Items[SupplySelectionList.SelectedIndex]).regionID)
                            {
                                si.state = supplySelectionItemState.unsupplied;
                                si.playingPiece.OutOfSupplyState = PlayingPiece.OOSState.OOS;
                            }
                    }
                }
                Invalidate();
            }
            else if (oldState != supplySelectionItemState.suppliedBySpecialAction
                && ((supplySelectionItem)SupplySelectionList.Items[SupplySelectionList.SelectedIndex]).state == supplySelectionItemState.suppliedBySpecialAction)
            {
                // Entering special action pulls in every other item with the same paying country
                // and region, including any that were sea supplied, which frees their sea points
                // at the next recalculation.
                foreach (var item in SupplySelectionList.Items)
                {
                    supplySelectionItem si = (supplySelectionItem)item;
                    if (si.state != supplySelectionItemState.suppliedBySpecialAction)
                    {
                        if (GetSpecialActionPayingCountry(si.playingPiece.CountryOwner) == GetSpecialActionPayingCountry(((supplySelectionItem)SupplySelectionList.Items[SupplySelectionList.SelectedIndex]).playingPiece.CountryOwner))
                            if (si.regionID == ((supplySelectionItem)SupplySelectionList.Items[SupplySelectionList.SelectedIndex]).regionID)
                            {
                                si.state = supplySelectionItemState.suppliedBySpecialAction;
                                si.playingPiece.OutOfSupplyState = PlayingPiece.OOSState.InSupply;
                            }
                    }
                }
                Invalidate();
            }

            // Both totals are rebuilt after every double-click, whatever changed, and each rebuild
            // refreshes its text box.
            RecalculateSeaSupply();
            RecalculateSpecialActions();
        }

        private void RecalculateSeaSupply()
        {
            // Reset to full budgets first, so costs are never counted twice across calls.
            foreach (MapInfo.RegionID rid in this.seaSupplyPoints.Keys)
            {
                this.seaSupplyRemaining[rid] = this.seaSupplyPoints[rid];
            }

            foreach (supplySelectionItem item in SupplySelectionList.Items)
            {
                if (item.state == supplySelectionItemState.suppliedBySea)
                {
                    // Around-the-Cape routes draw on the Atlantic Ocean and, for paths longer than
                    // two regions, on the Mediterranean as well. From a beachhead the cost
                    // doubles: Atlantic 8 and Mediterranean 2, otherwise 4 and 1. Both keys must
                    // exist in seaSupplyPoints, or the indexer throws KeyNotFoundException.
                    if (IsAroundTheCapeSeaPath(item.seaRegionPaths[item.selectedSeaPathIndex].seaRegionPath))
                    {
                        if (item.seaRegionPaths[item.selectedSeaPathIndex].fromBeachHead)
                        {
                            if (item.seaRegionPaths[item.selectedSeaPathIndex].seaRegionPath.Count > 2) this.seaSupplyRemaining[MapInfo.RegionID.MediteraneanSea] -= 2;
                            this.seaSupplyRemaining[MapInfo.RegionID.AtlanticOcean] -= 8;
                        }
                        else
                        {
                            if (item.seaRegionPaths[item.selectedSeaPathIndex].seaRegionPath.Count > 2) this.seaSupplyRemaining[MapInfo.RegionID.MediteraneanSea] -= 1;
                            this.seaSupplyRemaining[MapInfo.RegionID.AtlanticOcean] -= 4;
                        }
                    }
                    else
                    {
                        // Other routes cost 1 in each sea region on the path, or 2 from a
                        // beachhead. Example: a three-region beachhead path takes 6 points in
                        // total. Each region must be a key of seaSupplyPoints.
                        foreach (SeaRegion sr in item.seaRegionPaths[item.selectedSeaPathIndex].seaRegionPath)
                        {
                            if (item.seaRegionPaths[item.selectedSeaPathIndex].fromBeachHead)
                            {
                                this.seaSupplyRemaining[sr.RegionID] -= 2;
                            }
                            else
                            {
                                this.seaSupplyRemaining[sr.RegionID] -= 1;
                            }
                        }
                    }
                }
            }

            seaSupplyTextBox.Text = GetSeaSupplyDisplayString();
        }

        private MapInfo.CountryID GetSpecialActionPayingCountry(MapInfo.CountryID country)
        {
            // Maps a piece's owner to the country whose special actions pay for it: Finland,
            // Hungary, Rumania and Bulgaria map to Germany, Free France maps to USA, and every
            // other country, Yugoslavia included, maps to itself.
            switch (country)
            {
                case MapInfo.CountryID.Finland:
                case MapInfo.CountryID.Hungary:
                case MapInfo.CountryID.Rumania:
                case MapInfo.CountryID.Bulgaria:
                    return MapInfo.CountryID.Germany;
                case MapInfo.CountryID.FreeFrance:
                    return MapInfo.CountryID.USA;
                case MapInfo.CountryID.Yugoslavia:
                default:
                    return country;
            }
        }

        private void RecalculateSpecialActions()
        {
            // Figure out Spent Special Actions
            Dictionary<MapInfo.CountryID, List<MapInfo.RegionID>> spentSpecialActionRegions = new Dictionary<MapInfo.CountryID, List<MapInfo.RegionID>>();
            // Collects the distinct regions per paying country, because one action supplies a
            // whole region. Example: with 3 German actions, a Hungarian and a German block in one
            // region plus a German block in another use 2, leaving 1.
            foreach (supplySelectionItem item in SupplySelectionList.Items)
            {
                if (item.state == supplySelectionItemState.suppliedBySpecialAction)
                {
                    if (!spentSpecialActionRegions.ContainsKey(GetSpecialActionPayingCountry(item.playingPiece.CountryOwner)))
                    {
                        spentSpecialActionRegions.Add(GetSpecialActionPayingCountry(item.playingPiece.CountryOwner), new List<MapInfo.RegionID>());
                    }
                    if (!spentSpecialActionRegions[GetSpecialActionPayingCountry(item.playingPiece.CountryOwner)].Contains(item.regionID))
                        spentSpecialActionRegions[GetSpecialActionPayingCountry(item.playingPiece.CountryOwner)].Add(item.regionID);
                }
            }

            // Reset to the totals before subtracting, the same rebuild pattern as the sea budgets.
            foreach (MapInfo.CountryID cid in specialActions.Keys)
            {
                this.specialActionsRemaining[cid] = this.specialActions[cid];
            }
            // Each paying country found here must be a key of specialActions, since the compound
            // subtraction reads the entry first and the indexer throws KeyNotFoundException
            // otherwise.
            foreach (MapInfo.CountryID cid in spentSpecialActionRegions.Keys)
            {
                this.specialActionsRemaining[cid] -= spentSpecialActionRegions[cid].Count;
            }

            specialActionsRemainingTextBox.Text = GetSpecialActionsRemainingDisplayString();
        }

        void closeButton_Click(object sender, EventArgs e)
        {
            // One move per sea-supplied item, stamped with the current game date, phase and
            // subphase and holding the item's selected sea solution.
            foreach (object o in SupplySelectionList.Items)
            {
                supplySelectionItem item = (supplySelectionItem)o;
                if (item.state == supplySelectionItemState.suppliedBySea)
                {
                    listOfSelections.Add(new SupplySelectionMove(europeEngulfedGame.GetCurrentGameDate(), europeEngulfedGame.GetCurrentGamePhase(), europeEngulfedGame.GetCurrentGameSubPhase(), item.regionID, item.playingPiece, item.seaRegionPaths[item.selectedSeaPathIndex]));
                }
            }

            // Special actions are recorded only on the final selection, as one move per paying
            // country and distinct region, found the same way RecalculateSpecialActions counts
            // them, rather than one move per piece.
            if (finalSupplySelection)
            {
                // Figure out Spent Special Actions
                Dictionary<MapInfo.CountryID, List<MapInfo.RegionID>> spentSpecialActionRegions = new Dictionary<MapInfo.CountryID, List<MapInfo.RegionID>>();
                foreach (object o in SupplySelectionList.Items)
                {
                    supplySelectionItem item = (supplySelectionItem)o;
                    if (item.state == supplySelectionItemState.suppliedBySpecialAction)
                    {
                        if (!spentSpecialActionRegions.ContainsKey(GetSpecialActionPayingCountry(item.playingPiece.CountryOwner)))
                        {
                            spentSpecialActionRegions.Add(GetSpecialActionPayingCountry(item.playingPiece.CountryOwner), new List<MapInfo.RegionID>());
                        }
                        if (!spentSpecialActionRegions[GetSpecialActionPayingCountry(item.playingPiece.CountryOwner)].Contains(item.regionID))
                            spentSpecialActionRegions[GetSpecialActionPayingCountry(item.playingPiece.CountryOwner)].Add(item.regionID);
                    }
                }

                foreach (MapInfo.CountryID cid in spentSpecialActionRegions.Keys)
                {
                    foreach (MapInfo.RegionID rid in spentSpecialActionRegions[cid])
                    {
                        listOfSelections.Add(new SupplySelectionMove(europeEngulfedGame.GetCurrentGameDate(), europeEngulfedGame.GetCurrentGamePhase(), europeEngulfedGame.GetCurrentGameSubPhase(), rid, cid));
                    }
                }
            }
            // OK tells the caller that listOfSelections now holds this dialog's moves.
            DialogResult = DialogResult.OK;
            Close();
        }

        void eyeButton_Click(object sender, EventArgs e)
        {
            // Cancel closes without appending anything to listOfSelections; piece states already
            // changed during the dialog stay as they are.
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout; the list is owner-drawn with fixed-height rows, and its item height and
        /// font are overridden in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SupplySelectionList = new ListBox();
            this.seaSupplyRemainingGroup = new GroupBox();
            this.seaSupplyTextBox = new TextBox();
            this.specialActionGroup = new GroupBox();
            this.specialActionsRemainingTextBox = new TextBox();
            this.label1 = new Label();
            this.closeButton = new Button();
            this.eyeButton = new Button();
            this.seaSupplyRemainingGroup.SuspendLayout();
            this.specialActionGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // SupplySelectionList
            // 
            this.SupplySelectionList.BackColor = SystemColors.Window;
            this.SupplySelectionList.DrawMode = DrawMode.OwnerDrawFixed;
            this.SupplySelectionList.FormattingEnabled = true;
            this.SupplySelectionList.ItemHeight = 30;
            this.SupplySelectionList.Location = new Point(-5, 137);
            this.SupplySelectionList.Name = "SupplySelectionList";
            this.SupplySelectionList.Size = new Size(493, 334);
            this.SupplySelectionList.TabIndex = 0;
            this.SupplySelectionList.MouseDoubleClick += new MouseEventHandler(this.SupplySelectionList_MouseDoubleClick);
            // 
            // seaSupplyRemainingGroup
            // 
            this.seaSupplyRemainingGroup.Controls.Add(this.seaSupplyTextBox);
            this.seaSupplyRemainingGroup.Location = new Point(12, 35);
            this.seaSupplyRemainingGroup.Name = "seaSupplyRemainingGroup";
            this.seaSupplyRemainingGroup.Size = new Size(219, 96);
            this.seaSupplyRemainingGroup.TabIndex = 1;
            this.seaSupplyRemainingGroup.TabStop = false;
            this.seaSupplyRemainingGroup.Text = "Sea Supply Remaining";
            // 
            // seaSupplyTextBox
            // 
            this.seaSupplyTextBox.Font = new Font("Century Gothic", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.seaSupplyTextBox.Location = new Point(6, 19);
            this.seaSupplyTextBox.Multiline = true;
            this.seaSupplyTextBox.Name = "seaSupplyTextBox";
            this.seaSupplyTextBox.ReadOnly = true;
            this.seaSupplyTextBox.Size = new Size(209, 71);
            this.seaSupplyTextBox.TabIndex = 0;
            // 
            // specialActionGroup
            // 
            this.specialActionGroup.Controls.Add(this.specialActionsRemainingTextBox);
            this.specialActionGroup.Location = new Point(237, 37);
            this.specialActionGroup.Name = "specialActionGroup";
            this.specialActionGroup.Size = new Size(238, 94);
            this.specialActionGroup.TabIndex = 2;
            this.specialActionGroup.TabStop = false;
            this.specialActionGroup.Text = "Special Actions Remaining";
            // 
            // specialActionsRemainingTextBox
            // 
            this.specialActionsRemainingTextBox.Font = new Font("Century Gothic", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.specialActionsRemainingTextBox.Location = new Point(6, 17);
            this.specialActionsRemainingTextBox.Multiline = true;
            this.specialActionsRemainingTextBox.Name = "specialActionsRemainingTextBox";
            this.specialActionsRemainingTextBox.ReadOnly = true;
            this.specialActionsRemainingTextBox.Size = new Size(226, 71);
            this.specialActionsRemainingTextBox.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Century Gothic", 18F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new Point(142, 4);
            this.label1.Name = "label1";
            this.label1.Size = new Size(202, 28);
            this.label1.TabIndex = 3;
            this.label1.Text = "Supply Selection";
            // 
            // closeButton
            // 
            this.closeButton.FlatStyle = FlatStyle.Flat;
            this.closeButton.Font = new Font("Century Gothic", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.closeButton.Location = new Point(219, 477);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new Size(48, 28);
            this.closeButton.TabIndex = 4;
            this.closeButton.Text = "Close";
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new EventHandler(this.closeButton_Click);
            // 
            // eyeButton
            // 
            this.eyeButton.FlatStyle = FlatStyle.Flat;
            this.eyeButton.Font = new Font("Century Gothic", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.eyeButton.Image = Properties.Resources.eye;
            this.eyeButton.Location = new Point(466, 490);
            this.eyeButton.Name = "eyeButton";
            this.eyeButton.Size = new Size(20, 18);
            this.eyeButton.TabIndex = 5;
            this.eyeButton.UseVisualStyleBackColor = true;
            this.eyeButton.Click += new EventHandler(this.eyeButton_Click);
            // 
            // SupplySelectionDialog
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.ControlDarkDark;
            this.ClientSize = new Size(487, 509);
            this.ControlBox = false;
            this.Controls.Add(this.eyeButton);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.specialActionGroup);
            this.Controls.Add(this.seaSupplyRemainingGroup);
            this.Controls.Add(this.SupplySelectionList);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SupplySelectionDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.seaSupplyRemainingGroup.ResumeLayout(false);
            this.seaSupplyRemainingGroup.PerformLayout();
            this.specialActionGroup.ResumeLayout(false);
            this.specialActionGroup.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Drives the row text, the sea cost calculation and which moves Close records.
        /// </summary>
        public enum supplySelectionItemState { unsupplied, suppliedBySea, suppliedBySpecialAction };

        /// <summary>
        /// One row of the list: a piece, its region, its state and the sea solutions it may use,
        /// with selectedSeaPathIndex pointing into seaRegionPaths.
        /// </summary>
        public class supplySelectionItem
        {
            public MapInfo.RegionID regionID;
            public PlayingPiece playingPiece;
            public supplySelectionItemState state;
            public List<GameController.SeaSupplySolution> seaRegionPaths;
            public int selectedSeaPathIndex;
            /// <summary>
            /// Set from the constructor argument; it is not read anywhere in this form.
            /// </summary>
            public bool inFriendlyControlledRegion;

            public supplySelectionItem(MapInfo.RegionID regionID, PlayingPiece playingPiece, supplySelectionItemState state, List<GameController.SeaSupplySolution> seaRegionPaths, bool inFriendlyControlledRegion)
            {
                int indexOfRemove = 0;
                bool atlanticOceanFound = false;
                bool around = false;

                this.regionID = regionID;
                this.playingPiece = playingPiece;
                this.state = state;
                this.selectedSeaPathIndex = 0;

                // Works on its own copy, so the removal below leaves the caller's solution list
                // unchanged.
                this.seaRegionPaths = new List<GameController.SeaSupplySolution>(seaRegionPaths);
                foreach (GameController.SeaSupplySolution ssSol in this.seaRegionPaths)
                {
                    bool containsMed = false;
                    bool containsRedSea = false;
                    foreach (SeaRegion sr in ssSol.seaRegionPath)
                    {
                        if (sr.RegionID == MapInfo.RegionID.RedSea) containsRedSea = true;
                        else if (sr.RegionID == MapInfo.RegionID.MediteraneanSea) containsMed = true;
                    }
                    // A path through both the Mediterranean and the Red Sea is the
                    // Mediterranean-then-around-the-Cape variant; a Red Sea path without the
                    // Mediterranean is the direct one.
                    if (containsMed && containsRedSea)
                    {
                        indexOfRemove = this.seaRegionPaths.IndexOf(ssSol);
                        around = true;
                    }
                    else if (containsRedSea) atlanticOceanFound = true;
                }
                // When a direct around-the-Cape path exists, the Mediterranean variant is dropped;
                // if several variants exist, only the last one recorded is removed.
                if (atlanticOceanFound && around) this.seaRegionPaths.RemoveAt(indexOfRemove);

                this.inFriendlyControlledRegion = inFriendlyControlledRegion;
            }
        }
    }
}
