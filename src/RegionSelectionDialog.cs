/*
 * Shows the question and fills a drop-down with the full names of the given regions, in list
 * order, so an item index maps back to a RegionID by position. The first item is selected from the
 * start, and the dialog closes only through OK or Cancel because the control box is turned off.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace EuropeEngulfed.NET
{
    /// <summary>
    /// Asks the question it is given and lets the player pick one of the given regions. OK closes
    /// with DialogResult OK; Cancel closes with Cancel, which callers take as abandoning the move.
    /// </summary>
    class RegionSelectionDialog : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label questionLabel;
        private System.Windows.Forms.ComboBox regionComboBox;
        private System.Windows.Forms.Button OkButton;
        private System.Windows.Forms.Button cancelRegionButton;

        /// <summary>
        /// Parallel to the items of regionComboBox.
        /// </summary>
        private List<MapInfo.RegionID> regions;

        public RegionSelectionDialog(List<MapInfo.RegionID> regions, string question)
        {
            InitializeComponent();
            // The list is kept by reference, not copied; SelectedRegion indexes it directly, so
            // changing it while the dialog is open shifts the mapping.
            this.regions = regions;
            this.questionLabel.Text = question;
            foreach (MapInfo.RegionID region in regions)
                this.regionComboBox.Items.Add(MapInfo.GetRegionName(region));
            // Setting index 0 throws ArgumentOutOfRangeException on an empty list, so at least one
            // region must be passed.
            this.regionComboBox.SelectedIndex = 0;
        }

        public MapInfo.RegionID SelectedRegion
        {
            // DropDownList style stops the player typing, so SelectedIndex stays a valid index
            // once the constructor has set it; picking the third item, for example, returns
            // regions[2].
            get { return this.regions[this.regionComboBox.SelectedIndex]; }
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void cancelRegionButton_Click(object sender, EventArgs e)
        {
            // Cancel leaves the selection as it was, so SelectedRegion still returns a region;
            // only DialogResult shows the choice was abandoned.
            this.DialogResult = DialogResult.Cancel;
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
            this.questionLabel = new System.Windows.Forms.Label();
            this.regionComboBox = new System.Windows.Forms.ComboBox();
            this.OkButton = new System.Windows.Forms.Button();
            this.cancelRegionButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // questionLabel
            // 
            // The question is set by the caller and may be long, so the label wraps.
            this.questionLabel.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Bold);
            this.questionLabel.Location = new System.Drawing.Point(25, 13);
            this.questionLabel.Name = "questionLabel";
            this.questionLabel.Size = new System.Drawing.Size(350, 46);
            this.questionLabel.TabIndex = 0;
            // 
            // regionComboBox
            // 
            this.regionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.regionComboBox.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular);
            this.regionComboBox.Location = new System.Drawing.Point(25, 65);
            this.regionComboBox.Name = "regionComboBox";
            this.regionComboBox.Size = new System.Drawing.Size(200, 24);
            this.regionComboBox.TabIndex = 1;
            // 
            // OkButton
            // 
            this.OkButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.OkButton.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.OkButton.Location = new System.Drawing.Point(229, 102);
            this.OkButton.Name = "OkButton";
            this.OkButton.Size = new System.Drawing.Size(70, 25);
            this.OkButton.TabIndex = 2;
            this.OkButton.Text = "OK";
            this.OkButton.UseVisualStyleBackColor = true;
            this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // cancelRegionButton
            // 
            this.cancelRegionButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cancelRegionButton.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cancelRegionButton.Location = new System.Drawing.Point(305, 102);
            this.cancelRegionButton.Name = "cancelRegionButton";
            this.cancelRegionButton.Size = new System.Drawing.Size(70, 25);
            this.cancelRegionButton.TabIndex = 3;
            this.cancelRegionButton.Text = "Cancel";
            this.cancelRegionButton.UseVisualStyleBackColor = true;
            this.cancelRegionButton.Click += new System.EventHandler(this.cancelRegionButton_Click);
            // 
            // RegionSelectionDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.ClientSize = new System.Drawing.Size(400, 139);
            this.ControlBox = false;
            this.Controls.Add(this.questionLabel);
            this.Controls.Add(this.regionComboBox);
            this.Controls.Add(this.OkButton);
            this.Controls.Add(this.cancelRegionButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RegionSelectionDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Region Selection";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
