/*
 * Shows a splash window that fades in, holds, fades out and then closes itself. OnLoad starts the
 * timer at zero opacity, and each tick of fadeTimer_Tick advances through the three phases tracked
 * by fadinIn and waitOnFadeOut.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EuropeEngulfed.NET
{
    class SplashScreen:Form
    {
        private System.Windows.Forms.Label mainTitleLabel;
        private System.Windows.Forms.PictureBox USSRFlagPictureBox;
        private System.Windows.Forms.PictureBox USAFlagPictureBox;
        private System.Windows.Forms.PictureBox UKFlagPictureBox;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox ItalyFlagPictureBox;
        private System.Windows.Forms.Label subTitle1Label;
        private System.Windows.Forms.Label subTitle3Label;
        private System.Windows.Forms.Label subTitle2Label;
        private System.Windows.Forms.Timer fadeTimer;
        /// <summary>
        /// True until opacity reaches 1.0; after that, the hold phase and then the fade-out run.
        /// </summary>
        private bool fadinIn = true;
        /// <summary>
        /// Number of ticks to hold at full opacity, about 1.5 seconds at the default Windows Forms
        /// timer interval of 100 ms.
        /// </summary>
        private int waitOnFadeOut = 15;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public SplashScreen()
            : base()
        {
            InitializeComponent();
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Skipped in the designer so the form is not made invisible while it is being edited.
            if (!this.DesignMode)
            {
                this.Opacity = 0;
                this.fadeTimer.Enabled = true;
                this.fadeTimer.Start();
            }
        }
        private void fadeTimer_Tick(object sender, EventArgs e)
        {
            if (fadinIn)
            {
                // The step scales with the interval, so a full fade takes about 1800 ms whatever
                // the tick rate; at 100 ms each tick adds about 0.056, reaching 1.0 after 18
                // ticks.
                this.Opacity += this.fadeTimer.Interval / 1800.0;
                fadinIn = this.Opacity < 1.0;
            }
            else
            {
                if (waitOnFadeOut > 0) waitOnFadeOut--;
                else
                {
                    this.Opacity -= this.fadeTimer.Interval / 1800.0;
                    // Form clamps Opacity to the range 0 to 1, so the value reaches 0 and this
                    // check ends the fade; the timer stops before Close so that no further tick
                    // runs.
                    if (this.Opacity <= 0)
                    {
                        this.fadeTimer.Enabled = false;
                        this.fadeTimer.Stop();
                        this.Close();
                    }
                }
            }
        }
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
            this.components = new System.ComponentModel.Container();
            this.mainTitleLabel = new System.Windows.Forms.Label();
            this.USSRFlagPictureBox = new System.Windows.Forms.PictureBox();
            this.USAFlagPictureBox = new System.Windows.Forms.PictureBox();
            this.UKFlagPictureBox = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.ItalyFlagPictureBox = new System.Windows.Forms.PictureBox();
            this.subTitle1Label = new System.Windows.Forms.Label();
            this.subTitle3Label = new System.Windows.Forms.Label();
            this.subTitle2Label = new System.Windows.Forms.Label();
            this.fadeTimer = new System.Windows.Forms.Timer(this.components);
            System.Windows.Forms.PictureBox naziFlagPictureBox = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.USSRFlagPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.USAFlagPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UKFlagPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(naziFlagPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItalyFlagPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // mainTitleLabel
            // 
            this.mainTitleLabel.AutoSize = true;
            this.mainTitleLabel.Font = new System.Drawing.Font("Century Gothic", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mainTitleLabel.Location = new System.Drawing.Point(102, 9);
            this.mainTitleLabel.Name = "mainTitleLabel";
            this.mainTitleLabel.Size = new System.Drawing.Size(276, 28);
            this.mainTitleLabel.TabIndex = 9;
            this.mainTitleLabel.Text = "EUROPE ENGULFED .NET";
            // 
            // USSRFlagPictureBox
            // 
            this.USSRFlagPictureBox.Image = global::EuropeEngulfed.NET.Properties.Resources.USSRFlag;
            this.USSRFlagPictureBox.Location = new System.Drawing.Point(67, 98);
            this.USSRFlagPictureBox.Name = "USSRFlagPictureBox";
            this.USSRFlagPictureBox.Size = new System.Drawing.Size(112, 61);
            this.USSRFlagPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.USSRFlagPictureBox.TabIndex = 10;
            this.USSRFlagPictureBox.TabStop = false;
            // 
            // USAFlagPictureBox
            // 
            this.USAFlagPictureBox.Image = global::EuropeEngulfed.NET.Properties.Resources.USAFlag;
            this.USAFlagPictureBox.Location = new System.Drawing.Point(67, 165);
            this.USAFlagPictureBox.Name = "USAFlagPictureBox";
            this.USAFlagPictureBox.Size = new System.Drawing.Size(112, 61);
            this.USAFlagPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.USAFlagPictureBox.TabIndex = 11;
            this.USAFlagPictureBox.TabStop = false;
            // 
            // UKFlagPictureBox
            // 
            this.UKFlagPictureBox.Image = global::EuropeEngulfed.NET.Properties.Resources.UKFlag;
            this.UKFlagPictureBox.Location = new System.Drawing.Point(67, 232);
            this.UKFlagPictureBox.Name = "UKFlagPictureBox";
            this.UKFlagPictureBox.Size = new System.Drawing.Size(112, 61);
            this.UKFlagPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.UKFlagPictureBox.TabIndex = 12;
            this.UKFlagPictureBox.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = global::EuropeEngulfed.NET.Properties.Resources.Flag_of_France;
            this.pictureBox2.Location = new System.Drawing.Point(67, 299);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(112, 61);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox2.TabIndex = 13;
            this.pictureBox2.TabStop = false;
            // 
            // naziFlagPictureBox
            // 
            naziFlagPictureBox.Image = global::EuropeEngulfed.NET.Properties.Resources.NaziFlag;
            naziFlagPictureBox.Location = new System.Drawing.Point(301, 165);
            naziFlagPictureBox.Name = "naziFlagPictureBox";
            naziFlagPictureBox.Size = new System.Drawing.Size(112, 61);
            naziFlagPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            naziFlagPictureBox.TabIndex = 14;
            naziFlagPictureBox.TabStop = false;
            // 
            // ItalyFlagPictureBox
            // 
            this.ItalyFlagPictureBox.Image = global::EuropeEngulfed.NET.Properties.Resources.italianFascistFlag;
            this.ItalyFlagPictureBox.Location = new System.Drawing.Point(301, 232);
            this.ItalyFlagPictureBox.Name = "ItalyFlagPictureBox";
            this.ItalyFlagPictureBox.Size = new System.Drawing.Size(112, 61);
            this.ItalyFlagPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.ItalyFlagPictureBox.TabIndex = 15;
            this.ItalyFlagPictureBox.TabStop = false;
            // 
            // subTitle1Label
            // 
            this.subTitle1Label.AutoSize = true;
            this.subTitle1Label.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.subTitle1Label.Location = new System.Drawing.Point(85, 37);
            this.subTitle1Label.Name = "subTitle1Label";
            this.subTitle1Label.Size = new System.Drawing.Size(303, 16);
            this.subTitle1Label.TabIndex = 16;
            this.subTitle1Label.Text = "An Implementation of the classic boardgame";
            // 
            // subTitle3Label
            // 
            this.subTitle3Label.AutoSize = true;
            this.subTitle3Label.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.subTitle3Label.Location = new System.Drawing.Point(142, 80);
            this.subTitle3Label.Name = "subTitle3Label";
            this.subTitle3Label.Size = new System.Drawing.Size(173, 15);
            this.subTitle3Label.TabIndex = 17;
            this.subTitle3Label.Text = "Programmed By Alex  Sample";
            // 
            // subTitle2Label
            // 
            this.subTitle2Label.AutoSize = true;
            this.subTitle2Label.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.subTitle2Label.Location = new System.Drawing.Point(106, 53);
            this.subTitle2Label.Name = "subTitle2Label";
            this.subTitle2Label.Size = new System.Drawing.Size(269, 16);
            this.subTitle2Label.TabIndex = 18;
            this.subTitle2Label.Text = "Designed By Sam Carter and Lee Morgan";
            // 
            // fadeTimer
            // 
            this.fadeTimer.Tick += new System.EventHandler(this.fadeTimer_Tick);
            // 
            // SplashScreen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.ClientSize = new System.Drawing.Size(481, 372);
            this.ControlBox = false;
            this.Controls.Add(this.subTitle2Label);
            this.Controls.Add(this.subTitle3Label);
            this.Controls.Add(this.subTitle1Label);
            this.Controls.Add(this.ItalyFlagPictureBox);
            this.Controls.Add(naziFlagPictureBox);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.UKFlagPictureBox);
            this.Controls.Add(this.USAFlagPictureBox);
            this.Controls.Add(this.USSRFlagPictureBox);
            this.Controls.Add(this.mainTitleLabel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SplashScreen";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.USSRFlagPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.USAFlagPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UKFlagPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(naziFlagPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItalyFlagPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
