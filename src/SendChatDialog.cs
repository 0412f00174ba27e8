/*
 * Collects one line of text for a chat message. ChatMessage returns the text box contents
 * directly, with no copy kept. Enter presses Send because AcceptButton is the Send button; no
 * CancelButton is set, so Escape does not close the dialog.
 */
using System;
using System.Windows.Forms;

namespace EuropeEngulfed.NET
{
    /// <summary>
    /// Takes a chat message for the opponent in a network game. Send closes with OK and the
    /// caller then reads ChatMessage; Cancel sends nothing.
    /// </summary>
    class SendChatDialog : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label messageLabel;
        private System.Windows.Forms.TextBox messageTextBox;
        private System.Windows.Forms.Button sendButton;
        private System.Windows.Forms.Button cancelChatButton;

        public SendChatDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Read live from the text box, so it may be empty; nothing is trimmed or checked before
        /// Send closes the dialog.
        /// </summary>
        public string ChatMessage
        {
            get { return this.messageTextBox.Text; }
        }

        private void sendButton_Click(object sender, EventArgs e)
        {
            // Send and Cancel differ only in the DialogResult they set.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void cancelChatButton_Click(object sender, EventArgs e)
        {
            // The typed text stays in place after Cancel and ChatMessage still returns it, so
            // DialogResult is the only sign that nothing should be sent.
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
            this.messageLabel = new System.Windows.Forms.Label();
            this.messageTextBox = new System.Windows.Forms.TextBox();
            this.sendButton = new System.Windows.Forms.Button();
            this.cancelChatButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // messageLabel
            // 
            this.messageLabel.AutoSize = true;
            this.messageLabel.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Bold);
            this.messageLabel.Location = new System.Drawing.Point(25, 13);
            this.messageLabel.Name = "messageLabel";
            this.messageLabel.Size = new System.Drawing.Size(250, 23);
            this.messageLabel.TabIndex = 0;
            this.messageLabel.Text = "Message to your opponent:";
            // 
            // messageTextBox
            // 
            this.messageTextBox.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular);
            this.messageTextBox.Location = new System.Drawing.Point(25, 45);
            this.messageTextBox.Name = "messageTextBox";
            this.messageTextBox.Size = new System.Drawing.Size(350, 24);
            this.messageTextBox.TabIndex = 1;
            // 
            // sendButton
            // 
            this.sendButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.sendButton.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sendButton.Location = new System.Drawing.Point(229, 82);
            this.sendButton.Name = "sendButton";
            this.sendButton.Size = new System.Drawing.Size(70, 25);
            this.sendButton.TabIndex = 2;
            this.sendButton.Text = "Send";
            this.sendButton.UseVisualStyleBackColor = true;
            this.sendButton.Click += new System.EventHandler(this.sendButton_Click);
            // 
            // cancelChatButton
            // 
            this.cancelChatButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cancelChatButton.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cancelChatButton.Location = new System.Drawing.Point(305, 82);
            this.cancelChatButton.Name = "cancelChatButton";
            this.cancelChatButton.Size = new System.Drawing.Size(70, 25);
            this.cancelChatButton.TabIndex = 3;
            this.cancelChatButton.Text = "Cancel";
            this.cancelChatButton.UseVisualStyleBackColor = true;
            this.cancelChatButton.Click += new System.EventHandler(this.cancelChatButton_Click);
            // 
            // SendChatDialog
            // 
            this.AcceptButton = this.sendButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.ClientSize = new System.Drawing.Size(400, 119);
            this.ControlBox = false;
            this.Controls.Add(this.messageLabel);
            this.Controls.Add(this.messageTextBox);
            this.Controls.Add(this.sendButton);
            this.Controls.Add(this.cancelChatButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SendChatDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Send Chat Message";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
