/*
 * Lets the player choose how a game is played with four radio buttons that all sit directly on the
 * form, so they form one group where only one can be checked. The choice is not stored:
 * StartOption reads the buttons each time it is called. Only the join option needs more input; its
 * address box is enabled while that button is checked, and OK must parse the typed address into a
 * field before the dialog may close. Hot seat is checked from the start.
 */
using System;
using System.Net;
using System.Windows.Forms;

namespace EuropeEngulfed.NET
{
    /// <summary>
    /// Asked when a new campaign is started or a saved game is loaded: play hot-seat on this
    /// computer, join a game hosted on another computer, or host a network game as either side.
    /// Joining is not offered when loading, because the host is the one who loads the saved game.
    /// </summary>
    class StartGameDialog : System.Windows.Forms.Form
    {
        /// <summary>
        /// One value per radio button; StartOption maps each button to its value.
        /// </summary>
        public enum StartOptions { hotSeat, networkConnect, networkHostAsAllies, networkHostAsAxis };

        private System.Windows.Forms.RadioButton hotSeatRadioButton;
        private System.Windows.Forms.RadioButton networkConnectRadioButton;
        private System.Windows.Forms.RadioButton networkHostAsAlliesRadioButton;
        private System.Windows.Forms.RadioButton networkHostAsAxisRadioButton;
        private System.Windows.Forms.Label ipAddressLabel;
        private System.Windows.Forms.TextBox ipAddressTextBox;
        private System.Windows.Forms.Button OkButton;
        private System.Windows.Forms.Button cancelStartButton;

        /// <summary>
        /// Set only when the dialog is closed with OK on the join option.
        /// </summary>
        private IPAddress ipAddressToConnectTo;

        /// <summary>
        /// The new-campaign case, the same as passing false.
        /// </summary>
        public StartGameDialog()
            : this(false)
        {
        }

        /// <param name="loadingGame">true when a saved game is being loaded</param>
        public StartGameDialog(bool loadingGame)
        {
            InitializeComponent();
            // The join button stays unchecked here, so no CheckedChanged event disables the
            // address box; the next line disables it directly.
            this.hotSeatRadioButton.Checked = true;
            this.ipAddressTextBox.Enabled = false;
            if (loadingGame)
            {
                this.Text = "Load Game";
                // A disabled button cannot be checked, so StartOption gives hot seat or a host
                // option and IPAddressToConnectTo stays null.
                this.networkConnectRadioButton.Enabled = false;
            }
        }

        /// <summary>
        /// Read from the radio buttons, so it holds the choice the dialog was closed with.
        /// </summary>
        public StartOptions StartOption
        {
            get
            {
                // The order only matters if two were checked, which the single group prevents;
                // with none checked, the last branch gives hotSeat.
                if (this.networkConnectRadioButton.Checked)
                    return StartOptions.networkConnect;
                else if (this.networkHostAsAlliesRadioButton.Checked)
                    return StartOptions.networkHostAsAllies;
                else if (this.networkHostAsAxisRadioButton.Checked)
                    return StartOptions.networkHostAsAxis;
                else
                    return StartOptions.hotSeat;
            }
        }

        /// <summary>
        /// The address of the hosting computer, as typed by the player who joins.
        /// </summary>
        public IPAddress IPAddressToConnectTo
        {
            // Null unless the dialog was closed with OK while the join option was checked.
            get { return ipAddressToConnectTo; }
        }

        /// <summary>
        /// CheckedChanged fires on unchecking as well, so picking any other option disables the box
        /// again.
        /// </summary>
        private void networkConnectRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // The address is only needed to join a game.
            this.ipAddressTextBox.Enabled = this.networkConnectRadioButton.Checked;
        }

