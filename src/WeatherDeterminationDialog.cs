/*
 * Shows one weather determination result and is filled in once, in the constructor.
 * InitializeComponent must run before any label text is set. The OK button sets the OK result that
 * ShowDialog returns and closes the window.
 */
using System;
using System.Windows.Forms;

namespace EuropeEngulfed.NET
{
    /// <summary>
    /// Shows the result of the weather determination phase: the turn, the die rolls when the
    /// weather for the date is variable, and the weather now in force in each zone.
    /// </summary>
    class WeatherDeterminationDialog : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label dateLabel;
        private System.Windows.Forms.Label dieRollsLabel;
        private System.Windows.Forms.Label westernZoneLabel;
        private System.Windows.Forms.Label easternZoneLabel;
        private System.Windows.Forms.Label southernZoneLabel;
        private System.Windows.Forms.Button OkButton;

        /// <summary>
        /// The weather arguments arrive as southern, western, eastern, but the labels show western,
        /// eastern, southern, so callers must pass them in parameter order, not display order.
        /// </summary>
        public WeatherDeterminationDialog(GameTurn.GameDate gameDate, GameState.Weather southernWeather, GameState.Weather westernWeather, GameState.Weather easternWeather, MapInfo.gameDateWeatherType weatherType, uint axisDieRoll, uint alliedDieRoll)
        {
            // The labels are created here and are null until this call, so it must come before the
            // text assignments below.
            InitializeComponent();
            this.dateLabel.Text = "Weather for " + GameTurn.GameDateToString(gameDate);
            // The dice are only rolled for variable weather; the other weather types are fixed by
            // the date and leave the rolls unset.
            if (weatherType == MapInfo.gameDateWeatherType.variableWeather)
                this.dieRollsLabel.Text = "Variable weather: Axis die roll " + axisDieRoll + ", Allied die roll " + alliedDieRoll;
            else
                this.dieRollsLabel.Text = "The weather for this date is fixed";
            this.westernZoneLabel.Text = "Western zone: " + WeatherToString(westernWeather);
            this.easternZoneLabel.Text = "Eastern zone: " + WeatherToString(easternWeather);
            this.southernZoneLabel.Text = "Southern zone: " + WeatherToString(southernWeather);
        }

        /// <summary>
        /// Only LightMud is given a space; every other value shows its enum name unchanged. A value
        /// that is not defined in the enum gets a null name from Enum.GetName, so its zone label
        /// shows only the prefix.
        /// </summary>
        private static string WeatherToString(GameState.Weather weather)
        {
            if (weather == GameState.Weather.LightMud)
                return "Light Mud";
            return Enum.GetName(typeof(GameState.Weather), weather);
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            // The form has no control box, so this is the only button on it that closes the
            // dialog.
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
            this.dateLabel = new System.Windows.Forms.Label();
            this.dieRollsLabel = new System.Windows.Forms.Label();
            this.westernZoneLabel = new System.Windows.Forms.Label();
            this.easternZoneLabel = new System.Windows.Forms.Label();
            this.southernZoneLabel = new System.Windows.Forms.Label();
            this.OkButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // dateLabel
            // 
            this.dateLabel.AutoSize = true;
            this.dateLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold);
            this.dateLabel.Location = new System.Drawing.Point(25, 13);
            this.dateLabel.Name = "dateLabel";
            this.dateLabel.Size = new System.Drawing.Size(250, 23);
            this.dateLabel.TabIndex = 0;
            // 
            // dieRollsLabel
            // 
            this.dieRollsLabel.AutoSize = true;
            this.dieRollsLabel.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular);
            this.dieRollsLabel.Location = new System.Drawing.Point(25, 48);
            this.dieRollsLabel.Name = "dieRollsLabel";
            this.dieRollsLabel.Size = new System.Drawing.Size(330, 17);
            this.dieRollsLabel.TabIndex = 1;
            // 
            // westernZoneLabel
            // 
            this.westernZoneLabel.AutoSize = true;
            this.westernZoneLabel.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Bold);
            this.westernZoneLabel.Location = new System.Drawing.Point(25, 78);
            this.westernZoneLabel.Name = "westernZoneLabel";
            this.westernZoneLabel.Size = new System.Drawing.Size(250, 23);
            this.westernZoneLabel.TabIndex = 2;
            // 
            // easternZoneLabel
            // 
            this.easternZoneLabel.AutoSize = true;
            this.easternZoneLabel.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Bold);
            this.easternZoneLabel.Location = new System.Drawing.Point(25, 104);
            this.easternZoneLabel.Name = "easternZoneLabel";
            this.easternZoneLabel.Size = new System.Drawing.Size(250, 23);
            this.easternZoneLabel.TabIndex = 3;
            // 
            // southernZoneLabel
            // 
            this.southernZoneLabel.AutoSize = true;
            this.southernZoneLabel.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Bold);
            this.southernZoneLabel.Location = new System.Drawing.Point(25, 130);
            this.southernZoneLabel.Name = "southernZoneLabel";
            this.southernZoneLabel.Size = new System.Drawing.Size(250, 23);
            this.southernZoneLabel.TabIndex = 4;
            // 
            // OkButton
            // 
            this.OkButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.OkButton.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.OkButton.Location = new System.Drawing.Point(304, 166);
            this.OkButton.Name = "OkButton";
            this.OkButton.Size = new System.Drawing.Size(70, 25);
            this.OkButton.TabIndex = 5;
            this.OkButton.Text = "OK";
            this.OkButton.UseVisualStyleBackColor = true;
            this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // WeatherDeterminationDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.ClientSize = new System.Drawing.Size(400, 203);
            this.ControlBox = false;
            this.Controls.Add(this.dateLabel);
            this.Controls.Add(this.dieRollsLabel);
            this.Controls.Add(this.westernZoneLabel);
            this.Controls.Add(this.easternZoneLabel);
            this.Controls.Add(this.southernZoneLabel);
            this.Controls.Add(this.OkButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WeatherDeterminationDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Weather Determination";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
