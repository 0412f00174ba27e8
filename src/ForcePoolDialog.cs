/*
 * Shows a list of playing pieces as owner-drawn tiles and reports which piece, if any, the player
 * picked. The constructor adds one list-view item per piece in the same order as forcePoolList, so
 * every handler maps a ListViewItem index straight back into that list. A left double-click picks
 * a piece. A right-click on a block that the supplied test accepts offers a full-strength build
 * instead. Either path stores the piece and closes the window, after which the caller reads
 * SelectedPiece and BuildAtFullStrength; OK closes with no selection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EuropeEngulfed.NET
{
    class ForcePoolDialog : Form
    {
        /// <summary>
        /// Supplied by the caller to decide whether a block may be offered for a full-strength
        /// build; returning true is what enables the right-click menu.
        /// </summary>
        public delegate bool CanBlockBeBuiltAtFullStrength(Block block);
        /// <summary>
        /// Used only to choose the control marker that the form's paint handler draws.
        /// </summary>
        private MapInfo.CountryID country;
        private List<PlayingPiece> forcePoolList; 
        private PlayingPiece selectedPlayingPiece = null;
        /// <summary>
        /// When false, both double-click selection and the right-click menu are ignored, so the
        /// dialog only displays the pool.
        /// </summary>
        private bool buildUnitDialog = true;
        private bool buildAtFullStrength = false;
        public bool BuildAtFullStrength { get { return buildAtFullStrength; } }
        private ForcePoolDialog.CanBlockBeBuiltAtFullStrength blockTest = null;
        public PlayingPiece SelectedPiece { get { return selectedPlayingPiece; } }
        private System.Windows.Forms.ListView forcePoolListView;
        private System.Windows.Forms.Label ForcePoolDialogTitleLabel;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button OkButton;

        public ForcePoolDialog(List<PlayingPiece> forcePoolList, CanBlockBeBuiltAtFullStrength blockTest)
            : base()
        {
            InitializeComponent();
            this.forcePoolList = forcePoolList;
            // The first piece's owner decides the marker for the whole dialog; an empty list takes
            // the fixed country below.
            if(forcePoolList.Count > 0)
                country = forcePoolList[0].CountryOwner;
            else
            {
                country = MapInfo.CountryID.BalticStates;
            }
            forcePoolListView.View = View.Tile;
            // Each tile is twice the block size in both directions, so a 40x40 block gives 80x80
            // tiles, leaving room for the piece and its description text.
            forcePoolListView.TileSize = new Size(PlayingPieceGraphics.GetBlockSize().Width*2, PlayingPieceGraphics.GetBlockSize().Height*2);
            foreach (PlayingPiece p in forcePoolList)
            {
                // Items are added in list order, which is what lets the handlers index
                // forcePoolList by ListViewItem.Index.
                forcePoolListView.Items.Add(p.GetDescription());
            }
            this.blockTest = blockTest;
        }
        /// <summary>
        /// Chains to the main constructor with no block test, so the full-strength menu never
        /// appears for dialogs built this way.
        /// </summary>
        public ForcePoolDialog(List<PlayingPiece> forcePoolList, bool closeOnDoubleClick)
            :this(forcePoolList, null)
        {
            this.buildUnitDialog = closeOnDoubleClick;
        }

        private void forcePoolListView_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            e.DrawText(TextFormatFlags.Bottom | TextFormatFlags.HorizontalCenter);
            // With OwnerDraw on, the text sits at the tile's bottom and the piece is painted at
            // the tile centre; bounds at x 80 with width 80 give a centre x of 120.
            PlayingPieceGraphics.PaintPlayingPiece(e.Graphics, forcePoolList[e.ItemIndex], new Point(e.Bounds.Left + e.Bounds.Width / 2, e.Bounds.Top + e.Bounds.Height / 2));
            e.DrawFocusRectangle();
        }

        private void ForcePoolDialog_Paint(object sender, PaintEventArgs e)
        {
            // Axis minor powers show Germany's marker, and any other non-major country gets none;
            // the point (155, 23) lies left of the title label.
            if(MapInfo.IsMajorPower(country))
                PlayingPieceGraphics.PaintControlMarker(e.Graphics, country, new Point(155, 23), false);
            else if (MapInfo.IsAxisMinorPower(country))
            {
                PlayingPieceGraphics.PaintControlMarker(e.Graphics, MapInfo.CountryID.Germany, new Point(155, 23), false);
            }
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void forcePoolListView_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && this.buildUnitDialog)
            {
                // MultiSelect is off, so the first selected item is the only one.
                selectedPlayingPiece = forcePoolList[forcePoolListView.SelectedItems[0].Index];
                this.Close();
            }
        }

        private void ForcePoolDialog_MouseClick(object sender, MouseEventArgs e)
        {
            // Wired to both the form and the list view, and it acts on whichever item is currently
            // selected rather than on the item under the cursor.
            if (e.Button == MouseButtons.Right && this.buildUnitDialog && forcePoolListView.SelectedItems.Count > 0)
            {
                ListViewItem lvi = forcePoolListView.SelectedItems[0];
                if (forcePoolList[lvi.Index] != null)
                {
                    if (forcePoolList[lvi.Index] is Block)
                    {
                        if (blockTest != null && blockTest((Block)forcePoolList[lvi.Index]))
                        {
                            // The menu item's handler reads the selection again when clicked
                            // instead of keeping lvi.
                            ContextMenu setSizeMenu = new ContextMenu();
                            MenuItem setSizeItem = new MenuItem("Build Full Strength Block");
                            setSizeItem.Click += new EventHandler(buildAtFullStrength_Click);
                            setSizeMenu.MenuItems.Add(setSizeItem);
                            setSizeMenu.Show(this, e.Location);
                        }
                    }
                }
            }
        }

        void buildAtFullStrength_Click(object sender, EventArgs e)
        {
            selectedPlayingPiece = forcePoolList[forcePoolListView.SelectedItems[0].Index];
            // Set before Close so the caller sees both the piece and the flag once the dialog
            // returns.
            buildAtFullStrength = true;
            this.Close();
        }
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.forcePoolListView = new System.Windows.Forms.ListView();
            this.ForcePoolDialogTitleLabel = new System.Windows.Forms.Label();
            this.OkButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // forcePoolListView
            // 
            this.forcePoolListView.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.forcePoolListView.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.forcePoolListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.forcePoolListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.forcePoolListView.Location = new System.Drawing.Point(-2, 47);
            this.forcePoolListView.MultiSelect = false;
            this.forcePoolListView.Name = "forcePoolListView";
            this.forcePoolListView.OwnerDraw = true;
            this.forcePoolListView.Size = new System.Drawing.Size(500, 390);
            this.forcePoolListView.TabIndex = 0;
            this.forcePoolListView.UseCompatibleStateImageBehavior = false;
            this.forcePoolListView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.forcePoolListView_MouseDoubleClick);
            this.forcePoolListView.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ForcePoolDialog_MouseClick);
            this.forcePoolListView.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.forcePoolListView_DrawItem);
            // 
            // ForcePoolDialogTitleLabel
            // 
            this.ForcePoolDialogTitleLabel.AutoSize = true;
            this.ForcePoolDialogTitleLabel.Font = new System.Drawing.Font("Century Gothic", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForcePoolDialogTitleLabel.Location = new System.Drawing.Point(183, 9);
            this.ForcePoolDialogTitleLabel.Name = "ForcePoolDialogTitleLabel";
            this.ForcePoolDialogTitleLabel.Size = new System.Drawing.Size(133, 28);
            this.ForcePoolDialogTitleLabel.TabIndex = 8;
            this.ForcePoolDialogTitleLabel.Text = "Force Pool";
            // 
            // OkButton
            // 
            this.OkButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.OkButton.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.OkButton.Location = new System.Drawing.Point(214, 445);
            this.OkButton.Name = "OkButton";
            this.OkButton.Size = new System.Drawing.Size(70, 25);
            this.OkButton.TabIndex = 35;
            this.OkButton.Text = "OK";
            this.OkButton.UseVisualStyleBackColor = true;
            this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // ForcePoolDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.ClientSize = new System.Drawing.Size(498, 475);
            this.ControlBox = false;
            this.Controls.Add(this.OkButton);
            this.Controls.Add(this.ForcePoolDialogTitleLabel);
            this.Controls.Add(this.forcePoolListView);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ForcePoolDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.ForcePoolDialog_Paint);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ForcePoolDialog_MouseClick);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
