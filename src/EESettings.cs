using System;
using System.Windows.Forms;
using EuropeEngulfed.NET.Resources;

namespace EuropeEngulfed.NET
{
    /// <summary>
    /// Edits the two user settings the main form reloads after this dialog closes: the hot-seat
    /// hand-over screen and the Axis free minor step warning. OK saves them; Cancel leaves them as
    /// they were.
    /// </summary>
    class EESettings : System.Windows.Forms.Form
    {
        private System.Windows.Forms.CheckBox hotSeatDialogCheckBox;
        private System.Windows.Forms.CheckBox axisMinorStepWarningCheckBox;
        private System.Windows.Forms.Button OkButton;
        private System.Windows.Forms.Button cancelSettingsButton;

        public EESettings()
        {
            InitializeComponent();
            this.hotSeatDialogCheckBox.Checked = EENet.Default.HotSeatDialogOn;
            this.axisMinorStepWarningCheckBox.Checked = EENet.Default.AxisMinorStepWarning;
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            EENet.Default.HotSeatDialogOn = this.hotSeatDialogCheckBox.Checked;
            EENet.Default.AxisMinorStepWarning = this.axisMinorStepWarningCheckBox.Checked;
            EENet.Default.Save();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void cancelSettingsButton_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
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
            this.hotSeatDialogCheckBox = new System.Windows.Forms.CheckBox();
            this.axisMinorStepWarningCheckBox = new System.Windows.Forms.CheckBox();
            this.OkButton = new System.Windows.Forms.Button();
            this.cancelSettingsButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // hotSeatDialogCheckBox
            // 
            this.hotSeatDialogCheckBox.AutoSize = true;
            this.hotSeatDialogCheckBox.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Bold);
            this.hotSeatDialogCheckBox.Location = new System.Drawing.Point(25, 13);
            this.hotSeatDialogCheckBox.Name = "hotSeatDialogCheckBox";
            this.hotSeatDialogCheckBox.Size = new System.Drawing.Size(380, 23);
            this.hotSeatDialogCheckBox.TabIndex = 0;
            this.hotSeatDialogCheckBox.Text = "Show the hand-over screen in hot-seat games";
            this.hotSeatDialogCheckBox.UseVisualStyleBackColor = true;
            // 
            // axisMinorStepWarningCheckBox
            // 
            this.axisMinorStepWarningCheckBox.AutoSize = true;
            this.axisMinorStepWarningCheckBox.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Bold);
            this.axisMinorStepWarningCheckBox.Location = new System.Drawing.Point(25, 42);
            this.axisMinorStepWarningCheckBox.Name = "axisMinorStepWarningCheckBox";
            this.axisMinorStepWarningCheckBox.Size = new System.Drawing.Size(380, 23);
            this.axisMinorStepWarningCheckBox.TabIndex = 1;
            this.axisMinorStepWarningCheckBox.Text = "Warn when the Axis free minor step is not taken";
            this.axisMinorStepWarningCheckBox.UseVisualStyleBackColor = true;
            // 
            // OkButton
            // 
            this.OkButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.OkButton.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.OkButton.Location = new System.Drawing.Point(284, 80);
            this.OkButton.Name = "OkButton";
            this.OkButton.Size = new System.Drawing.Size(70, 25);
            this.OkButton.TabIndex = 2;
            this.OkButton.Text = "OK";
            this.OkButton.UseVisualStyleBackColor = true;
            this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // cancelSettingsButton
            // 
            this.cancelSettingsButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cancelSettingsButton.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cancelSettingsButton.Location = new System.Drawing.Point(360, 80);
            this.cancelSettingsButton.Name = "cancelSettingsButton";
            this.cancelSettingsButton.Size = new System.Drawing.Size(70, 25);
            this.cancelSettingsButton.TabIndex = 3;
            this.cancelSettingsButton.Text = "Cancel";
            this.cancelSettingsButton.UseVisualStyleBackColor = true;
            this.cancelSettingsButton.Click += new System.EventHandler(this.cancelSettingsButton_Click);
            // 
            // EESettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.ClientSize = new System.Drawing.Size(450, 117);
            this.ControlBox = false;
            this.Controls.Add(this.hotSeatDialogCheckBox);
            this.Controls.Add(this.axisMinorStepWarningCheckBox);
            this.Controls.Add(this.OkButton);
            this.Controls.Add(this.cancelSettingsButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EESettings";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Settings";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
