/*
 * Lets one player choose a breakthrough phase and mark which of their powers' special actions to
 * spend. The constructor sets the defaults. SetupSpecialActionSelection then asks the info
 * provider which of the player's powers have special actions left. It adds one clickable picture
 * per such power below the Continue button and grows the form to fit. Clicking a picture toggles
 * that power in the shared selection and repaints it, and Paint reads the same list to draw the
 * picture solid or transparent. Continue closes the form only once the choice is valid, after
 * which the caller reads GetSelection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace EuropeEngulfed.NET
{
    class AskForBreakThroughDialog : System.Windows.Forms.Form
    {
        /// <summary>
        /// Powers offered for spending, in the fixed order they were queried; rebuilt on each
        /// SetupSpecialActionSelection call.
        /// </summary>
        private List<MapInfo.CountryID> listOfPotentialSpecialActions;
        /// <summary>
        /// Result handed back by GetSelection: the phase is written from the radio buttons there,
        /// while specialActionsSpent is toggled live by picture clicks.
        /// </summary>
        private GameController.breakThroughSelection selection;
        /// <summary>
        /// Chooses which powers are queried: the Allied player gets France, Great Britain, USSR and
        /// USA; any other value gets Germany and Italy.
        /// </summary>
        private GameController.playerType playerBreakingThrough;
        private System.Windows.Forms.RadioButton breakthroughOpsRadioButton;
        private System.Windows.Forms.RadioButton BreakThroughCombatRadioButton;
        private System.Windows.Forms.RadioButton BreakthroughStratRadioButton;
        private System.Windows.Forms.RadioButton ContinueToFinalSupplyRadioButton;
        private System.Windows.Forms.Button ContinueButton;
        private IGameStateInfoProvider infoProvider;

        public AskForBreakThroughDialog(GameController.playerType playerBreakingThrough, bool canBreakThroughCombat, IGameStateInfoProvider infoProvider)
        {
            // Must run first: it creates the radio buttons and Continue button that the following
            // lines and SetupSpecialActionSelection read.
            InitializeComponent();
            // Pass is the fallback phase if GetSelection finds no radio button checked.
            this.selection.breakthroughPhase = GameController.breakThroughPhaseType.Pass;
            this.selection.specialActionsSpent = new List<MapInfo.CountryID>();
            this.ContinueToFinalSupplyRadioButton.Checked = true;
            // A disabled radio button cannot be clicked, so the combat phase cannot be chosen when
            // the caller disallows it.
            if (!canBreakThroughCombat)
                this.BreakThroughCombatRadioButton.Enabled = false;

            // These three fields must be set before SetupSpecialActionSelection, which clears the
            // list and reads the player and the provider.
            this.listOfPotentialSpecialActions = new List<MapInfo.CountryID>();
            this.playerBreakingThrough = playerBreakingThrough;
            this.infoProvider = infoProvider;

            SetupSpecialActionSelection();
        }

        private void SetupSpecialActionSelection()
        {
            // Clearing first means the list holds only what this call's queries find.
            this.listOfPotentialSpecialActions.Clear();

            if (this.playerBreakingThrough == GameController.playerType.AlliedPlayer)
            {
                // A power is offered only if it has at least one special action; with none
                // qualifying the list is empty and no pictures are added.
                if (infoProvider.GetNumSpecialActions(MapInfo.CountryID.France) > 0)
                    this.listOfPotentialSpecialActions.Add(MapInfo.CountryID.France);
                if (infoProvider.GetNumSpecialActions(MapInfo.CountryID.GreatBritain) > 0)
                    this.listOfPotentialSpecialActions.Add(MapInfo.CountryID.GreatBritain);
                if (infoProvider.GetNumSpecialActions(MapInfo.CountryID.USSR) > 0)
                    this.listOfPotentialSpecialActions.Add(MapInfo.CountryID.USSR);
                if (infoProvider.GetNumSpecialActions(MapInfo.CountryID.USA) > 0)
                    this.listOfPotentialSpecialActions.Add(MapInfo.CountryID.USA);
            }
            else
            {
                if (infoProvider.GetNumSpecialActions(MapInfo.CountryID.Germany) > 0)
                    this.listOfPotentialSpecialActions.Add(MapInfo.CountryID.Germany);
                if (infoProvider.GetNumSpecialActions(MapInfo.CountryID.Italy) > 0)
                    this.listOfPotentialSpecialActions.Add(MapInfo.CountryID.Italy);
            }

            // Layout is suspended while the boxes are added and the form is resized, then resumed
            // and run once at the end.
            this.SuspendLayout();

            // Tab indices start at 10, above the designer's radio buttons (0 to 3); the boxes have
            // TabStop off anyway.
            int tabIndex = 10;
            int xLocation = this.ContinueToFinalSupplyRadioButton.Location.X;
            // Boxes start 5 pixels below the Continue button's designed position, in the same
            // column as the radio buttons.
            int yLocation = this.ContinueButton.Location.Y + this.ContinueButton.Size.Height + 5;

            foreach (MapInfo.CountryID powerId in this.listOfPotentialSpecialActions)
            {
                System.Windows.Forms.PictureBox pictureBoxToAdd = new System.Windows.Forms.PictureBox();
                ((System.ComponentModel.ISupportInitialize)(pictureBoxToAdd)).BeginInit();
                pictureBoxToAdd.Location = new System.Drawing.Point(xLocation, yLocation);
                // The enum name doubles as a key: the Click and Paint handlers parse it back with
                // Enum.Parse to find the power.
                pictureBoxToAdd.Name = Enum.GetName(powerId.GetType(), powerId);
                pictureBoxToAdd.Size = new System.Drawing.Size(65, 65);
                pictureBoxToAdd.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
                pictureBoxToAdd.TabIndex = tabIndex;
                pictureBoxToAdd.TabStop = false;
                pictureBoxToAdd.Paint += new PaintEventHandler(pictureBoxToAdd_Paint);
                pictureBoxToAdd.Click += new System.EventHandler(pictureBoxToAdd_Click);
                ((System.ComponentModel.ISupportInitialize)(pictureBoxToAdd)).EndInit();

                // Each row is a 65-pixel box plus a 5-pixel gap. With the designer values (button
                // at y 108, height 25) the first box sits at 138, a second at 208, and yLocation
                // ends at 278.
                yLocation += 70;
                tabIndex++;
                this.Controls.Add(pictureBoxToAdd);
            }
            // The outer height becomes the running yLocation: 278 in the two-power example, or the
            // starting value when no power qualifies.
            this.Size = new Size(this.Size.Width, yLocation);
            // Moves Continue to 10 pixels above the new bottom edge, for example 278 - 25 - 10 =
            // 243; it stays at x 297, clear of the boxes at x 25.
            this.ContinueButton.Top = this.Size.Height - this.ContinueButton.Height - 10;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        void pictureBoxToAdd_Click(object sender, EventArgs e)
        {
            // Recovers the power from the box name set in SetupSpecialActionSelection; a box whose
            // name is not an enum name would make Enum.Parse throw.
            MapInfo.CountryID powerID =
                (MapInfo.CountryID)Enum.Parse(typeof(MapInfo.CountryID), ((PictureBox)sender).Name);
            
            // Toggles membership, so a second click on the same power un-spends it, and clicks
            // never add a duplicate.
            if (this.selection.specialActionsSpent.Contains(powerID))
                this.selection.specialActionsSpent.Remove(powerID);
            else
                this.selection.specialActionsSpent.Add(powerID);
            ((PictureBox)sender).Invalidate();
        }

        void pictureBoxToAdd_Paint(object sender, PaintEventArgs e)
        {
            MapInfo.CountryID powerID =
                (MapInfo.CountryID)Enum.Parse(typeof(MapInfo.CountryID),((PictureBox)sender).Name);
            // Spent powers are drawn with the full marker and unspent ones transparently, both
            // centred in the 65 by 65 box.
            if (this.selection.specialActionsSpent.Contains(powerID))
                PlayingPieceGraphics.PaintSpecialActions(e.Graphics, powerID, new Point(((PictureBox)sender).Width / 2, ((PictureBox)sender).Height / 2));
            else
                PlayingPieceGraphics.PaintTransparentSpecialActions(e.Graphics, powerID, new Point(((PictureBox)sender).Width / 2, ((PictureBox)sender).Height / 2));
        }

        /// <summary>
        /// Called after the form closes. It maps the checked radio button to a phase, keeps the
        /// previous phase (Pass initially) if none is checked, and returns the selection with any
        /// marked powers, even when Pass is chosen.
        /// </summary>
        public GameController.breakThroughSelection GetSelection()
        {
            if (this.ContinueToFinalSupplyRadioButton.Checked)
                this.selection.breakthroughPhase = GameController.breakThroughPhaseType.Pass;
            else if (this.breakthroughOpsRadioButton.Checked)
                this.selection.breakthroughPhase = GameController.breakThroughPhaseType.BreakthroughOpsMove;
            else if (this.BreakthroughStratRadioButton.Checked)
                this.selection.breakthroughPhase = GameController.breakThroughPhaseType.BreakthroughStrat;
            else if (this.BreakThroughCombatRadioButton.Checked)
                this.selection.breakthroughPhase = GameController.breakThroughPhaseType.BreakthroughCombat;

            return this.selection;
        }

        private void ContinueButton_Click(object sender, EventArgs e)
        {
            // The form closes only if continuing to final supply is chosen or at least one power
            // is marked; a breakthrough phase with nothing marked shows a message and keeps the
            // form open.
            if (this.selection.specialActionsSpent.Count > 0 ||
                this.ContinueToFinalSupplyRadioButton.Checked)
                this.Close();
            else
                MessageBox.Show("You must spend at least 1 special action");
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
            // The designer container is released only on an explicit Dispose; base disposal runs
            // in both cases.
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
            this.breakthroughOpsRadioButton = new System.Windows.Forms.RadioButton();
            this.BreakThroughCombatRadioButton = new System.Windows.Forms.RadioButton();
            this.BreakthroughStratRadioButton = new System.Windows.Forms.RadioButton();
            this.ContinueToFinalSupplyRadioButton = new System.Windows.Forms.RadioButton();
            this.ContinueButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // breakthroughOpsRadioButton
            // 
            this.breakthroughOpsRadioButton.AutoSize = true;
            this.breakthroughOpsRadioButton.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.breakthroughOpsRadioButton.Location = new System.Drawing.Point(25, 13);
            this.breakthroughOpsRadioButton.Name = "breakthroughOpsRadioButton";
            this.breakthroughOpsRadioButton.Size = new System.Drawing.Size(365, 23);
            this.breakthroughOpsRadioButton.TabIndex = 0;
            this.breakthroughOpsRadioButton.TabStop = true;
            this.breakthroughOpsRadioButton.Text = "Breakthrough Operational Movement Phase";
            this.breakthroughOpsRadioButton.UseVisualStyleBackColor = true;
            // 
            // BreakThroughCombatRadioButton
            // 
            this.BreakThroughCombatRadioButton.AutoSize = true;
            this.BreakThroughCombatRadioButton.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Bold);
            this.BreakThroughCombatRadioButton.Location = new System.Drawing.Point(25, 59);
            this.BreakThroughCombatRadioButton.Name = "BreakThroughCombatRadioButton";
            this.BreakThroughCombatRadioButton.Size = new System.Drawing.Size(249, 23);
            this.BreakThroughCombatRadioButton.TabIndex = 1;
            this.BreakThroughCombatRadioButton.TabStop = true;
            this.BreakThroughCombatRadioButton.Text = "Breakthrough Combat Phase";
            this.BreakThroughCombatRadioButton.UseVisualStyleBackColor = true;
            // 
            // BreakthroughStratRadioButton
            // 
            this.BreakthroughStratRadioButton.AutoSize = true;
            this.BreakthroughStratRadioButton.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Bold);
            this.BreakthroughStratRadioButton.Location = new System.Drawing.Point(25, 36);
            this.BreakthroughStratRadioButton.Name = "BreakthroughStratRadioButton";
            this.BreakthroughStratRadioButton.Size = new System.Drawing.Size(339, 23);
            this.BreakthroughStratRadioButton.TabIndex = 2;
            this.BreakthroughStratRadioButton.TabStop = true;
            this.BreakthroughStratRadioButton.Text = "Breakthrough Strategic Movement Phase";
            this.BreakthroughStratRadioButton.UseVisualStyleBackColor = true;
            // 
            // ContinueToFinalSupplyRadioButton
            // 
            this.ContinueToFinalSupplyRadioButton.AutoSize = true;
            this.ContinueToFinalSupplyRadioButton.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Bold);
            this.ContinueToFinalSupplyRadioButton.Location = new System.Drawing.Point(25, 88);
            this.ContinueToFinalSupplyRadioButton.Name = "ContinueToFinalSupplyRadioButton";
            this.ContinueToFinalSupplyRadioButton.Size = new System.Drawing.Size(329, 23);
            this.ContinueToFinalSupplyRadioButton.TabIndex = 3;
            this.ContinueToFinalSupplyRadioButton.TabStop = true;
            this.ContinueToFinalSupplyRadioButton.Text = "Continue To Final Supply Determination";
            this.ContinueToFinalSupplyRadioButton.UseVisualStyleBackColor = true;
            // 
            // ContinueButton
            // 
            this.ContinueButton.FlatStyle = FlatStyle.Flat;
            this.ContinueButton.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ContinueButton.Location = new System.Drawing.Point(297, 108);
            this.ContinueButton.Name = "ContinueButton";
            this.ContinueButton.Size = new System.Drawing.Size(96, 25);
            this.ContinueButton.TabIndex = 35;
            this.ContinueButton.Text = "Continue >>";
            this.ContinueButton.UseVisualStyleBackColor = true;
            this.ContinueButton.Click += new System.EventHandler(this.ContinueButton_Click);
            // 
            // AskForBreakThroughDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(400, 137);
            this.ControlBox = false;
            this.Controls.Add(this.ContinueButton);
            this.Controls.Add(this.ContinueToFinalSupplyRadioButton);
            this.Controls.Add(this.BreakthroughStratRadioButton);
            this.Controls.Add(this.BreakThroughCombatRadioButton);
            this.Controls.Add(this.breakthroughOpsRadioButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AskForBreakThroughDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.BackColor = SystemColors.ControlDarkDark;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
