/*
 * Runs one V-weapon strategic attack as a modal dialog and reports the outcome back to the caller.
 * The first constructor takes the V1 and V2 stocks, fighter count, flak level, WERPs and a shared
 * random source, and lets the user pick how many of each weapon to launch using two scroll bars.
 * The attack button then resolves the stages in order: fighters against launched V1s, flak against
 * the survivors, surviving V1s against WERPs, then V2s against the WERPs left after V1 hits. The
 * read-only properties expose the results once the dialog closes. The second constructor only
 * redisplays a recorded outcome.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace EuropeEngulfed.NET
{
    public class VWeaponStrategicWarfareDialog : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label VWeaponWarfareDialogTitleLabel;
        private System.Windows.Forms.GroupBox V1sFiringGroupBox;
        private System.Windows.Forms.Label numV1sFiringLabel;
        private System.Windows.Forms.Label numV1HitsLabel;
        private System.Windows.Forms.PictureBox V1HitsPictureBox;
        private System.Windows.Forms.Label numWERPsFiredUponByV1sLabel;
        private System.Windows.Forms.PictureBox WERPsFiredUponByV1sPictureBox;
        private System.Windows.Forms.PictureBox V1FiringOnWERPsPictureBox;
        private System.Windows.Forms.GroupBox V2sFiringGroupBox;
        private System.Windows.Forms.Label numV2sLaunchedLabel;
        private System.Windows.Forms.Label numV2HitsLabel;
        private System.Windows.Forms.PictureBox V2HitsPictureBox;
        private System.Windows.Forms.Label numWERPsFiredUponByV2sLabel;
        private System.Windows.Forms.PictureBox WERPsFiredUponByV2sPictureBox;
        private System.Windows.Forms.Label numWERPsLeftAfterV2Label;
        private System.Windows.Forms.PictureBox WERPsLeftAfterV2PictureBox;
        private System.Windows.Forms.PictureBox V2FiringOnWERPsPictureBox;
        private System.Windows.Forms.Button closeButton;
        /// <summary>
        /// Inputs copied from the first constructor. The click handler reads them and never changes
        /// them.
        /// </summary>
        private int numTotalV1s;
        private int numTotalV2s;
        private int numFigthers;
        private int flakLevel;
        private int WERPs;
        /// <summary>
        /// Results gathered by the attack button click and returned through the properties. They
        /// start at zero, and each is only ever incremented, so the click is meant to run once per
        /// dialog.
        /// </summary>
        private int numV1sLaunched = 0;
        private int numV2sLaunched = 0;
        private int numV1sShotDownByFighters = 0;
        private int numV1sShotDownByFlak = 0;
        private int numWERPsShotDownByV1s = 0;
        private int numWERPsShotDownByV2s = 0;

        /// <summary>
        /// Random source supplied by the caller. Every die roll uses r.Next(6) + 1, which gives 1
        /// to 6. The second constructor never assigns it.
        /// </summary>
        private System.Random r;
        private System.Windows.Forms.Button doVWeaponAttackButton;
        private System.Windows.Forms.Label numV1AfterFiringLabel;
        private System.Windows.Forms.PictureBox V1AfterFiringPictureBox;
        private System.Windows.Forms.Label numV2AfterFiringLabel;
        private System.Windows.Forms.PictureBox V2AfterFiringPictureBox;
        private System.Windows.Forms.Label numV1LeftOverAfterFlakFireLabel;
        private System.Windows.Forms.PictureBox V1LeftOverAfterFlakFirePictureBox;
        private System.Windows.Forms.Label numFlakLabel;
        private System.Windows.Forms.Label numFlakHitsLabel;
        private System.Windows.Forms.PictureBox flakHitsPictureBox;
        private System.Windows.Forms.Label numV1FiredUponByFlakLabel;
        private System.Windows.Forms.PictureBox V1FiredOnByFlakPictureBox;
        private System.Windows.Forms.PictureBox flakPictureBox;
        private System.Windows.Forms.GroupBox V1FiredUponByFlakGroupBox;
        private System.Windows.Forms.GroupBox V1FireUponByFigthersGroupBox;
        private System.Windows.Forms.Label numV1LeftAfterFighterHitsLabel;
        private System.Windows.Forms.PictureBox V1LeftAfterFighterHitsPictureBox;
        private System.Windows.Forms.Label numFighterLabel;
        private System.Windows.Forms.Label numFighterHitsLabel;
        private System.Windows.Forms.PictureBox fighterHitsPictureBox;
        private System.Windows.Forms.Label numV1FiredUponByFightersLabel;
        private System.Windows.Forms.PictureBox V1FiredUponByFightersPictureBox;
        private System.Windows.Forms.PictureBox fighterPictureBox;
        private System.Windows.Forms.Label numWERPsLeftAfterV1Label;
        private System.Windows.Forms.PictureBox WERPsLeftAfterV1PictureBox;
        private System.Windows.Forms.HScrollBar V2sLaunchedhScrollBar;
        private System.Windows.Forms.HScrollBar V1sLaunchedhScrollBar;
        private System.Windows.Forms.Label numV2sNotLaunchedLabel;
        private System.Windows.Forms.Label numV1sNotLaunchedLabel;
        private System.Windows.Forms.Button eyeButton;
        private System.Windows.Forms.Label V1sLeftInStockLabel;
        private System.Windows.Forms.Label V2sLeftInStockLabel;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Sets up the interactive dialog. Fields must be assigned before the scroll bars' Value is
        /// set, because that fires the ValueChanged handlers, and they read numTotalV1s and
        /// numTotalV2s to enforce the minimum launch.
        /// </summary>
        public VWeaponStrategicWarfareDialog(int numTotalV1s, int numTotalV2s, int numFigthers, int flakLevel, int WERPs, System.Random r)
        {
            InitializeComponent();

            this.numTotalV1s = numTotalV1s;
            this.numTotalV2s = numTotalV2s;
            this.numFigthers = numFigthers;
            this.flakLevel = flakLevel;
            this.WERPs = WERPs;
            this.r = r;

            // Close is the only button that returns OK, so keeping it disabled until the attack
            // resolves means OK always comes with rolled results.
            closeButton.Enabled = false;

            // Result widgets stay hidden until doVWeaponAttackButton_Click shows them, so no
            // designer placeholder numbers appear before the attack.
            V1FiredUponByFlakGroupBox.Visible = false;
            V1sFiringGroupBox.Visible = false;
            V1FiredUponByFightersPictureBox.Visible = false;
            numV1FiredUponByFightersLabel.Visible = false;
            fighterHitsPictureBox.Visible = false;
            numFighterHitsLabel.Visible = false;
            V1LeftAfterFighterHitsPictureBox.Visible = false;
            numV1LeftAfterFighterHitsLabel.Visible = false;

            WERPsFiredUponByV2sPictureBox.Visible = false;
            numWERPsFiredUponByV2sLabel.Visible = false;
            V2HitsPictureBox.Visible = false;
            V2AfterFiringPictureBox.Visible = false;
            numV2AfterFiringLabel.Visible = false;
            WERPsLeftAfterV2PictureBox.Visible = false;
            numWERPsLeftAfterV2Label.Visible = false;
            numV2HitsLabel.Visible = false;

            numFighterLabel.Text = numFigthers.ToString();
            numFlakLabel.Text = flakLevel.ToString();
            numWERPsFiredUponByV1sLabel.Text = WERPs.ToString();

            // With no V1s the fighter group stays hidden, and the click handler skips every V1
            // stage on the same test.
            if ( numTotalV1s > 0 )
            {
                V1sLaunchedhScrollBar.Minimum = 0;
                V1sLaunchedhScrollBar.Maximum = numTotalV1s;
                // The default launch is half the stock rounded up, which is also the floor the
                // ValueChanged handler enforces; for 5 V1s, Ceiling(2.5) = 3. Setting Value fires
                // the handler, which already stores numV1sLaunched. The next line repeats that
                // assignment.
                V1sLaunchedhScrollBar.Value = (int) System.Math.Ceiling( numTotalV1s / 2.0 );
                numV1sLaunched = V1sLaunchedhScrollBar.Value;
                numV1FiredUponByFightersLabel.Text = V1sLaunchedhScrollBar.Value.ToString();
                numV1sNotLaunchedLabel.Text = ( numTotalV1s - V1sLaunchedhScrollBar.Value ).ToString();

                V1FireUponByFigthersGroupBox.Visible = true;
                V1FiredUponByFightersPictureBox.Visible = true;
                numV1FiredUponByFightersLabel.Visible = true;
            }
            else
                V1FireUponByFigthersGroupBox.Visible = false;

            // Mirrors the V1 setup. With no V2s the whole V2 group is hidden and the V2 stage of
            // the click is skipped.
            if ( numTotalV2s > 0 )
            {
                V2sLaunchedhScrollBar.Minimum = 0;
                V2sLaunchedhScrollBar.Maximum = numTotalV2s;
                V2sLaunchedhScrollBar.Value = (int) System.Math.Ceiling( numTotalV2s / 2.0 );
                numV2sLaunched = V2sLaunchedhScrollBar.Value;
                numV2sLaunchedLabel.Text = V2sLaunchedhScrollBar.Value.ToString();
                numV2sNotLaunchedLabel.Text = ( numTotalV2s - V2sLaunchedhScrollBar.Value ).ToString();

                V2sFiringGroupBox.Visible = true;
            }
            else
                V2sFiringGroupBox.Visible = false;
        }

        /// <summary>
        /// Rebuilds a finished attack from recorded numbers, for display only. The attack button is
        /// hidden, and both scroll bars are disabled after being set to the recorded launch counts.
        /// Every "left over" figure is clamped at zero, so a stage whose hits exceed its targets
        /// shows 0 rather than a negative number.
        /// </summary>
        public VWeaponStrategicWarfareDialog(int numTotalV1s, int numTotalV2s, int numFigthers, int flakLevel, int WERPs, int numV1sLaunched, int numV2sLaunched, int NumV1sShotDownByFighters, int NumV1sShotDownByFlak, int numWERPsShotDownByV1s, int numWERPsShotDownByV2s)
        {
            InitializeComponent();

            doVWeaponAttackButton.Visible = false;

            if ( numV1sLaunched > 0 )
            {
                V1FireUponByFigthersGroupBox.Visible = true;
                V1sLaunchedhScrollBar.Minimum = 0;
                V1sLaunchedhScrollBar.Maximum = numTotalV1s;
                V1sLaunchedhScrollBar.Value = numV1sLaunched;
                V1sLaunchedhScrollBar.Enabled = false;
                numFighterLabel.Text = numFigthers.ToString();
                numV1FiredUponByFightersLabel.Text = V1sLaunchedhScrollBar.Value.ToString();
                numV1sNotLaunchedLabel.Text = (numTotalV1s - V1sLaunchedhScrollBar.Value).ToString();
                numFighterHitsLabel.Text = NumV1sShotDownByFighters.ToString();
                if ( numV1sLaunched - NumV1sShotDownByFighters > 0 )
                    numV1LeftAfterFighterHitsLabel.Text = (numV1sLaunched - NumV1sShotDownByFighters).ToString();
                else
                    numV1LeftAfterFighterHitsLabel.Text = "0";

                // The flak and V1-attack groups appear only when their stage had something to act
                // on. If fighters downed every launched V1, only the fighter group is shown.
                if ( numV1sLaunched - NumV1sShotDownByFighters > 0 )
                {
                    V1FiredUponByFlakGroupBox.Visible = true;
                    numFlakLabel.Text = flakLevel.ToString();
                    if ( numV1sLaunched - NumV1sShotDownByFighters > 0 )
                        numV1FiredUponByFlakLabel.Text = (numV1sLaunched - NumV1sShotDownByFighters).ToString();
                    else
                        numV1FiredUponByFlakLabel.Text = "0";
                    
                    numFlakHitsLabel.Text = NumV1sShotDownByFlak.ToString();
                    if ( numV1sLaunched - NumV1sShotDownByFighters - NumV1sShotDownByFlak > 0 )
                        numV1LeftOverAfterFlakFireLabel.Text = (numV1sLaunched - NumV1sShotDownByFighters - NumV1sShotDownByFlak).ToString();
                    else
                        numV1LeftOverAfterFlakFireLabel.Text = "0";
                    
                    if ( numV1sLaunched - NumV1sShotDownByFighters - NumV1sShotDownByFlak > 0 )
                    {
                        V1sFiringGroupBox.Visible = true;
                        numV1sFiringLabel.Text = (numV1sLaunched - NumV1sShotDownByFighters - NumV1sShotDownByFlak).ToString();
                        numWERPsFiredUponByV1sLabel.Text = WERPs.ToString();
                        numV1HitsLabel.Text = numWERPsShotDownByV1s.ToString();
                        numV1AfterFiringLabel.Text = "0";
                        if ( WERPs - numWERPsShotDownByV1s > 0 )
                            numWERPsLeftAfterV1Label.Text = (WERPs - numWERPsShotDownByV1s).ToString();
                        else
                            numWERPsLeftAfterV1Label.Text = "0";
                    }
                }
            }

            // The V2 display does not depend on the V1 stages. The WERPs shown as targeted by V2s
            // are those left after V1 hits, clamped at zero.
            if ( numV2sLaunched > 0 )
            {
                V2sFiringGroupBox.Visible = true;
                V2sLaunchedhScrollBar.Minimum = 0;
                V2sLaunchedhScrollBar.Maximum = numTotalV2s;
                V2sLaunchedhScrollBar.Value = numV2sLaunched;
                V2sLaunchedhScrollBar.Enabled = false;
                numV2sNotLaunchedLabel.Text = (numTotalV2s - V2sLaunchedhScrollBar.Value).ToString();
                numV2sLaunchedLabel.Text = numV2sLaunched.ToString();
                if ( WERPs - numWERPsShotDownByV1s > 0 )
                    numWERPsFiredUponByV2sLabel.Text = (WERPs - numWERPsShotDownByV1s).ToString();
                else
                    numWERPsFiredUponByV2sLabel.Text = "0";
                numV2HitsLabel.Text = numWERPsShotDownByV2s.ToString();
                numV2AfterFiringLabel.Text = "0";
                if ( WERPs - numWERPsShotDownByV1s - numWERPsShotDownByV2s > 0 )
                    numWERPsLeftAfterV2Label.Text = (WERPs - numWERPsShotDownByV1s - numWERPsShotDownByV2s).ToString();
                else
                    numWERPsLeftAfterV2Label.Text = "0";
            }
        }

        /// <summary>
        /// Launch counts chosen with the scroll bars. The ValueChanged handlers keep these in step
        /// with each bar.
        /// </summary>
        public int V1sLaunched
        {
            get
            {
                return numV1sLaunched;
            }
        }

        public int V2sLaunched
        {
            get
            {
                return numV2sLaunched;
            }
        }

        public int V1sDestroyed
        {
            get
            {
                return numV1sLaunched;
            }
        }

        public int V2sDestroyed
        {
            get
            {
                return numV2sLaunched;
            }
        }

        /// <summary>
        /// Sum of the per-V1 WERP rolls in the V1 firing stage (0, 1 or 2 per V1).
        /// </summary>
        public int V1WERPHits
        {
            get
            {
                return numWERPsShotDownByV1s;
            }
        }

        /// <summary>
        /// Sum of the per-V2 WERP rolls (0, 1 or 2 per V2).
        /// </summary>
        public int V2WERPHits
        {
            get
            {
                return numWERPsShotDownByV2s;
            }
        }

        /// <summary>
        /// Fighter hits, capped at the number of V1s launched.
        /// </summary>
        public int NumV1sShotDownByFighters
        {
            get
            {
                return numV1sShotDownByFighters;
            }
        }

        public int NumV1sShotDownByFlak
        {
            get
            {
                return numV1sShotDownByFlak;
            }
        }

        /// <summary>
        /// Keeps the V1 launch count at or above half the stock, rounded up. Setting Value inside
        /// the handler raises ValueChanged again, but on that second pass the value already meets
        /// the floor, so it does not recurse further. The scroll bar's LargeChange of 1 lets the
        /// thumb reach Maximum, so launching the full stock is possible.
        /// </summary>
        private void V1sLaunchedhScrollBar_ValueChanged(object sender, System.EventArgs e)
        {
            if ( V1sLaunchedhScrollBar.Value < (int) System.Math.Ceiling( numTotalV1s / 2.0 ) )
                V1sLaunchedhScrollBar.Value = (int) System.Math.Ceiling( numTotalV1s / 2.0 );

            numV1FiredUponByFightersLabel.Text = V1sLaunchedhScrollBar.Value.ToString();
            numV1sNotLaunchedLabel.Text = ( numTotalV1s - V1sLaunchedhScrollBar.Value ).ToString();
            numV1sLaunched = V1sLaunchedhScrollBar.Value;
        }

        /// <summary>
        /// Same floor and label updates as the V1 handler, applied to V2s. numV2sLaunched set here
        /// is the count the V2 firing loop iterates over.
        /// </summary>
        private void V2sLaunchedhScrollBar_ValueChanged(object sender, System.EventArgs e)
        {
            if ( V2sLaunchedhScrollBar.Value < (int) System.Math.Ceiling( numTotalV2s / 2.0 ) )
                V2sLaunchedhScrollBar.Value = (int) System.Math.Ceiling( numTotalV2s / 2.0 );

            numV2sLaunchedLabel.Text = V2sLaunchedhScrollBar.Value.ToString();
            numV2sNotLaunchedLabel.Text = ( numTotalV2s - V2sLaunchedhScrollBar.Value ).ToString();
            numV2sLaunched = V2sLaunchedhScrollBar.Value;
        }

        /// <summary>
        /// Resolves the whole attack in one pass and then locks the dialog. Close is enabled, and
        /// both the attack button and the scroll bars are disabled, so the results cannot be
        /// re-rolled or the launch counts changed afterwards.
        /// </summary>
        private void doVWeaponAttackButton_Click(object sender, System.EventArgs e)
        {
            int I;

            if ( numTotalV1s > 0 )
            {
                fighterPictureBox.Visible = true;
                numFighterLabel.Visible = true;
                numFighterHitsLabel.Visible = true;
                fighterHitsPictureBox.Visible = true;
                numV1LeftAfterFighterHitsLabel.Visible = true;
                V1LeftAfterFighterHitsPictureBox.Visible = true;
                V1sLaunchedhScrollBar.Enabled = false;

                // Each fighter rolls once and hits on 5 or 6, a one-in-three chance. The loop
                // stops early once hits reach the launched count, and the total is clamped to it.
                // For example, 4 fighters against 2 V1s never report more than 2 hits.
                for (I = 0; I < numFigthers; I++ )
                {
                    switch ( r.Next(6) + 1 )
                    {
                        case 1:
                        case 2:
                        case 3:
                        case 4:
                            //Nothing
                            break;
                        case 5:
                        case 6:
                            numV1sShotDownByFighters++;
                            break;
                    }

                    if ( numV1sShotDownByFighters >= V1sLaunchedhScrollBar.Value )
                    {
                        numV1sShotDownByFighters = V1sLaunchedhScrollBar.Value;
                        break;
                    }
                }

                numFighterHitsLabel.Text = numV1sShotDownByFighters.ToString();
                numV1LeftAfterFighterHitsLabel.Text = (V1sLaunchedhScrollBar.Value - numV1sShotDownByFighters).ToString();

                // The flak and V1 firing stages run only if some launched V1s got past the
                // fighters. Otherwise the else branch zeroes those labels.
                if ( V1sLaunchedhScrollBar.Value - numV1sShotDownByFighters > 0 )
                {
                    V1FiredUponByFlakGroupBox.Visible = true;
                    numV1FiredUponByFlakLabel.Text = (V1sLaunchedhScrollBar.Value - numV1sShotDownByFighters).ToString();

                    int numV1sAfterFighterShootDown = (V1sLaunchedhScrollBar.Value - numV1sShotDownByFighters);

                    int numberOfFlakToFire = 0;
                    // The number of flak shots is the surviving V1s integer-divided by 5, 4, 3 or
                    // 2 for flak levels 1 to 4. Level 0 and any other value give no shots. For
                    // example, 7 survivors at level 2 give 7 / 4 = 1 shot.
                    switch ( flakLevel )
                    {
                        case 0:
                            numberOfFlakToFire = 0;
                            break;
                        case 1:
                            numberOfFlakToFire = numV1sAfterFighterShootDown / 5;
                            break;
                        case 2:
                            numberOfFlakToFire = numV1sAfterFighterShootDown / 4;
                            break;
                        case 3:
                            numberOfFlakToFire = numV1sAfterFighterShootDown / 3;
                            break;
                        case 4:
                            numberOfFlakToFire = numV1sAfterFighterShootDown / 2;
                            break;
                    }

                    // Each flak shot hits only on a 6. The loop also stops once hits reach the
                    // survivor count.
                    for (I = 0; I < numberOfFlakToFire; I++ )
                    {
                        switch ( r.Next(6) + 1 )
                        {
                            case 1:
                            case 2:
                            case 3:
                            case 4:
                            case 5:
                                //Nothing
                                break;
                            case 6:
                                numV1sShotDownByFlak++;
                                break;
                        }

                        if ( numV1sShotDownByFlak >= numV1sAfterFighterShootDown )
                        {
                            break;
                        }
                    }

                    numFlakHitsLabel.Text = numV1sShotDownByFlak.ToString();
                    numV1LeftOverAfterFlakFireLabel.Text = ( numV1sAfterFighterShootDown - numV1sShotDownByFlak ).ToString();

                    if ( numV1sAfterFighterShootDown - numV1sShotDownByFlak > 0 )
                    {
                        V1sFiringGroupBox.Visible = true;

                        // Each V1 left after flak rolls once against WERPs: 1–2 misses, 3–4
                        // destroys one, and 5–6 destroys two. For example, three V1s rolling 2, 4
                        // and 6 give 0 + 1 + 2 = 3 hits.
                        for (I = 0; I < numV1sAfterFighterShootDown - numV1sShotDownByFlak; I++ )
                        {
                            switch ( r.Next(6) + 1 )
                            {
                                case 1:
                                case 2:
                                    //Nothing
                                    break;
                                case 3:
                                case 4:
                                    numWERPsShotDownByV1s++;
                                    break;
                                case 5:
                                case 6:
                                    numWERPsShotDownByV1s += 2;
                                    break;
                            }
                        }

                        numV1sFiringLabel.Text = (numV1sAfterFighterShootDown - numV1sShotDownByFlak).ToString();
                        numV1HitsLabel.Text = numWERPsShotDownByV1s.ToString();
                        numV1AfterFiringLabel.Text = "0";
                        numWERPsLeftAfterV1Label.Text = (WERPs - numWERPsShotDownByV1s).ToString();
                    }
                    else
                    {
                        // No V1 reached the targets, so the after-firing label shows the V1s held
                        // back (stock minus launched) instead of 0.
                        numV1sFiringLabel.Text = "0";
                        numV1HitsLabel.Text = "0";
                        numV1AfterFiringLabel.Text = (numTotalV1s - V1sLaunchedhScrollBar.Value).ToString();
                        numWERPsLeftAfterV1Label.Text = WERPs.ToString();
                    }
                }
                else
                {
                    numV1FiredUponByFlakLabel.Text = "0";
                    numFlakHitsLabel.Text = "0";
                    numV1LeftOverAfterFlakFireLabel.Text = "0";
                    numV1sFiringLabel.Text = "0";
                    numV1HitsLabel.Text = "0";
                    numV1AfterFiringLabel.Text = (numTotalV1s - V1sLaunchedhScrollBar.Value).ToString();
                    numWERPsLeftAfterV1Label.Text = WERPs.ToString();
                }
            }

            // The V2 stage runs whenever V2s exist, after the V1 stages, so its targeted WERPs are
            // the starting WERPs minus the V1 hits from this same click.
            if ( numTotalV2s > 0 )
            {
                numWERPsFiredUponByV2sLabel.Visible = true;
                WERPsFiredUponByV2sPictureBox.Visible = true;
                numWERPsFiredUponByV2sLabel.Text = (WERPs - numWERPsShotDownByV1s).ToString();
                numV2HitsLabel.Visible = true;
                V2HitsPictureBox.Visible = true;
                numV2AfterFiringLabel.Visible = true;
                V2AfterFiringPictureBox.Visible = true;
                numWERPsLeftAfterV2Label.Visible = true;
                WERPsLeftAfterV2PictureBox.Visible = true;
                numV2AfterFiringLabel.Visible = true;
                numWERPsLeftAfterV2Label.Visible = true;
                numWERPsFiredUponByV2sLabel.Visible = true;
                V2sLaunchedhScrollBar.Enabled = false;

                // Each launched V2 rolls once: 1 misses, 2–3 destroys one WERP, and 4–6 destroys
                // two. V2s face no fighter or flak stage.
                for (I = 0; I < numV2sLaunched; I++ )
                {
                    switch ( r.Next(6) + 1 )
                    {
                        case 1:
                            //Nothing
                            break;
                        case 2:
                        case 3:
                            numWERPsShotDownByV2s++;
                            break;
                        case 4:
                        case 5:
                        case 6:
                            numWERPsShotDownByV2s += 2;
                            break;
                    }
                }

                numV2sLaunchedLabel.Text = V2sLaunchedhScrollBar.Value.ToString();
                numV2HitsLabel.Text = numWERPsShotDownByV2s.ToString();
                numV2AfterFiringLabel.Text = "0";
                // The remaining-WERPs label is clamped at zero when combined V1 and V2 hits reach
                // or exceed the starting WERPs.
                if ( WERPs - numWERPsShotDownByV1s - numWERPsShotDownByV2s > 0 )
                    numWERPsLeftAfterV2Label.Text = (WERPs - numWERPsShotDownByV1s - numWERPsShotDownByV2s).ToString();
                else
                    numWERPsLeftAfterV2Label.Text = "0";
            }

            closeButton.Enabled = true;
            doVWeaponAttackButton.Enabled = false;
        }

        /// <summary>
        /// Returns OK, and the caller can then read the result properties. This button is enabled
        /// only after the attack has been rolled.
        /// </summary>
        private void closeButton_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Closes with Cancel, and is usable before or after the attack. Because ControlBox is
        /// false, the form has no title-bar close button.
        /// </summary>
        private void eyeButton_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Disposes the designer's component container when disposing managed resources, then
        /// defers to the base Form.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }
        #region Windows Form Designer generated code
        /// <summary>
        /// Creates and lays out all the controls. It wires the two scroll-bar ValueChanged handlers
        /// and the three button Click handlers, and starts the four group boxes hidden. The "5"
        /// label texts are placeholders that the constructors and the click handler overwrite. It
        /// must run first in each constructor, because they touch these controls right after it.
        /// </summary>
        private void InitializeComponent()
        {
            this.VWeaponWarfareDialogTitleLabel = new System.Windows.Forms.Label();
            this.V1sFiringGroupBox = new System.Windows.Forms.GroupBox();
            this.numV1AfterFiringLabel = new System.Windows.Forms.Label();
            this.V1AfterFiringPictureBox = new System.Windows.Forms.PictureBox();
            this.numV1sFiringLabel = new System.Windows.Forms.Label();
            this.numV1HitsLabel = new System.Windows.Forms.Label();
            this.V1HitsPictureBox = new System.Windows.Forms.PictureBox();
            this.numWERPsFiredUponByV1sLabel = new System.Windows.Forms.Label();
            this.WERPsFiredUponByV1sPictureBox = new System.Windows.Forms.PictureBox();
            this.numWERPsLeftAfterV1Label = new System.Windows.Forms.Label();
            this.WERPsLeftAfterV1PictureBox = new System.Windows.Forms.PictureBox();
            this.V1FiringOnWERPsPictureBox = new System.Windows.Forms.PictureBox();
            this.V2sFiringGroupBox = new System.Windows.Forms.GroupBox();
            this.numV2sNotLaunchedLabel = new System.Windows.Forms.Label();
            this.V2sLaunchedhScrollBar = new System.Windows.Forms.HScrollBar();
            this.numV2AfterFiringLabel = new System.Windows.Forms.Label();
            this.V2AfterFiringPictureBox = new System.Windows.Forms.PictureBox();
            this.numV2sLaunchedLabel = new System.Windows.Forms.Label();
            this.numV2HitsLabel = new System.Windows.Forms.Label();
            this.V2HitsPictureBox = new System.Windows.Forms.PictureBox();
            this.numWERPsFiredUponByV2sLabel = new System.Windows.Forms.Label();
            this.WERPsFiredUponByV2sPictureBox = new System.Windows.Forms.PictureBox();
            this.numWERPsLeftAfterV2Label = new System.Windows.Forms.Label();
            this.WERPsLeftAfterV2PictureBox = new System.Windows.Forms.PictureBox();
            this.V2FiringOnWERPsPictureBox = new System.Windows.Forms.PictureBox();
            this.closeButton = new System.Windows.Forms.Button();
            this.doVWeaponAttackButton = new System.Windows.Forms.Button();
            this.V1FiredUponByFlakGroupBox = new System.Windows.Forms.GroupBox();
            this.numV1LeftOverAfterFlakFireLabel = new System.Windows.Forms.Label();
            this.V1LeftOverAfterFlakFirePictureBox = new System.Windows.Forms.PictureBox();
            this.numFlakLabel = new System.Windows.Forms.Label();
            this.numFlakHitsLabel = new System.Windows.Forms.Label();
            this.flakHitsPictureBox = new System.Windows.Forms.PictureBox();
            this.numV1FiredUponByFlakLabel = new System.Windows.Forms.Label();
            this.V1FiredOnByFlakPictureBox = new System.Windows.Forms.PictureBox();
            this.flakPictureBox = new System.Windows.Forms.PictureBox();
            this.V1FireUponByFigthersGroupBox = new System.Windows.Forms.GroupBox();
            this.numV1sNotLaunchedLabel = new System.Windows.Forms.Label();
            this.V1sLaunchedhScrollBar = new System.Windows.Forms.HScrollBar();
            this.numV1LeftAfterFighterHitsLabel = new System.Windows.Forms.Label();
            this.V1LeftAfterFighterHitsPictureBox = new System.Windows.Forms.PictureBox();
            this.numFighterLabel = new System.Windows.Forms.Label();
            this.numFighterHitsLabel = new System.Windows.Forms.Label();
            this.fighterHitsPictureBox = new System.Windows.Forms.PictureBox();
            this.numV1FiredUponByFightersLabel = new System.Windows.Forms.Label();
            this.V1FiredUponByFightersPictureBox = new System.Windows.Forms.PictureBox();
            this.fighterPictureBox = new System.Windows.Forms.PictureBox();
            this.eyeButton = new System.Windows.Forms.Button();
            this.V1sLeftInStockLabel = new System.Windows.Forms.Label();
            this.V2sLeftInStockLabel = new System.Windows.Forms.Label();
            this.V1sFiringGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.V1AfterFiringPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.V1HitsPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WERPsFiredUponByV1sPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WERPsLeftAfterV1PictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.V1FiringOnWERPsPictureBox)).BeginInit();
            this.V2sFiringGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.V2AfterFiringPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.V2HitsPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WERPsFiredUponByV2sPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WERPsLeftAfterV2PictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.V2FiringOnWERPsPictureBox)).BeginInit();
            this.V1FiredUponByFlakGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.V1LeftOverAfterFlakFirePictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.flakHitsPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.V1FiredOnByFlakPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.flakPictureBox)).BeginInit();
            this.V1FireUponByFigthersGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.V1LeftAfterFighterHitsPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fighterHitsPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.V1FiredUponByFightersPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fighterPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // VWeaponWarfareDialogTitleLabel
            // 
            this.VWeaponWarfareDialogTitleLabel.AutoSize = true;
            this.VWeaponWarfareDialogTitleLabel.Font = new System.Drawing.Font("Century Gothic", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.VWeaponWarfareDialogTitleLabel.Location = new System.Drawing.Point(90, 9);
            this.VWeaponWarfareDialogTitleLabel.Name = "VWeaponWarfareDialogTitleLabel";
            this.VWeaponWarfareDialogTitleLabel.Size = new System.Drawing.Size(236, 28);
            this.VWeaponWarfareDialogTitleLabel.TabIndex = 8;
            this.VWeaponWarfareDialogTitleLabel.Text = "V-Weapon Warfare";
            // 
            // V1sFiringGroupBox
            // 
            this.V1sFiringGroupBox.Controls.Add(this.numV1AfterFiringLabel);
            this.V1sFiringGroupBox.Controls.Add(this.V1AfterFiringPictureBox);
            this.V1sFiringGroupBox.Controls.Add(this.numV1sFiringLabel);
            this.V1sFiringGroupBox.Controls.Add(this.numV1HitsLabel);
            this.V1sFiringGroupBox.Controls.Add(this.V1HitsPictureBox);
            this.V1sFiringGroupBox.Controls.Add(this.numWERPsFiredUponByV1sLabel);
            this.V1sFiringGroupBox.Controls.Add(this.WERPsFiredUponByV1sPictureBox);
            this.V1sFiringGroupBox.Controls.Add(this.numWERPsLeftAfterV1Label);
            this.V1sFiringGroupBox.Controls.Add(this.WERPsLeftAfterV1PictureBox);
            this.V1sFiringGroupBox.Controls.Add(this.V1FiringOnWERPsPictureBox);
            this.V1sFiringGroupBox.Location = new System.Drawing.Point(3, 235);
            this.V1sFiringGroupBox.Name = "V1sFiringGroupBox";
            this.V1sFiringGroupBox.Size = new System.Drawing.Size(453, 79);
            this.V1sFiringGroupBox.TabIndex = 11;
            this.V1sFiringGroupBox.TabStop = false;
            this.V1sFiringGroupBox.Text = "V1 Attack";
            this.V1sFiringGroupBox.Visible = false;
            // 
            // numV1AfterFiringLabel
            // 
            this.numV1AfterFiringLabel.AutoSize = true;
            this.numV1AfterFiringLabel.BackColor = System.Drawing.Color.Transparent;
            this.numV1AfterFiringLabel.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.numV1AfterFiringLabel.Location = new System.Drawing.Point(348, 13);
            this.numV1AfterFiringLabel.Name = "numV1AfterFiringLabel";
            this.numV1AfterFiringLabel.Size = new System.Drawing.Size(18, 19);
            this.numV1AfterFiringLabel.TabIndex = 21;
            this.numV1AfterFiringLabel.Text = "5";
            // 
            // V1AfterFiringPictureBox
            // 
            this.V1AfterFiringPictureBox.Image = global::EuropeEngulfed.NET.Properties.Resources.GermanV1Points;
            this.V1AfterFiringPictureBox.Location = new System.Drawing.Point(306, 13);
            this.V1AfterFiringPictureBox.Name = "V1AfterFiringPictureBox";
            this.V1AfterFiringPictureBox.Size = new System.Drawing.Size(60, 60);
            this.V1AfterFiringPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.V1AfterFiringPictureBox.TabIndex = 20;
            this.V1AfterFiringPictureBox.TabStop = false;
            // 
            // numV1sFiringLabel
            // 
            this.numV1sFiringLabel.AutoSize = true;
            this.numV1sFiringLabel.BackColor = System.Drawing.Color.Transparent;
            this.numV1sFiringLabel.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.numV1sFiringLabel.Location = new System.Drawing.Point(55, 13);
            this.numV1sFiringLabel.Name = "numV1sFiringLabel";
            this.numV1sFiringLabel.Size = new System.Drawing.Size(18, 19);
            this.numV1sFiringLabel.TabIndex = 11;
            this.numV1sFiringLabel.Text = "5";
            // 
            // numV1HitsLabel
            // 
            this.numV1HitsLabel.AutoSize = true;
            this.numV1HitsLabel.BackColor = System.Drawing.Color.Yellow;
            this.numV1HitsLabel.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.numV1HitsLabel.Location = new System.Drawing.Point(225, 32);
            this.numV1HitsLabel.Name = "numV1HitsLabel";
            this.numV1HitsLabel.Size = new System.Drawing.Size(18, 19);
            this.numV1HitsLabel.TabIndex = 19;
            this.numV1HitsLabel.Text = "5";
            // 
            // V1HitsPictureBox
            // 
            this.V1HitsPictureBox.Image = global::EuropeEngulfed.NET.Properties.Resources.Hits;
            this.V1HitsPictureBox.Location = new System.Drawing.Point(207, 13);
            this.V1HitsPictureBox.Name = "V1HitsPictureBox";
            this.V1HitsPictureBox.Size = new System.Drawing.Size(60, 60);
            this.V1HitsPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.V1HitsPictureBox.TabIndex = 18;
            this.V1HitsPictureBox.TabStop = false;
            // 
            // numWERPsFiredUponByV1sLabel
            // 
            this.numWERPsFiredUponByV1sLabel.AutoSize = true;
            this.numWERPsFiredUponByV1sLabel.BackColor = System.Drawing.Color.Transparent;
            this.numWERPsFiredUponByV1sLabel.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.numWERPsFiredUponByV1sLabel.Location = new System.Drawing.Point(117, 32);
            this.numWERPsFiredUponByV1sLabel.Name = "numWERPsFiredUponByV1sLabel";
            this.numWERPsFiredUponByV1sLabel.Size = new System.Drawing.Size(18, 19);
            this.numWERPsFiredUponByV1sLabel.TabIndex = 13;
            this.numWERPsFiredUponByV1sLabel.Text = "5";
            // 
            // WERPsFiredUponByV1sPictureBox
            // 
            this.WERPsFiredUponByV1sPictureBox.Image = global::EuropeEngulfed.NET.Properties.Resources.Industry;
            this.WERPsFiredUponByV1sPictureBox.Location = new System.Drawing.Point(85, 13);
            this.WERPsFiredUponByV1sPictureBox.Name = "WERPsFiredUponByV1sPictureBox";
            this.WERPsFiredUponByV1sPictureBox.Size = new System.Drawing.Size(60, 60);
            this.WERPsFiredUponByV1sPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.WERPsFiredUponByV1sPictureBox.TabIndex = 12;
            this.WERPsFiredUponByV1sPictureBox.TabStop = false;
            // 
            // numWERPsLeftAfterV1Label
            // 
            this.numWERPsLeftAfterV1Label.AutoSize = true;
            this.numWERPsLeftAfterV1Label.BackColor = System.Drawing.Color.Transparent;
            this.numWERPsLeftAfterV1Label.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.numWERPsLeftAfterV1Label.Location = new System.Drawing.Point(419, 32);
            this.numWERPsLeftAfterV1Label.Name = "numWERPsLeftAfterV1Label";
            this.numWERPsLeftAfterV1Label.Size = new System.Drawing.Size(18, 19);
            this.numWERPsLeftAfterV1Label.TabIndex = 15;
            this.numWERPsLeftAfterV1Label.Text = "5";
            // 
            // WERPsLeftAfterV1PictureBox
            // 
            this.WERPsLeftAfterV1PictureBox.Image = global::EuropeEngulfed.NET.Properties.Resources.Industry;
            this.WERPsLeftAfterV1PictureBox.Location = new System.Drawing.Point(386, 13);
            this.WERPsLeftAfterV1PictureBox.Name = "WERPsLeftAfterV1PictureBox";
            this.WERPsLeftAfterV1PictureBox.Size = new System.Drawing.Size(60, 60);
            this.WERPsLeftAfterV1PictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.WERPsLeftAfterV1PictureBox.TabIndex = 14;
            this.WERPsLeftAfterV1PictureBox.TabStop = false;
            // 
            // V1FiringOnWERPsPictureBox
            // 
            this.V1FiringOnWERPsPictureBox.Image = global::EuropeEngulfed.NET.Properties.Resources.GermanV1Points;
            this.V1FiringOnWERPsPictureBox.Location = new System.Drawing.Point(13, 13);
            this.V1FiringOnWERPsPictureBox.Name = "V1FiringOnWERPsPictureBox";
            this.V1FiringOnWERPsPictureBox.Size = new System.Drawing.Size(60, 60);
            this.V1FiringOnWERPsPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.V1FiringOnWERPsPictureBox.TabIndex = 10;
            this.V1FiringOnWERPsPictureBox.TabStop = false;
            // 
            // V2sFiringGroupBox
            // 
            this.V2sFiringGroupBox.Controls.Add(this.V2sLeftInStockLabel);
            this.V2sFiringGroupBox.Controls.Add(this.numV2sNotLaunchedLabel);
            this.V2sFiringGroupBox.Controls.Add(this.V2sLaunchedhScrollBar);
            this.V2sFiringGroupBox.Controls.Add(this.numV2AfterFiringLabel);
            this.V2sFiringGroupBox.Controls.Add(this.V2AfterFiringPictureBox);
            this.V2sFiringGroupBox.Controls.Add(this.numV2sLaunchedLabel);
            this.V2sFiringGroupBox.Controls.Add(this.numV2HitsLabel);
            this.V2sFiringGroupBox.Controls.Add(this.V2HitsPictureBox);
            this.V2sFiringGroupBox.Controls.Add(this.numWERPsFiredUponByV2sLabel);
            this.V2sFiringGroupBox.Controls.Add(this.WERPsFiredUponByV2sPictureBox);
            this.V2sFiringGroupBox.Controls.Add(this.numWERPsLeftAfterV2Label);
            this.V2sFiringGroupBox.Controls.Add(this.WERPsLeftAfterV2PictureBox);
            this.V2sFiringGroupBox.Controls.Add(this.V2FiringOnWERPsPictureBox);
            this.V2sFiringGroupBox.Location = new System.Drawing.Point(3, 320);
            this.V2sFiringGroupBox.Name = "V2sFiringGroupBox";
            this.V2sFiringGroupBox.Size = new System.Drawing.Size(453, 109);
            this.V2sFiringGroupBox.TabIndex = 12;
            this.V2sFiringGroupBox.TabStop = false;
            this.V2sFiringGroupBox.Text = "V2 Attack";
            this.V2sFiringGroupBox.Visible = false;
            // 
            // numV2sNotLaunchedLabel
            // 
            this.numV2sNotLaunchedLabel.AutoSize = true;
            this.numV2sNotLaunchedLabel.BackColor = System.Drawing.Color.Transparent;
            this.numV2sNotLaunchedLabel.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.numV2sNotLaunchedLabel.Location = new System.Drawing.Point(178, 80);
            this.numV2sNotLaunchedLabel.Name = "numV2sNotLaunchedLabel";
            this.numV2sNotLaunchedLabel.Size = new System.Drawing.Size(18, 19);
            this.numV2sNotLaunchedLabel.TabIndex = 23;
            this.numV2sNotLaunchedLabel.Text = "5";
            // 
            // V2sLaunchedhScrollBar
            // 
            this.V2sLaunchedhScrollBar.LargeChange = 1;
            this.V2sLaunchedhScrollBar.Location = new System.Drawing.Point(13, 81);
            this.V2sLaunchedhScrollBar.Name = "V2sLaunchedhScrollBar";
            this.V2sLaunchedhScrollBar.Size = new System.Drawing.Size(153, 18);
            this.V2sLaunchedhScrollBar.TabIndex = 22;
            this.V2sLaunchedhScrollBar.ValueChanged += new System.EventHandler(this.V2sLaunchedhScrollBar_ValueChanged);
            // 
            // numV2AfterFiringLabel
            // 
            this.numV2AfterFiringLabel.AutoSize = true;
            this.numV2AfterFiringLabel.BackColor = System.Drawing.Color.Transparent;
            this.numV2AfterFiringLabel.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.numV2AfterFiringLabel.Location = new System.Drawing.Point(348, 16);
            this.numV2AfterFiringLabel.Name = "numV2AfterFiringLabel";
            this.numV2AfterFiringLabel.Size = new System.Drawing.Size(18, 19);
            this.numV2AfterFiringLabel.TabIndex = 21;
            this.numV2AfterFiringLabel.Text = "5";
            // 
            // V2AfterFiringPictureBox
            // 
            this.V2AfterFiringPictureBox.Image = global::EuropeEngulfed.NET.Properties.Resources.GermanV2Points;
            this.V2AfterFiringPictureBox.Location = new System.Drawing.Point(306, 13);
            this.V2AfterFiringPictureBox.Name = "V2AfterFiringPictureBox";
            this.V2AfterFiringPictureBox.Size = new System.Drawing.Size(60, 60);
            this.V2AfterFiringPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.V2AfterFiringPictureBox.TabIndex = 20;
            this.V2AfterFiringPictureBox.TabStop = false;
            // 
            // numV2sLaunchedLabel
            // 
            this.numV2sLaunchedLabel.AutoSize = true;
            this.numV2sLaunchedLabel.BackColor = System.Drawing.Color.Transparent;
            this.numV2sLaunchedLabel.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.numV2sLaunchedLabel.Location = new System.Drawing.Point(55, 16);
            this.numV2sLaunchedLabel.Name = "numV2sLaunchedLabel";
            this.numV2sLaunchedLabel.Size = new System.Drawing.Size(18, 19);
            this.numV2sLaunchedLabel.TabIndex = 11;
            this.numV2sLaunchedLabel.Text = "5";
            // 
            // numV2HitsLabel
            // 
            this.numV2HitsLabel.AutoSize = true;
            this.numV2HitsLabel.BackColor = System.Drawing.Color.Yellow;
            this.numV2HitsLabel.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.numV2HitsLabel.Location = new System.Drawing.Point(225, 32);
            this.numV2HitsLabel.Name = "numV2HitsLabel";
            this.numV2HitsLabel.Size = new System.Drawing.Size(18, 19);
            this.numV2HitsLabel.TabIndex = 19;
            this.numV2HitsLabel.Text = "5";
            // 
            // V2HitsPictureBox
            // 
            this.V2HitsPictureBox.Image = global::EuropeEngulfed.NET.Properties.Resources.Hits;
            this.V2HitsPictureBox.Location = new System.Drawing.Point(207, 13);
            this.V2HitsPictureBox.Name = "V2HitsPictureBox";
            this.V2HitsPictureBox.Size = new System.Drawing.Size(60, 60);
            this.V2HitsPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.V2HitsPictureBox.TabIndex = 18;
            this.V2HitsPictureBox.TabStop = false;
            // 
            // numWERPsFiredUponByV2sLabel
            // 
            this.numWERPsFiredUponByV2sLabel.AutoSize = true;
            this.numWERPsFiredUponByV2sLabel.BackColor = System.Drawing.Color.Transparent;
            this.numWERPsFiredUponByV2sLabel.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.numWERPsFiredUponByV2sLabel.Location = new System.Drawing.Point(117, 32);
            this.numWERPsFiredUponByV2sLabel.Name = "numWERPsFiredUponByV2sLabel";
            this.numWERPsFiredUponByV2sLabel.Size = new System.Drawing.Size(18, 19);
            this.numWERPsFiredUponByV2sLabel.TabIndex = 13;
            this.numWERPsFiredUponByV2sLabel.Text = "5";
            // 
            // WERPsFiredUponByV2sPictureBox
            // 
            this.WERPsFiredUponByV2sPictureBox.Image = global::EuropeEngulfed.NET.Properties.Resources.Industry;
            this.WERPsFiredUponByV2sPictureBox.Location = new System.Drawing.Point(85, 13);
            this.WERPsFiredUponByV2sPictureBox.Name = "WERPsFiredUponByV2sPictureBox";
            this.WERPsFiredUponByV2sPictureBox.Size = new System.Drawing.Size(60, 60);
            this.WERPsFiredUponByV2sPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.WERPsFiredUponByV2sPictureBox.TabIndex = 12;
            this.WERPsFiredUponByV2sPictureBox.TabStop = false;
            // 
            // numWERPsLeftAfterV2Label
            // 
            this.numWERPsLeftAfterV2Label.AutoSize = true;
            this.numWERPsLeftAfterV2Label.BackColor = System.Drawing.Color.Transparent;
            this.numWERPsLeftAfterV2Label.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.numWERPsLeftAfterV2Label.Location = new System.Drawing.Point(419, 32);
            this.numWERPsLeftAfterV2Label.Name = "numWERPsLeftAfterV2Label";
            this.numWERPsLeftAfterV2Label.Size = new System.Drawing.Size(18, 19);
            this.numWERPsLeftAfterV2Label.TabIndex = 15;
            this.numWERPsLeftAfterV2Label.Text = "5";
            // 
            // WERPsLeftAfterV2PictureBox
            // 
            this.WERPsLeftAfterV2PictureBox.Image = global::EuropeEngulfed.NET.Properties.Resources.Industry;
            this.WERPsLeftAfterV2PictureBox.Location = new System.Drawing.Point(386, 13);
            this.WERPsLeftAfterV2PictureBox.Name = "WERPsLeftAfterV2PictureBox";
            this.WERPsLeftAfterV2PictureBox.Size = new System.Drawing.Size(60, 60);
            this.WERPsLeftAfterV2PictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.WERPsLeftAfterV2PictureBox.TabIndex = 14;
            this.WERPsLeftAfterV2PictureBox.TabStop = false;
            // 
            // V2FiringOnWERPsPictureBox
            // 
            this.V2FiringOnWERPsPictureBox.Image = global::EuropeEngulfed.NET.Properties.Resources.GermanV2Points;
            this.V2FiringOnWERPsPictureBox.Location = new System.Drawing.Point(13, 13);
            this.V2FiringOnWERPsPictureBox.Name = "V2FiringOnWERPsPictureBox";
            this.V2FiringOnWERPsPictureBox.Size = new System.Drawing.Size(60, 60);
            this.V2FiringOnWERPsPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.V2FiringOnWERPsPictureBox.TabIndex = 10;
            this.V2FiringOnWERPsPictureBox.TabStop = false;
            // 
            // closeButton
            // 
            this.closeButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.closeButton.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.closeButton.Location = new System.Drawing.Point(292, 435);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(48, 28);
            this.closeButton.TabIndex = 23;
            this.closeButton.Text = "Close";
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // doVWeaponAttackButton
            // 
            this.doVWeaponAttackButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.doVWeaponAttackButton.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.doVWeaponAttackButton.Location = new System.Drawing.Point(121, 435);
            this.doVWeaponAttackButton.Name = "doVWeaponAttackButton";
            this.doVWeaponAttackButton.Size = new System.Drawing.Size(165, 28);
            this.doVWeaponAttackButton.TabIndex = 24;
            this.doVWeaponAttackButton.Text = "Launch V-Weapon Attack";
            this.doVWeaponAttackButton.UseVisualStyleBackColor = true;
            this.doVWeaponAttackButton.Click += new System.EventHandler(this.doVWeaponAttackButton_Click);
            // 
            // V1FiredUponByFlakGroupBox
            // 
            this.V1FiredUponByFlakGroupBox.Controls.Add(this.numV1LeftOverAfterFlakFireLabel);
            this.V1FiredUponByFlakGroupBox.Controls.Add(this.V1LeftOverAfterFlakFirePictureBox);
            this.V1FiredUponByFlakGroupBox.Controls.Add(this.numFlakLabel);
            this.V1FiredUponByFlakGroupBox.Controls.Add(this.numFlakHitsLabel);
            this.V1FiredUponByFlakGroupBox.Controls.Add(this.flakHitsPictureBox);
            this.V1FiredUponByFlakGroupBox.Controls.Add(this.numV1FiredUponByFlakLabel);
            this.V1FiredUponByFlakGroupBox.Controls.Add(this.V1FiredOnByFlakPictureBox);
            this.V1FiredUponByFlakGroupBox.Controls.Add(this.flakPictureBox);
            this.V1FiredUponByFlakGroupBox.Location = new System.Drawing.Point(3, 150);
            this.V1FiredUponByFlakGroupBox.Name = "V1FiredUponByFlakGroupBox";
            this.V1FiredUponByFlakGroupBox.Size = new System.Drawing.Size(376, 79);
            this.V1FiredUponByFlakGroupBox.TabIndex = 22;
            this.V1FiredUponByFlakGroupBox.TabStop = false;
            this.V1FiredUponByFlakGroupBox.Text = "Flak Shooting Down V1s";
            this.V1FiredUponByFlakGroupBox.Visible = false;
            // 
            // numV1LeftOverAfterFlakFireLabel
            // 
            this.numV1LeftOverAfterFlakFireLabel.AutoSize = true;
            this.numV1LeftOverAfterFlakFireLabel.BackColor = System.Drawing.Color.Transparent;
            this.numV1LeftOverAfterFlakFireLabel.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.numV1LeftOverAfterFlakFireLabel.Location = new System.Drawing.Point(348, 13);
            this.numV1LeftOverAfterFlakFireLabel.Name = "numV1LeftOverAfterFlakFireLabel";
            this.numV1LeftOverAfterFlakFireLabel.Size = new System.Drawing.Size(18, 19);
            this.numV1LeftOverAfterFlakFireLabel.TabIndex = 21;
            this.numV1LeftOverAfterFlakFireLabel.Text = "5";
            // 
            // V1LeftOverAfterFlakFirePictureBox
            // 
            this.V1LeftOverAfterFlakFirePictureBox.Image = global::EuropeEngulfed.NET.Properties.Resources.GermanV1Points;
            this.V1LeftOverAfterFlakFirePictureBox.Location = new System.Drawing.Point(306, 13);
            this.V1LeftOverAfterFlakFirePictureBox.Name = "V1LeftOverAfterFlakFirePictureBox";
            this.V1LeftOverAfterFlakFirePictureBox.Size = new System.Drawing.Size(60, 60);
            this.V1LeftOverAfterFlakFirePictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.V1LeftOverAfterFlakFirePictureBox.TabIndex = 20;
            this.V1LeftOverAfterFlakFirePictureBox.TabStop = false;
            // 
            // numFlakLabel
            // 
            this.numFlakLabel.AutoSize = true;
            this.numFlakLabel.BackColor = System.Drawing.Color.Transparent;
            this.numFlakLabel.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.numFlakLabel.Location = new System.Drawing.Point(55, 13);
            this.numFlakLabel.Name = "numFlakLabel";
            this.numFlakLabel.Size = new System.Drawing.Size(18, 19);
            this.numFlakLabel.TabIndex = 11;
            this.numFlakLabel.Text = "5";
            // 
            // numFlakHitsLabel
            // 
            this.numFlakHitsLabel.AutoSize = true;
            this.numFlakHitsLabel.BackColor = System.Drawing.Color.Yellow;
            this.numFlakHitsLabel.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.numFlakHitsLabel.Location = new System.Drawing.Point(225, 32);
            this.numFlakHitsLabel.Name = "numFlakHitsLabel";
            this.numFlakHitsLabel.Size = new System.Drawing.Size(18, 19);
            this.numFlakHitsLabel.TabIndex = 19;
            this.numFlakHitsLabel.Text = "5";
            // 
            // flakHitsPictureBox
            // 
            this.flakHitsPictureBox.Image = global::EuropeEngulfed.NET.Properties.Resources.Hits;
            this.flakHitsPictureBox.Location = new System.Drawing.Point(207, 13);
            this.flakHitsPictureBox.Name = "flakHitsPictureBox";
            this.flakHitsPictureBox.Size = new System.Drawing.Size(60, 60);
            this.flakHitsPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.flakHitsPictureBox.TabIndex = 18;
            this.flakHitsPictureBox.TabStop = false;
            // 
            // numV1FiredUponByFlakLabel
            // 
            this.numV1FiredUponByFlakLabel.AutoSize = true;
            this.numV1FiredUponByFlakLabel.BackColor = System.Drawing.Color.Transparent;
            this.numV1FiredUponByFlakLabel.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.numV1FiredUponByFlakLabel.Location = new System.Drawing.Point(127, 13);
            this.numV1FiredUponByFlakLabel.Name = "numV1FiredUponByFlakLabel";
            this.numV1FiredUponByFlakLabel.Size = new System.Drawing.Size(18, 19);
            this.numV1FiredUponByFlakLabel.TabIndex = 13;
            this.numV1FiredUponByFlakLabel.Text = "5";
            // 
            // V1FiredOnByFlakPictureBox
            // 
            this.V1FiredOnByFlakPictureBox.Image = global::EuropeEngulfed.NET.Properties.Resources.GermanV1Points;
            this.V1FiredOnByFlakPictureBox.Location = new System.Drawing.Point(85, 13);
            this.V1FiredOnByFlakPictureBox.Name = "V1FiredOnByFlakPictureBox";
            this.V1FiredOnByFlakPictureBox.Size = new System.Drawing.Size(60, 60);
            this.V1FiredOnByFlakPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.V1FiredOnByFlakPictureBox.TabIndex = 12;
            this.V1FiredOnByFlakPictureBox.TabStop = false;
            // 
            // flakPictureBox
            // 
            this.flakPictureBox.Image = global::EuropeEngulfed.NET.Properties.Resources.BritishFlakPoints;
            this.flakPictureBox.Location = new System.Drawing.Point(13, 13);
            this.flakPictureBox.Name = "flakPictureBox";
            this.flakPictureBox.Size = new System.Drawing.Size(60, 60);
            this.flakPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.flakPictureBox.TabIndex = 10;
            this.flakPictureBox.TabStop = false;
            // 
            // V1FireUponByFigthersGroupBox
            // 
            this.V1FireUponByFigthersGroupBox.Controls.Add(this.V1sLeftInStockLabel);
            this.V1FireUponByFigthersGroupBox.Controls.Add(this.numV1sNotLaunchedLabel);
            this.V1FireUponByFigthersGroupBox.Controls.Add(this.V1sLaunchedhScrollBar);
            this.V1FireUponByFigthersGroupBox.Controls.Add(this.numV1LeftAfterFighterHitsLabel);
            this.V1FireUponByFigthersGroupBox.Controls.Add(this.V1LeftAfterFighterHitsPictureBox);
            this.V1FireUponByFigthersGroupBox.Controls.Add(this.numFighterLabel);
            this.V1FireUponByFigthersGroupBox.Controls.Add(this.numFighterHitsLabel);
            this.V1FireUponByFigthersGroupBox.Controls.Add(this.fighterHitsPictureBox);
            this.V1FireUponByFigthersGroupBox.Controls.Add(this.numV1FiredUponByFightersLabel);
            this.V1FireUponByFigthersGroupBox.Controls.Add(this.V1FiredUponByFightersPictureBox);
            this.V1FireUponByFigthersGroupBox.Controls.Add(this.fighterPictureBox);
            this.V1FireUponByFigthersGroupBox.Location = new System.Drawing.Point(3, 40);
            this.V1FireUponByFigthersGroupBox.Name = "V1FireUponByFigthersGroupBox";
            this.V1FireUponByFigthersGroupBox.Size = new System.Drawing.Size(376, 104);
            this.V1FireUponByFigthersGroupBox.TabIndex = 23;
            this.V1FireUponByFigthersGroupBox.TabStop = false;
            this.V1FireUponByFigthersGroupBox.Text = "Fighter Shooting Down V1s";
            this.V1FireUponByFigthersGroupBox.Visible = false;
            // 
            // numV1sNotLaunchedLabel
            // 
            this.numV1sNotLaunchedLabel.AutoSize = true;
            this.numV1sNotLaunchedLabel.BackColor = System.Drawing.Color.Transparent;
            this.numV1sNotLaunchedLabel.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.numV1sNotLaunchedLabel.Location = new System.Drawing.Point(178, 75);
            this.numV1sNotLaunchedLabel.Name = "numV1sNotLaunchedLabel";
            this.numV1sNotLaunchedLabel.Size = new System.Drawing.Size(18, 19);
            this.numV1sNotLaunchedLabel.TabIndex = 24;
            this.numV1sNotLaunchedLabel.Text = "5";
            // 
            // V1sLaunchedhScrollBar
            // 
            this.V1sLaunchedhScrollBar.LargeChange = 1;
            this.V1sLaunchedhScrollBar.Location = new System.Drawing.Point(13, 76);
            this.V1sLaunchedhScrollBar.Name = "V1sLaunchedhScrollBar";
            this.V1sLaunchedhScrollBar.Size = new System.Drawing.Size(153, 18);
            this.V1sLaunchedhScrollBar.TabIndex = 23;
            this.V1sLaunchedhScrollBar.ValueChanged += new System.EventHandler(this.V1sLaunchedhScrollBar_ValueChanged);
            // 
            // numV1LeftAfterFighterHitsLabel
            // 
            this.numV1LeftAfterFighterHitsLabel.AutoSize = true;
            this.numV1LeftAfterFighterHitsLabel.BackColor = System.Drawing.Color.Transparent;
            this.numV1LeftAfterFighterHitsLabel.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.numV1LeftAfterFighterHitsLabel.Location = new System.Drawing.Point(348, 13);
            this.numV1LeftAfterFighterHitsLabel.Name = "numV1LeftAfterFighterHitsLabel";
            this.numV1LeftAfterFighterHitsLabel.Size = new System.Drawing.Size(18, 19);
            this.numV1LeftAfterFighterHitsLabel.TabIndex = 21;
            this.numV1LeftAfterFighterHitsLabel.Text = "5";
            // 
            // V1LeftAfterFighterHitsPictureBox
            // 
            this.V1LeftAfterFighterHitsPictureBox.Image = global::EuropeEngulfed.NET.Properties.Resources.GermanV1Points;
            this.V1LeftAfterFighterHitsPictureBox.Location = new System.Drawing.Point(306, 13);
            this.V1LeftAfterFighterHitsPictureBox.Name = "V1LeftAfterFighterHitsPictureBox";
            this.V1LeftAfterFighterHitsPictureBox.Size = new System.Drawing.Size(60, 60);
            this.V1LeftAfterFighterHitsPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.V1LeftAfterFighterHitsPictureBox.TabIndex = 20;
            this.V1LeftAfterFighterHitsPictureBox.TabStop = false;
            // 
            // numFighterLabel
            // 
            this.numFighterLabel.AutoSize = true;
            this.numFighterLabel.BackColor = System.Drawing.Color.Transparent;
            this.numFighterLabel.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.numFighterLabel.Location = new System.Drawing.Point(55, 13);
            this.numFighterLabel.Name = "numFighterLabel";
            this.numFighterLabel.Size = new System.Drawing.Size(18, 19);
            this.numFighterLabel.TabIndex = 11;
            this.numFighterLabel.Text = "5";
            // 
            // numFighterHitsLabel
            // 
            this.numFighterHitsLabel.AutoSize = true;
            this.numFighterHitsLabel.BackColor = System.Drawing.Color.Yellow;
            this.numFighterHitsLabel.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.numFighterHitsLabel.Location = new System.Drawing.Point(225, 33);
            this.numFighterHitsLabel.Name = "numFighterHitsLabel";
            this.numFighterHitsLabel.Size = new System.Drawing.Size(18, 19);
            this.numFighterHitsLabel.TabIndex = 19;
            this.numFighterHitsLabel.Text = "5";
            // 
            // fighterHitsPictureBox
            // 
            this.fighterHitsPictureBox.Image = global::EuropeEngulfed.NET.Properties.Resources.Hits;
            this.fighterHitsPictureBox.Location = new System.Drawing.Point(207, 13);
            this.fighterHitsPictureBox.Name = "fighterHitsPictureBox";
            this.fighterHitsPictureBox.Size = new System.Drawing.Size(60, 60);
            this.fighterHitsPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.fighterHitsPictureBox.TabIndex = 18;
            this.fighterHitsPictureBox.TabStop = false;
            // 
            // numV1FiredUponByFightersLabel
            // 
            this.numV1FiredUponByFightersLabel.AutoSize = true;
            this.numV1FiredUponByFightersLabel.BackColor = System.Drawing.Color.Transparent;
            this.numV1FiredUponByFightersLabel.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.numV1FiredUponByFightersLabel.Location = new System.Drawing.Point(127, 13);
            this.numV1FiredUponByFightersLabel.Name = "numV1FiredUponByFightersLabel";
            this.numV1FiredUponByFightersLabel.Size = new System.Drawing.Size(18, 19);
            this.numV1FiredUponByFightersLabel.TabIndex = 13;
            this.numV1FiredUponByFightersLabel.Text = "5";
            // 
            // V1FiredUponByFightersPictureBox
            // 
            this.V1FiredUponByFightersPictureBox.Image = global::EuropeEngulfed.NET.Properties.Resources.GermanV1Points;
            this.V1FiredUponByFightersPictureBox.Location = new System.Drawing.Point(85, 13);
            this.V1FiredUponByFightersPictureBox.Name = "V1FiredUponByFightersPictureBox";
            this.V1FiredUponByFightersPictureBox.Size = new System.Drawing.Size(60, 60);
            this.V1FiredUponByFightersPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.V1FiredUponByFightersPictureBox.TabIndex = 12;
            this.V1FiredUponByFightersPictureBox.TabStop = false;
            // 
            // fighterPictureBox
            // 
            this.fighterPictureBox.Image = global::EuropeEngulfed.NET.Properties.Resources.WesternAlliedFighterPoints;
            this.fighterPictureBox.Location = new System.Drawing.Point(13, 13);
            this.fighterPictureBox.Name = "fighterPictureBox";
            this.fighterPictureBox.Size = new System.Drawing.Size(60, 60);
            this.fighterPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.fighterPictureBox.TabIndex = 10;
            this.fighterPictureBox.TabStop = false;
            // 
            // eyeButton
            // 
            this.eyeButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.eyeButton.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.eyeButton.Image = global::EuropeEngulfed.NET.Properties.Resources.eye;
            this.eyeButton.Location = new System.Drawing.Point(436, 445);
            this.eyeButton.Name = "eyeButton";
            this.eyeButton.Size = new System.Drawing.Size(20, 18);
            this.eyeButton.TabIndex = 25;
            this.eyeButton.UseVisualStyleBackColor = true;
            this.eyeButton.Click += new System.EventHandler(this.eyeButton_Click);
            // 
            // V1sLeftInStockLabel
            // 
            this.V1sLeftInStockLabel.AutoSize = true;
            this.V1sLeftInStockLabel.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.V1sLeftInStockLabel.Location = new System.Drawing.Point(196, 76);
            this.V1sLeftInStockLabel.Name = "V1sLeftInStockLabel";
            this.V1sLeftInStockLabel.Size = new System.Drawing.Size(127, 19);
            this.V1sLeftInStockLabel.TabIndex = 25;
            this.V1sLeftInStockLabel.Text = "V1s Left In Stock";
            // 
            // V2sLeftInStockLabel
            // 
            this.V2sLeftInStockLabel.AutoSize = true;
            this.V2sLeftInStockLabel.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.V2sLeftInStockLabel.Location = new System.Drawing.Point(196, 80);
            this.V2sLeftInStockLabel.Name = "V2sLeftInStockLabel";
            this.V2sLeftInStockLabel.Size = new System.Drawing.Size(127, 19);
            this.V2sLeftInStockLabel.TabIndex = 26;
            this.V2sLeftInStockLabel.Text = "V2s Left In Stock";
            // 
            // VWeaponStrategicWarfareDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.ClientSize = new System.Drawing.Size(460, 475);
            this.ControlBox = false;
            this.Controls.Add(this.eyeButton);
            this.Controls.Add(this.V1FireUponByFigthersGroupBox);
            this.Controls.Add(this.V1FiredUponByFlakGroupBox);
            this.Controls.Add(this.doVWeaponAttackButton);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.V2sFiringGroupBox);
            this.Controls.Add(this.V1sFiringGroupBox);
            this.Controls.Add(this.VWeaponWarfareDialogTitleLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VWeaponStrategicWarfareDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.V1sFiringGroupBox.ResumeLayout(false);
            this.V1sFiringGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.V1AfterFiringPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.V1HitsPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WERPsFiredUponByV1sPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WERPsLeftAfterV1PictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.V1FiringOnWERPsPictureBox)).EndInit();
            this.V2sFiringGroupBox.ResumeLayout(false);
            this.V2sFiringGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.V2AfterFiringPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.V2HitsPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WERPsFiredUponByV2sPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WERPsLeftAfterV2PictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.V2FiringOnWERPsPictureBox)).EndInit();
            this.V1FiredUponByFlakGroupBox.ResumeLayout(false);
            this.V1FiredUponByFlakGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.V1LeftOverAfterFlakFirePictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.flakHitsPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.V1FiredOnByFlakPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.flakPictureBox)).EndInit();
            this.V1FireUponByFigthersGroupBox.ResumeLayout(false);
            this.V1FireUponByFigthersGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.V1LeftAfterFighterHitsPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fighterHitsPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.V1FiredUponByFightersPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fighterPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
