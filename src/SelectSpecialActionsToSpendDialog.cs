/*
 * Builds a form with one row per country in the given dictionary, each row being a scroll bar from
 * zero to that country's available special actions plus a label echoing its value, with the
 * country's special action icon painted above. The constructor lays rows out at a fixed pitch and
 * moves the OK button below the last one, and Paint steps by the same pitch so icons line up with
 * their bars. OK closes the form only when some bar is above zero, and GetSpecialActionsSelections
 * then reports the nonzero choices per country.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EuropeEngulfed.NET
{
    class SelectSpecialActionsToSpendDialog : Form
    {
        private System.Windows.Forms.Button OkButton;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


        private void InitializeComponent()
        {
            this.OkButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // OkButton
            // 
            this.OkButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.OkButton.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.OkButton.Location = new System.Drawing.Point(31, 109);
            this.OkButton.Name = "OkButton";
            this.OkButton.Size = new System.Drawing.Size(70, 25);
            this.OkButton.TabIndex = 35;
            this.OkButton.Text = "OK";
            this.OkButton.UseVisualStyleBackColor = true;
            // 
            // SelectSpecialActionsToSpendDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.ClientSize = new System.Drawing.Size(208, 146);
            this.ControlBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectSpecialActionsToSpendDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Select Special Actions To Spend";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.SelectSpecialActionsToSpendDialog_Paint);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Spacing in pixels above each icon, between icon and scroll bar, and below the last bar
        /// before the OK button.
        /// </summary>
        private const int GAP = 10;
        private System.ComponentModel.IContainer components = null;

        private Dictionary<MapInfo.CountryID, HScrollBar> specialActionSelections;
        private Dictionary<MapInfo.CountryID, int> specialActionsAvailableToSpend;
        /// <summary>
        /// Lets the single shared ValueChanged handler find the label beside whichever bar raised
        /// the event.
        /// </summary>
        private Dictionary<HScrollBar, Label> labels;

        private int lineHeight = 0;
        public SelectSpecialActionsToSpendDialog(Dictionary<MapInfo.CountryID, int> specialActionsAvailableToSpend)
            : base()
        {
            int numControls = 0;

            // Row pitch is gap, icon height, gap, then the 20-pixel bar; an icon 30 high would
            // give rows 70 apart.
            lineHeight = GAP + EEGraphics.BritishSAs.Size.Height + GAP + 20;

            // The first bar sits just below the first icon, which Paint draws from y = GAP; with a
            // 30-high icon the bar lands at y = 50.
            int childLoc = GAP + EEGraphics.BritishSAs.Size.Height + GAP;
            // Creates OkButton, which the code after the loop moves and wires up, so this call
            // must come before that.
            InitializeComponent();
            this.specialActionsAvailableToSpend = specialActionsAvailableToSpend;

            //Add controls for each of the passed in Special Actions
            specialActionSelections = new Dictionary<MapInfo.CountryID, HScrollBar>();
            labels = new Dictionary<HScrollBar, Label>();
            HScrollBar scrollBar;
            Label numSAs;
            foreach (MapInfo.CountryID c in specialActionsAvailableToSpend.Keys)
            {
                //Create the scroll bar
                scrollBar = new HScrollBar();
                numSAs = new Label();
                scrollBar.Location = new Point(36, childLoc);
                scrollBar.Name = "hScrollBar" + Enum.GetName(c.GetType(), c);
                scrollBar.Size = new Size(100, 20);
                scrollBar.TabIndex = numControls++;
                scrollBar.Minimum = 0;
                // With LargeChange at 1 the bar can reach this maximum, so the choice runs from
                // zero up to every available action.
                scrollBar.Maximum = specialActionsAvailableToSpend[c];
                scrollBar.SmallChange = 1;
                scrollBar.LargeChange = 1;
                scrollBar.ValueChanged += new EventHandler(countryScrollBar_ValueChanged);
                this.Controls.Add(scrollBar);
                specialActionSelections.Add(c, scrollBar);

                //Create the numSpecialActions label field
                numSAs.AutoSize = true;
                numSAs.Font = new Font("Century Gothic", 14.25F, FontStyle.Bold);
                numSAs.Location = new Point(140, childLoc);
                numSAs.Name = "numSpecialActions";
                numSAs.Size = new Size(21, 23);
                numSAs.TabIndex = 37;
                numSAs.Text = "0";
                this.Controls.Add(numSAs);
                labels.Add(scrollBar, numSAs);

                childLoc += lineHeight;
            }
            // With an empty dictionary childLoc ends at -20 and the OK button lands at y = 10;
            // otherwise the button sits GAP below the last 20-high bar.
            childLoc -= lineHeight; //Move back to last Hscrollbar location
            
            //Set the OK Button handler
            OkButton.Click += new EventHandler(OkButton_Click);

            //Move the OKButton under all the controls
            OkButton.Location = new Point(OkButton.Location.X, (childLoc + GAP + 20));
            //Add the OKButton to the control list
            this.Controls.Add(OkButton);
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            //Shut down the Form if at least one of the specialActionSelections has an assigned value
            bool atLeastOneSpecialActionSelected = false;
            foreach(MapInfo.CountryID c in specialActionSelections.Keys)
            {
                // Any single bar above zero is enough; otherwise the form stays open and a message
                // is shown.
                if(specialActionSelections[c].Value > 0)
                    atLeastOneSpecialActionSelected = true;
            }
            if(atLeastOneSpecialActionSelected)
            {
                this.Close();
            }
            else
            {
                //Throw up a MessageBox
                MessageBox.Show(this, "You must select at least one special action", "Reinforce Battle", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void countryScrollBar_ValueChanged(object sender, EventArgs e)
        {
            //Set the label next to the scrollbar
            labels[(HScrollBar)sender].Text = ((HScrollBar)sender).Value.ToString();
        }

        private void SelectSpecialActionsToSpendDialog_Paint(object sender, PaintEventArgs e)
        {
            // Walks the same dictionary as the constructor, stepping by lineHeight, and centres
            // each icon so its top-left corner falls at (36, childLoc), directly above its bar.
            int childLoc = GAP;
            foreach (MapInfo.CountryID c in specialActionsAvailableToSpend.Keys)
            {
                PlayingPieceGraphics.PaintSpecialActions(e.Graphics, c, new Point(36 + EEGraphics.BritishSAs.Width / 2, childLoc + EEGraphics.BritishSAs.Height / 2));
                childLoc += lineHeight;
            }
        }

        public Dictionary<MapInfo.CountryID, int> GetSpecialActionsSelections()
        {
            // Countries left at zero are omitted, so the result holds only countries the player
            // actually chose to spend from.
            Dictionary<MapInfo.CountryID, int> unSelectedSAs = new Dictionary<MapInfo.CountryID,int>();
            foreach(MapInfo.CountryID c in specialActionSelections.Keys)
            {
                if(specialActionSelections[c].Value > 0)
                    unSelectedSAs.Add(c, specialActionSelections[c].Value);
            }
            return unSelectedSAs;
        }
    }
}
