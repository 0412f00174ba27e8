namespace EuropeEngulfed.NET
{
    partial class VictoryDialog
    {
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
            this.victoryPictureBox = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.victoryPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // victoryPictureBox
            // 
            this.victoryPictureBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.victoryPictureBox.Image = global::EuropeEngulfed.NET.Properties.Resources.sovietFlagOverBerlin;
            this.victoryPictureBox.Location = new System.Drawing.Point(0, 0);
            this.victoryPictureBox.Name = "victoryPictureBox";
            this.victoryPictureBox.Size = new System.Drawing.Size(261, 442);
            this.victoryPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.victoryPictureBox.TabIndex = 0;
            this.victoryPictureBox.TabStop = false;
            this.victoryPictureBox.Paint += new System.Windows.Forms.PaintEventHandler(this.victoryPictureBox_Paint);
            // 
            // VictoryDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.ClientSize = new System.Drawing.Size(261, 286);
            this.ControlBox = false;
            this.Controls.Add(this.victoryPictureBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VictoryDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            ((System.ComponentModel.ISupportInitialize)(this.victoryPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox victoryPictureBox;



    }
}
