/*
 * Declares the main game window: layout constants, the toolbar and map controls, and the fields
 * that track moves in progress across the game's phases. InitializeComponent builds the control
 * tree. The map control is anchored on all four sides, with scroll bars along its right and bottom
 * edges and a square next-phase button in the corner where they meet. The map control is given the
 * form itself as its IGameStateInfoProvider, so it reads game state back through this class. The
 * form also imports user32's TrackMouseEvent so it can track the mouse hovering over the map.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.InteropServices;

using EuropeEngulfed.NET.Properties;

namespace EuropeEngulfed.NET
{
    partial class EuropeEngulfedNETForm : Form, IPlayer, IGameStateInfoProvider
    {
        #region Member variables

        // Constants
        private const int MENUSTRIP_HEIGHT = 24;
        /// <summary>
        /// Used as the width of the vertical bar, the height of the horizontal bar and both sides
        /// of nextPhaseButton. Changing it resizes all three at once, and the button stays square
        /// in the corner between the bars.
        /// </summary>
        private const int SCROLLBAR_WIDTH = 15;
        private const int SMALL_SCROLL_CHANGE = 20;
        private const int LARGE_SCROLL_CHANGE = 100;
        private const int CENTRED_ON_GERMANY_X = 623;
        private const int CENTRED_ON_GERMANY_Y = 467;

        /// <summary>
        /// Win32 flag for the TRACKMOUSEEVENT structure that asks for a hover notification when the
        /// cursor rests over the tracked window.
        /// </summary>
        private const int TME_HOVER = 1;
        /// <summary>
        /// Win32 value meaning the system's default hover time is used rather than an explicit
        /// number of milliseconds.
        /// </summary>
        private const uint HOVER_DEFAULT = 0xFFFFFFFF;

        // User interface components
        private MapControl europeEngulfedMapControl;
        /// <summary>
        /// Placed at y = MENUSTRIP_HEIGHT so it starts below the toolbar, and anchored to the top,
        /// bottom and right so it stretches with the form.
        /// </summary>
        private VScrollBar vMainScrollBar;
        /// <summary>
        /// Anchored to the bottom, left and right, so it spans the width beneath the map control.
        /// </summary>
        private HScrollBar hMainScrollBar;
        /// <summary>
        /// Shares nextPhaseButton_Click with nextPhaseToolbarButton, so both controls advance the
        /// phase the same way.
        /// </summary>
        private Button nextPhaseButton;
        private ToolStrip mainToolStrip;
        private ToolStripButton newCampaignButton;
        /// <summary>
        /// Starts disabled in InitializeComponent, so saving is not offered when the form first
        /// opens.
        /// </summary>
        private ToolStripButton saveButton;
        private ToolStripButton loadButton;
        private ToolStripButton zoomInButton;
        private ToolStripButton zoomOutButton;
        /// <summary>
        /// Text-only label in bold, sized with zero width at design time; it is the last item on
        /// the toolbar.
        /// </summary>
        private ToolStripLabel toolStripCurrentStatusLabel;
        private ToolStripButton nextPhaseToolbarButton;
        private ToolStripButton exitButton;
        /// <summary>
        /// Starts disabled. Each of its six country menu items is wired to its own click handler.
        /// </summary>
        private ToolStripDropDownButton forcePooltoolStripDropDownButton;
        private ToolStripMenuItem viewFrenchForcePoolToolStripMenuItem;
        private ToolStripMenuItem viewUKForcePoolToolStripMenuItem;
        private ToolStripMenuItem viewUSForcePoolToolStripMenuItem;
        private ToolStripMenuItem viewUSSRForcePoolToolStripMenuItem;
        private ToolStripMenuItem viewGermanForcePoolToolStripMenuItem;
        private ToolStripMenuItem viewItalianForcePoolToolStripMenuItem;
        private ToolStripButton historyToolStripButton;
        private ToolStripButton settingsToolStripButton;
        private ToolStripButton undoToolStripButton;

        /// <summary>
        /// Uses the older ContextMenu type rather than a ToolStrip-based ContextMenuStrip.
        /// </summary>
        private ContextMenu EEContextMenu;

        private Point lastMouseMovePoint = new Point();
        private Point blockToolTipPoint = new Point();

        private BlocksToolTip blockToolTip;

        private Random random;

        // Control flow flags
        private bool hotSeatTransitionDialogOn;
        private bool axisMinorStepWarningOn;

        private Timer clientSideTimer = null;
        private Timer serverSideTimer = null;

        private Queue<string> networkMessagesToDisplay = null;
        private Queue<string> networkMessagesToSend = null;

        /// <summary>
        /// Supply sources listed per country, keyed by CountryID.
        /// </summary>
        private Dictionary<MapInfo.CountryID, List<Region>> countryValidSupplySources = null;

        private List<ProductionMove> productionMoves;

        private bool USAtWar;
        private bool USSRAtWar;

        private int lendLeaseFromUSAForUK;
        private int lendLeaseFromUSAForUSSR;
        private int maxBritishWERPsToUSSR;
        private bool britishLendLeaseToUSSRHalved;
        private int russianEmergencyConscriptionSteps;
        private bool russianCadreBonusInEffect;
        private bool russianProductionPenalty;
        private bool britishProductionPenalty;
        private bool russianEliteInfantryReinforcements;

        private GameController.UKLendLease ukLendLease;

        private AxisProductionDialog.AxisProductionDialogInfo axisProduction;
        private AlliedProductionDialog.AlliedProductionDialogInfo alliedProduction;

        /// <summary>
        /// Together with contextMenuCountryID, starts at 0 and Neutral before any context menu has
        /// been opened.
        /// </summary>
        private MapInfo.RegionID contextMenuRegionID = 0;
        private MapInfo.CountryID contextMenuCountryID = MapInfo.CountryID.Neutral;

        private List<MapInfo.CountryID> listOfCountriesThatCanBuyFortificattion = null;

        /// <summary>
        /// Keyed by region, so it holds at most one SASpentForUnlimitedReplacements entry per
        /// region.
        /// </summary>
        private Dictionary<MapInfo.RegionID, SASpentForUnlimitedReplacements> UnlimitedReplacementRegions;

        #region Variables used to place a PlayingPiece

        /// <summary>
        /// Null whenever no piece is being dragged.
        /// </summary>
        private PlayingPiece playingPieceBeingDragged = null;
        /// <summary>
        /// Region the dragged piece came from.
        /// </summary>
        private MapInfo.RegionID regionMovedFrom;

        #endregion

        #region Operational Offense Phase Move Variables

        private List<OperationalMove> OperationalMoves;

        private DeclareWarOperationMove declareWarMove = null;


        private SeaMoveOperationalMove seaMoveInProgress;
        private AirborneAssaultOperationalMove airborneMoveInProgress;
        private TransportDialog transportTo;
        /// <summary>
        /// Bitmap used for the cursor during an airborne move.
        /// </summary>
        private Bitmap airborneCursorImage;

        private MapInfo.RegionID targetRegion;
        private bool targetRegionSelected;  // Flag to enter check in the MouseMove handler.

        #endregion

        private List<MapInfo.CountryID> countriesSpendingSAForBreakThroughOpsMove;

        private List<StrategicMove> listOfStrategicMoves;

        #region Combat phase Variables used to track moves in progress

        private List<CombatMove> combatMoves;
        private CombatMove newCombatMove = null;

        private List<MapInfo.CountryID> countriesSpendingSAForBreakThroughCombat; 
        private CombatMove breakThroughCombatMove;

        private bool followingFromBreakThroughOps;      // Uses breakThroughOpsRegion for info and sets a different dlgComplete handler
        private MapInfo.RegionID breakThroughOpsRegion;

        #endregion

        #region Retreat Phase Variables used to track players in progress

        private MapInfo.RegionID retreatBattleRegion;

        private List<OperationalMove> listOfRetreats;
        private List<MapInfo.CountryID> listOfSAsToSpendForRetreats;

        private SeaMoveOperationalMove retreatSeaMoveInProgress;

        #endregion

        private List<CombatMove> listOfCombatMovesTakenInCombatPhase;

        #region Reinforce Variables used to track players in progress

        private MapInfo.RegionID reinforceBattleRegion;

        /// <summary>
        /// SAs spent on reinforcement, counted per country.
        /// </summary>
        private Dictionary<MapInfo.CountryID, int> reinforceSAsSpent;

        private List<OperationalMove> listOfReinforcements;

        private GameController.defenderCounterAttackOptions counterAttackingOptions;
        private MapInfo.RegionID counterAttackBattleRegion;

        #endregion

        /// <summary>
        /// Starts at Neutral.
        /// </summary>
        private MapInfo.CountryID countryBeingDeployedInto = MapInfo.CountryID.Neutral;
        private List<DeploymentMove> deployMoves; 
        private List<PlayingPiece> playingPiecesToDeploy;
        private List<FleetTransferMove> fleetTransfers;
        private MapInfo.RegionID seaRegionMovedFrom;

        private List<SovietUpFrontDefenseRedeploymentMove> listOfUpFrontDefenceRedeployments;

        /// <summary>
        /// Created together with the form and held for its whole lifetime.
        /// </summary>
        private System.Media.SoundPlayer historicPlayer = new System.Media.SoundPlayer();
        #endregion

        #region Component cleanup
        /// <summary>
        /// Clean up any resources being used
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Child components are released only on an explicit Dispose (disposing is true), not
            // from the finalizer path, and only when the container exists.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Runs on both paths, so the Form base class can release the window and its controls.
            base.Dispose(disposing);
        }
        #endregion

        #region Component designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EuropeEngulfedNETForm));
            this.vMainScrollBar = new System.Windows.Forms.VScrollBar();
            this.hMainScrollBar = new System.Windows.Forms.HScrollBar();
            this.nextPhaseButton = new System.Windows.Forms.Button();
            this.mainToolStrip = new System.Windows.Forms.ToolStrip();
            this.newCampaignButton = new System.Windows.Forms.ToolStripButton();
            this.saveButton = new System.Windows.Forms.ToolStripButton();
            this.loadButton = new System.Windows.Forms.ToolStripButton();
            this.zoomInButton = new System.Windows.Forms.ToolStripButton();
            this.zoomOutButton = new System.Windows.Forms.ToolStripButton();
            this.forcePooltoolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.viewFrenchForcePoolToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewUKForcePoolToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewUSForcePoolToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewUSSRForcePoolToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewGermanForcePoolToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewItalianForcePoolToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.historyToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.nextPhaseToolbarButton = new System.Windows.Forms.ToolStripButton();
            this.exitButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripCurrentStatusLabel = new System.Windows.Forms.ToolStripLabel();
            this.europeEngulfedMapControl = new MapControl((IGameStateInfoProvider)this);		// Reference ourselves for Map's IGameStateInfoProvider instance
            this.settingsToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.undoToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.mainToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // vMainScrollBar
            // 
            this.vMainScrollBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.vMainScrollBar.Location = new System.Drawing.Point(285, MENUSTRIP_HEIGHT);
            this.vMainScrollBar.Name = "vMainScrollBar";
            this.vMainScrollBar.Size = new System.Drawing.Size(SCROLLBAR_WIDTH, 261);
            this.vMainScrollBar.TabIndex = 2;
            this.vMainScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vMainScrollBar_Scroll);
            // 
            // hMainScrollBar
            // 
            this.hMainScrollBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.hMainScrollBar.Location = new System.Drawing.Point(0, 285);
            this.hMainScrollBar.Name = "hMainScrollBar";
            this.hMainScrollBar.Size = new System.Drawing.Size(285, SCROLLBAR_WIDTH);
            this.hMainScrollBar.TabIndex = 3;
            this.hMainScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hMainScrollBar_Scroll);
            // 
            // nextPhaseButton
            // 
            this.nextPhaseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.nextPhaseButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.nextPhaseButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.nextPhaseButton.Image = Properties.Resources.NextPhase;
            this.nextPhaseButton.Location = new System.Drawing.Point(285, 285);
            this.nextPhaseButton.Name = "nextPhaseButton";
            this.nextPhaseButton.Size = new System.Drawing.Size(SCROLLBAR_WIDTH, SCROLLBAR_WIDTH);
            this.nextPhaseButton.TabIndex = 4;
            this.nextPhaseButton.UseVisualStyleBackColor = true;
            this.nextPhaseButton.Click += new System.EventHandler(this.nextPhaseButton_Click);
            // 
            // mainToolStrip
            // 
            this.mainToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.mainToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newCampaignButton,
            this.saveButton,
            this.loadButton,
            this.zoomInButton,
            this.zoomOutButton,
            this.forcePooltoolStripDropDownButton,
            this.historyToolStripButton,
            this.settingsToolStripButton,
            this.undoToolStripButton,
            this.nextPhaseToolbarButton,
            this.exitButton,
            this.toolStripCurrentStatusLabel});
            this.mainToolStrip.Location = new System.Drawing.Point(0, 0);
            this.mainToolStrip.Name = "mainToolStrip";
            this.mainToolStrip.Size = new System.Drawing.Size(300, 25);
            this.mainToolStrip.TabIndex = 5;
            // 
            // newCampaignButton
            // 
            this.newCampaignButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.newCampaignButton.Image = Properties.Resources.Pistol;
            this.newCampaignButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.newCampaignButton.Name = "newCampaignButton";
            this.newCampaignButton.Size = new System.Drawing.Size(23, 22);
            this.newCampaignButton.Text = "New Campaign";
            this.newCampaignButton.Click += new System.EventHandler(this.newCampaignButton_Click);
            // 
            // saveButton
            // 
            this.saveButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.saveButton.Enabled = false;
            this.saveButton.Image = Properties.Resources.save;
            this.saveButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new System.Drawing.Size(23, 22);
            this.saveButton.Text = "Save Game";
            this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
            // 
            // loadButton
            // 
            this.loadButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.loadButton.Image = Properties.Resources.load;
            this.loadButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.loadButton.Name = "loadButton";
            this.loadButton.Size = new System.Drawing.Size(23, 22);
            this.loadButton.Text = "Load Game";
            this.loadButton.Click += new System.EventHandler(this.loadButton_Click);
            // 
            // zoomInButton
            // 
            this.zoomInButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.zoomInButton.Image = Properties.Resources.zoomin;
            this.zoomInButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.zoomInButton.Name = "zoomInButton";
            this.zoomInButton.Size = new System.Drawing.Size(23, 22);
            this.zoomInButton.Text = "Zoom In";
            this.zoomInButton.Click += new System.EventHandler(this.zoomInButton_Click);
            // 
            // zoomOutButton
            // 
            this.zoomOutButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.zoomOutButton.Image = Properties.Resources.zoomout;
            this.zoomOutButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.zoomOutButton.Name = "zoomOutButton";
            this.zoomOutButton.Size = new System.Drawing.Size(23, 22);
            this.zoomOutButton.Text = "Zoom Out";
            this.zoomOutButton.Click += new System.EventHandler(this.zoomOutButton_Click);
            // 
            // forcePooltoolStripDropDownButton
            // 
            this.forcePooltoolStripDropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.forcePooltoolStripDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.viewFrenchForcePoolToolStripMenuItem,
            this.viewUKForcePoolToolStripMenuItem,
            this.viewUSForcePoolToolStripMenuItem,
            this.viewUSSRForcePoolToolStripMenuItem,
            this.viewGermanForcePoolToolStripMenuItem,
            this.viewItalianForcePoolToolStripMenuItem});
            this.forcePooltoolStripDropDownButton.Enabled = false;
            this.forcePooltoolStripDropDownButton.Image = Properties.Resources.forcepool;
            this.forcePooltoolStripDropDownButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.forcePooltoolStripDropDownButton.Name = "forcePooltoolStripDropDownButton";
            this.forcePooltoolStripDropDownButton.Size = new System.Drawing.Size(29, 22);
            this.forcePooltoolStripDropDownButton.Text = "Force Pools";
            // 
            // viewFrenchForcePoolToolStripMenuItem
            // 
            this.viewFrenchForcePoolToolStripMenuItem.Image = Properties.Resources.Flag_of_France;
            this.viewFrenchForcePoolToolStripMenuItem.Name = "viewFrenchForcePoolToolStripMenuItem";
            this.viewFrenchForcePoolToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.viewFrenchForcePoolToolStripMenuItem.Text = "View French Force Pool";
            this.viewFrenchForcePoolToolStripMenuItem.Click += new System.EventHandler(this.viewFrenchForcePoolToolStripMenuItem_Click);
            // 
            // viewUKForcePoolToolStripMenuItem
            // 
            this.viewUKForcePoolToolStripMenuItem.Image = Properties.Resources.UKFlag;
            this.viewUKForcePoolToolStripMenuItem.Name = "viewUKForcePoolToolStripMenuItem";
            this.viewUKForcePoolToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.viewUKForcePoolToolStripMenuItem.Text = "View UK Force Pool";
            this.viewUKForcePoolToolStripMenuItem.Click += new System.EventHandler(this.viewUKForcePoolToolStripMenuItem_Click);
            // 
            // viewUSForcePoolToolStripMenuItem
            // 
            this.viewUSForcePoolToolStripMenuItem.Image = Properties.Resources.USAFlag;
            this.viewUSForcePoolToolStripMenuItem.Name = "viewUSForcePoolToolStripMenuItem";
            this.viewUSForcePoolToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.viewUSForcePoolToolStripMenuItem.Text = "View US Force Pool";
            this.viewUSForcePoolToolStripMenuItem.Click += new System.EventHandler(this.viewUSForcePoolToolStripMenuItem_Click);
            // 
            // viewUSSRForcePoolToolStripMenuItem
            // 
            this.viewUSSRForcePoolToolStripMenuItem.Image = Properties.Resources.USSRFlag;
            this.viewUSSRForcePoolToolStripMenuItem.Name = "viewUSSRForcePoolToolStripMenuItem";
            this.viewUSSRForcePoolToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.viewUSSRForcePoolToolStripMenuItem.Text = "View USSR Force Pool";
            this.viewUSSRForcePoolToolStripMenuItem.Click += new System.EventHandler(this.viewUSSRForcePoolToolStripMenuItem_Click);
            // 
            // viewGermanForcePoolToolStripMenuItem
            // 
            this.viewGermanForcePoolToolStripMenuItem.Image = Properties.Resources.NaziFlag;
            this.viewGermanForcePoolToolStripMenuItem.Name = "viewGermanForcePoolToolStripMenuItem";
            this.viewGermanForcePoolToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.viewGermanForcePoolToolStripMenuItem.Text = "View German Force Pool";
            this.viewGermanForcePoolToolStripMenuItem.Click += new System.EventHandler(this.viewGermanForcePoolToolStripMenuItem_Click);
            // 
            // viewItalianForcePoolToolStripMenuItem
            // 
            this.viewItalianForcePoolToolStripMenuItem.Image = Properties.Resources.italianFascistFlag;
            this.viewItalianForcePoolToolStripMenuItem.Name = "viewItalianForcePoolToolStripMenuItem";
            this.viewItalianForcePoolToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.viewItalianForcePoolToolStripMenuItem.Text = "View Italian Force Pool";
            this.viewItalianForcePoolToolStripMenuItem.Click += new System.EventHandler(this.viewItalianForcePoolToolStripMenuItem_Click);
            // 
            // historyToolStripButton
            // 
            this.historyToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.historyToolStripButton.Image = Properties.Resources.history;
            this.historyToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.historyToolStripButton.Name = "historyToolStripButton";
            this.historyToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.historyToolStripButton.Text = "View Game History";
            this.historyToolStripButton.Click += new System.EventHandler(this.historyToolStripButton_Click);
            // 
            // nextPhaseToolbarButton
            // 
            this.nextPhaseToolbarButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.nextPhaseToolbarButton.Image = Properties.Resources.NextPhase;
            this.nextPhaseToolbarButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.nextPhaseToolbarButton.Name = "nextPhaseButton";
            this.nextPhaseToolbarButton.Size = new System.Drawing.Size(23, 22);
            this.nextPhaseToolbarButton.Text = "Next Phase";
            this.nextPhaseToolbarButton.Click += new System.EventHandler(this.nextPhaseButton_Click);
            // 
            // exitButton
            // 
            this.exitButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.exitButton.Image = Properties.Resources.exit;
            this.exitButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.exitButton.Name = "exitButton";
            this.exitButton.Size = new System.Drawing.Size(23, 22);
            this.exitButton.Text = "Exit";
            this.exitButton.Click += new System.EventHandler(this.exitButton_Click);
            // 
            // toolStripCurrentStatusLabel
            // 
            this.toolStripCurrentStatusLabel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripCurrentStatusLabel.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripCurrentStatusLabel.Name = "toolStripCurrentStatusLabel";
            this.toolStripCurrentStatusLabel.Size = new System.Drawing.Size(0, 22);
            // 
            // europeEngulfedMapControl
            // 
            this.europeEngulfedMapControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.europeEngulfedMapControl.CurrentFrenchSA = 0;
            this.europeEngulfedMapControl.CurrentFrenchWERPs = 0;
            this.europeEngulfedMapControl.CurrentGermanSA = 0;
            this.europeEngulfedMapControl.CurrentGermanWERPs = 0;
            this.europeEngulfedMapControl.CurrentItalianSA = 0;
            this.europeEngulfedMapControl.CurrentItalianWERPs = 0;
            this.europeEngulfedMapControl.CurrentUKSA = 0;
            this.europeEngulfedMapControl.CurrentUKWERPs = 0;
            this.europeEngulfedMapControl.CurrentUSSA = 0;
            this.europeEngulfedMapControl.CurrentUSSREmergencyConscription = 0;
            this.europeEngulfedMapControl.CurrentUSSRSA = 0;
            this.europeEngulfedMapControl.CurrentUSSRWERPs = 0;
            this.europeEngulfedMapControl.CurrentUSWERPs = 0;
            this.europeEngulfedMapControl.DisplayMode = EuropeEngulfed.NET.MapControl.displayMode.Normal;
            this.europeEngulfedMapControl.HScroll = 0;
            this.europeEngulfedMapControl.Location = new System.Drawing.Point(0, MENUSTRIP_HEIGHT);
            this.europeEngulfedMapControl.Name = "europeEngulfedMapControl";
            this.europeEngulfedMapControl.ScaleLevel = EuropeEngulfed.NET.MapControl.scaleLevel.Normal;
            this.europeEngulfedMapControl.Size = new System.Drawing.Size(285, 261);
            this.europeEngulfedMapControl.TabIndex = 0;
            this.europeEngulfedMapControl.Text = "europeEngulfedMapControl";
            this.europeEngulfedMapControl.VScroll = 0;
            this.europeEngulfedMapControl.MouseMove += new System.Windows.Forms.MouseEventHandler(this.europeEngulfedMapControl_MouseMove);
            this.europeEngulfedMapControl.MouseClick += new System.Windows.Forms.MouseEventHandler(this.europeEngulfedMapControl_MouseClick);
            this.europeEngulfedMapControl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.europeEngulfedMapControl_MouseDown);
            this.europeEngulfedMapControl.MouseHover += new System.EventHandler(this.europeEngulfedMapControl_MouseHover);
            this.europeEngulfedMapControl.MouseUp += new System.Windows.Forms.MouseEventHandler(this.europeEngulfedMapControl_MouseUp);
            // 
            // settingsToolStripButton
            // 
            this.settingsToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.settingsToolStripButton.Image = Properties.Resources.settings;
            this.settingsToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.settingsToolStripButton.Name = "toolStripButton1";
            this.settingsToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.settingsToolStripButton.Text = "Settings";
            this.settingsToolStripButton.Click += new System.EventHandler(this.settingsToolStripButton_Click);
            // 
            // undoToolStripButton
            // 
            this.undoToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.undoToolStripButton.Image = Properties.Resources.undo;
            this.undoToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.undoToolStripButton.Name = "undoToolStripButton";
            this.undoToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.undoToolStripButton.Text = "Undo";
            this.undoToolStripButton.Click += new System.EventHandler(this.undoToolStripButton_Click);
            // 
            // EuropeEngulfedNETForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(300, 300);
            this.Controls.Add(this.mainToolStrip);
            this.Controls.Add(this.europeEngulfedMapControl);
            this.Controls.Add(this.nextPhaseButton);
            this.Controls.Add(this.hMainScrollBar);
            this.Controls.Add(this.vMainScrollBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "EuropeEngulfedNETForm";
            this.Text = "EuropeEngulfed.NET";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.SizeChanged += new System.EventHandler(this.EuropeEngulfedNETForm_SizeChanged);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.EuropeEngulfedNETForm_FormClosed);
            this.mainToolStrip.ResumeLayout(false);
            this.mainToolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region P/Invokes for tracking mouse hovers over regions

        /// <summary>
        /// Track mouse events.
        /// </summary>
        /// <param name="lpEventTrack"></param>
        /// <returns></returns>
        [DllImport("user32")]
        private static extern bool TrackMouseEvent(ref TRACKMOUSEEVENT lpEventTrack);

        #endregion
    }
}
