/*
 * Shows one round of GSU combat: both sides' dice and GSUs, and lets the side the form is shown
 * for mark which of its own GSUs take hits. The constructor counts the opposing side's dice of 5
 * or more and caps that count at the number of GSUs on the viewing side. It then builds a per-unit
 * selection list for each side and fills four owner-drawn list views whose items are matched to
 * those lists by index. Clicks on the viewing side's list toggle the casualty flag within the hit
 * limit. The OK handler closes the form only once the flag count equals the limit, and
 * GetCombatCasualtySelections then totals the flagged units by owning country.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Reflection;

namespace EuropeEngulfed.NET
{
    /// <summary>
    /// A dialog used to show the results of GSU combat
    /// </summary>
    internal class GSUResultsDialog : Form
    {
        private System.Windows.Forms.Button OkButton;
        private System.Windows.Forms.ListView attackerGSUListView;
        private System.Windows.Forms.ListView defenderGSUListView;
        private System.Windows.Forms.ListView listViewAttackerDieRolls;
        private System.Windows.Forms.ListView listViewdefenderDieRolls;

        /// <summary>
        /// One entry per GSU, in the same order as the items in the matching list view; the draw
        /// and click handlers look entries up by item index, so list and view must stay aligned.
        /// </summary>
        private List<GSUCombatCasualtySelection> attackerGSUList;
        private List<GSUCombatCasualtySelection> defenderGSUList;
        /// <summary>
        /// Copies of the dice passed to the constructor; the die list views read from these by item
        /// index when drawing.
        /// </summary>
        private List<int> attackingDieRolls;
        private List<int> defendingDieRolls;
        /// <summary>
        /// Decides which side's list accepts clicks and shows hit markers, and which side is
        /// counted in OkButton_Click and GetCombatCasualtySelections.
        /// </summary>
        private bool shownForAttacker;
        /// <summary>
        /// Exact number of casualty flags the viewing side must set before OK closes the form; it
        /// starts at zero, so with no qualifying dice OK closes at once with nothing selected.
        /// </summary>
        private int numHitsToAllocate;
        /// <summary>
        /// Marker drawn over the top-left corner of each GSU tile flagged as a casualty.
        /// </summary>
        private Bitmap hitBitmap;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.OkButton = new System.Windows.Forms.Button();
            this.attackerGSUListView = new System.Windows.Forms.ListView();
            this.defenderGSUListView = new System.Windows.Forms.ListView();
            this.listViewAttackerDieRolls = new System.Windows.Forms.ListView();
            this.listViewdefenderDieRolls = new System.Windows.Forms.ListView();
            this.SuspendLayout();
            // 
            // OkButton
            // 
            this.OkButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.OkButton.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.OkButton.Location = new System.Drawing.Point(97, 288);
            this.OkButton.Name = "OkButton";
            this.OkButton.Size = new System.Drawing.Size(70, 25);
            this.OkButton.TabIndex = 36;
            this.OkButton.Text = "OK";
            this.OkButton.UseVisualStyleBackColor = true;
            this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // attackerGSUListView
            // 
            this.attackerGSUListView.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.attackerGSUListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.attackerGSUListView.Location = new System.Drawing.Point(12, 66);
            this.attackerGSUListView.Name = "attackerGSUListView";
            this.attackerGSUListView.OwnerDraw = true;
            this.attackerGSUListView.Size = new System.Drawing.Size(239, 78);
            this.attackerGSUListView.TabIndex = 37;
            this.attackerGSUListView.UseCompatibleStateImageBehavior = false;
            this.attackerGSUListView.MouseClick += new System.Windows.Forms.MouseEventHandler(this.attackerGSUListView_MouseClick);
            this.attackerGSUListView.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.attackerGSUListView_DrawItem);
            // 
            // defenderGSUListView
            // 
            this.defenderGSUListView.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.defenderGSUListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.defenderGSUListView.Location = new System.Drawing.Point(12, 150);
            this.defenderGSUListView.Name = "defenderGSUListView";
            this.defenderGSUListView.OwnerDraw = true;
            this.defenderGSUListView.Size = new System.Drawing.Size(239, 78);
            this.defenderGSUListView.TabIndex = 38;
            this.defenderGSUListView.UseCompatibleStateImageBehavior = false;
            this.defenderGSUListView.MouseClick += new System.Windows.Forms.MouseEventHandler(this.defenderGSUListView_MouseClick);
            this.defenderGSUListView.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.defenderGSUListView_DrawItem);
            // 
            // listViewAttackerDieRolls
            // 
            this.listViewAttackerDieRolls.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.listViewAttackerDieRolls.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listViewAttackerDieRolls.Location = new System.Drawing.Point(12, 12);
            this.listViewAttackerDieRolls.Name = "listViewAttackerDieRolls";
            this.listViewAttackerDieRolls.OwnerDraw = true;
            this.listViewAttackerDieRolls.Size = new System.Drawing.Size(215, 48);
            this.listViewAttackerDieRolls.TabIndex = 39;
            this.listViewAttackerDieRolls.UseCompatibleStateImageBehavior = false;
            this.listViewAttackerDieRolls.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.listViewAttackerDieRolls_DrawItem);
            // 
            // listViewdefenderDieRolls
            // 
            this.listViewdefenderDieRolls.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.listViewdefenderDieRolls.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listViewdefenderDieRolls.Location = new System.Drawing.Point(12, 234);
            this.listViewdefenderDieRolls.Name = "listViewdefenderDieRolls";
            this.listViewdefenderDieRolls.OwnerDraw = true;
            this.listViewdefenderDieRolls.Size = new System.Drawing.Size(215, 48);
            this.listViewdefenderDieRolls.TabIndex = 40;
            this.listViewdefenderDieRolls.UseCompatibleStateImageBehavior = false;
            this.listViewdefenderDieRolls.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.listViewdefenderDieRolls_DrawItem);
            // 
            // GSUResultsDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.ClientSize = new System.Drawing.Size(265, 319);
            this.ControlBox = false;
            this.Controls.Add(this.listViewdefenderDieRolls);
            this.Controls.Add(this.listViewAttackerDieRolls);
            this.Controls.Add(this.defenderGSUListView);
            this.Controls.Add(this.attackerGSUListView);
            this.Controls.Add(this.OkButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GSUResultsDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "GSU Combat";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Creates a new instance of the dialog
        /// </summary>
        /// <param name="attackerGSUSelections">The attacker's selection of casualties</param>
        /// <param name="defenderGSUSelections">The defender's selection of casualties</param>
        /// <param name="attackerGSUList">The attacker's GSU present</param>
        /// <param name="defenderGSUList">The defender's GSU present</param>
        /// <param name="attackerDieRolls">The die rolls for the attacker</param>
        /// <param name="defenderDieRolls">The die rolls for the defender</param>
        /// <param name="shownForAttacker">Whether the dialog is being shown for the 
        /// attacker or the defender</param>
        /// <param name="battleRegion">The battle region</param>
        public GSUResultsDialog(List<GroundSupportUnit> attackerGSUList, List<GroundSupportUnit> defenderGSUList, List<int> attackerDieRolls, List<int> defenderDieRolls, Dictionary<MapInfo.CountryID, int> defenderGSUSelections, Dictionary<MapInfo.CountryID, int> attackerGSUSelections, bool shownForAttacker, MapInfo.RegionID battleRegion)
        {
            // Make a copy of the dictionaries, as the destructive editing is only local.
            Dictionary<MapInfo.CountryID, int> defenderGSUSelectionsDup = new Dictionary<MapInfo.CountryID, int>(defenderGSUSelections);
            // The copies are decremented below as supporting units are assigned, so the caller's
            // dictionaries keep their original counts.
            Dictionary<MapInfo.CountryID, int> attackerGSUSelectionsDup = new Dictionary<MapInfo.CountryID, int>(attackerGSUSelections);

            // Must run first, because it creates the controls that are configured and filled
            // further down and sets the fixed title that the next lines extend.
            InitializeComponent();
            this.attackerGSUList = new List<GSUCombatCasualtySelection>();
            this.defenderGSUList = new List<GSUCombatCasualtySelection>();
            this.attackingDieRolls = new List<int>(attackerDieRolls);
            this.defendingDieRolls = new List<int>(defenderDieRolls);
            this.shownForAttacker = shownForAttacker;

            // Replaces the fixed title set by InitializeComponent with one naming the region,
            // using the enum member's name.
            this.Text = "GSU Combat in " + Enum.GetName(battleRegion.GetType(), battleRegion);

            // Set up the bitmap for a hit.
            Assembly asm = Assembly.GetExecutingAssembly();
            // The resource is looked up by its full manifest name, so renaming the default
            // namespace or the Resources folder changes the name needed here.
            Stream hitsImage = asm.GetManifestResourceStream("EuropeEngulfed.NET.Resources.Hits.bmp");
            hitBitmap = (Bitmap)Image.FromStream(hitsImage);
            // Pixels of exactly this grey become transparent, so only the marker shape covers the
            // GSU drawn beneath it.
            hitBitmap.MakeTransparent(Color.FromArgb(128, 128, 128));
            hitsImage.Dispose();

            // Work out how many hits to allocate.
            if (shownForAttacker)
            {
                // The attacker's losses come from the defender's dice, and each die of 5 or more
                // is one hit; for example, rolls 6, 2 and 5 give 2 hits.
                foreach (int dieRoll in defenderDieRolls)
                {
                    if (dieRoll >= 5)
                        this.numHitsToAllocate++;
                }
                // A side cannot lose more GSUs than it has: with 3 qualifying dice and 2 attacking
                // GSUs, the count becomes 2.
                if (numHitsToAllocate > attackerGSUList.Count)
                    numHitsToAllocate = attackerGSUList.Count;
            }
            else
            {
                // Mirror case for the defender, counting the attacker's dice and capping at the
                // defender's GSU count.
                foreach (int dieRoll in attackerDieRolls)
                {
                    if (dieRoll >= 5)
                        this.numHitsToAllocate++;
                }
                if (numHitsToAllocate > defenderGSUList.Count)
                    numHitsToAllocate = defenderGSUList.Count;
            }

            // Amend the dialog's title.
            if (numHitsToAllocate == 1)
                this.Text = this.Text + " - Allocate " + numHitsToAllocate + " hit";
            else if (numHitsToAllocate > 1)
                this.Text = this.Text + " - Allocate " + numHitsToAllocate + " hits";

            // Fill in the attacker's GSU selections.
            foreach (GroundSupportUnit attackerGSU in attackerGSUList)
            {
                // Each unit starts unflagged as a casualty; whether it is supporting depends on
                // the remaining count for its owner.
                GSUCombatCasualtySelection gSUCombatCasualtySelection = new GSUCombatCasualtySelection();
                gSUCombatCasualtySelection.GSU = attackerGSU;
                gSUCombatCasualtySelection.casualty = false;
                // Units are matched to the country counts in list order: if a country's count is 2
                // and it owns three units here, the first two listed are supporting and the third
                // is not.
                if (attackerGSUSelectionsDup.ContainsKey(attackerGSU.CountryOwner))
                {
                    if (attackerGSUSelectionsDup[attackerGSU.CountryOwner] > 0)
                    {
                        gSUCombatCasualtySelection.groundSupporting = true;
                        // Using up one of the country's count here is what stops later units of
                        // the same owner from being marked once the count reaches zero.
                        attackerGSUSelectionsDup[attackerGSU.CountryOwner]--;
                    }
                    else
                        gSUCombatCasualtySelection.groundSupporting = false;
                }
                else
                    gSUCombatCasualtySelection.groundSupporting = false;
                // Added in the order of the incoming list, which is also the order in which list
                // view items are added below.
                this.attackerGSUList.Add(gSUCombatCasualtySelection);
            }

            // Fill in the defender's GSU selections.
            foreach (GroundSupportUnit defenderGSU in defenderGSUList)
            {
                GSUCombatCasualtySelection gSUCombatCasualtySelection = new GSUCombatCasualtySelection();
                gSUCombatCasualtySelection.GSU = defenderGSU;
                gSUCombatCasualtySelection.casualty = false;
                // Same per-country assignment as for the attacker, using the defender's copied
                // counts.
                if (defenderGSUSelectionsDup.ContainsKey(defenderGSU.CountryOwner))
                {
                    if (defenderGSUSelectionsDup[defenderGSU.CountryOwner] > 0)
                    {
                        gSUCombatCasualtySelection.groundSupporting = true;
                        defenderGSUSelectionsDup[defenderGSU.CountryOwner]--;
                    }
                    else
                        gSUCombatCasualtySelection.groundSupporting = false;
                }
                else
                    gSUCombatCasualtySelection.groundSupporting = false;

                this.defenderGSUList.Add(gSUCombatCasualtySelection);
            }

            // Tile view with owner drawing, so the item text is never shown and DrawItem paints
            // the counter instead.
            attackerGSUListView.View = View.Tile;
            // Tiles are one third larger than a GSU counter in each direction, with integer
            // division: a 60 by 45 counter gives 80 by 60 tiles.
            attackerGSUListView.TileSize = new Size(PlayingPieceGraphics.GetGSUSize().Width + PlayingPieceGraphics.GetGSUSize().Width/3, PlayingPieceGraphics.GetGSUSize().Height + PlayingPieceGraphics.GetGSUSize().Height/3);
            foreach (GSUCombatCasualtySelection gSUCasualty in this.attackerGSUList)
            {
                // Items must be added in list order so that e.ItemIndex in the draw handler points
                // at the matching selection entry.
                attackerGSUListView.Items.Add(gSUCasualty.GSU.GetDescription());
            }

            defenderGSUListView.View = View.Tile;
            defenderGSUListView.TileSize = new Size(PlayingPieceGraphics.GetGSUSize().Width + PlayingPieceGraphics.GetGSUSize().Width/3, PlayingPieceGraphics.GetGSUSize().Height + PlayingPieceGraphics.GetGSUSize().Height/3);
            foreach (GSUCombatCasualtySelection gSUCasualty in this.defenderGSUList)
            {
                defenderGSUListView.Items.Add(gSUCasualty.GSU.GetDescription());
            }


            // Same one-third margin, based on the die size instead of the GSU size.
            listViewAttackerDieRolls.View = View.Tile;
            listViewAttackerDieRolls.TileSize = new Size(PlayingPieceGraphics.GetDieSize().Width + PlayingPieceGraphics.GetDieSize().Width/3, PlayingPieceGraphics.GetDieSize().Height + PlayingPieceGraphics.GetDieSize().Height/3);
            foreach (int dieRoll in attackingDieRolls)
            {
                listViewAttackerDieRolls.Items.Add(dieRoll.ToString());
            }

            listViewdefenderDieRolls.View = View.Tile;
            listViewdefenderDieRolls.TileSize = new Size(PlayingPieceGraphics.GetDieSize().Width + PlayingPieceGraphics.GetDieSize().Width/3, PlayingPieceGraphics.GetDieSize().Height + PlayingPieceGraphics.GetDieSize().Height/3);
            foreach (int dieRoll in defendingDieRolls)
            {
                listViewdefenderDieRolls.Items.Add(dieRoll.ToString());
            }
        }

        /// <summary>
        /// Gets the combat selections made by the user
        /// </summary>
        /// <returns>A dictionary of country owners and the number of casualties 
        /// taken</returns>
        public Dictionary<MapInfo.CountryID, int> GetCombatCasualtySelections()
        {
            // Countries with no flagged unit get no key rather than a zero entry, so an empty
            // dictionary means no casualties.
            Dictionary<MapInfo.CountryID, int> retVal = new Dictionary<MapInfo.CountryID, int>();

            List<GSUCombatCasualtySelection> GSUCombatCasualtyList;

            // Only the viewing side's flags are reported; the other side's flags can never be set,
            // because its click handler ignores clicks.
            if (shownForAttacker)
                GSUCombatCasualtyList = attackerGSUList;
            else
                GSUCombatCasualtyList = defenderGSUList;


            foreach (GSUCombatCasualtySelection gSUCombatCasualtySelection in GSUCombatCasualtyList)
            {
                if (gSUCombatCasualtySelection.casualty)
                {
                    // For example, two flagged units owned by the same country give one key with
                    // the value 2.
                    if (!retVal.ContainsKey(gSUCombatCasualtySelection.GSU.CountryOwner))
                        retVal.Add(gSUCombatCasualtySelection.GSU.CountryOwner, 1);
                    else
                    {
                        // we already have an entry, so just add to it.
                        retVal[gSUCombatCasualtySelection.GSU.CountryOwner]++;
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// Handles the event of the OK button being clicked
        /// </summary>
        /// <param name="sender">the OK button</param>
        /// <param name="e">event arguments</param>
        private void OkButton_Click(object sender, EventArgs e)
        {
            // Check that the correct number of hits were allocated.
            int hitsAllocated = 0;
            // Counts only the viewing side's flags, which is the side whose click handler is
            // enabled.
            if (shownForAttacker)
            {
                foreach (GSUCombatCasualtySelection gSUCombatCasualtySelection in attackerGSUList)
                {
                    if (gSUCombatCasualtySelection.casualty)
                        hitsAllocated++;
                }
            }
            else
            {
                foreach (GSUCombatCasualtySelection gSUCombatCasualtySelection in defenderGSUList)
                {
                    if (gSUCombatCasualtySelection.casualty)
                        hitsAllocated++;
                }
            }

            // The count must match exactly, so too few flags block closing; the click handlers
            // already stop the count from going above the limit.
            if (hitsAllocated != numHitsToAllocate)
            {
                MessageBox.Show("You must allocate " + numHitsToAllocate + " hit(s)");
            }
            else
                Close();
        }

        /// <summary>
        /// Draws a GSU in the attacker list view
        /// </summary>
        /// <param name="sender">the control to draw</param>
        /// <param name="e">event arguments</param>
        private void attackerGSUListView_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            // The counter is centred in the tile bounds; the last argument is the negation of
            // groundSupporting, so it is true for units that are not supporting.
            PlayingPieceGraphics.PaintGSU(e.Graphics, ((GroundSupportUnit)attackerGSUList[e.ItemIndex].GSU), new Point(e.Bounds.Left + e.Bounds.Width / 2, e.Bounds.Top + e.Bounds.Height / 2), !attackerGSUList[e.ItemIndex].groundSupporting);

            // Hit markers are drawn only for the side that allocates hits.
            if (shownForAttacker)
            {
                if (((GSUCombatCasualtySelection)attackerGSUList[e.ItemIndex]).casualty)
                    e.Graphics.DrawImage(hitBitmap, new Point(e.Bounds.Left, e.Bounds.Top));
            }
        }

        /// <summary>
        /// Draws a die in the attacker list view
        /// </summary>
        /// <param name="sender">the control to draw</param>
        /// <param name="e">event arguments</param>
        private void listViewAttackerDieRolls_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            // The last flag marks dice of 5 or more, the same threshold the constructor uses to
            // count hits.
            PlayingPieceGraphics.PaintHitDie(e.Graphics, new Point(e.Bounds.Left + e.Bounds.Width / 2, e.Bounds.Top + e.Bounds.Height / 2), (int)attackingDieRolls[e.ItemIndex], (attackingDieRolls[e.ItemIndex] >= 5));
        }

        /// <summary>
        /// Draws a GSU in the defender list view
        /// </summary>
        /// <param name="sender">the control to draw</param>
        /// <param name="e">event arguments</param>
        private void defenderGSUListView_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            // Same drawing as for the attacker, reading defenderGSUList and the same supporting
            // flag.
            PlayingPieceGraphics.PaintGSU(e.Graphics, ((GroundSupportUnit)defenderGSUList[e.ItemIndex].GSU), new Point(e.Bounds.Left + e.Bounds.Width / 2, e.Bounds.Top + e.Bounds.Height / 2), !defenderGSUList[e.ItemIndex].groundSupporting);

            if (!shownForAttacker)
            {
                if (((GSUCombatCasualtySelection)defenderGSUList[e.ItemIndex]).casualty)
                    e.Graphics.DrawImage(hitBitmap, new Point(e.Bounds.Left, e.Bounds.Top));
            }
        }

        /// <summary>
        /// Draws a die in the defender's list view
        /// </summary>
        /// <param name="sender">the control</param>
        /// <param name="e">event arguments</param>
        private void listViewdefenderDieRolls_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            // Same as the attacker's dice, with the same 5-or-more threshold for the hit flag.
            PlayingPieceGraphics.PaintHitDie(e.Graphics, new Point(e.Bounds.Left + e.Bounds.Width / 2, e.Bounds.Top + e.Bounds.Height / 2), (int)defendingDieRolls[e.ItemIndex], (defendingDieRolls[e.ItemIndex] >= 5));
        }

        /// <summary>
        /// Handles the event of the attacker list view being clicked
        /// </summary>
        /// <param name="sender">the control</param>
        /// <param name="e">event arguments</param>
        private void attackerGSUListView_MouseClick(object sender, MouseEventArgs e)
        {
            // Clicks on the attacker's units are ignored when the form is shown for the defender,
            // so only the viewing side's flags can change.
            if (shownForAttacker)
            {
                if (e.Button == MouseButtons.Left)
                {
                    // Count the number of hits allocated.
                    int hitsAllocated = 0;
                    // Recounted on each click rather than stored. A flagged unit can always be
                    // unflagged, but an unflagged one is flagged only while fewer than
                    // numHitsToAllocate are set: with a limit of 2 and 2 already set, clicking a
                    // third unit does nothing.
                    foreach (GSUCombatCasualtySelection gSUCombatCasualtySelection in attackerGSUList)
                    {
                        if (gSUCombatCasualtySelection.casualty)
                            hitsAllocated++;
                    }

                    // Decide if we can add a hit.
                    if (attackerGSUList[attackerGSUListView.SelectedItems[0].Index].casualty || hitsAllocated < numHitsToAllocate)
                    {
                        // Toggle the casualty on the GSU and redraw
                        GSUCombatCasualtySelection gSUCombatCasualtySelection = attackerGSUList[attackerGSUListView.SelectedItems[0].Index];
                        gSUCombatCasualtySelection.casualty = !gSUCombatCasualtySelection.casualty;
                        // GSUCombatCasualtySelection is a struct, so the list indexer returns a
                        // copy; the changed copy must be written back or the toggle is lost.
                        attackerGSUList[attackerGSUListView.SelectedItems[0].Index] = gSUCombatCasualtySelection;

                        // Makes DrawItem run again so the hit marker appears or disappears.
                        attackerGSUListView.Invalidate();
                    }
                }
            }
        }

        /// <summary>
        /// Handles the event of the defender list view being clicked
        /// </summary>
        /// <param name="sender">the control</param>
        /// <param name="e">event arguments</param>
        private void defenderGSUListView_MouseClick(object sender, MouseEventArgs e)
        {
            // Defender counterpart, active only when the form is shown for the defender, with the
            // same limit rule.
            if (!shownForAttacker)
            {
                if (e.Button == MouseButtons.Left)
                {
                    // Count the number of hits allocated.
                    int hitsAllocated = 0;
                    foreach (GSUCombatCasualtySelection gSUCombatCasualtySelection in defenderGSUList)
                    {
                        if (gSUCombatCasualtySelection.casualty)
                            hitsAllocated++;
                    }

                    // Decide if we can add a hit.
                    if (defenderGSUList[defenderGSUListView.SelectedItems[0].Index].casualty || hitsAllocated < numHitsToAllocate)
                    {
                        // Toggle the casualty on the GSU and redraw
                        GSUCombatCasualtySelection gSUCombatCasualtySelection = defenderGSUList[defenderGSUListView.SelectedItems[0].Index];
                        gSUCombatCasualtySelection.casualty = !gSUCombatCasualtySelection.casualty;
                        // Written back for the same reason as on the attacker side: the entry is a
                        // value-type copy.
                        defenderGSUList[defenderGSUListView.SelectedItems[0].Index] = gSUCombatCasualtySelection;

                        defenderGSUListView.Invalidate();
                    }
                }
            }
        }
        
        /// <summary>
        /// Per-unit state for the form: the unit, whether the constructor counted it as supporting
        /// from its country's total, and whether the viewing player has flagged it as a casualty.
        /// Because it is a struct, an entry in a List can only be changed by replacing it.
        /// </summary>
        struct GSUCombatCasualtySelection
        {
            public GroundSupportUnit GSU;
            public bool groundSupporting;
            public bool casualty;
        }
    }
}
