/*
 * Runs one strategic bombing raid in a modal Windows Forms dialog, as four dice-resolved stages
 * shown in order: escort fire, interceptor fire, flak fire, then bombing of the target's WERP
 * production. The first constructor sets up a live raid, and each button click resolves one stage
 * and reveals its group box. The second constructor fills every stage at once from casualty counts
 * that were already decided, so a past raid can be shown again. Each Resolve method writes shared
 * loss counters that the later stages and their labels read, so the stages must run once each and
 * in order. GetListOfMoves then turns the finished raid into StratWarfareMove records.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.IO;
using System.Windows.Forms;

using EuropeEngulfed.NET.Properties;

namespace EuropeEngulfed.NET {
	/// <summary>
	///  Dialog to options to conduct strategic bombing of the enemy with scores of related options
	/// </summary>
	class StrategicBombingWarfareDialog : Form {
		#region Class Members
		/// <summary>
		/// Close is disabled while the stages are in progress and enabled again only once the
		/// bombing stage is shown.
		/// </summary>
		private Button closeButton;
		private Label StrategicWarfareDialogTitleLabel;
		/// <summary>
		/// Top-row summary of both sides before any dice are rolled; its Paint handler also draws
		/// the western weather marker.
		/// </summary>
		private GroupBox strategicWarfareGroupBox;
		private PictureBox FlakPictureBox;
		private PictureBox InterceptorsPictureBox;
		private PictureBox EscortsPictureBox;
		private PictureBox BombersPictureBox;
		private PictureBox WERPPictureBox;
		private Label numberWERPSLabel;
		private Label numberFlakLabel;
		private Label numberInterceptorsLabel;
		private Label numberEscortsLabel;
		private Label numberBombersLabel;
		/// <summary>
		/// Starts the raid and is disabled as soon as it is clicked, so the whole stage sequence
		/// can begin only once per dialog.
		/// </summary>
		private Button StrategicBombingButton;
		/// <summary>
		/// This group box and the interceptor, flak and bombing group boxes are hidden by the
		/// designer and are made visible one at a time as each stage is resolved.
		/// </summary>
		private GroupBox escortsFireGroupBox;
		private Label numberOfEscortsFireLabel;
		private PictureBox EscortFirePictureBox;
		private Label numInterceptorFiredUponLabel;
		private PictureBox interceptorFiredUponPictureBox;
		private Label numInterceptorsLeftLabel;
		private PictureBox InterceptorsLeftPictureBox;
		private Label numEscortsLeftLabel;
		private PictureBox EscortFireResultPictureBox;
		private Label numEscortsHitsLabel;
		private PictureBox numHitsPictureBox;
		private Label numEscortsExchangeLabel;
		private PictureBox numExchangesPictureBox;
		private GroupBox InterceptorsFireGroupBox;
		private Label numInterceptorFiringLabel;
		private Label numInterceptorsExchangeLabel;
		private PictureBox numInterceptorExchangesPictureBox;
		private Label numInterceptorsHitsLabel;
		private PictureBox numInterceptorHitsPictureBox;
		private Label numBombersLeftAfterInterceptorFireLabel;
		private Label numBombersFiredUponLabel;
		private PictureBox BombersLeftFromInterceptorFirePictureBox;
		private PictureBox BombersFiredUponPictureBox;
		private Label numInterceptorsLeftFromFireLabel;
		private PictureBox InterceptorsLeftFromInterceptorFirePictureBox;
		private PictureBox InterceptorsFirePictureBox;
		/// <summary>
		/// This and the other two Continue buttons are hidden by the designer; each is shown when
		/// its stage finishes, and the one before it is disabled.
		/// </summary>
		private Button ContinueAfterEscortFireButton;
		private GroupBox FlakFireGroupBox;
		private Label numFlakFiringLabel;
		private Label numFlakHitsLabel;
		private PictureBox numFlakHitsPictureBox;
		private Label numBombersLeftAfterFlakFireLabel;
		private Label numBombersFiredUponByFlakLabel;
		private PictureBox BombersLeftFromFlakFirePictureBox;
		private PictureBox BombersFiredUponByFlakPictureBox;
		private PictureBox FlakFirePictureBox;
		private GroupBox StrategicBombingGroupBox;
		private Label numBombersFiringLabel;
		private Label numBombHitsLabel;
		private PictureBox numBomberHitsPictureBox;
		private Label numWERPsLeftAfterLabel;
		private Label numWERPsFiredUponLabel;
		private PictureBox WERPsLeftPictureBox;
		private PictureBox WERPsFiredUponPictureBox;
		private PictureBox BombersFirePictureBox;
		private Button ContinueAfterInterceptorFireButton;
		private Button ContinueAfterFlakFireButton;
		/// <summary>
		/// Only the Allied player can see or use this box; when checked, the target images become
		/// railcars and the WERP labels in the bombing stage are left blank.
		/// </summary>
		private CheckBox operationOverlordCheckBox;
		/// <summary>
		/// The eye button leaves with DialogResult.Cancel and is disabled once bombing starts, so
		/// it can only be used before any dice are rolled.
		/// </summary>
		private Button eyeButton;

		/// <summary>
		/// The side doing the bombing. It decides which counts act as bombers and escorts and which
		/// act as interceptors and flak in every stage.
		/// </summary>
		private GameController.playerType player;

		/// <summary>
		/// Used only to ask whether the defender intercepts.
		/// </summary>
		private GameController currentGame;
		
		/// <summary>
		/// The original counts are never changed after construction; every remaining count is
		/// worked out by subtracting the loss counters below from them.
		/// </summary>
		private uint originalWesternAlliedBombers;
		private uint originalWesternAlliedFighters;
		private uint WesternAlliedFlak;
		private uint originalGermanBombers;
		private uint originalGermanFighters;
		private uint GermanFlak;
		/// <summary>
		/// Shown in the WERP labels; remaining WERPs are this value minus numStrategicBombHits.
		/// </summary>
		private uint targetedWERPProduction;
		
		/// <summary>
		/// Read by the weather marker painter and by ResolveStrategicBombing, where Snow or
		/// LightMud adds one to every bombing roll.
		/// </summary>
		private GameState.Weather currentWesternWeather;
		private GameTurn.GameDate currentGameDate;
		private GameTurn.GamePhase currentGamePhase;

		/// <summary>
		/// Target bitmap loaded in both constructors and drawn stretched over the four fired-upon
		/// picture boxes.
		/// </summary>
		private Bitmap crossHairs;

		/// <summary>
		/// Dice source for every roll. Only the first constructor sets it; the replay constructor
		/// hides the bombing button, so no rolls happen there.
		/// </summary>
		private Random r;

		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Both upgrade flags stay false unless the bombing player is Allied, because only the
		/// Allied constructor branches copy them in.
		/// </summary>
		private bool upgradedEscorts = false;
		private bool upgradeBombers = false;
		/// <summary>
		/// Loss counters start at zero. Resolve methods add to them or set them, and later stages
		/// and labels read them, so each stage must be resolved exactly once.
		/// </summary>
		private int numEscortsShotDown = 0;
		private int numInterceptorsShotDownByEscorts = 0;
		private int numInterceptorsShotDownByBombers = 0;
		private int numBombersShotDownByInterceptors = 0;
		private int numBombersShotDownByFlak = 0;
		private int numStrategicBombHits = 0;

		/// <summary>
		/// Read by GetListOfMoves: without stratBombingDone the move list is empty, and
		/// interceptionDone adds the fighter intercept move.
		/// </summary>
		private bool stratBombingDone = false;
		private bool interceptionDone = false;

		#region Dispose & InitializeComponent
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are disposed only on an explicit Dispose, not from the finalizer
			// path.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			// The base Form then releases its own window handle and child controls.
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.closeButton = new System.Windows.Forms.Button();
			this.StrategicWarfareDialogTitleLabel = new System.Windows.Forms.Label();
			this.strategicWarfareGroupBox = new System.Windows.Forms.GroupBox();
			this.numberWERPSLabel = new System.Windows.Forms.Label();
			this.numberFlakLabel = new System.Windows.Forms.Label();
			this.numberInterceptorsLabel = new System.Windows.Forms.Label();
			this.numberEscortsLabel = new System.Windows.Forms.Label();
			this.numberBombersLabel = new System.Windows.Forms.Label();
			this.WERPPictureBox = new System.Windows.Forms.PictureBox();
			this.FlakPictureBox = new System.Windows.Forms.PictureBox();
			this.InterceptorsPictureBox = new System.Windows.Forms.PictureBox();
			this.EscortsPictureBox = new System.Windows.Forms.PictureBox();
			this.BombersPictureBox = new System.Windows.Forms.PictureBox();
			this.StrategicBombingButton = new System.Windows.Forms.Button();
			this.escortsFireGroupBox = new System.Windows.Forms.GroupBox();
			this.numberOfEscortsFireLabel = new System.Windows.Forms.Label();
			this.numEscortsExchangeLabel = new System.Windows.Forms.Label();
			this.numExchangesPictureBox = new System.Windows.Forms.PictureBox();
			this.numEscortsHitsLabel = new System.Windows.Forms.Label();
			this.numHitsPictureBox = new System.Windows.Forms.PictureBox();
			this.numInterceptorsLeftLabel = new System.Windows.Forms.Label();
			this.numInterceptorFiredUponLabel = new System.Windows.Forms.Label();
			this.InterceptorsLeftPictureBox = new System.Windows.Forms.PictureBox();
			this.interceptorFiredUponPictureBox = new System.Windows.Forms.PictureBox();
			this.numEscortsLeftLabel = new System.Windows.Forms.Label();
			this.EscortFireResultPictureBox = new System.Windows.Forms.PictureBox();
			this.EscortFirePictureBox = new System.Windows.Forms.PictureBox();
			this.InterceptorsFireGroupBox = new System.Windows.Forms.GroupBox();
			this.numInterceptorFiringLabel = new System.Windows.Forms.Label();
			this.numInterceptorsExchangeLabel = new System.Windows.Forms.Label();
			this.numInterceptorExchangesPictureBox = new System.Windows.Forms.PictureBox();
			this.numInterceptorsHitsLabel = new System.Windows.Forms.Label();
			this.numInterceptorHitsPictureBox = new System.Windows.Forms.PictureBox();
			this.numBombersLeftAfterInterceptorFireLabel = new System.Windows.Forms.Label();
			this.numBombersFiredUponLabel = new System.Windows.Forms.Label();
			this.BombersLeftFromInterceptorFirePictureBox = new System.Windows.Forms.PictureBox();
			this.BombersFiredUponPictureBox = new System.Windows.Forms.PictureBox();
			this.numInterceptorsLeftFromFireLabel = new System.Windows.Forms.Label();
			this.InterceptorsLeftFromInterceptorFirePictureBox = new System.Windows.Forms.PictureBox();
			this.InterceptorsFirePictureBox = new System.Windows.Forms.PictureBox();
			this.ContinueAfterEscortFireButton = new System.Windows.Forms.Button();
			this.FlakFireGroupBox = new System.Windows.Forms.GroupBox();
			this.numFlakFiringLabel = new System.Windows.Forms.Label();
			this.numFlakHitsLabel = new System.Windows.Forms.Label();
			this.numFlakHitsPictureBox = new System.Windows.Forms.PictureBox();
			this.numBombersLeftAfterFlakFireLabel = new System.Windows.Forms.Label();
			this.numBombersFiredUponByFlakLabel = new System.Windows.Forms.Label();
			this.BombersLeftFromFlakFirePictureBox = new System.Windows.Forms.PictureBox();
			this.BombersFiredUponByFlakPictureBox = new System.Windows.Forms.PictureBox();
			this.FlakFirePictureBox = new System.Windows.Forms.PictureBox();
			this.StrategicBombingGroupBox = new System.Windows.Forms.GroupBox();
			this.numBombersFiringLabel = new System.Windows.Forms.Label();
			this.numBombHitsLabel = new System.Windows.Forms.Label();
			this.numBomberHitsPictureBox = new System.Windows.Forms.PictureBox();
			this.numWERPsLeftAfterLabel = new System.Windows.Forms.Label();
			this.numWERPsFiredUponLabel = new System.Windows.Forms.Label();
			this.WERPsLeftPictureBox = new System.Windows.Forms.PictureBox();
			this.WERPsFiredUponPictureBox = new System.Windows.Forms.PictureBox();
			this.BombersFirePictureBox = new System.Windows.Forms.PictureBox();
			this.ContinueAfterInterceptorFireButton = new System.Windows.Forms.Button();
			this.ContinueAfterFlakFireButton = new System.Windows.Forms.Button();
			this.operationOverlordCheckBox = new System.Windows.Forms.CheckBox();
			this.eyeButton = new System.Windows.Forms.Button();
			this.strategicWarfareGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.WERPPictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.FlakPictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.InterceptorsPictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.EscortsPictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.BombersPictureBox)).BeginInit();
			this.escortsFireGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numExchangesPictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numHitsPictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.InterceptorsLeftPictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.interceptorFiredUponPictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.EscortFireResultPictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.EscortFirePictureBox)).BeginInit();
			this.InterceptorsFireGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numInterceptorExchangesPictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numInterceptorHitsPictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.BombersLeftFromInterceptorFirePictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.BombersFiredUponPictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.InterceptorsLeftFromInterceptorFirePictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.InterceptorsFirePictureBox)).BeginInit();
			this.FlakFireGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numFlakHitsPictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.BombersLeftFromFlakFirePictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.BombersFiredUponByFlakPictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.FlakFirePictureBox)).BeginInit();
			this.StrategicBombingGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numBomberHitsPictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.WERPsLeftPictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.WERPsFiredUponPictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.BombersFirePictureBox)).BeginInit();
			this.SuspendLayout();
			// 
			// closeButton
			// 
			this.closeButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.closeButton.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.closeButton.Location = new System.Drawing.Point(284, 617);
			this.closeButton.Name = "closeButton";
			this.closeButton.Size = new System.Drawing.Size(48, 28);
			this.closeButton.TabIndex = 5;
			this.closeButton.Text = "Close";
			this.closeButton.UseVisualStyleBackColor = true;
			this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
			// 
			// StrategicWarfareDialogTitleLabel
			// 
			this.StrategicWarfareDialogTitleLabel.AutoSize = true;
			this.StrategicWarfareDialogTitleLabel.Font = new System.Drawing.Font("Century Gothic", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.StrategicWarfareDialogTitleLabel.Location = new System.Drawing.Point(147, 9);
			this.StrategicWarfareDialogTitleLabel.Name = "StrategicWarfareDialogTitleLabel";
			this.StrategicWarfareDialogTitleLabel.Size = new System.Drawing.Size(324, 28);
			this.StrategicWarfareDialogTitleLabel.TabIndex = 6;
			this.StrategicWarfareDialogTitleLabel.Text = "Strategic Bombing Warfare";
			// 
			// strategicWarfareGroupBox
			// 
			this.strategicWarfareGroupBox.Controls.Add(this.numberWERPSLabel);
			this.strategicWarfareGroupBox.Controls.Add(this.numberFlakLabel);
			this.strategicWarfareGroupBox.Controls.Add(this.numberInterceptorsLabel);
			this.strategicWarfareGroupBox.Controls.Add(this.numberEscortsLabel);
			this.strategicWarfareGroupBox.Controls.Add(this.numberBombersLabel);
			this.strategicWarfareGroupBox.Controls.Add(this.WERPPictureBox);
			this.strategicWarfareGroupBox.Controls.Add(this.FlakPictureBox);
			this.strategicWarfareGroupBox.Controls.Add(this.InterceptorsPictureBox);
			this.strategicWarfareGroupBox.Controls.Add(this.EscortsPictureBox);
			this.strategicWarfareGroupBox.Controls.Add(this.BombersPictureBox);
			this.strategicWarfareGroupBox.Location = new System.Drawing.Point(7, 37);
			this.strategicWarfareGroupBox.Name = "strategicWarfareGroupBox";
			this.strategicWarfareGroupBox.Size = new System.Drawing.Size(605, 109);
			this.strategicWarfareGroupBox.TabIndex = 7;
			this.strategicWarfareGroupBox.TabStop = false;
			this.strategicWarfareGroupBox.Text = "Strategic Bombing Info";
			this.strategicWarfareGroupBox.Paint += new System.Windows.Forms.PaintEventHandler(this.strategicWarfareGroupBox_Paint);
			// 
			// numberWERPSLabel
			// 
			this.numberWERPSLabel.AutoSize = true;
			this.numberWERPSLabel.BackColor = System.Drawing.Color.Transparent;
			this.numberWERPSLabel.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.numberWERPSLabel.Location = new System.Drawing.Point(560, 21);
			this.numberWERPSLabel.Name = "numberWERPSLabel";
			this.numberWERPSLabel.Size = new System.Drawing.Size(18, 19);
			this.numberWERPSLabel.TabIndex = 13;
			this.numberWERPSLabel.Text = "5";
			// 
			// numberFlakLabel
			// 
			this.numberFlakLabel.AutoSize = true;
			this.numberFlakLabel.BackColor = System.Drawing.Color.Transparent;
			this.numberFlakLabel.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.numberFlakLabel.Location = new System.Drawing.Point(456, 21);
			this.numberFlakLabel.Name = "numberFlakLabel";
			this.numberFlakLabel.Size = new System.Drawing.Size(18, 19);
			this.numberFlakLabel.TabIndex = 12;
			this.numberFlakLabel.Text = "5";
			// 
			// numberInterceptorsLabel
			// 
			this.numberInterceptorsLabel.AutoSize = true;
			this.numberInterceptorsLabel.BackColor = System.Drawing.Color.Transparent;
			this.numberInterceptorsLabel.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.numberInterceptorsLabel.Location = new System.Drawing.Point(353, 21);
			this.numberInterceptorsLabel.Name = "numberInterceptorsLabel";
			this.numberInterceptorsLabel.Size = new System.Drawing.Size(18, 19);
			this.numberInterceptorsLabel.TabIndex = 11;
			this.numberInterceptorsLabel.Text = "5";
			// 
			// numberEscortsLabel
			// 
			this.numberEscortsLabel.AutoSize = true;
			this.numberEscortsLabel.BackColor = System.Drawing.Color.Transparent;
			this.numberEscortsLabel.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.numberEscortsLabel.Location = new System.Drawing.Point(247, 21);
			this.numberEscortsLabel.Name = "numberEscortsLabel";
			this.numberEscortsLabel.Size = new System.Drawing.Size(18, 19);
			this.numberEscortsLabel.TabIndex = 10;
			this.numberEscortsLabel.Text = "5";
			// 
			// numberBombersLabel
			// 
			this.numberBombersLabel.AutoSize = true;
			this.numberBombersLabel.BackColor = System.Drawing.Color.Transparent;
			this.numberBombersLabel.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.numberBombersLabel.Location = new System.Drawing.Point(141, 21);
			this.numberBombersLabel.Name = "numberBombersLabel";
			this.numberBombersLabel.Size = new System.Drawing.Size(18, 19);
			this.numberBombersLabel.TabIndex = 9;
			this.numberBombersLabel.Text = "5";
			// 
			// WERPPictureBox
			// 
			this.WERPPictureBox.Image = global::EuropeEngulfed.NET.Properties.Resources.Industry;
			this.WERPPictureBox.Location = new System.Drawing.Point(539, 43);
			this.WERPPictureBox.Name = "WERPPictureBox";
			this.WERPPictureBox.Size = new System.Drawing.Size(60, 60);
			this.WERPPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.WERPPictureBox.TabIndex = 8;
			this.WERPPictureBox.TabStop = false;
			// 
			// FlakPictureBox
			// 
			this.FlakPictureBox.Location = new System.Drawing.Point(435, 43);
			this.FlakPictureBox.Name = "FlakPictureBox";
			this.FlakPictureBox.Size = new System.Drawing.Size(60, 60);
			this.FlakPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.FlakPictureBox.TabIndex = 4;
			this.FlakPictureBox.TabStop = false;
			// 
			// InterceptorsPictureBox
			// 
			this.InterceptorsPictureBox.Location = new System.Drawing.Point(331, 43);
			this.InterceptorsPictureBox.Name = "InterceptorsPictureBox";
			this.InterceptorsPictureBox.Size = new System.Drawing.Size(60, 60);
			this.InterceptorsPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.InterceptorsPictureBox.TabIndex = 3;
			this.InterceptorsPictureBox.TabStop = false;
			// 
			// EscortsPictureBox
			// 
			this.EscortsPictureBox.Location = new System.Drawing.Point(227, 43);
			this.EscortsPictureBox.Name = "EscortsPictureBox";
			this.EscortsPictureBox.Size = new System.Drawing.Size(60, 60);
			this.EscortsPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.EscortsPictureBox.TabIndex = 2;
			this.EscortsPictureBox.TabStop = false;
			// 
			// BombersPictureBox
			// 
			this.BombersPictureBox.Location = new System.Drawing.Point(123, 43);
			this.BombersPictureBox.Name = "BombersPictureBox";
			this.BombersPictureBox.Size = new System.Drawing.Size(60, 60);
			this.BombersPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.BombersPictureBox.TabIndex = 1;
			this.BombersPictureBox.TabStop = false;
			// 
			// StrategicBombingButton
			// 
			this.StrategicBombingButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.StrategicBombingButton.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.StrategicBombingButton.Location = new System.Drawing.Point(224, 152);
			this.StrategicBombingButton.Name = "StrategicBombingButton";
			this.StrategicBombingButton.Size = new System.Drawing.Size(171, 28);
			this.StrategicBombingButton.TabIndex = 8;
			this.StrategicBombingButton.Text = "Order Strategic Bombing";
			this.StrategicBombingButton.UseVisualStyleBackColor = true;
			this.StrategicBombingButton.Click += new System.EventHandler(this.StrategicBombingButton_Click);
			// 
			// escortsFireGroupBox
			// 
			this.escortsFireGroupBox.Controls.Add(this.numberOfEscortsFireLabel);
			this.escortsFireGroupBox.Controls.Add(this.numEscortsExchangeLabel);
			this.escortsFireGroupBox.Controls.Add(this.numExchangesPictureBox);
			this.escortsFireGroupBox.Controls.Add(this.numEscortsHitsLabel);
			this.escortsFireGroupBox.Controls.Add(this.numHitsPictureBox);
			this.escortsFireGroupBox.Controls.Add(this.numInterceptorsLeftLabel);
			this.escortsFireGroupBox.Controls.Add(this.numInterceptorFiredUponLabel);
			this.escortsFireGroupBox.Controls.Add(this.InterceptorsLeftPictureBox);
			this.escortsFireGroupBox.Controls.Add(this.interceptorFiredUponPictureBox);
			this.escortsFireGroupBox.Controls.Add(this.numEscortsLeftLabel);
			this.escortsFireGroupBox.Controls.Add(this.EscortFireResultPictureBox);
			this.escortsFireGroupBox.Controls.Add(this.EscortFirePictureBox);
			this.escortsFireGroupBox.Location = new System.Drawing.Point(7, 186);
			this.escortsFireGroupBox.Name = "escortsFireGroupBox";
			this.escortsFireGroupBox.Size = new System.Drawing.Size(605, 79);
			this.escortsFireGroupBox.TabIndex = 9;
			this.escortsFireGroupBox.TabStop = false;
			this.escortsFireGroupBox.Text = "Escorts Fire";
			this.escortsFireGroupBox.Visible = false;
			// 
			// numberOfEscortsFireLabel
			// 
			this.numberOfEscortsFireLabel.AutoSize = true;
			this.numberOfEscortsFireLabel.BackColor = System.Drawing.Color.Transparent;
			this.numberOfEscortsFireLabel.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.numberOfEscortsFireLabel.Location = new System.Drawing.Point(34, 32);
			this.numberOfEscortsFireLabel.Name = "numberOfEscortsFireLabel";
			this.numberOfEscortsFireLabel.Size = new System.Drawing.Size(18, 19);
			this.numberOfEscortsFireLabel.TabIndex = 11;
			this.numberOfEscortsFireLabel.Text = "5";
			// 
			// numEscortsExchangeLabel
			// 
			this.numEscortsExchangeLabel.AutoSize = true;
			this.numEscortsExchangeLabel.BackColor = System.Drawing.Color.Transparent;
			this.numEscortsExchangeLabel.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.numEscortsExchangeLabel.Location = new System.Drawing.Point(341, 32);
			this.numEscortsExchangeLabel.Name = "numEscortsExchangeLabel";
			this.numEscortsExchangeLabel.Size = new System.Drawing.Size(18, 19);
			this.numEscortsExchangeLabel.TabIndex = 21;
			this.numEscortsExchangeLabel.Text = "5";
			// 
			// numExchangesPictureBox
			// 
			this.numExchangesPictureBox.Image = global::EuropeEngulfed.NET.Properties.Resources.exchange;
			this.numExchangesPictureBox.Location = new System.Drawing.Point(319, 13);
			this.numExchangesPictureBox.Name = "numExchangesPictureBox";
			this.numExchangesPictureBox.Size = new System.Drawing.Size(60, 60);
			this.numExchangesPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.numExchangesPictureBox.TabIndex = 20;
			this.numExchangesPictureBox.TabStop = false;
			// 
			// numEscortsHitsLabel
			// 
			this.numEscortsHitsLabel.AutoSize = true;
			this.numEscortsHitsLabel.BackColor = System.Drawing.Color.Yellow;
			this.numEscortsHitsLabel.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.numEscortsHitsLabel.Location = new System.Drawing.Point(247, 32);
			this.numEscortsHitsLabel.Name = "numEscortsHitsLabel";
			this.numEscortsHitsLabel.Size = new System.Drawing.Size(18, 19);
			this.numEscortsHitsLabel.TabIndex = 19;
			this.numEscortsHitsLabel.Text = "5";
			// 
			// numHitsPictureBox
			// 
			this.numHitsPictureBox.Image = global::EuropeEngulfed.NET.Properties.Resources.Hits;
			this.numHitsPictureBox.Location = new System.Drawing.Point(229, 13);
			this.numHitsPictureBox.Name = "numHitsPictureBox";
			this.numHitsPictureBox.Size = new System.Drawing.Size(60, 60);
			this.numHitsPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.numHitsPictureBox.TabIndex = 18;
			this.numHitsPictureBox.TabStop = false;
			// 
			// numInterceptorsLeftLabel
			// 
			this.numInterceptorsLeftLabel.AutoSize = true;
			this.numInterceptorsLeftLabel.BackColor = System.Drawing.Color.Transparent;
			this.numInterceptorsLeftLabel.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.numInterceptorsLeftLabel.Location = new System.Drawing.Point(551, 32);
			this.numInterceptorsLeftLabel.Name = "numInterceptorsLeftLabel";
			this.numInterceptorsLeftLabel.Size = new System.Drawing.Size(18, 19);
			this.numInterceptorsLeftLabel.TabIndex = 17;
			this.numInterceptorsLeftLabel.Text = "5";
			// 
			// numInterceptorFiredUponLabel
			// 
			this.numInterceptorFiredUponLabel.AutoSize = true;
			this.numInterceptorFiredUponLabel.BackColor = System.Drawing.Color.Transparent;
			this.numInterceptorFiredUponLabel.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.numInterceptorFiredUponLabel.Location = new System.Drawing.Point(107, 32);
			this.numInterceptorFiredUponLabel.Name = "numInterceptorFiredUponLabel";
			this.numInterceptorFiredUponLabel.Size = new System.Drawing.Size(18, 19);
			this.numInterceptorFiredUponLabel.TabIndex = 13;
			this.numInterceptorFiredUponLabel.Text = "5";
			// 
			// InterceptorsLeftPictureBox
			// 
			this.InterceptorsLeftPictureBox.Location = new System.Drawing.Point(529, 13);
			this.InterceptorsLeftPictureBox.Name = "InterceptorsLeftPictureBox";
			this.InterceptorsLeftPictureBox.Size = new System.Drawing.Size(60, 60);
			this.InterceptorsLeftPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.InterceptorsLeftPictureBox.TabIndex = 16;
			this.InterceptorsLeftPictureBox.TabStop = false;
			// 
			// interceptorFiredUponPictureBox
			// 
			this.interceptorFiredUponPictureBox.Location = new System.Drawing.Point(85, 13);
			this.interceptorFiredUponPictureBox.Name = "interceptorFiredUponPictureBox";
			this.interceptorFiredUponPictureBox.Size = new System.Drawing.Size(60, 60);
			this.interceptorFiredUponPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.interceptorFiredUponPictureBox.TabIndex = 12;
			this.interceptorFiredUponPictureBox.TabStop = false;
			this.interceptorFiredUponPictureBox.Paint += new System.Windows.Forms.PaintEventHandler(this.interceptorFiredUponPictureBox_Paint);
			// 
			// numEscortsLeftLabel
			// 
			this.numEscortsLeftLabel.AutoSize = true;
			this.numEscortsLeftLabel.BackColor = System.Drawing.Color.Transparent;
			this.numEscortsLeftLabel.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.numEscortsLeftLabel.Location = new System.Drawing.Point(477, 32);
			this.numEscortsLeftLabel.Name = "numEscortsLeftLabel";
			this.numEscortsLeftLabel.Size = new System.Drawing.Size(18, 19);
			this.numEscortsLeftLabel.TabIndex = 15;
			this.numEscortsLeftLabel.Text = "5";
			// 
			// EscortFireResultPictureBox
			// 
			this.EscortFireResultPictureBox.Location = new System.Drawing.Point(455, 13);
			this.EscortFireResultPictureBox.Name = "EscortFireResultPictureBox";
			this.EscortFireResultPictureBox.Size = new System.Drawing.Size(60, 60);
			this.EscortFireResultPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.EscortFireResultPictureBox.TabIndex = 14;
			this.EscortFireResultPictureBox.TabStop = false;
			// 
			// EscortFirePictureBox
			// 
			this.EscortFirePictureBox.Location = new System.Drawing.Point(13, 13);
			this.EscortFirePictureBox.Name = "EscortFirePictureBox";
			this.EscortFirePictureBox.Size = new System.Drawing.Size(60, 60);
			this.EscortFirePictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.EscortFirePictureBox.TabIndex = 10;
			this.EscortFirePictureBox.TabStop = false;
			// 
			// InterceptorsFireGroupBox
			// 
			this.InterceptorsFireGroupBox.Controls.Add(this.numInterceptorFiringLabel);
			this.InterceptorsFireGroupBox.Controls.Add(this.numInterceptorsExchangeLabel);
			this.InterceptorsFireGroupBox.Controls.Add(this.numInterceptorExchangesPictureBox);
			this.InterceptorsFireGroupBox.Controls.Add(this.numInterceptorsHitsLabel);
			this.InterceptorsFireGroupBox.Controls.Add(this.numInterceptorHitsPictureBox);
			this.InterceptorsFireGroupBox.Controls.Add(this.numBombersLeftAfterInterceptorFireLabel);
			this.InterceptorsFireGroupBox.Controls.Add(this.numBombersFiredUponLabel);
			this.InterceptorsFireGroupBox.Controls.Add(this.BombersLeftFromInterceptorFirePictureBox);
			this.InterceptorsFireGroupBox.Controls.Add(this.BombersFiredUponPictureBox);
			this.InterceptorsFireGroupBox.Controls.Add(this.numInterceptorsLeftFromFireLabel);
			this.InterceptorsFireGroupBox.Controls.Add(this.InterceptorsLeftFromInterceptorFirePictureBox);
			this.InterceptorsFireGroupBox.Controls.Add(this.InterceptorsFirePictureBox);
			this.InterceptorsFireGroupBox.Location = new System.Drawing.Point(7, 298);
			this.InterceptorsFireGroupBox.Name = "InterceptorsFireGroupBox";
			this.InterceptorsFireGroupBox.Size = new System.Drawing.Size(605, 79);
			this.InterceptorsFireGroupBox.TabIndex = 22;
			this.InterceptorsFireGroupBox.TabStop = false;
			this.InterceptorsFireGroupBox.Text = "Interceptors Fire";
			this.InterceptorsFireGroupBox.Visible = false;
			// 
			// numInterceptorFiringLabel
			// 
			this.numInterceptorFiringLabel.AutoSize = true;
			this.numInterceptorFiringLabel.BackColor = System.Drawing.Color.Transparent;
			this.numInterceptorFiringLabel.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.numInterceptorFiringLabel.Location = new System.Drawing.Point(34, 32);
			this.numInterceptorFiringLabel.Name = "numInterceptorFiringLabel";
			this.numInterceptorFiringLabel.Size = new System.Drawing.Size(18, 19);
			this.numInterceptorFiringLabel.TabIndex = 11;
			this.numInterceptorFiringLabel.Text = "5";
			// 
			// numInterceptorsExchangeLabel
			// 
			this.numInterceptorsExchangeLabel.AutoSize = true;
			this.numInterceptorsExchangeLabel.BackColor = System.Drawing.Color.Transparent;
			this.numInterceptorsExchangeLabel.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.numInterceptorsExchangeLabel.Location = new System.Drawing.Point(341, 32);
			this.numInterceptorsExchangeLabel.Name = "numInterceptorsExchangeLabel";
			this.numInterceptorsExchangeLabel.Size = new System.Drawing.Size(18, 19);
			this.numInterceptorsExchangeLabel.TabIndex = 21;
			this.numInterceptorsExchangeLabel.Text = "5";
			// 
			// numInterceptorExchangesPictureBox
			// 
			this.numInterceptorExchangesPictureBox.Image = global::EuropeEngulfed.NET.Properties.Resources.exchange;
			this.numInterceptorExchangesPictureBox.Location = new System.Drawing.Point(319, 13);
			this.numInterceptorExchangesPictureBox.Name = "numInterceptorExchangesPictureBox";
			this.numInterceptorExchangesPictureBox.Size = new System.Drawing.Size(60, 60);
			this.numInterceptorExchangesPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.numInterceptorExchangesPictureBox.TabIndex = 20;
			this.numInterceptorExchangesPictureBox.TabStop = false;
			// 
			// numInterceptorsHitsLabel
			// 
			this.numInterceptorsHitsLabel.AutoSize = true;
			this.numInterceptorsHitsLabel.BackColor = System.Drawing.Color.Yellow;
			this.numInterceptorsHitsLabel.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.numInterceptorsHitsLabel.Location = new System.Drawing.Point(247, 32);
			this.numInterceptorsHitsLabel.Name = "numInterceptorsHitsLabel";
			this.numInterceptorsHitsLabel.Size = new System.Drawing.Size(18, 19);
			this.numInterceptorsHitsLabel.TabIndex = 19;
			this.numInterceptorsHitsLabel.Text = "5";
			// 
			// numInterceptorHitsPictureBox
			// 
			this.numInterceptorHitsPictureBox.Image = global::EuropeEngulfed.NET.Properties.Resources.Hits;
			this.numInterceptorHitsPictureBox.Location = new System.Drawing.Point(229, 13);
			this.numInterceptorHitsPictureBox.Name = "numInterceptorHitsPictureBox";
			this.numInterceptorHitsPictureBox.Size = new System.Drawing.Size(60, 60);
			this.numInterceptorHitsPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.numInterceptorHitsPictureBox.TabIndex = 18;
			this.numInterceptorHitsPictureBox.TabStop = false;
			// 
			// numBombersLeftAfterInterceptorFireLabel
			// 
			this.numBombersLeftAfterInterceptorFireLabel.AutoSize = true;
			this.numBombersLeftAfterInterceptorFireLabel.BackColor = System.Drawing.Color.Transparent;
			this.numBombersLeftAfterInterceptorFireLabel.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.numBombersLeftAfterInterceptorFireLabel.Location = new System.Drawing.Point(551, 32);
			this.numBombersLeftAfterInterceptorFireLabel.Name = "numBombersLeftAfterInterceptorFireLabel";
			this.numBombersLeftAfterInterceptorFireLabel.Size = new System.Drawing.Size(18, 19);
			this.numBombersLeftAfterInterceptorFireLabel.TabIndex = 17;
			this.numBombersLeftAfterInterceptorFireLabel.Text = "5";
			// 
			// numBombersFiredUponLabel
			// 
			this.numBombersFiredUponLabel.AutoSize = true;
			this.numBombersFiredUponLabel.BackColor = System.Drawing.Color.Transparent;
			this.numBombersFiredUponLabel.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.numBombersFiredUponLabel.Location = new System.Drawing.Point(107, 32);
			this.numBombersFiredUponLabel.Name = "numBombersFiredUponLabel";
			this.numBombersFiredUponLabel.Size = new System.Drawing.Size(18, 19);
			this.numBombersFiredUponLabel.TabIndex = 13;
			this.numBombersFiredUponLabel.Text = "5";
			// 
			// BombersLeftFromInterceptorFirePictureBox
			// 
			this.BombersLeftFromInterceptorFirePictureBox.Location = new System.Drawing.Point(529, 13);
			this.BombersLeftFromInterceptorFirePictureBox.Name = "BombersLeftFromInterceptorFirePictureBox";
			this.BombersLeftFromInterceptorFirePictureBox.Size = new System.Drawing.Size(60, 60);
			this.BombersLeftFromInterceptorFirePictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.BombersLeftFromInterceptorFirePictureBox.TabIndex = 16;
			this.BombersLeftFromInterceptorFirePictureBox.TabStop = false;
			// 
			// BombersFiredUponPictureBox
			// 
			this.BombersFiredUponPictureBox.Location = new System.Drawing.Point(85, 13);
			this.BombersFiredUponPictureBox.Name = "BombersFiredUponPictureBox";
			this.BombersFiredUponPictureBox.Size = new System.Drawing.Size(60, 60);
			this.BombersFiredUponPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.BombersFiredUponPictureBox.TabIndex = 12;
			this.BombersFiredUponPictureBox.TabStop = false;
			this.BombersFiredUponPictureBox.Paint += new System.Windows.Forms.PaintEventHandler(this.BombersFiredUponPictureBox_Paint);
			// 
			// numInterceptorsLeftFromFireLabel
			// 
			this.numInterceptorsLeftFromFireLabel.AutoSize = true;
			this.numInterceptorsLeftFromFireLabel.BackColor = System.Drawing.Color.Transparent;
			this.numInterceptorsLeftFromFireLabel.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.numInterceptorsLeftFromFireLabel.Location = new System.Drawing.Point(477, 32);
			this.numInterceptorsLeftFromFireLabel.Name = "numInterceptorsLeftFromFireLabel";
			this.numInterceptorsLeftFromFireLabel.Size = new System.Drawing.Size(18, 19);
			this.numInterceptorsLeftFromFireLabel.TabIndex = 15;
			this.numInterceptorsLeftFromFireLabel.Text = "5";
			// 
			// InterceptorsLeftFromInterceptorFirePictureBox
			// 
			this.InterceptorsLeftFromInterceptorFirePictureBox.Location = new System.Drawing.Point(455, 13);
			this.InterceptorsLeftFromInterceptorFirePictureBox.Name = "InterceptorsLeftFromInterceptorFirePictureBox";
			this.InterceptorsLeftFromInterceptorFirePictureBox.Size = new System.Drawing.Size(60, 60);
			this.InterceptorsLeftFromInterceptorFirePictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.InterceptorsLeftFromInterceptorFirePictureBox.TabIndex = 14;
			this.InterceptorsLeftFromInterceptorFirePictureBox.TabStop = false;
			// 
			// InterceptorsFirePictureBox
			// 
			this.InterceptorsFirePictureBox.Location = new System.Drawing.Point(13, 13);
			this.InterceptorsFirePictureBox.Name = "InterceptorsFirePictureBox";
			this.InterceptorsFirePictureBox.Size = new System.Drawing.Size(60, 60);
			this.InterceptorsFirePictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.InterceptorsFirePictureBox.TabIndex = 10;
			this.InterceptorsFirePictureBox.TabStop = false;
			// 
			// ContinueAfterEscortFireButton
			// 
			this.ContinueAfterEscortFireButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ContinueAfterEscortFireButton.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ContinueAfterEscortFireButton.Location = new System.Drawing.Point(275, 271);
			this.ContinueAfterEscortFireButton.Name = "ContinueAfterEscortFireButton";
			this.ContinueAfterEscortFireButton.Size = new System.Drawing.Size(69, 28);
			this.ContinueAfterEscortFireButton.TabIndex = 23;
			this.ContinueAfterEscortFireButton.Text = "Continue";
			this.ContinueAfterEscortFireButton.UseVisualStyleBackColor = true;
			this.ContinueAfterEscortFireButton.Visible = false;
			this.ContinueAfterEscortFireButton.Click += new System.EventHandler(this.ContinueAfterEscortFireButton_Click);
			// 
			// FlakFireGroupBox
			// 
			this.FlakFireGroupBox.Controls.Add(this.numFlakFiringLabel);
			this.FlakFireGroupBox.Controls.Add(this.numFlakHitsLabel);
			this.FlakFireGroupBox.Controls.Add(this.numFlakHitsPictureBox);
			this.FlakFireGroupBox.Controls.Add(this.numBombersLeftAfterFlakFireLabel);
			this.FlakFireGroupBox.Controls.Add(this.numBombersFiredUponByFlakLabel);
			this.FlakFireGroupBox.Controls.Add(this.BombersLeftFromFlakFirePictureBox);
			this.FlakFireGroupBox.Controls.Add(this.BombersFiredUponByFlakPictureBox);
			this.FlakFireGroupBox.Controls.Add(this.FlakFirePictureBox);
			this.FlakFireGroupBox.Location = new System.Drawing.Point(7, 417);
			this.FlakFireGroupBox.Name = "FlakFireGroupBox";
			this.FlakFireGroupBox.Size = new System.Drawing.Size(605, 79);
			this.FlakFireGroupBox.TabIndex = 24;
			this.FlakFireGroupBox.TabStop = false;
			this.FlakFireGroupBox.Text = "Flak Fire";
			this.FlakFireGroupBox.Visible = false;
			// 
			// numFlakFiringLabel
			// 
			this.numFlakFiringLabel.AutoSize = true;
			this.numFlakFiringLabel.BackColor = System.Drawing.Color.Transparent;
			this.numFlakFiringLabel.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.numFlakFiringLabel.Location = new System.Drawing.Point(34, 32);
			this.numFlakFiringLabel.Name = "numFlakFiringLabel";
			this.numFlakFiringLabel.Size = new System.Drawing.Size(18, 19);
			this.numFlakFiringLabel.TabIndex = 11;
			this.numFlakFiringLabel.Text = "5";
			// 
			// numFlakHitsLabel
			// 
			this.numFlakHitsLabel.AutoSize = true;
			this.numFlakHitsLabel.BackColor = System.Drawing.Color.Yellow;
			this.numFlakHitsLabel.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.numFlakHitsLabel.Location = new System.Drawing.Point(284, 32);
			this.numFlakHitsLabel.Name = "numFlakHitsLabel";
			this.numFlakHitsLabel.Size = new System.Drawing.Size(18, 19);
			this.numFlakHitsLabel.TabIndex = 19;
			this.numFlakHitsLabel.Text = "5";
			// 
			// numFlakHitsPictureBox
			// 
			this.numFlakHitsPictureBox.Image = global::EuropeEngulfed.NET.Properties.Resources.Hits;
			this.numFlakHitsPictureBox.Location = new System.Drawing.Point(266, 13);
			this.numFlakHitsPictureBox.Name = "numFlakHitsPictureBox";
			this.numFlakHitsPictureBox.Size = new System.Drawing.Size(60, 60);
			this.numFlakHitsPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.numFlakHitsPictureBox.TabIndex = 18;
			this.numFlakHitsPictureBox.TabStop = false;
			// 
			// numBombersLeftAfterFlakFireLabel
			// 
			this.numBombersLeftAfterFlakFireLabel.AutoSize = true;
			this.numBombersLeftAfterFlakFireLabel.BackColor = System.Drawing.Color.Transparent;
			this.numBombersLeftAfterFlakFireLabel.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.numBombersLeftAfterFlakFireLabel.Location = new System.Drawing.Point(551, 32);
			this.numBombersLeftAfterFlakFireLabel.Name = "numBombersLeftAfterFlakFireLabel";
			this.numBombersLeftAfterFlakFireLabel.Size = new System.Drawing.Size(18, 19);
			this.numBombersLeftAfterFlakFireLabel.TabIndex = 17;
			this.numBombersLeftAfterFlakFireLabel.Text = "5";
			// 
			// numBombersFiredUponByFlakLabel
			// 
			this.numBombersFiredUponByFlakLabel.AutoSize = true;
			this.numBombersFiredUponByFlakLabel.BackColor = System.Drawing.Color.Transparent;
			this.numBombersFiredUponByFlakLabel.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.numBombersFiredUponByFlakLabel.Location = new System.Drawing.Point(107, 32);
			this.numBombersFiredUponByFlakLabel.Name = "numBombersFiredUponByFlakLabel";
			this.numBombersFiredUponByFlakLabel.Size = new System.Drawing.Size(18, 19);
			this.numBombersFiredUponByFlakLabel.TabIndex = 13;
			this.numBombersFiredUponByFlakLabel.Text = "5";
			// 
			// BombersLeftFromFlakFirePictureBox
			// 
			this.BombersLeftFromFlakFirePictureBox.Location = new System.Drawing.Point(529, 13);
			this.BombersLeftFromFlakFirePictureBox.Name = "BombersLeftFromFlakFirePictureBox";
			this.BombersLeftFromFlakFirePictureBox.Size = new System.Drawing.Size(60, 60);
			this.BombersLeftFromFlakFirePictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.BombersLeftFromFlakFirePictureBox.TabIndex = 16;
			this.BombersLeftFromFlakFirePictureBox.TabStop = false;
			// 
			// BombersFiredUponByFlakPictureBox
			// 
			this.BombersFiredUponByFlakPictureBox.Location = new System.Drawing.Point(85, 13);
			this.BombersFiredUponByFlakPictureBox.Name = "BombersFiredUponByFlakPictureBox";
			this.BombersFiredUponByFlakPictureBox.Size = new System.Drawing.Size(60, 60);
			this.BombersFiredUponByFlakPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.BombersFiredUponByFlakPictureBox.TabIndex = 12;
			this.BombersFiredUponByFlakPictureBox.TabStop = false;
			this.BombersFiredUponByFlakPictureBox.Paint += new System.Windows.Forms.PaintEventHandler(this.BombersFiredUponByFlakPictureBox_Paint);
			// 
			// FlakFirePictureBox
			// 
			this.FlakFirePictureBox.Location = new System.Drawing.Point(13, 13);
			this.FlakFirePictureBox.Name = "FlakFirePictureBox";
			this.FlakFirePictureBox.Size = new System.Drawing.Size(60, 60);
			this.FlakFirePictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.FlakFirePictureBox.TabIndex = 10;
			this.FlakFirePictureBox.TabStop = false;
			// 
			// StrategicBombingGroupBox
			// 
			this.StrategicBombingGroupBox.Controls.Add(this.numBombersFiringLabel);
			this.StrategicBombingGroupBox.Controls.Add(this.numBombHitsLabel);
			this.StrategicBombingGroupBox.Controls.Add(this.numBomberHitsPictureBox);
			this.StrategicBombingGroupBox.Controls.Add(this.numWERPsLeftAfterLabel);
			this.StrategicBombingGroupBox.Controls.Add(this.numWERPsFiredUponLabel);
			this.StrategicBombingGroupBox.Controls.Add(this.WERPsLeftPictureBox);
			this.StrategicBombingGroupBox.Controls.Add(this.WERPsFiredUponPictureBox);
			this.StrategicBombingGroupBox.Controls.Add(this.BombersFirePictureBox);
			this.StrategicBombingGroupBox.Location = new System.Drawing.Point(7, 532);
			this.StrategicBombingGroupBox.Name = "StrategicBombingGroupBox";
			this.StrategicBombingGroupBox.Size = new System.Drawing.Size(605, 79);
			this.StrategicBombingGroupBox.TabIndex = 25;
			this.StrategicBombingGroupBox.TabStop = false;
			this.StrategicBombingGroupBox.Text = "Strategic Bombing";
			this.StrategicBombingGroupBox.Visible = false;
			// 
			// numBombersFiringLabel
			// 
			this.numBombersFiringLabel.AutoSize = true;
			this.numBombersFiringLabel.BackColor = System.Drawing.Color.Transparent;
			this.numBombersFiringLabel.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.numBombersFiringLabel.Location = new System.Drawing.Point(34, 32);
			this.numBombersFiringLabel.Name = "numBombersFiringLabel";
			this.numBombersFiringLabel.Size = new System.Drawing.Size(18, 19);
			this.numBombersFiringLabel.TabIndex = 11;
			this.numBombersFiringLabel.Text = "5";
			// 
			// numBombHitsLabel
			// 
			this.numBombHitsLabel.AutoSize = true;
			this.numBombHitsLabel.BackColor = System.Drawing.Color.Yellow;
			this.numBombHitsLabel.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.numBombHitsLabel.Location = new System.Drawing.Point(284, 32);
			this.numBombHitsLabel.Name = "numBombHitsLabel";
			this.numBombHitsLabel.Size = new System.Drawing.Size(18, 19);
			this.numBombHitsLabel.TabIndex = 19;
			this.numBombHitsLabel.Text = "5";
			// 
			// numBomberHitsPictureBox
			// 
			this.numBomberHitsPictureBox.Image = global::EuropeEngulfed.NET.Properties.Resources.Hits;
			this.numBomberHitsPictureBox.Location = new System.Drawing.Point(266, 13);
			this.numBomberHitsPictureBox.Name = "numBomberHitsPictureBox";
			this.numBomberHitsPictureBox.Size = new System.Drawing.Size(60, 60);
			this.numBomberHitsPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.numBomberHitsPictureBox.TabIndex = 18;
			this.numBomberHitsPictureBox.TabStop = false;
			// 
			// numWERPsLeftAfterLabel
			// 
			this.numWERPsLeftAfterLabel.AutoSize = true;
			this.numWERPsLeftAfterLabel.BackColor = System.Drawing.Color.Transparent;
			this.numWERPsLeftAfterLabel.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.numWERPsLeftAfterLabel.Location = new System.Drawing.Point(551, 32);
			this.numWERPsLeftAfterLabel.Name = "numWERPsLeftAfterLabel";
			this.numWERPsLeftAfterLabel.Size = new System.Drawing.Size(18, 19);
			this.numWERPsLeftAfterLabel.TabIndex = 17;
			this.numWERPsLeftAfterLabel.Text = "5";
			// 
			// numWERPsFiredUponLabel
			// 
			this.numWERPsFiredUponLabel.AutoSize = true;
			this.numWERPsFiredUponLabel.BackColor = System.Drawing.Color.Transparent;
			this.numWERPsFiredUponLabel.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.numWERPsFiredUponLabel.Location = new System.Drawing.Point(107, 32);
			this.numWERPsFiredUponLabel.Name = "numWERPsFiredUponLabel";
			this.numWERPsFiredUponLabel.Size = new System.Drawing.Size(18, 19);
			this.numWERPsFiredUponLabel.TabIndex = 13;
			this.numWERPsFiredUponLabel.Text = "5";
			// 
			// WERPsLeftPictureBox
			// 
			this.WERPsLeftPictureBox.Image = global::EuropeEngulfed.NET.Properties.Resources.Industry;
			this.WERPsLeftPictureBox.Location = new System.Drawing.Point(529, 13);
			this.WERPsLeftPictureBox.Name = "WERPsLeftPictureBox";
			this.WERPsLeftPictureBox.Size = new System.Drawing.Size(60, 60);
			this.WERPsLeftPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.WERPsLeftPictureBox.TabIndex = 16;
			this.WERPsLeftPictureBox.TabStop = false;
			// 
			// WERPsFiredUponPictureBox
			// 
			this.WERPsFiredUponPictureBox.Image = global::EuropeEngulfed.NET.Properties.Resources.Industry;
			this.WERPsFiredUponPictureBox.Location = new System.Drawing.Point(85, 13);
			this.WERPsFiredUponPictureBox.Name = "WERPsFiredUponPictureBox";
			this.WERPsFiredUponPictureBox.Size = new System.Drawing.Size(60, 60);
			this.WERPsFiredUponPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.WERPsFiredUponPictureBox.TabIndex = 12;
			this.WERPsFiredUponPictureBox.TabStop = false;
			this.WERPsFiredUponPictureBox.Paint += new System.Windows.Forms.PaintEventHandler(this.WERPsFiredUponPictureBox_Paint);
			// 
			// BombersFirePictureBox
			// 
			this.BombersFirePictureBox.Location = new System.Drawing.Point(13, 13);
			this.BombersFirePictureBox.Name = "BombersFirePictureBox";
			this.BombersFirePictureBox.Size = new System.Drawing.Size(60, 60);
			this.BombersFirePictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.BombersFirePictureBox.TabIndex = 10;
			this.BombersFirePictureBox.TabStop = false;
			// 
			// ContinueAfterInterceptorFireButton
			// 
			this.ContinueAfterInterceptorFireButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ContinueAfterInterceptorFireButton.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ContinueAfterInterceptorFireButton.Location = new System.Drawing.Point(275, 383);
			this.ContinueAfterInterceptorFireButton.Name = "ContinueAfterInterceptorFireButton";
			this.ContinueAfterInterceptorFireButton.Size = new System.Drawing.Size(69, 28);
			this.ContinueAfterInterceptorFireButton.TabIndex = 26;
			this.ContinueAfterInterceptorFireButton.Text = "Continue";
			this.ContinueAfterInterceptorFireButton.UseVisualStyleBackColor = true;
			this.ContinueAfterInterceptorFireButton.Visible = false;
			this.ContinueAfterInterceptorFireButton.Click += new System.EventHandler(this.ContinueAfterInterceptorFireButton_Click);
			// 
			// ContinueAfterFlakFireButton
			// 
			this.ContinueAfterFlakFireButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ContinueAfterFlakFireButton.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ContinueAfterFlakFireButton.Location = new System.Drawing.Point(275, 502);
			this.ContinueAfterFlakFireButton.Name = "ContinueAfterFlakFireButton";
			this.ContinueAfterFlakFireButton.Size = new System.Drawing.Size(69, 28);
			this.ContinueAfterFlakFireButton.TabIndex = 27;
			this.ContinueAfterFlakFireButton.Text = "Continue";
			this.ContinueAfterFlakFireButton.UseVisualStyleBackColor = true;
			this.ContinueAfterFlakFireButton.Visible = false;
			this.ContinueAfterFlakFireButton.Click += new System.EventHandler(this.ContinueAfterFlakFireButton_Click);
			// 
			// operationOverlordCheckBox
			// 
			this.operationOverlordCheckBox.AutoSize = true;
			this.operationOverlordCheckBox.Font = new System.Drawing.Font("Century Gothic", 8.25F);
			this.operationOverlordCheckBox.Location = new System.Drawing.Point(401, 157);
			this.operationOverlordCheckBox.Name = "operationOverlordCheckBox";
			this.operationOverlordCheckBox.Size = new System.Drawing.Size(180, 20);
			this.operationOverlordCheckBox.TabIndex = 28;
			this.operationOverlordCheckBox.Text = "Support Operation Overlord";
			this.operationOverlordCheckBox.UseVisualStyleBackColor = true;
			this.operationOverlordCheckBox.CheckedChanged += new System.EventHandler(this.operationOverlordCheckBox_CheckedChanged);
			// 
			// eyeButton
			// 
			this.eyeButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.eyeButton.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.eyeButton.Image = global::EuropeEngulfed.NET.Properties.Resources.eye;
			this.eyeButton.Location = new System.Drawing.Point(592, 627);
			this.eyeButton.Name = "eyeButton";
			this.eyeButton.Size = new System.Drawing.Size(20, 18);
			this.eyeButton.TabIndex = 29;
			this.eyeButton.UseVisualStyleBackColor = true;
			this.eyeButton.Click += new System.EventHandler(this.eyeButton_Click);
			// 
			// StrategicBombingWarfareDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.ClientSize = new System.Drawing.Size(619, 657);
			this.ControlBox = false;
			this.Controls.Add(this.eyeButton);
			this.Controls.Add(this.operationOverlordCheckBox);
			this.Controls.Add(this.ContinueAfterFlakFireButton);
			this.Controls.Add(this.ContinueAfterInterceptorFireButton);
			this.Controls.Add(this.StrategicBombingGroupBox);
			this.Controls.Add(this.FlakFireGroupBox);
			this.Controls.Add(this.ContinueAfterEscortFireButton);
			this.Controls.Add(this.InterceptorsFireGroupBox);
			this.Controls.Add(this.escortsFireGroupBox);
			this.Controls.Add(this.StrategicBombingButton);
			this.Controls.Add(this.strategicWarfareGroupBox);
			this.Controls.Add(this.StrategicWarfareDialogTitleLabel);
			this.Controls.Add(this.closeButton);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "StrategicBombingWarfareDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.strategicWarfareGroupBox.ResumeLayout(false);
			this.strategicWarfareGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.WERPPictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.FlakPictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.InterceptorsPictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.EscortsPictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.BombersPictureBox)).EndInit();
			this.escortsFireGroupBox.ResumeLayout(false);
			this.escortsFireGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numExchangesPictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numHitsPictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.InterceptorsLeftPictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.interceptorFiredUponPictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.EscortFireResultPictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.EscortFirePictureBox)).EndInit();
			this.InterceptorsFireGroupBox.ResumeLayout(false);
			this.InterceptorsFireGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numInterceptorExchangesPictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numInterceptorHitsPictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.BombersLeftFromInterceptorFirePictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.BombersFiredUponPictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.InterceptorsLeftFromInterceptorFirePictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.InterceptorsFirePictureBox)).EndInit();
			this.FlakFireGroupBox.ResumeLayout(false);
			this.FlakFireGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numFlakHitsPictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.BombersLeftFromFlakFirePictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.BombersFiredUponByFlakPictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.FlakFirePictureBox)).EndInit();
			this.StrategicBombingGroupBox.ResumeLayout(false);
			this.StrategicBombingGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numBomberHitsPictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.WERPsLeftPictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.WERPsFiredUponPictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.BombersFirePictureBox)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		#endregion
		#endregion

		/// <summary>
		/// Main class constructor to be used when the player is about to go about doing strategic bombing
		/// </summary>
		/// <param name="player">Player who is doing the strategic bombing</param>
		/// <param name="currentGame">Current game that displays this dialog</param>
		/// <param name="originalWesternAlliedBombers">Original number of Western Allied bombers</param>
		/// <param name="originalWesternAlliedFighters">Original number of Western Allied fighters</param>
		/// <param name="WesternAlliedFlak">Number of Western Allied flak</param>
		/// <param name="originalGermanBombers">Original number of German bombers</param>
		/// <param name="originalGermanFighters">Original number of German fighters</param>
		/// <param name="GermanFlak">Number of German flak</param>
		/// <param name="targetedWERPProduction">Number of the bombed enemy's WERP production units</param>
		/// <param name="currentWesternWeather">Current western weather</param>
		/// <param name="currentGameDate">Current game date</param>
		/// <param name="currentGamePhase">Current game phase</param>
		/// <param name="upgradedEscorts">If the Western Allies can upgrade their escorts</param>
		/// <param name="upgradeBombers">If the Western Allies can upgrade their bombers</param>
		/// <param name="lastTurnOperationOverlordLaunched">If Operation Overlord was launched last turn</param>
		/// <param name="r">Random number generator used for the dice rolls</param>
		public StrategicBombingWarfareDialog(GameController.playerType player, GameController currentGame, uint originalWesternAlliedBombers, uint originalWesternAlliedFighters, uint WesternAlliedFlak, uint originalGermanBombers, uint originalGermanFighters, uint GermanFlak, uint targetedWERPProduction, GameState.Weather currentWesternWeather, GameTurn.GameDate currentGameDate, GameTurn.GamePhase currentGamePhase, bool upgradedEscorts, bool upgradeBombers, bool lastTurnOperationOverlordLaunched, Random r) {
			// Loads the target bitmap from the resources embedded in the running assembly; white
			// pixels become transparent so the unit image shows through the crosshairs.
			Assembly myAssembly = Assembly.GetExecutingAssembly();
        Stream myStream = myAssembly.GetManifestResourceStream("EuropeEngulfed.NET.Resources.Target.bmp");
        crossHairs = (Bitmap)Bitmap.FromStream(myStream);
        crossHairs.MakeTransparent(Color.White);
        myStream.Dispose();

			// All counts are stored before InitializeComponent so that later handlers can read
			// them; the controls themselves exist only after that call.
			this.originalWesternAlliedBombers = originalWesternAlliedBombers;
			this.originalWesternAlliedFighters = originalWesternAlliedFighters;
			this.WesternAlliedFlak = WesternAlliedFlak;
			this.originalGermanBombers = originalGermanBombers;
			this.originalGermanFighters = originalGermanFighters;
			this.GermanFlak = GermanFlak;
			this.targetedWERPProduction = targetedWERPProduction;
			this.currentWesternWeather = currentWesternWeather;
			this.currentGameDate = currentGameDate;
			this.player = player;
			this.currentGame = currentGame;
			this.currentGamePhase = currentGamePhase;
			this.r = r;

			// Every control field is null until this runs, so all the image and label setup below
			// must come after it.
			InitializeComponent();

			// An Allied raid uses Western Allied bombers and fighters as the attackers, with
			// German fighters and flak as the defenders. An Axis raid swaps the two sides.
			if(player == GameController.playerType.AlliedPlayer) {
				this.upgradedEscorts = upgradedEscorts;
				this.upgradeBombers = upgradeBombers;

				// Overlord support is offered only when Allied fighters are at least twice the
				// German fighters and it was not launched last turn. For example, 6 against 3
				// passes (6 >= 6), but 5 against 3 hides the box.
				if(originalWesternAlliedFighters >= originalGermanFighters * 2 && !lastTurnOperationOverlordLaunched) {
					operationOverlordCheckBox.Enabled = true;
				}
				else {
					// Hiding and unchecking the box means GetListOfMoves never marks the result as
					// Operation Overlord.
					operationOverlordCheckBox.Visible = false;
					operationOverlordCheckBox.Checked = false;
				}

				// Top row, left to right: attacking bombers, attacking escorts, defending
				// interceptors, defending flak, then the targeted WERP count.
				BombersPictureBox.Image = PlayingPieceGraphics.GetWesternAlliedBomberImage();
				numberBombersLabel.Text = originalWesternAlliedBombers.ToString();

				EscortsPictureBox.Image = PlayingPieceGraphics.GetWesternAlliedFighterImage();
				numberEscortsLabel.Text = originalWesternAlliedFighters.ToString();

				InterceptorsPictureBox.Image = PlayingPieceGraphics.GetGermanFighterImage();
				numberInterceptorsLabel.Text = originalGermanFighters.ToString();

				FlakPictureBox.Image = PlayingPieceGraphics.GetGermanFlakImage();
				numberFlakLabel.Text = GermanFlak.ToString();

				numberWERPSLabel.Text = targetedWERPProduction.ToString();
			}
			else {
				// The Axis can never support Overlord, so the box is hidden and unchecked.
				operationOverlordCheckBox.Visible = false;
				operationOverlordCheckBox.Checked = false;

				BombersPictureBox.Image = PlayingPieceGraphics.GetGermanBomberImage();
				numberBombersLabel.Text = originalGermanBombers.ToString();

				EscortsPictureBox.Image = PlayingPieceGraphics.GetGermanFighterImage();
				numberEscortsLabel.Text = originalGermanFighters.ToString();

				InterceptorsPictureBox.Image = PlayingPieceGraphics.GetWesternAlliedFighterImage();
				numberInterceptorsLabel.Text = originalWesternAlliedFighters.ToString();

				FlakPictureBox.Image = PlayingPieceGraphics.GetWesternAlliedFlakImage();
				numberFlakLabel.Text = WesternAlliedFlak.ToString();

				numberWERPSLabel.Text = targetedWERPProduction.ToString();
			}
		}

		/// <summary>
		/// Alternative class constructor used mainly for display of results of the strategic bombing
		/// </summary>
		/// <param name="player">Player who is doing the strategic bombing</param>
		/// <param name="currentGame">Current game that displays this dialog</param>
		/// <param name="originalWesternAlliedBombers">Original number of Western Allied bombers</param>
		/// <param name="originalWesternAlliedFighters">Original number of Western Allied fighters</param>
		/// <param name="WesternAlliedFlak">Number of Western Allied flak</param>
		/// <param name="originalGermanBombers">Original number of German bombers</param>
		/// <param name="originalGermanFighters">Original number of German fighters</param>
		/// <param name="GermanFlak">Number of German flak</param>
		/// <param name="targetedWERPProduction">Number of the bombed enemy's WERP production units</param>
		/// <param name="currentWesternWeather">Current western weather</param>
		/// <param name="currentGameDate">Current game date</param>
		/// <param name="currentGamePhase">Current game phase</param>
		/// <param name="upgradedEscorts">If the Western Allies can upgrade their escorts</param>
		/// <param name="upgradeBombers">If the Western Allies can upgrade their bombers</param>
		/// <param name="operationOverlord">If Operation Overlord is to be supported</param>
		/// <param name="numEscortsShotDown">Number of escorts shot down</param>
		/// <param name="numInterceptorsShotDownByEscorts">Number of interceptors shot down by escorts</param>
		/// <param name="numInterceptorsShotDownByBombers">Number of interceptors shot down by bombers</param>
		/// <param name="numBombersShotDownByInterceptors">Number of bombers shot down by interceptors</param>
		/// <param name="numBombersShotDownByFlak">Number of bombers shot down by flak</param>
		/// <param name="numStrategicBombHits">Number of strategic bomb hits</param>
		public StrategicBombingWarfareDialog(GameController.playerType player, GameController currentGame, uint originalWesternAlliedBombers, uint originalWesternAlliedFighters, uint WesternAlliedFlak, uint originalGermanBombers, uint originalGermanFighters, uint GermanFlak, uint targetedWERPProduction, GameState.Weather currentWesternWeather, GameTurn.GameDate currentGameDate, GameTurn.GamePhase currentGamePhase, bool upgradedEscorts, bool upgradeBombers, bool operationOverlord, int numEscortsShotDown, int numInterceptorsShotDownByEscorts, int numInterceptorsShotDownByBombers, int numBombersShotDownByInterceptors, int numBombersShotDownByFlak, int numStrategicBombHits) {
			// Replay constructor: it loads the same crosshair bitmap but never assigns the random
			// generator, because all results arrive as arguments.
			Assembly myAssembly = Assembly.GetExecutingAssembly();
        Stream myStream = myAssembly.GetManifestResourceStream("EuropeEngulfed.NET.Resources.Target.bmp");
        crossHairs = (Bitmap)Bitmap.FromStream(myStream);
        crossHairs.MakeTransparent(Color.White);
        myStream.Dispose();

			this.originalWesternAlliedBombers = originalWesternAlliedBombers;
			this.originalWesternAlliedFighters = originalWesternAlliedFighters;
			this.WesternAlliedFlak = WesternAlliedFlak;
			this.originalGermanBombers = originalGermanBombers;
			this.originalGermanFighters = originalGermanFighters;
			this.GermanFlak = GermanFlak;
			this.targetedWERPProduction = targetedWERPProduction;
			this.currentWesternWeather = currentWesternWeather;
			this.currentGameDate = currentGameDate;
			this.player = player;
			this.currentGame = currentGame;
			this.currentGamePhase = currentGamePhase;

			InitializeComponent();

			// Hiding the bombing button keeps any stage from being resolved again, since the
			// results shown here are fixed.
			StrategicBombingButton.Enabled = false;
			StrategicBombingButton.Visible = false;

			if(player == GameController.playerType.AlliedPlayer) {
				this.upgradedEscorts = upgradedEscorts;
				this.upgradeBombers = upgradeBombers;

				// The box is only a read-only record here. Setting Checked to true fires the
				// CheckedChanged handler, which swaps the target images to railcars. When the flag
				// is false, the box keeps its designer state: visible and unchecked.
				operationOverlordCheckBox.Enabled = false;
				if(operationOverlord) {
					operationOverlordCheckBox.Visible = true;
					operationOverlordCheckBox.Checked = true;
				}

				BombersPictureBox.Image = PlayingPieceGraphics.GetWesternAlliedBomberImage();
				numberBombersLabel.Text = originalWesternAlliedBombers.ToString();

				EscortsPictureBox.Image = PlayingPieceGraphics.GetWesternAlliedFighterImage();
				numberEscortsLabel.Text = originalWesternAlliedFighters.ToString();

				InterceptorsPictureBox.Image = PlayingPieceGraphics.GetGermanFighterImage();
				numberInterceptorsLabel.Text = originalGermanFighters.ToString();

				FlakPictureBox.Image = PlayingPieceGraphics.GetGermanFlakImage();
				numberFlakLabel.Text = GermanFlak.ToString();

				numberWERPSLabel.Text = targetedWERPProduction.ToString();

				EscortFirePictureBox.Image = PlayingPieceGraphics.GetWesternAlliedFighterImage();
				EscortFireResultPictureBox.Image = PlayingPieceGraphics.GetWesternAlliedFighterImage();
				numberOfEscortsFireLabel.Text = originalWesternAlliedFighters.ToString();
				// A uint minus an int is worked out as a long in C#, so the label shows a plain
				// difference. For example, 10 escorts with 3 shot down shows 7.
				numEscortsLeftLabel.Text = (originalWesternAlliedFighters - numEscortsShotDown).ToString();
				interceptorFiredUponPictureBox.Image = PlayingPieceGraphics.GetGermanFighterImage();
				InterceptorsLeftPictureBox.Image = PlayingPieceGraphics.GetGermanFighterImage();
				numInterceptorFiredUponLabel.Text = originalGermanFighters.ToString();
				numInterceptorsLeftLabel.Text = (originalGermanFighters - numInterceptorsShotDownByEscorts).ToString();

				InterceptorsFirePictureBox.Image = PlayingPieceGraphics.GetGermanFighterImage();
				InterceptorsLeftFromInterceptorFirePictureBox.Image = PlayingPieceGraphics.GetGermanFighterImage();
				// Interceptors that reach the bombers are those that survived the escorts; the
				// left-over count also removes those lost to the bombers' return fire.
				numInterceptorFiringLabel.Text = (originalGermanFighters - numInterceptorsShotDownByEscorts).ToString();
				numInterceptorsLeftFromFireLabel.Text = (originalGermanFighters - numInterceptorsShotDownByEscorts - numInterceptorsShotDownByBombers).ToString();
				BombersFiredUponPictureBox.Image = PlayingPieceGraphics.GetWesternAlliedBomberImage();
				BombersLeftFromInterceptorFirePictureBox.Image = PlayingPieceGraphics.GetWesternAlliedBomberImage();
				numBombersFiredUponLabel.Text = originalWesternAlliedBombers.ToString();
				numBombersLeftAfterInterceptorFireLabel.Text = (originalWesternAlliedBombers - numBombersShotDownByInterceptors).ToString();

				FlakFirePictureBox.Image = PlayingPieceGraphics.GetGermanFlakImage();
				numFlakFiringLabel.Text = GermanFlak.ToString();
				BombersFiredUponByFlakPictureBox.Image = PlayingPieceGraphics.GetWesternAlliedBomberImage();
				BombersLeftFromFlakFirePictureBox.Image = PlayingPieceGraphics.GetWesternAlliedBomberImage();
				// Flak fires only at bombers that survived the interceptors, and the bombing stage
				// uses those left after flak as well.
				numBombersFiredUponByFlakLabel.Text = (originalWesternAlliedBombers - numBombersShotDownByInterceptors).ToString();
				numBombersLeftAfterFlakFireLabel.Text = (originalWesternAlliedBombers - numBombersShotDownByInterceptors - numBombersShotDownByFlak).ToString();

				BombersFirePictureBox.Image = PlayingPieceGraphics.GetWesternAlliedBomberImage();
				numBombersFiringLabel.Text = (originalWesternAlliedBombers - numBombersShotDownByInterceptors - numBombersShotDownByFlak).ToString();
				// With Overlord support, the WERP fired-upon and left labels are blank even though
				// the hit count is still shown.
				if(operationOverlordCheckBox.Checked)
					numWERPsFiredUponLabel.Text = "";
				else
					numWERPsFiredUponLabel.Text = targetedWERPProduction.ToString();

				if(operationOverlordCheckBox.Checked)
					numWERPsLeftAfterLabel.Text = "";
				else
					numWERPsLeftAfterLabel.Text = (targetedWERPProduction - numStrategicBombHits).ToString();
			}
			else {
				operationOverlordCheckBox.Visible = false;
				operationOverlordCheckBox.Checked = false;

				BombersPictureBox.Image = PlayingPieceGraphics.GetGermanBomberImage();
				numberBombersLabel.Text = originalGermanBombers.ToString();

				EscortsPictureBox.Image = PlayingPieceGraphics.GetGermanFighterImage();
				numberEscortsLabel.Text = originalGermanFighters.ToString();

				InterceptorsPictureBox.Image = PlayingPieceGraphics.GetWesternAlliedFighterImage();
				numberInterceptorsLabel.Text = originalWesternAlliedFighters.ToString();

				FlakPictureBox.Image = PlayingPieceGraphics.GetWesternAlliedFlakImage();
				numberFlakLabel.Text = WesternAlliedFlak.ToString();

				numberWERPSLabel.Text = targetedWERPProduction.ToString();

				EscortFirePictureBox.Image = PlayingPieceGraphics.GetGermanFighterImage();
				EscortFireResultPictureBox.Image = PlayingPieceGraphics.GetGermanFighterImage();
				numberOfEscortsFireLabel.Text = originalGermanFighters.ToString();
				numEscortsLeftLabel.Text = (originalGermanFighters - numEscortsShotDown).ToString();
				interceptorFiredUponPictureBox.Image = PlayingPieceGraphics.GetWesternAlliedFighterImage();
				InterceptorsLeftPictureBox.Image = PlayingPieceGraphics.GetWesternAlliedFighterImage();
				numInterceptorFiredUponLabel.Text = originalWesternAlliedFighters.ToString();
				numInterceptorsLeftLabel.Text = (originalWesternAlliedFighters - numInterceptorsShotDownByEscorts).ToString();

				InterceptorsFirePictureBox.Image = PlayingPieceGraphics.GetWesternAlliedFighterImage();
				InterceptorsLeftFromInterceptorFirePictureBox.Image = PlayingPieceGraphics.GetWesternAlliedFighterImage();
				numInterceptorFiringLabel.Text = (originalWesternAlliedFighters - numInterceptorsShotDownByEscorts).ToString();
				// For an Axis raid, bomber return fire is never resolved, so the Allied
				// interceptors' left count equals their firing count.
				numInterceptorsLeftFromFireLabel.Text = (originalWesternAlliedFighters - numInterceptorsShotDownByEscorts).ToString();
				BombersFiredUponPictureBox.Image = PlayingPieceGraphics.GetGermanBomberImage();
				BombersLeftFromInterceptorFirePictureBox.Image = PlayingPieceGraphics.GetGermanBomberImage();
				numBombersFiredUponLabel.Text = originalGermanBombers.ToString();
				numBombersLeftAfterInterceptorFireLabel.Text = (originalGermanBombers - numBombersShotDownByInterceptors).ToString();

				FlakFirePictureBox.Image = PlayingPieceGraphics.GetWesternAlliedFlakImage();
				numFlakFiringLabel.Text = WesternAlliedFlak.ToString();
				BombersFiredUponByFlakPictureBox.Image = PlayingPieceGraphics.GetGermanBomberImage();
				BombersLeftFromFlakFirePictureBox.Image = PlayingPieceGraphics.GetGermanBomberImage();
				numBombersFiredUponByFlakLabel.Text = (originalGermanBombers - numBombersShotDownByInterceptors).ToString();
				numBombersLeftAfterFlakFireLabel.Text = (originalGermanBombers - numBombersShotDownByInterceptors - numBombersShotDownByFlak).ToString();

				BombersFirePictureBox.Image = PlayingPieceGraphics.GetGermanBomberImage();
				numBombersFiringLabel.Text = (originalGermanBombers - numBombersShotDownByInterceptors - numBombersShotDownByFlak).ToString();
				numWERPsFiredUponLabel.Text = targetedWERPProduction.ToString();
				numWERPsLeftAfterLabel.Text = (targetedWERPProduction - numStrategicBombHits).ToString();
			}

			// Hits label is interceptor losses minus escort losses, so exchanged pairs are left
			// out. For example, 3 interceptors lost and 2 escorts lost shows 1 hit and 2
			// exchanges.
			numEscortsHitsLabel.Text = (numInterceptorsShotDownByEscorts - numEscortsShotDown).ToString();
			numEscortsExchangeLabel.Text = numEscortsShotDown.ToString();
			escortsFireGroupBox.Visible = true;

			// Same layout for interceptor fire: bombers lost minus interceptors lost to the
			// bombers gives the net hits, and the exchange label shows the interceptors lost.
			numInterceptorsHitsLabel.Text = (numBombersShotDownByInterceptors - numInterceptorsShotDownByBombers).ToString();
			numInterceptorsExchangeLabel.Text = numInterceptorsShotDownByBombers.ToString();
			InterceptorsFireGroupBox.Visible = true;

			numFlakHitsLabel.Text = numBombersShotDownByFlak.ToString();
			FlakFireGroupBox.Visible = true;
			// All four stages are shown at once, so the flak Continue button is disabled; Close
			// stays the way out.
			ContinueAfterFlakFireButton.Enabled = false;

			numBombHitsLabel.Text = numStrategicBombHits.ToString();
			StrategicBombingGroupBox.Visible = true;
			
			closeButton.Enabled = true;
		}

		/// <summary>
		/// Paints the weather inside the strategic warfare group box
		/// </summary>
		/// <param name="sender">Object that fired the event</param>
		/// <param name="e">Event arguments</param>
		private void strategicWarfareGroupBox_Paint(object sender, PaintEventArgs e) {
			// The marker is painted at a fixed point in the empty area left of the bombers
			// picture, which starts at x = 123.
			PlayingPieceGraphics.PaintWeatherMarker(e.Graphics, currentWesternWeather, new Point(45,60));
		}

		/// <summary>
		/// Figures out the result of the escorts firing and assigns the proper values to the appropriate variables
		/// </summary>
		private void ResolveEscortsFire() {
			// Upgraded escorts are set only for an Allied raid. Here each Allied escort rolls a
			// die: a 6 downs one interceptor for free, and a 5 is an exchange that costs one
			// escort and one interceptor.
			if (upgradedEscorts) {
				int numEscortsHits = 0;
        int numEscortsMisses = 0;
        // Despite its name, this local starts as the escort count and ends as the escorts still
        // flying.
        int numInterceptorsPostEscortFireRemaining = (int)originalWesternAlliedFighters;
        int numberOfInterceptorsFiringPriorToBombers = (int)originalGermanFighters;

        // determine outcomes of fighter fight
        for(uint iFlight = 0; iFlight < numInterceptorsPostEscortFireRemaining; iFlight++) {
          // r.Next(6) gives 0 to 5, so adding 1 makes a normal die roll of 1 to 6.
          uint escortResult = (uint)r.Next(6) + 1;
          if(escortResult == 6)
            numEscortsHits++;
          else if(escortResult == 5)
            numEscortsMisses++;
        }

				// determine outcomes of escorts firing... casualties and loss of interceptors
				numberOfInterceptorsFiringPriorToBombers = Math.Max(0, numberOfInterceptorsFiringPriorToBombers - numEscortsHits);
				
				// 'upgraded escort fire' casualties
        numEscortsMisses = Math.Min(numberOfInterceptorsFiringPriorToBombers, numEscortsMisses);

				// determine number of losses
				numberOfInterceptorsFiringPriorToBombers = Math.Max(0, numberOfInterceptorsFiringPriorToBombers - numEscortsMisses);
				// Exchanges are first capped at the interceptors left after the free hits. For
				// example, 4 escorts against 3 interceptors rolling 6,5,5,2 gives 1 hit and 2
				// exchanges: interceptors go 3 to 2 to 0 and escorts go 4 to 2.
				numInterceptorsPostEscortFireRemaining = Math.Max(0, numInterceptorsPostEscortFireRemaining - numEscortsMisses);

				// assign number of unit losses to global variables
				numEscortsShotDown = (int)(originalWesternAlliedFighters - numInterceptorsPostEscortFireRemaining);
				// Losses come from the start counts minus what is left, so that example records 2
				// escorts and 3 interceptors shot down.
				numInterceptorsShotDownByEscorts = (int)(originalGermanFighters - numberOfInterceptorsFiringPriorToBombers);
			}
			// if escorts are not upgraded, either escorts are in for the kill and stay in with the bombers or interceptors are in for the kill
			else {
				// Without upgrades, each 6 rolled by the attacking side's fighters costs one
				// fighter on each side.
				uint numberOfAggressorUnits;
				uint numberOfDefenderUnits;
				// escorts are going after the interceptors only... loses come out of interceptors
				if(player == GameController.playerType.AxisPlayer) {
					numberOfAggressorUnits = originalGermanFighters;
					numberOfDefenderUnits = originalWesternAlliedFighters;
				}
				// escorts are going after interceptors and something might happen with the bombers too
				else {
					numberOfAggressorUnits = originalWesternAlliedFighters;
					numberOfDefenderUnits = originalGermanFighters;
				}

				// The loop stops once the defender's losses reach its fighter count. For example,
				// 5 escorts against 2 interceptors rolling 6,6 stops after the second roll with 2
				// lost on each side.
				for(int i = 0; i < numberOfAggressorUnits; i++) {
          uint escortResult = (uint)r.Next(6) + 1;
          if(escortResult == 6) {
						numEscortsShotDown++;
						numInterceptorsShotDownByEscorts++;
					}
					// This check runs after every roll, hit or not, so the loop can end early even
					// after a miss.
					if(numInterceptorsShotDownByEscorts >= numberOfDefenderUnits)
						break;
				}
			}
		}

		/// <summary>
		/// Figures out if interception is to be resolved
		/// </summary>
		/// <returns>True if interception is to be resolved; false otherwise</returns>
		private bool InterceptionToBeResolved() {
			// allied player launched strategic bombing and the axis has interceptors, or...
			if((player == GameController.playerType.AlliedPlayer && originalGermanFighters > 0) ||
				// axis player launched strategic bombing and the allies have interceptors
				player == GameController.playerType.AxisPlayer && originalWesternAlliedFighters > 0) {
				// The defending side, not the bomber, is passed to the game controller, and its
				// answer decides whether the escort and interceptor stages happen at all.
				return currentGame.DetermineStrategicWarInterception(player == GameController.playerType.AlliedPlayer ? GameController.playerType.AxisPlayer : GameController.playerType.AlliedPlayer);
			}
			// no interceptors to oppose the bombers
			else
				return false;
		}

		/// <summary>
		/// Does the strategic bombing
		/// </summary>
		/// <param name="sender">Object that fired the event</param>
		/// <param name="e">Event arguments</param>
		private void StrategicBombingButton_Click(object sender, EventArgs e) {
			// Both flags are set before any dice, so GetListOfMoves reports the raid even if
			// interception is skipped.
			stratBombingDone = true;
			// Disabling the eye button removes the Cancel exit once the raid starts, so a raid
			// already begun can only end through Close with an OK result.
			eyeButton.Enabled = false;
			// If interception activity happens, then do things like normal
			if(InterceptionToBeResolved()) {
				// Recorded so that GetListOfMoves adds a DoFighterIntercept move.
				interceptionDone = true;

				// Escort results must be set before these labels are filled and before
				// ResolveInterceptorFire, which reads numInterceptorsShotDownByEscorts.
				ResolveEscortsFire();

				#region Set Up Display For Escort Fire
				if(player == GameController.playerType.AlliedPlayer) {
					EscortFirePictureBox.Image = PlayingPieceGraphics.GetWesternAlliedFighterImage();
					EscortFireResultPictureBox.Image = PlayingPieceGraphics.GetWesternAlliedFighterImage();
					numberOfEscortsFireLabel.Text = originalWesternAlliedFighters.ToString();
					numEscortsLeftLabel.Text = (originalWesternAlliedFighters - numEscortsShotDown).ToString();
					interceptorFiredUponPictureBox.Image = PlayingPieceGraphics.GetGermanFighterImage();
					InterceptorsLeftPictureBox.Image = PlayingPieceGraphics.GetGermanFighterImage();
					numInterceptorFiredUponLabel.Text = originalGermanFighters.ToString();
					numInterceptorsLeftLabel.Text = (originalGermanFighters - numInterceptorsShotDownByEscorts).ToString();
				}
				else {
					EscortFirePictureBox.Image = PlayingPieceGraphics.GetGermanFighterImage();
					EscortFireResultPictureBox.Image = PlayingPieceGraphics.GetGermanFighterImage();
					numberOfEscortsFireLabel.Text = originalGermanFighters.ToString();
					numEscortsLeftLabel.Text = (originalGermanFighters - numEscortsShotDown).ToString();
					interceptorFiredUponPictureBox.Image = PlayingPieceGraphics.GetWesternAlliedFighterImage();
					InterceptorsLeftPictureBox.Image = PlayingPieceGraphics.GetWesternAlliedFighterImage();
					numInterceptorFiredUponLabel.Text = originalWesternAlliedFighters.ToString();
					numInterceptorsLeftLabel.Text = (originalWesternAlliedFighters - numInterceptorsShotDownByEscorts).ToString();
				}

				// Net hits exclude exchanges; in the non-upgraded path both counters rise
				// together, so this shows 0 and every loss appears as an exchange.
				numEscortsHitsLabel.Text = (numInterceptorsShotDownByEscorts - numEscortsShotDown).ToString();
				numEscortsExchangeLabel.Text = numEscortsShotDown.ToString();
				escortsFireGroupBox.Visible = true;

				// Close stays disabled until the bombing stage is shown, so the dialog cannot
				// return with only part of the results.
				closeButton.Enabled = false;
				StrategicBombingButton.Enabled = false;
				ContinueAfterEscortFireButton.Visible = true;
				#endregion
			}
			// skip to flak fire section
			else {
				// With no interception, the escort and interceptor stages are skipped and the flak
				// fires at once; as in the branch above, the button and Close wait for the results.
				closeButton.Enabled = false;
				// Without interception, numBombersShotDownByInterceptors is still zero, so flak
				// fires at the full bomber count.
				StrategicBombingButton.Enabled = false;
				// Flak must be resolved before DoFlakFire, which only fills in labels from the
				// counters.
				ResolveFlakFire();
				DoFlakFire();
			}
		} // end StrategicBombingButton_Click

		/// <summary>
		/// Figures out the result of the interceptor fire on the bombers
		/// </summary>
		private void ResolveInterceptorFire() {
			// In an Allied raid, German interceptors that survived the escorts fire at the Allied
			// bombers. A 6 always hits; a 5 hits unless the bombers are upgraded, in which case it
			// is an exchange that downs one bomber and one interceptor.
			if(player == GameController.playerType.AlliedPlayer) {
        int numInterceptorsHits = 0;
        int numInterceptorsMisses = 0;
        // This count depends on ResolveEscortsFire having already run.
        int numberOfInterceptorsFiringAtBombersPriorToFlak = (int)originalGermanFighters - numInterceptorsShotDownByEscorts;
			  int numBombersRemaining = (int)originalWesternAlliedBombers;

        // determine outcomes of fighter fight
        for(int iFlight = 0; iFlight < numberOfInterceptorsFiringAtBombersPriorToFlak; iFlight++) {
          uint interceptorResult = (uint)r.Next(6) + 1;
          if(interceptorResult == 6) {
            numInterceptorsHits++;
          }
          else if(interceptorResult == 5) {
            if(upgradeBombers) {
              numInterceptorsMisses++; // interceptors miss
            }
            else {
              numInterceptorsHits++;  // interceptors hit
            }
          }
        }

				// determine number of losses
				numBombersRemaining = Math.Max(0, numBombersRemaining - numInterceptorsHits);
				
				// (upgraded bomber) casualities
        numInterceptorsMisses = Math.Min(numBombersRemaining, numInterceptorsMisses);

            // determine number of losses
				numBombersRemaining = Math.Max(0, numBombersRemaining - numInterceptorsMisses);
				// Example: 3 interceptors, 4 upgraded bombers, rolls 6,5,1. That gives 1 hit and 1
				// exchange, so bombers go 4 to 3 to 2 and interceptors go 3 to 2.
				numberOfInterceptorsFiringAtBombersPriorToFlak = Math.Max(0, numberOfInterceptorsFiringAtBombersPriorToFlak - numInterceptorsMisses);

				// assign number of unit losses to global variables
				numBombersShotDownByInterceptors = (int)((int)originalWesternAlliedBombers - numBombersRemaining);
				// The interceptors lost to the bombers are whatever is missing after the escort
				// losses, which is 1 in the example above.
				numInterceptorsShotDownByBombers = (int)((int)originalGermanFighters - numInterceptorsShotDownByEscorts - numberOfInterceptorsFiringAtBombersPriorToFlak);
			}
			else {
				// In an Axis raid, Allied interceptors that survived the German escorts fire at
				// German bombers. A 5 or a 6 downs one bomber, and there are no exchanges.
				uint numberOfInterceptorsAtBombers = (uint)((int)originalWesternAlliedFighters - numInterceptorsShotDownByEscorts);
				for(int i = 0; i < numberOfInterceptorsAtBombers; i++) {
          uint interceptorResult = (uint)r.Next(6) + 1;
          if(interceptorResult == 6 || interceptorResult == 5) {
            numBombersShotDownByInterceptors++;
          }
        }

				// Hits beyond the bomber count are discarded. For example, 4 interceptors rolling
				// 6,5,5,6 against 3 bombers records 3.
				if(numBombersShotDownByInterceptors > originalGermanBombers)
					numBombersShotDownByInterceptors = (int)originalGermanBombers;
			}
		} // end ResolveInterceptorFire method

		/// <summary>
		/// Continues the strategic bombing after the escort fire is done
		/// </summary>
		/// <param name="sender">Object that fired the event</param>
		/// <param name="e">Event arguments</param>
		private void ContinueAfterEscortFireButton_Click(object sender, EventArgs e) {
			// This must follow the escort stage, because ResolveInterceptorFire reads the escort
			// losses.
			ResolveInterceptorFire();

			#region Setup Display For Interceptor Fire
			if(player == GameController.playerType.AlliedPlayer) {
				InterceptorsFirePictureBox.Image = PlayingPieceGraphics.GetGermanFighterImage();
				InterceptorsLeftFromInterceptorFirePictureBox.Image = PlayingPieceGraphics.GetGermanFighterImage();
				numInterceptorFiringLabel.Text = (originalGermanFighters - numInterceptorsShotDownByEscorts).ToString();
				numInterceptorsLeftFromFireLabel.Text = (originalGermanFighters - numInterceptorsShotDownByEscorts - numInterceptorsShotDownByBombers).ToString();

				BombersFiredUponPictureBox.Image = PlayingPieceGraphics.GetWesternAlliedBomberImage();
				BombersLeftFromInterceptorFirePictureBox.Image = PlayingPieceGraphics.GetWesternAlliedBomberImage();
				numBombersFiredUponLabel.Text = originalWesternAlliedBombers.ToString();
				numBombersLeftAfterInterceptorFireLabel.Text = (originalWesternAlliedBombers - numBombersShotDownByInterceptors).ToString();
			}
			else {
				InterceptorsFirePictureBox.Image = PlayingPieceGraphics.GetWesternAlliedFighterImage();
				InterceptorsLeftFromInterceptorFirePictureBox.Image = PlayingPieceGraphics.GetWesternAlliedFighterImage();
				numInterceptorFiringLabel.Text = (originalWesternAlliedFighters - numInterceptorsShotDownByEscorts).ToString();
				numInterceptorsLeftFromFireLabel.Text = (originalWesternAlliedFighters - numInterceptorsShotDownByEscorts).ToString();

				BombersFiredUponPictureBox.Image = PlayingPieceGraphics.GetGermanBomberImage();
				BombersLeftFromInterceptorFirePictureBox.Image = PlayingPieceGraphics.GetGermanBomberImage();
				numBombersFiredUponLabel.Text = originalGermanBombers.ToString();
				numBombersLeftAfterInterceptorFireLabel.Text = (originalGermanBombers - numBombersShotDownByInterceptors).ToString();
			}

			// Net hits are bombers lost minus interceptors lost to return fire; for an Axis raid
			// the second count stays zero.
			numInterceptorsHitsLabel.Text = (numBombersShotDownByInterceptors - numInterceptorsShotDownByBombers).ToString();
			numInterceptorsExchangeLabel.Text = numInterceptorsShotDownByBombers.ToString();
			InterceptorsFireGroupBox.Visible = true;
			// Disabling the button keeps the interceptor stage from being resolved a second time,
			// which would change the loss counters.
			ContinueAfterEscortFireButton.Enabled = false;
			ContinueAfterInterceptorFireButton.Visible = true;
			#endregion
		}

		/// <summary>
		/// Figures out the result of flak firing at the bombers
		/// </summary>
		private void ResolveFlakFire() {
			// Flak rolls depend on how many flak the defender has and how many bombers survived
			// the interceptors.
			int numberOfFlakRolls = 0;
			uint numberOfFlak = 0;
			int numberOfBombersFlakFiredAt = 0;

			// Figure out how many flak
			if(player == GameController.playerType.AlliedPlayer) {
				numberOfFlak = GermanFlak;
				// Interceptor losses are zero here when interception was skipped, so flak sees
				// every bomber.
				numberOfBombersFlakFiredAt = (int)originalWesternAlliedBombers - numBombersShotDownByInterceptors;
			}
			else {
				numberOfFlak = WesternAlliedFlak;
				numberOfBombersFlakFiredAt = (int)originalGermanBombers - numBombersShotDownByInterceptors;
			}

			// Determine how many times flak should be rolled
			switch(numberOfFlak) {
				// One flak gives one roll per 5 bombers, two give one per 4, three one per 3, and
				// four one per 2, with integer division. For example, 2 flak against 11 bombers
				// gives 11 / 4 = 2 rolls. Any other flak value leaves the count at zero.
				case 0:
					numberOfFlakRolls = 0;
					break;
				case 1:
					numberOfFlakRolls = numberOfBombersFlakFiredAt / 5;
					break;
				case 2:
					numberOfFlakRolls = numberOfBombersFlakFiredAt / 4;
					break;
				case 3:
					numberOfFlakRolls = numberOfBombersFlakFiredAt / 3;
					break;
				case 4:
					numberOfFlakRolls = numberOfBombersFlakFiredAt / 2;
					break;
				default:
					break;
      }

      // Each roll of 6 downs one bomber.
      for(int bomberShots = 0; bomberShots < numberOfFlakRolls; bomberShots++) {
        uint flakHitChance = (uint)r.Next(6) + 1;

        if(flakHitChance == 6) {
          numBombersShotDownByFlak++;
        }

				// Rolling stops once every bomber being fired at has been downed.
				if(numBombersShotDownByFlak >= numberOfBombersFlakFiredAt)
					break;
      }
    } // end ResolveFlakFire method

		/// <summary>
		/// Does the flak fire
		/// </summary>
		private void DoFlakFire() {
			#region Set Up Display For Ground Fire
			// Only displays results; ResolveFlakFire must already have updated
			// numBombersShotDownByFlak.
			if(player == GameController.playerType.AlliedPlayer) {
				FlakFirePictureBox.Image = PlayingPieceGraphics.GetGermanFlakImage();
				numFlakFiringLabel.Text = GermanFlak.ToString();
				BombersFiredUponByFlakPictureBox.Image = PlayingPieceGraphics.GetWesternAlliedBomberImage();
				BombersLeftFromFlakFirePictureBox.Image = PlayingPieceGraphics.GetWesternAlliedBomberImage();
				numBombersFiredUponByFlakLabel.Text = (originalWesternAlliedBombers - numBombersShotDownByInterceptors).ToString();
				numBombersLeftAfterFlakFireLabel.Text = (originalWesternAlliedBombers - numBombersShotDownByInterceptors - numBombersShotDownByFlak).ToString();
			}
			else {
				FlakFirePictureBox.Image = PlayingPieceGraphics.GetWesternAlliedFlakImage();
				numFlakFiringLabel.Text = WesternAlliedFlak.ToString();
				BombersFiredUponByFlakPictureBox.Image = PlayingPieceGraphics.GetGermanBomberImage();
				BombersLeftFromFlakFirePictureBox.Image = PlayingPieceGraphics.GetGermanBomberImage();
				numBombersFiredUponByFlakLabel.Text = (originalGermanBombers - numBombersShotDownByInterceptors).ToString();
				numBombersLeftAfterFlakFireLabel.Text = (originalGermanBombers - numBombersShotDownByInterceptors - numBombersShotDownByFlak).ToString();
			}

			numFlakHitsLabel.Text = numBombersShotDownByFlak.ToString();
			FlakFireGroupBox.Visible = true;
			// Disabling the interceptor Continue button keeps flak from being resolved again,
			// since each run adds to numBombersShotDownByFlak.
			ContinueAfterInterceptorFireButton.Enabled = false;
			ContinueAfterFlakFireButton.Visible = true;
			#endregion
		} // end DoFlakFire

		/// <summary>
		/// Continue after the interceptors are done firing and do the flak
		/// </summary>
		/// <param name="sender">Object that fired the event</param>
		/// <param name="e">Event arguments</param>
		private void ContinueAfterInterceptorFireButton_Click(object sender, EventArgs e) {
			// Flak resolution reads the interceptor losses, so it runs only after the interceptor
			// stage.
			ResolveFlakFire();

			#region Setup Display For German Flak
			DoFlakFire();
			#endregion
		}

		/// <summary>
		/// Rolls the dice and assigns them to any number of WERP hits
		/// </summary>
		private void ResolveStrategicBombing() {
			// Figure out winter weather effect
			GameState.Weather currentWeather = currentWesternWeather;

			// Figure out the modifier
			bool winterWeatherModifier = (currentWeather == GameState.Weather.Snow || currentWeather == GameState.Weather.LightMud);

			// Figure out number of times to roll the dice
			int numberOfRolls = 0;
			// Every bomber still flying after the interceptors and flak rolls once.
			if(player == GameController.playerType.AlliedPlayer)
				numberOfRolls = (int)originalWesternAlliedBombers - numBombersShotDownByInterceptors - numBombersShotDownByFlak;
			else
				numberOfRolls = (int)originalGermanBombers - numBombersShotDownByInterceptors - numBombersShotDownByFlak;

      // Example: upgraded bombers in Snow add 2 to each die, so rolls of 4 to 6 reach 6 and hit,
      // while an unmodified die hits only on a 6.
      for(int i = 0; i < numberOfRolls; i++) {
        uint hitResult = (uint)r.Next(6) + 1;
        if(upgradeBombers)
          hitResult += 1;
        // LightMud counts as winter here, just as Snow does.
        if(winterWeatherModifier)
          hitResult += 1;
        if(hitResult >= 6)
          numStrategicBombHits++;
      }
		}

		/// <summary>
		/// Continues after the flak and does all the strategic bombing
		/// </summary>
		/// <param name="sender">Object that fired the event</param>
		/// <param name="e">Event arguments</param>
		private void ContinueAfterFlakFireButton_Click(object sender, EventArgs e) {
			// Bombing uses the losses from all earlier stages, so it must be the last stage
			// resolved.
			ResolveStrategicBombing();

			#region Setup Display For Strategic Bombing
			if(player == GameController.playerType.AlliedPlayer) {
				BombersFirePictureBox.Image = PlayingPieceGraphics.GetWesternAlliedBomberImage();
				numBombersFiringLabel.Text = (originalWesternAlliedBombers - numBombersShotDownByInterceptors - numBombersShotDownByFlak).ToString();
				// With Overlord support, the WERP labels are blank and the target images are
				// railcars, but the hits are still rolled and reported.
				if(operationOverlordCheckBox.Checked)
					numWERPsFiredUponLabel.Text = "";
				else
					numWERPsFiredUponLabel.Text = targetedWERPProduction.ToString();

				if(operationOverlordCheckBox.Checked)
					numWERPsLeftAfterLabel.Text = "";
				else
					numWERPsLeftAfterLabel.Text = (targetedWERPProduction - numStrategicBombHits).ToString();
			}
			else {
				BombersFirePictureBox.Image = PlayingPieceGraphics.GetGermanBomberImage();
				numBombersFiringLabel.Text = (originalGermanBombers - numBombersShotDownByInterceptors - numBombersShotDownByFlak).ToString();
				numWERPsFiredUponLabel.Text = targetedWERPProduction.ToString();
				numWERPsLeftAfterLabel.Text = (targetedWERPProduction - numStrategicBombHits).ToString();
			}

			// Disabling the button keeps the bombing from being rolled again, which would add to
			// numStrategicBombHits.
			ContinueAfterFlakFireButton.Enabled = false;

			numBombHitsLabel.Text = numStrategicBombHits.ToString();
			StrategicBombingGroupBox.Visible = true;

			// Close comes back only here, so the OK result is returned only with the raid fully
			// resolved.
			closeButton.Enabled = true;
			#endregion
		}

		/// <summary>
		/// Closes the dialog
		/// </summary>
		/// <param name="sender">Object that fired the event</param>
		/// <param name="e">Event arguments</param>
		private void closeButton_Click(object sender, EventArgs e) {
			// The OK result sets this path apart from the eye button, which returns Cancel without
			// bombing.
			DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// Gets a list of the only possible move; doing strategic bombing; for the given player
		/// </summary>
		/// <returns>List containing one strategic warfare move that says do the strategic bombing</returns>
		public List<StratWarfareMove> GetListOfMoves() {
			// The list stays empty if bombing was never ordered, for example when the eye button
			// closed the dialog.
			List<StratWarfareMove> list = new List<StratWarfareMove>();

			if(stratBombingDone) {
				// Planes used is the original bomber count, not the survivors.
				int numPlanesUsed = 0;
				if(player == GameController.playerType.AlliedPlayer)
					numPlanesUsed = (int)originalWesternAlliedBombers;
				else
					numPlanesUsed = (int)originalGermanBombers;

				// Moves are added in a set order: DoStratBombing, then DoFighterIntercept if
				// interception happened, then the results move.
				list.Add(new StratWarfareMove(currentGameDate, currentGamePhase, player,
					StratWarfareMove.stratWarfareMoveType.DoStratBombing, numPlanesUsed));

				if(interceptionDone)
					list.Add(new StratWarfareMove(currentGameDate, currentGamePhase, player,
						StratWarfareMove.stratWarfareMoveType.DoFighterIntercept, numPlanesUsed));

        // The results move carries all six counters so that losses and WERP hits can be applied
        // and the raid shown again later.
        StratWarfareMove moveResult = new StratWarfareMove(currentGameDate, currentGamePhase, player, StratWarfareMove.stratWarfareMoveType.StratBombingResults, numPlanesUsed, numBombersShotDownByFlak, numBombersShotDownByInterceptors, numEscortsShotDown, numInterceptorsShotDownByEscorts, numInterceptorsShotDownByBombers, numStrategicBombHits);

				// The Overlord flag can be true only for Allied raids, because the box is hidden
				// and unchecked for the Axis.
				if(operationOverlordCheckBox.Checked)
					moveResult.OperationOverlord = true;

				list.Add(moveResult);
			}

			return list;
		}

		/// <summary>
		/// Paints the interceptor to-be-fired-upon picture box to show crosshairs
		/// </summary>
		/// <param name="sender">Object firing the event</param>
		/// <param name="e">Event arguments</param>
		private void interceptorFiredUponPictureBox_Paint(object sender, PaintEventArgs e) {
			// This handler and the three below it run after the PictureBox draws its own image, so
			// the crosshairs are drawn over the unit or target at the box's full size.
			e.Graphics.DrawImage(crossHairs, new Rectangle(0, 0, interceptorFiredUponPictureBox.Width, interceptorFiredUponPictureBox.Height));
		}

		/// <summary>
		/// Paints the bombers from interceptor shooting at to-be-fired-upon picture box to show crosshairs
		/// </summary>
		/// <param name="sender">Object firing the event</param>
		/// <param name="e">Event arguments</param>
		private void BombersFiredUponPictureBox_Paint(object sender, PaintEventArgs e) {
			e.Graphics.DrawImage(crossHairs, new Rectangle(0, 0, BombersFiredUponPictureBox.Width, BombersFiredUponPictureBox.Height));
		}

		/// <summary>
		/// Paints the bombers from flak shooting at to-be-fired-upon picture box to show crosshairs
		/// </summary>
		/// <param name="sender">Object firing the event</param>
		/// <param name="e">Event arguments</param>
		private void BombersFiredUponByFlakPictureBox_Paint(object sender, PaintEventArgs e) {
			e.Graphics.DrawImage(crossHairs, new Rectangle(0, 0, BombersFiredUponByFlakPictureBox.Width, BombersFiredUponByFlakPictureBox.Height));
		}

		/// <summary>
		/// Paints the WERPs being shot at by bombers image to show crosshairs
		/// </summary>
		/// <param name="sender">Object firing the event</param>
		/// <param name="e">Event arguments</param>
		private void WERPsFiredUponPictureBox_Paint(object sender, PaintEventArgs e) {
			e.Graphics.DrawImage(crossHairs, new Rectangle(0, 0, WERPsFiredUponPictureBox.Width, WERPsFiredUponPictureBox.Height));
		}

		/// <summary>
		/// Swaps all three target images between railcars (Overlord support) and industry, so the
		/// top row and the bombing stage match the box.
		/// </summary>
		private void operationOverlordCheckBox_CheckedChanged(object sender, EventArgs e) {
			if(operationOverlordCheckBox.Checked) {
				WERPsLeftPictureBox.Image = EuropeEngulfed.NET.Properties.Resources.railcars;
				WERPPictureBox.Image = EuropeEngulfed.NET.Properties.Resources.railcars;
				WERPsFiredUponPictureBox.Image = EuropeEngulfed.NET.Properties.Resources.railcars;

				WERPPictureBox.Invalidate();
			}
			else {
				WERPsLeftPictureBox.Image = EuropeEngulfed.NET.Properties.Resources.Industry;
				WERPsFiredUponPictureBox.Image = EuropeEngulfed.NET.Properties.Resources.Industry;
				WERPPictureBox.Image = EuropeEngulfed.NET.Properties.Resources.Industry;
				WERPPictureBox.Invalidate();
			}
		}

		/// <summary>
		/// Cancel lets the caller tell this exit from Close, and GetListOfMoves returns an empty
		/// list here because bombing was never ordered.
		/// </summary>
		private void eyeButton_Click(object sender, EventArgs e) {
			DialogResult = DialogResult.Cancel;
			Close();
		}
	}
}
