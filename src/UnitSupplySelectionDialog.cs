/*
 * Lets the player choose how one playing piece is supplied: no supply, a special action, or one of
 * its sea paths whose sea regions still have enough supply left. The constructor builds the combo
 * list from the shared supplySelectionItem, the remaining sea supply per region and the remaining
 * special actions per country, then preselects the piece's current choice. Each selection change
 * writes straight into that item and its piece, so the caller sees the result without any
 * DialogResult, and Close only dismisses the form. OnPaint draws the piece in the top left corner.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EuropeEngulfed.NET
{
    /// <summary>
    /// This class is the popup dialog used for unit supply selection.
    /// </summary>
    class UnitSupplySelectionDialog : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label RegionLabel;
        private System.Windows.Forms.ComboBox supplySelectCombo;
        private System.Windows.Forms.Button closeButton;
        /// <summary>
        /// True when the special action entry sits at combo index 1; it pushes the sea paths down
        /// by one and tells the change handler how to read index 1.
        /// </summary>
        private bool speciaActionAdded = false;
        /// <summary>
        /// Shared with the caller; the change handler changes it in place.
        /// </summary>
        private SupplySelectionDialog.supplySelectionItem item;

        /// <summary>
        /// Combo entry for one sea path; the combo shows supplyString through ToString, and index
        /// is the path's position in item.seaRegionPaths, which can differ from its combo position
        /// because invalid paths are skipped.
        /// </summary>
        private class unitSupplySelectionComboItem
        {
            public string supplyString;
            public Int32 index;

            public override String ToString()
            {
                return supplyString;
            }

            public unitSupplySelectionComboItem(string supplyString, Int32 index)
            {
                this.supplyString = supplyString;
                this.index = index;
            }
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
        /// Lays out the label, the read-only drop-down list and the Close button, and wires the
        /// combo's change handler, so later SelectedIndex assignments in the constructor already
        /// reach it.
        /// </summary>
        private void InitializeComponent()
        {
            this.RegionLabel = new System.Windows.Forms.Label();
            this.supplySelectCombo = new System.Windows.Forms.ComboBox();
            this.closeButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // RegionLabel
            // 
            this.RegionLabel.AutoSize = true;
            this.RegionLabel.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RegionLabel.Location = new System.Drawing.Point(75, 9);
            this.RegionLabel.Name = "RegionLabel";
            this.RegionLabel.Size = new System.Drawing.Size(116, 19);
            this.RegionLabel.TabIndex = 0;
            this.RegionLabel.Text = "Region Name";
            // 
            // supplySelectCombo
            // 
            this.supplySelectCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.supplySelectCombo.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.supplySelectCombo.FormattingEnabled = true;
            this.supplySelectCombo.Location = new System.Drawing.Point(140, 43);
            this.supplySelectCombo.Name = "supplySelectCombo";
            this.supplySelectCombo.Size = new System.Drawing.Size(135, 24);
            this.supplySelectCombo.TabIndex = 1;
            this.supplySelectCombo.SelectedIndexChanged += new System.EventHandler(this.supplySelectCombo_SelectedIndexChanged);
            // 
            // closeButton
            // 
            this.closeButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.closeButton.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.closeButton.Location = new System.Drawing.Point(117, 74);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(48, 28);
            this.closeButton.TabIndex = 2;
            this.closeButton.Text = "Close";
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // UnitSupplySelectionDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.ClientSize = new System.Drawing.Size(287, 106);
            this.ControlBox = false;
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.supplySelectCombo);
            this.Controls.Add(this.RegionLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UnitSupplySelectionDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Maps a piece's owner to the country whose special action count pays for its supply:
        /// Finland, Hungary, Rumania and Bulgaria map to Germany, FreeFrance maps to USA, and every
        /// other country maps to itself.
        /// </summary>
        private MapInfo.CountryID GetSpecialActionPayingCountry(MapInfo.CountryID country)
        {
            switch (country)
            {
                case MapInfo.CountryID.Finland:
                case MapInfo.CountryID.Hungary:
                case MapInfo.CountryID.Rumania:
                case MapInfo.CountryID.Bulgaria:
                    return MapInfo.CountryID.Germany;
                case MapInfo.CountryID.FreeFrance:
                    return MapInfo.CountryID.USA;
                default:
                    return country;
            };

        }

        public UnitSupplySelectionDialog(SupplySelectionDialog.supplySelectionItem item, Dictionary<MapInfo.RegionID, int> seaSupplyRemaining, bool finalSupply, Dictionary<MapInfo.CountryID, int> specialActionsRemaining)
        {
            int index = 0;
            InitializeComponent();
            this.item = item;

            this.RegionLabel.Text = MapInfo.GetRegionName(item.regionID);

            // No Supply is always entry 0, which the change handler relies on.
            supplySelectCombo.Items.Add("No Supply");

            // The special action is offered only on final supply and only when the paying country
            // has a count above zero; ContainsKey avoids a lookup failure for countries missing
            // from the dictionary.
            if (finalSupply)
            {
                if (specialActionsRemaining.ContainsKey(GetSpecialActionPayingCountry(item.playingPiece.CountryOwner)))
                {
                    if (specialActionsRemaining[GetSpecialActionPayingCountry(item.playingPiece.CountryOwner)] > 0)
                    {
                        supplySelectCombo.Items.Add("Supply by special action");
                        speciaActionAdded = true;
                    }
                }
            }

            // Sea paths are skipped only for a piece that moved while out of supply and is not in
            // a friendly controlled region.
            if ((item.playingPiece.OutOfSupplyState != PlayingPiece.OOSState.OOSMoved) || item.inFriendlyControlledRegion)
            {
                // add any valid sea paths
                foreach (GameController.SeaSupplySolution solution in item.seaRegionPaths)
                {
                    int points;
                    List<SeaRegion> seaPath = solution.seaRegionPath;
                    // Each candidate path is checked against seaSupplyRemaining, which must hold
                    // every region the checks read. A short region can still pass when the piece
                    // is currently supplied by a sea path that uses it: the points that path
                    // consumes are credited back, 2 for a beachhead path or 1 otherwise, before
                    // the comparison.
                    bool invalid = false;
                    string seaPathString = "";
                    // Around the Cape costs the Atlantic 8 from a beachhead or 4 otherwise; the
                    // Mediterranean is checked only when the Atlantic has enough and the path has
                    // more than two regions, and it needs 2 or 1.
                    if (SupplySelectionDialog.IsAroundTheCapeSeaPath(seaPath))
                    {
                        seaPathString = "Around the Cape";
                        if (solution.fromBeachHead)
                        {
                            if (seaSupplyRemaining[MapInfo.RegionID.AtlanticOcean] < 8)
                            {
                                points = 0;
                                if (item.state == SupplySelectionDialog.supplySelectionItemState.suppliedBySea)
                                {
                                    if (item.seaRegionPaths[item.selectedSeaPathIndex].seaRegionPath.Contains((SeaRegion)MapInfo.GetRegion(MapInfo.RegionID.AtlanticOcean)))
                                    {
                                        if (item.seaRegionPaths[item.selectedSeaPathIndex].fromBeachHead)
                                            points = 2;
                                        else
                                            points = 1;
                                    }
                                }

                                // Example: the Atlantic has 7 left and the piece currently uses a
                                // beachhead path through it, so points is 2 and 7 < 6 is false,
                                // leaving the path valid; with no current use, 7 < 8 makes it
                                // invalid.
                                if (seaSupplyRemaining[MapInfo.RegionID.AtlanticOcean] < (8 - points))
                                {
                                    invalid = true;
                                }
                            }
                            else if (seaPath.Count > 2 && seaSupplyRemaining[MapInfo.RegionID.MediteraneanSea] < 2)
                            {
                                points = 0;
                                if (item.state == SupplySelectionDialog.supplySelectionItemState.suppliedBySea)
                                {
                                    if (item.seaRegionPaths[item.selectedSeaPathIndex].seaRegionPath.Contains((SeaRegion)MapInfo.GetRegion(MapInfo.RegionID.MediteraneanSea)))
                                    {
                                        if (item.seaRegionPaths[item.selectedSeaPathIndex].fromBeachHead)
                                            points = 2;
                                        else
                                            points = 1;
                                    }
                                }

                                if (seaSupplyRemaining[MapInfo.RegionID.MediteraneanSea] < (2 - points))
                                {
                                    invalid = true;
                                }
                            }
                        }
                        else
                        {
                            if (seaSupplyRemaining[MapInfo.RegionID.AtlanticOcean] < 4)
                            {
                                points = 0;
                                if (item.state == SupplySelectionDialog.supplySelectionItemState.suppliedBySea)
                                {
                                    if (item.seaRegionPaths[item.selectedSeaPathIndex].seaRegionPath.Contains((SeaRegion)MapInfo.GetRegion(MapInfo.RegionID.AtlanticOcean)))
                                    {
                                        if (item.seaRegionPaths[item.selectedSeaPathIndex].fromBeachHead)
                                            points = 2;
                                        else
                                            points = 1;
                                    }
                                }

                                if (seaSupplyRemaining[MapInfo.RegionID.AtlanticOcean] < (4 - points))
                                {
                                    invalid = true;
                                }
                            }
                            else if (seaPath.Count > 2 && seaSupplyRemaining[MapInfo.RegionID.MediteraneanSea] <= 0)
                            {
                                points = 0;
                                if (item.state == SupplySelectionDialog.supplySelectionItemState.suppliedBySea)
                                {
                                    if (item.seaRegionPaths[item.selectedSeaPathIndex].seaRegionPath.Contains((SeaRegion)MapInfo.GetRegion(MapInfo.RegionID.MediteraneanSea)))
                                    {
                                        if (item.seaRegionPaths[item.selectedSeaPathIndex].fromBeachHead)
                                            points = 2;
                                        else
                                            points = 1;
                                    }
                                }

                                // With nothing left in the Mediterranean, the path stays valid
                                // only if the piece's current selection already uses it.
                                if (points <= 0)
                                {
                                    invalid = true;
                                }
                            }
                        }
                    }
                    else
                    {
                        foreach (SeaRegion region in seaPath)
                        {
                            // Prepends each region, so the text lists the path in reverse order;
                            // regions A then B give ->B->A.
                            seaPathString = "->" + MapInfo.GetShortRegionName(region.RegionID) + seaPathString;
                            if (solution.fromBeachHead)
                            {
                                if (seaSupplyRemaining[region.RegionID] < 2)
                                {
                                    points = 0;
                                    if (item.state == SupplySelectionDialog.supplySelectionItemState.suppliedBySea)
                                    {
                                        // If the piece's current path is Around the Cape and
                                        // includes this region, that path's larger cost of 8 or 4
                                        // is credited back instead of 2 or 1.
                                        if (SupplySelectionDialog.IsAroundTheCapeSeaPath(item.seaRegionPaths[item.selectedSeaPathIndex].seaRegionPath))
                                        {
                                            if (item.seaRegionPaths[item.selectedSeaPathIndex].seaRegionPath.Contains(region))
                                            {
                                                if (item.seaRegionPaths[item.selectedSeaPathIndex].fromBeachHead)
                                                    points = 8;
                                                else
                                                    points = 4;
                                            }
                                        }
                                        else
                                        {
                                            if (item.seaRegionPaths[item.selectedSeaPathIndex].seaRegionPath.Contains(region))
                                            {
                                                if (item.seaRegionPaths[item.selectedSeaPathIndex].fromBeachHead)
                                                    points = 2;
                                                else
                                                    points = 1;
                                            }
                                        }
                                    }

                                    if (seaSupplyRemaining[region.RegionID] < (2 - points))
                                    {
                                        invalid = true;
                                        // Stopping at the first short region leaves seaPathString
                                        // partial, but that text is never shown because invalid
                                        // paths are not added.
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                // Non-beachhead paths need 1 per region; at zero or below, only a
                                // region already used by the current selection passes.
                                if (seaSupplyRemaining[region.RegionID] <= 0)
                                {
                                    points = 0;
                                    if (item.state == SupplySelectionDialog.supplySelectionItemState.suppliedBySea)
                                    {
                                        if (item.seaRegionPaths[item.selectedSeaPathIndex].seaRegionPath.Contains(region))
                                        {
                                            if (item.seaRegionPaths[item.selectedSeaPathIndex].fromBeachHead)
                                                points = 2;
                                            else
                                                points = 1;
                                        }
                                    }

                                    if (points <= 0)
                                    {
                                        invalid = true;
                                        break;
                                    }
                                }
                            }
                        } // end foreach
                    }


                    if (!invalid)
                    {
                        supplySelectCombo.Items.Add(new unitSupplySelectionComboItem(seaPathString, index));

                        // Reselects the piece's current sea path when it is still offered; if that
                        // path was filtered out, no sea entry is selected.
                        if ((index == item.selectedSeaPathIndex) && (item.state == SupplySelectionDialog.supplySelectionItemState.suppliedBySea))
                            supplySelectCombo.SelectedIndex = supplySelectCombo.Items.Count - 1;
                    }

                    // Counts every path, valid or not, so index keeps matching positions in
                    // item.seaRegionPaths.
                    index++;
                } // end foreach
            }

            // Unsupplied always lands on "No Supply". The special action is reselected only if it
            // was offered again; otherwise nothing is selected.
            if (item.state == SupplySelectionDialog.supplySelectionItemState.unsupplied)
            {
                // Assigning SelectedIndex raises the change handler, which writes the matching
                // state back into item and its piece during construction.
                supplySelectCombo.SelectedIndex = 0;
            }
            else if ((speciaActionAdded) && (item.state == SupplySelectionDialog.supplySelectionItemState.suppliedBySpecialAction))
                supplySelectCombo.SelectedIndex = 1;
        }

        /// <summary>
        /// Draws the piece 10 pixels in from the top left, with half the block height offsetting X
        /// and half the width offsetting Y; pieces that are neither a Block nor a GroundSupportUnit
        /// are not drawn.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            if (item.playingPiece is Block)
            {
                PlayingPieceGraphics.PaintBlock(e.Graphics, (Block)item.playingPiece, new Point(10 + PlayingPieceGraphics.GetBlockSize().Height / 2,
                                                                                                      10 + PlayingPieceGraphics.GetBlockSize().Width / 2),
                                                                                                      1,
                                                                                                      false);
            }
            else if (item.playingPiece is GroundSupportUnit)
            {
                PlayingPieceGraphics.PaintGSU(e.Graphics, (GroundSupportUnit)item.playingPiece, new Point(10 + PlayingPieceGraphics.GetBlockSize().Height / 2,
                                                                                                                 10 + PlayingPieceGraphics.GetBlockSize().Width / 2));
            }
        }

        /// <summary>
        /// Only closes the form; the change handler has already stored the choice in item.
        /// </summary>
        private void closeButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Index 0 marks the piece out of supply, and index 1 means special action only when that
        /// entry was added; any other index must be a sea path entry, whose stored index becomes
        /// the selected path.
        /// </summary>
        private void supplySelectCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (supplySelectCombo.SelectedIndex == 0)
            {
                item.playingPiece.OutOfSupplyState = PlayingPiece.OOSState.OOS;
                item.state = SupplySelectionDialog.supplySelectionItemState.unsupplied;
            }
            else if ((speciaActionAdded) && (supplySelectCombo.SelectedIndex == 1))
            {
                item.playingPiece.OutOfSupplyState = PlayingPiece.OOSState.InSupply;
                item.state = SupplySelectionDialog.supplySelectionItemState.suppliedBySpecialAction;
            }
            else
            {
                item.playingPiece.OutOfSupplyState = PlayingPiece.OOSState.InSupply;
                item.selectedSeaPathIndex = ((unitSupplySelectionComboItem)supplySelectCombo.Items[supplySelectCombo.SelectedIndex]).index;
                item.state = SupplySelectionDialog.supplySelectionItemState.suppliedBySea;
            }
        }
    }
}
