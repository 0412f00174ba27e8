/*
 * Builds a read-only report of a strategic move's naval interdiction. The constructor sets a
 * header naming the moving side and picks the enemy fleet countries from the player. It then adds
 * one list line per sea region with nonzero enemy fleet point counts, and shows the steps lost
 * exactly as passed in. The dialog computes nothing about the losses itself. OK sets the dialog
 * result and closes the form; with the control box turned off, the button is the visible way out.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace EuropeEngulfed.NET
{
    /// <summary>
    /// Shows the result of the naval interdiction of a strategic move: for each sea region passed
    /// through, the enemy fleet points there, and then the steps the moving unit lost.
    /// </summary>
    class NavalInterdictionResultsDialog : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label headerLabel;
        /// <summary>
        /// Display only: SelectionMode.None in InitializeComponent stops the user selecting any
        /// region line.
        /// </summary>
        private System.Windows.Forms.ListBox seaRegionsListBox;
        private System.Windows.Forms.Label lossesLabel;
        private System.Windows.Forms.Button OkButton;

        /// <param name="player">the player making the strategic move</param>
        /// <param name="seaRegions">the sea regions the move passes through</param>
        /// <param name="losses">the steps lost to interdiction</param>
        public NavalInterdictionResultsDialog(GameController.playerType player, List<MapInfo.RegionID> seaRegions, IGameStateInfoProvider infoProvider, int losses)
        {
            // Must run first, since it creates the labels and list box the rest of the constructor
            // writes to; before it they are null.
            InitializeComponent();
            List<MapInfo.CountryID> enemyFleetCountries = new List<MapInfo.CountryID>();
            // Any player value other than AxisPlayer is treated as the Allied side.
            if (player == GameController.playerType.AxisPlayer)
            {
                this.headerLabel.Text = "Axis Strategic Move - Naval Interdiction";
                enemyFleetCountries.Add(MapInfo.CountryID.GreatBritain);
                enemyFleetCountries.Add(MapInfo.CountryID.France);
                enemyFleetCountries.Add(MapInfo.CountryID.USSR);
            }
            else
            {
                this.headerLabel.Text = "Allied Strategic Move - Naval Interdiction";
                enemyFleetCountries.Add(MapInfo.CountryID.Germany);
                enemyFleetCountries.Add(MapInfo.CountryID.Italy);
            }

            // One line per sea region, e.g. "Atlantic: 3 British, 1 French fleet points".
            foreach (MapInfo.RegionID seaRegion in seaRegions)
            {
                List<string> fleets = new List<string>();
                foreach (MapInfo.CountryID country in enemyFleetCountries)
                {
                    // The length of the returned list is taken as the fleet point count. Countries
                    // with zero are skipped, so counts 3, 0, 1 give a line with two entries joined
                    // by ", ".
                    int numFleetPoints = infoProvider.GetFleetPointList(country, seaRegion).Count;
                    if (numFleetPoints > 0)
                        fleets.Add(numFleetPoints + " " + MapInfo.GetCountryAdjective(country));
                }
                // An empty seaRegions list leaves the list box with no lines at all.
                if (fleets.Count > 0)
                    this.seaRegionsListBox.Items.Add(MapInfo.GetShortRegionName(seaRegion) + ": " + String.Join(", ", fleets.ToArray()) + " fleet points");
                else
                    this.seaRegionsListBox.Items.Add(MapInfo.GetShortRegionName(seaRegion) + ": no enemy fleet points");
            }
            this.lossesLabel.Text = "Steps lost to naval interdiction: " + losses;
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            // Lets a caller using ShowDialog read OK as the result before the form closes.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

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
            // components stays null unless the designer adds components, so this guard skips
            // disposal then.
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
            this.headerLabel = new System.Windows.Forms.Label();
            this.seaRegionsListBox = new System.Windows.Forms.ListBox();
            this.lossesLabel = new System.Windows.Forms.Label();
            this.OkButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // headerLabel
            // 
            this.headerLabel.AutoSize = true;
            this.headerLabel.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Bold);
            this.headerLabel.Location = new System.Drawing.Point(25, 13);
            this.headerLabel.Name = "headerLabel";
            this.headerLabel.Size = new System.Drawing.Size(350, 23);
            this.headerLabel.TabIndex = 0;
            // 
            // seaRegionsListBox
            // 
            this.seaRegionsListBox.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.seaRegionsListBox.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular);
            this.seaRegionsListBox.IntegralHeight = false;
            this.seaRegionsListBox.Location = new System.Drawing.Point(25, 45);
            this.seaRegionsListBox.Name = "seaRegionsListBox";
            this.seaRegionsListBox.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.seaRegionsListBox.Size = new System.Drawing.Size(380, 80);
            this.seaRegionsListBox.TabIndex = 1;
            // 
            // lossesLabel
            // 
            this.lossesLabel.AutoSize = true;
            this.lossesLabel.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Bold);
            this.lossesLabel.Location = new System.Drawing.Point(25, 135);
            this.lossesLabel.Name = "lossesLabel";
            this.lossesLabel.Size = new System.Drawing.Size(300, 23);
            this.lossesLabel.TabIndex = 2;
            // 
            // OkButton
            // 
            this.OkButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.OkButton.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.OkButton.Location = new System.Drawing.Point(335, 170);
            this.OkButton.Name = "OkButton";
            this.OkButton.Size = new System.Drawing.Size(70, 25);
            this.OkButton.TabIndex = 3;
            this.OkButton.Text = "OK";
            this.OkButton.UseVisualStyleBackColor = true;
            this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // NavalInterdictionResultsDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.ClientSize = new System.Drawing.Size(430, 207);
            this.ControlBox = false;
            this.Controls.Add(this.headerLabel);
            this.Controls.Add(this.seaRegionsListBox);
            this.Controls.Add(this.lossesLabel);
            this.Controls.Add(this.OkButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NavalInterdictionResultsDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Naval Interdiction";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
