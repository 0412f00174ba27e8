/*
 * A Windows Forms dialog shows the blocks and in-supply ground support units (GSUs) on both sides
 * of one contested region, lets the viewing side mark up to three of its GSUs as ground
 * supporting, and closes with a DialogResult that tells the caller which choice was made. The main
 * constructor chooses the buttons from who is viewing and whether GSUs are being selected, and
 * narrows the attacker's pieces to the countries spending special actions in a breakthrough. For
 * the defender it also decides whether retreat-before-combat and reinforce-before-battle are
 * offered. The owner-drawn list views index straight into the lists the constructor builds, so
 * both must keep the same order. After closing, the caller reads GetGSUSelections,
 * RetreatBeforeCombat, ReinforceBeforeBattle and GetReinforcementSAsSpent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EuropeEngulfed.NET
{
	/// <summary>
	/// Form for combat
	/// </summary>
	class InitiateCombatDialog : Form
	{
		/// <summary>
		/// Constructor which initializes graphics and gets information about combatants
		/// </summary>
		/// <param name="battleRegion">ID of contested region</param>
		/// <param name="gameInfoProvider">Interface for game state information</param>
		/// <param name="attacker">The contesting player</param>
		/// <param name="shownForAttacker">True if the combat dialog is being shown to the attacker</param>
		/// <param name="selectingGSU">Whether to allow player to select GSUs</param>
		/// <param name="afterReinforce">True if this is dialog is shown after reinforcements are done</param>
		public InitiateCombatDialog(MapInfo.RegionID battleRegion, IGameStateInfoProvider gameInfoProvider, GameController.playerType attacker, bool shownForAttacker, bool selectingGSU, bool afterReinforce)
			: this(battleRegion, gameInfoProvider, attacker, shownForAttacker, selectingGSU, afterReinforce, false, null, false)
		{
		}

		/// <summary>
		/// Constructor which initializes graphics and gets information about combatants
		/// </summary>
		/// <param name="battleRegion">ID of contested region</param>
		/// <param name="gameInfoProvider">Interface for game state information</param>
		/// <param name="attacker">The contesting player</param>
		/// <param name="shownForAttacker">True if the combat dialog is being shown to the attacker</param>
		/// <param name="selectingGSU">Whether to allow player to select GSUs</param>
		/// <param name="afterReinforce">True if this is dialog is shown after reinforcements are done</param>
		/// <param name="breakThroughCombat">True if this is a breakthrough combat</param>
		/// <param name="listOfCountriesSpendingSA">List of countries spending Special Action points in this battle's Break Through movement</param>
		public InitiateCombatDialog(MapInfo.RegionID battleRegion, IGameStateInfoProvider gameInfoProvider, GameController.playerType attacker,
			bool shownForAttacker, bool selectingGSU, bool afterReinforce, bool breakThroughCombat, List<MapInfo.CountryID> listOfCountriesSpendingSA)
			: this(battleRegion, gameInfoProvider, attacker, shownForAttacker, selectingGSU, afterReinforce, breakThroughCombat, listOfCountriesSpendingSA, false)
		{
		}
		/// <summary>
		/// Constructor which initializes graphics and gets information about combatants
		/// </summary>
		/// <param name="battleRegion">ID of contested region</param>
		/// <param name="gameInfoProvider">Interface for game state information</param>
		/// <param name="attacker">The contesting player</param>
		/// <param name="shownForAttacker">True if the combat dialog is being shown to the attacker</param>
		/// <param name="selectingGSU">Whether to allow player to select GSUs</param>
		/// <param name="afterReinforce">True if this is dialog is shown after reinforcements are done</param>
		/// <param name="breakThroughCombat">True if this is a breakthrough combat</param>
		/// <param name="listOfCountriesSpendingSA">List of countries spending Special Action points in this battle's Break Through movement</param>
		/// <param name="assault">True if this is an assault attack</param>
		public InitiateCombatDialog(MapInfo.RegionID battleRegion, IGameStateInfoProvider gameInfoProvider, GameController.playerType attacker, 
			bool shownForAttacker, bool selectingGSU, bool afterReinforce, bool breakThroughCombat, List<MapInfo.CountryID> listOfCountriesSpendingSA, bool assault)
		{
			// This must run first, because it creates the buttons, list views and icons that the
			// rest of the constructor adds to the form and fills.
			InitializeComponent();
			if (assault)
				this.Text = "ASSAULT Battle in " + Enum.GetName(typeof(MapInfo.RegionID), battleRegion) + " - Select Ground Support Units to Ground Support/Dogfight";
			else
				this.Text = "Battle in " + Enum.GetName(typeof(MapInfo.RegionID), battleRegion) + " - Select Ground Support Units to Ground Support/Dogfight";

			// newBattle is used by the block draw handlers to decide whether the opposing side's
			// block text is drawn.
			newBattle = gameInfoProvider.IsNewBattle(battleRegion);
			this.shownForAttacker = shownForAttacker;
			retreatBeforeCombat = false;
			reinforceBeforeBattle = false;

			this.selectingGSU = selectingGSU;

			attackerGSUList = new List<GSUSelection>();
			defenderGSUList = new List<GSUSelection>();

			// Add buttons
			if (!shownForAttacker)
			{
				// The designer never adds the action buttons to Controls, so each one exists on
				// the form only if it is added here; the KeyUp shortcuts rely on this through
				// Controls.Contains.
				Controls.Add(OkButton);
			}
			else
			{
				if (selectingGSU)
					Controls.Add(OkButton);
				else
				{
					// An attacker who is not selecting GSUs chooses here between Cancel
					// (DialogResult.Cancel), Launch Attack (OK) and Launch Assault (Yes).
					Controls.Add (cancelButton);
					Controls.Add(attackButton);
					Controls.Add(assaultButton);
				}
				// The eye button, which closes the dialog with DialogResult.Retry, stays visible
				// only when the dialog is shown to the defender.
				eyeButton.Visible = false;
			}

			// Initialize list of blocks
			Block block;
			if (attacker == GameController.playerType.AlliedPlayer)
			{
				if (breakThroughCombat)
				{// Limited list of blocks
					attackerBlockList = new List<Block>();
					foreach (Block b in gameInfoProvider.GetRegionsAlliedBlockList(battleRegion))
					{
						block = b;
						// In a breakthrough, a block is kept if its owner is spending SA, or if it
						// is Free French and the USA is spending SA. For example, with the list
						// {USA}, US and Free French blocks are kept and British blocks are
						// dropped.
						if (listOfCountriesSpendingSA.Contains(block.CountryOwner) ||
							(listOfCountriesSpendingSA.Contains(MapInfo.CountryID.USA) && block.CountryOwner == MapInfo.CountryID.FreeFrance))
							attackerBlockList.Add(block);
					}
				}
				else
				{
					// In a normal battle every Allied block in the region attacks.
					attackerBlockList = gameInfoProvider.GetRegionsAlliedBlockList(battleRegion);
				}
				GroundSupportUnit gsu;
				GSUSelection gsuSel;
				// Add GSUs that aren't out of supply
				foreach (GroundSupportUnit g in gameInfoProvider.GetRegionsAlliedGSUList(battleRegion))
				{
					gsu = g;
					// Out-of-supply GSUs are skipped on both sides, so they are never listed,
					// drawn or selectable.
					if (!gsu.OutOfSupply)
					{
						gsuSel = new GSUSelection();
						gsuSel.GSU = gsu;
						// Every GSU starts out not ground supporting; only a mouse click toggles
						// this.
						gsuSel.groundSupporting = false;
						if (breakThroughCombat)
						{
							if (listOfCountriesSpendingSA.Contains(gsuSel.GSU.CountryOwner) ||
								(listOfCountriesSpendingSA.Contains(MapInfo.CountryID.USA) && gsuSel.GSU.CountryOwner == MapInfo.CountryID.FreeFrance))
								attackerGSUList.Add(gsuSel);
						}
						else
							attackerGSUList.Add(gsuSel);
					}
				}

				// All defender blocks and GSU are available
				defenderBlockList = gameInfoProvider.GetRegionsAxisBlockList(battleRegion);
				// Defending GSUs are not filtered by breakthrough countries, only by supply.
				foreach (GroundSupportUnit g in gameInfoProvider.GetRegionsAxisGSUList(battleRegion))
				{
					gsu = g;
					if (!gsu.OutOfSupply)
					{
						gsuSel = new GSUSelection();
						gsuSel.GSU = gsu;
						gsuSel.groundSupporting = false;
						defenderGSUList.Add(gsuSel);
					}
				}
			}
			else
			{// Axis player initiated battle
				// All allied blocks and GSU are available
				defenderBlockList = gameInfoProvider.GetRegionsAlliedBlockList(battleRegion);
				foreach (GroundSupportUnit g in gameInfoProvider.GetRegionsAlliedGSUList(battleRegion))
				{
					GroundSupportUnit gsu = g;
					if (!gsu.OutOfSupply)
					{
						GSUSelection gsuSel = new GSUSelection();
						gsuSel.GSU = gsu;
						gsuSel.groundSupporting = false;
						defenderGSUList.Add(gsuSel);
					}
				}

				Block b;
				if (breakThroughCombat)
				{// Limited list of blocks
					attackerBlockList = new List<Block>();
					foreach (Block a in gameInfoProvider.GetRegionsAxisBlockList(battleRegion))
					{
						b = a;
						// Because && binds tighter than ||, a block is kept if it is Italian and
						// Italy is spending SA, or if Germany is spending SA and the block is not
						// Italian. For example, with {Germany}, German and other non-Italian Axis
						// blocks are kept and Italian blocks are dropped.
						if (b.CountryOwner == MapInfo.CountryID.Italy && listOfCountriesSpendingSA.Contains(b.CountryOwner) ||
							listOfCountriesSpendingSA.Contains(MapInfo.CountryID.Germany) && b.CountryOwner != MapInfo.CountryID.Italy)
							attackerBlockList.Add(b);
					}
				}
				else
				{
					attackerBlockList = gameInfoProvider.GetRegionsAxisBlockList(battleRegion);
				}

				// Add GSUs that aren't out of supply
				foreach (GroundSupportUnit g in gameInfoProvider.GetRegionsAxisGSUList(battleRegion))
				{
					GroundSupportUnit gsu = g;
					if (!gsu.OutOfSupply)
					{
						GSUSelection gsuSel = new GSUSelection();
						gsuSel.GSU = gsu;
						gsuSel.groundSupporting = false;
						if (breakThroughCombat)
						{
							// This uses the same Italy/Germany rule as the block filter, so a
							// breakthrough attacker's GSUs match its blocks by country.
							if (gsuSel.GSU.CountryOwner == MapInfo.CountryID.Italy && listOfCountriesSpendingSA.Contains(gsuSel.GSU.CountryOwner) ||
								listOfCountriesSpendingSA.Contains(MapInfo.CountryID.Germany) && gsuSel.GSU.CountryOwner != MapInfo.CountryID.Italy)
								attackerGSUList.Add(gsuSel);
						}
						else
							attackerGSUList.Add(gsuSel);
					}
				}
			}

			// If shown to the defender and a major power with special actions is involved on the defense, give the defender a chance to retreat before combat
			if (!shownForAttacker)
			{
				// The retreat option depends only on the defending blocks' countries after mapping
				// each to its support country, and the list holds each such country once.
				bool majorPowerInvolved = false;
				List<MapInfo.CountryID> countriesOnDefense = new List<MapInfo.CountryID>();
				Block b;

				foreach (Block a in defenderBlockList)
				{
					b = a;
					if (!countriesOnDefense.Contains(MapInfo.GetEquivalentSupportCountry(b.CountryOwner)))
						countriesOnDefense.Add(MapInfo.GetEquivalentSupportCountry(b.CountryOwner));
				}

				foreach (MapInfo.CountryID country in countriesOnDefense)
				{
					if (MapInfo.IsMajorPower(country))
					{
						// Retreat is offered when at least one defending major power has one or
						// more special actions left.
						if (gameInfoProvider.GetNumSpecialActions(country) > 0)
							majorPowerInvolved = true;
					}
				}

				// After reinforcements are done, neither retreat nor reinforce is offered again.
				if (majorPowerInvolved && !afterReinforce)
				{
					// Add defender's retreat before combat button and shift the Ok button to the right
					Controls.Add(retreatBeforeCombatButton);
					// OK moves right so that it does not overlap the retreat button added at its
					// designer position.
					OkButton.Location = new Point(447, 569);
				}

				// If the defending side has unmoved units in adjacent land regions (excluding air connections) without enemy blocks
				// and special actions to spend, offer the ability to reinforce before battle
				countriesThatCanSpendSAForReinforceBeforeBattle =
					GetNumSpecialActionsThatCanBeSpentByCountryForReinforceBeforeBattle(gameInfoProvider, battleRegion, attacker == GameController.playerType.AlliedPlayer ? GameController.playerType.AxisPlayer : GameController.playerType.AlliedPlayer);
				// The reinforcing side is always the opposite of the attacker. The dictionary is
				// filled only on this defender path, and the reinforce button is added only here,
				// so DoReinforce never sees it unset through the button.
				if (countriesThatCanSpendSAForReinforceBeforeBattle.Count > 0 && !afterReinforce)
				{
					// With reinforce offered, the row is laid out as retreat on the left,
					// reinforce between, and OK on the right. The retreat button is moved even
					// when it was not added, which has no visible effect.
					retreatBeforeCombatButton.Location = new Point(153, 569);
					OkButton.Location = new Point(520, 569);
					Controls.Add(reinforceBattleBattleButton);
				}
			}

			// A side with no in-supply GSUs gets no GSU strip at all.
			if (attackerGSUList.Count <= 0)
				attackerGSUListView.Visible = false;
			if (defenderGSUList.Count <= 0)
				defenderGSUListView.Visible = false;

			// Set up list views
			attackerBlocksListView.View = View.Tile;
			// Each block tile is twice the block size; for example, a 30 by 30 block gets a 60 by
			// 60 tile.
			attackerBlocksListView.TileSize = new System.Drawing.Size(PlayingPieceGraphics.GetBlockSize().Width * 2, PlayingPieceGraphics.GetBlockSize().Height * 2);
			foreach (Block b in attackerBlockList)
			{
				// Items are added in list order, so each item's index matches attackerBlockList in
				// the draw handler, and its text is what e.DrawText shows.
				attackerBlocksListView.Items.Add(b.GetDescription());
			}
			defenderBlocksListView.View = View.Tile;
			defenderBlocksListView.TileSize = new System.Drawing.Size(PlayingPieceGraphics.GetBlockSize().Width * 2, PlayingPieceGraphics.GetBlockSize().Height * 2);
			foreach (Block b in defenderBlockList)
			{
				defenderBlocksListView.Items.Add(b.GetDescription());
			}

			attackerGSUListView.View = View.Tile;
			// The GSU tile is the GSU size plus a third of it, using integer division. A width of
			// 30 gives 40, and a width of 32 gives 42.
			attackerGSUListView.TileSize = new System.Drawing.Size(PlayingPieceGraphics.GetGSUSize().Width + (PlayingPieceGraphics.GetGSUSize().Width / 3), PlayingPieceGraphics.GetGSUSize().Height + (PlayingPieceGraphics.GetGSUSize().Height / 3));
			foreach (GSUSelection g in attackerGSUList)
			{
				attackerGSUListView.Items.Add(g.GSU.GetDescription());
			}
			defenderGSUListView.View = View.Tile;
			defenderGSUListView.TileSize = new System.Drawing.Size(PlayingPieceGraphics.GetGSUSize().Width + (PlayingPieceGraphics.GetGSUSize().Width / 3), PlayingPieceGraphics.GetGSUSize().Height + (PlayingPieceGraphics.GetGSUSize().Height / 3));
			foreach (GSUSelection g in defenderGSUList)
			{
				defenderGSUListView.Items.Add(g.GSU.GetDescription());
			}

			// This fills the battle icon panel; which icons are visible is set later, in the Shown
			// handler.
			battleIcons.SetBattleIcons(gameInfoProvider, battleRegion, false);

			// The buttons added above go to the back; where the runtime scales the designer's list
			// views to its font (Mono), those would cover them, so they are brought to the front.
			foreach (Button button in new Button[] { OkButton, cancelButton, attackButton, assaultButton, retreatBeforeCombatButton, reinforceBattleBattleButton })
				button.BringToFront();
		}

		#region Reinforce Before Battle
		/// <summary>
		/// For each land neighbour that is not joined by an air connection and holds no enemy
		/// blocks, this counts the reinforcing side's unmoved blocks per support country, capped by
		/// that country's special actions. Across neighbours it keeps the largest single-region
		/// value, not a sum. For example, if Germany has 2 SA, region A gives min(2, 3 blocks) = 2
		/// and region B with 1 block leaves max(2, 1) = 2. A country with 0 SA or no unmoved pieces
		/// is never a key, so the result may be empty.
		/// </summary>
		private Dictionary<MapInfo.CountryID, int> GetNumSpecialActionsThatCanBeSpentByCountryForReinforceBeforeBattle(IGameStateInfoProvider gameInfoProvider, MapInfo.RegionID battleRegion, GameController.playerType reinforcingPlayer)
		{
			Dictionary<MapInfo.CountryID, int> countriesAndMaxSpecialActions = new Dictionary<MapInfo.CountryID, int>();

			// Get special actions available to the reinforcing player's countries
			Dictionary<MapInfo.CountryID, int> countriesWithSpecialActionsAvailable = new Dictionary<MapInfo.CountryID, int>();
			// Only these countries can spend SA here; a support country not listed is skipped
			// further down.
			if (reinforcingPlayer == GameController.playerType.AxisPlayer)
			{
				countriesWithSpecialActionsAvailable.Add(MapInfo.CountryID.Germany, gameInfoProvider.GetNumSpecialActions(MapInfo.CountryID.Germany));
				countriesWithSpecialActionsAvailable.Add(MapInfo.CountryID.Italy, gameInfoProvider.GetNumSpecialActions(MapInfo.CountryID.Italy));
			}
			else
			{
				countriesWithSpecialActionsAvailable.Add(MapInfo.CountryID.France, gameInfoProvider.GetNumSpecialActions(MapInfo.CountryID.France));
				countriesWithSpecialActionsAvailable.Add(MapInfo.CountryID.GreatBritain, gameInfoProvider.GetNumSpecialActions(MapInfo.CountryID.GreatBritain));
				countriesWithSpecialActionsAvailable.Add(MapInfo.CountryID.USSR, gameInfoProvider.GetNumSpecialActions(MapInfo.CountryID.USSR));
				countriesWithSpecialActionsAvailable.Add(MapInfo.CountryID.USA, gameInfoProvider.GetNumSpecialActions(MapInfo.CountryID.USA));
				countriesWithSpecialActionsAvailable.Add(MapInfo.CountryID.Poland, gameInfoProvider.GetNumSpecialActions(MapInfo.CountryID.Poland));
				countriesWithSpecialActionsAvailable.Add(MapInfo.CountryID.Spain, gameInfoProvider.GetNumSpecialActions(MapInfo.CountryID.Spain));
				countriesWithSpecialActionsAvailable.Add(MapInfo.CountryID.Turkey, gameInfoProvider.GetNumSpecialActions(MapInfo.CountryID.Turkey));
				countriesWithSpecialActionsAvailable.Add(MapInfo.CountryID.Yugoslavia, gameInfoProvider.GetNumSpecialActions(MapInfo.CountryID.Yugoslavia));
			}

			// Get adjacent regions that don't have opposing blocks in them
			foreach (Edge<Region, Adjacency> e in MapInfo.GetEdgesFromRegion(battleRegion))
			{
				if (e.Data is LandToLandAdjacency)
				{
					if (((LandToLandAdjacency)e.Data).ConnectionType != LandToLandAdjacency.LandConnectionType.AirConnection)
					{// Not an air connection
						// An edge may name the battle region as either its start or its end, so
						// the neighbour is whichever end differs.
						MapInfo.RegionID adjacentRegion = e.Start.RegionID != battleRegion ? e.Start.RegionID : e.End.RegionID;
						// possibleReinforceAttack is true when the neighbour holds opposing
						// blocks; such neighbours contribute nothing.
						bool possibleReinforceAttack = reinforcingPlayer == GameController.playerType.AlliedPlayer ? gameInfoProvider.GetRegionsAxisBlockList(adjacentRegion).Count > 0 : gameInfoProvider.GetRegionsAlliedBlockList(adjacentRegion).Count > 0;
						if(!possibleReinforceAttack)
						{
							// Get the reinforcing player's GSU and block lists of the adjacent region
							List<GroundSupportUnit> adjacentRegionGSUList = reinforcingPlayer == GameController.playerType.AlliedPlayer ? gameInfoProvider.GetRegionsAlliedGSUList(adjacentRegion) : gameInfoProvider.GetRegionsAxisGSUList(adjacentRegion);
							List<Block> adjacentRegionBlockList = reinforcingPlayer == GameController.playerType.AlliedPlayer ? gameInfoProvider.GetRegionsAlliedBlockList(adjacentRegion) : gameInfoProvider.GetRegionsAxisBlockList(adjacentRegion);
							Dictionary<MapInfo.CountryID, int> countriesWithReinforcingAttackableBlocksAndGSU = new Dictionary<MapInfo.CountryID, int>();
							// Count unmoved blocks per support country, and add countries with unmoved GSUs
							foreach(Block b in adjacentRegionBlockList)
							{
								// Units that have already moved cannot reinforce.
								if (!b.Moved)
								{
									if (countriesWithReinforcingAttackableBlocksAndGSU.ContainsKey(MapInfo.GetEquivalentSupportCountry(b.CountryOwner)))
										countriesWithReinforcingAttackableBlocksAndGSU[MapInfo.GetEquivalentSupportCountry(b.CountryOwner)] += 1;
									else
										countriesWithReinforcingAttackableBlocksAndGSU.Add(MapInfo.GetEquivalentSupportCountry(b.CountryOwner), 1);
								}
							}
							foreach(GroundSupportUnit g in adjacentRegionGSUList)
							{
								if (!g.Moved)
								{
									// An unmoved GSU only makes sure its country has an entry of
									// 1; it never adds to a block count. So 2 unmoved blocks plus
									// 3 GSUs still count as 2.
									if (!countriesWithReinforcingAttackableBlocksAndGSU.ContainsKey(MapInfo.GetEquivalentSupportCountry(g.CountryOwner)))
										countriesWithReinforcingAttackableBlocksAndGSU.Add(MapInfo.GetEquivalentSupportCountry(g.CountryOwner), 1);
								}
							}

							// Limit each country's reinforcements by its available special actions
							foreach (MapInfo.CountryID country in countriesWithReinforcingAttackableBlocksAndGSU.Keys)
							{
								if (countriesWithSpecialActionsAvailable.ContainsKey(country))
								{ // Country has Special Actions available
									if (!countriesAndMaxSpecialActions.ContainsKey(country))
									{ // New country
										int possibleReinforcements = Math.Min(countriesWithSpecialActionsAvailable[country], countriesWithReinforcingAttackableBlocksAndGSU[country]);
										// When the country has no SA, min is 0 and the country is
										// left out.
										if (possibleReinforcements > 0)
											countriesAndMaxSpecialActions.Add(country, possibleReinforcements);
									}
									else
									{ // Country was already added - update max SA spend if necessary
										// The neighbour's count is raised to if it is larger, then
										// capped again by the SA available, so the value never
										// exceeds what the country can spend.
										countriesAndMaxSpecialActions[country] = Math.Max(countriesAndMaxSpecialActions[country], countriesWithReinforcingAttackableBlocksAndGSU[country]);
										countriesAndMaxSpecialActions[country] = Math.Min(countriesWithSpecialActionsAvailable[country], countriesAndMaxSpecialActions[country]);
									}
								}
							}
						}
					}
				}
			}
			return countriesAndMaxSpecialActions;
		}
		#endregion

		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// This is the standard designer disposal of the component container, followed by the
			// base Form disposal.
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
			this.barrierPictureBox = new System.Windows.Forms.PictureBox();
			this.attackerLabel = new System.Windows.Forms.Label();
			this.defenderLabel = new System.Windows.Forms.Label();
			this.attackerGSUListView = new System.Windows.Forms.ListView();
			this.defenderGSUListView = new System.Windows.Forms.ListView();
			this.assaultButton = new System.Windows.Forms.Button();
			this.attackButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.attackerBlocksListView = new System.Windows.Forms.ListView();
			this.defenderBlocksListView = new System.Windows.Forms.ListView();
			this.battleIcons = new EuropeEngulfed.NET.battleInfoIcons();
			this.OkButton = new System.Windows.Forms.Button();
			this.retreatBeforeCombatButton = new System.Windows.Forms.Button();
			this.reinforceBattleBattleButton = new System.Windows.Forms.Button();
			this.eyeButton = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.barrierPictureBox)).BeginInit();
			this.SuspendLayout();
			// 
			// barrierPictureBox
			// 
			this.barrierPictureBox.Image = global::EuropeEngulfed.NET.Properties.Resources.combatbarrier;
			this.barrierPictureBox.Location = new System.Drawing.Point(-2, 274);
			this.barrierPictureBox.Name = "barrierPictureBox";
			this.barrierPictureBox.Size = new System.Drawing.Size(748, 20);
			this.barrierPictureBox.TabIndex = 31;
			this.barrierPictureBox.TabStop = false;
			// 
			// attackerLabel
			// 
			this.attackerLabel.AutoSize = true;
			this.attackerLabel.Font = new System.Drawing.Font("Century Gothic", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.attackerLabel.Location = new System.Drawing.Point(12, 9);
			this.attackerLabel.Name = "attackerLabel";
			this.attackerLabel.Size = new System.Drawing.Size(112, 28);
			this.attackerLabel.TabIndex = 32;
			this.attackerLabel.Text = "Attacker";
			// 
			// defenderLabel
			// 
			this.defenderLabel.AutoSize = true;
			this.defenderLabel.Font = new System.Drawing.Font("Century Gothic", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.defenderLabel.Location = new System.Drawing.Point(12, 297);
			this.defenderLabel.Name = "defenderLabel";
			this.defenderLabel.Size = new System.Drawing.Size(119, 28);
			this.defenderLabel.TabIndex = 33;
			this.defenderLabel.Text = "Defender";
			// 
			// attackerGSUListView
			// 
			this.attackerGSUListView.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.attackerGSUListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.attackerGSUListView.Location = new System.Drawing.Point(2, 37);
			this.attackerGSUListView.Name = "attackerGSUListView";
			this.attackerGSUListView.OwnerDraw = true;
			this.attackerGSUListView.Size = new System.Drawing.Size(339, 78);
			this.attackerGSUListView.TabIndex = 34;
			this.attackerGSUListView.UseCompatibleStateImageBehavior = false;
			this.attackerGSUListView.MouseClick += new System.Windows.Forms.MouseEventHandler(this.attackerGSUListView_MouseClick);
			this.attackerGSUListView.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.attackerGSUListView_DrawItem);
			// 
			// defenderGSUListView
			// 
			this.defenderGSUListView.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.defenderGSUListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.defenderGSUListView.Location = new System.Drawing.Point(2, 328);
			this.defenderGSUListView.Name = "defenderGSUListView";
			this.defenderGSUListView.OwnerDraw = true;
			this.defenderGSUListView.Size = new System.Drawing.Size(339, 78);
			this.defenderGSUListView.TabIndex = 35;
			this.defenderGSUListView.UseCompatibleStateImageBehavior = false;
			this.defenderGSUListView.MouseClick += new System.Windows.Forms.MouseEventHandler(this.defenderGSUListView_MouseClick);
			this.defenderGSUListView.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.defenderGSUListView_DrawItem);
			// 
			// assaultButton
			// 
			this.assaultButton.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.assaultButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.assaultButton.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.assaultButton.Location = new System.Drawing.Point(224, 569);
			this.assaultButton.Name = "assaultButton";
			this.assaultButton.Size = new System.Drawing.Size(106, 25);
			this.assaultButton.TabIndex = 44;
			this.assaultButton.Text = "Launch Assault";
			this.assaultButton.UseVisualStyleBackColor = true;
			this.assaultButton.Click += new System.EventHandler(this.assaultButton_Click);
			// 
			// attackButton
			// 
			this.attackButton.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.attackButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.attackButton.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.attackButton.Location = new System.Drawing.Point(336, 569);
			this.attackButton.Name = "attackButton";
			this.attackButton.Size = new System.Drawing.Size(103, 25);
			this.attackButton.TabIndex = 45;
			this.attackButton.Text = "Launch Attack";
			this.attackButton.UseVisualStyleBackColor = true;
			this.attackButton.Click += new System.EventHandler(this.attackButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.cancelButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cancelButton.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cancelButton.Location = new System.Drawing.Point(445, 569);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 25);
			this.cancelButton.TabIndex = 46;
			this.cancelButton.Text = "Cancel";
			this.cancelButton.UseVisualStyleBackColor = true;
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			// 
			// attackerBlocksListView
			// 
			this.attackerBlocksListView.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.attackerBlocksListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.attackerBlocksListView.Location = new System.Drawing.Point(2, 121);
			this.attackerBlocksListView.Name = "attackerBlocksListView";
			this.attackerBlocksListView.OwnerDraw = true;
			this.attackerBlocksListView.Size = new System.Drawing.Size(744, 147);
			this.attackerBlocksListView.TabIndex = 47;
			this.attackerBlocksListView.UseCompatibleStateImageBehavior = false;
			this.attackerBlocksListView.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.attackerBlocksListView_DrawItem);
			// 
			// defenderBlocksListView
			// 
			this.defenderBlocksListView.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.defenderBlocksListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.defenderBlocksListView.Location = new System.Drawing.Point(2, 412);
			this.defenderBlocksListView.Name = "defenderBlocksListView";
			this.defenderBlocksListView.OwnerDraw = true;
			this.defenderBlocksListView.Size = new System.Drawing.Size(744, 147);
			this.defenderBlocksListView.TabIndex = 48;
			this.defenderBlocksListView.UseCompatibleStateImageBehavior = false;
			this.defenderBlocksListView.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.defenderBlocksListView_DrawItem);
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
			this.battleIcons.Location = new System.Drawing.Point(581, 9);
			this.battleIcons.Maginot = false;
			this.battleIcons.Mud = false;
			this.battleIcons.Name = "battleIcons";
			this.battleIcons.River = false;
			this.battleIcons.Rough = false;
			this.battleIcons.Size = new System.Drawing.Size(151, 50);
			this.battleIcons.Snow = false;
			this.battleIcons.Swamp = false;
			this.battleIcons.TabIndex = 49;
			// 
			// OkButton
			// 
			this.OkButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.OkButton.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.OkButton.Location = new System.Drawing.Point(337, 569);
			this.OkButton.Name = "OkButton";
			this.OkButton.Size = new System.Drawing.Size(70, 25);
			this.OkButton.TabIndex = 50;
			this.OkButton.Text = "OK";
			this.OkButton.UseVisualStyleBackColor = true;
			this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
			// 
			// retreatBeforeCombatButton
			// 
			this.retreatBeforeCombatButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.retreatBeforeCombatButton.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.retreatBeforeCombatButton.Location = new System.Drawing.Point(153, 569);
			this.retreatBeforeCombatButton.Name = "retreatBeforeCombatButton";
			this.retreatBeforeCombatButton.Size = new System.Drawing.Size(213, 25);
			this.retreatBeforeCombatButton.TabIndex = 51;
			this.retreatBeforeCombatButton.Text = "Spend SA To Retreat Before Combat";
			this.retreatBeforeCombatButton.UseVisualStyleBackColor = true;
			this.retreatBeforeCombatButton.Click += new System.EventHandler(this.retreatBeforeCombatButton_Click);
			// 
			// reinforceBattleBattleButton
			// 
			this.reinforceBattleBattleButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.reinforceBattleBattleButton.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.reinforceBattleBattleButton.Location = new System.Drawing.Point(372, 569);
			this.reinforceBattleBattleButton.Name = "reinforceBattleBattleButton";
			this.reinforceBattleBattleButton.Size = new System.Drawing.Size(143, 25);
			this.reinforceBattleBattleButton.TabIndex = 52;
			this.reinforceBattleBattleButton.Text = "Reinforce Before Battle";
			this.reinforceBattleBattleButton.UseVisualStyleBackColor = true;
			this.reinforceBattleBattleButton.Click += new System.EventHandler(this.reinforceBattleBattleButton_Click);
			// 
			// eyeButton
			// 
			this.eyeButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.eyeButton.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.eyeButton.Image = global::EuropeEngulfed.NET.Properties.Resources.eye;
			this.eyeButton.Location = new System.Drawing.Point(725, 588);
			this.eyeButton.Name = "eyeButton";
			this.eyeButton.Size = new System.Drawing.Size(20, 18);
			this.eyeButton.TabIndex = 50;
			this.eyeButton.UseVisualStyleBackColor = true;
			this.eyeButton.Click += new System.EventHandler(this.eyeButton_Click);
			// 
			// InitiateCombatDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.ClientSize = new System.Drawing.Size(744, 606);
			this.ControlBox = false;
			this.Controls.Add(this.eyeButton);
			this.Controls.Add(this.battleIcons);
			this.Controls.Add(this.defenderBlocksListView);
			this.Controls.Add(this.attackerBlocksListView);
			this.Controls.Add(this.defenderGSUListView);
			this.Controls.Add(this.attackerGSUListView);
			this.Controls.Add(this.defenderLabel);
			this.Controls.Add(this.attackerLabel);
			this.Controls.Add(this.barrierPictureBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "InitiateCombatDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Combat";
			this.Shown += new System.EventHandler(this.InitiateCombatDialog_Shown);
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.InitiateCombatDialog_KeyUp);
			((System.ComponentModel.ISupportInitialize)(this.barrierPictureBox)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private PictureBox barrierPictureBox;
		private Label attackerLabel;
		private Label defenderLabel;
        private ListView attackerGSUListView;
        private ListView defenderGSUListView;
		private Button assaultButton;
		private Button attackButton;
		private Button cancelButton;
		private ListView attackerBlocksListView;
		private ListView defenderBlocksListView;
		private battleInfoIcons battleIcons;
		private Button OkButton;
		private Button retreatBeforeCombatButton;
		private Button reinforceBattleBattleButton;
		private Button eyeButton;

		#region Ground Support Selection
		/// <summary>
		/// Because this is a struct, changing an entry means copying it out, changing the copy and
		/// writing it back into the list, as the click handlers do.
		/// </summary>
		private struct GSUSelection
		{
			public GroundSupportUnit GSU;
			public bool groundSupporting;
		}
		/// <summary>
		/// When true, the viewing side's GSU strip reacts to left clicks and draws each unit's
		/// selection state.
		/// </summary>
		private bool selectingGSU;
        private bool newBattle;
        private bool shownForAttacker;
        private bool retreatBeforeCombat;
        private bool reinforceBeforeBattle;
        /// <summary>
        /// Each block list has the same order as its list view's items; the draw handlers use
        /// e.ItemIndex into these lists.
        /// </summary>
        private List<Block> attackerBlockList;
        private List<GSUSelection> attackerGSUList;
        private List<Block> defenderBlockList;
        private List<GSUSelection> defenderGSUList;

        /// <summary>
        /// This maps each country to the most SA it may spend to reinforce. It stays null when the
        /// dialog is shown to the attacker.
        /// </summary>
        private Dictionary<MapInfo.CountryID, int> countriesThatCanSpendSAForReinforceBeforeBattle;
		/// <summary>
		/// This is created only by DoReinforce, and GetReinforcementSAsSpent reads from it.
		/// </summary>
		private SelectSpecialActionsToSpendDialog reinforceBattleDialog;

		/// <summary>
		/// Gets the number of ground supporting units of each country
		/// </summary>
		/// <returns>Number of GSUs selected for ground support per owning country</returns>
		public Dictionary<MapInfo.CountryID, int> GetGSUSelections()
		{
			// Only units marked as ground supporting are counted, keyed by their own owner without
			// mapping to a support country, and only from the viewing side's list. With two German
			// GSUs selected and one Italian unselected, the result is {Germany: 2}.
			Dictionary<MapInfo.CountryID, int> GSUCountries = new Dictionary<MapInfo.CountryID, int>();
			// get list of GSU units in this combat
			List<GSUSelection> gsuList = shownForAttacker ? attackerGSUList : defenderGSUList;

			// loop through list of gsu to get the number of gs units selected
			foreach (GSUSelection s in gsuList)
			{
				if (GSUCountries.ContainsKey(s.GSU.CountryOwner))
				{
					if (s.groundSupporting)
						GSUCountries[s.GSU.CountryOwner]++;
				}
				else
				{
					// A key is created only for a supporting unit, so countries with no selected
					// GSU are absent rather than 0.
					if (s.groundSupporting)
						GSUCountries.Add(s.GSU.CountryOwner, 1);
				}
			}

			return GSUCountries;
		}

        /// <summary>
        /// The text is skipped only when the attacker views a new battle, and the same condition is
        /// passed to PaintBlock. The block is centred in its tile.
        /// </summary>
        private void defenderBlocksListView_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            // Hide the defender's block descriptions from the attacker in a new battle
			if (!newBattle || !shownForAttacker)
                e.DrawText(TextFormatFlags.Bottom | TextFormatFlags.HorizontalCenter);
            PlayingPieceGraphics.PaintBlock(e.Graphics, defenderBlockList[e.ItemIndex], new Point(e.Bounds.Left + (e.Bounds.Width / 2), e.Bounds.Top + (e.Bounds.Height / 2)), 1, newBattle && shownForAttacker);            
        }

        private void defenderGSUListView_DrawItem(object sender, DrawListViewItemEventArgs e)
        {           
            // Only the defender's own strip, during GSU selection, passes the inverted
            // groundSupporting flag, so the drawing follows each toggle.
            if (!shownForAttacker && selectingGSU)
                PlayingPieceGraphics.PaintGSU(e.Graphics, defenderGSUList[e.ItemIndex].GSU, new Point(e.Bounds.Left + (e.Bounds.Width / 2), e.Bounds.Top + (e.Bounds.Height / 2)), !defenderGSUList[e.ItemIndex].groundSupporting);
            else
                PlayingPieceGraphics.PaintGSU(e.Graphics, defenderGSUList[e.ItemIndex].GSU, new Point(e.Bounds.Left + (e.Bounds.Width / 2), e.Bounds.Top + (e.Bounds.Height / 2)));
        }

        /// <summary>
        /// This mirrors the defender handler: the attacker's block text is skipped only when the
        /// defender views a new battle.
        /// </summary>
        private void attackerBlocksListView_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            // Hide the attacker's block descriptions from the defender in a new battle
			if (!newBattle || shownForAttacker)
                e.DrawText(TextFormatFlags.Bottom | TextFormatFlags.HorizontalCenter);
            PlayingPieceGraphics.PaintBlock(e.Graphics, attackerBlockList[e.ItemIndex], new Point(e.Bounds.Left + (e.Bounds.Width / 2), e.Bounds.Top + (e.Bounds.Height / 2)), 1, newBattle && !shownForAttacker);
        }

        private void attackerGSUListView_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            // The selection-state drawing applies only to the attacker's own strip while
            // selecting.
            if (shownForAttacker && selectingGSU)
                PlayingPieceGraphics.PaintGSU(e.Graphics, attackerGSUList[e.ItemIndex].GSU, new Point(e.Bounds.Left + (e.Bounds.Width / 2), e.Bounds.Top + (e.Bounds.Height / 2)), !attackerGSUList[e.ItemIndex].groundSupporting);
            else
                PlayingPieceGraphics.PaintGSU(e.Graphics, attackerGSUList[e.ItemIndex].GSU, new Point(e.Bounds.Left + (e.Bounds.Width / 2), e.Bounds.Top + (e.Bounds.Height / 2)));
        }

		private void DoCancel()
		{
			// Each way out sets its own DialogResult: Cancel for cancel, OK for attack, Yes for
			// assault, Ignore for OK, retreat and reinforce, and Retry for the eye button.
			DialogResult = DialogResult.Cancel;
			Close();
		}
		private void cancelButton_Click(object sender, EventArgs e)
		{
			DoCancel();
		}

		private void DoAttack()
		{
			DialogResult = DialogResult.OK;
			Close();
		}
        private void attackButton_Click(object sender, EventArgs e)
        {
			DoAttack();
        }

		private void DoAssault()
		{
			// Assault returns Yes, so the caller can tell it apart from a plain attack, which
			// returns OK.
			DialogResult = DialogResult.Yes;
			Close();
		}
		private void assaultButton_Click(object sender, EventArgs e)
		{
			DoAssault();
		}

		private void DoOK()
		{
			// Retreat and reinforce also return Ignore, so after Ignore the caller tells them
			// apart through RetreatBeforeCombat and ReinforceBeforeBattle.
			DialogResult = DialogResult.Ignore;
			Close();
		}
        private void OkButton_Click(object sender, EventArgs e)
        {
			DoOK();
        }
		#endregion

		#region Mouse Events
        private void attackerGSUListView_MouseClick(object sender, MouseEventArgs e)
        {
		    // Clicks do anything only on the viewing side's own strip, and only during GSU
		    // selection.
		    if (shownForAttacker && selectingGSU)
            {
                if (e.Button == MouseButtons.Left)
                {
                    // This counts the units already selected, to enforce the limit of three.
                    int supportCount = 0;
						// validates the number of ground support 
						foreach (GSUSelection s in attackerGSUList)
						{
							if (s.groundSupporting)
								supportCount++;
						}

                    try
                    {
						if (attackerGSUListView.SelectedItems.Count > 0)
						{
							// A selected unit can always be deselected, but an unselected one is
							// selected only while fewer than three are. With 3 selected, clicking
							// a fourth does nothing, and clicking a selected one leaves 2.
							if (attackerGSUList[attackerGSUListView.SelectedItems[0].Index].groundSupporting || supportCount < 3)
							{
								GSUSelection s = attackerGSUList[attackerGSUListView.SelectedItems[0].Index];
								s.groundSupporting = !s.groundSupporting;
								// The changed copy must be written back, because the list holds
								// struct values.
								attackerGSUList[attackerGSUListView.SelectedItems[0].Index] = s;
								// The list view is repainted so the draw handler shows the new
								// state.
								attackerGSUListView.Invalidate();
							}
						}
                    }
                    catch (IndexOutOfRangeException)
                    {
                    }
                }
            }
        }

        private void defenderGSUListView_MouseClick(object sender, MouseEventArgs e)
        {
		    if (!shownForAttacker && selectingGSU)
            {
                if (e.Button == MouseButtons.Left)
                {
                    int supportCount = 0;
						// validates the number of ground support 
						foreach (GSUSelection s in defenderGSUList)
						{
							if (s.groundSupporting)
								supportCount++;
						}

                    // This applies the same three-unit limit as the attacker handler, checked in
                    // one condition.
                    if (defenderGSUListView.SelectedItems.Count > 0 &&
                        (defenderGSUList[defenderGSUListView.SelectedItems[0].Index].groundSupporting || supportCount < 3))
                    {
						GSUSelection s = defenderGSUList[defenderGSUListView.SelectedItems[0].Index];
						s.groundSupporting = !s.groundSupporting;
						defenderGSUList[defenderGSUListView.SelectedItems[0].Index] = s;
						defenderGSUListView.Invalidate();
                    }
                }
            }
        }
		#endregion

		#region Retreat / Reinforce Before Combat
		/// <summary>
		/// Whether to retreat before combat or not
		/// </summary>
		public bool RetreatBeforeCombat
		{
			get
			{
				return retreatBeforeCombat;
			}
		}

		/// <summary>
		/// Whether to reinforce before battle
		/// </summary>
		public bool ReinforceBeforeBattle
		{
			get
			{
				return reinforceBeforeBattle;
			}
		}

		private void DoRetreatBeforeCombat()
		{
			// The flag is set before closing so the caller can read it after ShowDialog returns.
			retreatBeforeCombat = true;
			DialogResult = DialogResult.Ignore;
			Close();
		}
		private void retreatBeforeCombatButton_Click(object sender, EventArgs e)
		{
			DoRetreatBeforeCombat();
		}

		private void DoReinforce()
		{
			// This opens a nested modal dialog limited to the per-country caps computed in the
			// constructor, and sets the reinforce flag once that dialog returns.
			reinforceBattleDialog = new SelectSpecialActionsToSpendDialog(this.countriesThatCanSpendSAForReinforceBeforeBattle);
			reinforceBattleDialog.ShowDialog(this);
			reinforceBeforeBattle = true;
			DialogResult = DialogResult.Ignore;
			Close();
		}

		private void reinforceBattleBattleButton_Click(object sender, EventArgs e)
		{
			DoReinforce();
		}

		/// <summary>
		/// Gets the number of special actions spent in reinforcing battle by country
		/// </summary>
		/// <returns>Number of actions spent</returns>
		public Dictionary<MapInfo.CountryID, int> GetReinforcementSAsSpent()
		{
			// Call this only after ReinforceBeforeBattle is true, because reinforceBattleDialog is
			// assigned only in DoReinforce.
			return reinforceBattleDialog.GetSpecialActionsSelections();
		}
		#endregion

		private void InitiateCombatDialog_Shown(object sender, EventArgs e)
		{
			// Icon visibility is applied once the form is first displayed, after SetBattleIcons
			// has filled the panel in the constructor.
			battleIcons.SetBattleIconVisibility();
		}

		private void eyeButton_Click(object sender, EventArgs e)
		{
			// The eye button, visible only to the defender, closes the dialog with
			// DialogResult.Retry.
			DialogResult = DialogResult.Retry;
			Close();
		}

		private void InitiateCombatDialog_KeyUp(object sender, KeyEventArgs e)
		{
			// Only Ctrl alone counts, so Ctrl+Shift+A is treated like a plain A. The designer sets
			// KeyPreview so the form gets these keys before the focused control.
			bool ctrlKeyIsDown = (ModifierKeys == Keys.Control);
			if (e.KeyCode == Keys.A)
			{
				if (ctrlKeyIsDown)
				{
					// Each shortcut works only when its button was added to the form: A attacks,
					// Ctrl+A assaults, Space cancels, R reinforces, Ctrl+R retreats and Return
					// presses OK.
					if (Controls.Contains(assaultButton))
					{
						DoAssault();
					}
				}
				else
				{
					if (Controls.Contains(attackButton))
					{
						DoAttack();
					}
				}
			}
			else if (e.KeyCode == Keys.Space)
			{
				if (Controls.Contains(cancelButton))
				{
					DoCancel();
				}
			}
			else if (e.KeyCode == Keys.R)
			{
				if (ctrlKeyIsDown)
				{
					if (Controls.Contains(retreatBeforeCombatButton))
					{
						DoRetreatBeforeCombat();
					}
				}
				else
				{
					if (Controls.Contains(reinforceBattleBattleButton))
					{
						DoReinforce();
					}
				}
			}
			else if (e.KeyCode == Keys.Return)
			{
				if (Controls.Contains(OkButton))
				{
					DoOK();
				}
			}
		}
    }
}
