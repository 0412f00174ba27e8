/*
 * Runs one side's fire in one land battle round. The constructor copies each side's blocks into
 * BlockInfo wrappers and gathers the ground support units (GSUs) taking part, filtered by the
 * countries listed as spending supply and by the per-country GSU selections.
 * SetupBlocksByHittingPowerAndClass then sorts the shown side's blocks into twelve groups by class
 * (armor or infantry) and by the lowest die face that hits, and rebuilds the list views.
 * Right-click menus and Fire All call FireUnit, which rolls dice and raises the shared
 * numArmorHits and numInfantryHits counters. Each action rebuilds the groups and repaints the
 * arrows. OK closes only when every shown block has fired, and the caller then reads InfantryHits
 * and ArmorHits.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Reflection;

namespace EuropeEngulfed.NET
{
    partial class CombatDialog : Form
    {
        /// <summary>
        /// Passed in by the caller and used only by FireUnit, where r.Next(6) + 1 gives a die face
        /// from 1 to 6.
        /// </summary>
        private Random r;
        /// <summary>
        /// Chooses the active side. When true, the attacking blocks fire from the top group boxes
        /// and the defending blocks appear as non-active pieces in the bottom boxes. When false,
        /// the roles swap. Nearly every method branches on this flag.
        /// </summary>
        private bool shownForAttacker;
        /// <summary>
        /// Set for an assault battle. FireUnit doubles each block's roll strength before any
        /// halving.
        /// </summary>
        private bool assault;
        /// <summary>
        /// Kept for FireUnit, which looks up the land region to find its original country for the
        /// snow rule.
        /// </summary>
        private MapInfo.RegionID battleRegion;
        /// <summary>
        /// Read once in the constructor. It gates the mud and snow limits on bonuses, the Clear or
        /// LightMud check for assigning ground support, and the halving of rolls in snow.
        /// </summary>
        private GameState.Weather battleWeather;
        /// <summary>
        /// Which player type is attacking. The "Allied vs Mixed Axis Minor" bonus applies only when
        /// this is the Allied player.
        /// </summary>
        private GameController.playerType attacker;
        /// <summary>
        /// Wrappers around copies of the attacking blocks, so firing state, die rolls and ground
        /// support marks live on the wrapper and not on the game's own blocks.
        /// </summary>
        private List<BlockInfo> attackerBlockList;
        /// <summary>
        /// Copies of the attacking GSUs chosen in the constructor. Their count per country limits
        /// how many blocks can be marked as ground supported.
        /// </summary>
        private List<GroundSupportUnit> attackerGSUList;
        /// <summary>
        /// Wrappers around copies of the defending blocks. Same role as the attacking list.
        /// </summary>
        private List<BlockInfo> defenderBlockList;
        private List<GroundSupportUnit> defenderGSUList;
        /// <summary>
        /// Groups of the shown side's armor blocks, one per to-hit number N. A die showing N or
        /// more hits. SetupBlocksByHittingPowerAndClass clears and refills all twelve groups on
        /// every rebuild.
        /// </summary>
        private List<BlockInfo> armorHittingOn1;
        private List<BlockInfo> armorHittingOn2;
        private List<BlockInfo> armorHittingOn3;
        private List<BlockInfo> armorHittingOn4;
        private List<BlockInfo> armorHittingOn5;
        private List<BlockInfo> armorHittingOn6;
        /// <summary>
        /// Infantry counterparts of the armor groups. Each shown infantry block sits in exactly one
        /// of them after a rebuild.
        /// </summary>
        private List<BlockInfo> infantryHittingOn1;
        private List<BlockInfo> infantryHittingOn2;
        private List<BlockInfo> infantryHittingOn3;
        private List<BlockInfo> infantryHittingOn4;
        private List<BlockInfo> infantryHittingOn5;
        private List<BlockInfo> infantryHittingOn6;
        /// <summary>
        /// Blocks of the side that is not firing. The constructor adds the original Block objects
        /// here, not copies. The non-active list views draw them by item index, so their order must
        /// match the order the items were added.
        /// </summary>
        private List<Block> nonActiveArmorList;
        private List<Block> nonActiveInfantryList;
        /// <summary>
        /// Only incremented after construction, by FireUnit. It is never cleared, so it totals
        /// every armor hit scored during the dialog's life and feeds back into target choice and
        /// bonus rules.
        /// </summary>
        private int numArmorHits; //number of hits from armor blocks
        /// <summary>
        /// Incremented by FireUnit for each hit that lands on an infantry step. Also read by the
        /// setup and targeting step counts.
        /// </summary>
        private int numInfantryHits; //number of hits from infantry blocks
        /// <summary>
        /// Block under the last right-click. The menu handlers act on it, so it must be set before
        /// the menu is shown.
        /// </summary>
        private BlockInfo contextBlockInfo;
        private Bitmap hitImage;
        /// <summary>
        /// True for a counterattack. It turns on the attacking "vs Airborne/Amphibious" bonus and
        /// turns off the defending river crossing bonus.
        /// </summary>
        private bool counterAttack;
        /// <summary>
        /// Read once from the game state. When true, Italian blocks lose every hit bonus.
        /// </summary>
        private bool italianMoraleHasCollapsed;
        /// <summary>
        /// Read once per region. The river crossing bonus for the defending side depends on which
        /// of its values applies.
        /// </summary>
        private LandRegionState.NewBattleStatus newBattleStatus;
        /// <summary>
        /// Pixel offset that each list view keeps from the top of its group box. The block and die
        /// tile rows are also measured from it.
        /// </summary>
        private int GAPFORLISTVIEWS = 10;
        /// <summary>
        /// Four arrow flags. They are set at the end of SetupBlocksByHittingPowerAndClass from step
        /// counts and read only by CombatDialog_Paint to choose which red arrows to draw.
        /// </summary>
        private bool armorHittingArmor = false;
        private bool armorHittingInfantry = false;
        private bool infantryHittingArmor = false;
        private bool infantryHittingInfantry = false;
        /// <summary>
        /// SetupActiveListView raises this by one for each list view it builds, and it is not reset
        /// between rebuilds, so tab indexes keep growing.
        /// </summary>
        private int tabIndex = 51; //active list views take tab indexes counting up from 51

        /// <summary>
        /// Convenience overload. It passes null for the countries list, so every block and GSU in
        /// the region counts as taking part.
        /// </summary>
        public CombatDialog(IGameStateInfoProvider gameInfoProvider, MapInfo.RegionID battleRegion, bool shownForAttacker, GameController.playerType attacker, bool assault, Dictionary<MapInfo.CountryID, int> attackingGSUSelections, Dictionary<MapInfo.CountryID, int> defendingGSUSelections, bool counterAttack, Random r)
            : this(gameInfoProvider, battleRegion, shownForAttacker, attacker, assault, attackingGSUSelections, defendingGSUSelections, counterAttack, null, r)
        {
        }

        /// <summary>
        /// Builds the dialog state in a fixed order: controls, battle conditions, icons, block and
        /// GSU lists, list views, the Maginot pre-fire, then the first grouping.
        /// countriesSpendingSAInBattle limits which of the attacking side's blocks and GSUs join; a
        /// null or empty list lets all of them join.
        /// </summary>
        public CombatDialog(IGameStateInfoProvider gameInfoProvider, MapInfo.RegionID battleRegion, bool shownForAttacker, GameController.playerType attacker, 
            bool assault, Dictionary<MapInfo.CountryID, int> attackingGSUSelections, Dictionary<MapInfo.CountryID, int> defendingGSUSelections, bool counterAttack,
            List<MapInfo.CountryID> countriesSpendingSAInBattle, Random r)
        {
            // Must run first, because the group boxes, eyeButton and battleIcons used below are
            // created here.
            InitializeComponent();
            this.shownForAttacker = shownForAttacker;
            this.assault = assault;
            this.battleRegion = battleRegion;
            // Weather, Italian morale and new battle status are captured once. Later changes in
            // the game state do not reach an open dialog.
            battleWeather = gameInfoProvider.GetCurrentWeatherAtRegion(battleRegion);
            this.counterAttack = counterAttack;
            italianMoraleHasCollapsed = gameInfoProvider.ItalianMoraleHasCollapsed();
            newBattleStatus = gameInfoProvider.GetNewBattleStatus(battleRegion);
            // Sets the terrain and situation icons. The Maginot check below and every bonus rule
            // in SetupBlocksByHittingPowerAndClass read these icon flags, so this call must come
            // before them.
            battleIcons.SetBattleIcons(gameInfoProvider, battleRegion, counterAttack);
            this.attacker = attacker;
            this.r = r;
            // Loads the hit bitmap from the embedded resource stream of the running assembly.
            Assembly _assembly = Assembly.GetExecutingAssembly();
            Stream _imageStream = _assembly.GetManifestResourceStream("EuropeEngulfed.NET.Resources.Hits.bmp");
            this.hitImage = (Bitmap)Image.FromStream(_imageStream);
            attackerBlockList = new List<BlockInfo>();
            attackerGSUList = new List<GroundSupportUnit>();
            defenderBlockList = new List<BlockInfo>();
            defenderGSUList = new List<GroundSupportUnit>();
            nonActiveArmorList = new List<Block>();
            nonActiveInfantryList = new List<Block>();
            armorHittingOn1 = new List<BlockInfo>();
            armorHittingOn2 = new List<BlockInfo>();
            armorHittingOn3 = new List<BlockInfo>();
            armorHittingOn4 = new List<BlockInfo>();
            armorHittingOn5 = new List<BlockInfo>();
            armorHittingOn6 = new List<BlockInfo>();
            infantryHittingOn1 = new List<BlockInfo>();
            infantryHittingOn2 = new List<BlockInfo>();
            infantryHittingOn3 = new List<BlockInfo>();
            infantryHittingOn4 = new List<BlockInfo>();
            infantryHittingOn5 = new List<BlockInfo>();
            infantryHittingOn6 = new List<BlockInfo>();
            numArmorHits = 0;
            numInfantryHits = 0;
            // The window title names the region through its enum name, for example "Battle in X",
            // with an "Assault" prefix for assaults.
            if (assault)
                this.Text = "Assault Battle in " + Enum.GetName(battleRegion.GetType(), battleRegion);
            else
                this.Text = "Battle in " + Enum.GetName(battleRegion.GetType(), battleRegion);
            // The view-map button is only offered to the defending player. Its click closes the
            // dialog with Cancel.
            if (shownForAttacker)
                eyeButton.Visible = false;

            //Setup Block lists
            if (attacker == GameController.playerType.AlliedPlayer)
            {
                // Allied player attacking: Allied blocks form the attacking list and Axis blocks
                // the defending list.
                foreach (Block block in gameInfoProvider.GetRegionsAlliedBlockList(battleRegion))
                {
                    Block b = block;
                    bool blockInThisBattle = false;
                    // A non-empty country list admits a block only if its owner is listed, or it
                    // is Free French while the USA is listed, or it belongs to an Axis minor power
                    // while Germany is listed. A null or empty list admits every block.
                    if (countriesSpendingSAInBattle != null && countriesSpendingSAInBattle.Count > 0)
                    {
                        if (countriesSpendingSAInBattle.Contains(b.CountryOwner) || (countriesSpendingSAInBattle.Contains(MapInfo.CountryID.USA) && b.CountryOwner == MapInfo.CountryID.FreeFrance) || ((MapInfo.IsAxisMinorPower(b.CountryOwner) && countriesSpendingSAInBattle.Contains(MapInfo.CountryID.Germany))))
                            blockInThisBattle = true;
                    }
                    else
                        blockInThisBattle = true;
                    if (blockInThisBattle)
                    {
                        // Wraps a copy with hasFired false and no ground support, so changes made
                        // in the dialog leave the game's block untouched.
                        attackerBlockList.Add(new BlockInfo(b.Copy(), false, false));
                        // When the defending player is shown, the attacking blocks become the
                        // non-active display. The original block, not the copy, goes into the
                        // display list.
                        if (!shownForAttacker)
                        {
                            if (b.IsArmorClass())
                                nonActiveArmorList.Add(b);
                            else
                                nonActiveInfantryList.Add(b);
                        }
                    }
                }
                // Selection path: the per-country counts cap how many GSUs join.
                if (attackingGSUSelections != null)
                {
                    // Works on a copy, so the caller's dictionary keeps its counts. Each GSU taken
                    // uses up one unit of its country's count.
                    Dictionary<MapInfo.CountryID, int> remainingAttackingGSUSelections = new Dictionary<MapInfo.CountryID, int>(attackingGSUSelections);
                    // When no defending selection was given, GSUs of countries missing from the
                    // attacking selection are all taken, with no supply check. Example: selection
                    // {country A: 2}, region holds three in-supply GSUs of A and one of country B.
                    // Two of A are taken, the third is skipped, and B's is taken only if
                    // defendingGSUSelections is null.
                    bool addRestOfGSUs = defendingGSUSelections == null;
                    foreach (GroundSupportUnit gsu in gameInfoProvider.GetRegionsAlliedGSUList(battleRegion))
                    {
                        GroundSupportUnit g = gsu;
                        bool gsuInThisBattle = false;
                        if (countriesSpendingSAInBattle != null && countriesSpendingSAInBattle.Count > 0)
                        {
                            // The GSU filter matches the block filter except for the Axis minor
                            // clause: an owner that is listed, or Free French with the USA listed.
                            if (countriesSpendingSAInBattle.Contains(g.CountryOwner) || (countriesSpendingSAInBattle.Contains(MapInfo.CountryID.USA) && g.CountryOwner == MapInfo.CountryID.FreeFrance))
                                gsuInThisBattle = true;
                        }
                        else
                            gsuInThisBattle = true;
                        if (gsuInThisBattle)
                        {
                            if (remainingAttackingGSUSelections.ContainsKey(g.CountryOwner))
                            {
                                // Out-of-supply GSUs are passed over, and a country whose count is
                                // used up takes no more.
                                if (!g.OutOfSupply && remainingAttackingGSUSelections[g.CountryOwner] > 0)
                                {
                                    attackerGSUList.Add(g.Copy());
                                    remainingAttackingGSUSelections[g.CountryOwner] = remainingAttackingGSUSelections[g.CountryOwner] - 1;
                                }
                            }
                            else if (addRestOfGSUs)
                            {
                                attackerGSUList.Add(g.Copy());
                            }
                        }
                    }
                }
                else
                {
                    // No selection: every GSU that takes part and is in supply joins.
                    foreach (GroundSupportUnit gsu in gameInfoProvider.GetRegionsAlliedGSUList(battleRegion))
                    {
                        GroundSupportUnit g = gsu;
                        bool gsuInThisBattle = false;
                        if (countriesSpendingSAInBattle != null && countriesSpendingSAInBattle.Count > 0)
                        {
                            if (countriesSpendingSAInBattle.Contains(g.CountryOwner) || (countriesSpendingSAInBattle.Contains(MapInfo.CountryID.USA) && g.CountryOwner == MapInfo.CountryID.FreeFrance))
                                gsuInThisBattle = true;
                        }
                        else
                            gsuInThisBattle = true;
                        if (gsuInThisBattle)
                        {
                            if (!g.OutOfSupply)
                                attackerGSUList.Add(g.Copy());
                        }
                    }
                }
                // Defending Axis blocks take no country filter. Every Axis block in the region
                // defends.
                foreach (Block block in gameInfoProvider.GetRegionsAxisBlockList(battleRegion))
                {
                    Block b = block;
                    defenderBlockList.Add(new BlockInfo(b.Copy(), false, false));
                    // When the attacking player is shown, the defending blocks are the non-active
                    // display.
                    if (shownForAttacker)
                    {
                        if (b.IsArmorClass())
                            nonActiveArmorList.Add(b);
                        else
                            nonActiveInfantryList.Add(b);
                    }
                }
                // Defending GSUs take no country filter, only the selection counts and the supply
                // check.
                if (defendingGSUSelections != null)
                {
                    Dictionary<MapInfo.CountryID, int> remainingDefendingGSUSelections = new Dictionary<MapInfo.CountryID, int>(defendingGSUSelections);
                    // Mirrors the attacking side: unselected countries' GSUs are all added only
                    // when no attacking selection exists.
                    bool addRestOfGSUs = attackingGSUSelections == null;
                    foreach (GroundSupportUnit gsu in gameInfoProvider.GetRegionsAxisGSUList(battleRegion))
                    {
                        GroundSupportUnit g = gsu;
                        if (remainingDefendingGSUSelections.ContainsKey(g.CountryOwner))
                        {
                            if (!g.OutOfSupply && remainingDefendingGSUSelections[g.CountryOwner] > 0)
                            {
                                defenderGSUList.Add(g.Copy());
                                remainingDefendingGSUSelections[g.CountryOwner] = remainingDefendingGSUSelections[g.CountryOwner] - 1;
                            }
                        }
                        else if (addRestOfGSUs)
                        {
                            defenderGSUList.Add(g.Copy());
                        }
                    }
                }
                else
                {
                    // Without a selection, every in-supply Axis GSU defends.
                    foreach (GroundSupportUnit gsu in gameInfoProvider.GetRegionsAxisGSUList(battleRegion))
                    {
                        GroundSupportUnit g = gsu;
                        if (!g.OutOfSupply)
                            defenderGSUList.Add(g.Copy());
                    }
                }
            }
            else
            {
                // Axis player attacking: Allied blocks defend and Axis blocks attack.
                foreach(Block block in gameInfoProvider.GetRegionsAlliedBlockList(battleRegion))
                {
                    Block b = block;
                    defenderBlockList.Add(new BlockInfo(b.Copy(), false, false));
                    if (shownForAttacker)
                    {
                        if (b.IsArmorClass())
                            nonActiveArmorList.Add(b);
                        else
                            nonActiveInfantryList.Add(b);
                    }
                }
                // Same selection logic as the Allied branch, applied to Axis GSUs.
                if (attackingGSUSelections != null)
                {
                    Dictionary<MapInfo.CountryID, int> remainingAttackingGSUSelections = new Dictionary<MapInfo.CountryID, int>(attackingGSUSelections);
                    bool addRestOfGSUs = defendingGSUSelections == null;
                    foreach (GroundSupportUnit gsu in gameInfoProvider.GetRegionsAxisGSUList(battleRegion))
                    {
                        GroundSupportUnit g = gsu;
                        bool gsuInThisBattle = false;
                        if (countriesSpendingSAInBattle != null && countriesSpendingSAInBattle.Count > 0)
                        {
                            // Axis filter: Italian units join only if Italy is listed, and every
                            // non-Italian Axis unit joins if Germany is listed.
                            if ((g.CountryOwner == MapInfo.CountryID.Italy && countriesSpendingSAInBattle.Contains(g.CountryOwner)) || (countriesSpendingSAInBattle.Contains(MapInfo.CountryID.Germany) && g.CountryOwner != MapInfo.CountryID.Italy))
                                gsuInThisBattle = true;
                        }
                        else
                            gsuInThisBattle = true;
                        if (gsuInThisBattle)
                        {
                            if (remainingAttackingGSUSelections.ContainsKey(g.CountryOwner))
                            {
                                if (!g.OutOfSupply && remainingAttackingGSUSelections[g.CountryOwner] > 0)
                                {
                                    attackerGSUList.Add(g.Copy());
                                    remainingAttackingGSUSelections[g.CountryOwner] = remainingAttackingGSUSelections[g.CountryOwner] - 1;
                                }
                            }
                            else if (addRestOfGSUs)
                            {
                                attackerGSUList.Add(g.Copy());
                            }
                        }
                    }
                }
                else
                {
                    foreach (GroundSupportUnit gsu in gameInfoProvider.GetRegionsAxisGSUList(battleRegion))
                    {
                        GroundSupportUnit g = gsu;
                        if (!g.OutOfSupply)
                            attackerGSUList.Add(g.Copy());
                    }
                }
                // Axis blocks use the same Italy and Germany filter as Axis GSUs.
                foreach (Block block in gameInfoProvider.GetRegionsAxisBlockList(battleRegion))
                {
                    Block b = block;
                    bool blockInThisBattle = false;
                    if (countriesSpendingSAInBattle != null && countriesSpendingSAInBattle.Count > 0)
                    {
                        if ((b.CountryOwner == MapInfo.CountryID.Italy && countriesSpendingSAInBattle.Contains(b.CountryOwner)) || (countriesSpendingSAInBattle.Contains(MapInfo.CountryID.Germany) && b.CountryOwner != MapInfo.CountryID.Italy))
                            blockInThisBattle = true;
                    }
                    else
                        blockInThisBattle = true;
                    if (blockInThisBattle)
                    {
                        attackerBlockList.Add(new BlockInfo(b.Copy(), false, false));
                        // Attacking blocks are shown as non-active pieces when the defending
                        // player is viewing.
                        if (!shownForAttacker)
                        {
                            if (b.IsArmorClass())
                                nonActiveArmorList.Add(b);
                            else
                                nonActiveInfantryList.Add(b);
                        }
                    }
                }
                // Allied GSUs defend under the same selection rules as above.
                if (defendingGSUSelections != null)
                {
                    Dictionary<MapInfo.CountryID, int> remainingDefendingGSUSelections = new Dictionary<MapInfo.CountryID, int>(defendingGSUSelections);
                    bool addRestOfGSUs = attackingGSUSelections == null;
                    foreach (GroundSupportUnit gsu in gameInfoProvider.GetRegionsAlliedGSUList(battleRegion))
                    {
                        GroundSupportUnit g = gsu;
                        if (remainingDefendingGSUSelections.ContainsKey(g.CountryOwner))
                        {
                            if (!g.OutOfSupply && remainingDefendingGSUSelections[g.CountryOwner] > 0)
                            {
                                defenderGSUList.Add(g.Copy());
                                remainingDefendingGSUSelections[g.CountryOwner] = remainingDefendingGSUSelections[g.CountryOwner] - 1;
                            }
                        }
                        else if (addRestOfGSUs)
                            defenderGSUList.Add(g.Copy());
                    }
                }
                else
                {
                    foreach (GroundSupportUnit gsu in gameInfoProvider.GetRegionsAlliedGSUList(battleRegion))
                    {
                        GroundSupportUnit g = gsu;
                        if (!g.OutOfSupply)
                            defenderGSUList.Add(g.Copy());
                    }
                }
            }
            // The tile is a third larger than a GSU piece in each direction. Each item carries
            // only description text; the owner-draw handler paints the GSU at the same index, so
            // the item order must match attackerGSUList.
            attackerGSUListView.View = View.Tile;
            attackerGSUListView.TileSize = new Size((int)(PlayingPieceGraphics.GetGSUSize().Width + PlayingPieceGraphics.GetGSUSize().Width / 3), (int)(PlayingPieceGraphics.GetGSUSize().Height + PlayingPieceGraphics.GetGSUSize().Height / 3));
            foreach (GroundSupportUnit gsu in attackerGSUList)
            {
                attackerGSUListView.Items.Add(gsu.GetDescription());
            }
            // Same layout for the defending GSUs, drawn from defenderGSUList by index.
            defenderGSUListView.View = View.Tile;
            defenderGSUListView.TileSize = new Size((int)(PlayingPieceGraphics.GetGSUSize().Width + PlayingPieceGraphics.GetGSUSize().Width / 3), (int)(PlayingPieceGraphics.GetGSUSize().Height + PlayingPieceGraphics.GetGSUSize().Height / 3));
            foreach (GroundSupportUnit gsu in defenderGSUList)
            {
                defenderGSUListView.Items.Add(gsu.GetDescription());
            }
            // Layout is suspended while the non-active list views are built and added in code,
            // then resumed below.
            this.SuspendLayout();
            ListView nonActiveArmorListView = new ListView();
            nonActiveArmorListView.BackColor = SystemColors.ControlDarkDark;
            nonActiveArmorListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            // Inset 2 pixels from the left and GAPFORLISTVIEWS from the top of its group box.
            nonActiveArmorListView.Location = new System.Drawing.Point(2, GAPFORLISTVIEWS);
            nonActiveArmorListView.Name = "nonActiveArmorListView";
            nonActiveArmorListView.OwnerDraw = true;
            // Fills the group box less twice the inset. Example: 385 by 230 gives 385 - 4 = 381
            // wide and 230 - 20 = 210 high.
            nonActiveArmorListView.Size = new System.Drawing.Size(attackingArmorGroupBox.Size.Width - nonActiveArmorListView.Location.X * 2, attackingArmorGroupBox.Size.Height - nonActiveArmorListView.Location.Y * 2);
            nonActiveArmorListView.TabIndex = 50;
            nonActiveArmorListView.UseCompatibleStateImageBehavior = false;
            nonActiveArmorListView.DrawItem += new DrawListViewItemEventHandler(this.nonActiveArmorListView_DrawItem);
            ListView nonActiveInfantryListView = new ListView();
            nonActiveInfantryListView.BackColor = SystemColors.ControlDarkDark;
            nonActiveInfantryListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            nonActiveInfantryListView.Location = new System.Drawing.Point(2, GAPFORLISTVIEWS);
            nonActiveInfantryListView.Name = "nonActiveInfantryListView";
            nonActiveInfantryListView.OwnerDraw = true;
            // Sized from the armor group box, which the designer gives the same 385 by 230 size as
            // the infantry boxes.
            nonActiveInfantryListView.Size = new System.Drawing.Size(attackingArmorGroupBox.Size.Width - nonActiveArmorListView.Location.X * 2, attackingArmorGroupBox.Size.Height - nonActiveArmorListView.Location.Y * 2);
            nonActiveInfantryListView.TabIndex = 50;
            nonActiveInfantryListView.UseCompatibleStateImageBehavior = false;
            nonActiveInfantryListView.DrawItem += new DrawListViewItemEventHandler(this.nonActiveInfantryListView_DrawItem);
            // The non-active pieces go in the group boxes of the side that is not firing.
            // SetupBlocksByHittingPowerAndClass clears only the shown side's boxes, so these views
            // persist across rebuilds.
            if (shownForAttacker)
            {
                defendingArmorGroupBox.Controls.Add(nonActiveArmorListView);
                defendingInfantryGroupBox.Controls.Add(nonActiveInfantryListView);
            }
            else
            {
                attackingArmorGroupBox.Controls.Add(nonActiveArmorListView);
                attackingInfantryGroupBox.Controls.Add(nonActiveInfantryListView);
            }
            nonActiveArmorListView.View = View.Tile;
            // The tile is 1.2 times a block piece, giving a margin around each block.
            nonActiveArmorListView.TileSize = new Size((int)(PlayingPieceGraphics.GetBlockSize().Width * 1.2), (int)(PlayingPieceGraphics.GetBlockSize().Height * 1.2));
            foreach (Block block in nonActiveArmorList)
            {
                nonActiveArmorListView.Items.Add(block.GetDescription());
            }
            nonActiveInfantryListView.View = View.Tile;
            nonActiveInfantryListView.TileSize = new Size((int)(PlayingPieceGraphics.GetBlockSize().Width * 1.2), (int)(PlayingPieceGraphics.GetBlockSize().Height * 1.2));
            foreach (Block block in nonActiveInfantryList)
            {
                nonActiveInfantryListView.Items.Add(block.GetDescription());
            }
            this.ResumeLayout(false);
            this.PerformLayout();

            //some setup for special case battles where the shown player has blocks
            //that are already fired
            if (battleIcons.Maginot)
            {
                if (shownForAttacker)
                {
                    foreach (BlockInfo block in attackerBlockList)
                    {
                        if (block.block.IsArmorClass())
                            block.hasFired = true;
                    }
                }
            }

            // First grouping. It must follow the list building and the Maginot marks, because it
            // reads both.
            SetupBlocksByHittingPowerAndClass();
        }

        /// <summary>
        /// Paints the non-active infantry block at the item's index, centered in the tile.
        /// </summary>
        private void nonActiveInfantryListView_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            PlayingPieceGraphics.PaintBlock(e.Graphics, nonActiveInfantryList[e.ItemIndex], new Point(e.Bounds.Left + e.Bounds.Width / 2, e.Bounds.Top + e.Bounds.Height / 2), 1, false);
        }

        /// <summary>
        /// Armor counterpart: paints nonActiveArmorList at the same index as the list view item.
        /// </summary>
        private void nonActiveArmorListView_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            PlayingPieceGraphics.PaintBlock(e.Graphics, nonActiveArmorList[e.ItemIndex], new Point(e.Bounds.Left + e.Bounds.Width / 2, e.Bounds.Top + e.Bounds.Height / 2), 1, false);
        }

        /// <summary>
        /// Shared setup for the twelve pairs of active list views. With setupDieRolls it adds one
        /// item per die rolled by the group's blocks; otherwise it adds one item per block. Items
        /// are text only, and the owner-draw handlers wired by the caller do the painting.
        /// </summary>
        private void SetupActiveListView(ListView listViewToSetup, string name, Point location, Size size, List<BlockInfo> listOfBlockInfo, bool setupDieRolls)
        {
            listViewToSetup.BackColor = SystemColors.ControlDarkDark;
            listViewToSetup.BorderStyle = System.Windows.Forms.BorderStyle.None;
            listViewToSetup.Location = location;
            listViewToSetup.Name = name;
            listViewToSetup.OwnerDraw = true;
            listViewToSetup.Size = size;
            // Takes the next running tab index and advances it.
            listViewToSetup.TabIndex = this.tabIndex;
            this.tabIndex++;
            listViewToSetup.UseCompatibleStateImageBehavior = false;
            listViewToSetup.View = View.Tile;
            if (setupDieRolls)
            {
                // Die tiles are a third larger than a die in each direction.
                listViewToSetup.TileSize = new Size((int)(PlayingPieceGraphics.GetDieSize().Width + PlayingPieceGraphics.GetDieSize().Width / 3), (int)(PlayingPieceGraphics.GetDieSize().Height + PlayingPieceGraphics.GetDieSize().Height / 3));
                // Items follow the group's block order and each block's roll order. The die draw
                // handlers walk the same order to map an item index back to a roll.
                foreach (BlockInfo block in listOfBlockInfo)
                {
                    BlockInfo b = block;
                    foreach (DieResult result in b.dieRolls)
                    {
                        if (result.hasHit)
                            listViewToSetup.Items.Add(result.dieRoll + " Hits");
                        else
                            listViewToSetup.Items.Add(result.dieRoll + " Miss");
                    }
                }
            }
            else
            {
                listViewToSetup.TileSize = new Size((int)(PlayingPieceGraphics.GetBlockSize().Width * 1.2), (int)(PlayingPieceGraphics.GetBlockSize().Height * 1.2));
                foreach (BlockInfo block in listOfBlockInfo)
                {
                    BlockInfo b = block;
                    // The item text adds the bonus summary to the block description. The view is
                    // owner-drawn, so this text is not painted.
                    listViewToSetup.Items.Add(b.block.GetDescription() + b.hitSummaryToolTip);
                }
            }
        }

        /// <summary>
        /// Rebuilds the shown side's groups after any change in hits, ground support or fired
        /// state. For each block it counts hit bonuses from weather, terrain icons, support and
        /// situation, and files the block under to-hit number 6 minus that count. It then recreates
        /// the list views, sets the four arrow flags and updates the hit labels.
        /// </summary>
        private void SetupBlocksByHittingPowerAndClass()
        {
            // These locals shadow the fields of the same name and drive only the bonus rules
            // below. The fields are set separately near the end from step counts.
            bool armorHittingInfantry = true;
            bool infantryHittingArmor = true;
            // The shown side's group boxes are rebuilt. The other side's boxes keep their
            // non-active views.
            GroupBox armorGroupToUse = shownForAttacker ? attackingArmorGroupBox : defendingArmorGroupBox;
            GroupBox infantryGroupToUse = shownForAttacker ? attackingInfantryGroupBox : defendingInfantryGroupBox;
            // Groups are emptied first, so a block moved by a new bonus is not listed twice.
            armorHittingOn1.Clear();
            armorHittingOn2.Clear();
            armorHittingOn3.Clear();
            armorHittingOn4.Clear();
            armorHittingOn5.Clear();
            armorHittingOn6.Clear();
            infantryHittingOn1.Clear();
            infantryHittingOn2.Clear();
            infantryHittingOn3.Clear();
            infantryHittingOn4.Clear();
            infantryHittingOn5.Clear();
            infantryHittingOn6.Clear();
            if (shownForAttacker)
            {
                int armorStrength = 0; //holds the # of armor steps the "other" player has -- used to determine hit priority if both armor and inf units of attacker are vs the "other players" infantry
                int infantryStrength = 0; //holds # of inf steps "other" player has
                foreach (BlockInfo block in defenderBlockList)
                {
                    BlockInfo b = block;
                    if (b.block.IsArmorClass())
                        armorStrength += (int)b.block.CurrentStrength;
                    else
                        infantryStrength += (int)b.block.CurrentStrength;
                }
                // True while the defending infantry steps outnumber the infantry hits already
                // scored, that is, while defending infantry remains. The armor flag works the same
                // way for defending armor. Example: 3 defending armor steps and 3 armor hits make
                // it false.
                infantryHittingArmor = infantryStrength > numInfantryHits;
                armorHittingInfantry = armorStrength > numArmorHits;
                foreach (BlockInfo block in attackerBlockList)
                {
                    BlockInfo b = block;
                    // Reset on every rebuild so bonus texts are not appended twice.
                    b.hitSummaryToolTip = "";
                    if (b.block.IsArmorClass())
                    {
                        int hitTableNumber = 0;
                        // Mud cancels every bonus for attacking armor, so it hits on 6.
                        if (battleWeather != GameState.Weather.Mud)  //attacker armor attacking area without "mud" weather
                        {
                            if (b.block.getBlockType() == Block.BlockType.eliteArmor)
                            {
                                b.hitSummaryToolTip += ":Elite Hit Bonus +1";
                                hitTableNumber++;
                            }
                            // Granted once no defending armor remains, except in rough, fortress
                            // or field fortification.
                            if (!armorHittingInfantry && !battleIcons.Rough && !battleIcons.Fortress && !battleIcons.FieldFortification)
                            {
                                b.hitSummaryToolTip += ":Armor vs Infantry Hit Bonus +1";
                                hitTableNumber++;
                            }
                            // A supported armor block gets +1 except in snow. Mud is already
                            // excluded above.
                            if (battleWeather != GameState.Weather.Snow && b.groundSupported)
                            {
                                b.hitSummaryToolTip += ":GSU Support Hit Bonus +1";
                                hitTableNumber++;
                            }
                            // Allied armor in an Axis minor battle gets +1 when the defending
                            // armor is gone but defending infantry remains.
                            if (attacker == GameController.playerType.AlliedPlayer && battleIcons.AxisMinor && !armorHittingInfantry && infantryHittingArmor)
                            {
                                b.hitSummaryToolTip += ":Allied vs Mixed Axis Minor Hit Bonus +1";
                                hitTableNumber++;
                            }
                            // One +1 in a counterattack against an airborne or amphibious landing,
                            // even if both icons are set.
                            if(counterAttack && (battleIcons.Airborne || battleIcons.Amphibious))
                            {
                                if (battleIcons.Airborne)
                                    b.hitSummaryToolTip += ":vs Airborne Hit Bonus +1";
                                else if (battleIcons.Amphibious)
                                    b.hitSummaryToolTip += ":vs Amphibious Hit Bonus +1";
                                hitTableNumber++;
                            }
                        }
                        // Collapse wipes every bonus an Italian block earned and replaces the
                        // whole summary text instead of adding to it.
                        if (hitTableNumber > 0 && b.block.CountryOwner == MapInfo.CountryID.Italy && italianMoraleHasCollapsed)
                        {
                            hitTableNumber = 0;
                            b.hitSummaryToolTip = "Italian Morale Collapse - Italian units cannot receive hit bonuses";
                        }
                        // Each bonus lowers the needed roll by one, so the group number is 6 minus
                        // the bonus count. Example: elite armor with ground support in clear
                        // weather against infantry only, outside rough or fortifications, gets 3
                        // bonuses and hits on 3. Attacking armor accepts 0 to 5 bonuses here, with
                        // five hitting on 1, and any other count throws.
                        switch (hitTableNumber)
                        {
                            case 0:
                                armorHittingOn6.Add(b);
                                break;
                            case 1:
                                armorHittingOn5.Add(b);
                                break;
                            case 2:
                                armorHittingOn4.Add(b);
                                break;
                            case 3:
                                armorHittingOn3.Add(b);
                                break;
                            case 4:
                                armorHittingOn2.Add(b);
                                break;
                            case 5:
                                armorHittingOn1.Add(b);
                                break;
                            default:
                                throw new InvalidOperationException("Invalid number of hit bonuses calculated");
                        }
                    }
                    else
                    {
                        // Attacking infantry counts elite, ground support (not in snow or mud),
                        // the Axis minor case while defending infantry remains, and the
                        // counterattack case. Terrain gives it nothing.
                        int hitTableNumber = 0;
                        if (b.block.getBlockType() == Block.BlockType.eliteInfantry)
                        {
                            b.hitSummaryToolTip += ":Elite Hit Bonus +1";
                            hitTableNumber++;
                        }
                        // Infantry also loses ground support in mud, unlike armor, whose mud case
                        // is handled by the outer check.
                        if (battleWeather != GameState.Weather.Snow && battleWeather != GameState.Weather.Mud && b.groundSupported)
                        {
                            b.hitSummaryToolTip += ":GSU Support Hit Bonus +1";
                            hitTableNumber++;
                        }
                        // Unlike the armor version, this needs only defending infantry to remain.
                        if (attacker == GameController.playerType.AlliedPlayer && battleIcons.AxisMinor && infantryHittingArmor)
                        {
                            b.hitSummaryToolTip += ":Allied vs Mixed Axis Minor Hit Bonus +1";
                            hitTableNumber++;
                        }
                        if (counterAttack && (battleIcons.Airborne || battleIcons.Amphibious))
                        {
                            if(battleIcons.Airborne)
                                b.hitSummaryToolTip += ":vs Airborne Hit Bonus +1";
                            else if (battleIcons.Amphibious)
                                b.hitSummaryToolTip += ":vs Amphibious Hit Bonus +1";
                            hitTableNumber++;
                        }
                        if (hitTableNumber > 0 && b.block.CountryOwner == MapInfo.CountryID.Italy && italianMoraleHasCollapsed)
                        {
                            hitTableNumber = 0;
                            b.hitSummaryToolTip = "Italian Morale Collapse - Italian units cannot receive hit bonuses";
                        }
                        // Attacking infantry accepts 0 to 4 bonuses, which puts it on 6, 5, 4, 3
                        // or 2. Any other count throws.
                        switch (hitTableNumber)
                        {
                            case 0:
                                infantryHittingOn6.Add(b);
                                break;
                            case 1:
                                infantryHittingOn5.Add(b);
                                break;
                            case 2:
                                infantryHittingOn4.Add(b);
                                break;
                            case 3:
                                infantryHittingOn3.Add(b);
                                break;
                            case 4:
                                infantryHittingOn2.Add(b);
                                break;
                            default:
                                throw new InvalidOperationException("Invalid number of hit bonuses calculated");
                        }
                    }
                }
            }
            else  //Showing the other player
            {
                int armorStrength = 0; //holds the # of armor steps the attacker has
                int infantryStrength = 0; //holds # of inf steps attacker has
                foreach (BlockInfo block in attackerBlockList)
                {
                    BlockInfo b = block;
                    if (b.block.IsArmorClass())
                        armorStrength += (int)b.block.CurrentStrength;
                    else
                        infantryStrength += (int)b.block.CurrentStrength;
                }
                // Same meanings as in the other branch, measured against the attacking blocks:
                // true while attacking infantry or armor steps remain after hits.
                infantryHittingArmor = infantryStrength > numInfantryHits;
                armorHittingInfantry = armorStrength > numArmorHits;
                foreach (BlockInfo block in defenderBlockList)
                {
                    BlockInfo b = block;
                    b.hitSummaryToolTip = "";
                    if (b.block.IsArmorClass())
                    {
                        int hitTableNumber = 0;
                        // Mud again cancels every armor bonus, here for defending armor.
                        if (battleWeather != GameState.Weather.Mud)  //defender armor attacking area without "mud" weather
                        {
                            if (b.block.getBlockType() == Block.BlockType.eliteArmor)
                            {
                                b.hitSummaryToolTip += ":Elite Hit Bonus +1";
                                hitTableNumber++;
                            }
                            // Defending armor gets the armor-versus-infantry bonus once no
                            // attacking armor remains, with no terrain exclusion.
                            if (!armorHittingInfantry)
                            {
                                b.hitSummaryToolTip += ":Armor vs Infantry Hit Bonus +1";
                                hitTableNumber++;
                            }
                            if (battleWeather != GameState.Weather.Snow && b.groundSupported)
                            {
                                b.hitSummaryToolTip += ":GSU Support Hit Bonus +1";
                                hitTableNumber++;
                            }
                            if (attacker == GameController.playerType.AlliedPlayer && battleIcons.AxisMinor && !armorHittingInfantry && infantryHittingArmor)
                            {
                                b.hitSummaryToolTip += ":Allied vs Mixed Axis Minor Hit Bonus +1";
                                hitTableNumber++;
                            }
                            // Rough, or swamp in snow, gives +1. Only one text is added when both
                            // apply.
                            if (battleIcons.Rough || (battleWeather == GameState.Weather.Snow && battleIcons.Swamp))
                            {
                                if (battleIcons.Rough)
                                    b.hitSummaryToolTip += ":Defending in Rough Hit Bonus +1";
                                else if (battleWeather == GameState.Weather.Snow && battleIcons.Swamp)
                                    b.hitSummaryToolTip += ":vs Defending in Winter Swamp +1";
                                hitTableNumber++;
                            }
                            // River crossing bonus, never in a counterattack. The InfAndArmor
                            // statuses always grant it. The AgainstArmor statuses grant it while
                            // attacking armor remains, and the AgainstInf statuses once no
                            // attacking armor remains.
                            if (!counterAttack && (newBattleStatus == LandRegionState.NewBattleStatus.newMaginotAndRiverAgainstInfAndArmorBattle || (newBattleStatus == LandRegionState.NewBattleStatus.newMaginotAndRiverAgainstArmorBattle && armorHittingInfantry) ||
                                (newBattleStatus == LandRegionState.NewBattleStatus.newMaginotAndRiverAgainstInfBattle && !armorHittingInfantry) || newBattleStatus == LandRegionState.NewBattleStatus.newRiverCrossingAgainstInfAndArmorBattle ||
                                (newBattleStatus == LandRegionState.NewBattleStatus.newRiverCrossingAgainstArmorBattle && armorHittingInfantry) || (newBattleStatus == LandRegionState.NewBattleStatus.newRiverCrossingAgainstInfBattle && !armorHittingInfantry)))
                            {
                                b.hitSummaryToolTip += ":Defending vs River Crossing Hit Bonus +1";
                                hitTableNumber++;
                            }
                            // Maginot or fortress gives +2. Field fortification gives +1 only when
                            // neither is present, so the two never stack.
                            if (battleIcons.Maginot || battleIcons.Fortress)
                            {
                                if (battleIcons.Maginot)
                                    b.hitSummaryToolTip += ":Maginot Line Hit Bonus +2";
                                else if (battleIcons.Fortress)
                                    b.hitSummaryToolTip += ":Fortress Hit Bonus +2";
                                hitTableNumber += 2;
                            }
                            else if (battleIcons.FieldFortification)
                            {
                                b.hitSummaryToolTip += ":Field Fortification Hit Bonus +1";
                                hitTableNumber++;
                            }
                            // Defending against airborne or amphibious gives +1. Unlike the
                            // attacking case, this does not depend on counterAttack.
                            if (battleIcons.Amphibious || battleIcons.Airborne)
                            {
                                if (battleIcons.Airborne)
                                    b.hitSummaryToolTip += ":vs Airborne Hit Bonus +1";
                                else if (battleIcons.Amphibious)
                                    b.hitSummaryToolTip += ":vs Amphibious Hit Bonus +1";
                                hitTableNumber++;
                            }
                        }
                        if (hitTableNumber > 0 && b.block.CountryOwner == MapInfo.CountryID.Italy && italianMoraleHasCollapsed)
                        {
                            hitTableNumber = 0;
                            b.hitSummaryToolTip = "Italian Morale Collapse - Italian units cannot receive hit bonuses";
                        }
                        // Counts of 5 or more all hit on 1. Defending armor can collect up to 9:
                        // elite, versus infantry, support, Axis minor, rough or swamp, river, +2
                        // fortress, and airborne. Example: elite, rough, Maginot and river give 1
                        // + 1 + 2 + 1 = 5, so the block hits on 1.
                        switch (hitTableNumber)
                        {
                            case 0:
                                armorHittingOn6.Add(b);
                                break;
                            case 1:
                                armorHittingOn5.Add(b);
                                break;
                            case 2:
                                armorHittingOn4.Add(b);
                                break;
                            case 3:
                                armorHittingOn3.Add(b);
                                break;
                            case 4:
                                armorHittingOn2.Add(b);
                                break;
                            case 5:
                            case 6:
                            case 7:
                            case 8:
                            case 9:
                                armorHittingOn1.Add(b);
                                break;
                            default:
                                throw new InvalidOperationException("Invalid number of hit bonuses calculated");
                        }
                    }
                    else
                    {
                        // Defending infantry shares the elite, support and Axis minor rules with
                        // attacking infantry, then adds the terrain and situation bonuses below.
                        int hitTableNumber = 0;
                        if (b.block.getBlockType() == Block.BlockType.eliteInfantry)
                        {
                            b.hitSummaryToolTip += ":Elite Hit Bonus +1";
                            hitTableNumber++;
                        }
                        if (battleWeather != GameState.Weather.Snow && battleWeather != GameState.Weather.Mud && b.groundSupported)
                        {
                            b.hitSummaryToolTip += ":GSU Support Hit Bonus +1";
                            hitTableNumber++;
                        }
                        if (attacker == GameController.playerType.AlliedPlayer && battleIcons.AxisMinor && infantryHittingArmor)
                        {
                            b.hitSummaryToolTip += ":Allied vs Mixed Axis Minor Hit Bonus +1";
                            hitTableNumber++;
                        }
                        if (battleIcons.Rough || (battleWeather == GameState.Weather.Snow && battleIcons.Swamp))
                        {
                            if (battleIcons.Rough)
                                b.hitSummaryToolTip += ":Defending in Rough Hit Bonus +1";
                            else if (battleWeather == GameState.Weather.Snow && battleIcons.Swamp)
                                b.hitSummaryToolTip += ":vs Defending in Winter Swamp +1";
                            hitTableNumber++;
                        }
                        // Infantry river rule keyed on attacking infantry: AgainstArmor statuses
                        // grant the bonus once no attacking infantry remains, AgainstInf statuses
                        // while it remains, and InfAndArmor statuses always. Never in a
                        // counterattack.
                        if (!counterAttack && (newBattleStatus == LandRegionState.NewBattleStatus.newMaginotAndRiverAgainstInfAndArmorBattle || (newBattleStatus == LandRegionState.NewBattleStatus.newMaginotAndRiverAgainstArmorBattle && !infantryHittingArmor) ||
                                (newBattleStatus == LandRegionState.NewBattleStatus.newMaginotAndRiverAgainstInfBattle && infantryHittingArmor) || newBattleStatus == LandRegionState.NewBattleStatus.newRiverCrossingAgainstInfAndArmorBattle ||
                                (newBattleStatus == LandRegionState.NewBattleStatus.newRiverCrossingAgainstArmorBattle && !infantryHittingArmor) || (newBattleStatus == LandRegionState.NewBattleStatus.newRiverCrossingAgainstInfBattle && infantryHittingArmor)))
                        {
                            b.hitSummaryToolTip += ":Defending vs River Crossing Hit Bonus +1";
                            hitTableNumber++;
                        }
                        if (battleIcons.Maginot || battleIcons.Fortress)
                        {
                            if (battleIcons.Maginot)
                                b.hitSummaryToolTip += ":Maginot Line Hit Bonus +2";
                            else if (battleIcons.Fortress)
                                b.hitSummaryToolTip += ":Fortress Hit Bonus +2";
                            hitTableNumber += 2;
                        }
                        else if (battleIcons.FieldFortification)
                        {
                            b.hitSummaryToolTip += ":Field Fortification Hit Bonus +1";
                            hitTableNumber++;
                        }
                        if (battleIcons.Amphibious || battleIcons.Airborne)
                        {
                            if (battleIcons.Airborne)
                                b.hitSummaryToolTip += ":vs Airborne Hit Bonus +1";
                            else if (battleIcons.Amphibious)
                                b.hitSummaryToolTip += ":vs Amphibious Hit Bonus +1";
                            hitTableNumber++;
                        }
                        // Only defending infantry gains from the mud icon.
                        if (battleIcons.Mud)
                        {
                            b.hitSummaryToolTip += ":Infantry Defending in Mud Hit Bonus +1";
                            hitTableNumber++;
                        }
                        if (hitTableNumber > 0 && b.block.CountryOwner == MapInfo.CountryID.Italy && italianMoraleHasCollapsed)
                        {
                            hitTableNumber = 0;
                            b.hitSummaryToolTip = "Italian Morale Collapse - Italian units cannot receive hit bonuses";
                        }
                        // Counts from 5 through 10 all hit on 1. Defending infantry can reach 9
                        // with every bonus present.
                        switch (hitTableNumber)
                        {
                            case 0:
                                infantryHittingOn6.Add(b);
                                break;
                            case 1:
                                infantryHittingOn5.Add(b);
                                break;
                            case 2:
                                infantryHittingOn4.Add(b);
                                break;
                            case 3:
                                infantryHittingOn3.Add(b);
                                break;
                            case 4:
                                infantryHittingOn2.Add(b);
                                break;
                            case 5:
                            case 6:
                            case 7:
                            case 8:
                            case 9:
                            case 10:
                                infantryHittingOn1.Add(b);
                                break;
                            default:
                                throw new InvalidOperationException("Invalid number of hit bonuses calculated");
                        }
                    }
                }
            }
            // Clears the previous list views and die icons, so each rebuild starts from an empty
            // pair of boxes.
            infantryGroupToUse.Controls.Clear();
            armorGroupToUse.Controls.Clear();
            // Only non-empty groups get a column, so the box width is split among the groups in
            // use.
            int numArmorListViews = 0;
            if (armorHittingOn1.Count > 0)
                numArmorListViews++;
            if (armorHittingOn2.Count > 0)
                numArmorListViews++;
            if (armorHittingOn3.Count > 0)
                numArmorListViews++;
            if (armorHittingOn4.Count > 0)
                numArmorListViews++;
            if (armorHittingOn5.Count > 0)
                numArmorListViews++;
            if (armorHittingOn6.Count > 0)
                numArmorListViews++;
            // The top half of the box holds block tiles and the bottom half holds die tiles.
            // Example: height 230 gives tile rows 115 - 10 = 105 high, dice starting at y 115, and
            // three groups each 381 / 3 = 127 wide.
            Point tileLocation = new Point(2, GAPFORLISTVIEWS);
            int armorTilesHeight = (armorGroupToUse.Height / 2) - GAPFORLISTVIEWS;
            Point dieLocation = new Point(2, armorTilesHeight + GAPFORLISTVIEWS);
            int widthOfTile = 0;
            // Guards the division when no group is in use. No columns are then built.
            if (numArmorListViews > 0)
                widthOfTile = (armorGroupToUse.Width - 4) / numArmorListViews;
            // Columns run left to right from hitting on 1 to hitting on 6. Each column has a small
            // die icon, a block view and a die view, and the column x advances after each.
            if (armorHittingOn1.Count > 0)
            {
                ListView armorOnBlocks1 = new ListView();
                ListView armorOnDieRolls1 = new ListView();
                PictureBox HittingOn1PB = new PictureBox();
                HittingOn1PB.Image = global::EuropeEngulfed.NET.Properties.Resources._1SidedDiceRedSmall;
                // The 10-pixel die icon sits at the top edge, centered over its column.
                HittingOn1PB.Location = new System.Drawing.Point(tileLocation.X + widthOfTile / 2, 0);
                HittingOn1PB.Name = "hittingOn1PictureBox";
                HittingOn1PB.Size = new System.Drawing.Size(10, 10);
                HittingOn1PB.TabStop = false;
                armorGroupToUse.Controls.Add(HittingOn1PB);
                // The block view goes in the top row. The column position advances right after it,
                // so the next group starts one column to the right.
                SetupActiveListView(armorOnBlocks1, "armorHittingOn1ListView", tileLocation, new Size(widthOfTile, armorTilesHeight), armorHittingOn1, false);
                tileLocation.X += widthOfTile;
                armorOnBlocks1.DrawItem += new DrawListViewItemEventHandler(this.armorHittingOn1ListView_DrawItem);
                // Each block view gets its own click handler, which passes this group and its
                // number to activeBlockList_MouseClick.
                armorOnBlocks1.MouseClick += new MouseEventHandler(this.armorHittingOn1ListView_MouseClick);
                armorGroupToUse.Controls.Add(armorOnBlocks1);
                // The die view sits straight below the block view, with its own x cursor kept in
                // step.
                SetupActiveListView(armorOnDieRolls1, "armorHittingOn1DieRollsListView", dieLocation, new Size(widthOfTile, armorTilesHeight), armorHittingOn1, true);
                dieLocation.X += widthOfTile;
                armorOnDieRolls1.DrawItem += new DrawListViewItemEventHandler(this.armorHittingOn1DieRollsListView_DrawItem);
                armorGroupToUse.Controls.Add(armorOnDieRolls1);
            }
            // Same column build for hitting on 2. Only the icon, names, group and handlers differ.
            if (armorHittingOn2.Count > 0)
            {
                ListView armorOnBlocks2 = new ListView();
                ListView armorOnDieRolls2 = new ListView();
                PictureBox HittingOn2PB = new PictureBox();
                HittingOn2PB.Image = global::EuropeEngulfed.NET.Properties.Resources._2SidedDiceRedSmall;
                HittingOn2PB.Location = new System.Drawing.Point(tileLocation.X + widthOfTile / 2, 0);
                HittingOn2PB.Name = "hittingOn2PictureBox";
                HittingOn2PB.Size = new System.Drawing.Size(10, 10);
                HittingOn2PB.TabStop = false;
                armorGroupToUse.Controls.Add(HittingOn2PB);
                SetupActiveListView(armorOnBlocks2, "armorHittingOn2ListView", tileLocation, new Size(widthOfTile, armorTilesHeight), armorHittingOn2, false);
                tileLocation.X += widthOfTile;
                armorOnBlocks2.DrawItem += new DrawListViewItemEventHandler(this.armorHittingOn2ListView_DrawItem);
                armorOnBlocks2.MouseClick += new MouseEventHandler(this.armorHittingOn2ListView_MouseClick);
                armorGroupToUse.Controls.Add(armorOnBlocks2);
                SetupActiveListView(armorOnDieRolls2, "armorHittingOn2DieRollsListView", dieLocation, new Size(widthOfTile, armorTilesHeight), armorHittingOn2, true);
                dieLocation.X += widthOfTile;
                armorOnDieRolls2.DrawItem += new DrawListViewItemEventHandler(this.armorHittingOn2DieRollsListView_DrawItem);
                armorGroupToUse.Controls.Add(armorOnDieRolls2);
            }
            if (armorHittingOn3.Count > 0)
            {
                ListView armorOnBlocks3 = new ListView();
                ListView armorOnDieRolls3 = new ListView();
                PictureBox HittingOn3PB = new PictureBox();
                HittingOn3PB.Image = global::EuropeEngulfed.NET.Properties.Resources._3SidedDiceRedSmall;
                HittingOn3PB.Location = new System.Drawing.Point(tileLocation.X + widthOfTile / 2, 0);
                HittingOn3PB.Name = "hittingOn3PictureBox";
                HittingOn3PB.Size = new System.Drawing.Size(10, 10);
                HittingOn3PB.TabStop = false;
                armorGroupToUse.Controls.Add(HittingOn3PB);
                SetupActiveListView(armorOnBlocks3, "armorHittingOn3ListView", tileLocation, new System.Drawing.Size(widthOfTile, armorTilesHeight), armorHittingOn3, false);
                tileLocation.X += widthOfTile;
                armorOnBlocks3.DrawItem += new DrawListViewItemEventHandler(this.armorHittingOn3ListView_DrawItem);
                armorOnBlocks3.MouseClick += new MouseEventHandler(this.armorHittingOn3ListView_MouseClick);
                armorGroupToUse.Controls.Add(armorOnBlocks3);
                SetupActiveListView(armorOnDieRolls3, "armorHittingOn3DieRollsListView", dieLocation, new Size(widthOfTile, armorTilesHeight), armorHittingOn3, true);
                dieLocation.X += widthOfTile;
                armorOnDieRolls3.DrawItem += new DrawListViewItemEventHandler(this.armorHittingOn3DieRollsListView_DrawItem);
                armorGroupToUse.Controls.Add(armorOnDieRolls3);
            }
            if (armorHittingOn4.Count > 0)
            {
                ListView armorOnBlocks4 = new ListView();
                ListView armorOnDieRolls4 = new ListView();
                PictureBox HittingOn4PB = new PictureBox();
                HittingOn4PB.Image = global::EuropeEngulfed.NET.Properties.Resources._4SidedDiceRedSmall;
                HittingOn4PB.Location = new System.Drawing.Point(tileLocation.X + widthOfTile / 2, 0);
                HittingOn4PB.Name = "hittingOn4PictureBox";
                HittingOn4PB.Size = new System.Drawing.Size(10, 10);
                HittingOn4PB.TabStop = false;
                armorGroupToUse.Controls.Add(HittingOn4PB);
                SetupActiveListView(armorOnBlocks4, "armorHittingOn4ListView", tileLocation, new Size(widthOfTile, armorTilesHeight), armorHittingOn4, false);
                tileLocation.X += widthOfTile;
                armorOnBlocks4.DrawItem += new DrawListViewItemEventHandler(this.armorHittingOn4ListView_DrawItem);
                armorOnBlocks4.MouseClick += new MouseEventHandler(this.armorHittingOn4ListView_MouseClick);
                armorGroupToUse.Controls.Add(armorOnBlocks4);
                SetupActiveListView(armorOnDieRolls4, "armorHittingOn4DieRollsListView", dieLocation, new Size(widthOfTile, armorTilesHeight), armorHittingOn4, true);
                dieLocation.X += widthOfTile;
                armorOnDieRolls4.DrawItem += new DrawListViewItemEventHandler(this.armorHittingOn4DieRollsListView_DrawItem);
                armorGroupToUse.Controls.Add(armorOnDieRolls4);
            }
            if (armorHittingOn5.Count > 0)
            {
                ListView armorOnBlocks5 = new ListView();
                ListView armorOnDieRolls5 = new ListView();
                PictureBox HittingOn5PB = new PictureBox();
                HittingOn5PB.Image = global::EuropeEngulfed.NET.Properties.Resources._5SidedDiceRedSmall;
                HittingOn5PB.Location = new System.Drawing.Point(tileLocation.X + widthOfTile / 2, 0);
                HittingOn5PB.Name = "hittingOn5PictureBox";
                HittingOn5PB.Size = new System.Drawing.Size(10, 10);
                HittingOn5PB.TabStop = false;
                armorGroupToUse.Controls.Add(HittingOn5PB);
                SetupActiveListView(armorOnBlocks5, "armorHittingOn5ListView", tileLocation, new Size(widthOfTile, armorTilesHeight), armorHittingOn5, false);
                tileLocation.X += widthOfTile;
                armorOnBlocks5.DrawItem += new DrawListViewItemEventHandler(this.armorHittingOn5ListView_DrawItem);
                armorOnBlocks5.MouseClick += new MouseEventHandler(this.armorHittingOn5ListView_MouseClick);
                armorGroupToUse.Controls.Add(armorOnBlocks5);
                SetupActiveListView(armorOnDieRolls5, "armorHittingOn5DieRollsListView", dieLocation, new Size(widthOfTile, armorTilesHeight), armorHittingOn5, true);
                dieLocation.X += widthOfTile;
                armorOnDieRolls5.DrawItem += new DrawListViewItemEventHandler(this.armorHittingOn5DieRollsListView_DrawItem);
                armorGroupToUse.Controls.Add(armorOnDieRolls5);
            }
            // Hitting on 6 is the rightmost column whenever it is present.
            if (armorHittingOn6.Count > 0)
            {
                ListView armorOnBlocks6 = new ListView();
                ListView armorOnDieRolls6 = new ListView();
                PictureBox HittingOn6PB = new PictureBox();
                HittingOn6PB.Image = global::EuropeEngulfed.NET.Properties.Resources._6SidedDiceRedSmall;
                HittingOn6PB.Location = new System.Drawing.Point(tileLocation.X + widthOfTile / 2, 0);
                HittingOn6PB.Name = "hittingOn6PictureBox";
                HittingOn6PB.Size = new System.Drawing.Size(10, 10);
                HittingOn6PB.TabStop = false;
                armorGroupToUse.Controls.Add(HittingOn6PB);
                SetupActiveListView(armorOnBlocks6, "armorHittingOn6ListView", tileLocation, new Size(widthOfTile, armorTilesHeight), armorHittingOn6, false);
                tileLocation.X += widthOfTile;
                armorOnBlocks6.DrawItem += new DrawListViewItemEventHandler(this.armorHittingOn6ListView_DrawItem);
                armorOnBlocks6.MouseClick += new MouseEventHandler(this.armorHittingOn6ListView_MouseClick);
                armorGroupToUse.Controls.Add(armorOnBlocks6);
                SetupActiveListView(armorOnDieRolls6, "armorHittingOn6DieRollsListView", dieLocation, new Size(widthOfTile, armorTilesHeight), armorHittingOn6, true);
                dieLocation.X += widthOfTile;
                armorOnDieRolls6.DrawItem += new DrawListViewItemEventHandler(this.armorHittingOn6DieRollsListView_DrawItem);
                armorGroupToUse.Controls.Add(armorOnDieRolls6);
            }
            // The infantry box is laid out from scratch with its own column count and width.
            tileLocation = new Point(2, GAPFORLISTVIEWS);
            int infantryTilesHeight = (infantryGroupToUse.Height / 2) - GAPFORLISTVIEWS;
            dieLocation = new Point(2, infantryTilesHeight + GAPFORLISTVIEWS);
            widthOfTile = 0;
            int numInfantryListViews = 0;
            if (infantryHittingOn1.Count > 0)
                numInfantryListViews++;
            if (infantryHittingOn2.Count > 0)
                numInfantryListViews++;
            if (infantryHittingOn3.Count > 0)
                numInfantryListViews++;
            if (infantryHittingOn4.Count > 0)
                numInfantryListViews++;
            if (infantryHittingOn5.Count > 0)
                numInfantryListViews++;
            if (infantryHittingOn6.Count > 0)
                numInfantryListViews++;
            // Same guard against dividing by zero when no infantry group is in use.
            if (numInfantryListViews > 0)
                widthOfTile = (infantryGroupToUse.Width - 4) / numInfantryListViews;
            // Infantry columns follow the same left-to-right order as armor.
            if (infantryHittingOn1.Count > 0)
            {
                ListView infantryOnBlocks1 = new ListView();
                ListView infantryOnDieRolls1 = new ListView();
                PictureBox HittingOn1PB = new PictureBox();
                HittingOn1PB.Image = global::EuropeEngulfed.NET.Properties.Resources._1SidedDiceRedSmall;
                HittingOn1PB.Location = new System.Drawing.Point(tileLocation.X + widthOfTile / 2, 0);
                HittingOn1PB.Name = "hittingOn1PictureBox";
                HittingOn1PB.Size = new System.Drawing.Size(10, 10);
                HittingOn1PB.TabStop = false;
                infantryGroupToUse.Controls.Add(HittingOn1PB);
                SetupActiveListView(infantryOnBlocks1, "infantryHittingOn1ListView", tileLocation, new Size(widthOfTile, infantryTilesHeight), infantryHittingOn1, false);
                tileLocation.X += widthOfTile;
                infantryOnBlocks1.DrawItem += new DrawListViewItemEventHandler(this.infantryHittingOn1ListView_DrawItem);
                infantryOnBlocks1.MouseClick += new MouseEventHandler(this.infantryHittingOn1ListView_MouseClick);
                infantryGroupToUse.Controls.Add(infantryOnBlocks1);
                SetupActiveListView(infantryOnDieRolls1, "infantryHittingOn1DieRollsListView", dieLocation, new Size(widthOfTile, infantryTilesHeight), infantryHittingOn1, true);
                dieLocation.X += widthOfTile;
                infantryOnDieRolls1.DrawItem += new DrawListViewItemEventHandler(this.infantryHittingOn1DieRollsListView_DrawItem);
                infantryGroupToUse.Controls.Add(infantryOnDieRolls1);
            }
            if (infantryHittingOn2.Count > 0)
            {
                ListView infantryOnBlocks2 = new ListView();
                ListView infantryOnDieRolls2 = new ListView();
                PictureBox HittingOn2PB = new PictureBox();
                HittingOn2PB.Image = global::EuropeEngulfed.NET.Properties.Resources._2SidedDiceRedSmall;
                HittingOn2PB.Location = new System.Drawing.Point(tileLocation.X + widthOfTile / 2, 0);
                HittingOn2PB.Name = "hittingOn2PictureBox";
                HittingOn2PB.Size = new System.Drawing.Size(10, 10);
                HittingOn2PB.TabStop = false;
                infantryGroupToUse.Controls.Add(HittingOn2PB);
                SetupActiveListView(infantryOnBlocks2, "infantryHittingOn2ListView", tileLocation, new Size(widthOfTile, infantryTilesHeight), infantryHittingOn2, false);
                tileLocation.X += widthOfTile;
                infantryOnBlocks2.DrawItem += new DrawListViewItemEventHandler(this.infantryHittingOn2ListView_DrawItem);
                infantryOnBlocks2.MouseClick += new MouseEventHandler(this.infantryHittingOn2ListView_MouseClick);
                infantryGroupToUse.Controls.Add(infantryOnBlocks2);
                SetupActiveListView(infantryOnDieRolls2, "infantryHittingOn2DieRollsListView", dieLocation, new Size(widthOfTile, infantryTilesHeight), infantryHittingOn2, true);
                dieLocation.X += widthOfTile;
                infantryOnDieRolls2.DrawItem += new DrawListViewItemEventHandler(this.infantryHittingOn2DieRollsListView_DrawItem);
                infantryGroupToUse.Controls.Add(infantryOnDieRolls2);
            }
            if (infantryHittingOn3.Count > 0)
            {
                ListView infantryOnBlocks3 = new ListView();
                ListView infantryOnDieRolls3 = new ListView();
                PictureBox HittingOn3PB = new PictureBox();
                HittingOn3PB.Image = global::EuropeEngulfed.NET.Properties.Resources._3SidedDiceRedSmall;
                HittingOn3PB.Location = new System.Drawing.Point(tileLocation.X + widthOfTile / 2, 0);
                HittingOn3PB.Name = "hittingOn3PictureBox";
                HittingOn3PB.Size = new System.Drawing.Size(10, 10);
                HittingOn3PB.TabStop = false;
                infantryGroupToUse.Controls.Add(HittingOn3PB);
                SetupActiveListView(infantryOnBlocks3, "infantryHittingOn3ListView", tileLocation, new Size(widthOfTile, infantryTilesHeight), infantryHittingOn3, false);
                tileLocation.X += widthOfTile;
                infantryOnBlocks3.DrawItem += new DrawListViewItemEventHandler(this.infantryHittingOn3ListView_DrawItem);
                infantryOnBlocks3.MouseClick += new MouseEventHandler(this.infantryHittingOn3ListView_MouseClick);
                infantryGroupToUse.Controls.Add(infantryOnBlocks3);
                SetupActiveListView(infantryOnDieRolls3, "infantryHittingOn3DieRollsListView", dieLocation, new Size(widthOfTile, infantryTilesHeight), infantryHittingOn3, true);
                dieLocation.X += widthOfTile;
                infantryOnDieRolls3.DrawItem += new DrawListViewItemEventHandler(this.infantryHittingOn3DieRollsListView_DrawItem);
                infantryGroupToUse.Controls.Add(infantryOnDieRolls3);
            }
            if (infantryHittingOn4.Count > 0)
            {
                ListView infantryOnBlocks4 = new ListView();
                ListView infantryOnDieRolls4 = new ListView();
                PictureBox HittingOn4PB = new PictureBox();
                HittingOn4PB.Image = global::EuropeEngulfed.NET.Properties.Resources._4SidedDiceRedSmall;
                HittingOn4PB.Location = new System.Drawing.Point(tileLocation.X + widthOfTile / 2, 0);
                HittingOn4PB.Name = "hittingOn4PictureBox";
                HittingOn4PB.Size = new System.Drawing.Size(10, 10);
                HittingOn4PB.TabStop = false;
                infantryGroupToUse.Controls.Add(HittingOn4PB);
                SetupActiveListView(infantryOnBlocks4, "infantryHittingOn4ListView", tileLocation, new Size(widthOfTile, infantryTilesHeight), infantryHittingOn4, false);
                tileLocation.X += widthOfTile;
                infantryOnBlocks4.DrawItem += new DrawListViewItemEventHandler(this.infantryHittingOn4ListView_DrawItem);
                infantryOnBlocks4.MouseClick += new MouseEventHandler(this.infantryHittingOn4ListView_MouseClick);
                infantryGroupToUse.Controls.Add(infantryOnBlocks4);
                SetupActiveListView(infantryOnDieRolls4, "infantryHittingOn4DieRollsListView", dieLocation, new Size(widthOfTile, infantryTilesHeight), infantryHittingOn4, true);
                dieLocation.X += widthOfTile;
                infantryOnDieRolls4.DrawItem += new DrawListViewItemEventHandler(this.infantryHittingOn4DieRollsListView_DrawItem);
                infantryGroupToUse.Controls.Add(infantryOnDieRolls4);
            }
            if (infantryHittingOn5.Count > 0)
            {
                ListView infantryOnBlocks5 = new ListView();
                ListView infantryOnDieRolls5 = new ListView();
                PictureBox HittingOn5PB = new PictureBox();
                HittingOn5PB.Image = global::EuropeEngulfed.NET.Properties.Resources._5SidedDiceRedSmall;
                HittingOn5PB.Location = new System.Drawing.Point(tileLocation.X + widthOfTile / 2, 0);
                HittingOn5PB.Name = "hittingOn5PictureBox";
                HittingOn5PB.Size = new System.Drawing.Size(10, 10);
                HittingOn5PB.TabStop = false;
                infantryGroupToUse.Controls.Add(HittingOn5PB);
                SetupActiveListView(infantryOnBlocks5, "infantryHittingOn5ListView", tileLocation, new Size(widthOfTile, infantryTilesHeight), infantryHittingOn5, false);
                tileLocation.X += widthOfTile;
                infantryOnBlocks5.DrawItem += new DrawListViewItemEventHandler(this.infantryHittingOn5ListView_DrawItem);
                infantryOnBlocks5.MouseClick += new MouseEventHandler(this.infantryHittingOn5ListView_MouseClick);
                infantryGroupToUse.Controls.Add(infantryOnBlocks5);
                SetupActiveListView(infantryOnDieRolls5, "infantryHittingOn5DieRollsListView", dieLocation, new Size(widthOfTile, infantryTilesHeight), infantryHittingOn5, true);
                dieLocation.X += widthOfTile;
                infantryOnDieRolls5.DrawItem += new DrawListViewItemEventHandler(this.infantryHittingOn5DieRollsListView_DrawItem);
                infantryGroupToUse.Controls.Add(infantryOnDieRolls5);
            }
            if (infantryHittingOn6.Count > 0)
            {
                ListView infantryOnBlocks6 = new ListView();
                ListView infantryOnDieRolls6 = new ListView();
                PictureBox HittingOn6PB = new PictureBox();
                HittingOn6PB.Image = global::EuropeEngulfed.NET.Properties.Resources._6SidedDiceRedSmall;
                HittingOn6PB.Location = new System.Drawing.Point(tileLocation.X + widthOfTile / 2, 0);
                HittingOn6PB.Name = "hittingOn6PictureBox";
                HittingOn6PB.Size = new System.Drawing.Size(10, 10);
                HittingOn6PB.TabStop = false;
                infantryGroupToUse.Controls.Add(HittingOn6PB);
                SetupActiveListView(infantryOnBlocks6, "infantryHittingOn6ListView", tileLocation, new Size(widthOfTile, infantryTilesHeight), infantryHittingOn6, false);
                tileLocation.X += widthOfTile;
                infantryOnBlocks6.DrawItem += new DrawListViewItemEventHandler(this.infantryHittingOn6ListView_DrawItem);
                infantryOnBlocks6.MouseClick += new MouseEventHandler(this.infantryHittingOn6ListView_MouseClick);
                infantryGroupToUse.Controls.Add(infantryOnBlocks6);
                SetupActiveListView(infantryOnDieRolls6, "infantryHittingOn6DieRollsListView", dieLocation, new Size(widthOfTile, infantryTilesHeight), infantryHittingOn6, true);
                dieLocation.X += widthOfTile;
                infantryOnDieRolls6.DrawItem += new DrawListViewItemEventHandler(this.infantryHittingOn6DieRollsListView_DrawItem);
                infantryGroupToUse.Controls.Add(infantryOnDieRolls6);
            }
            // Arrow flags are worked out from the firing side's steps and the other side's steps
            // after hits, whichever side is shown.
            List<BlockInfo> otherPlayerSideBlocks = shownForAttacker ? defenderBlockList : attackerBlockList;
            List<BlockInfo> showingPlayerSideBlocks = shownForAttacker ? attackerBlockList : defenderBlockList;
            int numOtherPlayerSideArmorStepsAdjustedForHits = 0; //the hits from armor units are already subtracted out
            int numOtherPlayerSideInfantrySteps = 0;
            int numShowingPlayerSideArmorSteps = 0;
            int numShowingPlayerInfantrySteps = 0;
            foreach (BlockInfo block in showingPlayerSideBlocks)
            {
                BlockInfo b = block;
                if (b.block.IsArmorClass())
                    numShowingPlayerSideArmorSteps += (int)b.block.CurrentStrength;
                else
                    numShowingPlayerInfantrySteps += (int)b.block.CurrentStrength;
            }
            // Steps of the side taking fire, before the hits scored so far are removed.
            foreach (BlockInfo block in otherPlayerSideBlocks)
            {
                BlockInfo b = block;
                if (b.block.IsArmorClass())
                    numOtherPlayerSideArmorStepsAdjustedForHits += (int)b.block.CurrentStrength;
                else
                    numOtherPlayerSideInfantrySteps += (int)b.block.CurrentStrength;
            }
            // Hits scored so far are taken off the target side. Example: 4 armor steps and 4 armor
            // hits leave 0.
            numOtherPlayerSideArmorStepsAdjustedForHits -= this.numArmorHits;
            numOtherPlayerSideInfantrySteps -= this.numInfantryHits;
            //regardless of what side we are displaying, setup our booleans by the side we can hit on
            this.armorHittingArmor = false; //reset all our types
            this.armorHittingInfantry = false;
            this.infantryHittingArmor = false;
            this.infantryHittingInfantry = false;

            // Armor that can act aims at armor while any target armor steps remain, otherwise at
            // infantry. With no firing armor, neither armor arrow is drawn.
            if (numShowingPlayerSideArmorSteps > 0)  //armor units are acting
            {
                if (numOtherPlayerSideArmorStepsAdjustedForHits > 0)  //armor units hit on armor
                    this.armorHittingArmor = true;
                else
                    this.armorHittingInfantry = true;
            }
            // Infantry aims at infantry while any target infantry steps remain, otherwise at
            // armor.
            if (numShowingPlayerInfantrySteps > 0)  //infantry units are acting
            {
                if (numOtherPlayerSideInfantrySteps > 0) //if there are any infantry units alive on the other side
                    this.infantryHittingInfantry = true;
                else
                    this.infantryHittingArmor = true;
            }

            // Hit counters are shown beside the side that takes the hits. The firing side's
            // counter pictures and labels are hidden.
            if (shownForAttacker)
            {
                attakerArmorHitsPictureBox.Visible = false;
                attackerArmorHitsLabel.Visible = false;
                attakerInfantryHitsPictureBox.Visible = false;
                attackerInfantryHitsLabel.Visible = false;
                defenderArmorHitsLabel.Text = numArmorHits.ToString();
                defenderInfantryHitsLabel.Text = numInfantryHits.ToString();
            }
            else
            {
                defenderArmorHitsPictureBox.Visible = false;
                defenderArmorHitsLabel.Visible = false;
                defenderInfantryHitsPictureBox.Visible = false;
                defenderInfantryHitsLabel.Visible = false;
                attackerArmorHitsLabel.Text = numArmorHits.ToString();
                attackerInfantryHitsLabel.Text = numInfantryHits.ToString();
            }
        }

        #region Handling Mouse Clicks to assign GSUs/Fire Units
        /// <summary>
        /// The twelve click handlers differ only in the group and the to-hit number they pass on.
        /// That number becomes the block's hittingOn if Fire Unit is chosen.
        /// </summary>
        private void infantryHittingOn6ListView_MouseClick(object sender, MouseEventArgs e)
        {
            activeBlockList_MouseClick((ListView)sender, e, infantryHittingOn6, 6);
        }

        private void infantryHittingOn5ListView_MouseClick(object sender, MouseEventArgs e)
        {
            activeBlockList_MouseClick((ListView)sender, e, infantryHittingOn5, 5);
        }

        private void infantryHittingOn4ListView_MouseClick(object sender, MouseEventArgs e)
        {
            activeBlockList_MouseClick((ListView)sender, e, infantryHittingOn4, 4);
        }

        private void infantryHittingOn3ListView_MouseClick(object sender, MouseEventArgs e)
        {
            activeBlockList_MouseClick((ListView)sender, e, infantryHittingOn3, 3);
        }

        private void infantryHittingOn2ListView_MouseClick(object sender, MouseEventArgs e)
        {
            activeBlockList_MouseClick((ListView)sender, e, infantryHittingOn2, 2);
        }

        private void infantryHittingOn1ListView_MouseClick(object sender, MouseEventArgs e)
        {
            activeBlockList_MouseClick((ListView)sender, e, infantryHittingOn1, 1);
        }

        private void armorHittingOn6ListView_MouseClick(object sender, MouseEventArgs e)
        {
            activeBlockList_MouseClick((ListView)sender, e, armorHittingOn6, 6);
        }

        private void armorHittingOn5ListView_MouseClick(object sender, MouseEventArgs e)
        {
            activeBlockList_MouseClick((ListView)sender, e, armorHittingOn5, 5);
        }

        private void armorHittingOn4ListView_MouseClick(object sender, MouseEventArgs e)
        {
            activeBlockList_MouseClick((ListView)sender, e, armorHittingOn4, 4);
        }

        private void armorHittingOn3ListView_MouseClick(object sender, MouseEventArgs e)
        {
            activeBlockList_MouseClick((ListView)sender, e, armorHittingOn3, 3);
        }

        private void armorHittingOn2ListView_MouseClick(object sender, MouseEventArgs e)
        {
            activeBlockList_MouseClick((ListView)sender, e, armorHittingOn2, 2);
        }

        private void armorHittingOn1ListView_MouseClick(object sender, MouseEventArgs e)
        {
            activeBlockList_MouseClick((ListView)sender, e, armorHittingOn1, 1);
        }

        /// <summary>
        /// Maps a block's country to the country whose GSUs can support it. Finland, Hungary,
        /// Rumania and Bulgaria use German GSUs, and Free France uses the USA's. Every other
        /// country, Yugoslavia included, maps to itself.
        /// </summary>
        private MapInfo.CountryID GetEquivalentGroundSupportCountry(MapInfo.CountryID country)
        {
            switch (country)
            {
                case MapInfo.CountryID.Finland:
                case MapInfo.CountryID.Hungary:
                case MapInfo.CountryID.Rumania:
                case MapInfo.CountryID.Bulgaria:
                    return MapInfo.CountryID.Germany;
                case MapInfo.CountryID.FreeFrance:
                    return MapInfo.CountryID.USA;
                case MapInfo.CountryID.Yugoslavia:
                default:
                    return country;
            }
        }

        /// <summary>
        /// Right-click only. It builds a context menu for the selected block in this group, with
        /// entries for assigning or removing ground support and for firing, then shows it over the
        /// clicked spot.
        /// </summary>
        private void activeBlockList_MouseClick(ListView activeListView, MouseEventArgs e, List<BlockInfo> activeBlockList, int hittingOn)
        {
            if (e.Button == MouseButtons.Right)
            {
                try
                {
                    int gsuInput = 0;
                    ContextMenu blockGroupActionsContextMenu = new ContextMenu();
                    bool showAssignMenu = false;
                    // Spare GSUs per country: count the side's GSUs by owner, then subtract one
                    // for each block already marked as supported, keyed through the equivalent
                    // country.
                    Dictionary<MapInfo.CountryID, int> gsuPerCountry = new Dictionary<MapInfo.CountryID, int>();
                    List<BlockInfo> blocksInThisBattle = shownForAttacker ? attackerBlockList : defenderBlockList;
                    List<GroundSupportUnit> gsuInThisBattle = shownForAttacker ? attackerGSUList : defenderGSUList;
                    foreach (GroundSupportUnit gsu in gsuInThisBattle)
                    {
                        if (!gsuPerCountry.ContainsKey(gsu.CountryOwner))
                            gsuPerCountry.Add(gsu.CountryOwner, 1);
                        else
                            gsuPerCountry[gsu.CountryOwner] = gsuPerCountry[gsu.CountryOwner] + 1;
                    }
                    foreach (BlockInfo blockInfo in blocksInThisBattle)
                    {
                        if (blockInfo.groundSupported)
                        {
                            gsuPerCountry[GetEquivalentGroundSupportCountry(blockInfo.block.CountryOwner)] = gsuPerCountry[GetEquivalentGroundSupportCountry(blockInfo.block.CountryOwner)] - 1;
                            // Counts supported blocks across the whole side. The assign entry is
                            // offered only while fewer than 3 are supported.
                            gsuInput++;
                        }
                    }
                    // Ground support can be assigned only in Clear or LightMud weather. In
                    // other weather only un-assign and fire are offered.
                    if (battleWeather == GameState.Weather.Clear || battleWeather == GameState.Weather.LightMud)
                    {
                        // Assign is offered only for a selected block whose equivalent country has
                        // a GSU in the battle. Example: two German GSUs with one German block
                        // supported leave one spare.
                        if (activeListView.SelectedItems.Count > 0)
                        {
                            if (gsuPerCountry.ContainsKey(GetEquivalentGroundSupportCountry(activeBlockList[activeListView.SelectedItems[0].Index].block.CountryOwner)))
                            {
                                // All four must hold: not yet supported, a spare GSU for its
                                // country, not yet fired, and fewer than 3 supported blocks in
                                // total.
                                if (!activeBlockList[activeListView.SelectedItems[0].Index].groundSupported && gsuPerCountry[GetEquivalentGroundSupportCountry(activeBlockList[activeListView.SelectedItems[0].Index].block.CountryOwner)] > 0 && !activeBlockList[activeListView.SelectedItems[0].Index].hasFired && gsuInput < 3)
                                {
                                    contextBlockInfo = activeBlockList[activeListView.SelectedItems[0].Index];
                                    MenuItem assignGSU = new MenuItem("Assign Ground Support");
                                    assignGSU.Click += new EventHandler(assignGroundSupportMenuItem_Click);
                                    blockGroupActionsContextMenu.MenuItems.Add(assignGSU);
                                    showAssignMenu = true;
                                }
                            }
                        }
                    }
                    // Un-assign appears only when assign was not offered, and only for a supported
                    // block that has not fired.
                    if (!showAssignMenu)
                    {
                        if (activeListView.SelectedItems.Count > 0)
                        {
                            if (activeBlockList[activeListView.SelectedItems[0].Index].groundSupported && !activeBlockList[activeListView.SelectedItems[0].Index].hasFired)
                            {
                                contextBlockInfo = activeBlockList[activeListView.SelectedItems[0].Index];
                                MenuItem unassignGSU = new MenuItem("Un-Assign Ground Support");
                                unassignGSU.Click += new EventHandler(unAssignGroundSupportMenuItem_Click);
                                blockGroupActionsContextMenu.MenuItems.Add(unassignGSU);
                            }
                        }
                    }
                    // Fire is offered for any unfired block. The group's number is stored on the
                    // block here, so FireUnit rolls against the group the click came from.
                    if (!activeBlockList[activeListView.SelectedItems[0].Index].hasFired)
                    {
                        contextBlockInfo = activeBlockList[activeListView.SelectedItems[0].Index];
                        contextBlockInfo.hittingOn = hittingOn;
                        MenuItem fireUnit = new MenuItem("Fire Unit");
                        fireUnit.Click += new EventHandler(FireUnitMenuItem_Click);
                        blockGroupActionsContextMenu.MenuItems.Add(fireUnit);
                    }
                    if (blockGroupActionsContextMenu.MenuItems.Count > 0)
                    {
                        // e.Location is relative to the list view. Adding the list view's offset
                        // in its group box and the box's offset in the form gives a form point for
                        // Show.
                        Point menuShowLocation = e.Location;
                        if (shownForAttacker)
                        {
                            if (activeBlockList[activeListView.SelectedItems[0].Index].block.IsArmorClass())
                            {
                                menuShowLocation.X = menuShowLocation.X + attackingArmorGroupBox.Location.X;
                                menuShowLocation.Y = menuShowLocation.Y + attackingArmorGroupBox.Location.Y;
                            }
                            else
                            {
                                menuShowLocation.X = menuShowLocation.X + attackingInfantryGroupBox.Location.X;
                                menuShowLocation.Y = menuShowLocation.Y + attackingInfantryGroupBox.Location.Y;
                            }
                        }
                        else 
                        {
                            if (activeBlockList[activeListView.SelectedItems[0].Index].block.IsArmorClass())
                            {
                                menuShowLocation.X = menuShowLocation.X + defendingArmorGroupBox.Location.X;
                                menuShowLocation.Y = menuShowLocation.Y + defendingArmorGroupBox.Location.Y;
                            }
                            else
                            {
                                menuShowLocation.X = menuShowLocation.X + defendingInfantryGroupBox.Location.X;
                                menuShowLocation.Y = menuShowLocation.Y + defendingInfantryGroupBox.Location.Y;
                            }
                        }
                        menuShowLocation.X = menuShowLocation.X + activeListView.Location.X;
                        menuShowLocation.Y = menuShowLocation.Y + activeListView.Location.Y;
                        blockGroupActionsContextMenu.Show(this, menuShowLocation);
                    }
                }
                catch (IndexOutOfRangeException)
                {
                }
            }
        }
        #endregion

        /// <summary>
        /// Rolls dice for one unfired block, scores hits against the opposing side and marks the
        /// block fired. parthit carries fractional dice between calls: each call adds this block's
        /// fraction and takes one extra die when the total reaches 1.
        /// </summary>
        private void FireUnit(BlockInfo blockInfo, ref double parthit)
        {
            if (!blockInfo.hasFired)
            {
                // The target is always the side not shown, and its step counts are rebuilt on
                // every call.
                List<BlockInfo> listOfTargetedBlocks = shownForAttacker ? defenderBlockList : attackerBlockList;
                int numOppositionArmorSteps = 0;
                int numOppositionInfantrySteps = 0;
                bool firingArmor = false;
                // Starts true and turns false when any target block is owned by neither Free
                // France nor the USA. An empty target list leaves it true.
                bool americanUnitActing = true;
                foreach (BlockInfo b in listOfTargetedBlocks)
                {
                    if (b.block.IsArmorClass())
                        numOppositionArmorSteps += (int)b.block.CurrentStrength;
                    else
                        numOppositionInfantrySteps += (int)b.block.CurrentStrength;
                    if (b.block.CountryOwner != MapInfo.CountryID.FreeFrance && b.block.CountryOwner != MapInfo.CountryID.USA)
                    {
                        americanUnitActing = false;
                    }
                }
                //if the acting unit is vichy, and they are attacking only USA troops, then they miss automatically.
                if (blockInfo.block.CountryOwner == MapInfo.CountryID.VichyFrance && americanUnitActing)
                {
                    // The Vichy block is marked fired with no dice, so it scores nothing.
                    blockInfo.hasFired = true;
                }
                else
                {
                    // Hits already scored this round are removed, so targets chosen later skip
                    // steps that are already hit.
                    numOppositionArmorSteps -= this.numArmorHits;  //reduce the calculations by # of hits exerted by the opposition
                    numOppositionInfantrySteps -= this.numInfantryHits;
                    // Armor fires at armor while target armor steps remain. Infantry fires at
                    // infantry while target infantry steps remain. Otherwise each fires at the
                    // other class.
                    if (blockInfo.block.IsArmorClass())
                    {
                        if (numOppositionArmorSteps > 0)
                            firingArmor = true;
                        else
                            firingArmor = false;
                    }
                    else
                    {
                        if (numOppositionInfantrySteps > 0)
                            firingArmor = false;
                        else
                            firingArmor = true;
                    }
                    // Example: strength 3 in an assault gives 6. The shown attacking side in snow
                    // outside the USSR or Finland home case gives 3, and out of supply gives 1.5,
                    // that is 1 die plus 0.5 carried in parthit.
                    double rollStrength = blockInfo.block.CurrentStrength;
                    if (assault)
                        rollStrength *= 2;
                    // Snow halves the attacking side's rolls unless a Soviet block fights in a
                    // region originally Soviet, or a Finnish block in one originally Finnish.
                    if (shownForAttacker && battleWeather == GameState.Weather.Snow)
                    {
                        LandRegion battleArea;
                        battleArea = (LandRegion)MapInfo.GetRegion(battleRegion);
                        if ((battleArea.OriginalCountry != MapInfo.CountryID.USSR || blockInfo.block.CountryOwner != MapInfo.CountryID.USSR) && (battleArea.OriginalCountry != MapInfo.CountryID.Finland || blockInfo.block.CountryOwner != MapInfo.CountryID.Finland))
                            rollStrength = rollStrength / (double)2;
                    }
                    else if (shownForAttacker && battleWeather != GameState.Weather.Snow && battleIcons.Swamp)
                        rollStrength = rollStrength / (double)2;
                    // Lack of supply halves the roll for either side, after any assault or terrain
                    // change.
                    if (blockInfo.block.OutOfSupply)
                        rollStrength = rollStrength / (double)2;
                    // The whole part gives dice and the fraction goes into parthit. Example:
                    // carried 0.5 plus a new 0.5 reaches 1, giving one extra die and leaving 0.
                    int numDieRolls = (int)Math.Truncate(rollStrength);
                    parthit = parthit + (rollStrength - numDieRolls);
                    if (parthit >= 1)
                    {
                        numDieRolls++;
                        parthit -= 1;
                    }
                    // hittingOn defaults to 6 in BlockInfo and is set from the group by the Fire
                    // Unit menu or DoFireAll.
                    for (int i = 0; i < numDieRolls; i++)
                    {
                        DieResult dieRoll = new DieResult();
                        dieRoll.dieRoll = r.Next(6) + 1;
                        if (dieRoll.dieRoll >= blockInfo.hittingOn) //if hittingOn is one, then we roll die and if we roll 1 we have a success
                        {
                            dieRoll.hasHit = true;
                            // A hit lands on the current target class. When that class runs out of
                            // steps, later hits switch to the other class. A hit rolled after both
                            // classes are used up is marked as a hit but adds to neither counter.
                            if (firingArmor)
                            {
                                if (numOppositionArmorSteps > 0)
                                {
                                    numArmorHits++;
                                    numOppositionArmorSteps--;
                                    if (!(numOppositionArmorSteps > 0))
                                        firingArmor = false;
                                }
                            }
                            else
                            {
                                if (numOppositionInfantrySteps > 0)
                                {
                                    numInfantryHits++;
                                    numOppositionInfantrySteps--;
                                    if (!(numOppositionInfantrySteps > 0))
                                        firingArmor = true;
                                }
                            }
                        }
                        else
                            dieRoll.hasHit = false;
                        blockInfo.dieRolls.Add(dieRoll);
                    }
                    // Marked fired after rolling, so a second call for this block does nothing.
                    blockInfo.hasFired = true;
                }
            }
        }

        #region RightClickMenuItem Handling
        /// <summary>
        /// Single-block fire starts a fresh carry of 0, so a fraction left from this block is
        /// dropped.
        /// </summary>
        private void FireUnitMenuItem_Click(object sender, EventArgs e)
        {
            double parthit = 0;
            FireUnit(contextBlockInfo, ref parthit);
            // Rebuilds the groups because the new hit totals can change bonuses such as armor
            // versus infantry and the arrow flags. Invalidate then repaints the arrows.
            SetupBlocksByHittingPowerAndClass();
            this.Invalidate();
        }

        /// <summary>
        /// Clears the mark. The GSU is free again on the next count, because the counts are rebuilt
        /// from the flags on each right-click.
        /// </summary>
        private void unAssignGroundSupportMenuItem_Click(object sender, EventArgs e)
        {
            contextBlockInfo.groundSupported = false;
            SetupBlocksByHittingPowerAndClass();
            this.Invalidate();
        }

        /// <summary>
        /// Marks the block as supported. The rebuild then applies the ground support bonus and may
        /// move the block to a lower to-hit group.
        /// </summary>
        private void assignGroundSupportMenuItem_Click(object sender, EventArgs e)
        {
            contextBlockInfo.groundSupported = true;
            SetupBlocksByHittingPowerAndClass();
            this.Invalidate();
        }
        #endregion

        #region All DrawActiveListViewFunctionHandlers
        /// <summary>
        /// Maps a die item index to a roll by walking the group's blocks and subtracting each
        /// block's roll count. Example: rolls of 2 and 3 with index 3: 3 is not below 2, so
        /// subtract to get 1, and 1 is below 3, so roll 1 of the second block is painted.
        /// </summary>
        private void infantryHittingOn6DieRollsListView_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            int listViewLocation = e.ItemIndex;
            foreach (BlockInfo blockInfo in infantryHittingOn6)
            {
                if (listViewLocation < blockInfo.dieRolls.Count)
                {
                    PlayingPieceGraphics.PaintHitDie(e.Graphics, new Point(e.Bounds.Left + e.Bounds.Width / 2, e.Bounds.Top + e.Bounds.Height / 2), blockInfo.dieRolls[listViewLocation].dieRoll, blockInfo.dieRolls[listViewLocation].hasHit);
                    break;
                }
                listViewLocation -= blockInfo.dieRolls.Count;
            }
        }

        private void infantryHittingOn5DieRollsListView_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            int listViewLocation = e.ItemIndex;
            foreach (BlockInfo blockInfo in infantryHittingOn5)
            {
                if (listViewLocation < blockInfo.dieRolls.Count)
                {
                    PlayingPieceGraphics.PaintHitDie(e.Graphics, new Point(e.Bounds.Left + e.Bounds.Width / 2, e.Bounds.Top + e.Bounds.Height / 2), blockInfo.dieRolls[listViewLocation].dieRoll, blockInfo.dieRolls[listViewLocation].hasHit);
                    break;
                }
                listViewLocation -= blockInfo.dieRolls.Count;
            }
        }

        private void infantryHittingOn4DieRollsListView_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            int listViewLocation = e.ItemIndex;
            foreach (BlockInfo blockInfo in infantryHittingOn4)
            {
                if (listViewLocation < blockInfo.dieRolls.Count)
                {
                    PlayingPieceGraphics.PaintHitDie(e.Graphics, new Point(e.Bounds.Left + e.Bounds.Width / 2, e.Bounds.Top + e.Bounds.Height / 2), blockInfo.dieRolls[listViewLocation].dieRoll, blockInfo.dieRolls[listViewLocation].hasHit);
                    break;
                }
                listViewLocation -= blockInfo.dieRolls.Count;
            }
        }

        private void infantryHittingOn3DieRollsListView_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            int listViewLocation = e.ItemIndex;
            foreach (BlockInfo blockInfo in infantryHittingOn3)
            {
                if (listViewLocation < blockInfo.dieRolls.Count)
                {
                    PlayingPieceGraphics.PaintHitDie(e.Graphics, new Point(e.Bounds.Left + e.Bounds.Width / 2, e.Bounds.Top + e.Bounds.Height / 2), blockInfo.dieRolls[listViewLocation].dieRoll, blockInfo.dieRolls[listViewLocation].hasHit);
                    break;
                }
                listViewLocation -= blockInfo.dieRolls.Count;
            }
        }

        private void infantryHittingOn2DieRollsListView_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            int listViewLocation = e.ItemIndex;
            foreach (BlockInfo blockInfo in infantryHittingOn2)
            {
                if (listViewLocation < blockInfo.dieRolls.Count)
                {
                    PlayingPieceGraphics.PaintHitDie(e.Graphics, new Point(e.Bounds.Left + e.Bounds.Width / 2, e.Bounds.Top + e.Bounds.Height / 2), blockInfo.dieRolls[listViewLocation].dieRoll, blockInfo.dieRolls[listViewLocation].hasHit);
                    break;
                }
                listViewLocation -= blockInfo.dieRolls.Count;
            }
        }

        private void infantryHittingOn1DieRollsListView_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            int listViewLocation = e.ItemIndex;
            foreach (BlockInfo blockInfo in infantryHittingOn1)
            {
                if (listViewLocation < blockInfo.dieRolls.Count)
                {
                    PlayingPieceGraphics.PaintHitDie(e.Graphics, new Point(e.Bounds.Left + e.Bounds.Width / 2, e.Bounds.Top + e.Bounds.Height / 2), blockInfo.dieRolls[listViewLocation].dieRoll, blockInfo.dieRolls[listViewLocation].hasHit);
                    break;
                }
                listViewLocation -= blockInfo.dieRolls.Count;
            }
        }

        /// <summary>
        /// Armor die handlers use the same index walk as the infantry ones, over the armor group.
        /// </summary>
        private void armorHittingOn6DieRollsListView_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            int listViewLocation = e.ItemIndex;
            foreach (BlockInfo blockInfo in armorHittingOn6)
            {
                if (listViewLocation < blockInfo.dieRolls.Count)
                {
                    PlayingPieceGraphics.PaintHitDie(e.Graphics, new Point(e.Bounds.Left + e.Bounds.Width / 2, e.Bounds.Top + e.Bounds.Height / 2), blockInfo.dieRolls[listViewLocation].dieRoll, blockInfo.dieRolls[listViewLocation].hasHit);
                    break;
                }
                listViewLocation -= blockInfo.dieRolls.Count;
            }
        }
        private void armorHittingOn5DieRollsListView_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            int listViewLocation = e.ItemIndex;
            foreach (BlockInfo blockInfo in armorHittingOn5)
            {
                if (listViewLocation < blockInfo.dieRolls.Count)
                {
                    PlayingPieceGraphics.PaintHitDie(e.Graphics, new Point(e.Bounds.Left + e.Bounds.Width / 2, e.Bounds.Top + e.Bounds.Height / 2), blockInfo.dieRolls[listViewLocation].dieRoll, blockInfo.dieRolls[listViewLocation].hasHit);
                    break;
                }
                listViewLocation -= blockInfo.dieRolls.Count;
            }
        }

        private void armorHittingOn4DieRollsListView_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            int listViewLocation = e.ItemIndex;
            foreach (BlockInfo blockInfo in armorHittingOn4)
            {
                if (listViewLocation < blockInfo.dieRolls.Count)
                {
                    PlayingPieceGraphics.PaintHitDie(e.Graphics, new Point(e.Bounds.Left + e.Bounds.Width / 2, e.Bounds.Top + e.Bounds.Height / 2), blockInfo.dieRolls[listViewLocation].dieRoll, blockInfo.dieRolls[listViewLocation].hasHit);
                    break;
                }
                listViewLocation -= blockInfo.dieRolls.Count;
            }
        }

        private void armorHittingOn3DieRollsListView_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            int listViewLocation = e.ItemIndex;
            foreach (BlockInfo blockInfo in armorHittingOn3)
            {
                if (listViewLocation < blockInfo.dieRolls.Count)
                {
                    PlayingPieceGraphics.PaintHitDie(e.Graphics, new Point(e.Bounds.Left + e.Bounds.Width / 2, e.Bounds.Top + e.Bounds.Height / 2), blockInfo.dieRolls[listViewLocation].dieRoll, blockInfo.dieRolls[listViewLocation].hasHit);
                    break;
                }
                listViewLocation -= blockInfo.dieRolls.Count;
            }
        }

        private void armorHittingOn2DieRollsListView_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            int listViewLocation = e.ItemIndex;
            foreach (BlockInfo blockInfo in armorHittingOn2)
            {
                if (listViewLocation < blockInfo.dieRolls.Count)
                {
                    PlayingPieceGraphics.PaintHitDie(e.Graphics, new Point(e.Bounds.Left + e.Bounds.Width / 2, e.Bounds.Top + e.Bounds.Height / 2), blockInfo.dieRolls[listViewLocation].dieRoll, blockInfo.dieRolls[listViewLocation].hasHit);
                    break;
                }
                listViewLocation -= blockInfo.dieRolls.Count;
            }
        }

        private void armorHittingOn1DieRollsListView_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            int listViewLocation = e.ItemIndex;
            foreach (BlockInfo blockInfo in armorHittingOn1)
            {
                if (listViewLocation < blockInfo.dieRolls.Count)
                {
                    PlayingPieceGraphics.PaintHitDie(e.Graphics, new Point(e.Bounds.Left + e.Bounds.Width / 2, e.Bounds.Top + e.Bounds.Height / 2), blockInfo.dieRolls[listViewLocation].dieRoll, blockInfo.dieRolls[listViewLocation].hasHit);
                    break;
                }
                listViewLocation -= blockInfo.dieRolls.Count;
            }
        }

        /// <summary>
        /// Paints the block centered in its tile, a small GSU of the block's country at the
        /// top-left corner when supported, and the fired mark when the block has fired.
        /// </summary>
        private void infantryHittingOn6ListView_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            PlayingPieceGraphics.PaintBlock(e.Graphics, infantryHittingOn6[e.ItemIndex].block, new Point(e.Bounds.Left + e.Bounds.Width / 2, e.Bounds.Top + e.Bounds.Height / 2), 1, false);
            if (infantryHittingOn6[e.ItemIndex].groundSupported)
                PlayingPieceGraphics.PaintMiniGSU(e.Graphics, infantryHittingOn6[e.ItemIndex].block.CountryOwner, new Point(e.Bounds.Left + 7, e.Bounds.Top + 7));
            if (infantryHittingOn6[e.ItemIndex].hasFired)
                e.Graphics.DrawImage(EEGraphics.unitFired, new Point(e.Bounds.Left + 10, e.Bounds.Top + PlayingPieceGraphics.GetBlockSize().Height / 2));
        }
        private void infantryHittingOn5ListView_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            PlayingPieceGraphics.PaintBlock(e.Graphics, infantryHittingOn5[e.ItemIndex].block, new Point(e.Bounds.Left + e.Bounds.Width / 2, e.Bounds.Top + e.Bounds.Height / 2), 1, false);
            if (infantryHittingOn5[e.ItemIndex].groundSupported)
                PlayingPieceGraphics.PaintMiniGSU(e.Graphics, infantryHittingOn5[e.ItemIndex].block.CountryOwner, new Point(e.Bounds.Left + 7, e.Bounds.Top + 7));
            if (infantryHittingOn5[e.ItemIndex].hasFired)
                e.Graphics.DrawImage(EEGraphics.unitFired, new Point(e.Bounds.Left + 10, e.Bounds.Top + PlayingPieceGraphics.GetBlockSize().Height / 2));
        }

        private void infantryHittingOn4ListView_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            PlayingPieceGraphics.PaintBlock(e.Graphics, infantryHittingOn4[e.ItemIndex].block, new Point(e.Bounds.Left + e.Bounds.Width / 2, e.Bounds.Top + e.Bounds.Height / 2), 1, false);
            if (infantryHittingOn4[e.ItemIndex].groundSupported)
                PlayingPieceGraphics.PaintMiniGSU(e.Graphics, infantryHittingOn4[e.ItemIndex].block.CountryOwner, new Point(e.Bounds.Left + 7, e.Bounds.Top + 7));
            if (infantryHittingOn4[e.ItemIndex].hasFired)
                e.Graphics.DrawImage(EEGraphics.unitFired, new Point(e.Bounds.Left + 10, e.Bounds.Top + PlayingPieceGraphics.GetBlockSize().Height / 2));
        }

        private void infantryHittingOn3ListView_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            PlayingPieceGraphics.PaintBlock(e.Graphics, infantryHittingOn3[e.ItemIndex].block, new Point(e.Bounds.Left + e.Bounds.Width / 2, e.Bounds.Top + e.Bounds.Height / 2), 1, false);
            if (infantryHittingOn3[e.ItemIndex].groundSupported)
                PlayingPieceGraphics.PaintMiniGSU(e.Graphics, infantryHittingOn3[e.ItemIndex].block.CountryOwner, new Point(e.Bounds.Left + 7, e.Bounds.Top + 7));
            if (infantryHittingOn3[e.ItemIndex].hasFired)
                e.Graphics.DrawImage(EEGraphics.unitFired, new Point(e.Bounds.Left + 10, e.Bounds.Top + PlayingPieceGraphics.GetBlockSize().Height / 2));
        }

        private void infantryHittingOn2ListView_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            PlayingPieceGraphics.PaintBlock(e.Graphics, infantryHittingOn2[e.ItemIndex].block, new Point(e.Bounds.Left + e.Bounds.Width / 2, e.Bounds.Top + e.Bounds.Height / 2), 1, false);
            if (infantryHittingOn2[e.ItemIndex].groundSupported)
                PlayingPieceGraphics.PaintMiniGSU(e.Graphics, infantryHittingOn2[e.ItemIndex].block.CountryOwner, new Point(e.Bounds.Left + 7, e.Bounds.Top + 7));
            if (infantryHittingOn2[e.ItemIndex].hasFired)
                e.Graphics.DrawImage(EEGraphics.unitFired, new Point(e.Bounds.Left + 10, e.Bounds.Top + PlayingPieceGraphics.GetBlockSize().Height / 2));
        }

        private void infantryHittingOn1ListView_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            PlayingPieceGraphics.PaintBlock(e.Graphics, infantryHittingOn1[e.ItemIndex].block, new Point(e.Bounds.Left + e.Bounds.Width / 2, e.Bounds.Top + e.Bounds.Height / 2), 1, false);
            if (infantryHittingOn1[e.ItemIndex].groundSupported)
                PlayingPieceGraphics.PaintMiniGSU(e.Graphics, infantryHittingOn1[e.ItemIndex].block.CountryOwner, new Point(e.Bounds.Left + 7, e.Bounds.Top + 7));
            if (infantryHittingOn1[e.ItemIndex].hasFired)
                e.Graphics.DrawImage(EEGraphics.unitFired, new Point(e.Bounds.Left + 10, e.Bounds.Top + PlayingPieceGraphics.GetBlockSize().Height / 2));
        }

        private void armorHittingOn6ListView_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            PlayingPieceGraphics.PaintBlock(e.Graphics, armorHittingOn6[e.ItemIndex].block, new Point(e.Bounds.Left + e.Bounds.Width / 2, e.Bounds.Top + e.Bounds.Height / 2), 1, false);
            if (armorHittingOn6[e.ItemIndex].groundSupported)
                PlayingPieceGraphics.PaintMiniGSU(e.Graphics, armorHittingOn6[e.ItemIndex].block.CountryOwner, new Point(e.Bounds.Left + 7, e.Bounds.Top + 7));
            if (armorHittingOn6[e.ItemIndex].hasFired)
                e.Graphics.DrawImage(EEGraphics.unitFired, new Point(e.Bounds.Left + 10, e.Bounds.Top + PlayingPieceGraphics.GetBlockSize().Height / 2));
        }
        private void armorHittingOn5ListView_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            PlayingPieceGraphics.PaintBlock(e.Graphics, armorHittingOn5[e.ItemIndex].block, new Point(e.Bounds.Left + e.Bounds.Width / 2, e.Bounds.Top + e.Bounds.Height / 2), 1, false);
            if (armorHittingOn5[e.ItemIndex].groundSupported)
                PlayingPieceGraphics.PaintMiniGSU(e.Graphics, armorHittingOn5[e.ItemIndex].block.CountryOwner, new Point(e.Bounds.Left + 7, e.Bounds.Top + 7));
            if (armorHittingOn5[e.ItemIndex].hasFired)
                e.Graphics.DrawImage(EEGraphics.unitFired, new Point(e.Bounds.Left + 10, e.Bounds.Top + PlayingPieceGraphics.GetBlockSize().Height / 2));
        }

        private void armorHittingOn4ListView_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            PlayingPieceGraphics.PaintBlock(e.Graphics, armorHittingOn4[e.ItemIndex].block, new Point(e.Bounds.Left + e.Bounds.Width / 2, e.Bounds.Top + e.Bounds.Height / 2), 1, false);
            if (armorHittingOn4[e.ItemIndex].groundSupported)
                PlayingPieceGraphics.PaintMiniGSU(e.Graphics, armorHittingOn4[e.ItemIndex].block.CountryOwner, new Point(e.Bounds.Left + 7, e.Bounds.Top + 7));
            if (armorHittingOn4[e.ItemIndex].hasFired)
                e.Graphics.DrawImage(EEGraphics.unitFired, new Point(e.Bounds.Left + 10, e.Bounds.Top + PlayingPieceGraphics.GetBlockSize().Height / 2));
        }

        private void armorHittingOn3ListView_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            PlayingPieceGraphics.PaintBlock(e.Graphics, armorHittingOn3[e.ItemIndex].block, new Point(e.Bounds.Left + e.Bounds.Width / 2, e.Bounds.Top + e.Bounds.Height / 2), 1, false);
            if (armorHittingOn3[e.ItemIndex].groundSupported)
                PlayingPieceGraphics.PaintMiniGSU(e.Graphics, armorHittingOn3[e.ItemIndex].block.CountryOwner, new Point(e.Bounds.Left + 7, e.Bounds.Top + 7));
            if (armorHittingOn3[e.ItemIndex].hasFired)
                e.Graphics.DrawImage(EEGraphics.unitFired, new Point(e.Bounds.Left + 10, e.Bounds.Top + PlayingPieceGraphics.GetBlockSize().Height / 2));
        }

        private void armorHittingOn2ListView_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            PlayingPieceGraphics.PaintBlock(e.Graphics, armorHittingOn2[e.ItemIndex].block, new Point(e.Bounds.Left + e.Bounds.Width / 2, e.Bounds.Top + e.Bounds.Height / 2), 1, false);
            if (armorHittingOn2[e.ItemIndex].groundSupported)
                PlayingPieceGraphics.PaintMiniGSU(e.Graphics, armorHittingOn2[e.ItemIndex].block.CountryOwner, new Point(e.Bounds.Left + 7, e.Bounds.Top + 7));
            if (armorHittingOn2[e.ItemIndex].hasFired)
                e.Graphics.DrawImage(EEGraphics.unitFired, new Point(e.Bounds.Left + 10, e.Bounds.Top + PlayingPieceGraphics.GetBlockSize().Height / 2));
        }
        private void armorHittingOn1ListView_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            PlayingPieceGraphics.PaintBlock(e.Graphics, armorHittingOn1[e.ItemIndex].block, new Point(e.Bounds.Left + e.Bounds.Width / 2, e.Bounds.Top + e.Bounds.Height / 2), 1, false);
            if (armorHittingOn1[e.ItemIndex].groundSupported)
                PlayingPieceGraphics.PaintMiniGSU(e.Graphics, armorHittingOn1[e.ItemIndex].block.CountryOwner, new Point(e.Bounds.Left + 7, e.Bounds.Top + 7));
            if (armorHittingOn1[e.ItemIndex].hasFired)
                e.Graphics.DrawImage(EEGraphics.unitFired, new Point(e.Bounds.Left + 10, e.Bounds.Top + PlayingPieceGraphics.GetBlockSize().Height / 2));
        }

        /// <summary>
        /// Paints the GSU at the same index as the list item. Both were filled in the same order in
        /// the constructor.
        /// </summary>
        private void attackerGSUListView_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            PlayingPieceGraphics.PaintGSU(e.Graphics, attackerGSUList[e.ItemIndex], new Point(e.Bounds.Left + e.Bounds.Width / 2, e.Bounds.Top + e.Bounds.Height / 2), false);
        }

        private void defenderGSUListView_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            PlayingPieceGraphics.PaintGSU(e.Graphics, defenderGSUList[e.ItemIndex], new Point(e.Bounds.Left + e.Bounds.Width / 2, e.Bounds.Top + e.Bounds.Height / 2), false);
        }
        #endregion All DrawActiveListViewFunctionHandlers

        /// <summary>
        /// Draws red arrows between the four group boxes from the arrow flags. Cross-class attacks
        /// get a two-segment elbow line through the middle of the gap before the arrowhead.
        /// </summary>
        private void CombatDialog_Paint(object sender, PaintEventArgs e)
        {
            // paint the arrows
            Point attackerArmorExitPoint = new Point(attackingArmorGroupBox.Location.X + attackingArmorGroupBox.Size.Width / 2, attackingArmorGroupBox.Bounds.Bottom);
            Point defenderArmorEntryPoint = new Point(defendingArmorGroupBox.Location.X + defendingArmorGroupBox.Size.Width / 2, defendingArmorGroupBox.Location.Y);
            Point attackerInfantryExitPoint = new Point(attackingInfantryGroupBox.Location.X + attackingInfantryGroupBox.Size.Width / 2, attackingArmorGroupBox.Bounds.Bottom);
            Point defenderInfantryEntryPoint = new Point(defendingInfantryGroupBox.Location.X + defendingInfantryGroupBox.Size.Width / 2 + 30, defendingInfantryGroupBox.Location.Y);
            Point defenderArmorExitPoint = new Point(defenderArmorEntryPoint.X + 30, defenderArmorEntryPoint.Y);
            Point attackerArmorEntryPoint = new Point(attackerArmorExitPoint.X + 30, attackerArmorExitPoint.Y);
            Point attackerInfantryEntryPoint = new Point(attackerInfantryExitPoint.X + 30, attackerInfantryExitPoint.Y);
            Point defenderInfantryExitPoint = new Point(defenderInfantryEntryPoint.X + 30, defenderInfantryEntryPoint.Y); //defender infantry exit

            // Vertical gap between the top and bottom rows. With the designer layout it is 361 -
            // 304 = 57 pixels, so the elbows sit about 28 pixels below the top boxes.
            int heightBetweenArmorLocations = defendingArmorGroupBox.Bounds.Top - attackingArmorGroupBox.Bounds.Bottom;

            // Arrows point down from the attacking boxes when the attacking player is shown, and
            // up from the defending boxes otherwise.
            if (shownForAttacker)
            {
                if (armorHittingInfantry)
                {
                    // Armor to infantry: down from the armor box, across to the infantry column,
                    // then an arrowhead into the defending infantry box.
                    e.Graphics.DrawLine(new Pen(Color.Red, 3), attackerArmorExitPoint, new Point(attackerArmorExitPoint.X, attackerArmorExitPoint.Y + heightBetweenArmorLocations / 2));
                    e.Graphics.DrawLine(new Pen(Color.Red, 3), new Point(attackerArmorExitPoint.X, attackerArmorExitPoint.Y + heightBetweenArmorLocations / 2), new Point(defenderInfantryEntryPoint.X, attackerInfantryExitPoint.Y + heightBetweenArmorLocations / 2));
                    PlayingPieceGraphics.PaintArrow(e.Graphics, new Point(defenderInfantryEntryPoint.X, attackerInfantryExitPoint.Y + heightBetweenArmorLocations / 2), defenderInfantryEntryPoint, Color.Red, true, false);
                }
                else if (armorHittingArmor)
                    PlayingPieceGraphics.PaintArrow(e.Graphics, attackerArmorExitPoint, defenderArmorEntryPoint, Color.Red, true, false);
                if (infantryHittingArmor)
                {
                    // Infantry to armor starts 30 pixels right of the infantry column centre, so
                    // it does not overlap the armor-to-infantry line.
                    e.Graphics.DrawLine(new Pen(Color.Red, 3), attackerInfantryEntryPoint, new Point(attackerInfantryEntryPoint.X, attackerInfantryEntryPoint.Y + heightBetweenArmorLocations / 2));
                    e.Graphics.DrawLine(new Pen(Color.Red, 3), new Point(attackerInfantryEntryPoint.X, attackerInfantryEntryPoint.Y + heightBetweenArmorLocations / 2), new Point(attackerArmorEntryPoint.X, attackerArmorEntryPoint.Y + heightBetweenArmorLocations / 2));
                    PlayingPieceGraphics.PaintArrow(e.Graphics, new Point(attackerArmorEntryPoint.X, attackerArmorEntryPoint.Y + heightBetweenArmorLocations / 2), defenderArmorExitPoint, Color.Red, true, false);
                }
                else if (infantryHittingInfantry)
                    PlayingPieceGraphics.PaintArrow(e.Graphics, new Point(defenderInfantryExitPoint.X, attackerInfantryExitPoint.Y), defenderInfantryExitPoint, Color.Red, true, false);
            }
            else
            {
                if (armorHittingInfantry)
                {
                    // The upward elbow for defending armor firing at attacking infantry ends 20
                    // pixels left of the infantry column centre.
                    e.Graphics.DrawLine(new Pen(Color.Red, 3), defenderArmorEntryPoint, new Point(defenderArmorEntryPoint.X, defenderArmorEntryPoint.Y - heightBetweenArmorLocations / 2));
                    e.Graphics.DrawLine(new Pen(Color.Red, 3), new Point(defenderArmorEntryPoint.X, defenderArmorEntryPoint.Y - heightBetweenArmorLocations / 2), new Point(attackerInfantryExitPoint.X - 20, defenderInfantryEntryPoint.Y - heightBetweenArmorLocations / 2));
                    PlayingPieceGraphics.PaintArrow(e.Graphics, new Point(attackerInfantryExitPoint.X - 20, defenderInfantryEntryPoint.Y - heightBetweenArmorLocations / 2), new Point(attackerInfantryExitPoint.X - 20, attackerInfantryExitPoint.Y), Color.Red, true, false);
                }
                else if (armorHittingArmor)
                    PlayingPieceGraphics.PaintArrow(e.Graphics, defenderArmorEntryPoint, attackerArmorExitPoint, Color.Red, true, false);
                if (infantryHittingArmor)
                {
                    e.Graphics.DrawLine(new Pen(Color.Red, 3), defenderInfantryExitPoint, new Point(defenderInfantryExitPoint.X, defenderInfantryExitPoint.Y - heightBetweenArmorLocations / 2));
                    e.Graphics.DrawLine(new Pen(Color.Red, 3), new Point(defenderInfantryExitPoint.X, defenderInfantryExitPoint.Y - heightBetweenArmorLocations / 2), new Point(defenderArmorExitPoint.X, defenderArmorExitPoint.Y - heightBetweenArmorLocations / 2));
                    PlayingPieceGraphics.PaintArrow(e.Graphics, new Point(defenderArmorExitPoint.X, defenderArmorExitPoint.Y - heightBetweenArmorLocations / 2), attackerArmorEntryPoint, Color.Red, true, false);
                }
                else if (infantryHittingInfantry)
                    PlayingPieceGraphics.PaintArrow(e.Graphics, new Point(attackerInfantryEntryPoint.X, defenderInfantryExitPoint.Y), attackerInfantryEntryPoint, Color.Red, true, false);
            }
        }

        /// <summary>
        /// Closes with OK only once every block of the shown side has fired. Otherwise it shows a
        /// message and leaves the dialog open.
        /// </summary>
        private void DoOK()
        {
            if (shownForAttacker)
            {
                foreach (BlockInfo block in attackerBlockList)
                {
                    BlockInfo b = block;
                    if (!b.hasFired)
                    {
                        MessageBox.Show("All blocks must have fired before continuing...");
                        return;
                    }
                }
            }
            else
            {
                foreach (BlockInfo block in defenderBlockList)
                {
                    BlockInfo b = block;
                    if (!b.hasFired)
                    {
                        MessageBox.Show("All blocks must have fired before continuing...");
                        return;
                    }
                }
            }
            // The caller reads InfantryHits and ArmorHits after an OK result.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            DoOK();
        }

        /// <summary>
        /// Keys for DoFireAll's per-group fraction carry. One member for each of the twelve armor
        /// and infantry groups.
        /// </summary>
        private enum HitGrouping
        { armorHittingOn1, armorHittingOn2, armorHittingOn3, armorHittingOn4, armorHittingOn5, armorHittingOn6, infantryHittingOn1, infantryHittingOn2, infantryHittingOn3, infantryHittingOn4, infantryHittingOn5, infantryHittingOn6 };

        /// <summary>
        /// Fires every unfired block of the shown side. Each group keeps its own fractional dice
        /// carry. Example: two out-of-supply strength-1 blocks in the same group give 0.5 and 0.5,
        /// so the first rolls nothing and the second rolls one die.
        /// </summary>
        private void DoFireAll()
        {
            Dictionary<HitGrouping, double> hitings = new Dictionary<HitGrouping, double>();
            foreach (HitGrouping h in Enum.GetValues(typeof(HitGrouping)))
            {
                // Every group starts with a carry of 0.
                hitings.Add(h, 0); //double keeps track of the fractional dice carried over within a grouping
            }
            // Group membership is read from the lists built before the loop, and the rebuild runs
            // only after it, so bonuses stay fixed for the whole volley. Hit totals still change
            // targets between blocks inside FireUnit.
            List<BlockInfo> blockListToChage = shownForAttacker ? attackerBlockList : defenderBlockList;
            foreach (BlockInfo block in blockListToChage)
            {
                BlockInfo b = block;
                if (!b.hasFired)
                {
                    double hitNumbers = 0;
                    HitGrouping thisBlocksHitGrouping = HitGrouping.armorHittingOn1;
                    if (b.block.IsArmorClass())
                    {
                        // Finds the block's group by reference and sets hittingOn to match, just
                        // as the right-click Fire Unit path does.
                        if (armorHittingOn1.Contains(b))
                        {
                            b.hittingOn = 1;
                            thisBlocksHitGrouping = HitGrouping.armorHittingOn1;
                        }
                        else if (armorHittingOn2.Contains(b))
                        {
                            b.hittingOn = 2;
                            thisBlocksHitGrouping = HitGrouping.armorHittingOn2;
                        }
                        else if (armorHittingOn3.Contains(b))
                        {
                            b.hittingOn = 3;
                            thisBlocksHitGrouping = HitGrouping.armorHittingOn3;
                        }
                        else if (armorHittingOn4.Contains(b))
                        {
                            b.hittingOn = 4;
                            thisBlocksHitGrouping = HitGrouping.armorHittingOn4;
                        }
                        else if (armorHittingOn5.Contains(b))
                        {
                            b.hittingOn = 5;
                            thisBlocksHitGrouping = HitGrouping.armorHittingOn5;
                        }
                        else if (armorHittingOn6.Contains(b))
                        {
                            b.hittingOn = 6;
                            thisBlocksHitGrouping = HitGrouping.armorHittingOn6;
                        }
                        else
                            throw new InvalidOperationException("blockinfo not part of a grouping");
                    }
                    else
                    {
                        if (infantryHittingOn1.Contains(b))
                        {
                            b.hittingOn = 1;
                            thisBlocksHitGrouping = HitGrouping.infantryHittingOn1;
                        }
                        else if (infantryHittingOn2.Contains(b))
                        {
                            b.hittingOn = 2;
                            thisBlocksHitGrouping = HitGrouping.infantryHittingOn2;
                        }
                        else if (infantryHittingOn3.Contains(b))
                        {
                            b.hittingOn = 3;
                            thisBlocksHitGrouping = HitGrouping.infantryHittingOn3;
                        }
                        else if (infantryHittingOn4.Contains(b))
                        {
                            b.hittingOn = 4;
                            thisBlocksHitGrouping = HitGrouping.infantryHittingOn4;
                        }
                        else if (infantryHittingOn5.Contains(b))
                        {
                            b.hittingOn = 5;
                            thisBlocksHitGrouping = HitGrouping.infantryHittingOn5;
                        }
                        else if (infantryHittingOn6.Contains(b))
                        {
                            b.hittingOn = 6;
                            thisBlocksHitGrouping = HitGrouping.infantryHittingOn6;
                        }
                        else
                            throw new InvalidOperationException("blockinfo not part of a grouping");
                    }
                    // Reads the group's carry, lets FireUnit update it and stores it back for the
                    // next block in that group.
                    hitNumbers = hitings[thisBlocksHitGrouping];
                    FireUnit(b, ref hitNumbers);
                    hitings[thisBlocksHitGrouping] = hitNumbers;
                }
            }
            // One rebuild and repaint after the whole volley.
            SetupBlocksByHittingPowerAndClass();
            this.Invalidate();
        }

        private void fireAllUnitsButton_Click(object sender, EventArgs e)
        {
            DoFireAll();
        }

        /// <summary>
        /// Total infantry hits scored while the dialog was open.
        /// </summary>
        public int InfantryHits
        {
            get { return numInfantryHits; }
        }
        /// <summary>
        /// Total armor hits scored while the dialog was open.
        /// </summary>
        public int ArmorHits
        {
            get { return numArmorHits; }
        }

        private void CombatDialog_Shown(object sender, EventArgs e)
        {
            // Icon visibility is set once the form is shown, after the icon flags were set in the
            // constructor.
            battleIcons.SetBattleIconVisibility();
        }

        private void eyeButton_Click(object sender, EventArgs e)
        {
            // Closes with Cancel instead of OK. This button is visible only when the defending
            // player is shown.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// KeyPreview sends keys to the form first: Return fires all units and Space acts like OK.
        /// </summary>
        private void CombatDialog_KeyUp(object sender, KeyEventArgs e)
        {
            if(e.KeyCode == Keys.Return)
            {
                DoFireAll();
            }
            else if(e.KeyCode == Keys.Space)
            {
                DoOK();
            }
        }

        /// <summary>
        /// Battle-only state for one block: the copied block, whether it has fired, whether it is
        /// ground supported, its die rolls, its to-hit number and the bonus summary text.
        /// </summary>
        private class BlockInfo
        {
            public BlockInfo(Block block, bool hasFired, bool groundSupported)
            {
                this.block = block;
                this.groundSupported = groundSupported;
                this.hasFired = hasFired;
                dieRolls = new List<DieResult>();
                // Starts at 6, the no-bonus number, until a fire path sets it from the block's
                // group.
                this.hittingOn = 6;
            }
            public bool groundSupported;
            public bool hasFired;
            public Block block;
            public List<DieResult> dieRolls;
            public int hittingOn;
            /// <summary>
            /// Null until the first rebuild, which sets it to an empty string and then appends one
            /// entry per bonus.
            /// </summary>
            public string hitSummaryToolTip;
        }
        /// <summary>
        /// One rolled die: its face from 1 to 6 and whether it met the block's to-hit number.
        /// </summary>
        private struct DieResult
        {
            public int dieRoll;
            public bool hasHit;
        }
    }
}
