using System;
using System.Windows.Forms;

namespace EuropeEngulfed.NET
{
    /// <summary>
    /// The modeless window that stays open while a sea move is put together. The player drops
    /// pieces from the map onto it (the main form checks DesktopBounds and then calls
    /// RefreshUnitsBeingTransported), and it lists the pieces loaded so far. Disembark hands the
    /// move to the main form; Cancel abandons it.
    /// </summary>
    class TransportDialog : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label headerLabel;
        private System.Windows.Forms.Label instructionsLabel;
        private System.Windows.Forms.ListBox piecesListBox;
        private System.Windows.Forms.Button disembarkButton;
        private System.Windows.Forms.Button cancelSeaMoveButton;

        private EuropeEngulfedNETForm.doDisembarkation doDisembarkation;
        private EuropeEngulfedNETForm.cancelSeaMove cancelSeaMove;
        private SeaMoveOperationalMove seaMove;

        public TransportDialog(MapInfo.RegionID disembarkationRegion, EuropeEngulfedNETForm.doDisembarkation doDisembarkation, EuropeEngulfedNETForm.cancelSeaMove cancelSeaMove, SeaMoveOperationalMove seaMove)
        {
            InitializeComponent();
            this.doDisembarkation = doDisembarkation;
            this.cancelSeaMove = cancelSeaMove;
            this.seaMove = seaMove;
            this.headerLabel.Text = "Sea move to " + MapInfo.GetRegionName(disembarkationRegion) + " through " + MapInfo.GetShortRegionName(seaMove.SeaRegionTransportedThrough);
            RefreshUnitsBeingTransported();
        }

        /// <summary>
        /// Lists again every piece embarked on the sea move, from all embarkation regions.
        /// </summary>
        public void RefreshUnitsBeingTransported()
        {
            this.piecesListBox.Items.Clear();
            foreach (PlayingPiece piece in this.seaMove.GetListOfPiecesBeingTransported())
                this.piecesListBox.Items.Add(MapInfo.GetCountryAdjective(piece.CountryOwner) + " " + piece.GetDescription());
        }

        private void disembarkButton_Click(object sender, EventArgs e)
        {
            this.doDisembarkation();
            // The main form closes this window itself when the move fails or the opponent is
            // asked to intercept, so it is only closed here when still open.
            if (!this.IsDisposed)
                this.Close();
        }

        private void cancelSeaMoveButton_Click(object sender, EventArgs e)
        {
            this.cancelSeaMove();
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
            this.instructionsLabel = new System.Windows.Forms.Label();
            this.piecesListBox = new System.Windows.Forms.ListBox();
            this.disembarkButton = new System.Windows.Forms.Button();
            this.cancelSeaMoveButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // headerLabel
            // 
            this.headerLabel.AutoSize = true;
            this.headerLabel.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Bold);
            this.headerLabel.Location = new System.Drawing.Point(13, 13);
            this.headerLabel.Name = "headerLabel";
            this.headerLabel.Size = new System.Drawing.Size(250, 23);
            this.headerLabel.TabIndex = 0;
            // 
            // instructionsLabel
            // 
            this.instructionsLabel.AutoSize = true;
            this.instructionsLabel.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.instructionsLabel.Location = new System.Drawing.Point(13, 42);
            this.instructionsLabel.Name = "instructionsLabel";
            this.instructionsLabel.Size = new System.Drawing.Size(250, 16);
            this.instructionsLabel.TabIndex = 1;
            this.instructionsLabel.Text = "Drag the pieces to embark from the map onto this window";
            // 
            // piecesListBox
            // 
            this.piecesListBox.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.piecesListBox.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular);
            this.piecesListBox.IntegralHeight = false;
            this.piecesListBox.Location = new System.Drawing.Point(13, 65);
            this.piecesListBox.Name = "piecesListBox";
            this.piecesListBox.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.piecesListBox.Size = new System.Drawing.Size(334, 150);
            this.piecesListBox.TabIndex = 2;
            // 
            // disembarkButton
            // 
            this.disembarkButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.disembarkButton.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.disembarkButton.Location = new System.Drawing.Point(175, 225);
            this.disembarkButton.Name = "disembarkButton";
            this.disembarkButton.Size = new System.Drawing.Size(90, 25);
            this.disembarkButton.TabIndex = 3;
            this.disembarkButton.Text = "Disembark";
            this.disembarkButton.UseVisualStyleBackColor = true;
            this.disembarkButton.Click += new System.EventHandler(this.disembarkButton_Click);
            // 
            // cancelSeaMoveButton
            // 
            this.cancelSeaMoveButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cancelSeaMoveButton.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cancelSeaMoveButton.Location = new System.Drawing.Point(277, 225);
            this.cancelSeaMoveButton.Name = "cancelSeaMoveButton";
            this.cancelSeaMoveButton.Size = new System.Drawing.Size(70, 25);
            this.cancelSeaMoveButton.TabIndex = 4;
            this.cancelSeaMoveButton.Text = "Cancel";
            this.cancelSeaMoveButton.UseVisualStyleBackColor = true;
            this.cancelSeaMoveButton.Click += new System.EventHandler(this.cancelSeaMoveButton_Click);
            // 
            // TransportDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.ClientSize = new System.Drawing.Size(360, 262);
            this.ControlBox = false;
            this.Controls.Add(this.headerLabel);
            this.Controls.Add(this.instructionsLabel);
            this.Controls.Add(this.piecesListBox);
            this.Controls.Add(this.disembarkButton);
            this.Controls.Add(this.cancelSeaMoveButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TransportDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Sea Transport";
            // Some callers show this window without an owner; it must stay above the map to be
            // dropped onto.
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
