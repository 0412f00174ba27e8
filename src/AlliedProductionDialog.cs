/*
 * A Windows Forms dialog where the Allied player spends one turn of production points (WERPs) for
 * the UK, France, the USSR and the USA. The constructor copies the game state it is given into
 * private fields, then sets scroll bar ranges and enables or hides controls for each power. Every
 * handler follows the same cycle: it writes the choice into productionInfo, calls
 * CalculateProductionValues to rebuild every label, then parses a "left" label and undoes the
 * change if that total went negative or a cap was passed. The choices end up in the public
 * productionInfo field. The second constructor reopens the dialog with earlier choices and shows
 * the next-phase button.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EuropeEngulfed.NET
{
    internal class AlliedProductionDialog : Form
    {
        /// <summary>
        /// Cost of one special action. It is multiplied by the chosen count for each power, so 2
        /// extra actions cost 2 * 5 = 10 WERPs.
        /// </summary>
        public const int SPECIAL_ACTION_PRICE = 5;
        public const int FLEET_PRICE = 10;
        public const int FLAK_PRICE = 10;
        public const int FIGHTER_PRICE = 3;
        public const int BOMBER_PRICE = 5;
        public const int ASW_PRICE = 15;
        /// <summary>
        /// Caps on the total special actions for France and Britain. The constructor sets each
        /// scroll bar's Maximum to the cap minus the starting count, so a UK start of 1 leaves room
        /// for 2 - 1 = 1 more.
        /// </summary>
        public const int MAX_FRENCH_SPECIAL_ACTIONS = 1;
        public const int MAX_BRITISH_SPECIAL_ACTIONS = 2;

        /// <summary>
        /// Holds every choice made in the dialog. It is a struct, so assigning it copies all the
        /// fields. The second constructor relies on this to take in an earlier set of choices.
        /// </summary>
        public struct AlliedProductionDialogInfo
        {
            /// <summary>
            /// Set once from the constructor argument. No control changes it, and
            /// CalculateProductionValues adds it to the USSR total.
            /// </summary>
            public int lendLeaseFromUSAToUSSR;
            /// <summary>
            /// The WERPs the UK gives up. The USSR receives either this amount or its integer half,
            /// depending on britishLendLeaseToUSSRHalved.
            /// </summary>
            public int UKloanToUSSR;
            public int UKSpecialActions;
            public bool UKFleetBuild;
            public bool UKFlakBuild;
            public bool UKASWBuild;
            public int UKFighters;
            public int UKbombers;

            public bool frenchFleetBuild;
            public int frenchSpecialActions;

            public bool USSRFleetBuild;
            public int USSRSpecialActions;

            /// <summary>
            /// Subtracted from the USA total and added to the UK total. It starts at the lend-lease
            /// amount passed to the constructor rather than at 0.
            /// </summary>
            public int USloanToUK;
            public int USSpecialActions;
            public bool USFleetBuild;
            public bool USASWBuild;
            public int USFighters;
            public int USbombers;

            /// <summary>
            /// These regions keep their defaults (Mediterranean for France, Baltic for the USSR)
            /// unless a fleet build is confirmed through RegionSelectionDialog.
            /// </summary>
            public MapInfo.RegionID frenchFleetBuildRegion;
            public MapInfo.RegionID USSRFleetBuildRegion;
            /// <summary>
            /// Set to true only by the emergency conscription button, after the user confirms.
            /// Nothing in this dialog sets it back to false.
            /// </summary>
            public bool instituteRussianEmergency;
        }
        /// <summary>
        /// The single source of truth for what the player picked. CalculateProductionValues reads
        /// only this and the private fields below, so every label is derived from it.
        /// </summary>
        public AlliedProductionDialogInfo productionInfo;

        private Label StrategicWarfareDialogTitleLabel;
        private GroupBox UKProductionGroupBox;
        private CheckBox UKFlakBuildCheckBox;
        private Label UKFlakBuildAmountLabel;
        private Label UKFlakBuildLabel;
        private Label UKnumBomberLabel;
        private Label UKnumFighterLabel;
        private Label UKnumSpecialActions;
        private HScrollBar UKBomberhScrollBar;
        private HScrollBar fighterhScrollBar;
        private CheckBox UKFleetBuildCheckBox;
        private HScrollBar UKspecialActionshScrollBar;
        private Label UKNumWERPSLeftLabel;
        private Label UKNewUnitsReplacementsAmountLabel;
        private Label UKbomberBuildAmountLabel;
        private Label UKfighterBuildAmountLabel;
        private Label UKASWAmountLabel;
        private Label UKfleetBuildAmountLabel;
        private Label UKspecialActionsAmountLabel;
        private Label USLoanAmountLabel;
        private Label strategicWarfareAmountLabel;
        private Label UKFleetMaintenanceAmountLabel;
        private Label UKInitialWERPSAmountLabel;
        private Label UKNewUnitsReplacementsLabel;
        private Label WAlliesBomberLabel;
        private Label UKASWLabel;
        private Label WAlliesFighterBuildLabel;
        private Label USALoanLabel;
        private Label UKSpecialActionsLabel;
        private Label UKFleetBuildLabel;
        private Label UKStrategicWarfareLabel;
        private Label UKFleetMaintenanceLabel;
        private Label UKInitialWERPSLabel;
        private CheckBox UKASWCheckBox;
        private GroupBox USAProductionGroupBox;
        private CheckBox USAASWCheckBox;
        private Label USAnumBomberLabel;
        private Label USAnumFighterLabel;
        private Label USAnumSpecialActions;
        private HScrollBar USbomberhScrollBar;
        private HScrollBar USfighterhScrollBar;
        private CheckBox USAFleetBuildCheckBox;
        private HScrollBar USspecialActionshScrollBar;
        private Label USANumWERPSLeftLabel;
        private Label USANewUnitsReplacementsAmountLabel;
        private Label USAbomberBuildAmountLabel;
        private Label USAfighterBuildAmountLabel;
        private Label USAASWAmountLabel;
        private Label USAfleetBuildAmountLabel;
        private Label USAspecialActionsAmountLabel;
        private Label amountLoanToUKLabel;
        private Label USAInitialWERPSAmountLabel;
        private Label USANewUnitsReplacementsLabel;
        private Label USBomberLabel;
        private Label USAASWLabel;
        private Label USAFighterBuildLabel;
        private Label loanToUKLabel;
        private Label USASpecialActionsLabel;
        private Label USAFleetBuildLabel;
        private Label USAInitialWERPSLabel;
        private HScrollBar loanToUKhScrollBar;
        private HScrollBar loanToUSSRhScrollBar;
        private Label amountLoanToUSSRLabel;
        private Label loanToUSSRLabel;
        private GroupBox FrenchProductionGroupBox;
        private Label FrenchNumSpecialActions;
        private CheckBox FrenchFleetBuildCheckBox;
        private HScrollBar FrenchSpecialActionshScrollBar;
        private Label FrenchNumWERPSLeftLabel;
        private Label FrenchNewUnitsReplacementsAmountLabel;
        private Label FrenchFleetBuildAmountLabel;
        private Label FrenchSpecialActionsAmountLabel;
        private Label FrenchInitialWERPSAmountLabel;
        private Label FrenchNewUnitsReplacementsLabel;
        private Label FrenchSpecialActionsLabel;
        private Label FrenchFleetBuildLabel;
        private Label FrenchInitialWERPSLabel;
        private GroupBox USSRProductionGroupBox;
        private Label USSRNumSpecialActions;
        private CheckBox USSRFleetBuildCheckBox;
        private HScrollBar USSRSpecialActionshScrollBar;
        private Label USSRNumWERPSLeftLabel;
        private Label USSRNewUnitsReplacementsAmountLabel;
        private Label USSRFleetBuildAmountLabel;
        private Label USSRSpecialActionsAmountLabel;
        private Label USSRInitialWERPSAmountLabel;
        private Label USSRNewUnitsReplacementsLabel;
        private Label USSRSpecialActionsLabel;
        private Label USSRFleetBuildLabel;
        private Label USSRInitialWERPSLabel;
        private Label numUSALoanToUSSRLabel;
        private Label USALoanToUSSRLabel;
        private Label FrenchFleetMaintenanceAmountLabel;
        private Label FrenchFleetMaintenanceLabel;
        private Label USSRFleetMaintenanceAmountLabel;
        private Label USSRFleetMaintenanceLabel;
        private Button OkButton;
        private Button nextPhaseButton;
        private Label numUKLoanLabel;
        private Label UKLoanToUSSR;
        private Button russianEmergencyPescriptionButton;
        private Label loanToUSSRInfoLabel;

        private int UKInitialWERPS;
        /// <summary>
        /// Stays 0 unless the second constructor supplies an amount already spent. It is subtracted
        /// from the UK total, and the matching fields below work the same way for the other powers.
        /// </summary>
        private int UKNewUnitsAndReplacements = 0;
        private int frenchInitialWERPS;
        private int frenchNewUnitsAndReplacements = 0;
        private int USSRInitialWERPS;
        private int USSRNewUnitsAndReplacements = 0;
        private int USAInitialWERPS;
        private int USANewUnitsAndReplacements = 0;
        /// <summary>
        /// Subtracted only from the UK total. It also lowers the UK loan-to-USSR ceiling that the
        /// constructor computes.
        /// </summary>
        private int strategicWarfareLosses;
        private int UKFleetMaintenance;
        private int frenchFleetMaintenance;
        private int USSRFleetMaintenance;
        /// <summary>
        /// Added to the chosen extra count to give the displayed total, and subtracted from the cap
        /// to give the scroll bar range.
        /// </summary>
        private int startingUKSpecialActions;
        private int startingFrenchSpecialActions;
        private int startingUSSRSpecialActions;
        /// <summary>
        /// Unlike the British and French caps, the USSR and USA caps come in as arguments rather
        /// than constants.
        /// </summary>
        private int maxUSSRSpecialActions;
        private int startingUSASpecialActions;
        private int maxUSASpecialActions;
        private bool UKFleetBuildAvailable;
        private bool frenchFleetBuildAvailable;
        private bool USAFleetBuildAvailable;
        private bool USSRFleetBuildAvailable;
        private bool FlakBuildable;
        private bool ASWBuildAvailable;
        /// <summary>
        /// The two at-war flags are used only while the constructor sets up the controls. After
        /// that nothing reads them.
        /// </summary>
        private bool USAtWar;
        private bool USSRAtWar;
        private int lendLeaseFromUSAForUK;
        private int lendLeaseFromUSAForUSSR;
        /// <summary>
        /// Upper bound on the UK loan to the USSR. The constructor compares it with half of the
        /// UK's available points and uses the smaller value.
        /// </summary>
        private int maxBritishWERPsToUSSR;
        /// <summary>
        /// When true, the USSR receives UKloanToUSSR / 2 with integer division, while the UK still
        /// pays the full amount.
        /// </summary>
        private bool britishLendLeaseToUSSRHalved;
        /// <summary>
        /// Controls whether the emergency button is visible. The USSR special-action handler also
        /// reads it when deciding whether to re-enable the button.
        /// </summary>
        private bool russiansCouldInsituteEmergencyConscription;
        /// <summary>
        /// Used only to pick the route text shown next to the UK loan to the USSR.
        /// </summary>
        private GameController.UKLendLease ukLendLease;

        /// <summary>
        /// Disposes the designer's component container before the base Form disposes the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the designer layout and wires every event handler. Scroll bars use LargeChange 1
        /// so the user can reach Maximum, because a WinForms scroll bar tops out at Maximum -
        /// LargeChange + 1. The constructor overwrites the ranges of the special-action scroll
        /// bars, and of the USSR loan bar when the USSR is at war. The fighter, bomber and
        /// loan-to-UK maxima (2, 1, 6, 3, 15) stay as set here.
        /// </summary>
        private void InitializeComponent()
        {
            this.StrategicWarfareDialogTitleLabel = new System.Windows.Forms.Label();
            this.UKProductionGroupBox = new System.Windows.Forms.GroupBox();
            this.loanToUSSRInfoLabel = new System.Windows.Forms.Label();
            this.loanToUSSRhScrollBar = new System.Windows.Forms.HScrollBar();
            this.amountLoanToUSSRLabel = new System.Windows.Forms.Label();
            this.loanToUSSRLabel = new System.Windows.Forms.Label();
            this.UKASWCheckBox = new System.Windows.Forms.CheckBox();
            this.UKFlakBuildCheckBox = new System.Windows.Forms.CheckBox();
            this.UKFlakBuildAmountLabel = new System.Windows.Forms.Label();
            this.UKFlakBuildLabel = new System.Windows.Forms.Label();
            this.UKnumBomberLabel = new System.Windows.Forms.Label();
            this.UKnumFighterLabel = new System.Windows.Forms.Label();
            this.UKnumSpecialActions = new System.Windows.Forms.Label();
            this.UKBomberhScrollBar = new System.Windows.Forms.HScrollBar();
            this.fighterhScrollBar = new System.Windows.Forms.HScrollBar();
            this.UKFleetBuildCheckBox = new System.Windows.Forms.CheckBox();
            this.UKspecialActionshScrollBar = new System.Windows.Forms.HScrollBar();
            this.UKNumWERPSLeftLabel = new System.Windows.Forms.Label();
            this.UKNewUnitsReplacementsAmountLabel = new System.Windows.Forms.Label();
            this.UKbomberBuildAmountLabel = new System.Windows.Forms.Label();
            this.UKfighterBuildAmountLabel = new System.Windows.Forms.Label();
            this.UKASWAmountLabel = new System.Windows.Forms.Label();
            this.UKfleetBuildAmountLabel = new System.Windows.Forms.Label();
            this.UKspecialActionsAmountLabel = new System.Windows.Forms.Label();
            this.USLoanAmountLabel = new System.Windows.Forms.Label();
            this.strategicWarfareAmountLabel = new System.Windows.Forms.Label();
            this.UKFleetMaintenanceAmountLabel = new System.Windows.Forms.Label();
            this.UKInitialWERPSAmountLabel = new System.Windows.Forms.Label();
            this.UKNewUnitsReplacementsLabel = new System.Windows.Forms.Label();
            this.WAlliesBomberLabel = new System.Windows.Forms.Label();
            this.UKASWLabel = new System.Windows.Forms.Label();
            this.WAlliesFighterBuildLabel = new System.Windows.Forms.Label();
            this.USALoanLabel = new System.Windows.Forms.Label();
            this.UKSpecialActionsLabel = new System.Windows.Forms.Label();
            this.UKFleetBuildLabel = new System.Windows.Forms.Label();
            this.UKStrategicWarfareLabel = new System.Windows.Forms.Label();
            this.UKFleetMaintenanceLabel = new System.Windows.Forms.Label();
            this.UKInitialWERPSLabel = new System.Windows.Forms.Label();
            this.USAProductionGroupBox = new System.Windows.Forms.GroupBox();
            this.loanToUKhScrollBar = new System.Windows.Forms.HScrollBar();
            this.USAASWCheckBox = new System.Windows.Forms.CheckBox();
            this.USAnumBomberLabel = new System.Windows.Forms.Label();
            this.USAnumFighterLabel = new System.Windows.Forms.Label();
            this.USAnumSpecialActions = new System.Windows.Forms.Label();
            this.USbomberhScrollBar = new System.Windows.Forms.HScrollBar();
            this.USfighterhScrollBar = new System.Windows.Forms.HScrollBar();
            this.USAFleetBuildCheckBox = new System.Windows.Forms.CheckBox();
            this.USspecialActionshScrollBar = new System.Windows.Forms.HScrollBar();
            this.USANumWERPSLeftLabel = new System.Windows.Forms.Label();
            this.USANewUnitsReplacementsAmountLabel = new System.Windows.Forms.Label();
            this.USAbomberBuildAmountLabel = new System.Windows.Forms.Label();
            this.USAfighterBuildAmountLabel = new System.Windows.Forms.Label();
            this.USAASWAmountLabel = new System.Windows.Forms.Label();
            this.USAfleetBuildAmountLabel = new System.Windows.Forms.Label();
            this.USAspecialActionsAmountLabel = new System.Windows.Forms.Label();
            this.amountLoanToUKLabel = new System.Windows.Forms.Label();
            this.USAInitialWERPSAmountLabel = new System.Windows.Forms.Label();
            this.USANewUnitsReplacementsLabel = new System.Windows.Forms.Label();
            this.USBomberLabel = new System.Windows.Forms.Label();
            this.USAASWLabel = new System.Windows.Forms.Label();
            this.USAFighterBuildLabel = new System.Windows.Forms.Label();
            this.loanToUKLabel = new System.Windows.Forms.Label();
            this.USASpecialActionsLabel = new System.Windows.Forms.Label();
            this.USAFleetBuildLabel = new System.Windows.Forms.Label();
            this.USAInitialWERPSLabel = new System.Windows.Forms.Label();
            this.FrenchProductionGroupBox = new System.Windows.Forms.GroupBox();
            this.FrenchFleetMaintenanceAmountLabel = new System.Windows.Forms.Label();
            this.FrenchFleetMaintenanceLabel = new System.Windows.Forms.Label();
            this.FrenchNumSpecialActions = new System.Windows.Forms.Label();
            this.FrenchFleetBuildCheckBox = new System.Windows.Forms.CheckBox();
            this.FrenchSpecialActionshScrollBar = new System.Windows.Forms.HScrollBar();
            this.FrenchNumWERPSLeftLabel = new System.Windows.Forms.Label();
            this.FrenchNewUnitsReplacementsAmountLabel = new System.Windows.Forms.Label();
            this.FrenchFleetBuildAmountLabel = new System.Windows.Forms.Label();
            this.FrenchSpecialActionsAmountLabel = new System.Windows.Forms.Label();
            this.FrenchInitialWERPSAmountLabel = new System.Windows.Forms.Label();
            this.FrenchNewUnitsReplacementsLabel = new System.Windows.Forms.Label();
            this.FrenchSpecialActionsLabel = new System.Windows.Forms.Label();
            this.FrenchFleetBuildLabel = new System.Windows.Forms.Label();
            this.FrenchInitialWERPSLabel = new System.Windows.Forms.Label();
            this.USSRProductionGroupBox = new System.Windows.Forms.GroupBox();
            this.russianEmergencyPescriptionButton = new System.Windows.Forms.Button();
            this.numUKLoanLabel = new System.Windows.Forms.Label();
            this.UKLoanToUSSR = new System.Windows.Forms.Label();
            this.USSRFleetMaintenanceAmountLabel = new System.Windows.Forms.Label();
            this.USSRFleetMaintenanceLabel = new System.Windows.Forms.Label();
            this.numUSALoanToUSSRLabel = new System.Windows.Forms.Label();
            this.USALoanToUSSRLabel = new System.Windows.Forms.Label();
            this.USSRNumSpecialActions = new System.Windows.Forms.Label();
            this.USSRFleetBuildCheckBox = new System.Windows.Forms.CheckBox();
            this.USSRSpecialActionshScrollBar = new System.Windows.Forms.HScrollBar();
            this.USSRNumWERPSLeftLabel = new System.Windows.Forms.Label();
            this.USSRNewUnitsReplacementsAmountLabel = new System.Windows.Forms.Label();
            this.USSRFleetBuildAmountLabel = new System.Windows.Forms.Label();
            this.USSRSpecialActionsAmountLabel = new System.Windows.Forms.Label();
            this.USSRInitialWERPSAmountLabel = new System.Windows.Forms.Label();
            this.USSRNewUnitsReplacementsLabel = new System.Windows.Forms.Label();
            this.USSRSpecialActionsLabel = new System.Windows.Forms.Label();
            this.USSRFleetBuildLabel = new System.Windows.Forms.Label();
            this.USSRInitialWERPSLabel = new System.Windows.Forms.Label();
            this.OkButton = new System.Windows.Forms.Button();
            this.nextPhaseButton = new System.Windows.Forms.Button();
            this.UKProductionGroupBox.SuspendLayout();
            this.USAProductionGroupBox.SuspendLayout();
            this.FrenchProductionGroupBox.SuspendLayout();
            this.USSRProductionGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // StrategicWarfareDialogTitleLabel
            // 
            this.StrategicWarfareDialogTitleLabel.AutoSize = true;
            this.StrategicWarfareDialogTitleLabel.Font = new System.Drawing.Font("Century Gothic", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.StrategicWarfareDialogTitleLabel.Location = new System.Drawing.Point(333, 9);
            this.StrategicWarfareDialogTitleLabel.Name = "StrategicWarfareDialogTitleLabel";
            this.StrategicWarfareDialogTitleLabel.Size = new System.Drawing.Size(209, 28);
            this.StrategicWarfareDialogTitleLabel.TabIndex = 8;
            this.StrategicWarfareDialogTitleLabel.Text = "Allied Production";
            // 
            // UKProductionGroupBox
            // 
            this.UKProductionGroupBox.Controls.Add(this.loanToUSSRInfoLabel);
            this.UKProductionGroupBox.Controls.Add(this.loanToUSSRhScrollBar);
            this.UKProductionGroupBox.Controls.Add(this.amountLoanToUSSRLabel);
            this.UKProductionGroupBox.Controls.Add(this.loanToUSSRLabel);
            this.UKProductionGroupBox.Controls.Add(this.UKASWCheckBox);
            this.UKProductionGroupBox.Controls.Add(this.UKFlakBuildCheckBox);
            this.UKProductionGroupBox.Controls.Add(this.UKFlakBuildAmountLabel);
            this.UKProductionGroupBox.Controls.Add(this.UKFlakBuildLabel);
            this.UKProductionGroupBox.Controls.Add(this.UKnumBomberLabel);
            this.UKProductionGroupBox.Controls.Add(this.UKnumFighterLabel);
            this.UKProductionGroupBox.Controls.Add(this.UKnumSpecialActions);
            this.UKProductionGroupBox.Controls.Add(this.UKBomberhScrollBar);
            this.UKProductionGroupBox.Controls.Add(this.fighterhScrollBar);
            this.UKProductionGroupBox.Controls.Add(this.UKFleetBuildCheckBox);
            this.UKProductionGroupBox.Controls.Add(this.UKspecialActionshScrollBar);
            this.UKProductionGroupBox.Controls.Add(this.UKNumWERPSLeftLabel);
            this.UKProductionGroupBox.Controls.Add(this.UKNewUnitsReplacementsAmountLabel);
            this.UKProductionGroupBox.Controls.Add(this.UKbomberBuildAmountLabel);
            this.UKProductionGroupBox.Controls.Add(this.UKfighterBuildAmountLabel);
            this.UKProductionGroupBox.Controls.Add(this.UKASWAmountLabel);
            this.UKProductionGroupBox.Controls.Add(this.UKfleetBuildAmountLabel);
            this.UKProductionGroupBox.Controls.Add(this.UKspecialActionsAmountLabel);
            this.UKProductionGroupBox.Controls.Add(this.USLoanAmountLabel);
            this.UKProductionGroupBox.Controls.Add(this.strategicWarfareAmountLabel);
            this.UKProductionGroupBox.Controls.Add(this.UKFleetMaintenanceAmountLabel);
            this.UKProductionGroupBox.Controls.Add(this.UKInitialWERPSAmountLabel);
            this.UKProductionGroupBox.Controls.Add(this.UKNewUnitsReplacementsLabel);
            this.UKProductionGroupBox.Controls.Add(this.WAlliesBomberLabel);
            this.UKProductionGroupBox.Controls.Add(this.UKASWLabel);
            this.UKProductionGroupBox.Controls.Add(this.WAlliesFighterBuildLabel);
            this.UKProductionGroupBox.Controls.Add(this.USALoanLabel);
            this.UKProductionGroupBox.Controls.Add(this.UKSpecialActionsLabel);
            this.UKProductionGroupBox.Controls.Add(this.UKFleetBuildLabel);
            this.UKProductionGroupBox.Controls.Add(this.UKStrategicWarfareLabel);
            this.UKProductionGroupBox.Controls.Add(this.UKFleetMaintenanceLabel);
            this.UKProductionGroupBox.Controls.Add(this.UKInitialWERPSLabel);
            this.UKProductionGroupBox.Location = new System.Drawing.Point(12, 40);
            this.UKProductionGroupBox.Name = "UKProductionGroupBox";
            this.UKProductionGroupBox.Size = new System.Drawing.Size(426, 365);
            this.UKProductionGroupBox.TabIndex = 9;
            this.UKProductionGroupBox.TabStop = false;
            this.UKProductionGroupBox.Text = "UK Production";
            this.UKProductionGroupBox.Paint += new System.Windows.Forms.PaintEventHandler(this.UKProductionGroupBox_Paint);
            // 
            // loanToUSSRInfoLabel
            // 
            this.loanToUSSRInfoLabel.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.loanToUSSRInfoLabel.ForeColor = System.Drawing.Color.DarkRed;
            this.loanToUSSRInfoLabel.Location = new System.Drawing.Point(6, 84);
            this.loanToUSSRInfoLabel.Name = "loanToUSSRInfoLabel";
            this.loanToUSSRInfoLabel.Size = new System.Drawing.Size(76, 35);
            this.loanToUSSRInfoLabel.TabIndex = 47;
            this.loanToUSSRInfoLabel.Text = "Loan To USSR";
            this.loanToUSSRInfoLabel.Visible = false;
            // 
            // loanToUSSRhScrollBar
            // 
            this.loanToUSSRhScrollBar.LargeChange = 1;
            this.loanToUSSRhScrollBar.Location = new System.Drawing.Point(248, 91);
            this.loanToUSSRhScrollBar.Maximum = 5;
            this.loanToUSSRhScrollBar.Name = "loanToUSSRhScrollBar";
            this.loanToUSSRhScrollBar.Size = new System.Drawing.Size(142, 17);
            this.loanToUSSRhScrollBar.TabIndex = 46;
            this.loanToUSSRhScrollBar.ValueChanged += new System.EventHandler(this.loanToUSSRhScrollBar_ValueChanged);
            // 
            // amountLoanToUSSRLabel
            // 
            this.amountLoanToUSSRLabel.AutoSize = true;
            this.amountLoanToUSSRLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.amountLoanToUSSRLabel.Location = new System.Drawing.Point(393, 88);
            this.amountLoanToUSSRLabel.Name = "amountLoanToUSSRLabel";
            this.amountLoanToUSSRLabel.Size = new System.Drawing.Size(21, 23);
            this.amountLoanToUSSRLabel.TabIndex = 45;
            this.amountLoanToUSSRLabel.Text = "0";
            // 
            // loanToUSSRLabel
            // 
            this.loanToUSSRLabel.AutoSize = true;
            this.loanToUSSRLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.loanToUSSRLabel.Location = new System.Drawing.Point(88, 85);
            this.loanToUSSRLabel.Name = "loanToUSSRLabel";
            this.loanToUSSRLabel.Size = new System.Drawing.Size(128, 23);
            this.loanToUSSRLabel.TabIndex = 44;
            this.loanToUSSRLabel.Text = "Loan To USSR";
            // 
            // UKASWCheckBox
            // 
            this.UKASWCheckBox.AutoSize = true;
            this.UKASWCheckBox.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.UKASWCheckBox.Location = new System.Drawing.Point(247, 221);
            this.UKASWCheckBox.Name = "UKASWCheckBox";
            this.UKASWCheckBox.Size = new System.Drawing.Size(74, 27);
            this.UKASWCheckBox.TabIndex = 42;
            this.UKASWCheckBox.Text = "Build";
            this.UKASWCheckBox.UseVisualStyleBackColor = true;
            this.UKASWCheckBox.CheckedChanged += new System.EventHandler(this.UKASWCheckBox_CheckedChanged);
            // 
            // UKFlakBuildCheckBox
            // 
            this.UKFlakBuildCheckBox.AutoSize = true;
            this.UKFlakBuildCheckBox.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.UKFlakBuildCheckBox.Location = new System.Drawing.Point(247, 159);
            this.UKFlakBuildCheckBox.Name = "UKFlakBuildCheckBox";
            this.UKFlakBuildCheckBox.Size = new System.Drawing.Size(74, 27);
            this.UKFlakBuildCheckBox.TabIndex = 41;
            this.UKFlakBuildCheckBox.Text = "Build";
            this.UKFlakBuildCheckBox.UseVisualStyleBackColor = true;
            this.UKFlakBuildCheckBox.CheckedChanged += new System.EventHandler(this.UKFlakBuildCheckBox_CheckedChanged);
            // 
            // UKFlakBuildAmountLabel
            // 
            this.UKFlakBuildAmountLabel.AutoSize = true;
            this.UKFlakBuildAmountLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.UKFlakBuildAmountLabel.Location = new System.Drawing.Point(393, 163);
            this.UKFlakBuildAmountLabel.Name = "UKFlakBuildAmountLabel";
            this.UKFlakBuildAmountLabel.Size = new System.Drawing.Size(21, 23);
            this.UKFlakBuildAmountLabel.TabIndex = 40;
            this.UKFlakBuildAmountLabel.Text = "0";
            // 
            // UKFlakBuildLabel
            // 
            this.UKFlakBuildLabel.AutoSize = true;
            this.UKFlakBuildLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.UKFlakBuildLabel.Location = new System.Drawing.Point(88, 160);
            this.UKFlakBuildLabel.Name = "UKFlakBuildLabel";
            this.UKFlakBuildLabel.Size = new System.Drawing.Size(98, 23);
            this.UKFlakBuildLabel.TabIndex = 39;
            this.UKFlakBuildLabel.Text = "Flak Build";
            // 
            // UKnumBomberLabel
            // 
            this.UKnumBomberLabel.AutoSize = true;
            this.UKnumBomberLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold);
            this.UKnumBomberLabel.Location = new System.Drawing.Point(61, 272);
            this.UKnumBomberLabel.Name = "UKnumBomberLabel";
            this.UKnumBomberLabel.Size = new System.Drawing.Size(21, 23);
            this.UKnumBomberLabel.TabIndex = 36;
            this.UKnumBomberLabel.Text = "0";
            // 
            // UKnumFighterLabel
            // 
            this.UKnumFighterLabel.AutoSize = true;
            this.UKnumFighterLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold);
            this.UKnumFighterLabel.Location = new System.Drawing.Point(61, 248);
            this.UKnumFighterLabel.Name = "UKnumFighterLabel";
            this.UKnumFighterLabel.Size = new System.Drawing.Size(21, 23);
            this.UKnumFighterLabel.TabIndex = 35;
            this.UKnumFighterLabel.Text = "0";
            // 
            // UKnumSpecialActions
            // 
            this.UKnumSpecialActions.AutoSize = true;
            this.UKnumSpecialActions.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold);
            this.UKnumSpecialActions.Location = new System.Drawing.Point(61, 134);
            this.UKnumSpecialActions.Name = "UKnumSpecialActions";
            this.UKnumSpecialActions.Size = new System.Drawing.Size(21, 23);
            this.UKnumSpecialActions.TabIndex = 33;
            this.UKnumSpecialActions.Text = "1";
            // 
            // UKBomberhScrollBar
            // 
            this.UKBomberhScrollBar.LargeChange = 1;
            this.UKBomberhScrollBar.Location = new System.Drawing.Point(247, 277);
            this.UKBomberhScrollBar.Maximum = 1;
            this.UKBomberhScrollBar.Name = "UKBomberhScrollBar";
            this.UKBomberhScrollBar.Size = new System.Drawing.Size(142, 17);
            this.UKBomberhScrollBar.TabIndex = 30;
            this.UKBomberhScrollBar.ValueChanged += new System.EventHandler(this.UKBomberhScrollBar_ValueChanged);
            // 
            // fighterhScrollBar
            // 
            this.fighterhScrollBar.LargeChange = 1;
            this.fighterhScrollBar.Location = new System.Drawing.Point(247, 253);
            this.fighterhScrollBar.Maximum = 2;
            this.fighterhScrollBar.Name = "fighterhScrollBar";
            this.fighterhScrollBar.Size = new System.Drawing.Size(142, 17);
            this.fighterhScrollBar.TabIndex = 29;
            this.fighterhScrollBar.ValueChanged += new System.EventHandler(this.fighterhScrollBar_ValueChanged);
            // 
            // UKFleetBuildCheckBox
            // 
            this.UKFleetBuildCheckBox.AutoSize = true;
            this.UKFleetBuildCheckBox.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.UKFleetBuildCheckBox.Location = new System.Drawing.Point(247, 188);
            this.UKFleetBuildCheckBox.Name = "UKFleetBuildCheckBox";
            this.UKFleetBuildCheckBox.Size = new System.Drawing.Size(74, 27);
            this.UKFleetBuildCheckBox.TabIndex = 27;
            this.UKFleetBuildCheckBox.Text = "Build";
            this.UKFleetBuildCheckBox.UseVisualStyleBackColor = true;
            this.UKFleetBuildCheckBox.CheckedChanged += new System.EventHandler(this.UKFleetBuildCheckBox_CheckedChanged);
            // 
            // UKspecialActionshScrollBar
            // 
            this.UKspecialActionshScrollBar.LargeChange = 1;
            this.UKspecialActionshScrollBar.Location = new System.Drawing.Point(247, 139);
            this.UKspecialActionshScrollBar.Maximum = 5;
            this.UKspecialActionshScrollBar.Name = "UKspecialActionshScrollBar";
            this.UKspecialActionshScrollBar.Size = new System.Drawing.Size(142, 17);
            this.UKspecialActionshScrollBar.TabIndex = 26;
            this.UKspecialActionshScrollBar.ValueChanged += new System.EventHandler(this.UKspecialActionshScrollBar_ValueChanged);
            // 
            // UKNumWERPSLeftLabel
            // 
            this.UKNumWERPSLeftLabel.AutoSize = true;
            this.UKNumWERPSLeftLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.UKNumWERPSLeftLabel.Location = new System.Drawing.Point(393, 340);
            this.UKNumWERPSLeftLabel.Name = "UKNumWERPSLeftLabel";
            this.UKNumWERPSLeftLabel.Size = new System.Drawing.Size(21, 23);
            this.UKNumWERPSLeftLabel.TabIndex = 24;
            this.UKNumWERPSLeftLabel.Text = "0";
            // 
            // UKNewUnitsReplacementsAmountLabel
            // 
            this.UKNewUnitsReplacementsAmountLabel.AutoSize = true;
            this.UKNewUnitsReplacementsAmountLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.UKNewUnitsReplacementsAmountLabel.Location = new System.Drawing.Point(392, 308);
            this.UKNewUnitsReplacementsAmountLabel.Name = "UKNewUnitsReplacementsAmountLabel";
            this.UKNewUnitsReplacementsAmountLabel.Size = new System.Drawing.Size(21, 23);
            this.UKNewUnitsReplacementsAmountLabel.TabIndex = 23;
            this.UKNewUnitsReplacementsAmountLabel.Text = "0";
            // 
            // UKbomberBuildAmountLabel
            // 
            this.UKbomberBuildAmountLabel.AutoSize = true;
            this.UKbomberBuildAmountLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.UKbomberBuildAmountLabel.Location = new System.Drawing.Point(393, 275);
            this.UKbomberBuildAmountLabel.Name = "UKbomberBuildAmountLabel";
            this.UKbomberBuildAmountLabel.Size = new System.Drawing.Size(21, 23);
            this.UKbomberBuildAmountLabel.TabIndex = 20;
            this.UKbomberBuildAmountLabel.Text = "0";
            // 
            // UKfighterBuildAmountLabel
            // 
            this.UKfighterBuildAmountLabel.AutoSize = true;
            this.UKfighterBuildAmountLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.UKfighterBuildAmountLabel.Location = new System.Drawing.Point(393, 250);
            this.UKfighterBuildAmountLabel.Name = "UKfighterBuildAmountLabel";
            this.UKfighterBuildAmountLabel.Size = new System.Drawing.Size(21, 23);
            this.UKfighterBuildAmountLabel.TabIndex = 19;
            this.UKfighterBuildAmountLabel.Text = "0";
            // 
            // UKASWAmountLabel
            // 
            this.UKASWAmountLabel.AutoSize = true;
            this.UKASWAmountLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.UKASWAmountLabel.Location = new System.Drawing.Point(393, 221);
            this.UKASWAmountLabel.Name = "UKASWAmountLabel";
            this.UKASWAmountLabel.Size = new System.Drawing.Size(21, 23);
            this.UKASWAmountLabel.TabIndex = 18;
            this.UKASWAmountLabel.Text = "0";
            // 
            // UKfleetBuildAmountLabel
            // 
            this.UKfleetBuildAmountLabel.AutoSize = true;
            this.UKfleetBuildAmountLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.UKfleetBuildAmountLabel.Location = new System.Drawing.Point(393, 192);
            this.UKfleetBuildAmountLabel.Name = "UKfleetBuildAmountLabel";
            this.UKfleetBuildAmountLabel.Size = new System.Drawing.Size(21, 23);
            this.UKfleetBuildAmountLabel.TabIndex = 17;
            this.UKfleetBuildAmountLabel.Text = "0";
            // 
            // UKspecialActionsAmountLabel
            // 
            this.UKspecialActionsAmountLabel.AutoSize = true;
            this.UKspecialActionsAmountLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.UKspecialActionsAmountLabel.Location = new System.Drawing.Point(393, 137);
            this.UKspecialActionsAmountLabel.Name = "UKspecialActionsAmountLabel";
            this.UKspecialActionsAmountLabel.Size = new System.Drawing.Size(21, 23);
            this.UKspecialActionsAmountLabel.TabIndex = 16;
            this.UKspecialActionsAmountLabel.Text = "0";
            // 
            // USLoanAmountLabel
            // 
            this.USLoanAmountLabel.AutoSize = true;
            this.USLoanAmountLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.USLoanAmountLabel.Location = new System.Drawing.Point(393, 112);
            this.USLoanAmountLabel.Name = "USLoanAmountLabel";
            this.USLoanAmountLabel.Size = new System.Drawing.Size(21, 23);
            this.USLoanAmountLabel.TabIndex = 15;
            this.USLoanAmountLabel.Text = "0";
            // 
            // strategicWarfareAmountLabel
            // 
            this.strategicWarfareAmountLabel.AutoSize = true;
            this.strategicWarfareAmountLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.strategicWarfareAmountLabel.Location = new System.Drawing.Point(393, 62);
            this.strategicWarfareAmountLabel.Name = "strategicWarfareAmountLabel";
            this.strategicWarfareAmountLabel.Size = new System.Drawing.Size(21, 23);
            this.strategicWarfareAmountLabel.TabIndex = 14;
            this.strategicWarfareAmountLabel.Text = "0";
            // 
            // UKFleetMaintenanceAmountLabel
            // 
            this.UKFleetMaintenanceAmountLabel.AutoSize = true;
            this.UKFleetMaintenanceAmountLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.UKFleetMaintenanceAmountLabel.Location = new System.Drawing.Point(393, 38);
            this.UKFleetMaintenanceAmountLabel.Name = "UKFleetMaintenanceAmountLabel";
            this.UKFleetMaintenanceAmountLabel.Size = new System.Drawing.Size(21, 23);
            this.UKFleetMaintenanceAmountLabel.TabIndex = 13;
            this.UKFleetMaintenanceAmountLabel.Text = "0";
            // 
            // UKInitialWERPSAmountLabel
            // 
            this.UKInitialWERPSAmountLabel.AutoSize = true;
            this.UKInitialWERPSAmountLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.UKInitialWERPSAmountLabel.Location = new System.Drawing.Point(393, 14);
            this.UKInitialWERPSAmountLabel.Name = "UKInitialWERPSAmountLabel";
            this.UKInitialWERPSAmountLabel.Size = new System.Drawing.Size(32, 23);
            this.UKInitialWERPSAmountLabel.TabIndex = 12;
            this.UKInitialWERPSAmountLabel.Text = "34";
            // 
            // UKNewUnitsReplacementsLabel
            // 
            this.UKNewUnitsReplacementsLabel.AutoSize = true;
            this.UKNewUnitsReplacementsLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.UKNewUnitsReplacementsLabel.Location = new System.Drawing.Point(88, 304);
            this.UKNewUnitsReplacementsLabel.Name = "UKNewUnitsReplacementsLabel";
            this.UKNewUnitsReplacementsLabel.Size = new System.Drawing.Size(241, 23);
            this.UKNewUnitsReplacementsLabel.TabIndex = 11;
            this.UKNewUnitsReplacementsLabel.Text = "New Units/Replacements";
            // 
            // WAlliesBomberLabel
            // 
            this.WAlliesBomberLabel.AutoSize = true;
            this.WAlliesBomberLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.WAlliesBomberLabel.Location = new System.Drawing.Point(88, 271);
            this.WAlliesBomberLabel.Name = "WAlliesBomberLabel";
            this.WAlliesBomberLabel.Size = new System.Drawing.Size(132, 23);
            this.WAlliesBomberLabel.TabIndex = 8;
            this.WAlliesBomberLabel.Text = "Bomber Build";
            // 
            // UKASWLabel
            // 
            this.UKASWLabel.AutoSize = true;
            this.UKASWLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.UKASWLabel.Location = new System.Drawing.Point(88, 221);
            this.UKASWLabel.Name = "UKASWLabel";
            this.UKASWLabel.Size = new System.Drawing.Size(101, 23);
            this.UKASWLabel.TabIndex = 7;
            this.UKASWLabel.Text = "ASW Build";
            // 
            // WAlliesFighterBuildLabel
            // 
            this.WAlliesFighterBuildLabel.AutoSize = true;
            this.WAlliesFighterBuildLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.WAlliesFighterBuildLabel.Location = new System.Drawing.Point(88, 247);
            this.WAlliesFighterBuildLabel.Name = "WAlliesFighterBuildLabel";
            this.WAlliesFighterBuildLabel.Size = new System.Drawing.Size(122, 23);
            this.WAlliesFighterBuildLabel.TabIndex = 6;
            this.WAlliesFighterBuildLabel.Text = "Fighter Build";
            // 
            // USALoanLabel
            // 
            this.USALoanLabel.AutoSize = true;
            this.USALoanLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.USALoanLabel.Location = new System.Drawing.Point(88, 109);
            this.USALoanLabel.Name = "USALoanLabel";
            this.USALoanLabel.Size = new System.Drawing.Size(96, 23);
            this.USALoanLabel.TabIndex = 5;
            this.USALoanLabel.Text = "USA Loan";
            // 
            // UKSpecialActionsLabel
            // 
            this.UKSpecialActionsLabel.AutoSize = true;
            this.UKSpecialActionsLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.UKSpecialActionsLabel.Location = new System.Drawing.Point(88, 133);
            this.UKSpecialActionsLabel.Name = "UKSpecialActionsLabel";
            this.UKSpecialActionsLabel.Size = new System.Drawing.Size(153, 23);
            this.UKSpecialActionsLabel.TabIndex = 4;
            this.UKSpecialActionsLabel.Text = "Special Actions";
            // 
            // UKFleetBuildLabel
            // 
            this.UKFleetBuildLabel.AutoSize = true;
            this.UKFleetBuildLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.UKFleetBuildLabel.Location = new System.Drawing.Point(88, 189);
            this.UKFleetBuildLabel.Name = "UKFleetBuildLabel";
            this.UKFleetBuildLabel.Size = new System.Drawing.Size(104, 23);
            this.UKFleetBuildLabel.TabIndex = 3;
            this.UKFleetBuildLabel.Text = "Fleet Build";
            // 
            // UKStrategicWarfareLabel
            // 
            this.UKStrategicWarfareLabel.AutoSize = true;
            this.UKStrategicWarfareLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.UKStrategicWarfareLabel.Location = new System.Drawing.Point(88, 61);
            this.UKStrategicWarfareLabel.Name = "UKStrategicWarfareLabel";
            this.UKStrategicWarfareLabel.Size = new System.Drawing.Size(170, 23);
            this.UKStrategicWarfareLabel.TabIndex = 2;
            this.UKStrategicWarfareLabel.Text = "Strategic Warfare";
            // 
            // UKFleetMaintenanceLabel
            // 
            this.UKFleetMaintenanceLabel.AutoSize = true;
            this.UKFleetMaintenanceLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.UKFleetMaintenanceLabel.Location = new System.Drawing.Point(88, 37);
            this.UKFleetMaintenanceLabel.Name = "UKFleetMaintenanceLabel";
            this.UKFleetMaintenanceLabel.Size = new System.Drawing.Size(182, 23);
            this.UKFleetMaintenanceLabel.TabIndex = 1;
            this.UKFleetMaintenanceLabel.Text = "Fleet Maintenance";
            // 
            // UKInitialWERPSLabel
            // 
            this.UKInitialWERPSLabel.AutoSize = true;
            this.UKInitialWERPSLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.UKInitialWERPSLabel.Location = new System.Drawing.Point(88, 13);
            this.UKInitialWERPSLabel.Name = "UKInitialWERPSLabel";
            this.UKInitialWERPSLabel.Size = new System.Drawing.Size(124, 23);
            this.UKInitialWERPSLabel.TabIndex = 0;
            this.UKInitialWERPSLabel.Text = "Initial WERPS";
            // 
            // USAProductionGroupBox
            // 
            this.USAProductionGroupBox.Controls.Add(this.loanToUKhScrollBar);
            this.USAProductionGroupBox.Controls.Add(this.USAASWCheckBox);
            this.USAProductionGroupBox.Controls.Add(this.USAnumBomberLabel);
            this.USAProductionGroupBox.Controls.Add(this.USAnumFighterLabel);
            this.USAProductionGroupBox.Controls.Add(this.USAnumSpecialActions);
            this.USAProductionGroupBox.Controls.Add(this.USbomberhScrollBar);
            this.USAProductionGroupBox.Controls.Add(this.USfighterhScrollBar);
            this.USAProductionGroupBox.Controls.Add(this.USAFleetBuildCheckBox);
            this.USAProductionGroupBox.Controls.Add(this.USspecialActionshScrollBar);
            this.USAProductionGroupBox.Controls.Add(this.USANumWERPSLeftLabel);
            this.USAProductionGroupBox.Controls.Add(this.USANewUnitsReplacementsAmountLabel);
            this.USAProductionGroupBox.Controls.Add(this.USAbomberBuildAmountLabel);
            this.USAProductionGroupBox.Controls.Add(this.USAfighterBuildAmountLabel);
            this.USAProductionGroupBox.Controls.Add(this.USAASWAmountLabel);
            this.USAProductionGroupBox.Controls.Add(this.USAfleetBuildAmountLabel);
            this.USAProductionGroupBox.Controls.Add(this.USAspecialActionsAmountLabel);
            this.USAProductionGroupBox.Controls.Add(this.amountLoanToUKLabel);
            this.USAProductionGroupBox.Controls.Add(this.USAInitialWERPSAmountLabel);
            this.USAProductionGroupBox.Controls.Add(this.USANewUnitsReplacementsLabel);
            this.USAProductionGroupBox.Controls.Add(this.USBomberLabel);
            this.USAProductionGroupBox.Controls.Add(this.USAASWLabel);
            this.USAProductionGroupBox.Controls.Add(this.USAFighterBuildLabel);
            this.USAProductionGroupBox.Controls.Add(this.loanToUKLabel);
            this.USAProductionGroupBox.Controls.Add(this.USASpecialActionsLabel);
            this.USAProductionGroupBox.Controls.Add(this.USAFleetBuildLabel);
            this.USAProductionGroupBox.Controls.Add(this.USAInitialWERPSLabel);
            this.USAProductionGroupBox.Location = new System.Drawing.Point(444, 40);
            this.USAProductionGroupBox.Name = "USAProductionGroupBox";
            this.USAProductionGroupBox.Size = new System.Drawing.Size(426, 294);
            this.USAProductionGroupBox.TabIndex = 10;
            this.USAProductionGroupBox.TabStop = false;
            this.USAProductionGroupBox.Text = "USA Production";
            this.USAProductionGroupBox.Paint += new System.Windows.Forms.PaintEventHandler(this.USAProductionGroupBox_Paint);
            // 
            // loanToUKhScrollBar
            // 
            this.loanToUKhScrollBar.LargeChange = 1;
            this.loanToUKhScrollBar.Location = new System.Drawing.Point(248, 38);
            this.loanToUKhScrollBar.Maximum = 15;
            this.loanToUKhScrollBar.Name = "loanToUKhScrollBar";
            this.loanToUKhScrollBar.Size = new System.Drawing.Size(142, 17);
            this.loanToUKhScrollBar.TabIndex = 43;
            this.loanToUKhScrollBar.ValueChanged += new System.EventHandler(this.loanToUKhScrollBar_ValueChanged);
            // 
            // USAASWCheckBox
            // 
            this.USAASWCheckBox.AutoSize = true;
            this.USAASWCheckBox.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.USAASWCheckBox.Location = new System.Drawing.Point(247, 143);
            this.USAASWCheckBox.Name = "USAASWCheckBox";
            this.USAASWCheckBox.Size = new System.Drawing.Size(74, 27);
            this.USAASWCheckBox.TabIndex = 42;
            this.USAASWCheckBox.Text = "Build";
            this.USAASWCheckBox.UseVisualStyleBackColor = true;
            this.USAASWCheckBox.CheckedChanged += new System.EventHandler(this.USAASWCheckBox_CheckedChanged);
            // 
            // USAnumBomberLabel
            // 
            this.USAnumBomberLabel.AutoSize = true;
            this.USAnumBomberLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold);
            this.USAnumBomberLabel.Location = new System.Drawing.Point(53, 192);
            this.USAnumBomberLabel.Name = "USAnumBomberLabel";
            this.USAnumBomberLabel.Size = new System.Drawing.Size(21, 23);
            this.USAnumBomberLabel.TabIndex = 36;
            this.USAnumBomberLabel.Text = "0";
            // 
            // USAnumFighterLabel
            // 
            this.USAnumFighterLabel.AutoSize = true;
            this.USAnumFighterLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold);
            this.USAnumFighterLabel.Location = new System.Drawing.Point(53, 170);
            this.USAnumFighterLabel.Name = "USAnumFighterLabel";
            this.USAnumFighterLabel.Size = new System.Drawing.Size(21, 23);
            this.USAnumFighterLabel.TabIndex = 35;
            this.USAnumFighterLabel.Text = "0";
            // 
            // USAnumSpecialActions
            // 
            this.USAnumSpecialActions.AutoSize = true;
            this.USAnumSpecialActions.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold);
            this.USAnumSpecialActions.Location = new System.Drawing.Point(53, 85);
            this.USAnumSpecialActions.Name = "USAnumSpecialActions";
            this.USAnumSpecialActions.Size = new System.Drawing.Size(21, 23);
            this.USAnumSpecialActions.TabIndex = 33;
            this.USAnumSpecialActions.Text = "1";
            // 
            // USbomberhScrollBar
            // 
            this.USbomberhScrollBar.LargeChange = 1;
            this.USbomberhScrollBar.Location = new System.Drawing.Point(247, 200);
            this.USbomberhScrollBar.Maximum = 3;
            this.USbomberhScrollBar.Name = "USbomberhScrollBar";
            this.USbomberhScrollBar.Size = new System.Drawing.Size(142, 17);
            this.USbomberhScrollBar.TabIndex = 30;
            this.USbomberhScrollBar.ValueChanged += new System.EventHandler(this.USbomberhScrollBar_ValueChanged);
            // 
            // USfighterhScrollBar
            // 
            this.USfighterhScrollBar.LargeChange = 1;
            this.USfighterhScrollBar.Location = new System.Drawing.Point(247, 176);
            this.USfighterhScrollBar.Maximum = 6;
            this.USfighterhScrollBar.Name = "USfighterhScrollBar";
            this.USfighterhScrollBar.Size = new System.Drawing.Size(142, 17);
            this.USfighterhScrollBar.TabIndex = 29;
            this.USfighterhScrollBar.ValueChanged += new System.EventHandler(this.USfighterhScrollBar_ValueChanged);
            // 
            // USAFleetBuildCheckBox
            // 
            this.USAFleetBuildCheckBox.AutoSize = true;
            this.USAFleetBuildCheckBox.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.USAFleetBuildCheckBox.Location = new System.Drawing.Point(247, 111);
            this.USAFleetBuildCheckBox.Name = "USAFleetBuildCheckBox";
            this.USAFleetBuildCheckBox.Size = new System.Drawing.Size(74, 27);
            this.USAFleetBuildCheckBox.TabIndex = 27;
            this.USAFleetBuildCheckBox.Text = "Build";
            this.USAFleetBuildCheckBox.UseVisualStyleBackColor = true;
            this.USAFleetBuildCheckBox.CheckedChanged += new System.EventHandler(this.USAFleetBuildCheckBox_CheckedChanged);
            // 
            // USspecialActionshScrollBar
            // 
            this.USspecialActionshScrollBar.LargeChange = 1;
            this.USspecialActionshScrollBar.Location = new System.Drawing.Point(247, 91);
            this.USspecialActionshScrollBar.Maximum = 5;
            this.USspecialActionshScrollBar.Name = "USspecialActionshScrollBar";
            this.USspecialActionshScrollBar.Size = new System.Drawing.Size(142, 17);
            this.USspecialActionshScrollBar.TabIndex = 26;
            this.USspecialActionshScrollBar.ValueChanged += new System.EventHandler(this.USspecialActionshScrollBar_ValueChanged);
            // 
            // USANumWERPSLeftLabel
            // 
            this.USANumWERPSLeftLabel.AutoSize = true;
            this.USANumWERPSLeftLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.USANumWERPSLeftLabel.Location = new System.Drawing.Point(393, 263);
            this.USANumWERPSLeftLabel.Name = "USANumWERPSLeftLabel";
            this.USANumWERPSLeftLabel.Size = new System.Drawing.Size(21, 23);
            this.USANumWERPSLeftLabel.TabIndex = 24;
            this.USANumWERPSLeftLabel.Text = "0";
            // 
            // USANewUnitsReplacementsAmountLabel
            // 
            this.USANewUnitsReplacementsAmountLabel.AutoSize = true;
            this.USANewUnitsReplacementsAmountLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.USANewUnitsReplacementsAmountLabel.Location = new System.Drawing.Point(392, 231);
            this.USANewUnitsReplacementsAmountLabel.Name = "USANewUnitsReplacementsAmountLabel";
            this.USANewUnitsReplacementsAmountLabel.Size = new System.Drawing.Size(21, 23);
            this.USANewUnitsReplacementsAmountLabel.TabIndex = 23;
            this.USANewUnitsReplacementsAmountLabel.Text = "0";
            // 
            // USAbomberBuildAmountLabel
            // 
            this.USAbomberBuildAmountLabel.AutoSize = true;
            this.USAbomberBuildAmountLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.USAbomberBuildAmountLabel.Location = new System.Drawing.Point(393, 198);
            this.USAbomberBuildAmountLabel.Name = "USAbomberBuildAmountLabel";
            this.USAbomberBuildAmountLabel.Size = new System.Drawing.Size(21, 23);
            this.USAbomberBuildAmountLabel.TabIndex = 20;
            this.USAbomberBuildAmountLabel.Text = "0";
            // 
            // USAfighterBuildAmountLabel
            // 
            this.USAfighterBuildAmountLabel.AutoSize = true;
            this.USAfighterBuildAmountLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.USAfighterBuildAmountLabel.Location = new System.Drawing.Point(393, 173);
            this.USAfighterBuildAmountLabel.Name = "USAfighterBuildAmountLabel";
            this.USAfighterBuildAmountLabel.Size = new System.Drawing.Size(21, 23);
            this.USAfighterBuildAmountLabel.TabIndex = 19;
            this.USAfighterBuildAmountLabel.Text = "0";
            // 
            // USAASWAmountLabel
            // 
            this.USAASWAmountLabel.AutoSize = true;
            this.USAASWAmountLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.USAASWAmountLabel.Location = new System.Drawing.Point(393, 144);
            this.USAASWAmountLabel.Name = "USAASWAmountLabel";
            this.USAASWAmountLabel.Size = new System.Drawing.Size(21, 23);
            this.USAASWAmountLabel.TabIndex = 18;
            this.USAASWAmountLabel.Text = "0";
            // 
            // USAfleetBuildAmountLabel
            // 
            this.USAfleetBuildAmountLabel.AutoSize = true;
            this.USAfleetBuildAmountLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.USAfleetBuildAmountLabel.Location = new System.Drawing.Point(393, 115);
            this.USAfleetBuildAmountLabel.Name = "USAfleetBuildAmountLabel";
            this.USAfleetBuildAmountLabel.Size = new System.Drawing.Size(21, 23);
            this.USAfleetBuildAmountLabel.TabIndex = 17;
            this.USAfleetBuildAmountLabel.Text = "0";
            // 
            // USAspecialActionsAmountLabel
            // 
            this.USAspecialActionsAmountLabel.AutoSize = true;
            this.USAspecialActionsAmountLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.USAspecialActionsAmountLabel.Location = new System.Drawing.Point(393, 89);
            this.USAspecialActionsAmountLabel.Name = "USAspecialActionsAmountLabel";
            this.USAspecialActionsAmountLabel.Size = new System.Drawing.Size(21, 23);
            this.USAspecialActionsAmountLabel.TabIndex = 16;
            this.USAspecialActionsAmountLabel.Text = "0";
            // 
            // amountLoanToUKLabel
            // 
            this.amountLoanToUKLabel.AutoSize = true;
            this.amountLoanToUKLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.amountLoanToUKLabel.Location = new System.Drawing.Point(393, 35);
            this.amountLoanToUKLabel.Name = "amountLoanToUKLabel";
            this.amountLoanToUKLabel.Size = new System.Drawing.Size(21, 23);
            this.amountLoanToUKLabel.TabIndex = 15;
            this.amountLoanToUKLabel.Text = "0";
            // 
            // USAInitialWERPSAmountLabel
            // 
            this.USAInitialWERPSAmountLabel.AutoSize = true;
            this.USAInitialWERPSAmountLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.USAInitialWERPSAmountLabel.Location = new System.Drawing.Point(393, 14);
            this.USAInitialWERPSAmountLabel.Name = "USAInitialWERPSAmountLabel";
            this.USAInitialWERPSAmountLabel.Size = new System.Drawing.Size(32, 23);
            this.USAInitialWERPSAmountLabel.TabIndex = 12;
            this.USAInitialWERPSAmountLabel.Text = "34";
            // 
            // USANewUnitsReplacementsLabel
            // 
            this.USANewUnitsReplacementsLabel.AutoSize = true;
            this.USANewUnitsReplacementsLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.USANewUnitsReplacementsLabel.Location = new System.Drawing.Point(80, 227);
            this.USANewUnitsReplacementsLabel.Name = "USANewUnitsReplacementsLabel";
            this.USANewUnitsReplacementsLabel.Size = new System.Drawing.Size(241, 23);
            this.USANewUnitsReplacementsLabel.TabIndex = 11;
            this.USANewUnitsReplacementsLabel.Text = "New Units/Replacements";
            // 
            // USBomberLabel
            // 
            this.USBomberLabel.AutoSize = true;
            this.USBomberLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.USBomberLabel.Location = new System.Drawing.Point(80, 194);
            this.USBomberLabel.Name = "USBomberLabel";
            this.USBomberLabel.Size = new System.Drawing.Size(132, 23);
            this.USBomberLabel.TabIndex = 8;
            this.USBomberLabel.Text = "Bomber Build";
            // 
            // USAASWLabel
            // 
            this.USAASWLabel.AutoSize = true;
            this.USAASWLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.USAASWLabel.Location = new System.Drawing.Point(80, 144);
            this.USAASWLabel.Name = "USAASWLabel";
            this.USAASWLabel.Size = new System.Drawing.Size(101, 23);
            this.USAASWLabel.TabIndex = 7;
            this.USAASWLabel.Text = "ASW Build";
            // 
            // USAFighterBuildLabel
            // 
            this.USAFighterBuildLabel.AutoSize = true;
            this.USAFighterBuildLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.USAFighterBuildLabel.Location = new System.Drawing.Point(80, 170);
            this.USAFighterBuildLabel.Name = "USAFighterBuildLabel";
            this.USAFighterBuildLabel.Size = new System.Drawing.Size(122, 23);
            this.USAFighterBuildLabel.TabIndex = 6;
            this.USAFighterBuildLabel.Text = "Fighter Build";
            // 
            // loanToUKLabel
            // 
            this.loanToUKLabel.AutoSize = true;
            this.loanToUKLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.loanToUKLabel.Location = new System.Drawing.Point(80, 32);
            this.loanToUKLabel.Name = "loanToUKLabel";
            this.loanToUKLabel.Size = new System.Drawing.Size(109, 23);
            this.loanToUKLabel.TabIndex = 5;
            this.loanToUKLabel.Text = "Loan To UK";
            // 
            // USASpecialActionsLabel
            // 
            this.USASpecialActionsLabel.AutoSize = true;
            this.USASpecialActionsLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.USASpecialActionsLabel.Location = new System.Drawing.Point(80, 85);
            this.USASpecialActionsLabel.Name = "USASpecialActionsLabel";
            this.USASpecialActionsLabel.Size = new System.Drawing.Size(153, 23);
            this.USASpecialActionsLabel.TabIndex = 4;
            this.USASpecialActionsLabel.Text = "Special Actions";
            // 
            // USAFleetBuildLabel
            // 
            this.USAFleetBuildLabel.AutoSize = true;
            this.USAFleetBuildLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.USAFleetBuildLabel.Location = new System.Drawing.Point(80, 112);
            this.USAFleetBuildLabel.Name = "USAFleetBuildLabel";
            this.USAFleetBuildLabel.Size = new System.Drawing.Size(104, 23);
            this.USAFleetBuildLabel.TabIndex = 3;
            this.USAFleetBuildLabel.Text = "Fleet Build";
            // 
            // USAInitialWERPSLabel
            // 
            this.USAInitialWERPSLabel.AutoSize = true;
            this.USAInitialWERPSLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.USAInitialWERPSLabel.Location = new System.Drawing.Point(80, 13);
            this.USAInitialWERPSLabel.Name = "USAInitialWERPSLabel";
            this.USAInitialWERPSLabel.Size = new System.Drawing.Size(124, 23);
            this.USAInitialWERPSLabel.TabIndex = 0;
            this.USAInitialWERPSLabel.Text = "Initial WERPS";
            // 
            // FrenchProductionGroupBox
            // 
            this.FrenchProductionGroupBox.Controls.Add(this.FrenchFleetMaintenanceAmountLabel);
            this.FrenchProductionGroupBox.Controls.Add(this.FrenchFleetMaintenanceLabel);
            this.FrenchProductionGroupBox.Controls.Add(this.FrenchNumSpecialActions);
            this.FrenchProductionGroupBox.Controls.Add(this.FrenchFleetBuildCheckBox);
            this.FrenchProductionGroupBox.Controls.Add(this.FrenchSpecialActionshScrollBar);
            this.FrenchProductionGroupBox.Controls.Add(this.FrenchNumWERPSLeftLabel);
            this.FrenchProductionGroupBox.Controls.Add(this.FrenchNewUnitsReplacementsAmountLabel);
            this.FrenchProductionGroupBox.Controls.Add(this.FrenchFleetBuildAmountLabel);
            this.FrenchProductionGroupBox.Controls.Add(this.FrenchSpecialActionsAmountLabel);
            this.FrenchProductionGroupBox.Controls.Add(this.FrenchInitialWERPSAmountLabel);
            this.FrenchProductionGroupBox.Controls.Add(this.FrenchNewUnitsReplacementsLabel);
            this.FrenchProductionGroupBox.Controls.Add(this.FrenchSpecialActionsLabel);
            this.FrenchProductionGroupBox.Controls.Add(this.FrenchFleetBuildLabel);
            this.FrenchProductionGroupBox.Controls.Add(this.FrenchInitialWERPSLabel);
            this.FrenchProductionGroupBox.Location = new System.Drawing.Point(12, 411);
            this.FrenchProductionGroupBox.Name = "FrenchProductionGroupBox";
            this.FrenchProductionGroupBox.Size = new System.Drawing.Size(426, 181);
            this.FrenchProductionGroupBox.TabIndex = 11;
            this.FrenchProductionGroupBox.TabStop = false;
            this.FrenchProductionGroupBox.Text = "French Production";
            this.FrenchProductionGroupBox.Paint += new System.Windows.Forms.PaintEventHandler(this.FrenchProductionGroupBox_Paint);
            // 
            // FrenchFleetMaintenanceAmountLabel
            // 
            this.FrenchFleetMaintenanceAmountLabel.AutoSize = true;
            this.FrenchFleetMaintenanceAmountLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FrenchFleetMaintenanceAmountLabel.Location = new System.Drawing.Point(393, 37);
            this.FrenchFleetMaintenanceAmountLabel.Name = "FrenchFleetMaintenanceAmountLabel";
            this.FrenchFleetMaintenanceAmountLabel.Size = new System.Drawing.Size(21, 23);
            this.FrenchFleetMaintenanceAmountLabel.TabIndex = 35;
            this.FrenchFleetMaintenanceAmountLabel.Text = "0";
            // 
            // FrenchFleetMaintenanceLabel
            // 
            this.FrenchFleetMaintenanceLabel.AutoSize = true;
            this.FrenchFleetMaintenanceLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FrenchFleetMaintenanceLabel.Location = new System.Drawing.Point(80, 36);
            this.FrenchFleetMaintenanceLabel.Name = "FrenchFleetMaintenanceLabel";
            this.FrenchFleetMaintenanceLabel.Size = new System.Drawing.Size(182, 23);
            this.FrenchFleetMaintenanceLabel.TabIndex = 34;
            this.FrenchFleetMaintenanceLabel.Text = "Fleet Maintenance";
            // 
            // FrenchNumSpecialActions
            // 
            this.FrenchNumSpecialActions.AutoSize = true;
            this.FrenchNumSpecialActions.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold);
            this.FrenchNumSpecialActions.Location = new System.Drawing.Point(53, 57);
            this.FrenchNumSpecialActions.Name = "FrenchNumSpecialActions";
            this.FrenchNumSpecialActions.Size = new System.Drawing.Size(21, 23);
            this.FrenchNumSpecialActions.TabIndex = 33;
            this.FrenchNumSpecialActions.Text = "1";
            // 
            // FrenchFleetBuildCheckBox
            // 
            this.FrenchFleetBuildCheckBox.AutoSize = true;
            this.FrenchFleetBuildCheckBox.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FrenchFleetBuildCheckBox.Location = new System.Drawing.Point(247, 84);
            this.FrenchFleetBuildCheckBox.Name = "FrenchFleetBuildCheckBox";
            this.FrenchFleetBuildCheckBox.Size = new System.Drawing.Size(74, 27);
            this.FrenchFleetBuildCheckBox.TabIndex = 27;
            this.FrenchFleetBuildCheckBox.Text = "Build";
            this.FrenchFleetBuildCheckBox.UseVisualStyleBackColor = true;
            this.FrenchFleetBuildCheckBox.CheckedChanged += new System.EventHandler(this.FrenchFleetBuildCheckBox_CheckedChanged);
            // 
            // FrenchSpecialActionshScrollBar
            // 
            this.FrenchSpecialActionshScrollBar.LargeChange = 1;
            this.FrenchSpecialActionshScrollBar.Location = new System.Drawing.Point(247, 63);
            this.FrenchSpecialActionshScrollBar.Maximum = 1;
            this.FrenchSpecialActionshScrollBar.Name = "FrenchSpecialActionshScrollBar";
            this.FrenchSpecialActionshScrollBar.Size = new System.Drawing.Size(142, 17);
            this.FrenchSpecialActionshScrollBar.TabIndex = 26;
            this.FrenchSpecialActionshScrollBar.ValueChanged += new System.EventHandler(this.FrenchSpecialActionshScrollBar_ValueChanged);
            // 
            // FrenchNumWERPSLeftLabel
            // 
            this.FrenchNumWERPSLeftLabel.AutoSize = true;
            this.FrenchNumWERPSLeftLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FrenchNumWERPSLeftLabel.Location = new System.Drawing.Point(393, 155);
            this.FrenchNumWERPSLeftLabel.Name = "FrenchNumWERPSLeftLabel";
            this.FrenchNumWERPSLeftLabel.Size = new System.Drawing.Size(21, 23);
            this.FrenchNumWERPSLeftLabel.TabIndex = 24;
            this.FrenchNumWERPSLeftLabel.Text = "0";
            // 
            // FrenchNewUnitsReplacementsAmountLabel
            // 
            this.FrenchNewUnitsReplacementsAmountLabel.AutoSize = true;
            this.FrenchNewUnitsReplacementsAmountLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FrenchNewUnitsReplacementsAmountLabel.Location = new System.Drawing.Point(393, 114);
            this.FrenchNewUnitsReplacementsAmountLabel.Name = "FrenchNewUnitsReplacementsAmountLabel";
            this.FrenchNewUnitsReplacementsAmountLabel.Size = new System.Drawing.Size(21, 23);
            this.FrenchNewUnitsReplacementsAmountLabel.TabIndex = 23;
            this.FrenchNewUnitsReplacementsAmountLabel.Text = "0";
            // 
            // FrenchFleetBuildAmountLabel
            // 
            this.FrenchFleetBuildAmountLabel.AutoSize = true;
            this.FrenchFleetBuildAmountLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FrenchFleetBuildAmountLabel.Location = new System.Drawing.Point(393, 88);
            this.FrenchFleetBuildAmountLabel.Name = "FrenchFleetBuildAmountLabel";
            this.FrenchFleetBuildAmountLabel.Size = new System.Drawing.Size(21, 23);
            this.FrenchFleetBuildAmountLabel.TabIndex = 17;
            this.FrenchFleetBuildAmountLabel.Text = "0";
            // 
            // FrenchSpecialActionsAmountLabel
            // 
            this.FrenchSpecialActionsAmountLabel.AutoSize = true;
            this.FrenchSpecialActionsAmountLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FrenchSpecialActionsAmountLabel.Location = new System.Drawing.Point(393, 61);
            this.FrenchSpecialActionsAmountLabel.Name = "FrenchSpecialActionsAmountLabel";
            this.FrenchSpecialActionsAmountLabel.Size = new System.Drawing.Size(21, 23);
            this.FrenchSpecialActionsAmountLabel.TabIndex = 16;
            this.FrenchSpecialActionsAmountLabel.Text = "0";
            // 
            // FrenchInitialWERPSAmountLabel
            // 
            this.FrenchInitialWERPSAmountLabel.AutoSize = true;
            this.FrenchInitialWERPSAmountLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FrenchInitialWERPSAmountLabel.Location = new System.Drawing.Point(393, 14);
            this.FrenchInitialWERPSAmountLabel.Name = "FrenchInitialWERPSAmountLabel";
            this.FrenchInitialWERPSAmountLabel.Size = new System.Drawing.Size(32, 23);
            this.FrenchInitialWERPSAmountLabel.TabIndex = 12;
            this.FrenchInitialWERPSAmountLabel.Text = "34";
            // 
            // FrenchNewUnitsReplacementsLabel
            // 
            this.FrenchNewUnitsReplacementsLabel.AutoSize = true;
            this.FrenchNewUnitsReplacementsLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FrenchNewUnitsReplacementsLabel.Location = new System.Drawing.Point(80, 114);
            this.FrenchNewUnitsReplacementsLabel.Name = "FrenchNewUnitsReplacementsLabel";
            this.FrenchNewUnitsReplacementsLabel.Size = new System.Drawing.Size(241, 23);
            this.FrenchNewUnitsReplacementsLabel.TabIndex = 11;
            this.FrenchNewUnitsReplacementsLabel.Text = "New Units/Replacements";
            // 
            // FrenchSpecialActionsLabel
            // 
            this.FrenchSpecialActionsLabel.AutoSize = true;
            this.FrenchSpecialActionsLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FrenchSpecialActionsLabel.Location = new System.Drawing.Point(80, 57);
            this.FrenchSpecialActionsLabel.Name = "FrenchSpecialActionsLabel";
            this.FrenchSpecialActionsLabel.Size = new System.Drawing.Size(153, 23);
            this.FrenchSpecialActionsLabel.TabIndex = 4;
            this.FrenchSpecialActionsLabel.Text = "Special Actions";
            // 
            // FrenchFleetBuildLabel
            // 
            this.FrenchFleetBuildLabel.AutoSize = true;
            this.FrenchFleetBuildLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FrenchFleetBuildLabel.Location = new System.Drawing.Point(80, 85);
            this.FrenchFleetBuildLabel.Name = "FrenchFleetBuildLabel";
            this.FrenchFleetBuildLabel.Size = new System.Drawing.Size(104, 23);
            this.FrenchFleetBuildLabel.TabIndex = 3;
            this.FrenchFleetBuildLabel.Text = "Fleet Build";
            // 
            // FrenchInitialWERPSLabel
            // 
            this.FrenchInitialWERPSLabel.AutoSize = true;
            this.FrenchInitialWERPSLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FrenchInitialWERPSLabel.Location = new System.Drawing.Point(80, 13);
            this.FrenchInitialWERPSLabel.Name = "FrenchInitialWERPSLabel";
            this.FrenchInitialWERPSLabel.Size = new System.Drawing.Size(124, 23);
            this.FrenchInitialWERPSLabel.TabIndex = 0;
            this.FrenchInitialWERPSLabel.Text = "Initial WERPS";
            // 
            // USSRProductionGroupBox
            // 
            this.USSRProductionGroupBox.Controls.Add(this.russianEmergencyPescriptionButton);
            this.USSRProductionGroupBox.Controls.Add(this.numUKLoanLabel);
            this.USSRProductionGroupBox.Controls.Add(this.UKLoanToUSSR);
            this.USSRProductionGroupBox.Controls.Add(this.USSRFleetMaintenanceAmountLabel);
            this.USSRProductionGroupBox.Controls.Add(this.USSRFleetMaintenanceLabel);
            this.USSRProductionGroupBox.Controls.Add(this.numUSALoanToUSSRLabel);
            this.USSRProductionGroupBox.Controls.Add(this.USALoanToUSSRLabel);
            this.USSRProductionGroupBox.Controls.Add(this.USSRNumSpecialActions);
            this.USSRProductionGroupBox.Controls.Add(this.USSRFleetBuildCheckBox);
            this.USSRProductionGroupBox.Controls.Add(this.USSRSpecialActionshScrollBar);
            this.USSRProductionGroupBox.Controls.Add(this.USSRNumWERPSLeftLabel);
            this.USSRProductionGroupBox.Controls.Add(this.USSRNewUnitsReplacementsAmountLabel);
            this.USSRProductionGroupBox.Controls.Add(this.USSRFleetBuildAmountLabel);
            this.USSRProductionGroupBox.Controls.Add(this.USSRSpecialActionsAmountLabel);
            this.USSRProductionGroupBox.Controls.Add(this.USSRInitialWERPSAmountLabel);
            this.USSRProductionGroupBox.Controls.Add(this.USSRNewUnitsReplacementsLabel);
            this.USSRProductionGroupBox.Controls.Add(this.USSRSpecialActionsLabel);
            this.USSRProductionGroupBox.Controls.Add(this.USSRFleetBuildLabel);
            this.USSRProductionGroupBox.Controls.Add(this.USSRInitialWERPSLabel);
            this.USSRProductionGroupBox.Location = new System.Drawing.Point(444, 348);
            this.USSRProductionGroupBox.Name = "USSRProductionGroupBox";
            this.USSRProductionGroupBox.Size = new System.Drawing.Size(426, 231);
            this.USSRProductionGroupBox.TabIndex = 34;
            this.USSRProductionGroupBox.TabStop = false;
            this.USSRProductionGroupBox.Text = "USSR Production";
            this.USSRProductionGroupBox.Paint += new System.Windows.Forms.PaintEventHandler(this.USSRProductionGroupBox_Paint);
            // 
            // russianEmergencyPescriptionButton
            // 
            this.russianEmergencyPescriptionButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.russianEmergencyPescriptionButton.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.russianEmergencyPescriptionButton.Location = new System.Drawing.Point(84, 200);
            this.russianEmergencyPescriptionButton.Name = "russianEmergencyPescriptionButton";
            this.russianEmergencyPescriptionButton.Size = new System.Drawing.Size(218, 25);
            this.russianEmergencyPescriptionButton.TabIndex = 52;
            this.russianEmergencyPescriptionButton.Text = "Activate Emergency Conscription";
            this.russianEmergencyPescriptionButton.UseVisualStyleBackColor = true;
            this.russianEmergencyPescriptionButton.Click += new System.EventHandler(this.russianEmergencyPescriptionButton_Click);
            // 
            // numUKLoanLabel
            // 
            this.numUKLoanLabel.AutoSize = true;
            this.numUKLoanLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numUKLoanLabel.Location = new System.Drawing.Point(393, 88);
            this.numUKLoanLabel.Name = "numUKLoanLabel";
            this.numUKLoanLabel.Size = new System.Drawing.Size(21, 23);
            this.numUKLoanLabel.TabIndex = 51;
            this.numUKLoanLabel.Text = "0";
            // 
            // UKLoanToUSSR
            // 
            this.UKLoanToUSSR.AutoSize = true;
            this.UKLoanToUSSR.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.UKLoanToUSSR.Location = new System.Drawing.Point(80, 85);
            this.UKLoanToUSSR.Name = "UKLoanToUSSR";
            this.UKLoanToUSSR.Size = new System.Drawing.Size(84, 23);
            this.UKLoanToUSSR.TabIndex = 50;
            this.UKLoanToUSSR.Text = "UK Loan";
            // 
            // USSRFleetMaintenanceAmountLabel
            // 
            this.USSRFleetMaintenanceAmountLabel.AutoSize = true;
            this.USSRFleetMaintenanceAmountLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.USSRFleetMaintenanceAmountLabel.Location = new System.Drawing.Point(393, 39);
            this.USSRFleetMaintenanceAmountLabel.Name = "USSRFleetMaintenanceAmountLabel";
            this.USSRFleetMaintenanceAmountLabel.Size = new System.Drawing.Size(21, 23);
            this.USSRFleetMaintenanceAmountLabel.TabIndex = 49;
            this.USSRFleetMaintenanceAmountLabel.Text = "0";
            // 
            // USSRFleetMaintenanceLabel
            // 
            this.USSRFleetMaintenanceLabel.AutoSize = true;
            this.USSRFleetMaintenanceLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.USSRFleetMaintenanceLabel.Location = new System.Drawing.Point(80, 38);
            this.USSRFleetMaintenanceLabel.Name = "USSRFleetMaintenanceLabel";
            this.USSRFleetMaintenanceLabel.Size = new System.Drawing.Size(182, 23);
            this.USSRFleetMaintenanceLabel.TabIndex = 48;
            this.USSRFleetMaintenanceLabel.Text = "Fleet Maintenance";
            // 
            // numUSALoanToUSSRLabel
            // 
            this.numUSALoanToUSSRLabel.AutoSize = true;
            this.numUSALoanToUSSRLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numUSALoanToUSSRLabel.Location = new System.Drawing.Point(393, 61);
            this.numUSALoanToUSSRLabel.Name = "numUSALoanToUSSRLabel";
            this.numUSALoanToUSSRLabel.Size = new System.Drawing.Size(21, 23);
            this.numUSALoanToUSSRLabel.TabIndex = 47;
            this.numUSALoanToUSSRLabel.Text = "0";
            // 
            // USALoanToUSSRLabel
            // 
            this.USALoanToUSSRLabel.AutoSize = true;
            this.USALoanToUSSRLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.USALoanToUSSRLabel.Location = new System.Drawing.Point(80, 61);
            this.USALoanToUSSRLabel.Name = "USALoanToUSSRLabel";
            this.USALoanToUSSRLabel.Size = new System.Drawing.Size(96, 23);
            this.USALoanToUSSRLabel.TabIndex = 46;
            this.USALoanToUSSRLabel.Text = "USA Loan";
            // 
            // USSRNumSpecialActions
            // 
            this.USSRNumSpecialActions.AutoSize = true;
            this.USSRNumSpecialActions.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold);
            this.USSRNumSpecialActions.Location = new System.Drawing.Point(53, 108);
            this.USSRNumSpecialActions.Name = "USSRNumSpecialActions";
            this.USSRNumSpecialActions.Size = new System.Drawing.Size(21, 23);
            this.USSRNumSpecialActions.TabIndex = 33;
            this.USSRNumSpecialActions.Text = "1";
            // 
            // USSRFleetBuildCheckBox
            // 
            this.USSRFleetBuildCheckBox.AutoSize = true;
            this.USSRFleetBuildCheckBox.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.USSRFleetBuildCheckBox.Location = new System.Drawing.Point(247, 135);
            this.USSRFleetBuildCheckBox.Name = "USSRFleetBuildCheckBox";
            this.USSRFleetBuildCheckBox.Size = new System.Drawing.Size(74, 27);
            this.USSRFleetBuildCheckBox.TabIndex = 27;
            this.USSRFleetBuildCheckBox.Text = "Build";
            this.USSRFleetBuildCheckBox.UseVisualStyleBackColor = true;
            this.USSRFleetBuildCheckBox.CheckedChanged += new System.EventHandler(this.USSRFleetBuildCheckBox_CheckedChanged);
            // 
            // USSRSpecialActionshScrollBar
            // 
            this.USSRSpecialActionshScrollBar.LargeChange = 1;
            this.USSRSpecialActionshScrollBar.Location = new System.Drawing.Point(247, 114);
            this.USSRSpecialActionshScrollBar.Maximum = 5;
            this.USSRSpecialActionshScrollBar.Name = "USSRSpecialActionshScrollBar";
            this.USSRSpecialActionshScrollBar.Size = new System.Drawing.Size(142, 17);
            this.USSRSpecialActionshScrollBar.TabIndex = 26;
            this.USSRSpecialActionshScrollBar.ValueChanged += new System.EventHandler(this.USSRSpecialActionshScrollBar_ValueChanged);
            // 
            // USSRNumWERPSLeftLabel
            // 
            this.USSRNumWERPSLeftLabel.AutoSize = true;
            this.USSRNumWERPSLeftLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.USSRNumWERPSLeftLabel.Location = new System.Drawing.Point(393, 206);
            this.USSRNumWERPSLeftLabel.Name = "USSRNumWERPSLeftLabel";
            this.USSRNumWERPSLeftLabel.Size = new System.Drawing.Size(21, 23);
            this.USSRNumWERPSLeftLabel.TabIndex = 24;
            this.USSRNumWERPSLeftLabel.Text = "0";
            // 
            // USSRNewUnitsReplacementsAmountLabel
            // 
            this.USSRNewUnitsReplacementsAmountLabel.AutoSize = true;
            this.USSRNewUnitsReplacementsAmountLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.USSRNewUnitsReplacementsAmountLabel.Location = new System.Drawing.Point(393, 165);
            this.USSRNewUnitsReplacementsAmountLabel.Name = "USSRNewUnitsReplacementsAmountLabel";
            this.USSRNewUnitsReplacementsAmountLabel.Size = new System.Drawing.Size(21, 23);
            this.USSRNewUnitsReplacementsAmountLabel.TabIndex = 23;
            this.USSRNewUnitsReplacementsAmountLabel.Text = "0";
            // 
            // USSRFleetBuildAmountLabel
            // 
            this.USSRFleetBuildAmountLabel.AutoSize = true;
            this.USSRFleetBuildAmountLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.USSRFleetBuildAmountLabel.Location = new System.Drawing.Point(393, 139);
            this.USSRFleetBuildAmountLabel.Name = "USSRFleetBuildAmountLabel";
            this.USSRFleetBuildAmountLabel.Size = new System.Drawing.Size(21, 23);
            this.USSRFleetBuildAmountLabel.TabIndex = 17;
            this.USSRFleetBuildAmountLabel.Text = "0";
            // 
            // USSRSpecialActionsAmountLabel
            // 
            this.USSRSpecialActionsAmountLabel.AutoSize = true;
            this.USSRSpecialActionsAmountLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.USSRSpecialActionsAmountLabel.Location = new System.Drawing.Point(393, 112);
            this.USSRSpecialActionsAmountLabel.Name = "USSRSpecialActionsAmountLabel";
            this.USSRSpecialActionsAmountLabel.Size = new System.Drawing.Size(21, 23);
            this.USSRSpecialActionsAmountLabel.TabIndex = 16;
            this.USSRSpecialActionsAmountLabel.Text = "0";
            // 
            // USSRInitialWERPSAmountLabel
            // 
            this.USSRInitialWERPSAmountLabel.AutoSize = true;
            this.USSRInitialWERPSAmountLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.USSRInitialWERPSAmountLabel.Location = new System.Drawing.Point(393, 14);
            this.USSRInitialWERPSAmountLabel.Name = "USSRInitialWERPSAmountLabel";
            this.USSRInitialWERPSAmountLabel.Size = new System.Drawing.Size(32, 23);
            this.USSRInitialWERPSAmountLabel.TabIndex = 12;
            this.USSRInitialWERPSAmountLabel.Text = "34";
            // 
            // USSRNewUnitsReplacementsLabel
            // 
            this.USSRNewUnitsReplacementsLabel.AutoSize = true;
            this.USSRNewUnitsReplacementsLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.USSRNewUnitsReplacementsLabel.Location = new System.Drawing.Point(80, 165);
            this.USSRNewUnitsReplacementsLabel.Name = "USSRNewUnitsReplacementsLabel";
            this.USSRNewUnitsReplacementsLabel.Size = new System.Drawing.Size(241, 23);
            this.USSRNewUnitsReplacementsLabel.TabIndex = 11;
            this.USSRNewUnitsReplacementsLabel.Text = "New Units/Replacements";
            // 
            // USSRSpecialActionsLabel
            // 
            this.USSRSpecialActionsLabel.AutoSize = true;
            this.USSRSpecialActionsLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.USSRSpecialActionsLabel.Location = new System.Drawing.Point(80, 108);
            this.USSRSpecialActionsLabel.Name = "USSRSpecialActionsLabel";
            this.USSRSpecialActionsLabel.Size = new System.Drawing.Size(153, 23);
            this.USSRSpecialActionsLabel.TabIndex = 4;
            this.USSRSpecialActionsLabel.Text = "Special Actions";
            // 
            // USSRFleetBuildLabel
            // 
            this.USSRFleetBuildLabel.AutoSize = true;
            this.USSRFleetBuildLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.USSRFleetBuildLabel.Location = new System.Drawing.Point(80, 136);
            this.USSRFleetBuildLabel.Name = "USSRFleetBuildLabel";
            this.USSRFleetBuildLabel.Size = new System.Drawing.Size(104, 23);
            this.USSRFleetBuildLabel.TabIndex = 3;
            this.USSRFleetBuildLabel.Text = "Fleet Build";
            // 
            // USSRInitialWERPSLabel
            // 
            this.USSRInitialWERPSLabel.AutoSize = true;
            this.USSRInitialWERPSLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.USSRInitialWERPSLabel.Location = new System.Drawing.Point(80, 13);
            this.USSRInitialWERPSLabel.Name = "USSRInitialWERPSLabel";
            this.USSRInitialWERPSLabel.Size = new System.Drawing.Size(124, 23);
            this.USSRInitialWERPSLabel.TabIndex = 0;
            this.USSRInitialWERPSLabel.Text = "Initial WERPS";
            // 
            // OkButton
            // 
            this.OkButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.OkButton.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.OkButton.Location = new System.Drawing.Point(448, 585);
            this.OkButton.Name = "OkButton";
            this.OkButton.Size = new System.Drawing.Size(70, 25);
            this.OkButton.TabIndex = 35;
            this.OkButton.Text = "OK";
            this.OkButton.UseVisualStyleBackColor = true;
            this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // nextPhaseButton
            // 
            this.nextPhaseButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.nextPhaseButton.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nextPhaseButton.Image = global::EuropeEngulfed.NET.Properties.Resources.NextPhase;
            this.nextPhaseButton.Location = new System.Drawing.Point(852, 585);
            this.nextPhaseButton.Name = "nextPhaseButton";
            this.nextPhaseButton.Size = new System.Drawing.Size(17, 25);
            this.nextPhaseButton.TabIndex = 36;
            this.nextPhaseButton.UseVisualStyleBackColor = true;
            this.nextPhaseButton.Click += new System.EventHandler(this.nextPhaseButton_Click);
            // 
            // AlliedProductionDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.ClientSize = new System.Drawing.Size(871, 612);
            this.ControlBox = false;
            this.Controls.Add(this.nextPhaseButton);
            this.Controls.Add(this.OkButton);
            this.Controls.Add(this.USSRProductionGroupBox);
            this.Controls.Add(this.FrenchProductionGroupBox);
            this.Controls.Add(this.USAProductionGroupBox);
            this.Controls.Add(this.UKProductionGroupBox);
            this.Controls.Add(this.StrategicWarfareDialogTitleLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AlliedProductionDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.UKProductionGroupBox.ResumeLayout(false);
            this.UKProductionGroupBox.PerformLayout();
            this.USAProductionGroupBox.ResumeLayout(false);
            this.USAProductionGroupBox.PerformLayout();
            this.FrenchProductionGroupBox.ResumeLayout(false);
            this.FrenchProductionGroupBox.PerformLayout();
            this.USSRProductionGroupBox.ResumeLayout(false);
            this.USSRProductionGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        /// <summary>
        /// The designer's container. Dispose releases it only when it is not null.
        /// </summary>
        private IContainer components = null;

        public AlliedProductionDialog(int UKInitialWERPS, int frenchInitialWERPS, int USSRInitialWERPS, int USAInitialWERPS, int strategicWarfareLosses, int UKFleetMaintenance, int frenchFleetMaintenance, int USSRFleetMaintenance, int startingUKSpecialActions, int startingFrenchSpecialActions, int startingUSSRSpecialActions, int maxUSSRSpecialActions, int startingUSASpecialActions, int maxUSASpecialActions, bool UKFleetBuildAvailable, bool frenchFleetBuildAvailable, bool USAFleetBuildAvailable, bool USSRFleetBuildAvailable, bool FlakBuildable, bool ASWBuildAvailable, bool USAtWar, bool USSRAtWar, int lendLeaseFromUSAForUK, int lendLeaseFromUSAForUSSR, bool UKAtWar, int maxBritishWERPsToUSSR, bool britishLendLeaseToUSSRHalved, bool russiansCouldInsituteEmergencyConscription, bool russiansBlockedFromBuildingSA, GameController.UKLendLease ukLendLease)
        {
            // Must run first, because every later line reads or writes controls that are created
            // here.
            InitializeComponent();

            this.ukLendLease = ukLendLease;
            this.UKInitialWERPS = UKInitialWERPS;
            this.frenchInitialWERPS = frenchInitialWERPS;
            this.USSRInitialWERPS = USSRInitialWERPS;
            this.USAInitialWERPS = USAInitialWERPS;
            this.strategicWarfareLosses = strategicWarfareLosses;
            this.UKFleetMaintenance = UKFleetMaintenance;
            this.frenchFleetMaintenance = frenchFleetMaintenance;
            this.USSRFleetMaintenance = USSRFleetMaintenance;
            this.startingUKSpecialActions = startingUKSpecialActions;
            this.startingFrenchSpecialActions = startingFrenchSpecialActions;
            this.startingUSSRSpecialActions = startingUSSRSpecialActions;
            this.maxUSSRSpecialActions = maxUSSRSpecialActions;
            this.startingUSASpecialActions = startingUSASpecialActions;
            this.maxUSASpecialActions = maxUSASpecialActions;
            this.UKFleetBuildAvailable = UKFleetBuildAvailable;
            this.frenchFleetBuildAvailable = frenchFleetBuildAvailable;
            this.USAFleetBuildAvailable = USAFleetBuildAvailable;
            this.USSRFleetBuildAvailable = USSRFleetBuildAvailable;
            this.FlakBuildable = FlakBuildable;
            this.ASWBuildAvailable = ASWBuildAvailable;
            this.USAtWar = USAtWar;
            this.USSRAtWar = USSRAtWar;
            this.lendLeaseFromUSAForUK = lendLeaseFromUSAForUK;
            this.lendLeaseFromUSAForUSSR = lendLeaseFromUSAForUSSR;
            this.maxBritishWERPsToUSSR = maxBritishWERPsToUSSR;
            this.britishLendLeaseToUSSRHalved = britishLendLeaseToUSSRHalved;
            this.russiansCouldInsituteEmergencyConscription = russiansCouldInsituteEmergencyConscription;

            // Set initial values
            productionInfo.lendLeaseFromUSAToUSSR = lendLeaseFromUSAForUSSR;
            // Every build choice starts off or at zero. The two lend-lease amounts are the only
            // nonzero starting values.
            productionInfo.UKloanToUSSR = 0;
            productionInfo.UKSpecialActions = 0;
            productionInfo.UKFleetBuild = false;
            productionInfo.UKFlakBuild = false;
            productionInfo.UKASWBuild = false;
            productionInfo.UKFighters = 0;
            productionInfo.UKbombers = 0;

            productionInfo.frenchFleetBuild = false;
            productionInfo.frenchSpecialActions = 0;

            productionInfo.USSRFleetBuild = false;
            productionInfo.USSRSpecialActions = 0;

            // Starting the US loan at the lend-lease amount means the UK total already includes it
            // and the USA total already has it removed before the user touches anything.
            productionInfo.USloanToUK = lendLeaseFromUSAForUK;
            productionInfo.USSpecialActions = 0;
            productionInfo.USFleetBuild = false;
            productionInfo.USASWBuild = false;
            productionInfo.USFighters = 0;
            productionInfo.USbombers = 0;

            // Defaults used only if no region is picked. A confirmed fleet build replaces them
            // with the region chosen in the dialog.
            productionInfo.frenchFleetBuildRegion = MapInfo.RegionID.MediteraneanSea;
            productionInfo.USSRFleetBuildRegion = MapInfo.RegionID.BalticSea;
            productionInfo.instituteRussianEmergency = false;


            // Show information
            if (!UKAtWar)
                UKProductionGroupBox.Enabled = false;
            else
            {
                // Fills the fixed UK income and cost labels. This runs only when the UK is at war;
                // otherwise the whole UK group box is disabled.
                UKInitialWERPSAmountLabel.Text = UKInitialWERPS.ToString();
                UKFleetMaintenanceAmountLabel.Text = UKFleetMaintenance.ToString();
                strategicWarfareAmountLabel.Text = strategicWarfareLosses.ToString();
                // With the USSR not at war, the loan controls are hidden. UKloanToUSSR then stays
                // 0 and adds nothing to either total.
                if (!USSRAtWar)
                {
                    loanToUSSRLabel.Visible = false;
                    loanToUSSRhScrollBar.Visible = false;
                    amountLoanToUSSRLabel.Visible = false;
                }
                else
                {
                    loanToUSSRhScrollBar.Minimum = 0;
                    // The loan is capped at half of the UK's income after strategic losses plus US
                    // lend-lease, using integer division, and also at maxBritishWERPsToUSSR.
                    // Example: (30 - 4 + 6) / 2 = 16, and Math.Min(16, 10) gives a Maximum of 10.
                    loanToUSSRhScrollBar.Maximum = Math.Min((UKInitialWERPS - strategicWarfareLosses + lendLeaseFromUSAForUK) / 2, maxBritishWERPsToUSSR);
                    // Arrow clicks then move the loan in steps of 2. Starting from 0 this keeps
                    // the value even, so the halving in CalculateProductionValues loses no
                    // remainder.
                    if (britishLendLeaseToUSSRHalved)
                        loanToUSSRhScrollBar.SmallChange = 2;

                    // Picks the route caption from the lend-lease route. Any other route keeps the
                    // designer text "Loan To USSR", but the label is made visible either way.
                    if(ukLendLease == GameController.UKLendLease.Murmansk)
                        loanToUSSRInfoLabel.Text = "Through Murmansk";
                    else if (ukLendLease == GameController.UKLendLease.MurmanskHalved)
                        loanToUSSRInfoLabel.Text = "Through Murmansk(Halved)";
                    else if (ukLendLease == GameController.UKLendLease.Persia)
                        loanToUSSRInfoLabel.Text = "Through Persia";

                    loanToUSSRInfoLabel.Visible = true;
                }

                // Before the USA is at war, the UK row is relabelled as lend-lease and shows the
                // amount passed in.
                if (!USAtWar) // Parituality the UK can receive lend lease only as a paritual ally
                {
                    USALoanLabel.Text = "USA Lend/Lease";
                    USLoanAmountLabel.Text = lendLeaseFromUSAForUK.ToString();
                }
                UKnumSpecialActions.Text = (startingUKSpecialActions).ToString();
                UKspecialActionshScrollBar.Minimum = 0;
                // Example: a cap of 2 with 1 starting action gives a range of 0 to 1.
                UKspecialActionshScrollBar.Maximum = MAX_BRITISH_SPECIAL_ACTIONS - startingUKSpecialActions;
                UKFlakBuildCheckBox.Enabled = FlakBuildable;
                UKFleetBuildCheckBox.Enabled = UKFleetBuildAvailable;
                UKASWCheckBox.Enabled = ASWBuildAvailable;
            }

            // A power with no positive WERPs gets its whole group box disabled. France shows "0"
            // here, while the USSR and USA branches below show the actual value, even if it is
            // negative.
            if (frenchInitialWERPS <= 0)
            {
                FrenchInitialWERPSAmountLabel.Text = "0";
                FrenchProductionGroupBox.Enabled = false;
            }
            else
            {
                FrenchInitialWERPSAmountLabel.Text = frenchInitialWERPS.ToString();
                FrenchFleetMaintenanceAmountLabel.Text = frenchFleetMaintenance.ToString();
                FrenchNumSpecialActions.Text = startingFrenchSpecialActions.ToString();
                FrenchSpecialActionshScrollBar.Minimum = 0;
                FrenchSpecialActionshScrollBar.Maximum = MAX_FRENCH_SPECIAL_ACTIONS - startingFrenchSpecialActions;
                FrenchFleetBuildCheckBox.Enabled = frenchFleetBuildAvailable;
            }


            if (USSRInitialWERPS <= 0)
            {
                USSRProductionGroupBox.Enabled = false;
                USSRInitialWERPSAmountLabel.Text = USSRInitialWERPS.ToString();
            }
            else
            {
                USSRInitialWERPSAmountLabel.Text = USSRInitialWERPS.ToString();
                USSRFleetMaintenanceAmountLabel.Text = USSRFleetMaintenance.ToString();
                if (!USAtWar) // Parituality the USSR can receive lend lease only as a paritual ally
                {
                    USALoanToUSSRLabel.Text = "USA Lend/Lease";
                    numUSALoanToUSSRLabel.Text = lendLeaseFromUSAForUSSR.ToString();
                }
                USSRNumSpecialActions.Text = (startingUSSRSpecialActions).ToString();
                USSRSpecialActionshScrollBar.Minimum = 0;
                // The range is the caller's maximum minus the starting count. For example, a max
                // of 4 with 1 starting action lets the user add up to 3.
                USSRSpecialActionshScrollBar.Maximum = maxUSSRSpecialActions - startingUSSRSpecialActions;

                // Only the special-action scroll bar is locked here. The fleet build and emergency
                // button still follow their own flags.
                if(russiansBlockedFromBuildingSA)
                    USSRSpecialActionshScrollBar.Enabled = false;

                // The button is hidden rather than disabled. Its handler is therefore unreachable
                // when conscription is not allowed.
                if(!russiansCouldInsituteEmergencyConscription)
                    russianEmergencyPescriptionButton.Visible = false;

                USSRFleetBuildCheckBox.Enabled = USSRFleetBuildAvailable;
            }

            // The USA branch sets no fleet maintenance or strategic warfare labels, because its
            // total in CalculateProductionValues subtracts neither.
            if (USAInitialWERPS <= 0)
            {
                USAInitialWERPSAmountLabel.Text = USAInitialWERPS.ToString();
                USAProductionGroupBox.Enabled = false;
            }
            else
            {
                USAInitialWERPSAmountLabel.Text = USAInitialWERPS.ToString();
                USAnumSpecialActions.Text = (startingUSASpecialActions).ToString();
                USspecialActionshScrollBar.Minimum = 0;
                USspecialActionshScrollBar.Maximum = maxUSASpecialActions - startingUSASpecialActions;
                USAFleetBuildCheckBox.Enabled = USAFleetBuildAvailable;
                USAASWCheckBox.Enabled = ASWBuildAvailable;


            }

            // Hidden for a fresh production round. The resuming constructor shows it again.
            nextPhaseButton.Visible = false;
            // Fills every amount and "left" label from the starting productionInfo. This is needed
            // because the designer texts (such as "34") are placeholders.
            CalculateProductionValues();
        }

        /// <summary>
        /// Runs the full first constructor, then replaces the fresh choices with an earlier
        /// productionInfo and the WERPs each power already spent on new units and replacements.
        /// </summary>
        public AlliedProductionDialog(int UKInitialWERPS, int frenchInitialWERPS, int USSRInitialWERPS, int USAInitialWERPS, int strategicWarfareLosses, int UKFleetMaintenance, int frenchFleetMaintenance, int USSRFleetMaintenance, int startingUKSpecialActions, int startingFrenchSpecialActions, int startingUSSRSpecialActions, int maxUSSRSpecialActions, int startingUSASpecialActions, int maxUSASpecialActions, bool UKFleetBuildAvailable, bool frenchFleetBuildAvailable, bool USAFleetBuildAvailable, bool USSRFleetBuildAvailable, bool FlakBuildable, bool ASWBuildAvailable, bool USAtWar, bool USSRAtWar, int lendLeaseFromUSAForUK, int lendLeaseFromUSAForUSSR, bool UKAtWar, int maxBritishWERPsToUSSR, bool britishLendLeaseToUSSRHalved, AlliedProductionDialog.AlliedProductionDialogInfo productionInfo, int UKWERPsSpentOnNewUnitsReplacement, int frenchWERPsSpentOnNewUnitsReplacement, int USSRWERPsSpentOnNewUnitsReplacement, int USWERPsSpentOnNewUnitsReplacement, bool russiansCouldInsituteEmergencyConscription, bool russiansBlockedFromBuildingSA, GameController.UKLendLease ukLendLease)
            : this(UKInitialWERPS, frenchInitialWERPS, USSRInitialWERPS, USAInitialWERPS, strategicWarfareLosses, UKFleetMaintenance, frenchFleetMaintenance, USSRFleetMaintenance, startingUKSpecialActions, startingFrenchSpecialActions, startingUSSRSpecialActions, maxUSSRSpecialActions, startingUSASpecialActions, maxUSASpecialActions, UKFleetBuildAvailable, frenchFleetBuildAvailable, USAFleetBuildAvailable, USSRFleetBuildAvailable, FlakBuildable, ASWBuildAvailable, USAtWar, USSRAtWar, lendLeaseFromUSAForUK, lendLeaseFromUSAForUSSR, UKAtWar, maxBritishWERPsToUSSR, britishLendLeaseToUSSRHalved, russiansCouldInsituteEmergencyConscription, russiansBlockedFromBuildingSA, ukLendLease)
        {
            nextPhaseButton.Visible = true;
            // Copies the struct. productionInfo now holds the restored choices before any control
            // is updated.
            this.productionInfo = productionInfo;
            // The spent amounts are stored before the controls are restored. That way the handlers
            // fired by the assignments below already subtract them.
            UKNewUnitsAndReplacements = UKWERPsSpentOnNewUnitsReplacement;
            frenchNewUnitsAndReplacements = frenchWERPsSpentOnNewUnitsReplacement;
            USSRNewUnitsAndReplacements = USSRWERPsSpentOnNewUnitsReplacement;
            USANewUnitsAndReplacements = USWERPsSpentOnNewUnitsReplacement;

            // Assigning Value or Checked raises the matching ValueChanged or CheckedChanged
            // handler whenever the value actually changes. Each one recalculates and checks its
            // budget using productionInfo, which already holds the restored value.
            loanToUSSRhScrollBar.Value = productionInfo.UKloanToUSSR;
            UKspecialActionshScrollBar.Value = productionInfo.UKSpecialActions;
            UKFlakBuildCheckBox.Checked = productionInfo.UKFlakBuild;
            UKFleetBuildCheckBox.Checked = productionInfo.UKFleetBuild;
            UKASWCheckBox.Checked = productionInfo.UKASWBuild;
            fighterhScrollBar.Value = productionInfo.UKFighters;
            UKBomberhScrollBar.Value = productionInfo.UKbombers;
            // The new-units labels are set directly because CalculateProductionValues never writes
            // them.
            UKNewUnitsReplacementsAmountLabel.Text = UKWERPsSpentOnNewUnitsReplacement.ToString();

            FrenchSpecialActionshScrollBar.Value = productionInfo.frenchSpecialActions;
            FrenchFleetBuildCheckBox.Checked = productionInfo.frenchFleetBuild;
            FrenchNewUnitsReplacementsAmountLabel.Text = frenchWERPsSpentOnNewUnitsReplacement.ToString();

            loanToUKhScrollBar.Value = productionInfo.USloanToUK;
            USspecialActionshScrollBar.Value = productionInfo.USSpecialActions;
            USAFleetBuildCheckBox.Checked = productionInfo.USFleetBuild;
            USAASWCheckBox.Checked = productionInfo.USASWBuild;
            USfighterhScrollBar.Value = productionInfo.USFighters;
            USbomberhScrollBar.Value = productionInfo.USbombers;
            USANewUnitsReplacementsAmountLabel.Text = USANewUnitsAndReplacements.ToString();

            USSRSpecialActionshScrollBar.Value = productionInfo.USSRSpecialActions;
            USSRFleetBuildCheckBox.Checked = productionInfo.USSRFleetBuild;
            USSRNewUnitsReplacementsAmountLabel.Text = USSRNewUnitsAndReplacements.ToString();
            // Final recalculation, so the labels are right even when no control value changed and
            // no handler ran.
            CalculateProductionValues();
        }

        /// <summary>
        /// Recomputes every displayed cost, count and remaining total from productionInfo and the
        /// constructor fields. It writes labels only and changes no state. The handlers depend on
        /// the "left" labels, which they parse back to decide whether to undo a change. The call is
        /// cheap, so each handler may call it up to twice.
        /// </summary>
        private void CalculateProductionValues()
        {
            amountLoanToUSSRLabel.Text = (productionInfo.UKloanToUSSR).ToString();
            USLoanAmountLabel.Text = (productionInfo.USloanToUK).ToString();
            UKnumSpecialActions.Text = (startingUKSpecialActions + productionInfo.UKSpecialActions).ToString();
            UKspecialActionsAmountLabel.Text = (productionInfo.UKSpecialActions * SPECIAL_ACTION_PRICE).ToString();
            UKFlakBuildAmountLabel.Text = (productionInfo.UKFlakBuild) ? FLAK_PRICE.ToString() : "0";
            UKfleetBuildAmountLabel.Text = (productionInfo.UKFleetBuild) ? FLEET_PRICE.ToString() : "0";
            UKASWAmountLabel.Text = (productionInfo.UKASWBuild) ? ASW_PRICE.ToString() : "0";
            UKfighterBuildAmountLabel.Text = (productionInfo.UKFighters * FIGHTER_PRICE).ToString();
            UKnumFighterLabel.Text = (productionInfo.UKFighters).ToString();
            UKbomberBuildAmountLabel.Text = (productionInfo.UKbombers * BOMBER_PRICE).ToString();
            UKnumBomberLabel.Text = (productionInfo.UKbombers).ToString();
            // UK total = income - strategic losses - maintenance + US loan - loan to USSR -
            // special actions - fighters - bombers - new units. Example: 34 - 3 - 2 + 5 - 4 - 5 -
            // 3 - 0 - 10 = 12. A fleet build would then bring it to 2.
            int UKProductionLeft = UKInitialWERPS - strategicWarfareLosses - UKFleetMaintenance + productionInfo.USloanToUK - productionInfo.UKloanToUSSR - productionInfo.UKSpecialActions * SPECIAL_ACTION_PRICE - productionInfo.UKFighters * FIGHTER_PRICE - productionInfo.UKbombers * BOMBER_PRICE - UKNewUnitsAndReplacements;
            // The fleet, flak and ASW builds are single 10, 10 and 15 WERP purchases, each on or
            // off.
            if (productionInfo.UKFleetBuild)
                UKProductionLeft -= FLEET_PRICE;
            if (productionInfo.UKFlakBuild)
                UKProductionLeft -= FLAK_PRICE;
            if (productionInfo.UKASWBuild)
                UKProductionLeft -= ASW_PRICE;
            UKNumWERPSLeftLabel.Text = UKProductionLeft.ToString();

            FrenchNumSpecialActions.Text = (startingFrenchSpecialActions + productionInfo.frenchSpecialActions).ToString();
            FrenchSpecialActionsAmountLabel.Text = (productionInfo.frenchSpecialActions * SPECIAL_ACTION_PRICE).ToString();
            FrenchFleetBuildAmountLabel.Text = (productionInfo.frenchFleetBuild) ? FLEET_PRICE.ToString() : "0";

            // France has no loans. Its total is income - maintenance - special actions - new
            // units, minus 10 more for a fleet.
            int frenchProductionLeft =  frenchInitialWERPS - frenchFleetMaintenance - productionInfo.frenchSpecialActions * SPECIAL_ACTION_PRICE - frenchNewUnitsAndReplacements;
            if (productionInfo.frenchFleetBuild)
                frenchProductionLeft -= FLEET_PRICE;
            FrenchNumWERPSLeftLabel.Text = frenchProductionLeft.ToString();

            numUSALoanToUSSRLabel.Text = productionInfo.lendLeaseFromUSAToUSSR.ToString();
            USSRNumSpecialActions.Text = (startingUSSRSpecialActions + productionInfo.USSRSpecialActions).ToString();
            USSRSpecialActionsAmountLabel.Text = (productionInfo.USSRSpecialActions * SPECIAL_ACTION_PRICE).ToString();
            USSRFleetBuildAmountLabel.Text = (productionInfo.USSRFleetBuild) ? FLEET_PRICE.ToString() : "0";

            // The USSR total adds the US lend-lease amount to its income; the UK loan is added
            // below.
            int USSRProductionLeft = USSRInitialWERPS - USSRFleetMaintenance + productionInfo.lendLeaseFromUSAToUSSR - productionInfo.USSRSpecialActions * SPECIAL_ACTION_PRICE - USSRNewUnitsAndReplacements;
            if (productionInfo.USSRFleetBuild)
                USSRProductionLeft -= FLEET_PRICE;

            // Example: with halving, a UK loan of 5 adds only 5 / 2 = 2 to the USSR, while the UK
            // total above still drops by 5.
            if (britishLendLeaseToUSSRHalved)
            {
                numUKLoanLabel.Text = (productionInfo.UKloanToUSSR / 2).ToString();
                USSRProductionLeft += productionInfo.UKloanToUSSR / 2;
            }
            else
            {
                numUKLoanLabel.Text = productionInfo.UKloanToUSSR.ToString();
                USSRProductionLeft += productionInfo.UKloanToUSSR;
            }
            USSRNumWERPSLeftLabel.Text = USSRProductionLeft.ToString();


            amountLoanToUKLabel.Text = (productionInfo.USloanToUK).ToString();
            USAnumSpecialActions.Text = (startingUSASpecialActions + productionInfo.USSpecialActions).ToString();
            USAspecialActionsAmountLabel.Text = (productionInfo.USSpecialActions * SPECIAL_ACTION_PRICE).ToString();
            USAfleetBuildAmountLabel.Text = (productionInfo.USFleetBuild) ? FLEET_PRICE.ToString() : "0";
            USAASWAmountLabel.Text = (productionInfo.USASWBuild) ? ASW_PRICE.ToString() : "0";
            USAnumFighterLabel.Text = (productionInfo.USFighters).ToString();
            USAfighterBuildAmountLabel.Text = (productionInfo.USFighters * FIGHTER_PRICE).ToString();
            USAnumBomberLabel.Text = (productionInfo.USbombers).ToString();
            USAbomberBuildAmountLabel.Text = (productionInfo.USbombers * BOMBER_PRICE).ToString();
            // The USA pays for the loan to the UK. No maintenance or strategic warfare losses are
            // taken from its total.
            int USAProductionLeft = USAInitialWERPS - productionInfo.USloanToUK - productionInfo.USSpecialActions * SPECIAL_ACTION_PRICE - productionInfo.USFighters * FIGHTER_PRICE - productionInfo.USbombers * BOMBER_PRICE - USANewUnitsAndReplacements;
            if (productionInfo.USASWBuild)
                USAProductionLeft -= ASW_PRICE;
            if (productionInfo.USFleetBuild)
                USAProductionLeft -= FLEET_PRICE;
            USANumWERPSLeftLabel.Text = USAProductionLeft.ToString();

        }

        /// <summary>
        /// Closes without setting DialogResult here. The next-phase button instead sets Yes, which
        /// is how the two exits differ.
        /// </summary>
        private void OkButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Draws the British control marker, then draws each icon scaled to its label's height and
        /// placed just left of the label. The scaled width is Height / imageHeight * imageWidth.
        /// Example: for a 23 px label and a 40x20 image, the icon is 46 px wide and starts 46 px
        /// left of the label.
        /// </summary>
        private void UKProductionGroupBox_Paint(object sender, PaintEventArgs e)
        {
            PlayingPieceGraphics.PaintControlMarker(e.Graphics, MapInfo.CountryID.GreatBritain, new System.Drawing.Point(50, 50), false);

            // Separator between the new units row (y 304 to 308) and the WERPs left total (y 340).
            e.Graphics.DrawLine(Pens.Black, new Point(60, 335), new Point(400, 335));

            Bitmap saPic = EEGraphics.TransparentBritishSAs;
            e.Graphics.DrawImage(saPic, UKnumSpecialActions.Location.X - (int)((float)UKnumSpecialActions.Height / (float)saPic.Height * saPic.Width), UKnumSpecialActions.Location.Y, (int)((float)UKnumSpecialActions.Height / (float)saPic.Height * saPic.Width), UKnumSpecialActions.Height);
            Bitmap flakPointsPic = EEGraphics.BritishFlakPoints;
            e.Graphics.DrawImage(flakPointsPic, UKFlakBuildLabel.Location.X - (int)((float)UKFlakBuildLabel.Height / (float)flakPointsPic.Height * flakPointsPic.Width), UKFlakBuildLabel.Location.Y, (int)((float)UKFlakBuildLabel.Height / (float)flakPointsPic.Height * flakPointsPic.Width), UKFlakBuildLabel.Height);
            Bitmap fleetPicture = EEGraphics.USBritishFleetPoint;
            e.Graphics.DrawImage(fleetPicture, UKFleetBuildLabel.Location.X - (int)((float)UKFleetBuildLabel.Height / (float)fleetPicture.Height * fleetPicture.Width), UKFleetBuildLabel.Location.Y, (int)((float)UKFleetBuildLabel.Height / (float)fleetPicture.Height * fleetPicture.Width), UKFleetBuildLabel.Height);
            Bitmap aswPic = EEGraphics.BritishASWLevel;
            e.Graphics.DrawImage(aswPic, UKASWLabel.Location.X - (int)((float)UKASWLabel.Height / (float)aswPic.Height * aswPic.Width), UKASWLabel.Location.Y, (int)((float)UKASWLabel.Height / (float)aswPic.Height * aswPic.Width), UKASWLabel.Height);

            Bitmap fighterPic = EEGraphics.WesternAlliedFighterPoints;
            e.Graphics.DrawImage(fighterPic, UKnumFighterLabel.Location.X - (int)((float)UKnumFighterLabel.Height / (float)fighterPic.Height * fighterPic.Width), UKnumFighterLabel.Location.Y, (int)((float)UKnumFighterLabel.Height / (float)fighterPic.Height * fighterPic.Width), UKnumFighterLabel.Height);
            Bitmap bomberPic = EEGraphics.WesternAlliedBomberPoints;
            e.Graphics.DrawImage(bomberPic, UKnumBomberLabel.Location.X - (int)((float)UKnumBomberLabel.Height / (float)bomberPic.Height * bomberPic.Width), UKnumBomberLabel.Location.Y, (int)((float)UKnumBomberLabel.Height / (float)bomberPic.Height * bomberPic.Width), UKnumBomberLabel.Height);
        }

        /// <summary>
        /// Same layout as the UK painter. Here the separator at y 260 sits between new units (231)
        /// and the total (263).
        /// </summary>
        private void USAProductionGroupBox_Paint(object sender, PaintEventArgs e)
        {
            PlayingPieceGraphics.PaintControlMarker(e.Graphics, MapInfo.CountryID.USA, new System.Drawing.Point(50, 50), false);

            e.Graphics.DrawLine(Pens.Black, new Point(50, 260), new Point(395, 260));

            Bitmap saPic = EEGraphics.TransparentUSControlSAs;
            e.Graphics.DrawImage(saPic, USAnumSpecialActions.Location.X - (int)((float)USAnumSpecialActions.Height / (float)saPic.Height * saPic.Width), USAnumSpecialActions.Location.Y, (int)((float)USAnumSpecialActions.Height / (float)saPic.Height * saPic.Width), USAnumSpecialActions.Height);
            Bitmap fleetPicture = EEGraphics.USBritishFleetPoint;
            e.Graphics.DrawImage(fleetPicture, USAFleetBuildLabel.Location.X - (int)((float)USAFleetBuildLabel.Height / (float)fleetPicture.Height * fleetPicture.Width), USAFleetBuildLabel.Location.Y, (int)((float)USAFleetBuildLabel.Height / (float)fleetPicture.Height * fleetPicture.Width), USAFleetBuildLabel.Height);
            // The US ASW row reuses the British ASW image.
            Bitmap aswPic = EEGraphics.BritishASWLevel;
            e.Graphics.DrawImage(aswPic, USAASWLabel.Location.X - (int)((float)USAASWLabel.Height / (float)aswPic.Height * aswPic.Width), USAASWLabel.Location.Y, (int)((float)USAASWLabel.Height / (float)aswPic.Height * aswPic.Width), USAASWLabel.Height);

            Bitmap fighterPic = EEGraphics.WesternAlliedFighterPoints;
            e.Graphics.DrawImage(fighterPic, USAnumFighterLabel.Location.X - (int)((float)USAnumFighterLabel.Height / (float)fighterPic.Height * fighterPic.Width), USAnumFighterLabel.Location.Y, (int)((float)USAnumFighterLabel.Height / (float)fighterPic.Height * fighterPic.Width), USAnumFighterLabel.Height);
            Bitmap bomberPic = EEGraphics.WesternAlliedBomberPoints;
            e.Graphics.DrawImage(bomberPic, USAnumBomberLabel.Location.X - (int)((float)USAnumBomberLabel.Height / (float)bomberPic.Height * bomberPic.Width), USAnumBomberLabel.Location.Y, (int)((float)USAnumBomberLabel.Height / (float)bomberPic.Height * bomberPic.Width), USAnumBomberLabel.Height);
        }

        /// <summary>
        /// The French marker is drawn at (30, 35), smaller than the 50,50 point used for the other
        /// powers.
        /// </summary>
        private void FrenchProductionGroupBox_Paint(object sender, PaintEventArgs e)
        {
            PlayingPieceGraphics.PaintControlMarker(e.Graphics, MapInfo.CountryID.France, new System.Drawing.Point(30, 35), false);

            e.Graphics.DrawLine(Pens.Black, new Point(60, 150), new Point(400, 150));

            Bitmap saPic = EEGraphics.TransparentFrenchControlSAs;
            e.Graphics.DrawImage(saPic, FrenchNumSpecialActions.Location.X - (int)((float)FrenchNumSpecialActions.Height / (float)saPic.Height * saPic.Width), FrenchNumSpecialActions.Location.Y, (int)((float)FrenchNumSpecialActions.Height / (float)saPic.Height * saPic.Width), FrenchNumSpecialActions.Height);
            Bitmap fleetPicture = EEGraphics.FrenchFleetPoint;
            e.Graphics.DrawImage(fleetPicture, FrenchFleetBuildLabel.Location.X - (int)((float)FrenchFleetBuildLabel.Height / (float)fleetPicture.Height * fleetPicture.Width), FrenchFleetBuildLabel.Location.Y, (int)((float)FrenchFleetBuildLabel.Height / (float)fleetPicture.Height * fleetPicture.Width), FrenchFleetBuildLabel.Height);
        }

        /// <summary>
        /// Same scheme for the USSR: marker, a separator above the total at y 206, and the
        /// special-action and fleet icons.
        /// </summary>
        private void USSRProductionGroupBox_Paint(object sender, PaintEventArgs e)
        {
            PlayingPieceGraphics.PaintControlMarker(e.Graphics, MapInfo.CountryID.USSR, new System.Drawing.Point(50, 50), false);

            e.Graphics.DrawLine(Pens.Black, new Point(50, 200), new Point(395, 200));

            Bitmap saPic = EEGraphics.TransparentSovietControlSAs;
            e.Graphics.DrawImage(saPic, USSRNumSpecialActions.Location.X - (int)((float)USSRNumSpecialActions.Height / (float)saPic.Height * saPic.Width), USSRNumSpecialActions.Location.Y, (int)((float)USSRNumSpecialActions.Height / (float)saPic.Height * saPic.Width), USSRNumSpecialActions.Height);
            Bitmap fleetPicture = EEGraphics.SovietFleetPoint;
            e.Graphics.DrawImage(fleetPicture, USSRFleetBuildLabel.Location.X - (int)((float)USSRFleetBuildLabel.Height / (float)fleetPicture.Height * fleetPicture.Width), USSRFleetBuildLabel.Location.Y, (int)((float)USSRFleetBuildLabel.Height / (float)fleetPicture.Height * fleetPicture.Width), USSRFleetBuildLabel.Height);
        }

        /// <summary>
        /// The loan changes two budgets, so it is undone if either the UK or the USSR total goes
        /// negative. Restoring Value fires this handler again with the old value, which passes the
        /// check and ends the cycle.
        /// </summary>
        private void loanToUSSRhScrollBar_ValueChanged(object sender, EventArgs e)
        {
            int oldValue = productionInfo.UKloanToUSSR;
            productionInfo.UKloanToUSSR = loanToUSSRhScrollBar.Value;
            CalculateProductionValues();
            // The labels always hold int.ToString output, so int.Parse reads back the exact
            // computed total.
            if ((int.Parse(UKNumWERPSLeftLabel.Text) < 0) || (int.Parse(USSRNumWERPSLeftLabel.Text) < 0))
            {
                productionInfo.UKloanToUSSR = oldValue;
                loanToUSSRhScrollBar.Value = productionInfo.UKloanToUSSR;
                CalculateProductionValues();
            }
        }

        /// <summary>
        /// Standard undo cycle: try the new count and, if the UK total goes negative, put the old
        /// count back on both productionInfo and the scroll bar.
        /// </summary>
        private void UKspecialActionshScrollBar_ValueChanged(object sender, EventArgs e)
        {
            int oldValue = productionInfo.UKSpecialActions;
            productionInfo.UKSpecialActions = UKspecialActionshScrollBar.Value;
            CalculateProductionValues();
            if (int.Parse(UKNumWERPSLeftLabel.Text) < 0)
            {
                productionInfo.UKSpecialActions = oldValue;
                UKspecialActionshScrollBar.Value = productionInfo.UKSpecialActions;
                CalculateProductionValues();
            }
        }

        /// <summary>
        /// The budget is checked only when the box is ticked. Unticking only frees WERPs, so it
        /// never needs undoing.
        /// </summary>
        private void UKFlakBuildCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            productionInfo.UKFlakBuild = UKFlakBuildCheckBox.Checked;
            CalculateProductionValues();
            if (UKFlakBuildCheckBox.Checked)
            {
                if (int.Parse(UKNumWERPSLeftLabel.Text) < 0)
                {
                    UKFlakBuildCheckBox.Checked = false;
                    productionInfo.UKFlakBuild = false;
                    CalculateProductionValues();
                }
            }
        }

        /// <summary>
        /// Same tick-then-check cycle as flak, for the 10 WERP UK fleet build.
        /// </summary>
        private void UKFleetBuildCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            productionInfo.UKFleetBuild = UKFleetBuildCheckBox.Checked;
            CalculateProductionValues();
            if (UKFleetBuildCheckBox.Checked)
            {
                if (int.Parse(UKNumWERPSLeftLabel.Text) < 0)
                {
                    UKFleetBuildCheckBox.Checked = false;
                    productionInfo.UKFleetBuild = false;
                    CalculateProductionValues();
                }
            }
        }

        /// <summary>
        /// UK and US ASW builds exclude each other. If the US has already chosen ASW, the UK box is
        /// forced back off and productionInfo.UKASWBuild is left unchanged.
        /// </summary>
        private void UKASWCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (productionInfo.USASWBuild)
            {
                UKASWCheckBox.Checked = false;
                CalculateProductionValues();
            }
            else
            {
                productionInfo.UKASWBuild = UKASWCheckBox.Checked;
                CalculateProductionValues();
                // Dont let the user choose the asw construction option if he has chosen the americans to do the task
                if (UKASWCheckBox.Checked)
                {
                    if (int.Parse(UKNumWERPSLeftLabel.Text) < 0)
                    {
                        UKASWCheckBox.Checked = false;
                        productionInfo.UKASWBuild = false;
                        CalculateProductionValues();
                    }
                }
            }

        }

        /// <summary>
        /// Besides the budget, UK fighters plus bombers may not exceed 2. Example: with 1 bomber
        /// chosen, moving fighters from 1 to 2 gives 3 &gt; 2, so the value goes back to 1.
        /// </summary>
        private void fighterhScrollBar_ValueChanged(object sender, EventArgs e)
        {
            int oldValue = productionInfo.UKFighters;
            productionInfo.UKFighters = fighterhScrollBar.Value;
            CalculateProductionValues();
            if ((int.Parse(UKNumWERPSLeftLabel.Text) < 0) || (productionInfo.UKFighters + productionInfo.UKbombers > 2))
            {
                productionInfo.UKFighters = oldValue;
                fighterhScrollBar.Value = productionInfo.UKFighters;
                CalculateProductionValues();
            }
        }

        /// <summary>
        /// Mirror of the fighter handler. The same shared limit of 2 applies, checked against the
        /// current fighter count.
        /// </summary>
        private void UKBomberhScrollBar_ValueChanged(object sender, EventArgs e)
        {
            int oldValue = productionInfo.UKbombers;
            productionInfo.UKbombers = UKBomberhScrollBar.Value;
            CalculateProductionValues();
            if ((int.Parse(UKNumWERPSLeftLabel.Text) < 0) || (productionInfo.UKFighters + productionInfo.UKbombers > 2))
            {
                productionInfo.UKbombers = oldValue;
                UKBomberhScrollBar.Value = productionInfo.UKbombers;
                CalculateProductionValues();
            }

        }

        /// <summary>
        /// Undo cycle against the French total only. The range is at most 0 to 1, from
        /// MAX_FRENCH_SPECIAL_ACTIONS.
        /// </summary>
        private void FrenchSpecialActionshScrollBar_ValueChanged(object sender, EventArgs e)
        {
            int oldValue = productionInfo.frenchSpecialActions;
            productionInfo.frenchSpecialActions = FrenchSpecialActionshScrollBar.Value;
            CalculateProductionValues();
            if (int.Parse(FrenchNumWERPSLeftLabel.Text) < 0)
            {
                productionInfo.frenchSpecialActions = oldValue;
                FrenchSpecialActionshScrollBar.Value = productionInfo.frenchSpecialActions;
                CalculateProductionValues();
            }

        }

        /// <summary>
        /// When the box is ticked, the cost is applied first, then a modal region picker (Atlantic
        /// or Mediterranean) opens. The build is kept only if the French total is still
        /// non-negative and the picker returned OK. Otherwise the box and flag are cleared.
        /// </summary>
        private void FrenchFleetBuildCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            productionInfo.frenchFleetBuild = FrenchFleetBuildCheckBox.Checked;
            CalculateProductionValues();
            if (FrenchFleetBuildCheckBox.Checked)
            {
                List<MapInfo.RegionID> possibleFrenchFleetRegionIDs = new List<MapInfo.RegionID> { MapInfo.RegionID.AtlanticOcean, MapInfo.RegionID.MediteraneanSea };
                RegionSelectionDialog regionSelectionDialog = new RegionSelectionDialog(possibleFrenchFleetRegionIDs, "What region do you want build the new french fleet?");
                regionSelectionDialog.ShowDialog();

                if ((int.Parse(FrenchNumWERPSLeftLabel.Text) < 0) || regionSelectionDialog.DialogResult != DialogResult.OK)
                {
                    FrenchFleetBuildCheckBox.Checked = false;
                    productionInfo.frenchFleetBuild = false;
                    CalculateProductionValues();
                }
                else
                    productionInfo.frenchFleetBuildRegion = regionSelectionDialog.SelectedRegion;
            }
        }

        /// <summary>
        /// Both totals are checked because lowering the loan takes WERPs from the UK. Example: with
        /// 0 UK WERPs left, dropping the loan from 5 to 4 makes the UK total -1, so the loan goes
        /// back to 5.
        /// </summary>
        private void loanToUKhScrollBar_ValueChanged(object sender, EventArgs e)
        {
            int oldValue = productionInfo.USloanToUK;
            productionInfo.USloanToUK = loanToUKhScrollBar.Value;
            CalculateProductionValues();
            if ((int.Parse(UKNumWERPSLeftLabel.Text) < 0) || (int.Parse(USANumWERPSLeftLabel.Text) < 0))
            {
                productionInfo.USloanToUK = oldValue;
                loanToUKhScrollBar.Value = productionInfo.USloanToUK;
                CalculateProductionValues();
            }
        }

        /// <summary>
        /// Undo cycle against the USA total only.
        /// </summary>
        private void USspecialActionshScrollBar_ValueChanged(object sender, EventArgs e)
        {
            int oldValue = productionInfo.USSpecialActions;
            productionInfo.USSpecialActions = USspecialActionshScrollBar.Value;
            CalculateProductionValues();
            if (int.Parse(USANumWERPSLeftLabel.Text) < 0)
            {
                productionInfo.USSpecialActions = oldValue;
                USspecialActionshScrollBar.Value = productionInfo.USSpecialActions;
                CalculateProductionValues();
            }
        }

        /// <summary>
        /// Same tick-then-check cycle as the UK fleet, charged to the USA.
        /// </summary>
        private void USAFleetBuildCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            productionInfo.USFleetBuild = USAFleetBuildCheckBox.Checked;
            CalculateProductionValues();
            if (USAFleetBuildCheckBox.Checked)
            {
                if (int.Parse(USANumWERPSLeftLabel.Text) < 0)
                {
                    USAFleetBuildCheckBox.Checked = false;
                    productionInfo.USFleetBuild = false;
                    CalculateProductionValues();
                }

            }


        }

        /// <summary>
        /// Mirror of the UK ASW handler. A US ASW build is refused while the UK has one selected,
        /// so at most one 15 WERP ASW build is chosen.
        /// </summary>
        private void USAASWCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (productionInfo.UKASWBuild)
            {
                USAASWCheckBox.Checked = false;
                CalculateProductionValues();
            }
            else
            {
                productionInfo.USASWBuild = USAASWCheckBox.Checked;
                CalculateProductionValues();
                if (USAASWCheckBox.Checked)
                {
                    if (int.Parse(USANumWERPSLeftLabel.Text) < 0)
                    {
                        USAASWCheckBox.Checked = false;
                        productionInfo.USASWBuild = false;
                        CalculateProductionValues();
                    }
                }
            }

        }

        /// <summary>
        /// US fighters plus bombers may not exceed 6, matching the combined scroll bar maxima of 6
        /// and 3 only up to that total. Example: 4 fighters plus 3 bombers is 7, so the change is
        /// undone.
        /// </summary>
        private void USfighterhScrollBar_ValueChanged(object sender, EventArgs e)
        {
            int oldValue = productionInfo.USFighters;
            productionInfo.USFighters = USfighterhScrollBar.Value;
            CalculateProductionValues();
            if ((int.Parse(USANumWERPSLeftLabel.Text) < 0) || (productionInfo.USFighters + productionInfo.USbombers > 6))
            {
                productionInfo.USFighters = oldValue;
                USfighterhScrollBar.Value = productionInfo.USFighters;
                CalculateProductionValues();
            }
        }

        /// <summary>
        /// Mirror of the US fighter handler, with the same shared limit of 6.
        /// </summary>
        private void USbomberhScrollBar_ValueChanged(object sender, EventArgs e)
        {
            int oldValue = productionInfo.USbombers;
            productionInfo.USbombers = USbomberhScrollBar.Value;
            CalculateProductionValues();
            if ((int.Parse(USANumWERPSLeftLabel.Text) < 0) || (productionInfo.USFighters + productionInfo.USbombers > 6))
            {
                productionInfo.USbombers = oldValue;
                USbomberhScrollBar.Value = productionInfo.USbombers;
                CalculateProductionValues();
            }
        }

        /// <summary>
        /// After the undo cycle, the emergency button is tied to the special-action count. Any
        /// extra USSR action disables it. Returning to 0 re-enables it only when conscription is
        /// allowed.
        /// </summary>
        private void USSRSpecialActionshScrollBar_ValueChanged(object sender, EventArgs e)
        {
            int oldValue = productionInfo.USSRSpecialActions;
            productionInfo.USSRSpecialActions = USSRSpecialActionshScrollBar.Value;
            CalculateProductionValues();
            if (int.Parse(USSRNumWERPSLeftLabel.Text) < 0)
            {
                productionInfo.USSRSpecialActions = oldValue;
                USSRSpecialActionshScrollBar.Value = productionInfo.USSRSpecialActions;
                CalculateProductionValues();
            }
            
            if(USSRSpecialActionshScrollBar.Value > 0)
                russianEmergencyPescriptionButton.Enabled = false;
            else if (russiansCouldInsituteEmergencyConscription)
                russianEmergencyPescriptionButton.Enabled = true;
        }

        /// <summary>
        /// Like the French fleet handler, but offers the Baltic or the Black Sea and records
        /// USSRFleetBuildRegion.
        /// </summary>
        private void USSRFleetBuildCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            productionInfo.USSRFleetBuild = USSRFleetBuildCheckBox.Checked;
            CalculateProductionValues();
            if (USSRFleetBuildCheckBox.Checked)
            {
                List<MapInfo.RegionID> possibleRussianFleetRegionIDs = new List<MapInfo.RegionID> { MapInfo.RegionID.BalticSea, MapInfo.RegionID.BlackSea };
                RegionSelectionDialog regionSelectionDialog = new RegionSelectionDialog(possibleRussianFleetRegionIDs, "What region do you want build the new USSR fleet?");
                regionSelectionDialog.ShowDialog();

                if ((int.Parse(USSRNumWERPSLeftLabel.Text) < 0) || regionSelectionDialog.DialogResult != DialogResult.OK)
                {
                    USSRFleetBuildCheckBox.Checked = false;
                    productionInfo.USSRFleetBuild = false;
                    CalculateProductionValues();
                }
                else
                    productionInfo.USSRFleetBuildRegion = regionSelectionDialog.SelectedRegion;
            }
        }

        /// <summary>
        /// Returns Yes so this exit can be told apart from the OK button, which sets no result.
        /// </summary>
        private void nextPhaseButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Yes;
            Close();
        }

        /// <summary>
        /// After a Yes confirmation, this locks the USSR special-action scroll bar and the button
        /// and sets the emergency flag. The scroll bar handler disables this button whenever the
        /// count is above 0, so activating it leaves that count where it was. Nothing here undoes
        /// the choice.
        /// </summary>
        private void russianEmergencyPescriptionButton_Click(object sender, EventArgs e)
        {
            if(MessageBox.Show(this, "Are you sure you want to activate Russian Emergency Conscription?", "Emergency Conscription", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                USSRSpecialActionshScrollBar.Enabled = false;
                russianEmergencyPescriptionButton.Enabled = false;
                productionInfo.instituteRussianEmergency = true;
            }
        }
    }
}
