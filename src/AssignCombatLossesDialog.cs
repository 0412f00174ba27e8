/*
 * Builds and runs a modal step in which one side of a battle assigns its combat hits to its own
 * blocks, one step-loss at a time. The constructor sorts the region's blocks into an "active"
 * side, held as BlockInfo copies with loss counters, and a "non-active" side, held as plain
 * blocks. It then fills four owner-drawn tile list views and two ground-support views, and
 * pre-assigns any forced losses. Right-clicks on the local side's views go through CanAssignLoss
 * and AssignLoss, which update the counters, the hit labels and the repaint. DoOK closes only when
 * the assigned totals equal the hit totals, and the caller then reads the result through
 * GetAssignedLosses.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace EuropeEngulfed.NET
{
	partial class AssignCombatLossesDialog : Form
	{
		/// <summary>
		/// Pairs a block with the number of step-losses assigned to it in this dialog, so losses
		/// can be counted up without touching the block's own strength.
		/// </summary>
		class BlockInfo
		{
			public Block block;
			public Int32 numLosses;
			/// <summary>
			/// Stores the result of blockToCopy.Copy() rather than the caller's block, and every
			/// block starts with zero losses.
			/// </summary>
			public BlockInfo(Block blockToCopy)
			{
				numLosses = 0;
				block = blockToCopy.Copy();
			}
		};

		/// <summary>
		/// Chooses which pair of list views (attacking or defending) is the interactive one, and
		/// which set of hit labels is shown; every draw and click handler branches on it.
		/// </summary>
		bool shownForAttacker;

		/// <summary>
		/// The side whose losses are assigned here, split by IsArmorClass; item i of the matching
		/// list view is drawn from element i, so the list order must match the order in which items
		/// were added.
		/// </summary>
		List<BlockInfo> activeArmorBlockList;
		List<BlockInfo> activeInfantryBlockList;
		/// <summary>
		/// The other side's blocks, shown read-only at their current strength; as with the active
		/// lists, list view item indexes map directly to these positions.
		/// </summary>
		List<Block> nonActiveArmorBlockList;
		List<Block> nonActiveInfantryBlockList;
		/// <summary>
		/// Ground-support units committed to the battle, filled from the selection dictionaries;
		/// indexes match the GSU list views in the same way.
		/// </summary>
		List<GroundSupportUnit> defenderGSUList;
		List<GroundSupportUnit> attackerGSUList;
		/// <summary>
		/// Hit totals that must be fully assigned before DoOK closes;
		/// AutomaticallyAssignRequiredLosses may lower them to the total strength available.
		/// </summary>
		Int32 numInfantryHits;
		Int32 numArmorHits;


		// shownForAttacker is true if the local player is the attacker, false otherwise
		// i.e. If the attacker is Allied and the local player is Axis then shownForAttacker should be false
		public AssignCombatLossesDialog(IGameStateInfoProvider gameInfoProvider, MapInfo.RegionID battleRegion, bool shownForAttacker,
			GameController.playerType attacker, bool assault, Dictionary<MapInfo.CountryID, Int32> attackingGSUSelections,
			Dictionary<MapInfo.CountryID, Int32> defendingGSUSelections, Int32 numInfantryHits, Int32 numArmorHits,
			List<MapInfo.CountryID> countriesSpendingSAInBattle)
		{
			// The designer controls must exist before the title, list views and labels below are
			// set.
			InitializeComponent();
			if (assault)
				this.Text = "Assault battle in " + Enum.GetName(typeof(MapInfo.RegionID), battleRegion) + "  - Assign Losses";
			else
				this.Text = "Battle in " + Enum.GetName(typeof(MapInfo.RegionID), battleRegion) + "  - Assign Losses";

			this.shownForAttacker = shownForAttacker;
			this.numInfantryHits = numInfantryHits;
			this.numArmorHits = numArmorHits;
			activeArmorBlockList = new List<BlockInfo>();
			activeInfantryBlockList = new List<BlockInfo>();
			nonActiveArmorBlockList = new List<Block>();
			nonActiveInfantryBlockList = new List<Block>();
			defenderGSUList = new List<GroundSupportUnit>();
			attackerGSUList = new List<GroundSupportUnit>();

			// When the local player is the attacker, the attacker's blocks are active and the
			// defender's are non-active; the else branch reverses this so the defender's blocks
			// are active, and in both branches only the attacker's blocks are filtered by
			// countriesSpendingSAInBattle.
			if (shownForAttacker)
			{
				// The attacker is Allied here, so Allied blocks become active and Axis blocks
				// become non-active.
				if (attacker == GameController.playerType.AlliedPlayer)
				{
					foreach (Block alliedBlock in gameInfoProvider.GetRegionsAlliedBlockList(battleRegion))
					{
						Block thisBlock = alliedBlock;
						BlockInfo blockInfo = new BlockInfo(thisBlock);
						Boolean addBlock = false;
						// A null or empty country list lets every block in; otherwise a block
						// joins only if its owner is listed, if it is FreeFrance and USA is
						// listed, or if it is an Axis minor power and Germany is listed.
						if (countriesSpendingSAInBattle != null && countriesSpendingSAInBattle.Count > 0)
						{
							if (countriesSpendingSAInBattle.Contains(thisBlock.CountryOwner) ||
								(countriesSpendingSAInBattle.Contains(MapInfo.CountryID.USA) && thisBlock.CountryOwner == MapInfo.CountryID.FreeFrance) ||
								(MapInfo.IsAxisMinorPower(thisBlock.CountryOwner) && countriesSpendingSAInBattle.Contains(MapInfo.CountryID.Germany)))
							{
								addBlock = true;
							}
						}
						else
						{
							addBlock = true;
						}
						if (addBlock)
						{
							if (thisBlock.IsArmorClass())
								activeArmorBlockList.Add(blockInfo);
							else
								activeInfantryBlockList.Add(blockInfo);
						}
					}
					// Defender blocks are kept unfiltered and uncopied, because they are only
					// painted.
					foreach (Block axisBlock in gameInfoProvider.GetRegionsAxisBlockList(battleRegion))
					{
						Block thisBlock = axisBlock;
						if (thisBlock.IsArmorClass())
							nonActiveArmorBlockList.Add(thisBlock);
						else
							nonActiveInfantryBlockList.Add(thisBlock);
					}
					// A null selection dictionary leaves the GSU list empty, so the matching view
					// shows no tiles.
					if (attackingGSUSelections != null)
					{
						// The counts are decremented while GSUs are picked, so the work is done on
						// a copy and the caller's dictionary stays unchanged.
						Dictionary<MapInfo.CountryID, Int32> attackingGSUSelectionsCopy = new Dictionary<MapInfo.CountryID, Int32>(attackingGSUSelections);
						foreach (GroundSupportUnit alliedGSU in gameInfoProvider.GetRegionsAlliedGSUList(battleRegion))
						{
							GroundSupportUnit thisGSU = alliedGSU;
							if (attackingGSUSelectionsCopy.ContainsKey(thisGSU.CountryOwner))
							{
								// GSUs are taken in the provider's order until the country's count
								// runs out, and out-of-supply units are skipped without using up
								// the count; for example, a count of 2 with three in-supply units
								// picks the first two.
								if (!thisGSU.OutOfSupply && attackingGSUSelectionsCopy[thisGSU.CountryOwner] > 0)
								{
									attackerGSUList.Add(thisGSU.Copy());
									attackingGSUSelectionsCopy[thisGSU.CountryOwner] -= 1;
								}
							}
						}
					}
					if (defendingGSUSelections != null)
					{
						Dictionary<MapInfo.CountryID, Int32> defendingGSUSelectionsCopy = new Dictionary<MapInfo.CountryID, Int32>(defendingGSUSelections);
						foreach (GroundSupportUnit axisGSU in gameInfoProvider.GetRegionsAxisGSUList(battleRegion))
						{
							GroundSupportUnit thisGSU = axisGSU;
							if (defendingGSUSelectionsCopy.ContainsKey(thisGSU.CountryOwner))
							{
								if (!thisGSU.OutOfSupply && defendingGSUSelectionsCopy[thisGSU.CountryOwner] > 0)
								{
									defenderGSUList.Add(thisGSU.Copy());
									defendingGSUSelectionsCopy[thisGSU.CountryOwner] -= 1;
								}
							}
						}
					}
				}
				else
				{
					// The attacker is Axis here, so the same steps run with the Axis and Allied
					// sources swapped.
					foreach (Block axisBlock in gameInfoProvider.GetRegionsAxisBlockList(battleRegion))
					{
						Block thisBlock = axisBlock;
						Boolean addBlock = false;
						if (countriesSpendingSAInBattle != null && countriesSpendingSAInBattle.Count > 0)
						{
							if (countriesSpendingSAInBattle.Contains(thisBlock.CountryOwner) ||
								(countriesSpendingSAInBattle.Contains(MapInfo.CountryID.USA) && thisBlock.CountryOwner == MapInfo.CountryID.FreeFrance) ||
								(MapInfo.IsAxisMinorPower(thisBlock.CountryOwner) && countriesSpendingSAInBattle.Contains(MapInfo.CountryID.Germany)))
							{
								addBlock = true;
							}
						}
						else
						{
							addBlock = true;
						}
						if (addBlock)
						{
							BlockInfo blockInfo = new BlockInfo(thisBlock);
							if (thisBlock.IsArmorClass())
								activeArmorBlockList.Add(blockInfo);
							else
								activeInfantryBlockList.Add(blockInfo);
						}
					}
					// Allied defenders fill the non-active lists unfiltered.
					foreach (Block alliedBlock in gameInfoProvider.GetRegionsAlliedBlockList(battleRegion))
					{
						Block thisBlock = alliedBlock;
						if (thisBlock.IsArmorClass())
							nonActiveArmorBlockList.Add(thisBlock);
						else
							nonActiveInfantryBlockList.Add(thisBlock);
					}
					if (attackingGSUSelections != null)
					{
						Dictionary<MapInfo.CountryID, Int32> attackingGSUSelectionsCopy = new Dictionary<MapInfo.CountryID, Int32>(attackingGSUSelections);
						foreach (GroundSupportUnit axisGSU in gameInfoProvider.GetRegionsAxisGSUList(battleRegion))
						{
							GroundSupportUnit thisGSU = axisGSU;
							if (attackingGSUSelectionsCopy.ContainsKey(thisGSU.CountryOwner))
							{
								if (!thisGSU.OutOfSupply && attackingGSUSelectionsCopy[thisGSU.CountryOwner] > 0)
								{
									attackerGSUList.Add(thisGSU.Copy());
									attackingGSUSelectionsCopy[thisGSU.CountryOwner] -= 1;
								}
							}
						}
					}
					if (defendingGSUSelections != null)
					{
						Dictionary<MapInfo.CountryID, Int32> defendingGSUSelectionsCopy = new Dictionary<MapInfo.CountryID, Int32>(defendingGSUSelections);
						foreach (GroundSupportUnit alliedGSU in gameInfoProvider.GetRegionsAlliedGSUList(battleRegion))
						{
							GroundSupportUnit thisGSU = alliedGSU;
							if (defendingGSUSelectionsCopy.ContainsKey(thisGSU.CountryOwner))
							{
								if (!thisGSU.OutOfSupply && defendingGSUSelectionsCopy[thisGSU.CountryOwner] > 0)
								{
									defenderGSUList.Add(thisGSU.Copy());
									defendingGSUSelectionsCopy[thisGSU.CountryOwner] -= 1;
								}
							}
						}
					}
				}

				// Tiles are 1.2 times the block size, so a block width of 50 gives 60-pixel tiles;
				// item text only creates one entry per block, and the visible content comes from
				// the DrawItem handlers.
				attackingArmorListView.View = View.Tile;
				attackingArmorListView.TileSize = new Size((Int32)(PlayingPieceGraphics.GetBlockSize().Width * 1.2), (Int32)(PlayingPieceGraphics.GetBlockSize().Height*1.2));
				foreach (BlockInfo blockInfo in activeArmorBlockList)
				{
					attackingArmorListView.Items.Add(blockInfo.block.GetDescription());
				}

				attackingInfantryListView.View = View.Tile;
				attackingInfantryListView.TileSize = new Size((Int32)(PlayingPieceGraphics.GetBlockSize().Width * 1.2), (Int32)(PlayingPieceGraphics.GetBlockSize().Height*1.2));
				foreach (BlockInfo blockInfo in activeInfantryBlockList)
				{
					attackingInfantryListView.Items.Add(blockInfo.block.GetDescription());
				}

				defendingArmorListView.View = View.Tile;
				defendingArmorListView.TileSize = new Size((Int32)(PlayingPieceGraphics.GetBlockSize().Width * 1.2), (Int32)(PlayingPieceGraphics.GetBlockSize().Height*1.2));
				// The defending views show the non-active lists here, and their draw handlers
				// index nonActive lists while shownForAttacker is true.
				foreach (Block block in nonActiveArmorBlockList)
				{
					defendingArmorListView.Items.Add(block.GetDescription());
				}

				defendingInfantryListView.View = View.Tile;
				defendingInfantryListView.TileSize = new Size((Int32)(PlayingPieceGraphics.GetBlockSize().Width * 1.2), (Int32)(PlayingPieceGraphics.GetBlockSize().Height*1.2));
				foreach (Block block in nonActiveInfantryBlockList)
				{
					defendingInfantryListView.Items.Add(block.GetDescription());
				}				
			}
			else
			{
				// The local player is the defender, so the defender's blocks are active and the
				// attacker's blocks, filtered by the SA rule, are non-active.
				if (attacker == GameController.playerType.AlliedPlayer)
				{
					// The Allied player attacks here, so all Axis blocks are active and none are
					// filtered out.
					foreach (Block axisBlock in gameInfoProvider.GetRegionsAxisBlockList(battleRegion))
					{
						Block thisBlock = axisBlock;
						BlockInfo blockInfo = new BlockInfo(thisBlock);
						if (thisBlock.IsArmorClass())
							activeArmorBlockList.Add(blockInfo);
						else
							activeInfantryBlockList.Add(blockInfo);
					}
					// Only the attacker's blocks go through the SA filter, even though they are
					// the non-active side in this branch.
					foreach (Block alliedBlock in gameInfoProvider.GetRegionsAlliedBlockList(battleRegion))
					{
						Block thisBlock = alliedBlock;
						Boolean addBlock = false;
						if (countriesSpendingSAInBattle != null && countriesSpendingSAInBattle.Count > 0)
						{
							if (countriesSpendingSAInBattle.Contains(thisBlock.CountryOwner) ||
								(countriesSpendingSAInBattle.Contains(MapInfo.CountryID.USA) && thisBlock.CountryOwner == MapInfo.CountryID.FreeFrance) ||
								(MapInfo.IsAxisMinorPower(thisBlock.CountryOwner) && countriesSpendingSAInBattle.Contains(MapInfo.CountryID.Germany)))
							{
								addBlock = true;
							}
						}
						else
						{
							addBlock = true;
						}
						if (addBlock)
						{
							if (thisBlock.IsArmorClass())
								nonActiveArmorBlockList.Add(thisBlock);
							else
								nonActiveInfantryBlockList.Add(thisBlock);
						}
					}
					// GSU picking follows the same per-country count rule as in the attacker
					// branch; the attacker's GSUs still come from the attacking side's region
					// list.
					if (attackingGSUSelections != null)
					{
						Dictionary<MapInfo.CountryID, Int32> attackingGSUSelectionsCopy = new Dictionary<MapInfo.CountryID, Int32>(attackingGSUSelections);
						foreach (GroundSupportUnit alliedGSU in gameInfoProvider.GetRegionsAlliedGSUList(battleRegion))
						{
							GroundSupportUnit thisGSU = alliedGSU;
							if (attackingGSUSelectionsCopy.ContainsKey(thisGSU.CountryOwner))
							{
								if (!thisGSU.OutOfSupply && attackingGSUSelectionsCopy[thisGSU.CountryOwner] > 0)
								{
									attackerGSUList.Add(thisGSU.Copy());
									attackingGSUSelectionsCopy[thisGSU.CountryOwner] -= 1;
								}
							}
						}
					}
					if (defendingGSUSelections != null)
					{
						Dictionary<MapInfo.CountryID, Int32> defendingGSUSelectionsCopy = new Dictionary<MapInfo.CountryID, Int32>(defendingGSUSelections);
						foreach (GroundSupportUnit axisGSU in gameInfoProvider.GetRegionsAxisGSUList(battleRegion))
						{
							GroundSupportUnit thisGSU = axisGSU;
							if (defendingGSUSelectionsCopy.ContainsKey(thisGSU.CountryOwner))
							{
								if (!thisGSU.OutOfSupply && defendingGSUSelectionsCopy[thisGSU.CountryOwner] > 0)
								{
									defenderGSUList.Add(thisGSU.Copy());
									defendingGSUSelectionsCopy[thisGSU.CountryOwner] -= 1;
								}
							}
						}
					}
				}
				else
				{
					// The Axis player attacks here, so Allied blocks are active and unfiltered,
					// while Axis blocks are non-active and filtered.
					foreach (Block alliedBlock in gameInfoProvider.GetRegionsAlliedBlockList(battleRegion))
					{
						Block thisBlock = alliedBlock;
						BlockInfo blockInfo = new BlockInfo(thisBlock);
						if (thisBlock.IsArmorClass())
							activeArmorBlockList.Add(blockInfo);
						else
							activeInfantryBlockList.Add(blockInfo);
					}
					foreach (Block axisBlock in gameInfoProvider.GetRegionsAxisBlockList(battleRegion))
					{
						Block thisBlock = axisBlock;
						Boolean addBlock = false;
						if (countriesSpendingSAInBattle != null && countriesSpendingSAInBattle.Count > 0)
						{
							if (countriesSpendingSAInBattle.Contains(thisBlock.CountryOwner) ||
								(countriesSpendingSAInBattle.Contains(MapInfo.CountryID.USA) && thisBlock.CountryOwner == MapInfo.CountryID.FreeFrance) ||
								(MapInfo.IsAxisMinorPower(thisBlock.CountryOwner) && countriesSpendingSAInBattle.Contains(MapInfo.CountryID.Germany)))
							{
								addBlock = true;
							}
						}
						else
						{
							addBlock = true;
						}
						if (addBlock)
						{
							if (thisBlock.IsArmorClass())
								nonActiveArmorBlockList.Add(thisBlock);
							else
								nonActiveInfantryBlockList.Add(thisBlock);
						}
					}
					if (attackingGSUSelections != null)
					{
						Dictionary<MapInfo.CountryID, Int32> attackingGSUSelectionsCopy = new Dictionary<MapInfo.CountryID, Int32>(attackingGSUSelections);
						foreach (GroundSupportUnit axisGSU in gameInfoProvider.GetRegionsAxisGSUList(battleRegion))
						{
							GroundSupportUnit thisGSU = axisGSU;
							if (attackingGSUSelectionsCopy.ContainsKey(thisGSU.CountryOwner))
							{
								if (!thisGSU.OutOfSupply && attackingGSUSelectionsCopy[thisGSU.CountryOwner] > 0)
								{
									attackerGSUList.Add(thisGSU.Copy());
									attackingGSUSelectionsCopy[thisGSU.CountryOwner] -= 1;
								}
							}
						}
					}
					if (defendingGSUSelections != null)
					{
						Dictionary<MapInfo.CountryID, Int32> defendingGSUSelectionsCopy = new Dictionary<MapInfo.CountryID, Int32>(defendingGSUSelections);
						foreach (GroundSupportUnit alliedGSU in gameInfoProvider.GetRegionsAlliedGSUList(battleRegion))
						{
							GroundSupportUnit thisGSU = alliedGSU;
							if (defendingGSUSelectionsCopy.ContainsKey(thisGSU.CountryOwner))
							{
								if (!thisGSU.OutOfSupply && defendingGSUSelectionsCopy[thisGSU.CountryOwner] > 0)
								{
									defenderGSUList.Add(thisGSU.Copy());
									defendingGSUSelectionsCopy[thisGSU.CountryOwner] -= 1;
								}
							}
						}
					}
				}

				// The attacking views now show the non-active lists and the defending views show
				// the active ones, which matches the !shownForAttacker branches in the draw and
				// click handlers.
				attackingArmorListView.View = View.Tile;
				attackingArmorListView.TileSize = new Size((Int32)(PlayingPieceGraphics.GetBlockSize().Width * 1.2), (Int32)(PlayingPieceGraphics.GetBlockSize().Height*1.2));
				foreach (Block block in nonActiveArmorBlockList)
				{
					attackingArmorListView.Items.Add(block.GetDescription());
				}

				attackingInfantryListView.View = View.Tile;
				attackingInfantryListView.TileSize = new Size((Int32)(PlayingPieceGraphics.GetBlockSize().Width * 1.2), (Int32)(PlayingPieceGraphics.GetBlockSize().Height*1.2));
				foreach (Block block in nonActiveInfantryBlockList)
				{
					attackingInfantryListView.Items.Add(block.GetDescription());
				}

				defendingArmorListView.View = View.Tile;
				defendingArmorListView.TileSize = new Size((Int32)(PlayingPieceGraphics.GetBlockSize().Width * 1.2), (Int32)(PlayingPieceGraphics.GetBlockSize().Height*1.2));
				foreach (BlockInfo blockInfo in activeArmorBlockList)
				{
					defendingArmorListView.Items.Add(blockInfo.block.GetDescription());
				}

				defendingInfantryListView.View = View.Tile;
				defendingInfantryListView.TileSize = new Size((Int32)(PlayingPieceGraphics.GetBlockSize().Width * 1.2), (Int32)(PlayingPieceGraphics.GetBlockSize().Height*1.2));
				foreach (BlockInfo blockInfo in activeInfantryBlockList)
				{
					defendingInfantryListView.Items.Add(blockInfo.block.GetDescription());
				}			

			}

			// GSU views are set up the same way for both sides, because GSUs are display-only.
			attackerGSUListView.View = View.Tile;
			// Each dimension grows by a third using integer division; for example, a GSU width of
			// 60 gives 60 + 20 = 80.
			attackerGSUListView.TileSize = new Size(PlayingPieceGraphics.GetGSUSize().Width + PlayingPieceGraphics.GetGSUSize().Width / 3, PlayingPieceGraphics.GetGSUSize().Height + PlayingPieceGraphics.GetGSUSize().Height / 3);
			foreach (GroundSupportUnit item in attackerGSUList)
			{
				attackerGSUListView.Items.Add(item.GetDescription());
			}

			defenderGSUListView.View = View.Tile;
			defenderGSUListView.TileSize = new Size(PlayingPieceGraphics.GetGSUSize().Width + PlayingPieceGraphics.GetGSUSize().Width / 3, PlayingPieceGraphics.GetGSUSize().Height + PlayingPieceGraphics.GetGSUSize().Height / 3);
			foreach (GroundSupportUnit item in defenderGSUList)
			{
				defenderGSUListView.Items.Add(item.GetDescription());
			}

			// Battle icons are set here, while their visibility is applied later in the Shown
			// handler.
			battleIcons.SetBattleIcons(gameInfoProvider, battleRegion, false);
			// This must run last, because it reads the filled active lists and is also what first
			// writes the hit labels that the click handlers and DoOK parse.
			AutomaticallyAssignRequiredLosses();
		}

		/// <summary>
		/// Returns one entry per active block with at least one loss, keyed by the BlockInfo copy
		/// of the block rather than the block obtained from the provider; if every counter is zero,
		/// the dictionary is empty.
		/// </summary>
		public Dictionary<PlayingPiece, Int32> GetAssignedLosses()
		{
			Dictionary<PlayingPiece, Int32> list = new Dictionary<PlayingPiece, int>();

			foreach (BlockInfo info in activeArmorBlockList)
			{
				// Blocks with zero losses are left out, so a caller can treat every key as a block
				// that took damage.
				if (info.numLosses > 0)
					list.Add(info.block, info.numLosses);
			}
			foreach (BlockInfo info in activeInfantryBlockList)
			{
				if (info.numLosses > 0)
					list.Add(info.block, info.numLosses);
			}
			return list;
		}

		/// <summary>
		/// Recounts assigned losses from the BlockInfo counters and writes them into the local
		/// side's labels; these label texts double as the assigned totals that the click handlers
		/// and DoOK read back with Int32.Parse.
		/// </summary>
		void ResetLossesLabels()
		{
			Int32 armorLossesCount = 0;
			Int32 infantryLossesCount = 0;
			foreach (BlockInfo info in activeArmorBlockList)
			{
				armorLossesCount += info.numLosses;
			}
			foreach (BlockInfo info in activeInfantryBlockList)
			{
				infantryLossesCount += info.numLosses;
			}

			// Only the local side's counters stay visible; the other side's hit and assigned
			// labels are hidden each time this runs.
			if (shownForAttacker)
			{
				defenderInfantryHitsLabel.Visible = false;
				defenderInfantryHitsPictureBox.Visible = false;
				defenderInfantryOfLabel.Visible = false;
				defenderInfantryHitsAssignedLabel.Visible = false;
				defenderInfantryHitsAssignedPictureBox.Visible = false;
				defenderArmorHitsLabel.Visible = false;
				defenderArmorHitsPictureBox.Visible = false;
				defenderArmorOfLabel.Visible = false;
				defenderArmorHitsAssignedLabel.Visible = false;
				defenderArmorHitsAssignedPictureBox.Visible = false;
				defenderInfantryAssignedLabel.Visible = false;
				defenderArmorAssignedLabel.Visible = false;

				// The "assigned of hits" pair is written for each class, so for example 1 assigned
				// against 3 infantry hits shows 1 and 3.
				attakerInfantryHitslabel.Text = numInfantryHits.ToString();
				attackerInfantryHitsAssignedLabel.Text = infantryLossesCount.ToString();
				attakerArmorHitsLabel.Text = numArmorHits.ToString();
				attakerArmorHitsAssignedLabel.Text = armorLossesCount.ToString();
			}
			else
			{
				attakerInfantryHitslabel.Visible = false;
				attakerInfantryHitsPictureBox.Visible = false;
				attackerInfantryOfLabel.Visible = false;
				attackerInfantryHitsAssignedLabel.Visible = false;
				attackerInfantryHitsAssignedPictureBox.Visible = false;
				attakerArmorHitsLabel.Visible = false;
				attakerArmorHitsPictureBox.Visible = false;
				attackerArmorOfLabel.Visible = false;
				attakerArmorHitsAssignedLabel.Visible = false;
				attakerArmorHitsAssignedPictureBox.Visible = false;
				attackerArmorAssignedLabel.Visible = false;
				attackerInfantryAssignedLabel.Visible = false;

				defenderInfantryHitsLabel.Text = numInfantryHits.ToString();
				defenderInfantryHitsAssignedLabel.Text = infantryLossesCount.ToString();
				defenderArmorHitsLabel.Text = numArmorHits.ToString();
				defenderArmorHitsAssignedLabel.Text = armorLossesCount.ToString();
			}
		}

		/// <summary>
		/// Applies forced losses per class: if the hits meet or exceed the total strength, every
		/// block is destroyed; otherwise, if there are enough hits to give each full-strength block
		/// one step, those steps are pre-assigned; and if neither holds, nothing is assigned and
		/// the player chooses.
		/// </summary>
		void AutomaticallyAssignRequiredLosses()
		{
			Int32 fsArmorCounter = 0;
			Int32 fsMustTakeArmorLosses = 0;
			Int32 fsInfantryCounter = 0;
			Int32 fsMustTakeInfantryLosses = 0;
			foreach (BlockInfo info in activeArmorBlockList)
			{
				fsArmorCounter += (Int32)info.block.CurrentStrength;
				if (info.block.CurrentStrength == info.block.MaxStrength)
					fsMustTakeArmorLosses++;
			}
			foreach (BlockInfo info in activeInfantryBlockList)
			{
				fsInfantryCounter += (Int32)info.block.CurrentStrength;
				if (info.block.CurrentStrength == info.block.MaxStrength)
					fsMustTakeInfantryLosses++;
			}

			// Hits that reach the class's total strength wipe out every block in that class. For
			// example, armor at strengths 2 and 1 against 5 hits gives losses of 2 and 1, and
			// numArmorHits is lowered to 3 so that DoOK's equality check can pass; with no active
			// armor, the total is 0 and armor hits become 0.
			if (fsArmorCounter <= numArmorHits)
			{
				numArmorHits = fsArmorCounter;
				foreach (BlockInfo info in activeArmorBlockList)
				{
					info.numLosses = (Int32)info.block.CurrentStrength;
				}
			}
			else if (fsMustTakeArmorLosses <= numArmorHits)
			{
				// Reached when hits are below total strength but cover every full-strength block.
				// For example, two full-strength blocks and 4 hits pre-assign 2 losses and leave 2
				// for the player; with three full-strength blocks and 2 hits, nothing is
				// pre-assigned.
				foreach (BlockInfo info in activeArmorBlockList)
				{
					if (info.block.CurrentStrength == info.block.MaxStrength)
						info.numLosses = 1;
				}
			}
			// Infantry follows the same two cases independently of armor.
			if (fsInfantryCounter <= numInfantryHits)
			{
				numInfantryHits = fsInfantryCounter;
				foreach (BlockInfo info in activeInfantryBlockList)
				{
					info.numLosses = (Int32)info.block.CurrentStrength;
				}
			}
			else if (fsMustTakeInfantryLosses <= numInfantryHits)
			{
				foreach (BlockInfo info in activeInfantryBlockList)
				{
					if (info.block.CurrentStrength == info.block.MaxStrength)
						info.numLosses = 1;
				}
			}
			// The labels are written here for the first time after construction, and the repaint
			// shows the pre-assigned losses.
			ResetLossesLabels();
			Invalidate();
		}

		/// <summary>
		/// ItemIndex addresses attackerGSUList directly, and each unit is painted centered in its
		/// tile.
		/// </summary>
		void attackerGSUListView_DrawItem(object sender, DrawListViewItemEventArgs e)
		{
			PlayingPieceGraphics.PaintGSU(e.Graphics, attackerGSUList[e.ItemIndex], new Point(e.Bounds.Left + e.Bounds.Width / 2, e.Bounds.Top + e.Bounds.Height / 2), false);
		}

		void defenderGSUListView_DrawItem(object sender, DrawListViewItemEventArgs e)
		{
			PlayingPieceGraphics.PaintGSU(e.Graphics, defenderGSUList[e.ItemIndex], new Point(e.Bounds.Left + e.Bounds.Width / 2, e.Bounds.Top + e.Bounds.Height / 2), false);
		}

		/// <summary>
		/// For the local side, each block is painted as a copy at strength minus assigned losses; a
		/// block whose losses equal its strength is not painted, which leaves an empty tile. For
		/// example, strength 3 with 1 loss is drawn at strength 2.
		/// </summary>
		void attackingArmorListView_DrawItem(object sender, DrawListViewItemEventArgs e)
		{
			if (shownForAttacker)
			{
				// The block's strength is cast to a signed value first, so the subtraction can be
				// tested against zero.
				Int32 damaged = (Int32)activeArmorBlockList[e.ItemIndex].block.CurrentStrength - activeArmorBlockList[e.ItemIndex].numLosses;
				if (damaged > 0)
				{
					Block copyBlock = activeArmorBlockList[e.ItemIndex].block.Copy();
					copyBlock.CurrentStrength = (UInt32)damaged;
					PlayingPieceGraphics.PaintBlock(e.Graphics, copyBlock, new Point(e.Bounds.Left + e.Bounds.Width / 2, e.Bounds.Top + e.Bounds.Height / 2), 1, false);
				}
			}
			else
					PlayingPieceGraphics.PaintBlock(e.Graphics, nonActiveArmorBlockList[e.ItemIndex], new Point(e.Bounds.Left + e.Bounds.Width / 2, e.Bounds.Top + e.Bounds.Height / 2), 1, false);
		}

		/// <summary>
		/// Mirrors the armor handler for attacking infantry.
		/// </summary>
		void attackingInfantryListView_DrawItem(object sender, DrawListViewItemEventArgs e)
		{
			if (shownForAttacker)
			{
				Int32 damaged = (Int32)activeInfantryBlockList[e.ItemIndex].block.CurrentStrength - activeInfantryBlockList[e.ItemIndex].numLosses;
				if (damaged > 0)
				{
					Block copyBlock = activeInfantryBlockList[e.ItemIndex].block.Copy();
					copyBlock.CurrentStrength = (UInt32)damaged;
					PlayingPieceGraphics.PaintBlock(e.Graphics, copyBlock, new Point(e.Bounds.Left + e.Bounds.Width / 2, e.Bounds.Top + e.Bounds.Height / 2), 1, false);
				}
			}
			else
					PlayingPieceGraphics.PaintBlock(e.Graphics, nonActiveInfantryBlockList[e.ItemIndex], new Point(e.Bounds.Left + e.Bounds.Width / 2, e.Bounds.Top + e.Bounds.Height / 2), 1, false);
		}

		/// <summary>
		/// The condition is inverted, because the defending views are interactive only when the
		/// local player is the defender.
		/// </summary>
		void defendingArmorListView_DrawItem(object sender, DrawListViewItemEventArgs e)
		{
			if (!shownForAttacker)
			{
				Int32 damaged = (Int32)activeArmorBlockList[e.ItemIndex].block.CurrentStrength - activeArmorBlockList[e.ItemIndex].numLosses;
				if (damaged > 0)
				{
					Block copyBlock = activeArmorBlockList[e.ItemIndex].block.Copy();
					copyBlock.CurrentStrength = (UInt32)damaged;
					PlayingPieceGraphics.PaintBlock(e.Graphics, copyBlock, new Point(e.Bounds.Left + e.Bounds.Width / 2, e.Bounds.Top + e.Bounds.Height / 2), 1, false);
				}
			}
			else
				PlayingPieceGraphics.PaintBlock(e.Graphics, nonActiveArmorBlockList[e.ItemIndex], new Point(e.Bounds.Left + e.Bounds.Width / 2, e.Bounds.Top + e.Bounds.Height / 2), 1, false);
		}

		/// <summary>
		/// Mirrors the defending armor handler for infantry.
		/// </summary>
		void defendingInfantryListView_DrawItem(object sender, DrawListViewItemEventArgs e)
		{
			if (!shownForAttacker)
			{
				Int32 damaged = (Int32)activeInfantryBlockList[e.ItemIndex].block.CurrentStrength - activeInfantryBlockList[e.ItemIndex].numLosses;
				if (damaged > 0)
				{
					Block copyBlock = activeInfantryBlockList[e.ItemIndex].block.Copy();
					copyBlock.CurrentStrength = (UInt32)damaged;
					PlayingPieceGraphics.PaintBlock(e.Graphics, copyBlock, new Point(e.Bounds.Left + e.Bounds.Width / 2, e.Bounds.Top + e.Bounds.Height / 2), 1, false);
				}
			}
			else
					PlayingPieceGraphics.PaintBlock(e.Graphics, nonActiveInfantryBlockList[e.ItemIndex], new Point(e.Bounds.Left + e.Bounds.Width / 2, e.Bounds.Top + e.Bounds.Height / 2), 1, false);
		}

		/// <summary>
		/// Checks the full-strength-first rule within one class; the block being checked is in the
		/// list, but it cannot fail the loop test itself, because it only reaches the loop when it
		/// is not both at full strength and loss-free.
		/// </summary>
		Boolean CanAssignLoss(BlockInfo blockInfoToCheck, List<BlockInfo> listOfBlockInfoToCheck)
		{
			// a full strength unit without an assigned loss can always take a loss
			if (blockInfoToCheck.block.CurrentStrength == blockInfoToCheck.block.MaxStrength && blockInfoToCheck.numLosses == 0)
				return true;
			else
			{
				// check to see if all other full strength units have a loss assigned already, if
				// they do then a loss can be assigned to this unit otherwise it cannot
				foreach (BlockInfo infoToCheck in listOfBlockInfoToCheck)
				{
					// Any full-strength block still without a loss blocks this assignment. For
					// example, with blocks A (full, 0 losses) and B (damaged), clicking B is
					// refused until A has one loss.
					if (infoToCheck.block.CurrentStrength == infoToCheck.block.MaxStrength && infoToCheck.numLosses == 0)
						return false;
				}
				return true;
			}
		}

		/// <summary>
		/// Adds one loss, refreshes the counters, and invalidates the local side's views so that
		/// DrawItem repaints the block at its reduced strength.
		/// </summary>
		void AssignLoss(BlockInfo blockInfoToAssignLossTo)
		{
			blockInfoToAssignLossTo.numLosses++;
			ResetLossesLabels();
			Invalidate();
			if (shownForAttacker)
			{
				attackingInfantryListView.Invalidate();
				attackingArmorListView.Invalidate();
			}
			else
			{
				defendingInfantryListView.Invalidate();
				defendingArmorListView.Invalidate();
			}
		}

		/// <summary>
		/// Right-clicks on the local side's armor add one loss to the selected block, and clicks on
		/// the non-local side are ignored.
		/// </summary>
		void attackingArmorListView_MouseClick(object sender, MouseEventArgs e)
		{
			if(shownForAttacker)
			{
				// Only the right button assigns a loss; the item acted on is the first entry of
				// SelectedItems.
				if (e.Button == System.Windows.Forms.MouseButtons.Right)
				{
					// A block cannot take more losses than its current strength, so clicks on a
					// block that is already eliminated do nothing.
					if (activeArmorBlockList[attackingArmorListView.SelectedItems[0].Index].block.CurrentStrength > activeArmorBlockList[attackingArmorListView.SelectedItems[0].Index].numLosses)
					{
						// The assigned total is parsed back from the label that ResetLossesLabels
						// wrote, so once the total reaches numArmorHits, further clicks are
						// ignored.
						if (Int32.Parse(attakerArmorHitsAssignedLabel.Text) < numArmorHits)
						{
							// If the full-strength-first rule refuses the loss, a message explains
							// it and no counter changes.
							if (CanAssignLoss(activeArmorBlockList[attackingArmorListView.SelectedItems[0].Index], activeArmorBlockList))
								AssignLoss(activeArmorBlockList[attackingArmorListView.SelectedItems[0].Index]);
							else
								MessageBox.Show("6.27...All full-strength units\r\nwithin the targeted class must take one step-loss each before additional\r\nlosses may be allocated to other units");
						}
					}
				}
			}
		}

		/// <summary>
		/// Same checks as the armor handler, applied to the attacking infantry list and infantry
		/// hits.
		/// </summary>
		void attackingInfantryListView_MouseClick(object sender, MouseEventArgs e)
		{
			if (shownForAttacker)
			{
				if(e.Button == System.Windows.Forms.MouseButtons.Right)
				{
					if (activeInfantryBlockList[attackingInfantryListView.SelectedItems[0].Index].block.CurrentStrength > activeInfantryBlockList[attackingInfantryListView.SelectedItems[0].Index].numLosses)
					{
						if (Int32.Parse(attackerInfantryHitsAssignedLabel.Text) < numInfantryHits)
						{
							if (CanAssignLoss(activeInfantryBlockList[attackingInfantryListView.SelectedItems[0].Index], activeInfantryBlockList))
								AssignLoss(activeInfantryBlockList[attackingInfantryListView.SelectedItems[0].Index]);
							else
								MessageBox.Show("6.27...All full-strength units\r\nwithin the targeted class must take one step-loss each before additional\r\nlosses may be allocated to other units");
						}
					}
				}
			}
		}

		/// <summary>
		/// Defender-side armor clicks are active only when the local player is the defender.
		/// </summary>
		void defendingArmorListView_MouseClick(object sender, MouseEventArgs e)
		{
			if (!shownForAttacker)
			{
				if (e.Button == System.Windows.Forms.MouseButtons.Right)
				{
					if (activeArmorBlockList[defendingArmorListView.SelectedItems[0].Index].block.CurrentStrength > activeArmorBlockList[defendingArmorListView.SelectedItems[0].Index].numLosses)
					{
						if (Int32.Parse(defenderArmorHitsAssignedLabel.Text) < numArmorHits)
						{
							if (CanAssignLoss(activeArmorBlockList[defendingArmorListView.SelectedItems[0].Index], activeArmorBlockList))
								AssignLoss(activeArmorBlockList[defendingArmorListView.SelectedItems[0].Index]);
							else
								MessageBox.Show("6.27...All full-strength units\r\nwithin the targeted class must take one step-loss each before additional\r\nlosses may be allocated to other units");
						}
					}
				}
			}
		}

		/// <summary>
		/// Defender-side infantry clicks follow the same checks against the infantry counters.
		/// </summary>
		void defendingInfantryListView_MouseClick(object sender, MouseEventArgs e)
		{
			if (!shownForAttacker)
			{
				if (e.Button == System.Windows.Forms.MouseButtons.Right)
				{
					if (activeInfantryBlockList[defendingInfantryListView.SelectedItems[0].Index].block.CurrentStrength > activeInfantryBlockList[defendingInfantryListView.SelectedItems[0].Index].numLosses)
					{
						if (Int32.Parse(defenderInfantryHitsAssignedLabel.Text) < numInfantryHits)
						{
							if (CanAssignLoss(activeInfantryBlockList[defendingInfantryListView.SelectedItems[0].Index], activeInfantryBlockList))
								AssignLoss(activeInfantryBlockList[defendingInfantryListView.SelectedItems[0].Index]);
							else
								MessageBox.Show("6.27...All full-strength units\r\nwithin the targeted class must take one step-loss each before additional\r\nlosses may be allocated to other units");
						}
					}
				}
			}
		}

		/// <summary>
		/// Closes only when both classes are fully assigned; armor is checked first, so a shortfall
		/// in both classes reports only armor until it is fixed.
		/// </summary>
		void DoOK()
		{
			if (shownForAttacker)
			{
				// The assigned count is parsed from the label text, so the labels must already
				// have been written by ResetLossesLabels, which the constructor ensures.
				if (Int32.Parse(attakerArmorHitsAssignedLabel.Text) != numArmorHits)
				{
					MessageBox.Show("You have only allocated " + attakerArmorHitsAssignedLabel.Text + " out of " + numArmorHits + " Armor hits");
					return;
				}
				else if (Int32.Parse(attackerInfantryHitsAssignedLabel.Text) != numInfantryHits)
				{
					MessageBox.Show("You have only allocated " + attackerInfantryHitsAssignedLabel.Text + " out of " + numInfantryHits + " Infantry hits");
					return;
				}
			}
			else
			{
				if (Int32.Parse(defenderArmorHitsAssignedLabel.Text) != numArmorHits)
				{
					MessageBox.Show("You have only allocated " + defenderArmorHitsAssignedLabel.Text + " out of " + numArmorHits + " Armor hits");
					return;
				}
				else if (Int32.Parse(defenderInfantryHitsAssignedLabel.Text) != numInfantryHits)
				{
					MessageBox.Show("You have only allocated " + defenderInfantryHitsAssignedLabel.Text + " out of " + numInfantryHits + " Infantry hits");
					return;
				}
			}
			// With ControlBox disabled in the designer, this call is the dialog's own path to
			// closing.
			Close();
		}

		void OkButton_Click(object sender, EventArgs e)
		{
			DoOK();
		}

		/// <summary>
		/// KeyPreview is enabled in the designer, so Space or Return tries to confirm whichever
		/// control has focus, with the same checks as the OK button.
		/// </summary>
		void AssignCombatLossesDialog_KeyUp(object sender, KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Space || e.KeyCode == Keys.Return)
			{
				DoOK();
			}
		}

		/// <summary>
		/// Icon visibility is applied once the form is on screen, after the constructor has set the
		/// icons through SetBattleIcons.
		/// </summary>
		void AssignCombatLossesDialog_Shown(object sender, EventArgs e)
		{
			battleIcons.SetBattleIconVisibility();
		}

	}
}
