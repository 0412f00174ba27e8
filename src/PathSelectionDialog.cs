using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace EuropeEngulfed.NET
{
    /// <summary>
    /// Lets the player pick one of several routes, each a list of regions, for instance the sea
    /// regions a strategic move passes through. There is no Cancel: the caller reads
    /// IndexSelected whatever happens, so the first route is selected from the start.
    /// </summary>
    class PathSelectionDialog : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label questionLabel;
        private System.Windows.Forms.ComboBox pathComboBox;
        private System.Windows.Forms.Button OkButton;

        /// <summary>
        /// One item per route, in the order given, so an item index is a route index.
        /// </summary>
        public PathSelectionDialog(string title, List<List<MapInfo.RegionID>> routes)
        {
            InitializeComponent();
            this.Text = title;
            this.questionLabel.Text = title;
            foreach (List<MapInfo.RegionID> route in routes)
            {
                List<string> regionNames = new List<string>();
                foreach (MapInfo.RegionID region in route)
                    regionNames.Add(MapInfo.GetShortRegionName(region));
                this.pathComboBox.Items.Add(String.Join(" - ", regionNames.ToArray()));
            }
            this.pathComboBox.SelectedIndex = 0;
        }

        public int IndexSelected
        {
            get { return this.pathComboBox.SelectedIndex; }
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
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
            this.pathComboBox = new System.Windows.Forms.ComboBox();
            this.OkButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // questionLabel
            // 
            this.questionLabel.AutoSize = true;
            this.questionLabel.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Bold);
            this.questionLabel.Location = new System.Drawing.Point(25, 13);
            this.questionLabel.Name = "questionLabel";
            this.questionLabel.Size = new System.Drawing.Size(300, 23);
            this.questionLabel.TabIndex = 0;
            // 
            // pathComboBox
            // 
            this.pathComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.pathComboBox.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular);
            this.pathComboBox.Location = new System.Drawing.Point(25, 45);
            this.pathComboBox.Name = "pathComboBox";
            this.pathComboBox.Size = new System.Drawing.Size(350, 24);
            this.pathComboBox.TabIndex = 1;
            // 
            // OkButton
            // 
            this.OkButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.OkButton.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.OkButton.Location = new System.Drawing.Point(305, 82);
            this.OkButton.Name = "OkButton";
            this.OkButton.Size = new System.Drawing.Size(70, 25);
            this.OkButton.TabIndex = 2;
            this.OkButton.Text = "OK";
            this.OkButton.UseVisualStyleBackColor = true;
            this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // PathSelectionDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.ClientSize = new System.Drawing.Size(400, 119);
            this.ControlBox = false;
            this.Controls.Add(this.questionLabel);
            this.Controls.Add(this.pathComboBox);
            this.Controls.Add(this.OkButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PathSelectionDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Path Selection";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
