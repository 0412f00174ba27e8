using System;
using System.Drawing;
using System.Windows.Forms;

namespace EuropeEngulfed.NET
{
	partial class AssignCombatLossesDialog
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
			this.attackerLabel = new System.Windows.Forms.Label();
			this.defenderLabel = new System.Windows.Forms.Label();
			this.attackerGSUListView = new System.Windows.Forms.ListView();
			this.attackingInfantryLabel = new System.Windows.Forms.Label();
			this.attackingArmorLabel = new System.Windows.Forms.Label();
			this.attackingInfantryGroupBox = new System.Windows.Forms.GroupBox();
			this.attackingInfantryListView = new System.Windows.Forms.ListView();
			this.attackingArmorGroupBox = new System.Windows.Forms.GroupBox();
			this.attackingArmorListView = new System.Windows.Forms.ListView();
			this.defendingInfantryLabel = new System.Windows.Forms.Label();
			this.defendingArmorLabel = new System.Windows.Forms.Label();
			this.defendingInfantryGroupBox = new System.Windows.Forms.GroupBox();
			this.defendingInfantryListView = new System.Windows.Forms.ListView();
			this.defendingArmorGroupBox = new System.Windows.Forms.GroupBox();
			this.defendingArmorListView = new System.Windows.Forms.ListView();
			this.defenderGSUListView = new System.Windows.Forms.ListView();
			this.OkButton = new System.Windows.Forms.Button();
			this.attakerArmorHitsAssignedLabel = new System.Windows.Forms.Label();
			this.attakerArmorHitsAssignedPictureBox = new System.Windows.Forms.PictureBox();
			this.attakerArmorHitsLabel = new System.Windows.Forms.Label();
			this.attakerArmorHitsPictureBox = new System.Windows.Forms.PictureBox();
			this.attakerInfantryHitslabel = new System.Windows.Forms.Label();
			this.attakerInfantryHitsPictureBox = new System.Windows.Forms.PictureBox();
			this.attackerInfantryHitsAssignedLabel = new System.Windows.Forms.Label();
			this.attackerInfantryHitsAssignedPictureBox = new System.Windows.Forms.PictureBox();
			this.defenderArmorHitsLabel = new System.Windows.Forms.Label();
			this.defenderArmorHitsPictureBox = new System.Windows.Forms.PictureBox();
			this.defenderArmorHitsAssignedLabel = new System.Windows.Forms.Label();
			this.defenderArmorHitsAssignedPictureBox = new System.Windows.Forms.PictureBox();
			this.defenderInfantryHitsLabel = new System.Windows.Forms.Label();
			this.defenderInfantryHitsPictureBox = new System.Windows.Forms.PictureBox();
			this.defenderInfantryHitsAssignedLabel = new System.Windows.Forms.Label();
			this.defenderInfantryHitsAssignedPictureBox = new System.Windows.Forms.PictureBox();
			this.attackerArmorOfLabel = new System.Windows.Forms.Label();
			this.attackerInfantryOfLabel = new System.Windows.Forms.Label();
			this.defenderInfantryOfLabel = new System.Windows.Forms.Label();
			this.defenderArmorOfLabel = new System.Windows.Forms.Label();
			this.attackerArmorAssignedLabel = new System.Windows.Forms.Label();
			this.attackerInfantryAssignedLabel = new System.Windows.Forms.Label();
			this.defenderInfantryAssignedLabel = new System.Windows.Forms.Label();
			this.defenderArmorAssignedLabel = new System.Windows.Forms.Label();
			this.battleIcons = new EuropeEngulfed.NET.battleInfoIcons();
			this.attackingInfantryGroupBox.SuspendLayout();
			this.attackingArmorGroupBox.SuspendLayout();
			this.defendingInfantryGroupBox.SuspendLayout();
			this.defendingArmorGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.attakerArmorHitsAssignedPictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.attakerArmorHitsPictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.attakerInfantryHitsPictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.attackerInfantryHitsAssignedPictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.defenderArmorHitsPictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.defenderArmorHitsAssignedPictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.defenderInfantryHitsPictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.defenderInfantryHitsAssignedPictureBox)).BeginInit();
			this.SuspendLayout();
			// 
			// attackerLabel
			// 
			this.attackerLabel.AutoSize = true;
			this.attackerLabel.Font = new System.Drawing.Font("Century Gothic", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.attackerLabel.Location = new System.Drawing.Point(12, 9);
			this.attackerLabel.Name = "attackerLabel";
			this.attackerLabel.Size = new System.Drawing.Size(112, 28);
			this.attackerLabel.TabIndex = 33;
			this.attackerLabel.Text = "Attacker";
			// 
			// defenderLabel
			// 
			this.defenderLabel.AutoSize = true;
			this.defenderLabel.Font = new System.Drawing.Font("Century Gothic", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.defenderLabel.Location = new System.Drawing.Point(12, 297);
			this.defenderLabel.Name = "defenderLabel";
			this.defenderLabel.Size = new System.Drawing.Size(119, 28);
			this.defenderLabel.TabIndex = 34;
			this.defenderLabel.Text = "Defender";
			// 
			// attackerGSUListView
			// 
			this.attackerGSUListView.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.attackerGSUListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.attackerGSUListView.Location = new System.Drawing.Point(362, 2);
			this.attackerGSUListView.Name = "attackerGSUListView";
			this.attackerGSUListView.OwnerDraw = true;
			this.attackerGSUListView.Size = new System.Drawing.Size(240, 68);
			this.attackerGSUListView.TabIndex = 71;
			this.attackerGSUListView.UseCompatibleStateImageBehavior = false;
			this.attackerGSUListView.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.attackerGSUListView_DrawItem);
			// 
			// attackingInfantryLabel
			// 
			this.attackingInfantryLabel.AutoSize = true;
			this.attackingInfantryLabel.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.attackingInfantryLabel.Location = new System.Drawing.Point(672, 47);
			this.attackingInfantryLabel.Name = "attackingInfantryLabel";
			this.attackingInfantryLabel.Size = new System.Drawing.Size(58, 16);
			this.attackingInfantryLabel.TabIndex = 70;
			this.attackingInfantryLabel.Text = "Infantry";
			// 
			// attackingArmorLabel
			// 
			this.attackingArmorLabel.AutoSize = true;
			this.attackingArmorLabel.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.attackingArmorLabel.Location = new System.Drawing.Point(311, 47);
			this.attackingArmorLabel.Name = "attackingArmorLabel";
			this.attackingArmorLabel.Size = new System.Drawing.Size(48, 16);
			this.attackingArmorLabel.TabIndex = 69;
			this.attackingArmorLabel.Text = "Armor";
			// 
			// attackingInfantryGroupBox
			// 
			this.attackingInfantryGroupBox.Controls.Add(this.attackingInfantryListView);
			this.attackingInfantryGroupBox.Location = new System.Drawing.Point(361, 66);
			this.attackingInfantryGroupBox.Name = "attackingInfantryGroupBox";
			this.attackingInfantryGroupBox.Size = new System.Drawing.Size(369, 202);
			this.attackingInfantryGroupBox.TabIndex = 68;
			this.attackingInfantryGroupBox.TabStop = false;
			// 
			// attackingInfantryListView
			// 
			this.attackingInfantryListView.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.attackingInfantryListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.attackingInfantryListView.Location = new System.Drawing.Point(18, 19);
			this.attackingInfantryListView.Name = "attackingInfantryListView";
			this.attackingInfantryListView.OwnerDraw = true;
			this.attackingInfantryListView.Size = new System.Drawing.Size(334, 172);
			this.attackingInfantryListView.TabIndex = 1;
			this.attackingInfantryListView.UseCompatibleStateImageBehavior = false;
			this.attackingInfantryListView.MouseClick += new System.Windows.Forms.MouseEventHandler(this.attackingInfantryListView_MouseClick);
			this.attackingInfantryListView.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.attackingInfantryListView_DrawItem);
			// 
			// attackingArmorGroupBox
			// 
			this.attackingArmorGroupBox.Controls.Add(this.attackingArmorListView);
			this.attackingArmorGroupBox.Location = new System.Drawing.Point(4, 66);
			this.attackingArmorGroupBox.Name = "attackingArmorGroupBox";
			this.attackingArmorGroupBox.Size = new System.Drawing.Size(355, 202);
			this.attackingArmorGroupBox.TabIndex = 67;
			this.attackingArmorGroupBox.TabStop = false;
			// 
			// attackingArmorListView
			// 
			this.attackingArmorListView.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.attackingArmorListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.attackingArmorListView.Location = new System.Drawing.Point(11, 20);
			this.attackingArmorListView.Name = "attackingArmorListView";
			this.attackingArmorListView.OwnerDraw = true;
			this.attackingArmorListView.Size = new System.Drawing.Size(334, 172);
			this.attackingArmorListView.TabIndex = 0;
			this.attackingArmorListView.UseCompatibleStateImageBehavior = false;
			this.attackingArmorListView.MouseClick += new System.Windows.Forms.MouseEventHandler(this.attackingArmorListView_MouseClick);
			this.attackingArmorListView.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.attackingArmorListView_DrawItem);
			// 
			// defendingInfantryLabel
			// 
			this.defendingInfantryLabel.AutoSize = true;
			this.defendingInfantryLabel.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.defendingInfantryLabel.Location = new System.Drawing.Point(676, 300);
			this.defendingInfantryLabel.Name = "defendingInfantryLabel";
			this.defendingInfantryLabel.Size = new System.Drawing.Size(58, 16);
			this.defendingInfantryLabel.TabIndex = 71;
			this.defendingInfantryLabel.Text = "Infantry";
			// 
			// defendingArmorLabel
			// 
			this.defendingArmorLabel.AutoSize = true;
			this.defendingArmorLabel.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.defendingArmorLabel.Location = new System.Drawing.Point(311, 307);
			this.defendingArmorLabel.Name = "defendingArmorLabel";
			this.defendingArmorLabel.Size = new System.Drawing.Size(48, 16);
			this.defendingArmorLabel.TabIndex = 70;
			this.defendingArmorLabel.Text = "Armor";
			// 
			// defendingInfantryGroupBox
			// 
			this.defendingInfantryGroupBox.Controls.Add(this.defendingInfantryListView);
			this.defendingInfantryGroupBox.Location = new System.Drawing.Point(365, 319);
			this.defendingInfantryGroupBox.Name = "defendingInfantryGroupBox";
			this.defendingInfantryGroupBox.Size = new System.Drawing.Size(369, 202);
			this.defendingInfantryGroupBox.TabIndex = 69;
			this.defendingInfantryGroupBox.TabStop = false;
			// 
			// defendingInfantryListView
			// 
			this.defendingInfantryListView.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.defendingInfantryListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.defendingInfantryListView.Location = new System.Drawing.Point(14, 19);
			this.defendingInfantryListView.Name = "defendingInfantryListView";
			this.defendingInfantryListView.OwnerDraw = true;
			this.defendingInfantryListView.Size = new System.Drawing.Size(334, 172);
			this.defendingInfantryListView.TabIndex = 2;
			this.defendingInfantryListView.UseCompatibleStateImageBehavior = false;
			this.defendingInfantryListView.MouseClick += new System.Windows.Forms.MouseEventHandler(this.defendingInfantryListView_MouseClick);
			this.defendingInfantryListView.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.defendingInfantryListView_DrawItem);
			// 
			// defendingArmorGroupBox
			// 
			this.defendingArmorGroupBox.Controls.Add(this.defendingArmorListView);
			this.defendingArmorGroupBox.Location = new System.Drawing.Point(4, 320);
			this.defendingArmorGroupBox.Name = "defendingArmorGroupBox";
			this.defendingArmorGroupBox.Size = new System.Drawing.Size(355, 202);
			this.defendingArmorGroupBox.TabIndex = 68;
			this.defendingArmorGroupBox.TabStop = false;
			// 
			// defendingArmorListView
			// 
			this.defendingArmorListView.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.defendingArmorListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.defendingArmorListView.Location = new System.Drawing.Point(13, 18);
			this.defendingArmorListView.Name = "defendingArmorListView";
			this.defendingArmorListView.OwnerDraw = true;
			this.defendingArmorListView.Size = new System.Drawing.Size(334, 172);
			this.defendingArmorListView.TabIndex = 3;
			this.defendingArmorListView.UseCompatibleStateImageBehavior = false;
			this.defendingArmorListView.MouseClick += new System.Windows.Forms.MouseEventHandler(this.defendingArmorListView_MouseClick);
			this.defendingArmorListView.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.defendingArmorListView_DrawItem);
			// 
			// defenderGSUListView
			// 
			this.defenderGSUListView.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.defenderGSUListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.defenderGSUListView.Location = new System.Drawing.Point(381, 556);
			this.defenderGSUListView.Name = "defenderGSUListView";
			this.defenderGSUListView.OwnerDraw = true;
			this.defenderGSUListView.Size = new System.Drawing.Size(240, 68);
			this.defenderGSUListView.TabIndex = 66;
			this.defenderGSUListView.UseCompatibleStateImageBehavior = false;
			this.defenderGSUListView.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.defenderGSUListView_DrawItem);
			// 
			// OkButton
			// 
			this.OkButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.OkButton.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.OkButton.Location = new System.Drawing.Point(664, 592);
			this.OkButton.Name = "OkButton";
			this.OkButton.Size = new System.Drawing.Size(70, 25);
			this.OkButton.TabIndex = 72;
			this.OkButton.Text = "OK";
			this.OkButton.UseVisualStyleBackColor = true;
			this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
			// 
			// attakerArmorHitsAssignedLabel
			// 
			this.attakerArmorHitsAssignedLabel.AutoSize = true;
			this.attakerArmorHitsAssignedLabel.BackColor = System.Drawing.Color.Yellow;
			this.attakerArmorHitsAssignedLabel.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.attakerArmorHitsAssignedLabel.Location = new System.Drawing.Point(102, 278);
			this.attakerArmorHitsAssignedLabel.Name = "attakerArmorHitsAssignedLabel";
			this.attakerArmorHitsAssignedLabel.Size = new System.Drawing.Size(13, 15);
			this.attakerArmorHitsAssignedLabel.TabIndex = 74;
			this.attakerArmorHitsAssignedLabel.Text = "1";
			// 
			// attakerArmorHitsAssignedPictureBox
			// 
			this.attakerArmorHitsAssignedPictureBox.Image = global::EuropeEngulfed.NET.Properties.Resources.Hits;
			this.attakerArmorHitsAssignedPictureBox.Location = new System.Drawing.Point(94, 271);
			this.attakerArmorHitsAssignedPictureBox.Name = "attakerArmorHitsAssignedPictureBox";
			this.attakerArmorHitsAssignedPictureBox.Size = new System.Drawing.Size(30, 30);
			this.attakerArmorHitsAssignedPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.attakerArmorHitsAssignedPictureBox.TabIndex = 73;
			this.attakerArmorHitsAssignedPictureBox.TabStop = false;
			// 
			// attakerArmorHitsLabel
			// 
			this.attakerArmorHitsLabel.AutoSize = true;
			this.attakerArmorHitsLabel.BackColor = System.Drawing.Color.Yellow;
			this.attakerArmorHitsLabel.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.attakerArmorHitsLabel.Location = new System.Drawing.Point(170, 278);
			this.attakerArmorHitsLabel.Name = "attakerArmorHitsLabel";
			this.attakerArmorHitsLabel.Size = new System.Drawing.Size(13, 15);
			this.attakerArmorHitsLabel.TabIndex = 76;
			this.attakerArmorHitsLabel.Text = "1";
			// 
			// attakerArmorHitsPictureBox
			// 
			this.attakerArmorHitsPictureBox.Image = global::EuropeEngulfed.NET.Properties.Resources.Hits;
			this.attakerArmorHitsPictureBox.Location = new System.Drawing.Point(162, 271);
			this.attakerArmorHitsPictureBox.Name = "attakerArmorHitsPictureBox";
			this.attakerArmorHitsPictureBox.Size = new System.Drawing.Size(30, 30);
			this.attakerArmorHitsPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.attakerArmorHitsPictureBox.TabIndex = 75;
			this.attakerArmorHitsPictureBox.TabStop = false;
			// 
			// attakerInfantryHitslabel
			// 
			this.attakerInfantryHitslabel.AutoSize = true;
			this.attakerInfantryHitslabel.BackColor = System.Drawing.Color.Yellow;
			this.attakerInfantryHitslabel.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.attakerInfantryHitslabel.Location = new System.Drawing.Point(568, 278);
			this.attakerInfantryHitslabel.Name = "attakerInfantryHitslabel";
			this.attakerInfantryHitslabel.Size = new System.Drawing.Size(13, 15);
			this.attakerInfantryHitslabel.TabIndex = 80;
			this.attakerInfantryHitslabel.Text = "1";
			// 
			// attakerInfantryHitsPictureBox
			// 
			this.attakerInfantryHitsPictureBox.Image = global::EuropeEngulfed.NET.Properties.Resources.Hits;
			this.attakerInfantryHitsPictureBox.Location = new System.Drawing.Point(560, 271);
			this.attakerInfantryHitsPictureBox.Name = "attakerInfantryHitsPictureBox";
			this.attakerInfantryHitsPictureBox.Size = new System.Drawing.Size(30, 30);
			this.attakerInfantryHitsPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.attakerInfantryHitsPictureBox.TabIndex = 79;
			this.attakerInfantryHitsPictureBox.TabStop = false;
			// 
			// attackerInfantryHitsAssignedLabel
			// 
			this.attackerInfantryHitsAssignedLabel.AutoSize = true;
			this.attackerInfantryHitsAssignedLabel.BackColor = System.Drawing.Color.Yellow;
			this.attackerInfantryHitsAssignedLabel.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.attackerInfantryHitsAssignedLabel.Location = new System.Drawing.Point(500, 278);
			this.attackerInfantryHitsAssignedLabel.Name = "attackerInfantryHitsAssignedLabel";
			this.attackerInfantryHitsAssignedLabel.Size = new System.Drawing.Size(13, 15);
			this.attackerInfantryHitsAssignedLabel.TabIndex = 78;
			this.attackerInfantryHitsAssignedLabel.Text = "1";
			// 
			// attackerInfantryHitsAssignedPictureBox
			// 
			this.attackerInfantryHitsAssignedPictureBox.Image = global::EuropeEngulfed.NET.Properties.Resources.Hits;
			this.attackerInfantryHitsAssignedPictureBox.Location = new System.Drawing.Point(492, 271);
			this.attackerInfantryHitsAssignedPictureBox.Name = "attackerInfantryHitsAssignedPictureBox";
			this.attackerInfantryHitsAssignedPictureBox.Size = new System.Drawing.Size(30, 30);
			this.attackerInfantryHitsAssignedPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.attackerInfantryHitsAssignedPictureBox.TabIndex = 77;
			this.attackerInfantryHitsAssignedPictureBox.TabStop = false;
			// 
			// defenderArmorHitsLabel
			// 
			this.defenderArmorHitsLabel.AutoSize = true;
			this.defenderArmorHitsLabel.BackColor = System.Drawing.Color.Yellow;
			this.defenderArmorHitsLabel.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.defenderArmorHitsLabel.Location = new System.Drawing.Point(170, 533);
			this.defenderArmorHitsLabel.Name = "defenderArmorHitsLabel";
			this.defenderArmorHitsLabel.Size = new System.Drawing.Size(13, 15);
			this.defenderArmorHitsLabel.TabIndex = 84;
			this.defenderArmorHitsLabel.Text = "1";
			// 
			// defenderArmorHitsPictureBox
			// 
			this.defenderArmorHitsPictureBox.Image = global::EuropeEngulfed.NET.Properties.Resources.Hits;
			this.defenderArmorHitsPictureBox.Location = new System.Drawing.Point(162, 526);
			this.defenderArmorHitsPictureBox.Name = "defenderArmorHitsPictureBox";
			this.defenderArmorHitsPictureBox.Size = new System.Drawing.Size(30, 30);
			this.defenderArmorHitsPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.defenderArmorHitsPictureBox.TabIndex = 83;
			this.defenderArmorHitsPictureBox.TabStop = false;
			// 
			// defenderArmorHitsAssignedLabel
			// 
			this.defenderArmorHitsAssignedLabel.AutoSize = true;
			this.defenderArmorHitsAssignedLabel.BackColor = System.Drawing.Color.Yellow;
			this.defenderArmorHitsAssignedLabel.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.defenderArmorHitsAssignedLabel.Location = new System.Drawing.Point(102, 533);
			this.defenderArmorHitsAssignedLabel.Name = "defenderArmorHitsAssignedLabel";
			this.defenderArmorHitsAssignedLabel.Size = new System.Drawing.Size(13, 15);
			this.defenderArmorHitsAssignedLabel.TabIndex = 82;
			this.defenderArmorHitsAssignedLabel.Text = "1";
			// 
			// defenderArmorHitsAssignedPictureBox
			// 
			this.defenderArmorHitsAssignedPictureBox.Image = global::EuropeEngulfed.NET.Properties.Resources.Hits;
			this.defenderArmorHitsAssignedPictureBox.Location = new System.Drawing.Point(94, 526);
			this.defenderArmorHitsAssignedPictureBox.Name = "defenderArmorHitsAssignedPictureBox";
			this.defenderArmorHitsAssignedPictureBox.Size = new System.Drawing.Size(30, 30);
			this.defenderArmorHitsAssignedPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.defenderArmorHitsAssignedPictureBox.TabIndex = 81;
			this.defenderArmorHitsAssignedPictureBox.TabStop = false;
			// 
			// defenderInfantryHitsLabel
			// 
			this.defenderInfantryHitsLabel.AutoSize = true;
			this.defenderInfantryHitsLabel.BackColor = System.Drawing.Color.Yellow;
			this.defenderInfantryHitsLabel.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.defenderInfantryHitsLabel.Location = new System.Drawing.Point(568, 533);
			this.defenderInfantryHitsLabel.Name = "defenderInfantryHitsLabel";
			this.defenderInfantryHitsLabel.Size = new System.Drawing.Size(13, 15);
			this.defenderInfantryHitsLabel.TabIndex = 88;
			this.defenderInfantryHitsLabel.Text = "1";
			// 
			// defenderInfantryHitsPictureBox
			// 
			this.defenderInfantryHitsPictureBox.Image = global::EuropeEngulfed.NET.Properties.Resources.Hits;
			this.defenderInfantryHitsPictureBox.Location = new System.Drawing.Point(560, 526);
			this.defenderInfantryHitsPictureBox.Name = "defenderInfantryHitsPictureBox";
			this.defenderInfantryHitsPictureBox.Size = new System.Drawing.Size(30, 30);
			this.defenderInfantryHitsPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.defenderInfantryHitsPictureBox.TabIndex = 87;
			this.defenderInfantryHitsPictureBox.TabStop = false;
			// 
			// defenderInfantryHitsAssignedLabel
			// 
			this.defenderInfantryHitsAssignedLabel.AutoSize = true;
			this.defenderInfantryHitsAssignedLabel.BackColor = System.Drawing.Color.Yellow;
			this.defenderInfantryHitsAssignedLabel.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.defenderInfantryHitsAssignedLabel.Location = new System.Drawing.Point(500, 533);
			this.defenderInfantryHitsAssignedLabel.Name = "defenderInfantryHitsAssignedLabel";
			this.defenderInfantryHitsAssignedLabel.Size = new System.Drawing.Size(13, 15);
			this.defenderInfantryHitsAssignedLabel.TabIndex = 86;
			this.defenderInfantryHitsAssignedLabel.Text = "1";
			// 
			// defenderInfantryHitsAssignedPictureBox
			// 
			this.defenderInfantryHitsAssignedPictureBox.Image = global::EuropeEngulfed.NET.Properties.Resources.Hits;
			this.defenderInfantryHitsAssignedPictureBox.Location = new System.Drawing.Point(492, 526);
			this.defenderInfantryHitsAssignedPictureBox.Name = "defenderInfantryHitsAssignedPictureBox";
			this.defenderInfantryHitsAssignedPictureBox.Size = new System.Drawing.Size(30, 30);
			this.defenderInfantryHitsAssignedPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.defenderInfantryHitsAssignedPictureBox.TabIndex = 85;
			this.defenderInfantryHitsAssignedPictureBox.TabStop = false;
			// 
			// attackerArmorOfLabel
			// 
			this.attackerArmorOfLabel.AutoSize = true;
			this.attackerArmorOfLabel.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.attackerArmorOfLabel.Location = new System.Drawing.Point(131, 278);
			this.attackerArmorOfLabel.Name = "attackerArmorOfLabel";
			this.attackerArmorOfLabel.Size = new System.Drawing.Size(20, 16);
			this.attackerArmorOfLabel.TabIndex = 89;
			this.attackerArmorOfLabel.Text = "of";
			// 
			// attackerInfantryOfLabel
			// 
			this.attackerInfantryOfLabel.AutoSize = true;
			this.attackerInfantryOfLabel.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.attackerInfantryOfLabel.Location = new System.Drawing.Point(531, 277);
			this.attackerInfantryOfLabel.Name = "attackerInfantryOfLabel";
			this.attackerInfantryOfLabel.Size = new System.Drawing.Size(20, 16);
			this.attackerInfantryOfLabel.TabIndex = 90;
			this.attackerInfantryOfLabel.Text = "of";
			// 
			// defenderInfantryOfLabel
			// 
			this.defenderInfantryOfLabel.AutoSize = true;
			this.defenderInfantryOfLabel.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.defenderInfantryOfLabel.Location = new System.Drawing.Point(531, 533);
			this.defenderInfantryOfLabel.Name = "defenderInfantryOfLabel";
			this.defenderInfantryOfLabel.Size = new System.Drawing.Size(20, 16);
			this.defenderInfantryOfLabel.TabIndex = 91;
			this.defenderInfantryOfLabel.Text = "of";
			// 
			// defenderArmorOfLabel
			// 
			this.defenderArmorOfLabel.AutoSize = true;
			this.defenderArmorOfLabel.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.defenderArmorOfLabel.Location = new System.Drawing.Point(131, 533);
			this.defenderArmorOfLabel.Name = "defenderArmorOfLabel";
			this.defenderArmorOfLabel.Size = new System.Drawing.Size(20, 16);
			this.defenderArmorOfLabel.TabIndex = 92;
			this.defenderArmorOfLabel.Text = "of";
			// 
			// attackerArmorAssignedLabel
			// 
			this.attackerArmorAssignedLabel.AutoSize = true;
			this.attackerArmorAssignedLabel.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.attackerArmorAssignedLabel.Location = new System.Drawing.Point(198, 278);
			this.attackerArmorAssignedLabel.Name = "attackerArmorAssignedLabel";
			this.attackerArmorAssignedLabel.Size = new System.Drawing.Size(67, 16);
			this.attackerArmorAssignedLabel.TabIndex = 93;
			this.attackerArmorAssignedLabel.Text = "assigned";
			// 
			// attackerInfantryAssignedLabel
			// 
			this.attackerInfantryAssignedLabel.AutoSize = true;
			this.attackerInfantryAssignedLabel.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.attackerInfantryAssignedLabel.Location = new System.Drawing.Point(596, 278);
			this.attackerInfantryAssignedLabel.Name = "attackerInfantryAssignedLabel";
			this.attackerInfantryAssignedLabel.Size = new System.Drawing.Size(67, 16);
			this.attackerInfantryAssignedLabel.TabIndex = 94;
			this.attackerInfantryAssignedLabel.Text = "assigned";
			// 
			// defenderInfantryAssignedLabel
			// 
			this.defenderInfantryAssignedLabel.AutoSize = true;
			this.defenderInfantryAssignedLabel.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.defenderInfantryAssignedLabel.Location = new System.Drawing.Point(596, 533);
			this.defenderInfantryAssignedLabel.Name = "defenderInfantryAssignedLabel";
			this.defenderInfantryAssignedLabel.Size = new System.Drawing.Size(67, 16);
			this.defenderInfantryAssignedLabel.TabIndex = 95;
			this.defenderInfantryAssignedLabel.Text = "assigned";
			// 
			// defenderArmorAssignedLabel
			// 
			this.defenderArmorAssignedLabel.AutoSize = true;
			this.defenderArmorAssignedLabel.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.defenderArmorAssignedLabel.Location = new System.Drawing.Point(198, 533);
			this.defenderArmorAssignedLabel.Name = "defenderArmorAssignedLabel";
			this.defenderArmorAssignedLabel.Size = new System.Drawing.Size(67, 16);
			this.defenderArmorAssignedLabel.TabIndex = 96;
			this.defenderArmorAssignedLabel.Text = "assigned";
			// 
			// battleIcons
			// 
			this.battleIcons.Airborne = false;
			this.battleIcons.Amphibious = false;
			this.battleIcons.Assault = false;
			this.battleIcons.AxisMinor = false;
			this.battleIcons.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.battleIcons.FieldFortification = false;
			this.battleIcons.Fortress = false;
			this.battleIcons.Location = new System.Drawing.Point(144, 9);
			this.battleIcons.Maginot = false;
			this.battleIcons.Mud = false;
			this.battleIcons.Name = "battleIcons";
			this.battleIcons.River = false;
			this.battleIcons.Rough = false;
			this.battleIcons.Size = new System.Drawing.Size(151, 50);
			this.battleIcons.Snow = false;
			this.battleIcons.Swamp = false;
			this.battleIcons.TabIndex = 66;
			// 
			// AssignCombatLossesDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.ClientSize = new System.Drawing.Size(742, 629);
			this.ControlBox = false;
			this.Controls.Add(this.defenderArmorAssignedLabel);
			this.Controls.Add(this.defenderInfantryAssignedLabel);
			this.Controls.Add(this.attackerInfantryAssignedLabel);
			this.Controls.Add(this.attackerArmorAssignedLabel);
			this.Controls.Add(this.defenderArmorOfLabel);
			this.Controls.Add(this.defenderInfantryOfLabel);
			this.Controls.Add(this.attackerInfantryOfLabel);
			this.Controls.Add(this.attackerArmorOfLabel);
			this.Controls.Add(this.defenderInfantryHitsLabel);
			this.Controls.Add(this.defenderInfantryHitsPictureBox);
			this.Controls.Add(this.defenderInfantryHitsAssignedLabel);
			this.Controls.Add(this.defenderInfantryHitsAssignedPictureBox);
			this.Controls.Add(this.defenderArmorHitsLabel);
			this.Controls.Add(this.defenderArmorHitsPictureBox);
			this.Controls.Add(this.defenderArmorHitsAssignedLabel);
			this.Controls.Add(this.defenderArmorHitsAssignedPictureBox);
			this.Controls.Add(this.attakerInfantryHitslabel);
			this.Controls.Add(this.attakerInfantryHitsPictureBox);
			this.Controls.Add(this.attackerInfantryHitsAssignedLabel);
			this.Controls.Add(this.attackerInfantryHitsAssignedPictureBox);
			this.Controls.Add(this.attakerArmorHitsLabel);
			this.Controls.Add(this.attakerArmorHitsPictureBox);
			this.Controls.Add(this.attakerArmorHitsAssignedLabel);
			this.Controls.Add(this.attakerArmorHitsAssignedPictureBox);
			this.Controls.Add(this.OkButton);
			this.Controls.Add(this.defendingArmorGroupBox);
			this.Controls.Add(this.attackerGSUListView);
			this.Controls.Add(this.defendingInfantryLabel);
			this.Controls.Add(this.attackingInfantryLabel);
			this.Controls.Add(this.defendingArmorLabel);
			this.Controls.Add(this.attackingArmorLabel);
			this.Controls.Add(this.defendingInfantryGroupBox);
			this.Controls.Add(this.attackingInfantryGroupBox);
			this.Controls.Add(this.attackingArmorGroupBox);
			this.Controls.Add(this.defenderGSUListView);
			this.Controls.Add(this.battleIcons);
			this.Controls.Add(this.defenderLabel);
			this.Controls.Add(this.attackerLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AssignCombatLossesDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Combat - Assign Losses";
			this.Shown += new System.EventHandler(this.AssignCombatLossesDialog_Shown);
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.AssignCombatLossesDialog_KeyUp);
			this.attackingInfantryGroupBox.ResumeLayout(false);
			this.attackingArmorGroupBox.ResumeLayout(false);
			this.defendingInfantryGroupBox.ResumeLayout(false);
			this.defendingArmorGroupBox.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.attakerArmorHitsAssignedPictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.attakerArmorHitsPictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.attakerInfantryHitsPictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.attackerInfantryHitsAssignedPictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.defenderArmorHitsPictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.defenderArmorHitsAssignedPictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.defenderInfantryHitsPictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.defenderInfantryHitsAssignedPictureBox)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		battleInfoIcons battleIcons;
		Label attackerLabel;
		Label defenderLabel;
		ListView attackerGSUListView;
		Label attackingInfantryLabel;
		Label attackingArmorLabel;
		GroupBox attackingInfantryGroupBox;
		GroupBox attackingArmorGroupBox;
		Label defendingInfantryLabel;
		Label defendingArmorLabel;
		GroupBox defendingInfantryGroupBox;
		GroupBox defendingArmorGroupBox;
		ListView defenderGSUListView;
		Button OkButton;
		private ListView attackingInfantryListView;
		private ListView attackingArmorListView;
		private ListView defendingInfantryListView;
		private ListView defendingArmorListView;
		private Label attakerArmorHitsAssignedLabel;
		private PictureBox attakerArmorHitsAssignedPictureBox;
		private Label attakerArmorHitsLabel;
		private PictureBox attakerArmorHitsPictureBox;
		private Label attakerInfantryHitslabel;
		private PictureBox attakerInfantryHitsPictureBox;
		private Label attackerInfantryHitsAssignedLabel;
		private PictureBox attackerInfantryHitsAssignedPictureBox;
		private Label defenderArmorHitsLabel;
		private PictureBox defenderArmorHitsPictureBox;
		private Label defenderArmorHitsAssignedLabel;
		private PictureBox defenderArmorHitsAssignedPictureBox;
		private Label defenderInfantryHitsLabel;
		private PictureBox defenderInfantryHitsPictureBox;
		private Label defenderInfantryHitsAssignedLabel;
		private PictureBox defenderInfantryHitsAssignedPictureBox;
		private Label attackerArmorOfLabel;
		private Label attackerInfantryOfLabel;
		private Label defenderInfantryOfLabel;
		private Label defenderArmorOfLabel;
		private Label attackerArmorAssignedLabel;
		private Label attackerInfantryAssignedLabel;
		private Label defenderInfantryAssignedLabel;
		private Label defenderArmorAssignedLabel;
	}
}
