using System.Drawing;
using System.Windows.Forms;
namespace EuropeEngulfed.NET
{
    partial class AskForNavalInterceptionDialog : System.Windows.Forms.Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label askNavalInterceptionDialogTitleLabel;
        private System.Windows.Forms.ListView listViewFriendlyFleets;
        private System.Windows.Forms.ListView listViewEnemyFleets;
        private System.Windows.Forms.ListView listViewEnemyPiecesEnRoute;
        private System.Collections.Generic.List<FleetPoint> friendlyFleetPoints;
        private System.Collections.Generic.List<FleetPoint> enemyFleetPoints;
        private System.Collections.Generic.List<PlayingPiece> piecesBeingTransported;
        private System.Windows.Forms.Button notIntercept;
        private System.Windows.Forms.Button interceptButton;
        private System.Windows.Forms.Button eyeButton;
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.askNavalInterceptionDialogTitleLabel = new System.Windows.Forms.Label();
            this.listViewFriendlyFleets = new ListView();
            this.listViewEnemyFleets = new ListView();
            this.listViewEnemyPiecesEnRoute = new ListView();
            this.notIntercept = new System.Windows.Forms.Button();
            this.interceptButton = new System.Windows.Forms.Button();
            this.eyeButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // askNavalInterceptionDialogTitleLabel
            // 
            this.askNavalInterceptionDialogTitleLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.askNavalInterceptionDialogTitleLabel.Font = new System.Drawing.Font("Century Gothic", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.askNavalInterceptionDialogTitleLabel.Location = new System.Drawing.Point(0, 0);
            this.askNavalInterceptionDialogTitleLabel.Name = "askNavalInterceptionDialogTitleLabel";
            this.askNavalInterceptionDialogTitleLabel.Size = new System.Drawing.Size(752, 28);
            this.askNavalInterceptionDialogTitleLabel.TabIndex = 10;
            this.askNavalInterceptionDialogTitleLabel.Text = "Intercept";
            this.askNavalInterceptionDialogTitleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // notIntercept
            // 
            this.notIntercept.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.notIntercept.FlatStyle = FlatStyle.Flat;
            this.notIntercept.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.notIntercept.Location = new System.Drawing.Point(276, 381);
            this.notIntercept.Name = "notIntercept";
            this.notIntercept.Size = new System.Drawing.Size(119, 25);
            this.notIntercept.TabIndex = 39;
            this.notIntercept.Text = "Do Not Intercept";
            this.notIntercept.UseVisualStyleBackColor = true;
            this.notIntercept.Click += new System.EventHandler(this.notIntercept_Click);
            // 
            // interceptButton
            // 
            this.interceptButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.interceptButton.FlatStyle = FlatStyle.Flat;
            this.interceptButton.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.interceptButton.Location = new System.Drawing.Point(401, 381);
            this.interceptButton.Name = "interceptButton";
            this.interceptButton.Size = new System.Drawing.Size(75, 25);
            this.interceptButton.TabIndex = 38;
            this.interceptButton.Text = "Intercept";
            this.interceptButton.UseVisualStyleBackColor = true;
            this.interceptButton.Click += new System.EventHandler(this.interceptButton_Click);
            // 
            // listViewFriendlyFleets
            // 
            this.listViewFriendlyFleets.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewFriendlyFleets.Location = new System.Drawing.Point(-3, 154);
            this.listViewFriendlyFleets.Name = "listViewFriendlyFleets";
            this.listViewFriendlyFleets.OwnerDraw = true;
            this.listViewFriendlyFleets.Size = new System.Drawing.Size(751, 106);
            this.listViewFriendlyFleets.TabIndex = 11;
            this.listViewFriendlyFleets.UseCompatibleStateImageBehavior = false;
            this.listViewFriendlyFleets.BackColor = SystemColors.ControlDarkDark;
            this.listViewFriendlyFleets.DrawItem +=new DrawListViewItemEventHandler(listViewFriendlyFleets_DrawItem);
            // 
            // eyeButton
            // 
            this.eyeButton.FlatStyle = FlatStyle.Flat;
            this.eyeButton.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.eyeButton.Image = global::EuropeEngulfed.NET.Properties.Resources.eye;
            this.eyeButton.Location = new System.Drawing.Point(728, 388);
            this.eyeButton.Name = "eyeButton";
            this.eyeButton.Size = new System.Drawing.Size(20, 18);
            this.eyeButton.TabIndex = 40;
            this.eyeButton.UseVisualStyleBackColor = true;
            this.eyeButton.Click += new System.EventHandler(this.eyeButton_Click);

            // 
            // listViewEnemyFleets
            // 
            this.listViewEnemyFleets.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewEnemyFleets.Location = new System.Drawing.Point(-3, 266);
            this.listViewEnemyFleets.Name = "listViewEnemyFleets";
            this.listViewEnemyFleets.OwnerDraw = true;
            this.listViewEnemyFleets.Size = new System.Drawing.Size(751, 106);
            this.listViewEnemyFleets.TabIndex = 12;
            this.listViewEnemyFleets.UseCompatibleStateImageBehavior = false;
            this.listViewEnemyFleets.BackColor = SystemColors.ControlDarkDark;
            this.listViewEnemyFleets.DrawItem +=new DrawListViewItemEventHandler(listViewEnemyFleets_DrawItem);
            // 
            // listViewEnemyPiecesEnRoute
            // 
            this.listViewEnemyPiecesEnRoute.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewEnemyPiecesEnRoute.Location = new System.Drawing.Point(-3, 42);
            this.listViewEnemyPiecesEnRoute.Name = "listViewEnemyPiecesEnRoute";
            this.listViewEnemyPiecesEnRoute.OwnerDraw = true;
            this.listViewEnemyPiecesEnRoute.Size = new System.Drawing.Size(755, 106);
            this.listViewEnemyPiecesEnRoute.TabIndex = 13;
            this.listViewEnemyPiecesEnRoute.UseCompatibleStateImageBehavior = false;
            this.listViewEnemyPiecesEnRoute.BackColor = SystemColors.ControlDarkDark;
            this.listViewEnemyPiecesEnRoute.DrawItem +=new DrawListViewItemEventHandler(listViewEnemyPiecesEnRoute_DrawItem);
            // 
            // AskForNavalInterceptionDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(752, 418);
            this.ControlBox = false;
            this.Controls.Add(this.eyeButton);
            this.Controls.Add(this.notIntercept);
            this.Controls.Add(this.interceptButton);
            this.Controls.Add(this.listViewEnemyPiecesEnRoute);
            this.Controls.Add(this.listViewEnemyFleets);
            this.Controls.Add(this.listViewFriendlyFleets);
            this.Controls.Add(this.askNavalInterceptionDialogTitleLabel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AskForNavalInterceptionDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Naval Interception?";
            this.TopMost = true;
            this.BackColor = SystemColors.ControlDarkDark;
            this.ResumeLayout(false);
        }
        #endregion
    }
}
