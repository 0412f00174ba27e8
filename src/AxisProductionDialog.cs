/*
 * Shows an Axis production form where the player spends German and Italian WERPS on a loan to
 * Italy, special actions, fleet and flak builds, U-boats, fighters, bombers, V1s and V2s, with a
 * running balance for each country. Each constructor stores the fixed costs, builds the controls,
 * disables unavailable options, caps the scroll bars, and ends with CalculateProductionValues.
 * That method rewrites every amount label from the dialogInfo struct and writes both remaining
 * balances into labels. Each scroll bar and check box handler copies its control into dialogInfo,
 * recalculates, then parses a balance label and adjusts the control when that balance has gone
 * negative. The caller reads the public dialogInfo after the form closes; the Next Phase button
 * closes with DialogResult.Yes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using EuropeEngulfed.NET.Properties;

namespace EuropeEngulfed.NET
{
    public class AxisProductionDialog : Form
    {
        /// <summary>
        /// WERPS cost of one special action; CalculateProductionValues and the special-action
        /// handlers apply the same price as the literal 5.
        /// </summary>
        public const int SPECIAL_ACTION_PRICE = 5;
        /// <summary>
        /// Flat WERPS cost of a fleet build, matching the 10 subtracted in
        /// CalculateProductionValues.
        /// </summary>
        public const int FLEET_PRICE = 10;
        /// <summary>
        /// Flat WERPS cost of a flak build, matching the 10 subtracted in
        /// CalculateProductionValues.
        /// </summary>
        public const int FLAK_PRICE = 10;
        /// <summary>
        /// WERPS per fighter; the fighter handler divides a shortfall by 3 to find how many
        /// fighters to remove.
        /// </summary>
        public const int FIGHTER_PRICE = 3;
        /// <summary>
        /// WERPS per bomber; the bomber handler divides a shortfall by 5.
        /// </summary>
        public const int BOMBER_PRICE = 5;

        #region Private data members
        /// <summary>
        /// Released in Dispose when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Caption labels in the left column and amount labels in the x=448 column for each German
        /// row; the amount labels are rewritten by the constructors and by
        /// CalculateProductionValues.
        /// </summary>
        Label AxisProductionDialogTitleLabel;
        GroupBox germanProductionGroupBox;
        Label germanInitialWERPSLabel;
        Label germanFleetMaintenanceLabel;
        Label germanStrategicWarfareLabel;
        Label germanFleetBuildLabel;
        Label germanSpecialActionsLabel;
        Label italyLoanLabel;
        Label germanFighterBuildLabel;
        Label germanUBoatLabel;
        Label germanBomberLabel;
        Label germanV2Label;
        Label germanV1BuildLabel;
        Label NewUnitsReplacementsLabel;
        Label InitialWERPSAmountLabel;
        Label gerrmanFleetMaintenanceAmountLabel;
        Label strategicWarfareAmountLabel;
        Label italyLoanAmountLabel;
        Label specialActionsAmountLabel;
        Label germanfleetBuildAmountLabel;
        Label UBoatsAmountLabel;
        Label fighterBuildAmountLabel;
        Label bomberBuildAmountLabel;
        Label V1BuildAmountLabel;
        Label V2BuildAmountLabel;
        Label NewUnitsReplacementsAmountLabel;
        /// <summary>
        /// Shows the German balance after all spending; the handlers parse this text back with
        /// int.Parse to decide whether to undo a change, so it must always hold a plain integer.
        /// </summary>
        Label germanNumWERPSLeftLabel;

        GroupBox italianProductionGroupBox;
        Label label1;
        Label italianFleetBuildAmountLabel;
        Label italianSpecialActionsAmount;
        Label loanFromGermanyAmountLabel;
        Label italianFleetMaintenanceAmountLabel;
        Label italianInitialWERPSAmountLabel;
        Label italianLoanFromGermanyLabel;
        Label italianSpecialActionsLabel;
        Label italianFleetBuildLabel;
        Label italianfleetMaintenanceLabel;
        Label italianInitialWERPSLabel;
        /// <summary>
        /// Shows the Italian balance; parsed back by the Italian handlers and by the loan handler
        /// in the same way as the German balance label.
        /// </summary>
        Label italianNumWERPSLeftLabel;
        /// <summary>
        /// Holds the Italian new units/replacements amount, set once in the constructors;
        /// ItalianNewUnitsLabel is its caption.
        /// </summary>
        Label italianNewUnitsReplacementsLabel;
        Label ItalianNewUnitsLabel;
        
        /// <summary>
        /// Build quantity inputs. Designer maxima are V2 3, V1 7, bombers 2, fighters 4, U-boats 8;
        /// a user can only scroll up to Maximum - LargeChange + 1, so V1 (LargeChange 2) stops at 6
        /// and V2 at 2, while values assigned in code can reach Maximum.
        /// </summary>
        HScrollBar V2hScrollBar;
        HScrollBar V1hScrollBar;
        HScrollBar bomberhScrollBar;
        HScrollBar fighterhScrollBar;
        HScrollBar UBoathScrollBar;
        /// <summary>
        /// Disabled by the constructors when a German fleet build is not available; checked costs a
        /// flat 10 German WERPS.
        /// </summary>
        CheckBox germanFleetBuildCheckBox;
        HScrollBar specialActionshScrollBar;
        /// <summary>
        /// Amount Germany lends to Italy, 0 to 5 from the designer settings; each point is taken
        /// from the German balance and added to the Italian one.
        /// </summary>
        HScrollBar ItalyLoanhScrollBar;

        /// <summary>
        /// Italian special actions bought; its designer maximum of 2 is replaced or the bar
        /// disabled by the constructors.
        /// </summary>
        HScrollBar italianSpecialActionshScrollBar;
        CheckBox italianFleetBuildCheckbox;

        /// <summary>
        /// OkButton closes without setting DialogResult; nextPhaseButton sets Yes and is hidden by
        /// the first constructor.
        /// </summary>
        Button OkButton;
        Button nextPhaseButton;

        /// <summary>
        /// Left-column count labels: the special-action counts show starting plus purchased
        /// actions, the others show the quantity chosen.
        /// </summary>
        private Label numSpecialActions;
        private Label numV2Label;
        private Label numV1Label;
        private Label numBomberLabel;
        private Label numFighterLabel;
        private Label numUBoatsLabel;
        private Label numItalianSpecialActions;
        private CheckBox germanFlakBuildCheckBox;
        private Label germanFlakBuildAmountLabel;
        private Label germanFlakBuildLabel;





        /// <summary>
        /// Fixed deductions and starting balances from the constructor; CalculateProductionValues
        /// subtracts them again on every run.
        /// </summary>
        private int germanInitialWERPS;
        private int germanFleetMaintenance;
        private int germanStrategicWarfareLosses;
        private int germanNewUnitsAndReplacements;

        private int italianInitialWERPS;
        private int italianFleetMaintenance;
        private int italianNewUnitsAndReplacements;

        /// <summary>
        /// Special actions already held and the cap on the total held; the purchasable range for
        /// each scroll bar is the difference, e.g. cap 6 with 2 held allows 0 to 4.
        /// </summary>
        private int startingGermanSpecialActions;
        private int maxAvailableGermanSpecialActions;
        private int startingItalianSpecialActions;
        private int maxAvailableItalianSpecialActions;

        /// <summary>
        /// Stored copies of the availability flags; the constructors disable the check boxes from
        /// the same parameter values.
        /// </summary>
        private bool germanFleetBuildAvailable;
        private bool ItalianFleetBuildAvailable;
        private bool germanFlakBuildAvailable;

        /// <summary>
        /// Current selections and the dialog's result; public so the caller can read it after
        /// closing and pass it to the second constructor to restore an earlier choice.
        /// </summary>
        public AxisProductionDialogInfo dialogInfo;

        


        #endregion private data members

        #region Constructors

        /// <summary>
        /// Opens the dialog with nothing purchased: every choice starts at zero or unchecked and
        /// the Next Phase button is hidden.
        /// </summary>
        public AxisProductionDialog(int germanInitialWERPS,
                                    int germanFleetMaintenance,
                                    int germanStrategicWarfareLosses,
                                    int germanNewUnitsAndReplacements,
                                    int italianInitialWERPS,
                                    int italianFleetMaintenance,
                                    int italianNewUnitsAndReplacements,
                                    int startingGermanSpecialActions,
                                    int maxAvailableGermanSpecialActions,
                                    int startingItalianSpecialActions,
                                    int maxAvailableItalianSpecialActions,
                                    Boolean germanFleetBuildAvailable,
                                    Boolean ItalianFleetBuildAvailable,
                                    Boolean germanFlakBuildAvailable,
                                    Boolean V1BuildAvailable,
                                    Boolean V2BuildAvailable,
                                    int startingGermanUBoatPoints)
        {
            this.germanInitialWERPS = germanInitialWERPS;
            this.germanFleetMaintenance = germanFleetMaintenance;
            this.germanStrategicWarfareLosses = germanStrategicWarfareLosses;
            this.germanNewUnitsAndReplacements = germanNewUnitsAndReplacements;
            this.italianInitialWERPS = italianInitialWERPS;
            this.italianFleetMaintenance = italianFleetMaintenance;
            this.italianNewUnitsAndReplacements = italianNewUnitsAndReplacements;
            this.startingGermanSpecialActions = startingGermanSpecialActions;
            this.maxAvailableGermanSpecialActions = maxAvailableGermanSpecialActions;
            this.startingItalianSpecialActions = startingItalianSpecialActions;
            this.maxAvailableItalianSpecialActions = maxAvailableItalianSpecialActions;
            this.germanFleetBuildAvailable = germanFleetBuildAvailable;
            this.ItalianFleetBuildAvailable = ItalianFleetBuildAvailable;
            this.germanFlakBuildAvailable = germanFlakBuildAvailable;

            // The controls must exist before the labels and limits below are set, or these
            // assignments would hit null fields.
            InitializeComponent();

            // Fixed amounts are shown once here; CalculateProductionValues never rewrites these
            // labels.
            InitialWERPSAmountLabel.Text = germanInitialWERPS.ToString();
            gerrmanFleetMaintenanceAmountLabel.Text = germanFleetMaintenance.ToString();
            strategicWarfareAmountLabel.Text = germanStrategicWarfareLosses.ToString();
            NewUnitsReplacementsAmountLabel.Text = germanNewUnitsAndReplacements.ToString();
            italianInitialWERPSAmountLabel.Text = italianInitialWERPS.ToString();
            italianFleetMaintenanceAmountLabel.Text = italianFleetMaintenance.ToString();
            italianNewUnitsReplacementsLabel.Text = italianNewUnitsAndReplacements.ToString();

            // A disabled control keeps its value of 0, so an unavailable option contributes
            // nothing to the balances.
            if (!germanFleetBuildAvailable)
                this.germanFleetBuildCheckBox.Enabled = false;
            if (!ItalianFleetBuildAvailable)
                this.italianFleetBuildCheckbox.Enabled = false;
            if (!germanFlakBuildAvailable)
                this.germanFlakBuildCheckBox.Enabled = false;
            if (!V1BuildAvailable)
                this.V1hScrollBar.Enabled = false;
            if (!V2BuildAvailable)
                this.V2hScrollBar.Enabled = false;


            // U-boat purchases are capped at 8 and at whatever brings the total to 60 points: with
            // 55 starting points the limit is 5, with 40 it is 8.
            UBoathScrollBar.Maximum = Math.Min(8, 60 - startingGermanUBoatPoints);
            
                                            
            // Initialize the dialog information to starting values:
            dialogInfo.italyLoan = 0;
            // germanFlakBuild is not set here; as a struct field it already starts false.
            dialogInfo.germanSpecialActions = 0;
            dialogInfo.germanFleetBuild = false;
            dialogInfo.UBoats = 0;
            dialogInfo.fighters = 0;
            dialogInfo.bombers = 0;
            dialogInfo.V1 = 0;
            dialogInfo.V2 = 0;
            dialogInfo.italianSpecialActions = 0;
            dialogInfo.italianFleetBuild = false;


            // Set the maximum integer values for the horizontal scroll bars.
            if ((this.maxAvailableGermanSpecialActions - this.startingGermanSpecialActions) > 0)
                this.specialActionshScrollBar.Maximum = this.maxAvailableGermanSpecialActions - this.startingGermanSpecialActions;
            else
                this.specialActionshScrollBar.Enabled = false;
            // Same rule for Italy: with no room left the bar is disabled, so its value stays 0
            // even though its designer maximum remains.
            if ((this.maxAvailableItalianSpecialActions - this.startingItalianSpecialActions) > 0)
                this.italianSpecialActionshScrollBar.Maximum = this.maxAvailableItalianSpecialActions - this.startingItalianSpecialActions;
            else
                this.italianSpecialActionshScrollBar.Enabled = false;

            // Only the second constructor leaves this button visible, so this form can only be
            // closed with OK.
            this.nextPhaseButton.Visible = false;
            
            
            // Computes both balances and fills every amount label; without it the labels would
            // keep the texts set in InitializeComponent.
            CalculateProductionValues();
        }

        /// <summary>
        /// Reopens the dialog on an earlier set of choices: the same setup as above, then every
        /// control is set from productionInfo, and the Next Phase button stays visible.
        /// </summary>
        public AxisProductionDialog(int germanInitialWERPS,
                                    int germanFleetMaintenance,
                                    int germanStrategicWarfareLosses,
                                    int germanNewUnitsAndReplacements,
                                    int italianInitialWERPS,
                                    int italianFleetMaintenance,
                                    int italianNewUnitsAndReplacements,
                                    int startingGermanSpecialActions,
                                    int maxAvailableGermanSpecialActions,
                                    int startingItalianSpecialActions,
                                    int maxAvailableItalianSpecialActions,
                                    Boolean germanFleetBuildAvailable,
                                    Boolean ItalianFleetBuildAvailable,
                                    Boolean germanFlakBuildAvailable,
                                    Boolean V1BuildAvailable,
                                    Boolean V2BuildAvailable,
                                    int startingGermanUBoatPoints,
                                    AxisProductionDialogInfo productionInfo)
        {
            this.germanInitialWERPS = germanInitialWERPS;
            this.germanFleetMaintenance = germanFleetMaintenance;
            this.germanStrategicWarfareLosses = germanStrategicWarfareLosses;
            this.germanNewUnitsAndReplacements = germanNewUnitsAndReplacements;
            this.italianInitialWERPS = italianInitialWERPS;
            this.italianFleetMaintenance = italianFleetMaintenance;
            this.italianNewUnitsAndReplacements = italianNewUnitsAndReplacements;
            this.startingGermanSpecialActions = startingGermanSpecialActions;
            this.maxAvailableGermanSpecialActions = maxAvailableGermanSpecialActions;
            this.startingItalianSpecialActions = startingItalianSpecialActions;
            this.maxAvailableItalianSpecialActions = maxAvailableItalianSpecialActions;
            this.germanFleetBuildAvailable = germanFleetBuildAvailable;
            this.ItalianFleetBuildAvailable = ItalianFleetBuildAvailable;
            this.germanFlakBuildAvailable = germanFlakBuildAvailable;

            InitializeComponent();

            InitialWERPSAmountLabel.Text = germanInitialWERPS.ToString();
            gerrmanFleetMaintenanceAmountLabel.Text = germanFleetMaintenance.ToString();
            strategicWarfareAmountLabel.Text = germanStrategicWarfareLosses.ToString();
            NewUnitsReplacementsAmountLabel.Text = germanNewUnitsAndReplacements.ToString();
            italianInitialWERPSAmountLabel.Text = italianInitialWERPS.ToString();
            italianFleetMaintenanceAmountLabel.Text = italianFleetMaintenance.ToString();
            italianNewUnitsReplacementsLabel.Text = italianNewUnitsAndReplacements.ToString();

            if (!germanFleetBuildAvailable)
                this.germanFleetBuildCheckBox.Enabled = false;
            if (!ItalianFleetBuildAvailable)
                this.italianFleetBuildCheckbox.Enabled = false;
            if (!germanFlakBuildAvailable)
                this.germanFlakBuildCheckBox.Enabled = false;
            if (!V1BuildAvailable)
                this.V1hScrollBar.Enabled = false;
            if (!V2BuildAvailable)
                this.V2hScrollBar.Enabled = false;


            // Set the maximum integer values for the horizontal scroll bars.
            if ((this.maxAvailableGermanSpecialActions - this.startingGermanSpecialActions) > 0)
                this.specialActionshScrollBar.Maximum = this.maxAvailableGermanSpecialActions - this.startingGermanSpecialActions;
            else
                this.specialActionshScrollBar.Enabled = false;
            if ((this.maxAvailableItalianSpecialActions - this.startingItalianSpecialActions) > 0)
                this.italianSpecialActionshScrollBar.Maximum = this.maxAvailableItalianSpecialActions - this.startingItalianSpecialActions;
            else
                this.italianSpecialActionshScrollBar.Enabled = false;

            // Both special-action maxima and this cap are set before the values below, because
            // assigning a Value above Maximum throws ArgumentOutOfRangeException; productionInfo
            // must therefore fit these limits.
            UBoathScrollBar.Maximum = Math.Min(8, 60 - startingGermanUBoatPoints);
            

            // Initialize the GUI to the passed-in dialogInfo structure.
            this.dialogInfo = productionInfo;

            // Each assignment that changes a scroll bar raises its ValueChanged handler, which
            // copies the value back, recalculates and may trim it if a balance is negative;
            // dialogInfo already holds every restored field, so each recalculation sees the full
            // restored set.
            this.specialActionshScrollBar.Value = dialogInfo.germanSpecialActions;
            this.UBoathScrollBar.Value = dialogInfo.UBoats;
            this.fighterhScrollBar.Value = dialogInfo.fighters;
            this.bomberhScrollBar.Value = dialogInfo.bombers;
            this.V1hScrollBar.Value = dialogInfo.V1;
            this.V2hScrollBar.Value = dialogInfo.V2;
            this.italianSpecialActionshScrollBar.Value = dialogInfo.italianSpecialActions;
            // Setting Checked raises CheckedChanged only when the state changes; a checked box
            // that leaves its balance negative is cleared by its handler.
            this.germanFleetBuildCheckBox.Checked = dialogInfo.germanFleetBuild;
            this.italianFleetBuildCheckbox.Checked = dialogInfo.italianFleetBuild;
            this.germanFlakBuildCheckBox.Checked = dialogInfo.germanFlakBuild;
            // The loan is restored last; its handler can raise or lower it to cover a negative
            // Italian or German balance.
            this.ItalyLoanhScrollBar.Value = dialogInfo.italyLoan;


            // Needed when no control changed value, since then no handler ran to fill the labels.
            CalculateProductionValues();
        }


        #endregion constructor

        #region SHARED FUNCTIONS

        /// <summary>
        /// Rewrites every amount and count label from dialogInfo and the fixed costs, and writes
        /// both balances into the balance labels where the handlers read them back. Costs: special
        /// actions and bombers 5 each, fighters 3, fleet and flak builds a flat 10, U-boats and V2s
        /// 1 each, V1s half their count rounded down.
        /// </summary>
        private void CalculateProductionValues()
        {
            // The loan is shown twice, as a German outflow and as an Italian inflow.
            this.loanFromGermanyAmountLabel.Text = dialogInfo.italyLoan.ToString();
            this.italyLoanAmountLabel.Text = dialogInfo.italyLoan.ToString();
            this.specialActionsAmountLabel.Text = (dialogInfo.germanSpecialActions * 5).ToString();
            // When dialogInfo and the check box differ, as while the second constructor restores a
            // choice, this assignment raises CheckedChanged and runs that handler.
            this.germanFleetBuildCheckBox.Checked = dialogInfo.germanFleetBuild;
            if (dialogInfo.germanFleetBuild)
                this.germanfleetBuildAmountLabel.Text = (10).ToString();
            else
                this.germanfleetBuildAmountLabel.Text = "0";
            this.germanFlakBuildCheckBox.Checked = dialogInfo.germanFlakBuild;
            if (dialogInfo.germanFlakBuild)
                this.germanFlakBuildAmountLabel.Text = (10).ToString();
            else
                this.germanFlakBuildAmountLabel.Text = "0";
            this.UBoatsAmountLabel.Text = dialogInfo.UBoats.ToString();
            this.fighterBuildAmountLabel.Text = (dialogInfo.fighters * 3).ToString();
            this.bomberBuildAmountLabel.Text = (dialogInfo.bombers * 5).ToString();
            // V1s cost half their count by integer division: 3 V1s cost 1, 4 cost 2, one costs
            // nothing; dummy carries that cost into the German total below.
            int dummy = dialogInfo.V1 / 2;
            this.V1BuildAmountLabel.Text = dummy.ToString();
            this.V2BuildAmountLabel.Text = dialogInfo.V2.ToString();

            this.italianSpecialActionsAmount.Text = (dialogInfo.italianSpecialActions * 5).ToString();
            this.italianFleetBuildCheckbox.Checked = dialogInfo.italianFleetBuild;
            if (dialogInfo.italianFleetBuild)
                this.italianFleetBuildAmountLabel.Text = (10).ToString();
            else
                this.italianFleetBuildAmountLabel.Text = "0";

            // Calculate the number of WERPS left for the germans:
            int numberOfGermanWERPSLeft = germanInitialWERPS - germanFleetMaintenance - germanStrategicWarfareLosses - germanNewUnitsAndReplacements - dialogInfo.italyLoan
                                            - dialogInfo.germanSpecialActions * 5 - dialogInfo.UBoats - dialogInfo.fighters * 3 - dialogInfo.bombers * 5 - dummy - dialogInfo.V2;
            // Example: 34 initial, 4 maintenance, 3 strategic losses, 10 new units, loan 2, one
            // special action (5), 3 U-boats, one fighter (3) and 3 V1s (1) give
            // 34-4-3-10-2-5-3-3-1 = 3; a fleet build on top would make it -7.
            if (dialogInfo.germanFleetBuild)
                numberOfGermanWERPSLeft -= 10;
            if (dialogInfo.germanFlakBuild)
                numberOfGermanWERPSLeft -= 10;
            this.germanNumWERPSLeftLabel.Text = numberOfGermanWERPSLeft.ToString();
            // Calculate the number of WERPS left for the italians:
            int numberOfItalianWERPSLeft = italianInitialWERPS - italianFleetMaintenance - italianNewUnitsAndReplacements + dialogInfo.italyLoan
                                            - dialogInfo.italianSpecialActions * 5;
            // Example: 15 initial, 2 maintenance, 8 new units, loan 2 and one special action leave
            // 15-2-8+2-5 = 2; a fleet build on top gives -8, which its handler undoes.
            if (dialogInfo.italianFleetBuild)
                numberOfItalianWERPSLeft -= 10;
            this.italianNumWERPSLeftLabel.Text = numberOfItalianWERPSLeft.ToString();

            // Shows actions owned after purchase, e.g. 2 held plus 1 bought shows 3, while
            // specialActionsAmountLabel shows the 5-WERPS cost.
            this.numSpecialActions.Text = (dialogInfo.germanSpecialActions + startingGermanSpecialActions).ToString();
            this.numUBoatsLabel.Text = dialogInfo.UBoats.ToString();
            this.numFighterLabel.Text = dialogInfo.fighters.ToString();
            this.numBomberLabel.Text = dialogInfo.bombers.ToString();
            // Shows the V1 count; V1BuildAmountLabel shows the halved cost.
            this.numV1Label.Text = dialogInfo.V1.ToString();
            this.numV2Label.Text = dialogInfo.V2.ToString();
            this.numItalianSpecialActions.Text = (dialogInfo.italianSpecialActions + startingItalianSpecialActions).ToString();

        }


        #endregion SHARED FUNCTIONS


        /// <summary>
        /// Releases components when disposing is true, then lets the base Form dispose its
        /// controls.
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
        /// Creates and lays out all controls, the German group box on top and the Italian one
        /// below, and wires each scroll bar's ValueChanged, each check box's CheckedChanged, both
        /// buttons' Click and both group boxes' Paint to the handlers. Layout is suspended while
        /// controls are added and resumed at the end. Label texts and the U-boat and special-action
        /// maxima set here are overwritten by the constructors.
        /// </summary>
        private void InitializeComponent()
        {
            this.AxisProductionDialogTitleLabel = new System.Windows.Forms.Label();
            this.germanProductionGroupBox = new System.Windows.Forms.GroupBox();
            this.germanFlakBuildCheckBox = new System.Windows.Forms.CheckBox();
            this.germanFlakBuildAmountLabel = new System.Windows.Forms.Label();
            this.germanFlakBuildLabel = new System.Windows.Forms.Label();
            this.numV2Label = new System.Windows.Forms.Label();
            this.numV1Label = new System.Windows.Forms.Label();
            this.numBomberLabel = new System.Windows.Forms.Label();
            this.numFighterLabel = new System.Windows.Forms.Label();
            this.numUBoatsLabel = new System.Windows.Forms.Label();
            this.numSpecialActions = new System.Windows.Forms.Label();
            this.V2hScrollBar = new System.Windows.Forms.HScrollBar();
            this.V1hScrollBar = new System.Windows.Forms.HScrollBar();
            this.bomberhScrollBar = new System.Windows.Forms.HScrollBar();
            this.fighterhScrollBar = new System.Windows.Forms.HScrollBar();
            this.UBoathScrollBar = new System.Windows.Forms.HScrollBar();
            this.germanFleetBuildCheckBox = new System.Windows.Forms.CheckBox();
            this.specialActionshScrollBar = new System.Windows.Forms.HScrollBar();
            this.ItalyLoanhScrollBar = new System.Windows.Forms.HScrollBar();
            this.germanNumWERPSLeftLabel = new System.Windows.Forms.Label();
            this.NewUnitsReplacementsAmountLabel = new System.Windows.Forms.Label();
            this.V2BuildAmountLabel = new System.Windows.Forms.Label();
            this.V1BuildAmountLabel = new System.Windows.Forms.Label();
            this.bomberBuildAmountLabel = new System.Windows.Forms.Label();
            this.fighterBuildAmountLabel = new System.Windows.Forms.Label();
            this.UBoatsAmountLabel = new System.Windows.Forms.Label();
            this.germanfleetBuildAmountLabel = new System.Windows.Forms.Label();
            this.specialActionsAmountLabel = new System.Windows.Forms.Label();
            this.italyLoanAmountLabel = new System.Windows.Forms.Label();
            this.strategicWarfareAmountLabel = new System.Windows.Forms.Label();
            this.gerrmanFleetMaintenanceAmountLabel = new System.Windows.Forms.Label();
            this.InitialWERPSAmountLabel = new System.Windows.Forms.Label();
            this.NewUnitsReplacementsLabel = new System.Windows.Forms.Label();
            this.germanV2Label = new System.Windows.Forms.Label();
            this.germanV1BuildLabel = new System.Windows.Forms.Label();
            this.germanBomberLabel = new System.Windows.Forms.Label();
            this.germanUBoatLabel = new System.Windows.Forms.Label();
            this.germanFighterBuildLabel = new System.Windows.Forms.Label();
            this.italyLoanLabel = new System.Windows.Forms.Label();
            this.germanSpecialActionsLabel = new System.Windows.Forms.Label();
            this.germanFleetBuildLabel = new System.Windows.Forms.Label();
            this.germanStrategicWarfareLabel = new System.Windows.Forms.Label();
            this.germanFleetMaintenanceLabel = new System.Windows.Forms.Label();
            this.germanInitialWERPSLabel = new System.Windows.Forms.Label();
            this.italianProductionGroupBox = new System.Windows.Forms.GroupBox();
            this.numItalianSpecialActions = new System.Windows.Forms.Label();
            this.italianFleetBuildCheckbox = new System.Windows.Forms.CheckBox();
            this.italianSpecialActionshScrollBar = new System.Windows.Forms.HScrollBar();
            this.italianNumWERPSLeftLabel = new System.Windows.Forms.Label();
            this.italianNewUnitsReplacementsLabel = new System.Windows.Forms.Label();
            this.ItalianNewUnitsLabel = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.italianFleetBuildAmountLabel = new System.Windows.Forms.Label();
            this.italianSpecialActionsAmount = new System.Windows.Forms.Label();
            this.loanFromGermanyAmountLabel = new System.Windows.Forms.Label();
            this.italianFleetMaintenanceAmountLabel = new System.Windows.Forms.Label();
            this.italianInitialWERPSAmountLabel = new System.Windows.Forms.Label();
            this.italianLoanFromGermanyLabel = new System.Windows.Forms.Label();
            this.italianSpecialActionsLabel = new System.Windows.Forms.Label();
            this.italianFleetBuildLabel = new System.Windows.Forms.Label();
            this.italianfleetMaintenanceLabel = new System.Windows.Forms.Label();
            this.italianInitialWERPSLabel = new System.Windows.Forms.Label();
            this.OkButton = new System.Windows.Forms.Button();
            this.nextPhaseButton = new System.Windows.Forms.Button();
            this.germanProductionGroupBox.SuspendLayout();
            this.italianProductionGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // AxisProductionDialogTitleLabel
            // 
            this.AxisProductionDialogTitleLabel.AutoSize = true;
            this.AxisProductionDialogTitleLabel.Font = new System.Drawing.Font("Century Gothic", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AxisProductionDialogTitleLabel.Location = new System.Drawing.Point(148, 9);
            this.AxisProductionDialogTitleLabel.Name = "AxisProductionDialogTitleLabel";
            this.AxisProductionDialogTitleLabel.Size = new System.Drawing.Size(190, 28);
            this.AxisProductionDialogTitleLabel.TabIndex = 7;
            this.AxisProductionDialogTitleLabel.Text = "Axis Production";
            // 
            // germanProductionGroupBox
            // 
            this.germanProductionGroupBox.Controls.Add(this.germanFlakBuildCheckBox);
            this.germanProductionGroupBox.Controls.Add(this.germanFlakBuildAmountLabel);
            this.germanProductionGroupBox.Controls.Add(this.germanFlakBuildLabel);
            this.germanProductionGroupBox.Controls.Add(this.numV2Label);
            this.germanProductionGroupBox.Controls.Add(this.numV1Label);
            this.germanProductionGroupBox.Controls.Add(this.numBomberLabel);
            this.germanProductionGroupBox.Controls.Add(this.numFighterLabel);
            this.germanProductionGroupBox.Controls.Add(this.numUBoatsLabel);
            this.germanProductionGroupBox.Controls.Add(this.numSpecialActions);
            this.germanProductionGroupBox.Controls.Add(this.V2hScrollBar);
            this.germanProductionGroupBox.Controls.Add(this.V1hScrollBar);
            this.germanProductionGroupBox.Controls.Add(this.bomberhScrollBar);
            this.germanProductionGroupBox.Controls.Add(this.fighterhScrollBar);
            this.germanProductionGroupBox.Controls.Add(this.UBoathScrollBar);
            this.germanProductionGroupBox.Controls.Add(this.germanFleetBuildCheckBox);
            this.germanProductionGroupBox.Controls.Add(this.specialActionshScrollBar);
            this.germanProductionGroupBox.Controls.Add(this.ItalyLoanhScrollBar);
            this.germanProductionGroupBox.Controls.Add(this.germanNumWERPSLeftLabel);
            this.germanProductionGroupBox.Controls.Add(this.NewUnitsReplacementsAmountLabel);
            this.germanProductionGroupBox.Controls.Add(this.V2BuildAmountLabel);
            this.germanProductionGroupBox.Controls.Add(this.V1BuildAmountLabel);
            this.germanProductionGroupBox.Controls.Add(this.bomberBuildAmountLabel);
            this.germanProductionGroupBox.Controls.Add(this.fighterBuildAmountLabel);
            this.germanProductionGroupBox.Controls.Add(this.UBoatsAmountLabel);
            this.germanProductionGroupBox.Controls.Add(this.germanfleetBuildAmountLabel);
            this.germanProductionGroupBox.Controls.Add(this.specialActionsAmountLabel);
            this.germanProductionGroupBox.Controls.Add(this.italyLoanAmountLabel);
            this.germanProductionGroupBox.Controls.Add(this.strategicWarfareAmountLabel);
            this.germanProductionGroupBox.Controls.Add(this.gerrmanFleetMaintenanceAmountLabel);
            this.germanProductionGroupBox.Controls.Add(this.InitialWERPSAmountLabel);
            this.germanProductionGroupBox.Controls.Add(this.NewUnitsReplacementsLabel);
            this.germanProductionGroupBox.Controls.Add(this.germanV2Label);
            this.germanProductionGroupBox.Controls.Add(this.germanV1BuildLabel);
            this.germanProductionGroupBox.Controls.Add(this.germanBomberLabel);
            this.germanProductionGroupBox.Controls.Add(this.germanUBoatLabel);
            this.germanProductionGroupBox.Controls.Add(this.germanFighterBuildLabel);
            this.germanProductionGroupBox.Controls.Add(this.italyLoanLabel);
            this.germanProductionGroupBox.Controls.Add(this.germanSpecialActionsLabel);
            this.germanProductionGroupBox.Controls.Add(this.germanFleetBuildLabel);
            this.germanProductionGroupBox.Controls.Add(this.germanStrategicWarfareLabel);
            this.germanProductionGroupBox.Controls.Add(this.germanFleetMaintenanceLabel);
            this.germanProductionGroupBox.Controls.Add(this.germanInitialWERPSLabel);
            this.germanProductionGroupBox.Location = new System.Drawing.Point(1, 32);
            this.germanProductionGroupBox.Name = "germanProductionGroupBox";
            this.germanProductionGroupBox.Size = new System.Drawing.Size(483, 376);
            this.germanProductionGroupBox.TabIndex = 8;
            this.germanProductionGroupBox.TabStop = false;
            this.germanProductionGroupBox.Text = "German Production";
            this.germanProductionGroupBox.Paint += new System.Windows.Forms.PaintEventHandler(this.germanProductionGroupBox_Paint);
            // 
            // germanFlakBuildCheckBox
            // 
            this.germanFlakBuildCheckBox.AutoSize = true;
            this.germanFlakBuildCheckBox.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.germanFlakBuildCheckBox.Location = new System.Drawing.Point(302, 136);
            this.germanFlakBuildCheckBox.Name = "germanFlakBuildCheckBox";
            this.germanFlakBuildCheckBox.Size = new System.Drawing.Size(74, 27);
            this.germanFlakBuildCheckBox.TabIndex = 41;
            this.germanFlakBuildCheckBox.Text = "Build";
            this.germanFlakBuildCheckBox.UseVisualStyleBackColor = true;
            this.germanFlakBuildCheckBox.CheckedChanged += new System.EventHandler(this.germanFlakBuildCheckBox_CheckedChanged);
            // 
            // germanFlakBuildAmountLabel
            // 
            this.germanFlakBuildAmountLabel.AutoSize = true;
            this.germanFlakBuildAmountLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.germanFlakBuildAmountLabel.Location = new System.Drawing.Point(448, 140);
            this.germanFlakBuildAmountLabel.Name = "germanFlakBuildAmountLabel";
            this.germanFlakBuildAmountLabel.Size = new System.Drawing.Size(21, 23);
            this.germanFlakBuildAmountLabel.TabIndex = 40;
            this.germanFlakBuildAmountLabel.Text = "0";
            // 
            // germanFlakBuildLabel
            // 
            this.germanFlakBuildLabel.AutoSize = true;
            this.germanFlakBuildLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.germanFlakBuildLabel.Location = new System.Drawing.Point(88, 137);
            this.germanFlakBuildLabel.Name = "germanFlakBuildLabel";
            this.germanFlakBuildLabel.Size = new System.Drawing.Size(98, 23);
            this.germanFlakBuildLabel.TabIndex = 39;
            this.germanFlakBuildLabel.Text = "Flak Build";
            // 
            // numV2Label
            // 
            this.numV2Label.AutoSize = true;
            this.numV2Label.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold);
            this.numV2Label.Location = new System.Drawing.Point(28, 288);
            this.numV2Label.Name = "numV2Label";
            this.numV2Label.Size = new System.Drawing.Size(21, 23);
            this.numV2Label.TabIndex = 38;
            this.numV2Label.Text = "1";
            // 
            // numV1Label
            // 
            this.numV1Label.AutoSize = true;
            this.numV1Label.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold);
            this.numV1Label.Location = new System.Drawing.Point(28, 264);
            this.numV1Label.Name = "numV1Label";
            this.numV1Label.Size = new System.Drawing.Size(21, 23);
            this.numV1Label.TabIndex = 37;
            this.numV1Label.Text = "1";
            // 
            // numBomberLabel
            // 
            this.numBomberLabel.AutoSize = true;
            this.numBomberLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold);
            this.numBomberLabel.Location = new System.Drawing.Point(28, 240);
            this.numBomberLabel.Name = "numBomberLabel";
            this.numBomberLabel.Size = new System.Drawing.Size(21, 23);
            this.numBomberLabel.TabIndex = 36;
            this.numBomberLabel.Text = "1";
            // 
            // numFighterLabel
            // 
            this.numFighterLabel.AutoSize = true;
            this.numFighterLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold);
            this.numFighterLabel.Location = new System.Drawing.Point(28, 216);
            this.numFighterLabel.Name = "numFighterLabel";
            this.numFighterLabel.Size = new System.Drawing.Size(21, 23);
            this.numFighterLabel.TabIndex = 35;
            this.numFighterLabel.Text = "1";
            // 
            // numUBoatsLabel
            // 
            this.numUBoatsLabel.AutoSize = true;
            this.numUBoatsLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold);
            this.numUBoatsLabel.Location = new System.Drawing.Point(28, 189);
            this.numUBoatsLabel.Name = "numUBoatsLabel";
            this.numUBoatsLabel.Size = new System.Drawing.Size(21, 23);
            this.numUBoatsLabel.TabIndex = 34;
            this.numUBoatsLabel.Text = "1";
            // 
            // numSpecialActions
            // 
            this.numSpecialActions.AutoSize = true;
            this.numSpecialActions.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold);
            this.numSpecialActions.Location = new System.Drawing.Point(28, 110);
            this.numSpecialActions.Name = "numSpecialActions";
            this.numSpecialActions.Size = new System.Drawing.Size(21, 23);
            this.numSpecialActions.TabIndex = 33;
            this.numSpecialActions.Text = "1";
            // 
            // V2hScrollBar
            // 
            this.V2hScrollBar.LargeChange = 2;
            this.V2hScrollBar.Location = new System.Drawing.Point(302, 295);
            this.V2hScrollBar.Maximum = 3;
            this.V2hScrollBar.Name = "V2hScrollBar";
            this.V2hScrollBar.Size = new System.Drawing.Size(143, 17);
            this.V2hScrollBar.TabIndex = 32;
            this.V2hScrollBar.ValueChanged += new System.EventHandler(this.V2hScrollBar_ValueChanged);
            // 
            // V1hScrollBar
            // 
            this.V1hScrollBar.LargeChange = 2;
            this.V1hScrollBar.Location = new System.Drawing.Point(303, 270);
            this.V1hScrollBar.Maximum = 7;
            this.V1hScrollBar.Name = "V1hScrollBar";
            this.V1hScrollBar.Size = new System.Drawing.Size(142, 17);
            this.V1hScrollBar.SmallChange = 2;
            this.V1hScrollBar.TabIndex = 31;
            this.V1hScrollBar.ValueChanged += new System.EventHandler(this.V1hScrollBar_ValueChanged);
            // 
            // bomberhScrollBar
            // 
            this.bomberhScrollBar.LargeChange = 1;
            this.bomberhScrollBar.Location = new System.Drawing.Point(302, 240);
            this.bomberhScrollBar.Maximum = 2;
            this.bomberhScrollBar.Name = "bomberhScrollBar";
            this.bomberhScrollBar.Size = new System.Drawing.Size(142, 17);
            this.bomberhScrollBar.TabIndex = 30;
            this.bomberhScrollBar.ValueChanged += new System.EventHandler(this.bomberhScrollBar_ValueChanged);
            // 
            // fighterhScrollBar
            // 
            this.fighterhScrollBar.LargeChange = 1;
            this.fighterhScrollBar.Location = new System.Drawing.Point(302, 216);
            this.fighterhScrollBar.Maximum = 4;
            this.fighterhScrollBar.Name = "fighterhScrollBar";
            this.fighterhScrollBar.Size = new System.Drawing.Size(142, 17);
            this.fighterhScrollBar.TabIndex = 29;
            this.fighterhScrollBar.ValueChanged += new System.EventHandler(this.fighterhScrollBar_ValueChanged);
            // 
            // UBoathScrollBar
            // 
            this.UBoathScrollBar.LargeChange = 1;
            this.UBoathScrollBar.Location = new System.Drawing.Point(302, 195);
            this.UBoathScrollBar.Maximum = 8;
            this.UBoathScrollBar.Name = "UBoathScrollBar";
            this.UBoathScrollBar.Size = new System.Drawing.Size(142, 17);
            this.UBoathScrollBar.TabIndex = 28;
            this.UBoathScrollBar.ValueChanged += new System.EventHandler(this.UBoathScrollBar_ValueChanged);
            // 
            // germanFleetBuildCheckBox
            // 
            this.germanFleetBuildCheckBox.AutoSize = true;
            this.germanFleetBuildCheckBox.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.germanFleetBuildCheckBox.Location = new System.Drawing.Point(302, 165);
            this.germanFleetBuildCheckBox.Name = "germanFleetBuildCheckBox";
            this.germanFleetBuildCheckBox.Size = new System.Drawing.Size(74, 27);
            this.germanFleetBuildCheckBox.TabIndex = 27;
            this.germanFleetBuildCheckBox.Text = "Build";
            this.germanFleetBuildCheckBox.UseVisualStyleBackColor = true;
            this.germanFleetBuildCheckBox.CheckedChanged += new System.EventHandler(this.germanFleetBuildCheckBox_CheckedChanged);
            // 
            // specialActionshScrollBar
            // 
            this.specialActionshScrollBar.LargeChange = 1;
            this.specialActionshScrollBar.Location = new System.Drawing.Point(302, 116);
            this.specialActionshScrollBar.Maximum = 5;
            this.specialActionshScrollBar.Name = "specialActionshScrollBar";
            this.specialActionshScrollBar.Size = new System.Drawing.Size(142, 17);
            this.specialActionshScrollBar.TabIndex = 26;
            this.specialActionshScrollBar.ValueChanged += new System.EventHandler(this.specialActionshScrollBar_ValueChanged);
            // 
            // ItalyLoanhScrollBar
            // 
            this.ItalyLoanhScrollBar.LargeChange = 1;
            this.ItalyLoanhScrollBar.Location = new System.Drawing.Point(271, 92);
            this.ItalyLoanhScrollBar.Maximum = 5;
            this.ItalyLoanhScrollBar.Name = "ItalyLoanhScrollBar";
            this.ItalyLoanhScrollBar.Size = new System.Drawing.Size(173, 17);
            this.ItalyLoanhScrollBar.TabIndex = 25;
            this.ItalyLoanhScrollBar.ValueChanged += new System.EventHandler(this.ItalyLoanhScrollBar_ValueChanged);
            // 
            // germanNumWERPSLeftLabel
            // 
            this.germanNumWERPSLeftLabel.AutoSize = true;
            this.germanNumWERPSLeftLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.germanNumWERPSLeftLabel.Location = new System.Drawing.Point(448, 348);
            this.germanNumWERPSLeftLabel.Name = "germanNumWERPSLeftLabel";
            this.germanNumWERPSLeftLabel.Size = new System.Drawing.Size(21, 23);
            this.germanNumWERPSLeftLabel.TabIndex = 24;
            this.germanNumWERPSLeftLabel.Text = "0";
            // 
            // NewUnitsReplacementsAmountLabel
            // 
            this.NewUnitsReplacementsAmountLabel.AutoSize = true;
            this.NewUnitsReplacementsAmountLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.NewUnitsReplacementsAmountLabel.Location = new System.Drawing.Point(447, 316);
            this.NewUnitsReplacementsAmountLabel.Name = "NewUnitsReplacementsAmountLabel";
            this.NewUnitsReplacementsAmountLabel.Size = new System.Drawing.Size(21, 23);
            this.NewUnitsReplacementsAmountLabel.TabIndex = 23;
            this.NewUnitsReplacementsAmountLabel.Text = "0";
            // 
            // V2BuildAmountLabel
            // 
            this.V2BuildAmountLabel.AutoSize = true;
            this.V2BuildAmountLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.V2BuildAmountLabel.Location = new System.Drawing.Point(448, 293);
            this.V2BuildAmountLabel.Name = "V2BuildAmountLabel";
            this.V2BuildAmountLabel.Size = new System.Drawing.Size(21, 23);
            this.V2BuildAmountLabel.TabIndex = 22;
            this.V2BuildAmountLabel.Text = "0";
            // 
            // V1BuildAmountLabel
            // 
            this.V1BuildAmountLabel.AutoSize = true;
            this.V1BuildAmountLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.V1BuildAmountLabel.Location = new System.Drawing.Point(448, 270);
            this.V1BuildAmountLabel.Name = "V1BuildAmountLabel";
            this.V1BuildAmountLabel.Size = new System.Drawing.Size(21, 23);
            this.V1BuildAmountLabel.TabIndex = 21;
            this.V1BuildAmountLabel.Text = "0";
            // 
            // bomberBuildAmountLabel
            // 
            this.bomberBuildAmountLabel.AutoSize = true;
            this.bomberBuildAmountLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bomberBuildAmountLabel.Location = new System.Drawing.Point(448, 240);
            this.bomberBuildAmountLabel.Name = "bomberBuildAmountLabel";
            this.bomberBuildAmountLabel.Size = new System.Drawing.Size(21, 23);
            this.bomberBuildAmountLabel.TabIndex = 20;
            this.bomberBuildAmountLabel.Text = "0";
            // 
            // fighterBuildAmountLabel
            // 
            this.fighterBuildAmountLabel.AutoSize = true;
            this.fighterBuildAmountLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fighterBuildAmountLabel.Location = new System.Drawing.Point(448, 216);
            this.fighterBuildAmountLabel.Name = "fighterBuildAmountLabel";
            this.fighterBuildAmountLabel.Size = new System.Drawing.Size(21, 23);
            this.fighterBuildAmountLabel.TabIndex = 19;
            this.fighterBuildAmountLabel.Text = "0";
            // 
            // UBoatsAmountLabel
            // 
            this.UBoatsAmountLabel.AutoSize = true;
            this.UBoatsAmountLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.UBoatsAmountLabel.Location = new System.Drawing.Point(448, 193);
            this.UBoatsAmountLabel.Name = "UBoatsAmountLabel";
            this.UBoatsAmountLabel.Size = new System.Drawing.Size(21, 23);
            this.UBoatsAmountLabel.TabIndex = 18;
            this.UBoatsAmountLabel.Text = "0";
            // 
            // germanfleetBuildAmountLabel
            // 
            this.germanfleetBuildAmountLabel.AutoSize = true;
            this.germanfleetBuildAmountLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.germanfleetBuildAmountLabel.Location = new System.Drawing.Point(448, 169);
            this.germanfleetBuildAmountLabel.Name = "germanfleetBuildAmountLabel";
            this.germanfleetBuildAmountLabel.Size = new System.Drawing.Size(21, 23);
            this.germanfleetBuildAmountLabel.TabIndex = 17;
            this.germanfleetBuildAmountLabel.Text = "0";
            // 
            // specialActionsAmountLabel
            // 
            this.specialActionsAmountLabel.AutoSize = true;
            this.specialActionsAmountLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.specialActionsAmountLabel.Location = new System.Drawing.Point(448, 114);
            this.specialActionsAmountLabel.Name = "specialActionsAmountLabel";
            this.specialActionsAmountLabel.Size = new System.Drawing.Size(21, 23);
            this.specialActionsAmountLabel.TabIndex = 16;
            this.specialActionsAmountLabel.Text = "0";
            // 
            // italyLoanAmountLabel
            // 
            this.italyLoanAmountLabel.AutoSize = true;
            this.italyLoanAmountLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.italyLoanAmountLabel.Location = new System.Drawing.Point(448, 89);
            this.italyLoanAmountLabel.Name = "italyLoanAmountLabel";
            this.italyLoanAmountLabel.Size = new System.Drawing.Size(21, 23);
            this.italyLoanAmountLabel.TabIndex = 15;
            this.italyLoanAmountLabel.Text = "0";
            // 
            // strategicWarfareAmountLabel
            // 
            this.strategicWarfareAmountLabel.AutoSize = true;
            this.strategicWarfareAmountLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.strategicWarfareAmountLabel.Location = new System.Drawing.Point(448, 63);
            this.strategicWarfareAmountLabel.Name = "strategicWarfareAmountLabel";
            this.strategicWarfareAmountLabel.Size = new System.Drawing.Size(21, 23);
            this.strategicWarfareAmountLabel.TabIndex = 14;
            this.strategicWarfareAmountLabel.Text = "0";
            // 
            // gerrmanFleetMaintenanceAmountLabel
            // 
            this.gerrmanFleetMaintenanceAmountLabel.AutoSize = true;
            this.gerrmanFleetMaintenanceAmountLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gerrmanFleetMaintenanceAmountLabel.Location = new System.Drawing.Point(448, 39);
            this.gerrmanFleetMaintenanceAmountLabel.Name = "gerrmanFleetMaintenanceAmountLabel";
            this.gerrmanFleetMaintenanceAmountLabel.Size = new System.Drawing.Size(21, 23);
            this.gerrmanFleetMaintenanceAmountLabel.TabIndex = 13;
            this.gerrmanFleetMaintenanceAmountLabel.Text = "0";
            // 
            // InitialWERPSAmountLabel
            // 
            this.InitialWERPSAmountLabel.AutoSize = true;
            this.InitialWERPSAmountLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.InitialWERPSAmountLabel.Location = new System.Drawing.Point(448, 15);
            this.InitialWERPSAmountLabel.Name = "InitialWERPSAmountLabel";
            this.InitialWERPSAmountLabel.Size = new System.Drawing.Size(32, 23);
            this.InitialWERPSAmountLabel.TabIndex = 12;
            this.InitialWERPSAmountLabel.Text = "34";
            // 
            // NewUnitsReplacementsLabel
            // 
            this.NewUnitsReplacementsLabel.AutoSize = true;
            this.NewUnitsReplacementsLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.NewUnitsReplacementsLabel.Location = new System.Drawing.Point(88, 312);
            this.NewUnitsReplacementsLabel.Name = "NewUnitsReplacementsLabel";
            this.NewUnitsReplacementsLabel.Size = new System.Drawing.Size(241, 23);
            this.NewUnitsReplacementsLabel.TabIndex = 11;
            this.NewUnitsReplacementsLabel.Text = "New Units/Replacements";
            // 
            // germanV2Label
            // 
            this.germanV2Label.AutoSize = true;
            this.germanV2Label.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.germanV2Label.Location = new System.Drawing.Point(88, 288);
            this.germanV2Label.Name = "germanV2Label";
            this.germanV2Label.Size = new System.Drawing.Size(84, 23);
            this.germanV2Label.TabIndex = 10;
            this.germanV2Label.Text = "V2 Build";
            // 
            // germanV1BuildLabel
            // 
            this.germanV1BuildLabel.AutoSize = true;
            this.germanV1BuildLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.germanV1BuildLabel.Location = new System.Drawing.Point(88, 264);
            this.germanV1BuildLabel.Name = "germanV1BuildLabel";
            this.germanV1BuildLabel.Size = new System.Drawing.Size(84, 23);
            this.germanV1BuildLabel.TabIndex = 9;
            this.germanV1BuildLabel.Text = "V1 Build";
            // 
            // germanBomberLabel
            // 
            this.germanBomberLabel.AutoSize = true;
            this.germanBomberLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.germanBomberLabel.Location = new System.Drawing.Point(88, 240);
            this.germanBomberLabel.Name = "germanBomberLabel";
            this.germanBomberLabel.Size = new System.Drawing.Size(132, 23);
            this.germanBomberLabel.TabIndex = 8;
            this.germanBomberLabel.Text = "Bomber Build";
            // 
            // germanUBoatLabel
            // 
            this.germanUBoatLabel.AutoSize = true;
            this.germanUBoatLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.germanUBoatLabel.Location = new System.Drawing.Point(88, 190);
            this.germanUBoatLabel.Name = "germanUBoatLabel";
            this.germanUBoatLabel.Size = new System.Drawing.Size(131, 23);
            this.germanUBoatLabel.TabIndex = 7;
            this.germanUBoatLabel.Text = "U-Boats Build";
            // 
            // germanFighterBuildLabel
            // 
            this.germanFighterBuildLabel.AutoSize = true;
            this.germanFighterBuildLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.germanFighterBuildLabel.Location = new System.Drawing.Point(88, 216);
            this.germanFighterBuildLabel.Name = "germanFighterBuildLabel";
            this.germanFighterBuildLabel.Size = new System.Drawing.Size(122, 23);
            this.germanFighterBuildLabel.TabIndex = 6;
            this.germanFighterBuildLabel.Text = "Fighter Build";
            // 
            // italyLoanLabel
            // 
            this.italyLoanLabel.AutoSize = true;
            this.italyLoanLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.italyLoanLabel.Location = new System.Drawing.Point(88, 86);
            this.italyLoanLabel.Name = "italyLoanLabel";
            this.italyLoanLabel.Size = new System.Drawing.Size(99, 23);
            this.italyLoanLabel.TabIndex = 5;
            this.italyLoanLabel.Text = "Italy Loan";
            // 
            // germanSpecialActionsLabel
            // 
            this.germanSpecialActionsLabel.AutoSize = true;
            this.germanSpecialActionsLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.germanSpecialActionsLabel.Location = new System.Drawing.Point(88, 110);
            this.germanSpecialActionsLabel.Name = "germanSpecialActionsLabel";
            this.germanSpecialActionsLabel.Size = new System.Drawing.Size(153, 23);
            this.germanSpecialActionsLabel.TabIndex = 4;
            this.germanSpecialActionsLabel.Text = "Special Actions";
            // 
            // germanFleetBuildLabel
            // 
            this.germanFleetBuildLabel.AutoSize = true;
            this.germanFleetBuildLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.germanFleetBuildLabel.Location = new System.Drawing.Point(88, 166);
            this.germanFleetBuildLabel.Name = "germanFleetBuildLabel";
            this.germanFleetBuildLabel.Size = new System.Drawing.Size(104, 23);
            this.germanFleetBuildLabel.TabIndex = 3;
            this.germanFleetBuildLabel.Text = "Fleet Build";
            // 
            // germanStrategicWarfareLabel
            // 
            this.germanStrategicWarfareLabel.AutoSize = true;
            this.germanStrategicWarfareLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.germanStrategicWarfareLabel.Location = new System.Drawing.Point(88, 62);
            this.germanStrategicWarfareLabel.Name = "germanStrategicWarfareLabel";
            this.germanStrategicWarfareLabel.Size = new System.Drawing.Size(170, 23);
            this.germanStrategicWarfareLabel.TabIndex = 2;
            this.germanStrategicWarfareLabel.Text = "Strategic Warfare";
            // 
            // germanFleetMaintenanceLabel
            // 
            this.germanFleetMaintenanceLabel.AutoSize = true;
            this.germanFleetMaintenanceLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.germanFleetMaintenanceLabel.Location = new System.Drawing.Point(88, 38);
            this.germanFleetMaintenanceLabel.Name = "germanFleetMaintenanceLabel";
            this.germanFleetMaintenanceLabel.Size = new System.Drawing.Size(182, 23);
            this.germanFleetMaintenanceLabel.TabIndex = 1;
            this.germanFleetMaintenanceLabel.Text = "Fleet Maintenance";
            // 
            // germanInitialWERPSLabel
            // 
            this.germanInitialWERPSLabel.AutoSize = true;
            this.germanInitialWERPSLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.germanInitialWERPSLabel.Location = new System.Drawing.Point(88, 14);
            this.germanInitialWERPSLabel.Name = "germanInitialWERPSLabel";
            this.germanInitialWERPSLabel.Size = new System.Drawing.Size(124, 23);
            this.germanInitialWERPSLabel.TabIndex = 0;
            this.germanInitialWERPSLabel.Text = "Initial WERPS";
            // 
            // italianProductionGroupBox
            // 
            this.italianProductionGroupBox.Controls.Add(this.numItalianSpecialActions);
            this.italianProductionGroupBox.Controls.Add(this.italianFleetBuildCheckbox);
            this.italianProductionGroupBox.Controls.Add(this.italianSpecialActionshScrollBar);
            this.italianProductionGroupBox.Controls.Add(this.italianNumWERPSLeftLabel);
            this.italianProductionGroupBox.Controls.Add(this.italianNewUnitsReplacementsLabel);
            this.italianProductionGroupBox.Controls.Add(this.ItalianNewUnitsLabel);
            this.italianProductionGroupBox.Controls.Add(this.label1);
            this.italianProductionGroupBox.Controls.Add(this.italianFleetBuildAmountLabel);
            this.italianProductionGroupBox.Controls.Add(this.italianSpecialActionsAmount);
            this.italianProductionGroupBox.Controls.Add(this.loanFromGermanyAmountLabel);
            this.italianProductionGroupBox.Controls.Add(this.italianFleetMaintenanceAmountLabel);
            this.italianProductionGroupBox.Controls.Add(this.italianInitialWERPSAmountLabel);
            this.italianProductionGroupBox.Controls.Add(this.italianLoanFromGermanyLabel);
            this.italianProductionGroupBox.Controls.Add(this.italianSpecialActionsLabel);
            this.italianProductionGroupBox.Controls.Add(this.italianFleetBuildLabel);
            this.italianProductionGroupBox.Controls.Add(this.italianfleetMaintenanceLabel);
            this.italianProductionGroupBox.Controls.Add(this.italianInitialWERPSLabel);
            this.italianProductionGroupBox.Location = new System.Drawing.Point(1, 414);
            this.italianProductionGroupBox.Name = "italianProductionGroupBox";
            this.italianProductionGroupBox.Size = new System.Drawing.Size(484, 217);
            this.italianProductionGroupBox.TabIndex = 9;
            this.italianProductionGroupBox.TabStop = false;
            this.italianProductionGroupBox.Text = "Italian Production";
            this.italianProductionGroupBox.Paint += new System.Windows.Forms.PaintEventHandler(this.italianProductionGroupBox_Paint);
            // 
            // numItalianSpecialActions
            // 
            this.numItalianSpecialActions.AutoSize = true;
            this.numItalianSpecialActions.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold);
            this.numItalianSpecialActions.Location = new System.Drawing.Point(28, 87);
            this.numItalianSpecialActions.Name = "numItalianSpecialActions";
            this.numItalianSpecialActions.Size = new System.Drawing.Size(21, 23);
            this.numItalianSpecialActions.TabIndex = 39;
            this.numItalianSpecialActions.Text = "1";
            // 
            // italianFleetBuildCheckbox
            // 
            this.italianFleetBuildCheckbox.AutoSize = true;
            this.italianFleetBuildCheckbox.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.italianFleetBuildCheckbox.Location = new System.Drawing.Point(302, 111);
            this.italianFleetBuildCheckbox.Name = "italianFleetBuildCheckbox";
            this.italianFleetBuildCheckbox.Size = new System.Drawing.Size(74, 27);
            this.italianFleetBuildCheckbox.TabIndex = 33;
            this.italianFleetBuildCheckbox.Text = "Build";
            this.italianFleetBuildCheckbox.UseVisualStyleBackColor = true;
            this.italianFleetBuildCheckbox.CheckedChanged += new System.EventHandler(this.italianFleetBuildCheckbox_CheckedChanged);
            // 
            // italianSpecialActionshScrollBar
            // 
            this.italianSpecialActionshScrollBar.LargeChange = 1;
            this.italianSpecialActionshScrollBar.Location = new System.Drawing.Point(302, 87);
            this.italianSpecialActionshScrollBar.Maximum = 2;
            this.italianSpecialActionshScrollBar.Name = "italianSpecialActionshScrollBar";
            this.italianSpecialActionshScrollBar.Size = new System.Drawing.Size(142, 17);
            this.italianSpecialActionshScrollBar.TabIndex = 33;
            this.italianSpecialActionshScrollBar.ValueChanged += new System.EventHandler(this.italianSpecialActionshScrollBar_ValueChanged);
            // 
            // italianNumWERPSLeftLabel
            // 
            this.italianNumWERPSLeftLabel.AutoSize = true;
            this.italianNumWERPSLeftLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.italianNumWERPSLeftLabel.Location = new System.Drawing.Point(448, 169);
            this.italianNumWERPSLeftLabel.Name = "italianNumWERPSLeftLabel";
            this.italianNumWERPSLeftLabel.Size = new System.Drawing.Size(21, 23);
            this.italianNumWERPSLeftLabel.TabIndex = 25;
            this.italianNumWERPSLeftLabel.Text = "0";
            // 
            // italianNewUnitsReplacementsLabel
            // 
            this.italianNewUnitsReplacementsLabel.AutoSize = true;
            this.italianNewUnitsReplacementsLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.italianNewUnitsReplacementsLabel.Location = new System.Drawing.Point(448, 135);
            this.italianNewUnitsReplacementsLabel.Name = "italianNewUnitsReplacementsLabel";
            this.italianNewUnitsReplacementsLabel.Size = new System.Drawing.Size(21, 23);
            this.italianNewUnitsReplacementsLabel.TabIndex = 25;
            this.italianNewUnitsReplacementsLabel.Text = "0";
            // 
            // ItalianNewUnitsLabel
            // 
            this.ItalianNewUnitsLabel.AutoSize = true;
            this.ItalianNewUnitsLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ItalianNewUnitsLabel.Location = new System.Drawing.Point(88, 135);
            this.ItalianNewUnitsLabel.Name = "ItalianNewUnitsLabel";
            this.ItalianNewUnitsLabel.Size = new System.Drawing.Size(241, 23);
            this.ItalianNewUnitsLabel.TabIndex = 25;
            this.ItalianNewUnitsLabel.Text = "New Units/Replacements";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(545, 318);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(21, 24);
            this.label1.TabIndex = 24;
            this.label1.Text = "0";
            // 
            // italianFleetBuildAmountLabel
            // 
            this.italianFleetBuildAmountLabel.AutoSize = true;
            this.italianFleetBuildAmountLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.italianFleetBuildAmountLabel.Location = new System.Drawing.Point(448, 111);
            this.italianFleetBuildAmountLabel.Name = "italianFleetBuildAmountLabel";
            this.italianFleetBuildAmountLabel.Size = new System.Drawing.Size(21, 23);
            this.italianFleetBuildAmountLabel.TabIndex = 17;
            this.italianFleetBuildAmountLabel.Text = "0";
            // 
            // italianSpecialActionsAmount
            // 
            this.italianSpecialActionsAmount.AutoSize = true;
            this.italianSpecialActionsAmount.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.italianSpecialActionsAmount.Location = new System.Drawing.Point(448, 87);
            this.italianSpecialActionsAmount.Name = "italianSpecialActionsAmount";
            this.italianSpecialActionsAmount.Size = new System.Drawing.Size(21, 23);
            this.italianSpecialActionsAmount.TabIndex = 16;
            this.italianSpecialActionsAmount.Text = "0";
            // 
            // loanFromGermanyAmountLabel
            // 
            this.loanFromGermanyAmountLabel.AutoSize = true;
            this.loanFromGermanyAmountLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.loanFromGermanyAmountLabel.Location = new System.Drawing.Point(448, 63);
            this.loanFromGermanyAmountLabel.Name = "loanFromGermanyAmountLabel";
            this.loanFromGermanyAmountLabel.Size = new System.Drawing.Size(21, 23);
            this.loanFromGermanyAmountLabel.TabIndex = 15;
            this.loanFromGermanyAmountLabel.Text = "0";
            // 
            // italianFleetMaintenanceAmountLabel
            // 
            this.italianFleetMaintenanceAmountLabel.AutoSize = true;
            this.italianFleetMaintenanceAmountLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.italianFleetMaintenanceAmountLabel.Location = new System.Drawing.Point(448, 39);
            this.italianFleetMaintenanceAmountLabel.Name = "italianFleetMaintenanceAmountLabel";
            this.italianFleetMaintenanceAmountLabel.Size = new System.Drawing.Size(21, 23);
            this.italianFleetMaintenanceAmountLabel.TabIndex = 13;
            this.italianFleetMaintenanceAmountLabel.Text = "0";
            // 
            // italianInitialWERPSAmountLabel
            // 
            this.italianInitialWERPSAmountLabel.AutoSize = true;
            this.italianInitialWERPSAmountLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.italianInitialWERPSAmountLabel.Location = new System.Drawing.Point(448, 15);
            this.italianInitialWERPSAmountLabel.Name = "italianInitialWERPSAmountLabel";
            this.italianInitialWERPSAmountLabel.Size = new System.Drawing.Size(32, 23);
            this.italianInitialWERPSAmountLabel.TabIndex = 12;
            this.italianInitialWERPSAmountLabel.Text = "15";
            // 
            // italianLoanFromGermanyLabel
            // 
            this.italianLoanFromGermanyLabel.AutoSize = true;
            this.italianLoanFromGermanyLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.italianLoanFromGermanyLabel.Location = new System.Drawing.Point(88, 63);
            this.italianLoanFromGermanyLabel.Name = "italianLoanFromGermanyLabel";
            this.italianLoanFromGermanyLabel.Size = new System.Drawing.Size(196, 23);
            this.italianLoanFromGermanyLabel.TabIndex = 5;
            this.italianLoanFromGermanyLabel.Text = "Loan From Germany";
            // 
            // italianSpecialActionsLabel
            // 
            this.italianSpecialActionsLabel.AutoSize = true;
            this.italianSpecialActionsLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.italianSpecialActionsLabel.Location = new System.Drawing.Point(88, 87);
            this.italianSpecialActionsLabel.Name = "italianSpecialActionsLabel";
            this.italianSpecialActionsLabel.Size = new System.Drawing.Size(153, 23);
            this.italianSpecialActionsLabel.TabIndex = 4;
            this.italianSpecialActionsLabel.Text = "Special Actions";
            // 
            // italianFleetBuildLabel
            // 
            this.italianFleetBuildLabel.AutoSize = true;
            this.italianFleetBuildLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.italianFleetBuildLabel.Location = new System.Drawing.Point(88, 111);
            this.italianFleetBuildLabel.Name = "italianFleetBuildLabel";
            this.italianFleetBuildLabel.Size = new System.Drawing.Size(104, 23);
            this.italianFleetBuildLabel.TabIndex = 3;
            this.italianFleetBuildLabel.Text = "Fleet Build";
            // 
            // italianfleetMaintenanceLabel
            // 
            this.italianfleetMaintenanceLabel.AutoSize = true;
            this.italianfleetMaintenanceLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.italianfleetMaintenanceLabel.Location = new System.Drawing.Point(88, 39);
            this.italianfleetMaintenanceLabel.Name = "italianfleetMaintenanceLabel";
            this.italianfleetMaintenanceLabel.Size = new System.Drawing.Size(182, 23);
            this.italianfleetMaintenanceLabel.TabIndex = 1;
            this.italianfleetMaintenanceLabel.Text = "Fleet Maintenance";
            // 
            // italianInitialWERPSLabel
            // 
            this.italianInitialWERPSLabel.AutoSize = true;
            this.italianInitialWERPSLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.italianInitialWERPSLabel.Location = new System.Drawing.Point(88, 15);
            this.italianInitialWERPSLabel.Name = "italianInitialWERPSLabel";
            this.italianInitialWERPSLabel.Size = new System.Drawing.Size(124, 23);
            this.italianInitialWERPSLabel.TabIndex = 0;
            this.italianInitialWERPSLabel.Text = "Initial WERPS";
            // 
            // OkButton
            // 
            this.OkButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.OkButton.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.OkButton.Location = new System.Drawing.Point(201, 637);
            this.OkButton.Name = "OkButton";
            this.OkButton.Size = new System.Drawing.Size(70, 25);
            this.OkButton.TabIndex = 34;
            this.OkButton.Text = "OK";
            this.OkButton.UseVisualStyleBackColor = true;
            this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // nextPhaseButton
            // 
            this.nextPhaseButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.nextPhaseButton.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nextPhaseButton.Image = global::EuropeEngulfed.NET.Properties.Resources.NextPhase;
            this.nextPhaseButton.Location = new System.Drawing.Point(464, 637);
            this.nextPhaseButton.Name = "nextPhaseButton";
            this.nextPhaseButton.Size = new System.Drawing.Size(17, 25);
            this.nextPhaseButton.TabIndex = 35;
            this.nextPhaseButton.UseVisualStyleBackColor = true;
            this.nextPhaseButton.Click += new System.EventHandler(this.nextPhaseButton_Click);
            // 
            // AxisProductionDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.ClientSize = new System.Drawing.Size(487, 666);
            this.ControlBox = false;
            this.Controls.Add(this.nextPhaseButton);
            this.Controls.Add(this.OkButton);
            this.Controls.Add(this.italianProductionGroupBox);
            this.Controls.Add(this.germanProductionGroupBox);
            this.Controls.Add(this.AxisProductionDialogTitleLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AxisProductionDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.germanProductionGroupBox.ResumeLayout(false);
            this.germanProductionGroupBox.PerformLayout();
            this.italianProductionGroupBox.ResumeLayout(false);
            this.italianProductionGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }




        #region EVENT HANDLERS
        /// <summary>
        /// Draws the German control marker at (50,50), a rule at y=340 above the balance row, and
        /// an icon left of each purchase caption, scaled to the caption's height with the image's
        /// aspect ratio kept.
        /// </summary>
        private void germanProductionGroupBox_Paint(object sender, PaintEventArgs e)
        {
            PlayingPieceGraphics.PaintControlMarker(e.Graphics, MapInfo.CountryID.Germany, new Point(50, 50), false);
            e.Graphics.DrawLine(Pens.Black, new Point(185, 340), new Point(580, 340));
            Bitmap markerImage = EEGraphics.TransparentGermanControlSAs;
            // For a 23-pixel label and a 40x20 image the width is 23/20*40 = 46, truncated to int,
            // so the icon spans from X-46 up to the caption.
            e.Graphics.DrawImage(markerImage, germanSpecialActionsLabel.Location.X - (int)((float)germanSpecialActionsLabel.Height / (float)markerImage.Height * markerImage.Width), germanSpecialActionsLabel.Location.Y, (int)((float)germanSpecialActionsLabel.Height / (float)markerImage.Height * markerImage.Width), germanSpecialActionsLabel.Height);
            markerImage = EEGraphics.GermanFlakPoints;
            e.Graphics.DrawImage(markerImage, germanFlakBuildLabel.Location.X - (int)((float)germanFlakBuildLabel.Height / (float)markerImage.Height * markerImage.Width), germanFlakBuildLabel.Location.Y, (int)((float)germanFlakBuildLabel.Height / (float)markerImage.Height * markerImage.Width), germanFlakBuildLabel.Height);
            markerImage = EEGraphics.GermanFleetPoint;
            e.Graphics.DrawImage(markerImage, germanFleetBuildLabel.Location.X - (int)((float)germanFleetBuildLabel.Height / (float)markerImage.Height * markerImage.Width), germanFleetBuildLabel.Location.Y, (int)((float)germanFleetBuildLabel.Height / (float)markerImage.Height * markerImage.Width), germanFleetBuildLabel.Height);
            markerImage = EEGraphics.GermanUBoatPoints;
            e.Graphics.DrawImage(markerImage, germanUBoatLabel.Location.X - (int)((float)germanUBoatLabel.Height / (float)markerImage.Height * markerImage.Width), germanUBoatLabel.Location.Y, (int)((float)germanUBoatLabel.Height / (float)markerImage.Height * markerImage.Width), germanUBoatLabel.Height);
            markerImage = EEGraphics.GermanFighterPoints;
            e.Graphics.DrawImage(markerImage, germanFighterBuildLabel.Location.X - (int)((float)germanFighterBuildLabel.Height / (float)markerImage.Height * markerImage.Width), germanFighterBuildLabel.Location.Y, (int)((float)germanFighterBuildLabel.Height / (float)markerImage.Height * markerImage.Width), germanFighterBuildLabel.Height);
            markerImage = EEGraphics.GermanBomberPoints;
            e.Graphics.DrawImage(markerImage, germanBomberLabel.Location.X - (int)((float)germanBomberLabel.Height / (float)markerImage.Height * markerImage.Width), germanBomberLabel.Location.Y, (int)((float)germanBomberLabel.Height / (float)markerImage.Height * markerImage.Width), germanBomberLabel.Height);
            markerImage = EEGraphics.GermanV1Points;
            e.Graphics.DrawImage(markerImage, germanV1BuildLabel.Location.X - (int)((float)germanV1BuildLabel.Height / (float)markerImage.Height * markerImage.Width), germanV1BuildLabel.Location.Y, (int)((float)germanV1BuildLabel.Height / (float)markerImage.Height * markerImage.Width), germanV1BuildLabel.Height);
            markerImage = EEGraphics.GermanV2Points;
            e.Graphics.DrawImage(markerImage, germanV2Label.Location.X - (int)((float)germanV2Label.Height / (float)markerImage.Height * markerImage.Width), germanV2Label.Location.Y, (int)((float)germanV2Label.Height / (float)markerImage.Height * markerImage.Width), germanV2Label.Height);
        }

        /// <summary>
        /// Draws the Italian control marker, a rule at y=164 above the balance row, and icons left
        /// of the special-action and fleet captions.
        /// </summary>
        private void italianProductionGroupBox_Paint(object sender, PaintEventArgs e)
        {
            PlayingPieceGraphics.PaintControlMarker(e.Graphics, MapInfo.CountryID.Italy, new Point(50, 50), false);
            e.Graphics.DrawLine(Pens.Black, new Point(185, 164), new Point(580, 164));
            // Both icons in this method are sized using ItaFleetPoint's proportions, scaled to the
            // caption height.
            e.Graphics.DrawImage(EEGraphics.TransparentItalyControlSAs, italianSpecialActionsLabel.Location.X - (int)((float)italianSpecialActionsLabel.Height / (float)EEGraphics.ItaFleetPoint.Height * EEGraphics.ItaFleetPoint.Width), italianSpecialActionsLabel.Location.Y, (int)((float)italianSpecialActionsLabel.Height / (float)EEGraphics.ItaFleetPoint.Height * EEGraphics.ItaFleetPoint.Width), italianSpecialActionsLabel.Height);
            e.Graphics.DrawImage(EEGraphics.ItaFleetPoint, italianFleetBuildLabel.Location.X - (int)((float)italianFleetBuildLabel.Height / (float)EEGraphics.ItaFleetPoint.Height * EEGraphics.ItaFleetPoint.Width), italianFleetBuildLabel.Location.Y, (int)((float)italianFleetBuildLabel.Height / (float)EEGraphics.ItaFleetPoint.Height * EEGraphics.ItaFleetPoint.Width), italianFleetBuildLabel.Height);

        }

        /// <summary>
        /// Copies the loan into dialogInfo and recalculates, then corrects a negative balance;
        /// Italy is checked first and Germany only when Italy is not negative.
        /// </summary>
        private void ItalyLoanhScrollBar_ValueChanged(object sender, EventArgs e)
        {
            dialogInfo.italyLoan = ItalyLoanhScrollBar.Value;
            CalculateProductionValues();
            // An Italian shortfall is met by raising the loan: Value minus a negative balance, so
            // a balance of -3 with loan 1 sets the loan to 4.
            if (int.Parse(this.italianNumWERPSLeftLabel.Text) < 0)
            {
                // Assigning Value re-enters this handler with the new value before the next lines
                // run.
                ItalyLoanhScrollBar.Value = ItalyLoanhScrollBar.Value - (int.Parse(this.italianNumWERPSLeftLabel.Text));
                dialogInfo.italyLoan = ItalyLoanhScrollBar.Value;
                CalculateProductionValues();
            }
            else if (int.Parse(this.germanNumWERPSLeftLabel.Text) < 0)
            {
                // A German shortfall lowers the loan by the deficit, since each loan point costs
                // Germany one WERP: loan 5 with balance -2 becomes 3.
                ItalyLoanhScrollBar.Value = ItalyLoanhScrollBar.Value + (int.Parse(this.germanNumWERPSLeftLabel.Text));
                dialogInfo.italyLoan = ItalyLoanhScrollBar.Value;
                CalculateProductionValues();

            }
        }
        /// <summary>
        /// Stores the German special actions bought, recalculates, and removes actions if the
        /// German balance went negative.
        /// </summary>
        private void specialActionshScrollBar_ValueChanged(object sender, EventArgs e)
        {
            dialogInfo.germanSpecialActions = specialActionshScrollBar.Value;
            CalculateProductionValues();
            if (int.Parse(this.germanNumWERPSLeftLabel.Text) < 0)
            {
                // Math.Floor rounds the negative quotient down so enough whole 5-WERPS actions are
                // removed: -3 removes one (balance 2), -7 removes two (balance 3).
                specialActionshScrollBar.Value = specialActionshScrollBar.Value + (int)Math.Floor(int.Parse(this.germanNumWERPSLeftLabel.Text) / 5d);
                dialogInfo.germanSpecialActions = specialActionshScrollBar.Value;
                CalculateProductionValues();
            }
        }

        private void UBoathScrollBar_ValueChanged(object sender, EventArgs e)
        {
            dialogInfo.UBoats = UBoathScrollBar.Value;
            CalculateProductionValues();
            if (int.Parse(this.germanNumWERPSLeftLabel.Text) < 0)
            {
                // U-boats cost 1 each, so the deficit comes off the count directly: balance -2
                // removes two.
                UBoathScrollBar.Value = UBoathScrollBar.Value + (int.Parse(this.germanNumWERPSLeftLabel.Text));
                dialogInfo.UBoats = UBoathScrollBar.Value;
                CalculateProductionValues();
            }
        }

        private void fighterhScrollBar_ValueChanged(object sender, EventArgs e)
        {
            dialogInfo.fighters = fighterhScrollBar.Value;
            CalculateProductionValues();
            if (int.Parse(this.germanNumWERPSLeftLabel.Text) < 0)
            {
                // A balance of -4 gives floor(-1.33) = -2, removing two fighters and 6 WERPS for a
                // balance of 2.
                fighterhScrollBar.Value = fighterhScrollBar.Value + (int)Math.Floor(int.Parse(this.germanNumWERPSLeftLabel.Text) / 3d);
                dialogInfo.fighters = fighterhScrollBar.Value;
                CalculateProductionValues();
            }
            // Fighters plus bombers are capped at 4; the excess comes off the bar being moved,
            // e.g. 2 bombers and 3 fighters drops fighters to 2.
            if ((dialogInfo.bombers + dialogInfo.fighters) > 4)
            {
                fighterhScrollBar.Value = fighterhScrollBar.Value - ((dialogInfo.bombers + dialogInfo.fighters) - 4);
                dialogInfo.fighters = fighterhScrollBar.Value;
                CalculateProductionValues();
            }
        }

        private void bomberhScrollBar_ValueChanged(object sender, EventArgs e)
        {
            dialogInfo.bombers = bomberhScrollBar.Value;
            CalculateProductionValues();
            if (int.Parse(this.germanNumWERPSLeftLabel.Text) < 0)
            {
                // Whole bombers are removed, rounding down: a balance of -3 removes one bomber for
                // a balance of 2.
                bomberhScrollBar.Value = bomberhScrollBar.Value + (int)Math.Floor(int.Parse(this.germanNumWERPSLeftLabel.Text) / 5d);
                dialogInfo.bombers = bomberhScrollBar.Value;
                CalculateProductionValues();
            }
            // Same cap of 4 as the fighter handler, with the excess taken off bombers.
            if ((dialogInfo.bombers + dialogInfo.fighters) > 4)
            {
                bomberhScrollBar.Value = bomberhScrollBar.Value - ((dialogInfo.bombers + dialogInfo.fighters) - 4);
                dialogInfo.bombers = bomberhScrollBar.Value;
                CalculateProductionValues();
            }
        }

        private void V1hScrollBar_ValueChanged(object sender, EventArgs e)
        {
            dialogInfo.V1 = V1hScrollBar.Value;
            CalculateProductionValues();
            if (int.Parse(this.germanNumWERPSLeftLabel.Text) < 0)
            {
                // Each WERP covers two V1s, so the count drops by twice the deficit: moving from 4
                // to 6 V1s with balance -1 returns to 4, cost 2, balance 0.
                V1hScrollBar.Value = V1hScrollBar.Value + ((int.Parse(this.germanNumWERPSLeftLabel.Text)) * 2);
                dialogInfo.V1 = V1hScrollBar.Value;
                CalculateProductionValues();
            }
        }

        private void V2hScrollBar_ValueChanged(object sender, EventArgs e)
        {
            dialogInfo.V2 = V2hScrollBar.Value;
            CalculateProductionValues();
            if (int.Parse(this.germanNumWERPSLeftLabel.Text) < 0)
            {
                // V2s cost 1 each, so the deficit comes off the count directly.
                V2hScrollBar.Value = V2hScrollBar.Value + (int.Parse(this.germanNumWERPSLeftLabel.Text));
                dialogInfo.V2 = V2hScrollBar.Value;
                CalculateProductionValues();
            }
        }

        private void italianSpecialActionshScrollBar_ValueChanged(object sender, EventArgs e)
        {
            dialogInfo.italianSpecialActions = italianSpecialActionshScrollBar.Value;
            CalculateProductionValues();
            if (int.Parse(this.italianNumWERPSLeftLabel.Text) < 0)
            {
                // Same rounding as the German special actions, applied to the Italian balance.
                italianSpecialActionshScrollBar.Value = italianSpecialActionshScrollBar.Value + (int)Math.Floor(int.Parse(this.italianNumWERPSLeftLabel.Text) / 5d);
                dialogInfo.italianSpecialActions = italianSpecialActionshScrollBar.Value;
                CalculateProductionValues();
            }
        }

        /// <summary>
        /// Closes without setting DialogResult; only nextPhaseButton sets one.
        /// </summary>
        private void OkButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void nextPhaseButton_Click(object sender, EventArgs e)
        {
            // Yes lets the caller tell this close apart from OK; the button is visible only after
            // the second constructor.
            this.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.Close();
        }

        /// <summary>
        /// A check that drives the German balance below zero is undone; the Checked = false
        /// assignment re-raises this handler, which stores false and recalculates. Unchecking needs
        /// no test because it only frees WERPS.
        /// </summary>
        private void germanFleetBuildCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            dialogInfo.germanFleetBuild = germanFleetBuildCheckBox.Checked;
            CalculateProductionValues();
            if (germanFleetBuildCheckBox.Checked)
            {
                if (int.Parse(this.germanNumWERPSLeftLabel.Text) < 0)
                {
                    germanFleetBuildCheckBox.Checked = false;
                }
            }
        }
        /// <summary>
        /// Same as the German fleet handler, tested against the Italian balance.
        /// </summary>
        private void italianFleetBuildCheckbox_CheckedChanged(object sender, EventArgs e)
        {
            dialogInfo.italianFleetBuild = italianFleetBuildCheckbox.Checked;
            CalculateProductionValues();
            if (italianFleetBuildCheckbox.Checked)
            {
                if (int.Parse(this.italianNumWERPSLeftLabel.Text) < 0)
                {
                    italianFleetBuildCheckbox.Checked = false;
                }
            }
        }

        /// <summary>
        /// Same pattern for the flat 10-WERPS flak build, tested against the German balance.
        /// </summary>
        private void germanFlakBuildCheckBox_CheckedChanged(object sender, EventArgs e)
        {

            dialogInfo.germanFlakBuild = germanFlakBuildCheckBox.Checked;
            CalculateProductionValues();

            if (germanFlakBuildCheckBox.Checked)
            {
                if (int.Parse(this.germanNumWERPSLeftLabel.Text) < 0)
                {
                    germanFlakBuildCheckBox.Checked = false;
                }
            }
        }

        #endregion EVENT HANDLERS

        #region INTERNAL STRUCT DECLARATION

        /// <summary>
        /// The player's choices: counts bought, loan amount and build flags. As a value type,
        /// assigning it copies every field.
        /// </summary>
        public struct AxisProductionDialogInfo
        {
            public int italyLoan;
            /// <summary>
            /// Actions bought in this dialog, not counting the starting ones.
            /// </summary>
            public int germanSpecialActions;
            public Boolean germanFleetBuild;
            public Boolean germanFlakBuild;
            public int UBoats;
            public int fighters;
            public int bombers;
            /// <summary>
            /// Number of V1s; their cost is half this, rounded down.
            /// </summary>
            public int V1;
            public int V2;
            public int italianSpecialActions;
            public Boolean italianFleetBuild;
        }
        #endregion INTERNAL STRUCT DECLARATION
    }
}
