using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace EuropeEngulfed.NET
{
    /// <summary>
    /// Lists the changes made to the force pools this turn: blocks and special actions added, and
    /// special actions taken away.
    /// </summary>
    class ForcePoolAdditionsDialog : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label headerLabel;
        private System.Windows.Forms.ListBox adjustmentsListBox;
        private System.Windows.Forms.Button OkButton;

        /// <summary>
        /// Adds one list line per adjustment, in list order. An empty list leaves the box empty,
        /// and an adjustment of any type other than the three below adds no line.
        /// </summary>
        public ForcePoolAdditionsDialog(GameTurn.GameDate gameDate, List<GameState.ForcePoolAdjustment> forcePoolAdjustments)
        {
            // Must run first, since it creates the label and list box that are filled below.
            InitializeComponent();
            this.headerLabel.Text = "Force Pool Changes for " + GameTurn.GameDateToString(gameDate);
            foreach (GameState.ForcePoolAdjustment adjustment in forcePoolAdjustments)
            {
                string country = MapInfo.GetCountryAdjective(adjustment.country);
                switch (adjustment.forcePoolAjustmentType)
                {
                    case GameState.ForcePoolAjustmentType.newBlockInForcePool:
                        // blockToAdd is read only for this adjustment type.
                        this.adjustmentsListBox.Items.Add(country + " " + adjustment.blockToAdd.GetDescription() + " added");
                        break;
                    case GameState.ForcePoolAjustmentType.newSpecialActionInForcePool:
                        this.adjustmentsListBox.Items.Add(country + " special action added");
                        break;
                    case GameState.ForcePoolAjustmentType.specialActionRemoval:
                        this.adjustmentsListBox.Items.Add(country + " special action removed");
                        break;
                }
            }
        }

        /// <summary>
        /// With ControlBox turned off, this button is the form's only close control, and ShowDialog
        /// callers get OK.
        /// </summary>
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
            this.headerLabel = new System.Windows.Forms.Label();
            this.adjustmentsListBox = new System.Windows.Forms.ListBox();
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
            // adjustmentsListBox
            // 
            this.adjustmentsListBox.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.adjustmentsListBox.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular);
            this.adjustmentsListBox.IntegralHeight = false;
            this.adjustmentsListBox.Location = new System.Drawing.Point(25, 45);
            this.adjustmentsListBox.Name = "adjustmentsListBox";
            this.adjustmentsListBox.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.adjustmentsListBox.Size = new System.Drawing.Size(380, 200);
            this.adjustmentsListBox.TabIndex = 1;
            // 
            // OkButton
            // 
            this.OkButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.OkButton.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.OkButton.Location = new System.Drawing.Point(335, 255);
            this.OkButton.Name = "OkButton";
            this.OkButton.Size = new System.Drawing.Size(70, 25);
            this.OkButton.TabIndex = 2;
            this.OkButton.Text = "OK";
            this.OkButton.UseVisualStyleBackColor = true;
            this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // ForcePoolAdditionsDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.ClientSize = new System.Drawing.Size(430, 292);
            this.ControlBox = false;
            this.Controls.Add(this.headerLabel);
            this.Controls.Add(this.adjustmentsListBox);
            this.Controls.Add(this.OkButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ForcePoolAdditionsDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Force Pool Changes";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
