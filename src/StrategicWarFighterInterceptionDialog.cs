/*
 * Shows a fixed-size popup that asks the player whether to intercept a strategic warfare raid and
 * reports the choice through DialogResult. The constructor builds the controls first, then fills
 * five columns (bombers, escorts, interceptors, flak and WERP production) with piece images and
 * numbers read from the GameController, choosing the sides from the player it was given. Intercept
 * returns Yes and the other button returns No; each one closes the form, so a caller reads the
 * answer from ShowDialog.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using EuropeEngulfed.NET.Properties;

namespace EuropeEngulfed.NET
{
    /// <summary>
    /// This class is the popup dialog used for selecting whether or not to intercept
    /// strategic warfare missions.
    /// </summary>
    class StrategicWarFighterInterceptionDialog : System.Windows.Forms.Form
    {
        /// <summary>
        /// Each number label sits above the picture box of its column, with columns 104 pixels
        /// apart, bombers at the left and WERP production at the right.
        /// </summary>
        private System.Windows.Forms.Button InterceptButton;
        private System.Windows.Forms.Button DoNotIntercept;
        private System.Windows.Forms.PictureBox WERPPictureBox;
        private System.Windows.Forms.PictureBox FlakPictureBox;
        private System.Windows.Forms.PictureBox InterceptorsPictureBox;
        private System.Windows.Forms.PictureBox EscortsPictureBox;
        private System.Windows.Forms.PictureBox BombersPictureBox;
        private System.Windows.Forms.Label numberWERPSLabel;
        private System.Windows.Forms.Label numberFlakLabel;
        private System.Windows.Forms.Label numberInterceptorsLabel;
        private System.Windows.Forms.Label numberEscortsLabel;
        private System.Windows.Forms.Label numberBombersLabel;

        /// <summary>
        /// Copies of the constructor arguments; the constructor fills the columns from its
        /// parameters directly.
        /// </summary>
        private GameController.playerType player;
        private GameController currentGame;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the controls; every number label starts with the placeholder text 5, and only
        /// the WERP picture gets an image here, so the constructor must overwrite the rest.
        /// </summary>
        private void InitializeComponent()
        {
            this.InterceptButton = new System.Windows.Forms.Button();
            this.DoNotIntercept = new System.Windows.Forms.Button();
            this.WERPPictureBox = new System.Windows.Forms.PictureBox();
            this.FlakPictureBox = new System.Windows.Forms.PictureBox();
            this.InterceptorsPictureBox = new System.Windows.Forms.PictureBox();
            this.EscortsPictureBox = new System.Windows.Forms.PictureBox();
            this.BombersPictureBox = new System.Windows.Forms.PictureBox();
            this.numberWERPSLabel = new System.Windows.Forms.Label();
            this.numberFlakLabel = new System.Windows.Forms.Label();
            this.numberInterceptorsLabel = new System.Windows.Forms.Label();
            this.numberEscortsLabel = new System.Windows.Forms.Label();
            this.numberBombersLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.WERPPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FlakPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.InterceptorsPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EscortsPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BombersPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // InterceptButton
            // 
            this.InterceptButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.InterceptButton.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.InterceptButton.Location = new System.Drawing.Point(138, 93);
            this.InterceptButton.Name = "InterceptButton";
            this.InterceptButton.Size = new System.Drawing.Size(73, 28);
            this.InterceptButton.TabIndex = 6;
            this.InterceptButton.Text = "Intercept";
            this.InterceptButton.UseVisualStyleBackColor = true;
            this.InterceptButton.Click += new System.EventHandler(this.InterceptButton_Click);
            // 
            // DoNotIntercept
            // 
            this.DoNotIntercept.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.DoNotIntercept.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DoNotIntercept.Location = new System.Drawing.Point(253, 93);
            this.DoNotIntercept.Name = "DoNotIntercept";
            this.DoNotIntercept.Size = new System.Drawing.Size(113, 28);
            this.DoNotIntercept.TabIndex = 7;
            this.DoNotIntercept.Text = "Do Not Intercept";
            this.DoNotIntercept.UseVisualStyleBackColor = true;
            this.DoNotIntercept.Click += new System.EventHandler(this.DoNotIntercept_Click);
            // 
            // WERPPictureBox
            // 
            this.WERPPictureBox.Image = global::EuropeEngulfed.NET.Properties.Resources.Industry;
            this.WERPPictureBox.Location = new System.Drawing.Point(438, 27);
            this.WERPPictureBox.Name = "WERPPictureBox";
            this.WERPPictureBox.Size = new System.Drawing.Size(60, 60);
            this.WERPPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.WERPPictureBox.TabIndex = 13;
            this.WERPPictureBox.TabStop = false;
            // 
            // FlakPictureBox
            // 
            this.FlakPictureBox.Location = new System.Drawing.Point(334, 27);
            this.FlakPictureBox.Name = "FlakPictureBox";
            this.FlakPictureBox.Size = new System.Drawing.Size(60, 60);
            this.FlakPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.FlakPictureBox.TabIndex = 12;
            this.FlakPictureBox.TabStop = false;
            // 
            // InterceptorsPictureBox
            // 
            this.InterceptorsPictureBox.Location = new System.Drawing.Point(230, 27);
            this.InterceptorsPictureBox.Name = "InterceptorsPictureBox";
            this.InterceptorsPictureBox.Size = new System.Drawing.Size(60, 60);
            this.InterceptorsPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.InterceptorsPictureBox.TabIndex = 11;
            this.InterceptorsPictureBox.TabStop = false;
            // 
            // EscortsPictureBox
            // 
            this.EscortsPictureBox.Location = new System.Drawing.Point(126, 27);
            this.EscortsPictureBox.Name = "EscortsPictureBox";
            this.EscortsPictureBox.Size = new System.Drawing.Size(60, 60);
            this.EscortsPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.EscortsPictureBox.TabIndex = 10;
            this.EscortsPictureBox.TabStop = false;
            // 
            // BombersPictureBox
            // 
            this.BombersPictureBox.Location = new System.Drawing.Point(22, 27);
            this.BombersPictureBox.Name = "BombersPictureBox";
            this.BombersPictureBox.Size = new System.Drawing.Size(60, 60);
            this.BombersPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.BombersPictureBox.TabIndex = 9;
            this.BombersPictureBox.TabStop = false;
            // 
            // numberWERPSLabel
            // 
            this.numberWERPSLabel.AutoSize = true;
            this.numberWERPSLabel.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numberWERPSLabel.Location = new System.Drawing.Point(460, 5);
            this.numberWERPSLabel.Name = "numberWERPSLabel";
            this.numberWERPSLabel.Size = new System.Drawing.Size(18, 19);
            this.numberWERPSLabel.TabIndex = 18;
            this.numberWERPSLabel.Text = "5";
            // 
            // numberFlakLabel
            // 
            this.numberFlakLabel.AutoSize = true;
            this.numberFlakLabel.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numberFlakLabel.Location = new System.Drawing.Point(356, 5);
            this.numberFlakLabel.Name = "numberFlakLabel";
            this.numberFlakLabel.Size = new System.Drawing.Size(18, 19);
            this.numberFlakLabel.TabIndex = 17;
            this.numberFlakLabel.Text = "5";
            // 
            // numberInterceptorsLabel
            // 
            this.numberInterceptorsLabel.AutoSize = true;
            this.numberInterceptorsLabel.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numberInterceptorsLabel.Location = new System.Drawing.Point(253, 5);
            this.numberInterceptorsLabel.Name = "numberInterceptorsLabel";
            this.numberInterceptorsLabel.Size = new System.Drawing.Size(18, 19);
            this.numberInterceptorsLabel.TabIndex = 16;
            this.numberInterceptorsLabel.Text = "5";
            // 
            // numberEscortsLabel
            // 
            this.numberEscortsLabel.AutoSize = true;
            this.numberEscortsLabel.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numberEscortsLabel.Location = new System.Drawing.Point(147, 5);
            this.numberEscortsLabel.Name = "numberEscortsLabel";
            this.numberEscortsLabel.Size = new System.Drawing.Size(18, 19);
            this.numberEscortsLabel.TabIndex = 15;
            this.numberEscortsLabel.Text = "5";
            // 
            // numberBombersLabel
            // 
            this.numberBombersLabel.AutoSize = true;
            this.numberBombersLabel.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numberBombersLabel.Location = new System.Drawing.Point(41, 5);
            this.numberBombersLabel.Name = "numberBombersLabel";
            this.numberBombersLabel.Size = new System.Drawing.Size(18, 19);
            this.numberBombersLabel.TabIndex = 14;
            this.numberBombersLabel.Text = "5";
            // 
            // StrategicWarFighterInterceptionDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.ClientSize = new System.Drawing.Size(505, 134);
            this.ControlBox = false;
            this.Controls.Add(this.numberWERPSLabel);
            this.Controls.Add(this.numberFlakLabel);
            this.Controls.Add(this.numberInterceptorsLabel);
            this.Controls.Add(this.numberEscortsLabel);
            this.Controls.Add(this.numberBombersLabel);
            this.Controls.Add(this.WERPPictureBox);
            this.Controls.Add(this.FlakPictureBox);
            this.Controls.Add(this.InterceptorsPictureBox);
            this.Controls.Add(this.EscortsPictureBox);
            this.Controls.Add(this.BombersPictureBox);
            this.Controls.Add(this.DoNotIntercept);
            this.Controls.Add(this.InterceptButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "StrategicWarFighterInterceptionDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            ((System.ComponentModel.ISupportInitialize)(this.WERPPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FlakPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.InterceptorsPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EscortsPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BombersPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="StrategicWarFighterInterceptionDialog"/> class.
        /// </summary>
        /// <param name="player">The player intercepting.</param>
        /// <param name="currentGame">Game the dialog is working on.</param>
        public StrategicWarFighterInterceptionDialog(GameController.playerType player, GameController currentGame)
        {
            this.player = player;
            this.currentGame = currentGame;

            // Must run before the branch below, because the picture boxes and labels it sets are
            // created here and are null until then.
            InitializeComponent();

            // For the Axis player, the raiders are Western Allied bombers and fighters, and the
            // German fighters, flak and WERP production are the defending figures; any other
            // player value takes the else branch.
            if (player == GameController.playerType.AxisPlayer)
            {
                BombersPictureBox.Image = PlayingPieceGraphics.GetWesternAlliedBomberImage();
                numberBombersLabel.Text = currentGame.GetWesternAlliedBomberPoints().ToString();
                EscortsPictureBox.Image = PlayingPieceGraphics.GetWesternAlliedFighterImage();
                numberEscortsLabel.Text =  currentGame.GetWesternAlliedFighterPoints().ToString();
                InterceptorsPictureBox.Image = PlayingPieceGraphics.GetGermanFighterImage();
                numberInterceptorsLabel.Text = currentGame.GetGermanFighterPoints().ToString();
                FlakPictureBox.Image = PlayingPieceGraphics.GetGermanFlakImage();
                numberFlakLabel.Text = currentGame.GetGermanFlakLevel().ToString();
                numberWERPSLabel.Text = currentGame.GetCurrentGermanWERPProduction().ToString();
            }
            else // UK/US player
            {
                // Mirror case: German bombers and fighters raid, Western Allied fighters and flak
                // defend, and the production shown is the UK's.
                BombersPictureBox.Image = PlayingPieceGraphics.GetGermanBomberImage();
                numberBombersLabel.Text = currentGame.GetGermanBomberPoints().ToString();
                EscortsPictureBox.Image = PlayingPieceGraphics.GetGermanFighterImage();
                numberEscortsLabel.Text = currentGame.GetGermanFighterPoints().ToString();
                InterceptorsPictureBox.Image = PlayingPieceGraphics.GetWesternAlliedFighterImage();
                numberInterceptorsLabel.Text = currentGame.GetWesternAlliedFighterPoints().ToString();
                FlakPictureBox.Image = PlayingPieceGraphics.GetWesternAlliedFlakImage();
                numberFlakLabel.Text = currentGame.GetWesternAlliedFlakLevel().ToString();
                numberWERPSLabel.Text = currentGame.GetCurrentUKWERPProduction().ToString();
            }
        }

        /// <summary>
        /// Handles the Click event of the InterceptButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void InterceptButton_Click(object sender, EventArgs e)
        {
            // Yes signals interception; closing a modal form ends ShowDialog with this value.
            DialogResult = DialogResult.Yes;
            this.Close();
        }

        /// <summary>
        /// Handles the Click event of the DoNotIntercept control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void DoNotIntercept_Click(object sender, EventArgs e)
        {
            // No declines interception; ControlBox is false, so the title bar has no buttons and
            // these two buttons set the result.
            DialogResult = DialogResult.No;
            this.Close();
        }
    }
}
