using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace EuropeEngulfed.NET
{
    class battleInfoIcons : UserControl
    {
        private System.Windows.Forms.PictureBox airbornePictureBox;
        private System.Windows.Forms.PictureBox maginotPictureBox;
        private System.Windows.Forms.PictureBox mudPictureBox;
        private System.Windows.Forms.PictureBox fieldFortificationPictureBox;
        private System.Windows.Forms.PictureBox axisMinorPictureBox;
        private System.Windows.Forms.PictureBox assaultPictureBox;
        private System.Windows.Forms.PictureBox fortressPictureBox;
        private System.Windows.Forms.PictureBox snowPictureBox;
        private System.Windows.Forms.PictureBox roughPictureBox;
        private System.Windows.Forms.PictureBox riverPictureBox;
        private System.Windows.Forms.PictureBox amphibiousPictureBox;
        private System.Windows.Forms.PictureBox swampPictureBox;
        private System.Windows.Forms.ToolTip toolTipAirborne;
        private System.Windows.Forms.ToolTip toolTipAssault;
        private System.Windows.Forms.ToolTip toolTipAxisMinor;
        private System.Windows.Forms.ToolTip toolTipFieldFortification;
        private System.Windows.Forms.ToolTip toolTipfortress;
        private System.Windows.Forms.ToolTip toolTipAmphibious;
        private System.Windows.Forms.ToolTip toolTipMaginot;
        private System.Windows.Forms.ToolTip toolTipMud;
        private System.Windows.Forms.ToolTip toolTipRiver;
        private System.Windows.Forms.ToolTip toolTipRough;
        private System.Windows.Forms.ToolTip toolTipSnow;
        private System.Windows.Forms.ToolTip toolTipSwamp;
        private bool airborneBattle = false;
        private bool amphibiousBattle = false;
        private bool assaultBattle = false;
        private bool axisMinorBattle = false;
        private bool fieldFortificationBattle = false;
        private bool fortressBattle = false;
        private bool maginotBattle = false;
        private bool mudBattle = false;
        private bool riverBattle = false;
        private bool roughBattle = false;
        private bool swampBattle = false;
        private bool snowBattle = false;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public battleInfoIcons()
        {
            InitializeComponent();

            // Initialize all icons to be invisible
            airbornePictureBox.Visible = false;
            amphibiousPictureBox.Visible = false;
            assaultPictureBox.Visible = false;
            axisMinorPictureBox.Visible = false;
            fieldFortificationPictureBox.Visible = false;
            fortressPictureBox.Visible = false;
            maginotPictureBox.Visible = false;
            mudPictureBox.Visible = false;
            riverPictureBox.Visible = false;
            roughPictureBox.Visible = false;
            swampPictureBox.Visible = false;
            snowPictureBox.Visible = false;

            toolTipAirborne.SetToolTip(airbornePictureBox, "All defenders, including those that reinforce via a Special Action,\r\nreceive an additional hit-bonus vs. infantry for the first round of\r\nthe initial combat");
            toolTipAmphibious.SetToolTip(amphibiousPictureBox, "Any defenders in the area invaded, including those that reinforce \r\nvia a Special Action, receive an additional hit-bonus vs. infantry for\r\nthe first round of the initial combat");
            toolTipAssault.SetToolTip(assaultPictureBox, "The defender fires first, rolling two dice per step, \r\nwith the attacker extracting losses. The attacker’s surviving units then \r\nfire with two dice per step, and the defender extracts losses.");
            toolTipAxisMinor.SetToolTip(axisMinorPictureBox, "If units from two or more different Axis Minor Powers are discovered \r\nin the same area at the start of a combat round, the Allied\r\nplayer receives an additional hit-bonus vs. infantry in that area for that\r\nround.");
            toolTipFieldFortification.SetToolTip(fieldFortificationPictureBox, "An area with a field fortification gives the defensive benefits of \r\nrough terrain to all friendly ground units for the mandatory first\r\nround of combat, but not for the optional counterattack, if launched.");
            toolTipfortress.SetToolTip(fortressPictureBox, "All units defending in a fortress receive two \r\nhit-bonuses every round of combat, and attacking armor loses its hitbonus \r\nvs. infantry.");
            toolTipMaginot.SetToolTip(maginotPictureBox, "Provides two hit-bonuses to defending Western\r\n-Allied Ground units if any attacking Ground Unit \r\nentered the area directly from an adjoining area \r\nin Germany or Belgium. any armored units that entered\r\nthe area directly through the German or Belgian border\r\nmay not fire in the initial round of combat");
            toolTipMud.SetToolTip(mudPictureBox, "Armor may never use any hit-bonuses in mud (attacking or defending).Defending infantry-class units receive a hit-bonus during\r\nmud turns. Ground-support units may not participate in combat in an \r\narea experiencing mud weather.");
            toolTipRiver.SetToolTip(riverPictureBox, "If any attacking Ground units entered a defended \r\narea by crossing a river and/or strait, the defending Ground \r\nUnits receive a hit-bonus against the unit type(s) that crossed");
            toolTipRough.SetToolTip(roughPictureBox, "Attacking armor loses its hit-bonus vs. infantry \r\nand all defending ground units receive a hit-bonus.");
            toolTipSwamp.SetToolTip(swampPictureBox, "Attacking infantry-class units (armor may not enter \r\nswamp) receive half the total dice the group would normally attack \r\nwith (fractions rounded down).");
            toolTipSnow.SetToolTip(snowPictureBox, "During snow turns all attacking units \r\nhalve the total number of combat dice due them \r\n(dropping fractions), for every Combat Phase in each \r\nplayer-turn. Armor and infantry class units are totaled \r\nand halved separately.Ground-support units may not \r\nparticipate in combat within a zone that is \r\nexperiencing snow. Swamp is treated as rough terrain during\r\nSnow Weather turns.");
        }

        public void SetBattleIcons(IGameStateInfoProvider gameInfoProvider, MapInfo.RegionID battleRegion, bool counterAttack)
        {
            LandRegionState.NewBattleStatus battleIcons =
                        gameInfoProvider.GetNewBattleStatus(battleRegion);

            List<Block> axisUnits = gameInfoProvider.GetRegionsAxisBlockList(battleRegion);
            Dictionary<MapInfo.CountryID, bool> axisCountryStacks = new Dictionary<MapInfo.CountryID, bool>();

            GameState.Weather regionWeather = gameInfoProvider.GetCurrentWeatherAtRegion(battleRegion);
            this.Visible = true;

            // Check and activate weather icons
            if (regionWeather == GameState.Weather.Mud)
                this.Mud = true;
            else if (regionWeather == GameState.Weather.Snow)
                this.Snow = true;

            // Check Axis Minor
            axisCountryStacks.Add(MapInfo.CountryID.Rumania, false);
            axisCountryStacks.Add(MapInfo.CountryID.Hungary, false);
            axisCountryStacks.Add(MapInfo.CountryID.Finland, false);
            axisCountryStacks.Add(MapInfo.CountryID.Bulgaria, false);

            foreach (Block blk in axisUnits)
            {
                if (axisCountryStacks.ContainsKey(blk.CountryOwner))
                    axisCountryStacks[blk.CountryOwner] = true;
            }

            int minorCounter = 0;
            foreach (MapInfo.CountryID cID in axisCountryStacks.Keys)
            {
                if (axisCountryStacks[cID])
                    minorCounter++;
            }

            if (minorCounter > 1)
                this.AxisMinor = true;

            // Check Field Fortification icon
            if (gameInfoProvider.DoesRegionHaveFieldFortification(battleRegion) ||
                    gameInfoProvider.DoesRegionHaveHeavyFieldFortification(battleRegion))
                if (!counterAttack)
                    this.FieldFortification = true;

            // Check Fortress icon
            if (battleRegion == MapInfo.RegionID.Sevastopol || battleRegion == MapInfo.RegionID.Leningrad ||
                    battleRegion == MapInfo.RegionID.Tobruk || battleRegion == MapInfo.RegionID.Gibraltar ||
                        battleRegion == MapInfo.RegionID.Malta)
                this.Fortress = true;

            // Check Maginot icon
            if (!counterAttack)
            {
                if (battleIcons == LandRegionState.NewBattleStatus.newMaginotAndRiverAgainstArmorBattle ||
                        battleIcons == LandRegionState.NewBattleStatus.newMaginotAndRiverAgainstInfAndArmorBattle
                            || battleIcons == LandRegionState.NewBattleStatus.newMaginotAndRiverAgainstInfBattle ||
                                battleIcons == LandRegionState.NewBattleStatus.newMaginotBattle)
                    this.Maginot = true;

                if (battleIcons == LandRegionState.NewBattleStatus.newMaginotAndRiverAgainstArmorBattle ||
                        battleIcons == LandRegionState.NewBattleStatus.newMaginotAndRiverAgainstInfAndArmorBattle
                            || battleIcons == LandRegionState.NewBattleStatus.newMaginotAndRiverAgainstInfBattle ||
                                battleIcons == LandRegionState.NewBattleStatus.newRiverCrossingAgainstArmorBattle
                                    || battleIcons == LandRegionState.NewBattleStatus.newRiverCrossingAgainstInfAndArmorBattle
                                        || battleIcons == LandRegionState.NewBattleStatus.newRiverCrossingAgainstInfBattle)
                    this.River = true;
            }

            // Check terrain
            if (((LandRegion)(MapInfo.GetRegion(battleRegion))).Terrain == MapInfo.terrainType.rough)
                this.Rough = true;
            else if (((LandRegion)(MapInfo.GetRegion(battleRegion))).Terrain == MapInfo.terrainType.swamp)
                this.Swamp = true;

            // Check assault
            if (battleIcons == LandRegionState.NewBattleStatus.newAirborneBattle)
                this.Airborne = true;
            else if (battleIcons == LandRegionState.NewBattleStatus.newAmphibiousBattle)
                this.Amphibious = true;
        }

        /// <summary>
        /// Battle info icon visibility setter.
        /// </summary>
        public void SetBattleIconVisibility()
        {
            airbornePictureBox.Visible = airborneBattle;
            amphibiousPictureBox.Visible = amphibiousBattle;
            assaultPictureBox.Visible = assaultBattle;
            axisMinorPictureBox.Visible = axisMinorBattle;
            fieldFortificationPictureBox.Visible = fieldFortificationBattle;
            fortressPictureBox.Visible = fortressBattle;
            maginotPictureBox.Visible = maginotBattle;
            mudPictureBox.Visible = mudBattle;
            riverPictureBox.Visible = riverBattle;
            roughPictureBox.Visible = roughBattle;
            swampPictureBox.Visible = swampBattle;
            snowPictureBox.Visible = snowBattle;
        }

        /// <summary>
        /// Battle info icon setters.
        /// </summary>
        public bool Airborne
        {
            get { return airborneBattle; }
            set
            {
                airbornePictureBox.Visible = value;
                airborneBattle = value;
            }
        }
        public bool Amphibious
        {
            get { return amphibiousBattle; }
            set
            {
                amphibiousPictureBox.Visible = value;
                amphibiousBattle = value;
            }
        }
        public bool Assault
        {
            get { return assaultBattle; }
            set
            {
                assaultPictureBox.Visible = value;
                assaultBattle = value;
            }
        }
        public bool AxisMinor
        {
            get { return axisMinorBattle; }
            set
            {
                axisMinorPictureBox.Visible = value;
                axisMinorBattle = value;
            }
        }
        public bool FieldFortification
        {
            get { return fieldFortificationBattle; }
            set
            {
                fieldFortificationPictureBox.Visible = value;
                fieldFortificationBattle = value;
            }
        }
        public bool Fortress
        {
            get { return fortressBattle; }
            set
            {
                fortressPictureBox.Visible = value;
                fortressBattle = value;
            }
        }
        public bool Maginot
        {
            get { return maginotBattle; }
            set
            {
                maginotPictureBox.Visible = value;
                maginotBattle = value;
            }
        }
        public bool Mud
        {
            get { return mudBattle; }
            set
            {
                mudPictureBox.Visible = value;
                mudBattle = value;
            }
        }
        public bool River
        {
            get { return riverBattle; }
            set
            {
                riverPictureBox.Visible = value;
                riverBattle = value;
            }
        }
        public bool Rough
        {
            get { return roughBattle; }
            set
            {
                roughPictureBox.Visible = value;
                roughBattle = value;
            }
        }
        public bool Swamp
        {
            get { return swampBattle; }
            set
            {
                swampPictureBox.Visible = value;
                swampBattle = value;
            }
        }
        public bool Snow
        {
            get { return snowBattle; }
            set
            {
                snowPictureBox.Visible = value;
                snowBattle = value;
            }
        }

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

        #region  Windows Form Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.amphibiousPictureBox = new System.Windows.Forms.PictureBox();
            this.riverPictureBox = new System.Windows.Forms.PictureBox();
            this.roughPictureBox = new System.Windows.Forms.PictureBox();
            this.snowPictureBox = new System.Windows.Forms.PictureBox();
            this.fortressPictureBox = new System.Windows.Forms.PictureBox();
            this.assaultPictureBox = new System.Windows.Forms.PictureBox();
            this.axisMinorPictureBox = new System.Windows.Forms.PictureBox();
            this.fieldFortificationPictureBox = new System.Windows.Forms.PictureBox();
            this.mudPictureBox = new System.Windows.Forms.PictureBox();
            this.maginotPictureBox = new System.Windows.Forms.PictureBox();
            this.airbornePictureBox = new System.Windows.Forms.PictureBox();
            this.swampPictureBox = new System.Windows.Forms.PictureBox();
            this.toolTipAirborne = new System.Windows.Forms.ToolTip(this.components);
            this.toolTipAssault = new System.Windows.Forms.ToolTip(this.components);
            this.toolTipAxisMinor = new System.Windows.Forms.ToolTip(this.components);
            this.toolTipFieldFortification = new System.Windows.Forms.ToolTip(this.components);
            this.toolTipfortress = new System.Windows.Forms.ToolTip(this.components);
            this.toolTipAmphibious = new System.Windows.Forms.ToolTip(this.components);
            this.toolTipMaginot = new System.Windows.Forms.ToolTip(this.components);
            this.toolTipMud = new System.Windows.Forms.ToolTip(this.components);
            this.toolTipRiver = new System.Windows.Forms.ToolTip(this.components);
            this.toolTipRough = new System.Windows.Forms.ToolTip(this.components);
            this.toolTipSnow = new System.Windows.Forms.ToolTip(this.components);
            this.toolTipSwamp = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.amphibiousPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.riverPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.roughPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.snowPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fortressPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.assaultPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.axisMinorPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fieldFortificationPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mudPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.maginotPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.airbornePictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.swampPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // amphibiousPictureBox
            // 
            this.amphibiousPictureBox.Image = global::EuropeEngulfed.NET.Properties.Resources.amphibiousBattleIcon;
            this.amphibiousPictureBox.Location = new System.Drawing.Point(131, 0);
            this.amphibiousPictureBox.Name = "amphibiousPictureBox";
            this.amphibiousPictureBox.Size = new System.Drawing.Size(25, 25);
            this.amphibiousPictureBox.TabIndex = 10;
            this.amphibiousPictureBox.TabStop = false;
            // 
            // riverPictureBox
            // 
            this.riverPictureBox.Image = global::EuropeEngulfed.NET.Properties.Resources.riverBattleIcon;
            this.riverPictureBox.Location = new System.Drawing.Point(53, 25);
            this.riverPictureBox.Name = "riverPictureBox";
            this.riverPictureBox.Size = new System.Drawing.Size(25, 25);
            this.riverPictureBox.TabIndex = 9;
            this.riverPictureBox.TabStop = false;
            // 
            // roughPictureBox
            // 
            this.roughPictureBox.Image = global::EuropeEngulfed.NET.Properties.Resources.roughBattleIcon;
            this.roughPictureBox.Location = new System.Drawing.Point(79, 25);
            this.roughPictureBox.Name = "roughPictureBox";
            this.roughPictureBox.Size = new System.Drawing.Size(25, 25);
            this.roughPictureBox.TabIndex = 8;
            this.roughPictureBox.TabStop = false;
            // 
            // snowPictureBox
            // 
            this.snowPictureBox.Image = global::EuropeEngulfed.NET.Properties.Resources.snowBattleIcon;
            this.snowPictureBox.Location = new System.Drawing.Point(105, 25);
            this.snowPictureBox.Name = "snowPictureBox";
            this.snowPictureBox.Size = new System.Drawing.Size(25, 25);
            this.snowPictureBox.TabIndex = 7;
            this.snowPictureBox.TabStop = false;
            // 
            // fortressPictureBox
            // 
            this.fortressPictureBox.Image = global::EuropeEngulfed.NET.Properties.Resources.fortressBattleIcon;
            this.fortressPictureBox.Location = new System.Drawing.Point(105, 0);
            this.fortressPictureBox.Name = "fortressPictureBox";
            this.fortressPictureBox.Size = new System.Drawing.Size(25, 25);
            this.fortressPictureBox.TabIndex = 6;
            this.fortressPictureBox.TabStop = false;
            // 
            // assaultPictureBox
            // 
            this.assaultPictureBox.Image = global::EuropeEngulfed.NET.Properties.Resources.assaultBattleIcon;
            this.assaultPictureBox.Location = new System.Drawing.Point(27, 0);
            this.assaultPictureBox.Name = "assaultPictureBox";
            this.assaultPictureBox.Size = new System.Drawing.Size(25, 25);
            this.assaultPictureBox.TabIndex = 5;
            this.assaultPictureBox.TabStop = false;
            // 
            // axisMinorPictureBox
            // 
            this.axisMinorPictureBox.Image = global::EuropeEngulfed.NET.Properties.Resources.axisminorBattleIcon;
            this.axisMinorPictureBox.Location = new System.Drawing.Point(53, 0);
            this.axisMinorPictureBox.Name = "axisMinorPictureBox";
            this.axisMinorPictureBox.Size = new System.Drawing.Size(25, 25);
            this.axisMinorPictureBox.TabIndex = 4;
            this.axisMinorPictureBox.TabStop = false;
            // 
            // fieldFortificationPictureBox
            // 
            this.fieldFortificationPictureBox.Image = global::EuropeEngulfed.NET.Properties.Resources.fieldfortificationBattleIcon;
            this.fieldFortificationPictureBox.Location = new System.Drawing.Point(79, 0);
            this.fieldFortificationPictureBox.Name = "fieldFortificationPictureBox";
            this.fieldFortificationPictureBox.Size = new System.Drawing.Size(25, 25);
            this.fieldFortificationPictureBox.TabIndex = 3;
            this.fieldFortificationPictureBox.TabStop = false;
            // 
            // mudPictureBox
            // 
            this.mudPictureBox.Image = global::EuropeEngulfed.NET.Properties.Resources.mudBattleIcon;
            this.mudPictureBox.Location = new System.Drawing.Point(27, 25);
            this.mudPictureBox.Name = "mudPictureBox";
            this.mudPictureBox.Size = new System.Drawing.Size(25, 25);
            this.mudPictureBox.TabIndex = 2;
            this.mudPictureBox.TabStop = false;
            // 
            // maginotPictureBox
            // 
            this.maginotPictureBox.Image = global::EuropeEngulfed.NET.Properties.Resources.maginotBattleIcon;
            this.maginotPictureBox.Location = new System.Drawing.Point(1, 25);
            this.maginotPictureBox.Name = "maginotPictureBox";
            this.maginotPictureBox.Size = new System.Drawing.Size(25, 25);
            this.maginotPictureBox.TabIndex = 1;
            this.maginotPictureBox.TabStop = false;
            // 
            // airbornePictureBox
            // 
            this.airbornePictureBox.Image = global::EuropeEngulfed.NET.Properties.Resources.airborneBattleIcon;
            this.airbornePictureBox.Location = new System.Drawing.Point(1, 0);
            this.airbornePictureBox.Name = "airbornePictureBox";
            this.airbornePictureBox.Size = new System.Drawing.Size(25, 25);
            this.airbornePictureBox.TabIndex = 0;
            this.airbornePictureBox.TabStop = false;
            // 
            // swampPictureBox
            // 
            this.swampPictureBox.Image = global::EuropeEngulfed.NET.Properties.Resources.swampBattleIcon;
            this.swampPictureBox.Location = new System.Drawing.Point(131, 25);
            this.swampPictureBox.Name = "swampPictureBox";
            this.swampPictureBox.Size = new System.Drawing.Size(25, 25);
            this.swampPictureBox.TabIndex = 11;
            this.swampPictureBox.TabStop = false;
            // 
            // toolTipAirborne
            // 
            this.toolTipAirborne.ToolTipTitle = "Airborne Assault";
            // 
            // toolTipAssault
            // 
            this.toolTipAssault.ToolTipTitle = "Assault";
            // 
            // toolTipAxisMinor
            // 
            this.toolTipAxisMinor.ToolTipTitle = "Axis Minor";
            // 
            // toolTipFieldFortification
            // 
            this.toolTipFieldFortification.ToolTipTitle = "Field Fortification";
            // 
            // toolTipfortress
            // 
            this.toolTipfortress.ToolTipTitle = "Fortress";
            // 
            // toolTipAmphibious
            // 
            this.toolTipAmphibious.ToolTipTitle = "Amphibious Assault";
            // 
            // toolTipMaginot
            // 
            this.toolTipMaginot.ToolTipTitle = "Maginot Line";
            // 
            // toolTipMud
            // 
            this.toolTipMud.ToolTipTitle = "Mud";
            // 
            // toolTipRiver
            // 
            this.toolTipRiver.ToolTipTitle = "River Crossing";
            // 
            // toolTipRough
            // 
            this.toolTipRough.ToolTipTitle = "Rough";
            // 
            // toolTipSnow
            // 
            this.toolTipSnow.ToolTipTitle = "Snow";
            // 
            // toolTipSwamp
            // 
            this.toolTipSwamp.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.toolTipSwamp.ToolTipTitle = "Swamp";
            // 
            // battleInfoIcons
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.Controls.Add(swampPictureBox);
            this.Controls.Add(this.amphibiousPictureBox);
            this.Controls.Add(this.riverPictureBox);
            this.Controls.Add(this.roughPictureBox);
            this.Controls.Add(this.snowPictureBox);
            this.Controls.Add(this.fortressPictureBox);
            this.Controls.Add(this.assaultPictureBox);
            this.Controls.Add(this.axisMinorPictureBox);
            this.Controls.Add(this.fieldFortificationPictureBox);
            this.Controls.Add(this.mudPictureBox);
            this.Controls.Add(this.maginotPictureBox);
            this.Controls.Add(this.airbornePictureBox);
            this.Name = "battleInfoIcons";
            this.Size = new System.Drawing.Size(156, 50);
            ((System.ComponentModel.ISupportInitialize)(this.amphibiousPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.riverPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.roughPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.snowPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fortressPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.assaultPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.axisMinorPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fieldFortificationPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mudPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.maginotPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.airbornePictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.swampPictureBox)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