        /// <summary>
        /// Joining needs a valid address; until one is typed the dialog stays open.
        /// </summary>
        private void OkButton_Click(object sender, EventArgs e)
        {
            // TryParse runs only for the join option; surrounding spaces are trimmed first, and on
            // failure the out parameter sets the field to null.
            if (this.networkConnectRadioButton.Checked &&
                !IPAddress.TryParse(this.ipAddressTextBox.Text.Trim(), out ipAddressToConnectTo))
            {
                // The message box is owned by this dialog; returning keeps the dialog open with
                // the typed text in place.
                MessageBox.Show(this, "Type the IP address of the computer hosting the game", "Network Game", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void cancelStartButton_Click(object sender, EventArgs e)
        {
            // The address is not checked here, and StartOption still reports the checked button
            // after Cancel, so only DialogResult shows that the choice was dropped.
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
            this.hotSeatRadioButton = new System.Windows.Forms.RadioButton();
            this.networkConnectRadioButton = new System.Windows.Forms.RadioButton();
            this.ipAddressLabel = new System.Windows.Forms.Label();
            this.ipAddressTextBox = new System.Windows.Forms.TextBox();
            this.networkHostAsAlliesRadioButton = new System.Windows.Forms.RadioButton();
            this.networkHostAsAxisRadioButton = new System.Windows.Forms.RadioButton();
            this.OkButton = new System.Windows.Forms.Button();
            this.cancelStartButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // hotSeatRadioButton
            // 
            this.hotSeatRadioButton.AutoSize = true;
            this.hotSeatRadioButton.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Bold);
            this.hotSeatRadioButton.Location = new System.Drawing.Point(25, 13);
            this.hotSeatRadioButton.Name = "hotSeatRadioButton";
            this.hotSeatRadioButton.Size = new System.Drawing.Size(280, 23);
            this.hotSeatRadioButton.TabIndex = 0;
            this.hotSeatRadioButton.TabStop = true;
            this.hotSeatRadioButton.Text = "Hot Seat (both sides on this computer)";
            this.hotSeatRadioButton.UseVisualStyleBackColor = true;
            // 
            // networkConnectRadioButton
            // 
            this.networkConnectRadioButton.AutoSize = true;
            this.networkConnectRadioButton.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Bold);
            this.networkConnectRadioButton.Location = new System.Drawing.Point(25, 42);
            this.networkConnectRadioButton.Name = "networkConnectRadioButton";
            this.networkConnectRadioButton.Size = new System.Drawing.Size(250, 23);
            this.networkConnectRadioButton.TabIndex = 1;
            this.networkConnectRadioButton.TabStop = true;
            this.networkConnectRadioButton.Text = "Join a Network Game";
            this.networkConnectRadioButton.UseVisualStyleBackColor = true;
            this.networkConnectRadioButton.CheckedChanged += new System.EventHandler(this.networkConnectRadioButton_CheckedChanged);
            // 
            // ipAddressLabel
            // 
            this.ipAddressLabel.AutoSize = true;
            this.ipAddressLabel.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ipAddressLabel.Location = new System.Drawing.Point(45, 73);
            this.ipAddressLabel.Name = "ipAddressLabel";
            this.ipAddressLabel.Size = new System.Drawing.Size(110, 16);
            this.ipAddressLabel.TabIndex = 2;
            this.ipAddressLabel.Text = "Host IP address:";
            // 
            // ipAddressTextBox
            // 
            this.ipAddressTextBox.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ipAddressTextBox.Location = new System.Drawing.Point(160, 70);
            this.ipAddressTextBox.Name = "ipAddressTextBox";
            this.ipAddressTextBox.Size = new System.Drawing.Size(200, 21);
            this.ipAddressTextBox.TabIndex = 3;
            // 
            // networkHostAsAlliesRadioButton
            // 
            this.networkHostAsAlliesRadioButton.AutoSize = true;
            this.networkHostAsAlliesRadioButton.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Bold);
            this.networkHostAsAlliesRadioButton.Location = new System.Drawing.Point(25, 100);
            this.networkHostAsAlliesRadioButton.Name = "networkHostAsAlliesRadioButton";
            this.networkHostAsAlliesRadioButton.Size = new System.Drawing.Size(300, 23);
            this.networkHostAsAlliesRadioButton.TabIndex = 4;
            this.networkHostAsAlliesRadioButton.TabStop = true;
            this.networkHostAsAlliesRadioButton.Text = "Host a Network Game as the Allies";
            this.networkHostAsAlliesRadioButton.UseVisualStyleBackColor = true;
            // 
            // networkHostAsAxisRadioButton
            // 
            this.networkHostAsAxisRadioButton.AutoSize = true;
            this.networkHostAsAxisRadioButton.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Bold);
            this.networkHostAsAxisRadioButton.Location = new System.Drawing.Point(25, 126);
            this.networkHostAsAxisRadioButton.Name = "networkHostAsAxisRadioButton";
            this.networkHostAsAxisRadioButton.Size = new System.Drawing.Size(300, 23);
            this.networkHostAsAxisRadioButton.TabIndex = 5;
            this.networkHostAsAxisRadioButton.TabStop = true;
            this.networkHostAsAxisRadioButton.Text = "Host a Network Game as the Axis";
            this.networkHostAsAxisRadioButton.UseVisualStyleBackColor = true;
            // 
            // OkButton
            // 
            this.OkButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.OkButton.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.OkButton.Location = new System.Drawing.Point(214, 165);
            this.OkButton.Name = "OkButton";
            this.OkButton.Size = new System.Drawing.Size(70, 25);
            this.OkButton.TabIndex = 6;
            this.OkButton.Text = "OK";
            this.OkButton.UseVisualStyleBackColor = true;
            this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // cancelStartButton
            // 
            this.cancelStartButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cancelStartButton.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cancelStartButton.Location = new System.Drawing.Point(290, 165);
            this.cancelStartButton.Name = "cancelStartButton";
            this.cancelStartButton.Size = new System.Drawing.Size(70, 25);
            this.cancelStartButton.TabIndex = 7;
            this.cancelStartButton.Text = "Cancel";
            this.cancelStartButton.UseVisualStyleBackColor = true;
            this.cancelStartButton.Click += new System.EventHandler(this.cancelStartButton_Click);
            // 
            // StartGameDialog
            // 
            this.AcceptButton = this.OkButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.ClientSize = new System.Drawing.Size(384, 202);
            this.ControlBox = false;
            this.Controls.Add(this.hotSeatRadioButton);
            this.Controls.Add(this.networkConnectRadioButton);
            this.Controls.Add(this.ipAddressLabel);
            this.Controls.Add(this.ipAddressTextBox);
            this.Controls.Add(this.networkHostAsAlliesRadioButton);
            this.Controls.Add(this.networkHostAsAxisRadioButton);
            this.Controls.Add(this.OkButton);
            this.Controls.Add(this.cancelStartButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "StartGameDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "New Campaign";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
