/*
 * Shows one strategic U-boat round in a WinForms dialog, either by rolling it or by showing a
 * result worked out before. The first constructor loads a crosshair image, builds the controls,
 * stores its inputs and calls ResolveUBoatWarfare. That method takes two d6 rolls from the
 * caller's Random: one for anti-submarine losses among the U-boats, then one for hits by the
 * surviving U-boats on UK WERPs, and it writes both totals to fields and labels. The second
 * constructor receives both totals and only fills the labels. Callers read UBoatLosses and
 * WERPLosses once construction has finished.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Reflection;

namespace EuropeEngulfed.NET
{
    public class StrategicUBoatWarfareDialog : Form
    {
        private Label UBoatWarfareDialogTitleLabel;
        private GroupBox ASWGroupBox;
        private Label numberOfASWLabel;
        private Label numASWHitsLabel;
        private PictureBox numHitsPictureBox;
        private Label numUBoatsFiredUponLabel;
        private PictureBox UBoatsFiredUponPictureBox;
        private Label numUBoatsLeftLabel;
        private PictureBox UBoatsFireResultPictureBox;
        private PictureBox ASWPictureBox;
        private GroupBox UBoatsFireGroupBox;
        private Label numUBoatsFiringLabel;
        private Label numUBoatHitsLabel;
        private PictureBox UBoatHitsPictureBox;
        private Label numUKWERPSLabel;
        private PictureBox UKWERPSpictureBox;
        private Label numUKWERPSLeftLabel;
        private PictureBox numUKWERPsLeftPictureBox;
        private PictureBox UBoatsFiringpictureBox;
        private Button closeButton; 
        /// <summary>
        /// numUBoats, ASWLevel and numUKWERPs are inputs and are never changed after the
        /// constructors store them.
        /// </summary>
        private int numUBoats;
        private int ASWLevel;
        private int numUKWERPs;
        /// <summary>
        /// The hit counts start at 0 and stay 0 when a phase is skipped or when its table has no
        /// entry for the roll.
        /// </summary>
        private int numASWHits = 0;
        private int numWERPHits = 0;
        /// <summary>
        /// A single bitmap shared by both Paint handlers and drawn over their picture boxes.
        /// </summary>
        private Bitmap crossHairs;
        /// <summary>
        /// Only the resolving constructor sets this, so the rolls continue the caller's sequence;
        /// the viewing constructor never rolls and leaves it null.
        /// </summary>
        private Random r;
        private IContainer components = null;
        
        // calculate u-boat warfare
        public StrategicUBoatWarfareDialog(int numUBoats, int ASWLevel, int numUKWERPs, Random r)
        {
            // read in the crosshair bitmap from the resource manifest and make it transparent
            Assembly resourceAssembly = Assembly.GetExecutingAssembly();
            // The name must match the embedded resource path exactly; if it does not, the stream
            // is null and the image load fails.
            Stream imageStream = resourceAssembly.GetManifestResourceStream("EuropeEngulfed.NET.Resources.Target.bmp");
            crossHairs = (Bitmap)Image.FromStream(imageStream);
            // White pixels become transparent so the icon under the crosshair shows through when
            // it is drawn.
            crossHairs.MakeTransparent(Color.White);
            imageStream.Dispose();

            // This must run before any Text assignment, because every label field is null until
            // this call creates it.
            InitializeComponent();

            // store the data that was passed
            this.numUBoats = numUBoats;
            this.ASWLevel = ASWLevel;
            this.numUKWERPs = numUKWERPs;
            this.r = r;
            
            // run the UBO warfare campaign
            this.ResolveUBoatWarfare();
        }
        // view UBO warfare
        public StrategicUBoatWarfareDialog(int numUBoats, int ASWLevel, int numUKWERPs, int numASWHits, int numWERPHits)
        {
            // read in the crosshair bitmap from the resource manifest and make it transparent
            Assembly resourceAssembly = Assembly.GetExecutingAssembly();
            Stream imageStream = resourceAssembly.GetManifestResourceStream("EuropeEngulfed.NET.Resources.Target.bmp");
            crossHairs = (Bitmap)Image.FromStream(imageStream);
            crossHairs.MakeTransparent(Color.White);
            imageStream.Dispose();

            InitializeComponent();

            // store the data that was passed
            this.numUBoats = numUBoats;
            this.ASWLevel = ASWLevel;
            this.numUKWERPs = numUKWERPs;
            this.numASWHits = numASWHits;
            this.numWERPHits = numWERPHits;

            // show the results
            this.numberOfASWLabel.Text = this.ASWLevel.ToString();
            this.numUBoatsFiredUponLabel.Text = this.numUBoats.ToString();
            // The survivors of the anti-submarine phase are the U-boats that fire, so the same
            // difference appears in both group boxes; for example, 12 boats with 2 hits gives 10
            // in each.
            this.numUBoatsLeftLabel.Text = (this.numUBoats - this.numASWHits).ToString();
            this.numUBoatsFiringLabel.Text = (this.numUBoats - this.numASWHits).ToString();
            this.numUKWERPSLabel.Text = this.numUKWERPs.ToString();
            this.numUKWERPSLeftLabel.Text = (this.numUKWERPs - this.numWERPHits).ToString();
            this.numASWHitsLabel.Text = this.numASWHits.ToString();
            this.numUBoatHitsLabel.Text = this.numWERPHits.ToString();
        }

        // resolve the U-Boat warfare campaign
        private void ResolveUBoatWarfare()
        {
            uint roll;

            // see if there is any ASW
            if (this.ASWLevel > 0)
            {
                // This stays 0 when the table has no entry for this level and roll, for example a
                // roll of 1 at level 4, or any level above 7.
                int uBoatLossPercentage = 0;

                // roll a d6
                roll = (uint)(this.r.Next(6) + 1);
                // Each roll row lists the ASW levels that cause losses, in steps of 5 percent; for
                // any one level from 1 to 7 the percentage never falls as the roll rises, and it
                // tops out at 25.
                switch (roll)
                {
                    case 1:
                        switch (this.ASWLevel)
                        {
                            case 5: case 6: uBoatLossPercentage = 5; break;
                            case 7: uBoatLossPercentage = 10; break;
                        }
                        break;

                    case 2:
                        switch (this.ASWLevel)
                        {
                            case 4: case 5: uBoatLossPercentage = 5; break;
                            case 6: case 7: uBoatLossPercentage = 10; break;
                        }
                        break;

                    case 3:
                        switch (this.ASWLevel)
                        {
                            case 3: case 4: uBoatLossPercentage = 5; break;
                            case 5: case 6: uBoatLossPercentage = 10; break;
                            case 7: uBoatLossPercentage = 15; break;
                        }
                        break;

                    case 4:
                        switch (this.ASWLevel)
                        {
                            case 2: case 3: uBoatLossPercentage = 5; break;
                            case 4: case 5: uBoatLossPercentage = 10; break;
                            case 6: uBoatLossPercentage = 15; break;
                            case 7: uBoatLossPercentage = 20; break;
                        }
                        break;

                    case 5:
                        switch (this.ASWLevel)
                        {
                            case 1: case 2: uBoatLossPercentage = 5; break;
                            case 3: case 4: uBoatLossPercentage = 10; break;
                            case 5: uBoatLossPercentage = 15; break;
                            case 6: uBoatLossPercentage = 20; break;
                            case 7: uBoatLossPercentage = 25; break;
                        }
                        break;

                    case 6:
                        switch (this.ASWLevel)
                        {
                            case 1: uBoatLossPercentage = 5; break;
                            case 2: case 3: uBoatLossPercentage = 10; break;
                            case 4: uBoatLossPercentage = 15; break;
                            case 5: uBoatLossPercentage = 20; break;
                            case 6: case 7: uBoatLossPercentage = 25; break;
                        }
                        break;
                }
                // Ceiling rounds up, so any nonzero percentage sinks at least one boat whenever
                // there are U-boats; for example, 10% of 12 is 1.2, which gives 2 hits, and 5% of
                // 12 is 0.6, which gives 1 hit. Because the cap is 25%, the hits never exceed
                // numUBoats.
                this.numASWHits = (int)Math.Ceiling(uBoatLossPercentage / 100f * this.numUBoats);

            }

            // see if any U-Boats survived
            if (this.numUBoats - this.numASWHits > 0)
            {
                  // roll a d6
                roll = (uint)(this.r.Next(6) + 1);
                // Hits depend only on the number of surviving U-boats and the roll, in bands of
                // 1-5, 6-10, 11-20, 21-30, 31-50 and 51+; numUKWERPs does not enter into it.
                switch (this.numUBoats - this.numASWHits)
                {
                    // With 1 to 5 survivors, a roll of 1 to 3 scores nothing and numWERPHits stays
                    // 0.
                    case 1: case 2: case 3: case 4: case 5:
                        switch (roll)
                        {
                            case 4: case 5: this.numWERPHits = 1; break;
                            case 6: this.numWERPHits = 2; break;
                        }
                        break;
                    
                    // With 6 to 10 survivors, a roll of 1 or 2 scores nothing.
                    case 6: case 7: case 8: case 9: case 10:
                        switch (roll)
                        {
                            case 3: case 4: this.numWERPHits = 1; break;
                            case 5: this.numWERPHits = 2; break;
                            case 6: this.numWERPHits = 3; break;
                        }
                        break;

                    //11-20
                    case 11:
                    case 12:
                    case 13:
                    case 14:
                    case 15:
                    case 16:
                    case 17:
                    case 18:
                    case 19:
                    case 20:
                        // From 11 survivors up, every roll scores at least one hit.
                        switch (roll)
                        {
                            case 1: this.numWERPHits = 1; break;
                            case 2: this.numWERPHits = 2; break;
                            case 3: this.numWERPHits = 3; break;
                            case 4: case 5: this.numWERPHits = 4; break;
                            case 6: this.numWERPHits = 5; break;
                        }
                        break;

                    //21-30
                    case 21:
                    case 22:
                    case 23:
                    case 24:
                    case 25:
                    case 26:
                    case 27:
                    case 28:
                    case 29:
                    case 30:
                        switch (roll)
                        {
                            case 1: this.numWERPHits = 2; break;
                            case 2: this.numWERPHits = 3; break;
                            case 3: case 4: this.numWERPHits = 4; break;
                            case 5: this.numWERPHits = 5; break;
                            case 6: this.numWERPHits = 6; break;
                        }
                        break;

                    //31-50
                    case 31: 
                    case 32:
                    case 33:
                    case 34:
                    case 35:
                    case 36:
                    case 37:
                    case 38:
                    case 39:
                    case 40:
                    case 41:
                    case 42:
                    case 43:
                    case 44:
                    case 45:
                    case 46:
                    case 47:
                    case 48:
                    case 49:
                    case 50:
                        switch (roll)
                        {
                            case 1: this.numWERPHits = 4; break;
                            case 2: this.numWERPHits = 6; break;
                            case 3: this.numWERPHits = 7; break;
                            case 4: this.numWERPHits = 8; break;
                            case 5: this.numWERPHits = 9; break;
                            case 6: this.numWERPHits = 11; break;
                        }
                        break;

                    // 51+
                    default:
                        // Every count above 50 ends up here; a count of zero or below cannot,
                        // because the enclosing test has already excluded it.
                        switch (roll)
                        {
                            case 1: this.numWERPHits = 8; break;
                            case 2: this.numWERPHits = 10; break;
                            case 3: this.numWERPHits = 12; break;
                            case 4: this.numWERPHits = 14; break;
                            case 5: this.numWERPHits = 15; break;
                            case 6: this.numWERPHits = 16; break;
                        }
                        break;
                }
            }
            
            // display the results
            this.numberOfASWLabel.Text = this.ASWLevel.ToString();
            // The labels are rewritten even when one or both phases were skipped, so zero hits
            // appear as 0.
            this.numUBoatsFiredUponLabel.Text = this.numUBoats.ToString();
            this.numUBoatsLeftLabel.Text = (this.numUBoats - this.numASWHits).ToString();
            this.numUBoatsFiringLabel.Text = (this.numUBoats - this.numASWHits).ToString();
            this.numUKWERPSLabel.Text = this.numUKWERPs.ToString();
            this.numUKWERPSLeftLabel.Text = (this.numUKWERPs - this.numWERPHits).ToString();
            this.numASWHitsLabel.Text = this.numASWHits.ToString();
            this.numUBoatHitsLabel.Text = this.numWERPHits.ToString();
        }

        // property that returns the number of UBOats lost
        public int UBoatLosses
        {
            // In the resolving constructor this is the rolled result; in the viewing constructor
            // it is simply the value passed in.
            get { return this.numASWHits; }
        }

        // property that returns the number of WERP losses
        public int WERPLosses
        {
            // This follows the same rule as UBoatLosses, with the WERP hit count in place of the
            // U-boat hits.
            get { return this.numWERPHits; }
        }

        // draw the "target" hit crosshair bitmap
        private void UBoatsFiredUponPictureBox_Paint(object sender, PaintEventArgs e)
        {
            // PictureBox raises Paint after drawing its own image, so the crosshair is stretched
            // on top of the U-boat icon and marks it as the target of the anti-submarine roll.
            e.Graphics.DrawImage(this.crossHairs, new Rectangle(0, 0, this.UBoatsFiredUponPictureBox.Width, this.UBoatsFiredUponPictureBox.Height));
        }

        // draw the "target" hit crosshair bitmap
        private void UKWERPSpictureBox_Paint(object sender, PaintEventArgs e)
        {
            // This marks the UK WERPs as the target of the U-boat attack; only these two picture
            // boxes have a Paint handler.
            e.Graphics.DrawImage(this.crossHairs, new Rectangle(0, 0, this.UKWERPSpictureBox.Width, this.UKWERPSpictureBox.Height));
        }

        private void closeButton_Click(object sender, System.EventArgs e)
        {
            // The form hides its control box, so this button is the only close control on the
            // form.
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            // base.Dispose releases the child controls added in InitializeComponent.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// This builds the title, two group boxes each holding four icon-and-number pairs, and a
        /// Close button. Every SuspendLayout and BeginInit is paired with a ResumeLayout and
        /// EndInit at the end. The text set on the labels here is overwritten by whichever
        /// constructor runs, and the hit labels use a yellow background to stand out.
        /// </summary>
        private void InitializeComponent()
        {
            this.UBoatWarfareDialogTitleLabel = new Label();
            this.ASWGroupBox = new GroupBox();
            this.numberOfASWLabel = new Label();
            this.numASWHitsLabel = new Label();
            this.numHitsPictureBox = new PictureBox();
            this.numUBoatsFiredUponLabel = new Label();
            this.UBoatsFiredUponPictureBox = new PictureBox();
            this.numUBoatsLeftLabel = new Label();
            this.UBoatsFireResultPictureBox = new PictureBox();
            this.ASWPictureBox = new PictureBox();
            this.UBoatsFireGroupBox = new GroupBox();
            this.numUBoatsFiringLabel = new Label();
            this.numUBoatHitsLabel = new Label();
            this.UBoatHitsPictureBox = new PictureBox();
            this.numUKWERPSLabel = new Label();
            this.UKWERPSpictureBox = new PictureBox();
            this.numUKWERPSLeftLabel = new Label();
            this.numUKWERPsLeftPictureBox = new PictureBox();
            this.UBoatsFiringpictureBox = new PictureBox();
            this.closeButton = new Button();
            this.ASWGroupBox.SuspendLayout();
            ((ISupportInitialize)(this.numHitsPictureBox)).BeginInit();
            ((ISupportInitialize)(this.UBoatsFiredUponPictureBox)).BeginInit();
            ((ISupportInitialize)(this.UBoatsFireResultPictureBox)).BeginInit();
            ((ISupportInitialize)(this.ASWPictureBox)).BeginInit();
            this.UBoatsFireGroupBox.SuspendLayout();
            ((ISupportInitialize)(this.UBoatHitsPictureBox)).BeginInit();
            ((ISupportInitialize)(this.UKWERPSpictureBox)).BeginInit();
            ((ISupportInitialize)(this.numUKWERPsLeftPictureBox)).BeginInit();
            ((ISupportInitialize)(this.UBoatsFiringpictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // UBoatWarfareDialogTitleLabel
            // 
            this.UBoatWarfareDialogTitleLabel.AutoSize = true;
            this.UBoatWarfareDialogTitleLabel.Font = new Font("Century Gothic", 18F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.UBoatWarfareDialogTitleLabel.Location = new Point(114, 9);
            this.UBoatWarfareDialogTitleLabel.Name = "UBoatWarfareDialogTitleLabel";
            this.UBoatWarfareDialogTitleLabel.Size = new Size(188, 28);
            this.UBoatWarfareDialogTitleLabel.TabIndex = 7;
            this.UBoatWarfareDialogTitleLabel.Text = "U-Boat Warfare";
            // 
            // ASWGroupBox
            // 
            this.ASWGroupBox.Controls.Add(this.numberOfASWLabel);
            this.ASWGroupBox.Controls.Add(this.numASWHitsLabel);
            this.ASWGroupBox.Controls.Add(this.numHitsPictureBox);
            this.ASWGroupBox.Controls.Add(this.numUBoatsFiredUponLabel);
            this.ASWGroupBox.Controls.Add(this.UBoatsFiredUponPictureBox);
            this.ASWGroupBox.Controls.Add(this.numUBoatsLeftLabel);
            this.ASWGroupBox.Controls.Add(this.UBoatsFireResultPictureBox);
            this.ASWGroupBox.Controls.Add(this.ASWPictureBox);
            this.ASWGroupBox.Location = new Point(12, 40);
            this.ASWGroupBox.Name = "ASWGroupBox";
            this.ASWGroupBox.Size = new Size(394, 79);
            this.ASWGroupBox.TabIndex = 10;
            this.ASWGroupBox.TabStop = false;
            this.ASWGroupBox.Text = "ASW Campaign";
            // 
            // numberOfASWLabel
            // 
            this.numberOfASWLabel.AutoSize = true;
            this.numberOfASWLabel.BackColor = Color.Transparent;
            this.numberOfASWLabel.Font = new Font("Century Gothic", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.numberOfASWLabel.Location = new Point(46, 32);
            this.numberOfASWLabel.Name = "numberOfASWLabel";
            this.numberOfASWLabel.Size = new Size(18, 19);
            this.numberOfASWLabel.TabIndex = 11;
            this.numberOfASWLabel.Text = "5";
            // 
            // numASWHitsLabel
            // 
            this.numASWHitsLabel.AutoSize = true;
            this.numASWHitsLabel.BackColor = Color.Yellow;
            this.numASWHitsLabel.Font = new Font("Century Gothic", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.numASWHitsLabel.Location = new Point(225, 32);
            this.numASWHitsLabel.Name = "numASWHitsLabel";
            this.numASWHitsLabel.Size = new Size(18, 19);
            this.numASWHitsLabel.TabIndex = 19;
            this.numASWHitsLabel.Text = "5";
            // 
            // numHitsPictureBox
            // 
            this.numHitsPictureBox.Image = EuropeEngulfed.NET.Properties.Resources.Hits;
            this.numHitsPictureBox.Location = new Point(207, 13);
            this.numHitsPictureBox.Name = "numHitsPictureBox";
            this.numHitsPictureBox.Size = new Size(60, 60);
            this.numHitsPictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
            this.numHitsPictureBox.TabIndex = 18;
            this.numHitsPictureBox.TabStop = false;
            // 
            // numUBoatsFiredUponLabel
            // 
            this.numUBoatsFiredUponLabel.AutoSize = true;
            this.numUBoatsFiredUponLabel.BackColor = Color.Transparent;
            this.numUBoatsFiredUponLabel.Font = new Font("Century Gothic", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.numUBoatsFiredUponLabel.Location = new Point(117, 32);
            this.numUBoatsFiredUponLabel.Name = "numUBoatsFiredUponLabel";
            this.numUBoatsFiredUponLabel.Size = new Size(18, 19);
            this.numUBoatsFiredUponLabel.TabIndex = 13;
            this.numUBoatsFiredUponLabel.Text = "5";
            // 
            // UBoatsFiredUponPictureBox
            // 
            this.UBoatsFiredUponPictureBox.Image = EuropeEngulfed.NET.Properties.Resources.GermanUBoatPoints;
            this.UBoatsFiredUponPictureBox.Location = new Point(85, 13);
            this.UBoatsFiredUponPictureBox.Name = "UBoatsFiredUponPictureBox";
            this.UBoatsFiredUponPictureBox.Size = new Size(60, 60);
            this.UBoatsFiredUponPictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
            this.UBoatsFiredUponPictureBox.TabIndex = 12;
            this.UBoatsFiredUponPictureBox.TabStop = false;
            this.UBoatsFiredUponPictureBox.Paint += new PaintEventHandler(this.UBoatsFiredUponPictureBox_Paint);
            // 
            // numUBoatsLeftLabel
            // 
            this.numUBoatsLeftLabel.AutoSize = true;
            this.numUBoatsLeftLabel.BackColor = Color.Transparent;
            this.numUBoatsLeftLabel.Font = new Font("Century Gothic", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.numUBoatsLeftLabel.Location = new Point(351, 32);
            this.numUBoatsLeftLabel.Name = "numUBoatsLeftLabel";
            this.numUBoatsLeftLabel.Size = new Size(18, 19);
            this.numUBoatsLeftLabel.TabIndex = 15;
            this.numUBoatsLeftLabel.Text = "5";
            // 
            // UBoatsFireResultPictureBox
            // 
            this.UBoatsFireResultPictureBox.Image = EuropeEngulfed.NET.Properties.Resources.GermanUBoatPoints;
            this.UBoatsFireResultPictureBox.Location = new Point(318, 13);
            this.UBoatsFireResultPictureBox.Name = "UBoatsFireResultPictureBox";
            this.UBoatsFireResultPictureBox.Size = new Size(60, 60);
            this.UBoatsFireResultPictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
            this.UBoatsFireResultPictureBox.TabIndex = 14;
            this.UBoatsFireResultPictureBox.TabStop = false;
            // 
            // ASWPictureBox
            // 
            this.ASWPictureBox.Image = EuropeEngulfed.NET.Properties.Resources.BritishASWLevel;
            this.ASWPictureBox.Location = new Point(13, 13);
            this.ASWPictureBox.Name = "ASWPictureBox";
            this.ASWPictureBox.Size = new Size(60, 60);
            this.ASWPictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
            this.ASWPictureBox.TabIndex = 10;
            this.ASWPictureBox.TabStop = false;
            // 
            // UBoatsFireGroupBox
            // 
            this.UBoatsFireGroupBox.Controls.Add(this.numUBoatsFiringLabel);
            this.UBoatsFireGroupBox.Controls.Add(this.numUBoatHitsLabel);
            this.UBoatsFireGroupBox.Controls.Add(this.UBoatHitsPictureBox);
            this.UBoatsFireGroupBox.Controls.Add(this.numUKWERPSLabel);
            this.UBoatsFireGroupBox.Controls.Add(this.UKWERPSpictureBox);
            this.UBoatsFireGroupBox.Controls.Add(this.numUKWERPSLeftLabel);
            this.UBoatsFireGroupBox.Controls.Add(this.numUKWERPsLeftPictureBox);
            this.UBoatsFireGroupBox.Controls.Add(this.UBoatsFiringpictureBox);
            this.UBoatsFireGroupBox.Location = new Point(12, 125);
            this.UBoatsFireGroupBox.Name = "UBoatsFireGroupBox";
            this.UBoatsFireGroupBox.Size = new Size(394, 79);
            this.UBoatsFireGroupBox.TabIndex = 11;
            this.UBoatsFireGroupBox.TabStop = false;
            this.UBoatsFireGroupBox.Text = "U-Boats Strategic Attack";
            // 
            // numUBoatsFiringLabel
            // 
            this.numUBoatsFiringLabel.AutoSize = true;
            this.numUBoatsFiringLabel.BackColor = Color.Transparent;
            this.numUBoatsFiringLabel.Font = new Font("Century Gothic", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.numUBoatsFiringLabel.Location = new Point(46, 32);
            this.numUBoatsFiringLabel.Name = "numUBoatsFiringLabel";
            this.numUBoatsFiringLabel.Size = new Size(18, 19);
            this.numUBoatsFiringLabel.TabIndex = 11;
            this.numUBoatsFiringLabel.Text = "5";
            // 
            // numUBoatHitsLabel
            // 
            this.numUBoatHitsLabel.AutoSize = true;
            this.numUBoatHitsLabel.BackColor = Color.Yellow;
            this.numUBoatHitsLabel.Font = new Font("Century Gothic", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.numUBoatHitsLabel.Location = new Point(225, 32);
            this.numUBoatHitsLabel.Name = "numUBoatHitsLabel";
            this.numUBoatHitsLabel.Size = new Size(18, 19);
            this.numUBoatHitsLabel.TabIndex = 19;
            this.numUBoatHitsLabel.Text = "5";
            // 
            // UBoatHitsPictureBox
            // 
            this.UBoatHitsPictureBox.Image = EuropeEngulfed.NET.Properties.Resources.Hits;
            this.UBoatHitsPictureBox.Location = new Point(207, 13);
            this.UBoatHitsPictureBox.Name = "UBoatHitsPictureBox";
            this.UBoatHitsPictureBox.Size = new Size(60, 60);
            this.UBoatHitsPictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
            this.UBoatHitsPictureBox.TabIndex = 18;
            this.UBoatHitsPictureBox.TabStop = false;
            // 
            // numUKWERPSLabel
            // 
            this.numUKWERPSLabel.AutoSize = true;
            this.numUKWERPSLabel.BackColor = Color.Transparent;
            this.numUKWERPSLabel.Font = new Font("Century Gothic", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.numUKWERPSLabel.Location = new Point(107, 32);
            this.numUKWERPSLabel.Name = "numUKWERPSLabel";
            this.numUKWERPSLabel.Size = new Size(18, 19);
            this.numUKWERPSLabel.TabIndex = 13;
            this.numUKWERPSLabel.Text = "5";
            // 
            // UKWERPSpictureBox
            // 
            this.UKWERPSpictureBox.Image = EuropeEngulfed.NET.Properties.Resources.Industry;
            this.UKWERPSpictureBox.Location = new Point(85, 13);
            this.UKWERPSpictureBox.Name = "UKWERPSpictureBox";
            this.UKWERPSpictureBox.Size = new Size(60, 60);
            this.UKWERPSpictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
            this.UKWERPSpictureBox.TabIndex = 12;
            this.UKWERPSpictureBox.TabStop = false;
            this.UKWERPSpictureBox.Paint += new PaintEventHandler(this.UKWERPSpictureBox_Paint);
            // 
            // numUKWERPSLeftLabel
            // 
            this.numUKWERPSLeftLabel.AutoSize = true;
            this.numUKWERPSLeftLabel.BackColor = Color.Transparent;
            this.numUKWERPSLeftLabel.Font = new Font("Century Gothic", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.numUKWERPSLeftLabel.Location = new Point(340, 32);
            this.numUKWERPSLeftLabel.Name = "numUKWERPSLeftLabel";
            this.numUKWERPSLeftLabel.Size = new Size(18, 19);
            this.numUKWERPSLeftLabel.TabIndex = 15;
            this.numUKWERPSLeftLabel.Text = "5";
            // 
            // numUKWERPsLeftPictureBox
            // 
            this.numUKWERPsLeftPictureBox.Image = EuropeEngulfed.NET.Properties.Resources.Industry;
            this.numUKWERPsLeftPictureBox.Location = new Point(318, 13);
            this.numUKWERPsLeftPictureBox.Name = "numUKWERPsLeftPictureBox";
            this.numUKWERPsLeftPictureBox.Size = new Size(60, 60);
            this.numUKWERPsLeftPictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
            this.numUKWERPsLeftPictureBox.TabIndex = 14;
            this.numUKWERPsLeftPictureBox.TabStop = false;
            // 
            // UBoatsFiringpictureBox
            // 
            this.UBoatsFiringpictureBox.Image = EuropeEngulfed.NET.Properties.Resources.GermanUBoatPoints;
            this.UBoatsFiringpictureBox.Location = new Point(13, 13);
            this.UBoatsFiringpictureBox.Name = "UBoatsFiringpictureBox";
            this.UBoatsFiringpictureBox.Size = new Size(60, 60);
            this.UBoatsFiringpictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
            this.UBoatsFiringpictureBox.TabIndex = 10;
            this.UBoatsFiringpictureBox.TabStop = false;
            // 
            // closeButton
            // 
            this.closeButton.FlatStyle = FlatStyle.Flat;
            this.closeButton.Font = new Font("Century Gothic", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.closeButton.Location = new Point(184, 210);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new Size(48, 28);
            this.closeButton.TabIndex = 22;
            this.closeButton.Text = "Close";
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // StrategicUBoatWarfareDialog
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.ControlDarkDark;
            this.ClientSize = new Size(416, 244);
            this.ControlBox = false;
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.UBoatsFireGroupBox);
            this.Controls.Add(this.ASWGroupBox);
            this.Controls.Add(this.UBoatWarfareDialogTitleLabel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "StrategicUBoatWarfareDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ASWGroupBox.ResumeLayout(false);
            this.ASWGroupBox.PerformLayout();
            ((ISupportInitialize)(this.numHitsPictureBox)).EndInit();
            ((ISupportInitialize)(this.UBoatsFiredUponPictureBox)).EndInit();
            ((ISupportInitialize)(this.UBoatsFireResultPictureBox)).EndInit();
            ((ISupportInitialize)(this.ASWPictureBox)).EndInit();
            this.UBoatsFireGroupBox.ResumeLayout(false);
            this.UBoatsFireGroupBox.PerformLayout();
            ((ISupportInitialize)(this.UBoatHitsPictureBox)).EndInit();
            ((ISupportInitialize)(this.UKWERPSpictureBox)).EndInit();
            ((ISupportInitialize)(this.numUKWERPsLeftPictureBox)).EndInit();
            ((ISupportInitialize)(this.UBoatsFiringpictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
