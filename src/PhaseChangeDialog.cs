/*
 * Builds a hand-over screen from a player, a date, a phase and a sub-phase, filling its three
 * labels once in the constructor after InitializeComponent has created them. The designer turns
 * off the control box, so Continue is the only way out, and it closes with DialogResult OK.
 */
using System;
using System.Windows.Forms;

namespace EuropeEngulfed.NET
{
    /// <summary>
    /// The hot-seat hand-over screen. It is shown while the map is hidden and tells whose turn it
    /// is and which phase comes, so the other player can leave the screen before the map is shown
    /// again.
    /// </summary>
    class PhaseChangeDialog : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label playerLabel;
        private System.Windows.Forms.Label dateLabel;
        private System.Windows.Forms.Label phaseLabel;
        private System.Windows.Forms.Button ContinueButton;

        public PhaseChangeDialog(GameController.playerType player, GameTurn.GameDate gameDate, GameTurn.GamePhase gamePhase, GameTurn.GameSubPhase gameSubPhase)
        {
            InitializeComponent();
            // Any value other than AxisPlayer, not only the Allied one, shows "Allied Player".
            if (player == GameController.playerType.AxisPlayer)
                this.playerLabel.Text = "Axis Player";
            else
                this.playerLabel.Text = "Allied Player";
            // The date and the current phase share one label, joined by " - "; the sub-phase that
            // comes next gets its own label, prefixed with "Next: ".
            this.dateLabel.Text = GameTurn.GameDateToString(gameDate) + " - " + GameTurn.GamePhaseToString(gamePhase);
            this.phaseLabel.Text = "Next: " + GameTurn.GameSubPhaseToString(gameSubPhase);
        }

        private void ContinueButton_Click(object sender, EventArgs e)
        {
            // Close also ends a form shown without ShowDialog, where setting DialogResult alone
            // does not close it.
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
            // components stays null unless the designer adds components to it; base.Dispose then
            // disposes the child controls.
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
            this.playerLabel = new System.Windows.Forms.Label();
            this.dateLabel = new System.Windows.Forms.Label();
            this.phaseLabel = new System.Windows.Forms.Label();
            this.ContinueButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // playerLabel
            // 
            this.playerLabel.AutoSize = true;
            this.playerLabel.Font = new System.Drawing.Font("Century Gothic", 20.25F, System.Drawing.FontStyle.Bold);
            this.playerLabel.Location = new System.Drawing.Point(25, 13);
            this.playerLabel.Name = "playerLabel";
            this.playerLabel.Size = new System.Drawing.Size(200, 33);
            this.playerLabel.TabIndex = 0;
            // 
            // dateLabel
            // 
            this.dateLabel.AutoSize = true;
            this.dateLabel.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Bold);
            this.dateLabel.Location = new System.Drawing.Point(25, 58);
            this.dateLabel.Name = "dateLabel";
            this.dateLabel.Size = new System.Drawing.Size(300, 23);
            this.dateLabel.TabIndex = 1;
            // 
            // phaseLabel
            // 
            this.phaseLabel.AutoSize = true;
            this.phaseLabel.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Bold);
            this.phaseLabel.Location = new System.Drawing.Point(25, 84);
            this.phaseLabel.Name = "phaseLabel";
            this.phaseLabel.Size = new System.Drawing.Size(300, 23);
            this.phaseLabel.TabIndex = 2;
            // 
            // ContinueButton
            // 
            this.ContinueButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ContinueButton.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ContinueButton.Location = new System.Drawing.Point(278, 122);
            this.ContinueButton.Name = "ContinueButton";
            this.ContinueButton.Size = new System.Drawing.Size(96, 25);
            this.ContinueButton.TabIndex = 3;
            this.ContinueButton.Text = "Continue >>";
            this.ContinueButton.UseVisualStyleBackColor = true;
            this.ContinueButton.Click += new System.EventHandler(this.ContinueButton_Click);
            // 
            // PhaseChangeDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.ClientSize = new System.Drawing.Size(400, 159);
            this.ControlBox = false;
            this.Controls.Add(this.playerLabel);
            this.Controls.Add(this.dateLabel);
            this.Controls.Add(this.phaseLabel);
            this.Controls.Add(this.ContinueButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PhaseChangeDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Change of Player";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
