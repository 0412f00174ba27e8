using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace EuropeEngulfed.NET
{
    /// <summary>
    /// Asks which of the given countries acts, for instance which power pays for a fortification
    /// or spends a special action. There is no Cancel: callers read SelectedCountry whatever
    /// happens, so the first country is selected from the start.
    /// </summary>
    class CountrySelectionDialog : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label questionLabel;
        private System.Windows.Forms.ComboBox countryComboBox;
        private System.Windows.Forms.Button OkButton;

        /// <summary>
        /// Parallel to the items of countryComboBox.
        /// </summary>
        private List<MapInfo.CountryID> countries;

        public CountrySelectionDialog(List<MapInfo.CountryID> countries)
        {
            InitializeComponent();
            this.countries = countries;
            foreach (MapInfo.CountryID country in countries)
                this.countryComboBox.Items.Add(Enum.GetName(typeof(MapInfo.CountryID), country));
            this.countryComboBox.SelectedIndex = 0;
        }

        public MapInfo.CountryID SelectedCountry
        {
            get { return this.countries[this.countryComboBox.SelectedIndex]; }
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
            this.countryComboBox = new System.Windows.Forms.ComboBox();
            this.OkButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // questionLabel
            // 
            this.questionLabel.AutoSize = true;
            this.questionLabel.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Bold);
            this.questionLabel.Location = new System.Drawing.Point(25, 13);
            this.questionLabel.Name = "questionLabel";
            this.questionLabel.Size = new System.Drawing.Size(150, 23);
            this.questionLabel.TabIndex = 0;
            this.questionLabel.Text = "Select the country";
            // 
            // countryComboBox
            // 
            this.countryComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.countryComboBox.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular);
            this.countryComboBox.Location = new System.Drawing.Point(25, 45);
            this.countryComboBox.Name = "countryComboBox";
            this.countryComboBox.Size = new System.Drawing.Size(200, 24);
            this.countryComboBox.TabIndex = 1;
            // 
            // OkButton
            // 
            this.OkButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.OkButton.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.OkButton.Location = new System.Drawing.Point(155, 82);
            this.OkButton.Name = "OkButton";
            this.OkButton.Size = new System.Drawing.Size(70, 25);
            this.OkButton.TabIndex = 2;
            this.OkButton.Text = "OK";
            this.OkButton.UseVisualStyleBackColor = true;
            this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // CountrySelectionDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.ClientSize = new System.Drawing.Size(250, 119);
            this.ControlBox = false;
            this.Controls.Add(this.questionLabel);
            this.Controls.Add(this.countryComboBox);
            this.Controls.Add(this.OkButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CountrySelectionDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Country Selection";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
