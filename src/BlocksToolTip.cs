using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace EuropeEngulfed.NET
{
	/// <summary>
	/// Popup form that lays out the blocks of one map region in a grid of up to four per row.
	/// Depending on the constructor, it only shows the blocks, lets them be dragged onto the map
	/// when pinned, or lets a right-click buy replacement steps for Axis or Allied blocks.
	/// </summary>
	internal class BlocksToolTip : Form
	{
		/// <summary>
		/// Column count shared by the layout, the hit-test rectangles, painting and the form size,
		/// so all four stay consistent only while they all use this constant.
		/// </summary>
		private const int NUM_BLOCKS_TOOLTIP_ROW = 4;
		/// <summary>
		/// Pixel gap between neighbouring blocks and between the blocks and the form edge.
		/// </summary>
		private const int TOOLTIP_BLOCK_GAP = 10;
		
		private CheckBox pinCheckBox;
		private Label regionLabel;
		
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		#region Windows Form Designer generated code
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent() {
			this.pinCheckBox = new System.Windows.Forms.CheckBox();
			this.regionLabel = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// pinCheckBox
			// 
			this.pinCheckBox.Location = new System.Drawing.Point(278, 0);
			this.pinCheckBox.Name = "pinCheckBox";
			this.pinCheckBox.Size = new System.Drawing.Size(15, 14);
			this.pinCheckBox.TabIndex = 0;
			this.pinCheckBox.UseVisualStyleBackColor = true;
			// 
			// regionLabel
			// 
			this.regionLabel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.regionLabel.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.regionLabel.Location = new System.Drawing.Point(0, 251);
			this.regionLabel.Name = "regionLabel";
			this.regionLabel.Size = new System.Drawing.Size(292, 15);
			this.regionLabel.TabIndex = 1;
			this.regionLabel.Text = "Region";
			this.regionLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// BlocksToolTip
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(292, 266);
			this.ControlBox = false;
			this.Controls.Add(this.regionLabel);
			this.Controls.Add(this.pinCheckBox);
			this.Name = "BlocksToolTip";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.BlocksToolTip_FormClosed);
			this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.BlocksToolTip_MouseClick);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.BlocksToolTip_MouseUp);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BlocksToolTip_MouseDown);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Return a value indicating whether the pinCheckBox is checked
		/// </summary>
		/// <returns>a value indicating whether the pinCheckBox is checked</returns>
		public bool IsPinned()
		{
			return pinCheckBox.Checked;
		}

		/// <summary>
		/// Returns the list of new production moves that have been added to the
		/// tool tip.
		/// </summary>
		/// <value>A list of new production moves in the tool tip.</value>
		public List<ProductionMove> NewProductionMoves
		{
			get { return newProductionMoves; }
		}

		#endregion
		
		/// <summary>
		/// Moves added by right-clicks while the tooltip is open. The caller reads them back
		/// through NewProductionMoves.
		/// </summary>
		private List<ProductionMove> newProductionMoves;

		/// <summary>
		/// Positions of the blocks in the tooltip, mapped to the blocks
		/// </summary>
		private Dictionary<Rectangle, Block> blockPositionList;

		private List<Block> blockList;

		/// <summary>
		/// Budgets passed in by the production constructors. Each purchase lowers the matching
		/// counter, so further clicks are checked against what is left. Counters the current mode
		/// does not use stay at zero.
		/// </summary>
		private int germanRemainingWERPs = 0;
		private int italianRemainingWERPs = 0;
		private int UKRemainingWERPs = 0;
		private int frenchRemainingWERPs = 0;
		private int USSRRemainingWERPs = 0;
		private int USRemainingWERPs = 0;

		/// <summary>
		/// This variable determines whether or not we should hide the blocks in
		/// the tool tip.
		/// </summary>
		private Boolean hideBlocks = false;
		
		/// <summary>
		/// This variable determines the tool tip mode and how it should behave
		/// when the user right clicks on a tile.
		/// </summary>
		private blocksToolTipMode toolTipMode = blocksToolTipMode.normal;
		
		private IGameStateInfoProvider gameStateProvider;
		
		/// <summary>
		/// The ID of the region that this tooltip is associated with.
		/// </summary>
		/// 
		private MapInfo.RegionID regionID = MapInfo.RegionID.Albania;

		/// <summary>
		/// Flag indicating whether unlimited replacements are in use.
		/// </summary>
		/// 
		private bool UnlimitedReplacements = false;

		/// <summary>
		/// List of minor power infantry steps built.
		/// </summary>
		private List<MapInfo.CountryID> listOfMinorInfantryStepsBuilt;

		/// <summary>
		/// Flag indicating whether the blocks are movable by dragging
		/// </summary>
		private bool blocksMovable = false;

		/// <summary>
		/// Flag indicating whether this block is being dragged
		/// </summary>
		private bool draggingBlock = false;

		/// <summary>
		/// Records the minor power for which the production move was generated
		/// in the last production phase. This move is exempt from having a
		/// Level B infantry step assigned to it.
		/// </summary>
		private MapInfo.CountryID axisMinorStepBuiltLastTurn;

		/// <summary>
		/// Flag indicating whether we need to force close the tooltip
		/// </summary>
		private Boolean forceClosed = false;
		
		/// <summary>
		/// The number of Russian conscription steps that can still be built.
		/// </summary>
		/// 
		private int remainingRussianConscriptionSteps;
		
		/// <summary>
		/// Flag indicating whether there is a production penalty associated with
		/// creating the replacement.  Defaults to false.
		/// </summary>
		/// 
		private Boolean britishProductionPenalty;

		/// <summary>
		/// Flag indicating whether there is a production penalty associated with
		/// creating the replacement.  Defaults to false.
		/// </summary>
		/// 
		private Boolean russianProductionPenalty;
		
		/// <summary>
		/// Constructor for a tooltip whose blocks can be dragged onto the map.
		/// </summary>
		public BlocksToolTip(IGameStateInfoProvider gameStateProvider,
		                     List<Block> blockList, Boolean hideBlocks, 
		                     MapInfo.RegionID regionID, Boolean blocksMovable)
			: this(gameStateProvider, blockList, hideBlocks, regionID)
		{
			// Hidden blocks are never draggable, whatever the caller asks for.
			if (!hideBlocks)
				this.blocksMovable = blocksMovable;
		}
		
		/// <summary>
		/// Constructor for standard mode tool tip
		/// </summary>
		public BlocksToolTip(IGameStateInfoProvider gameStateProvider,
		                     List<Block> blockList, Boolean hideBlocks,
		                     MapInfo.RegionID regionID)
		{
			// The form is sized for at most four columns and for (count - 1) / 4 + 1 rows, where
			// count is the number of blocks. For example, 6 blocks give the full four-column width
			// and 2 rows. 0 blocks give 1 row, because integer division truncates -1 / 4 to 0.
			int index = 0;
			int row = 0;
			
			InitializeComponent();
			
			blockPositionList = new Dictionary<Rectangle, Block>();
			newProductionMoves = new List<ProductionMove>();
			
			this.regionID = regionID;
			
			// The label shows the enum member name of the region.
			this.regionLabel.Text = Enum.GetName(typeof(MapInfo.RegionID), regionID);
			
			Rectangle blockPosition;
			// Block k goes to column k % 4 and row k / 4. For example, block 5 has its left edge
			// at GAP + 1 * (GAP + width) and its top at GAP + 1 * (GAP + height).
			foreach(Block block in blockList)
			{
				// position block in tooltip
				blockPosition = new Rectangle(TOOLTIP_BLOCK_GAP + index * (TOOLTIP_BLOCK_GAP + PlayingPieceGraphics.GetBlockSize().Width),
				                        TOOLTIP_BLOCK_GAP + row * (TOOLTIP_BLOCK_GAP + PlayingPieceGraphics.GetBlockSize().Height),
				                        PlayingPieceGraphics.GetBlockSize().Width,
				                        PlayingPieceGraphics.GetBlockSize().Height);
				// Every column and row pair is different, so no two keys are equal and Add never
				// meets a duplicate key.
				blockPositionList.Add(blockPosition,block);

				index++;
				if (index == NUM_BLOCKS_TOOLTIP_ROW)
				{
					index = 0;
					row++;
				}
			}
			
			// The caller's list is kept, not copied. Paint walks it, and production changes the
			// strength of its blocks.
			this.blockList = blockList;
			
			// attach paint event handler
			this.Paint += new PaintEventHandler(this.BlocksToolTip_Paint);
			this.hideBlocks = hideBlocks;
			
			// set size of form
			this.Size = new Size(Math.Min(TOOLTIP_BLOCK_GAP + PlayingPieceGraphics.GetBlockSize().Width/2 +
			                              blockList.Count * (TOOLTIP_BLOCK_GAP + PlayingPieceGraphics.GetBlockSize().Width),
			                              PlayingPieceGraphics.GetBlockSize().Width/2 + TOOLTIP_BLOCK_GAP +
			                              NUM_BLOCKS_TOOLTIP_ROW * (TOOLTIP_BLOCK_GAP + PlayingPieceGraphics.GetBlockSize().Width)),
			                     TOOLTIP_BLOCK_GAP + PlayingPieceGraphics.GetBlockSize().Height/2 +
			                     (TOOLTIP_BLOCK_GAP + PlayingPieceGraphics.GetBlockSize().Height) * ((blockList.Count-1)/NUM_BLOCKS_TOOLTIP_ROW + 1));
			
			// re-assign pin check box location
			this.pinCheckBox.Left = this.Width - this.pinCheckBox.Width - TOOLTIP_BLOCK_GAP;
			// The pin box is placed against the right edge of the size just set, so this must come
			// after the resize.
			this.pinCheckBox.Top = 2;
			
			// initialise production moves list
			newProductionMoves = new List<ProductionMove>();
			
			// assign game state provider
			this.gameStateProvider = gameStateProvider;
		}
		
		/// <summary>
		/// Constructor to create the Axis production tool tip mode.  This is the specialised
		/// tool tip mode that allows production of Axis blocks in specific areas.
		/// </summary>
		public BlocksToolTip(IGameStateInfoProvider gameStateProvider,
		                     List<Block> blockList, Boolean hideBlocks,
		                     int germanRemainingWERPs,int italianRemainingWERPs,
		                     MapInfo.RegionID regionID, Boolean UnlimitedReplacements,
		                     List<MapInfo.CountryID> listOfMinorInfantryStepsBuilt,
		                     MapInfo.CountryID axisMinorStepBuiltLastTurn)
			: this(gameStateProvider, blockList, hideBlocks, regionID)
		{
			// Axis production mode. Only the German and Italian budgets are set.
			toolTipMode = blocksToolTipMode.axisproduction;
			
			this.germanRemainingWERPs = germanRemainingWERPs;
			this.italianRemainingWERPs = italianRemainingWERPs;
			this.UnlimitedReplacements = UnlimitedReplacements;
			this.listOfMinorInfantryStepsBuilt = listOfMinorInfantryStepsBuilt;
			this.axisMinorStepBuiltLastTurn = axisMinorStepBuiltLastTurn;
		}

		
		/// <summary>
		/// Constructor to create the Allied production tool tip mode.  This is the specialised
		/// tool tip mode that allows production of Allied blocks in specific areas.
		/// </summary>
		/// 
		public BlocksToolTip(IGameStateInfoProvider gameStateProvider,
		                     List<Block> blockList, Boolean hideBlocks,
		                     int UKRemainingWERPs, int frenchRemainingWERPs,
		                     int USSRRemainingWERPs, int USRemainingWERPs,
		                     MapInfo.RegionID regionID, Boolean UnlimitedReplacements,
		                     List<MapInfo.CountryID> listOfMinorInfantryStepsBuilt,
		                     int remainingRussianConscriptionSteps,
		                     Boolean britishProductionPenalty,
		                     Boolean russianProductionPenalty)
			: this(gameStateProvider, blockList, hideBlocks, regionID)
		{
			// Allied production mode. Russian conscription steps and the British and Russian
			// penalty flags apply only here.
			toolTipMode = blocksToolTipMode.alliedproduction;
			
			this.UKRemainingWERPs = UKRemainingWERPs;
			this.frenchRemainingWERPs = frenchRemainingWERPs;
			this.USSRRemainingWERPs = USSRRemainingWERPs;
			this.remainingRussianConscriptionSteps = remainingRussianConscriptionSteps;
			this.USRemainingWERPs = USRemainingWERPs;
			this.regionID = regionID;
			this.UnlimitedReplacements = UnlimitedReplacements;
			this.listOfMinorInfantryStepsBuilt = listOfMinorInfantryStepsBuilt;
			this.britishProductionPenalty = britishProductionPenalty;
			this.russianProductionPenalty = russianProductionPenalty;
		}
		
		/// <summary>
		/// Draws each block at the centre of its hit rectangle: the corner from the constructor
		/// plus half the block size. Layout and hit-testing therefore have to change together.
		/// </summary>
		private void BlocksToolTip_Paint(System.Object sender, System.Windows.Forms.PaintEventArgs e)
		{
			int index = 0;
			int row = 0;
			Point blockPoint;
			foreach(Block block in blockList)
			{
				blockPoint = new Point(TOOLTIP_BLOCK_GAP + PlayingPieceGraphics.GetBlockSize().Width/2 +
				                       index * (TOOLTIP_BLOCK_GAP + PlayingPieceGraphics.GetBlockSize().Width),
				                       TOOLTIP_BLOCK_GAP + PlayingPieceGraphics.GetBlockSize().Height/2 +
				                       row * (TOOLTIP_BLOCK_GAP + PlayingPieceGraphics.GetBlockSize().Height));
				// The last argument hides the block faces when the tooltip was built with hidden
				// blocks.
				PlayingPieceGraphics.PaintBlock(e.Graphics, block, blockPoint, 1, hideBlocks);
				index++;
				if (index == NUM_BLOCKS_TOOLTIP_ROW)
				{
					index = 0;
					row++;
				}
			}
		}
		
		/// <summary>
		/// Handles the FormClosed event.
		/// </summary>
		/// <param name="sender">The event sender.</param>
		/// <param name="e">The event arguments.</param>
		void BlocksToolTip_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Only a forced close clears the main form's reference and disposes the form. Any
			// other close leaves both alone.
			if (forceClosed)
			{
				// remove reference in main form now the tool tip has closed
				EuropeEngulfedNETForm.MainForm.ClearBlockToolTipRef();
				
				Dispose();
			}
		}
		
		/// <summary>
		/// Handles the MouseClick event.
		/// </summary>
		/// <param name="sender">The event sender.</param>
		/// <param name="e">The event arguments.</param>
		void BlocksToolTip_MouseClick(object sender, MouseEventArgs e)
		{
			// Right-click production works only in the two production modes. Normal mode ignores
			// clicks.
			if (toolTipMode == blocksToolTipMode.alliedproduction ||
			    toolTipMode == blocksToolTipMode.axisproduction)
			{
				// Right mouse click indicates production of a block
				if (e.Button == MouseButtons.Right)
				{
					// Hidden blocks cannot be chosen, so nothing can be bought for them.
					if (!this.hideBlocks)
					{
						// The loop does not break, but the rectangles never overlap, so at most
						// one of them contains the click.
						foreach(Rectangle blockRectangle in blockPositionList.Keys)
						{
							if (blockRectangle.Contains(e.Location))
							{
								// Blocks already at full strength get no step.
								if (blockPositionList[blockRectangle].CurrentStrength <
								    blockPositionList[blockRectangle].MaxStrength)
								{
									if (toolTipMode == blocksToolTipMode.axisproduction)
									{
										if (gameStateProvider.CanAxisBlockReceiveReplacement(blockPositionList[blockRectangle],regionID))
										{
											if (blockPositionList[blockRectangle].CountryOwner == MapInfo.CountryID.Italy)
											{
												// The cost may use up the budget exactly. For
												// example, with 3 WERPs left and a cost of 3, the
												// step is allowed and leaves 0.
												if (!((italianRemainingWERPs -
												       ProductionMove.GetBlockCost(blockPositionList[blockRectangle].getBlockType())) < 0))
												{
													// create new production move and add it to the list of
													// production moves
													newProductionMoves.Add(
														ProductionMove.CreateBlockReplacementMove(
															gameStateProvider.GetCurrentGameDate(),
															gameStateProvider.GetCurrentGamePhase(),
															MapInfo.CountryID.Italy,
															blockPositionList[blockRectangle].getBlockType(),
															(Int32)blockPositionList[blockRectangle].CurrentStrength,
															regionID,
															blockPositionList[blockRectangle].MaxStrength));
													
													// The move above recorded the strength before this
													// step, so the increment must come after the move is
													// created. It changes the caller's Block directly.
													blockPositionList[blockRectangle].CurrentStrength += 1;
													this.Invalidate();
													
													italianRemainingWERPs -=
														ProductionMove.GetBlockCost(blockPositionList[blockRectangle].getBlockType());
												}
											}
											else if ((blockPositionList[blockRectangle].CountryOwner == MapInfo.CountryID.Germany) ||
											         MapInfo.IsAxisMinorPower(blockPositionList[blockRectangle].CountryOwner))
											{
												// Set when a minor power step was granted for free,
												// so the German budget is not charged.
												Boolean moveAdded = false;
												// An Axis minor power first tries to get a free
												// Level B infantry step. If that is refused, the
												// step is paid from the German budget below.
												if (MapInfo.IsAxisMinorPower(blockPositionList[blockRectangle].CountryOwner))
												{
													// allow a minor power Level B inf strength unless this is the power built last turn,
													// and not if a minor power has already got a step built.
													
													if (blockPositionList[blockRectangle].CountryOwner != axisMinorStepBuiltLastTurn)
													{
														// if a Level B infantry unit has already been produced, then don't allow this.
														Boolean foundMinorPowerInfantryStepBuilt = false;
														
														//check whether one has been produced in a production move already
														ProductionMove pm;
														// A minor power infantry step already bought in this
														// tooltip blocks any further free step. The country
														// built last turn is left out of the check.
														foreach(ProductionMove pmTempAxis in newProductionMoves)
														{
															pm = pmTempAxis;
															if (MapInfo.IsAxisMinorPower(pm.Country) && pm.Country != axisMinorStepBuiltLastTurn)
															{
																if (pm.ProductionBlockType == Block.BlockType.infantry)
																{
																	foundMinorPowerInfantryStepBuilt = true;
																	break;
																}
															}
														}
														
														// check whether one has been built by this player in a previous
														// turn
														foreach (MapInfo.CountryID country in listOfMinorInfantryStepsBuilt)
														{
															// A step built in an earlier turn also blocks the
															// free step, again except for the country built last
															// turn.
															if (MapInfo.IsAxisMinorPower(country) && country != axisMinorStepBuiltLastTurn)
															{
																foundMinorPowerInfantryStepBuilt = true;
																break;
															}
														}
														
														if (!foundMinorPowerInfantryStepBuilt)
														{
															// Only infantry-class blocks can take the free step.
															// Other block types fall through to the German
															// budget.
															if (blockPositionList[blockRectangle].IsInfantryClass())
															{
																// create new production move and add it to the list of
																// production moves
																newProductionMoves.Add(
																	ProductionMove.CreateBlockReplacementMove(
																		gameStateProvider.GetCurrentGameDate(),
																		gameStateProvider.GetCurrentGamePhase(),
																		blockPositionList[blockRectangle].CountryOwner,
																		blockPositionList[blockRectangle].getBlockType(),
																		(Int32)blockPositionList[blockRectangle].CurrentStrength,
																		regionID,
																		blockPositionList[blockRectangle].MaxStrength));
																
																blockPositionList[blockRectangle].CurrentStrength += 1;
																this.Invalidate();
																moveAdded = true;
															}
														}
													}
												}
												
												// Germany, and any minor power step that was not
												// free, costs German WERPs.
												if (!moveAdded)
												{
													if (!((germanRemainingWERPs -
													       ProductionMove.GetBlockCost(blockPositionList[blockRectangle].getBlockType())) < 0))
													{
														// create new production move and add it to the list of
														// production moves
														newProductionMoves.Add(
															ProductionMove.CreateBlockReplacementMove(
																gameStateProvider.GetCurrentGameDate(),
																gameStateProvider.GetCurrentGamePhase(),
																blockPositionList[blockRectangle].CountryOwner,
																blockPositionList[blockRectangle].getBlockType(),
																(Int32)blockPositionList[blockRectangle].CurrentStrength,
																regionID,
																blockPositionList[blockRectangle].MaxStrength));
														
														blockPositionList[blockRectangle].CurrentStrength += 1;
														this.Invalidate();
														
														germanRemainingWERPs -=
															ProductionMove.GetBlockCost(blockPositionList[blockRectangle].getBlockType());
													}
												}
											}
											else if (gameStateProvider.IsAxisCountry(blockPositionList[blockRectangle].CountryOwner))
											{
												// allow a minor power infantry step only if the power has not already got a step built.
												if (!listOfMinorInfantryStepsBuilt.Contains(blockPositionList[blockRectangle].CountryOwner))
												{
													// only infantry can be built up
													if (blockPositionList[blockRectangle].getBlockType() == Block.BlockType.infantry)
													{
														// Other Axis countries get one free infantry step
														// each. A country is refused if it appears in the
														// built list or if a pending move in this tooltip
														// already gives it an infantry step.
														Boolean moveAlreadyExists = false;
														foreach(ProductionMove pmTempAxis in newProductionMoves)
														{
															ProductionMove pm = pmTempAxis;
															if (pm.Country == blockPositionList[blockRectangle].CountryOwner)
															{
																if (pm.ProductionBlockType == Block.BlockType.infantry)
																{
																	moveAlreadyExists = true;
																}
															}
														}
														if (!moveAlreadyExists)
														{
															// create new production move and add it to the list of
															// production moves
															newProductionMoves.Add(
																ProductionMove.CreateBlockReplacementMove(
																	gameStateProvider.GetCurrentGameDate(),
																	gameStateProvider.GetCurrentGamePhase(),
																	blockPositionList[blockRectangle].CountryOwner,
																	blockPositionList[blockRectangle].getBlockType(),
																	(Int32)blockPositionList[blockRectangle].CurrentStrength,
																	regionID,
																	blockPositionList[blockRectangle].MaxStrength));
															
															blockPositionList[blockRectangle].CurrentStrength += 1;
															this.Invalidate();
														}
													}
												}
											}
										}
									}
									else if (toolTipMode == blocksToolTipMode.alliedproduction)
									{
										// Allied production follows the same pattern. Each nation
										// spends from its own budget, and minor countries get one
										// free infantry step each.
										if (gameStateProvider.CanAlliedBlockReceiveReplacement(blockPositionList[blockRectangle],regionID))
										{
											if (blockPositionList[blockRectangle].CountryOwner == MapInfo.CountryID.GreatBritain)
											{
												// The British affordability check includes the
												// production penalty flag.
												if (!((UKRemainingWERPs -
												       ProductionMove.GetBlockCost(blockPositionList[blockRectangle].getBlockType(),
												                                   britishProductionPenalty)) < 0))
												{
													// create new production move and add it to the list of
													// production moves
													newProductionMoves.Add(
														ProductionMove.CreateBlockReplacementMove(
															gameStateProvider.GetCurrentGameDate(),
															gameStateProvider.GetCurrentGamePhase(),
															MapInfo.CountryID.GreatBritain,
															blockPositionList[blockRectangle].getBlockType(),
															(Int32)blockPositionList[blockRectangle].CurrentStrength,
															regionID,
															blockPositionList[blockRectangle].MaxStrength));
													
													newProductionMoves[newProductionMoves.Count - 1].RussianBritishProductionPenalty = britishProductionPenalty;
													blockPositionList[blockRectangle].CurrentStrength += 1;
													this.Invalidate();
													
													UKRemainingWERPs -=
														ProductionMove.GetBlockCost(blockPositionList[blockRectangle].getBlockType(),
														                            britishProductionPenalty);
												}
											}
											else if (blockPositionList[blockRectangle].CountryOwner == MapInfo.CountryID.France)
											{
												if (!((frenchRemainingWERPs -
												       ProductionMove.GetBlockCost(blockPositionList[blockRectangle].getBlockType())) < 0))
												{
													// create new production move and add it to the list of
													// production moves
													newProductionMoves.Add(
														ProductionMove.CreateBlockReplacementMove(
															gameStateProvider.GetCurrentGameDate(),
															gameStateProvider.GetCurrentGamePhase(),
															MapInfo.CountryID.France,
															blockPositionList[blockRectangle].getBlockType(),
															(Int32)blockPositionList[blockRectangle].CurrentStrength,
															regionID,
															blockPositionList[blockRectangle].MaxStrength));
													
													blockPositionList[blockRectangle].CurrentStrength += 1;
													this.Invalidate();
													
													frenchRemainingWERPs -=
														ProductionMove.GetBlockCost(blockPositionList[blockRectangle].getBlockType());
												}
											}
											else if (blockPositionList[blockRectangle].CountryOwner == MapInfo.CountryID.USSR)
											{
											    // Soviet infantry uses emergency conscription while
											    // steps remain. These steps cost no WERPs and only
											    // lower the conscription count.
											    if (blockPositionList[blockRectangle].getBlockType() == Block.BlockType.infantry &&
											        remainingRussianConscriptionSteps > 0)
												{
													ProductionMove pm = ProductionMove.CreateBlockReplacementMove(
																gameStateProvider.GetCurrentGameDate(),
																gameStateProvider.GetCurrentGamePhase(),
																MapInfo.CountryID.USSR,
																blockPositionList[blockRectangle].getBlockType(),
																(Int32)blockPositionList[blockRectangle].CurrentStrength,
																regionID,
																blockPositionList[blockRectangle].MaxStrength);

													// mark that the russian emergency conscription is being used
													pm.RussianEmergencyConscription = true;
													
													// create new production move and add it to the list of
													// production moves
													newProductionMoves.Add(pm);
													
													blockPositionList[blockRectangle].CurrentStrength += 1;
													
													remainingRussianConscriptionSteps--;
													
													this.Invalidate();
												}
												else
												{
													// Once conscription is used up, or for non-infantry
													// blocks, the USSR budget pays, with the Russian
													// penalty flag included in the check.
													if (!((USSRRemainingWERPs -
													       ProductionMove.GetBlockCost(blockPositionList[blockRectangle].getBlockType(),
													                                   russianProductionPenalty)) < 0))
													{
														// create new production move and add it to the list of
														// production moves
														newProductionMoves.Add(
															ProductionMove.CreateBlockReplacementMove(
																gameStateProvider.GetCurrentGameDate(),
																gameStateProvider.GetCurrentGamePhase(),
																MapInfo.CountryID.USSR,
																blockPositionList[blockRectangle].getBlockType(),
																(Int32)blockPositionList[blockRectangle].CurrentStrength,
																regionID,
																blockPositionList[blockRectangle].MaxStrength));
														
														newProductionMoves[newProductionMoves.Count - 1].RussianBritishProductionPenalty = russianProductionPenalty;
														blockPositionList[blockRectangle].CurrentStrength += 1;
														this.Invalidate();
														
														USSRRemainingWERPs -=
															ProductionMove.GetBlockCost(blockPositionList[blockRectangle].getBlockType(),
															                            russianProductionPenalty);
													}
												}
											}
											else if ((blockPositionList[blockRectangle].CountryOwner == MapInfo.CountryID.USA) ||
											         (blockPositionList[blockRectangle].CountryOwner == MapInfo.CountryID.FreeFrance))
											{
												// US and Free French blocks both spend from the same
												// US budget.
												if (!((USRemainingWERPs -
												       ProductionMove.GetBlockCost(blockPositionList[blockRectangle].getBlockType())) < 0))
												{
													// create new production move and add it to the list of
													// production moves
													newProductionMoves.Add(
														ProductionMove.CreateBlockReplacementMove(
															gameStateProvider.GetCurrentGameDate(),
															gameStateProvider.GetCurrentGamePhase(),
															blockPositionList[blockRectangle].CountryOwner,
															blockPositionList[blockRectangle].getBlockType(),
															(Int32)blockPositionList[blockRectangle].CurrentStrength,
															regionID,
															blockPositionList[blockRectangle].MaxStrength));
													
													blockPositionList[blockRectangle].CurrentStrength += 1;
													this.Invalidate();
													
													USRemainingWERPs -=
														ProductionMove.GetBlockCost(blockPositionList[blockRectangle].getBlockType());
												}
											}
											else if (gameStateProvider.IsAlliedCountry(blockPositionList[blockRectangle].CountryOwner))
											{
												// allow a minor power infantry step only if the power has not already got a step built.
												if (!listOfMinorInfantryStepsBuilt.Contains(blockPositionList[blockRectangle].CountryOwner))
												{
													// only infantry can be built up
													if (blockPositionList[blockRectangle].getBlockType() == Block.BlockType.infantry)
													{
														// Refuse the step if a pending move in this tooltip
														// already gives this country an infantry step.
														Boolean moveAlreadyExists = false;
														foreach(ProductionMove pmTempAllied in newProductionMoves)
														{
															ProductionMove pm = pmTempAllied;
															if (pm.Country == blockPositionList[blockRectangle].CountryOwner)
															{
																if (pm.ProductionBlockType == Block.BlockType.infantry)
																{
																	moveAlreadyExists = true;
																}
															}
														}
														if (!moveAlreadyExists)
														{
															// create new production move and add it to the list of
															// production moves
															newProductionMoves.Add(
																ProductionMove.CreateBlockReplacementMove(
																	gameStateProvider.GetCurrentGameDate(),
																	gameStateProvider.GetCurrentGamePhase(),
																	blockPositionList[blockRectangle].CountryOwner,
																	blockPositionList[blockRectangle].getBlockType(),
																	(Int32)blockPositionList[blockRectangle].CurrentStrength,
																	regionID,
																	blockPositionList[blockRectangle].MaxStrength));
															
															blockPositionList[blockRectangle].CurrentStrength += 1;
															this.Invalidate();
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Handles the MouseDown event.
		/// </summary>
		/// <param name="sender">The event sender.</param>
		/// <param name="e">The event arguments.</param>
		void BlocksToolTip_MouseDown(object sender, MouseEventArgs e)
		{
			// Drag and drop of blocks between areas is possible in this mode
			if (e.Button == MouseButtons.Left)
			{
				// Dragging starts only when the blocks are movable and the tooltip is pinned.
				if (this.blocksMovable)
				{
					if (this.IsPinned())
					{
						foreach(Rectangle blockRectangle in blockPositionList.Keys)
						{
							if (blockRectangle.Contains(e.Location))
							{
								// The main form decides whether this block may leave the region.
								if (EuropeEngulfedNETForm.MainForm.CanBlockBeDragged(blockPositionList[blockRectangle],regionID))
								{
									Size blockSize = PlayingPieceGraphics.GetBlockSize();
									Size blockBackingSize = PlayingPieceGraphics.GetBlockBackingSize();
									// The cursor bitmap is 5 pixels larger than the block backing.
									// The block is drawn at half the block size, moved 5 pixels
									// down.
									Bitmap blockBitmap = new Bitmap(blockBackingSize.Width + 5, blockBackingSize.Height + 5);
									Graphics bgfx = Graphics.FromImage(blockBitmap);
									PlayingPieceGraphics.PaintBlock(bgfx,blockPositionList[blockRectangle],
									                                new Point(blockSize.Width/2,blockSize.Height/2 + 5),
									                                1, false);
									// The drag cursor is built from an icon handle of the bitmap.
									IntPtr Hicon = blockBitmap.GetHicon();
									Cursor cur = new Cursor(Hicon);
									
									this.Cursor = cur;
									
									// The main form keeps the dragged block and its source region
									// so the drop on the map can find them.
									EuropeEngulfedNETForm.MainForm.SetBlockBeingDragged(blockPositionList[blockRectangle],regionID);
									
									draggingBlock = true;
								}
								// Stop at the first rectangle that was hit, even when the block
								// may not be dragged.
								break;
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Handles the MouseUp event.
		/// </summary>
		/// <param name="sender">The event sender.</param>
		/// <param name="e">The event arguments.</param>
		void BlocksToolTip_MouseUp(object sender, MouseEventArgs e)
		{
			// release the dragged block (if any) onto the map when the mouse
			// is released outside the tooltip
			if (e.Button == MouseButtons.Left)
			{
				if (blocksMovable)
				{
					if (draggingBlock)
					{
						// A release inside the form's bounds cancels the drag. Only a release
						// outside it is passed on as a drop. The release point is read from the
						// mouse position, as Mono clips e.Location's Y to the window when the
						// button is released outside it.
						Point releasePoint = PointToClient(Control.MousePosition);
						if ((releasePoint.X < 0) || (releasePoint.X > this.Width) ||
						    (releasePoint.Y < 0) || (releasePoint.Y > this.Height))
						{
							int index = 0;
							int row = 0;

							// drop the block onto the tile if this has been released onto
							// the map control
							MouseEventArgs me = new MouseEventArgs(e.Button,e.Clicks,Control.MousePosition.X,Control.MousePosition.Y,e.Delta);
							// The main form gets the release position in screen coordinates.
							EuropeEngulfedNETForm.MainForm.RaiseMapControlMouseUp(sender, me);

							this.Cursor = Cursors.Default;
							draggingBlock = false;
							
							// update block list
							blockList = EuropeEngulfedNETForm.MainForm.GetBlockToolTipUpdatedBlockList();
							
							// allow for the possibility that the tooltip is now empty
							if (blockList != null && blockList.Count > 1)
							{
								// need to update the block positions in case the last block
								// of the block list has been moved elsewhere
								blockPositionList.Clear();
								
								// update the block positions
								Rectangle blockPosition;
								// Lay out the updated list again with the same grid rule as the
								// constructor.
								foreach(Block block in blockList)
								{
									// position block in tooltip
									blockPosition = new Rectangle(TOOLTIP_BLOCK_GAP + index * (TOOLTIP_BLOCK_GAP +
									                                                    PlayingPieceGraphics.GetBlockSize().Width),
									                        TOOLTIP_BLOCK_GAP + row * (TOOLTIP_BLOCK_GAP +
									                                                   PlayingPieceGraphics.GetBlockSize().Height),
									                        				PlayingPieceGraphics.GetBlockSize().Width,
									                        				PlayingPieceGraphics.GetBlockSize().Height);
									blockPositionList.Add(blockPosition,block);

									index++;
									if (index == NUM_BLOCKS_TOOLTIP_ROW)
									{
										index = 0;
										row++;
									}
								}
								
								// set size of form
								this.Size = new Size(Math.Min(TOOLTIP_BLOCK_GAP + PlayingPieceGraphics.GetBlockSize().Width/2 +
								                              blockList.Count * (TOOLTIP_BLOCK_GAP + PlayingPieceGraphics.GetBlockSize().Width),
								                              PlayingPieceGraphics.GetBlockSize().Width/2 + TOOLTIP_BLOCK_GAP +
								                              NUM_BLOCKS_TOOLTIP_ROW * (TOOLTIP_BLOCK_GAP + PlayingPieceGraphics.GetBlockSize().Width)),
								                     TOOLTIP_BLOCK_GAP + PlayingPieceGraphics.GetBlockSize().Height/2 +
								                     (TOOLTIP_BLOCK_GAP + PlayingPieceGraphics.GetBlockSize().Height) * ((blockList.Count-1)/NUM_BLOCKS_TOOLTIP_ROW + 1));
								
								// re-assign pin check box location
								this.pinCheckBox.Left = this.Width - this.pinCheckBox.Width - TOOLTIP_BLOCK_GAP;
								// As in the constructor, the pin box follows the new width.
								this.pinCheckBox.Top = 2;
								
								// Repaint the tooltip
								this.Invalidate();
							}
							else // close the tooltip
							{
								// need to do a forced close of the tooltip
								forceClosed = true;
								// A forced close makes FormClosed clear the main form's reference
								// and dispose the form.
								this.Close();
							}
						}
						else
						{
							// Released inside the tooltip: the drag ends and nothing is passed to
							// the map.
							this.Cursor = Cursors.Default;
							draggingBlock = false;
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Defines the various tool tip modes available.
		/// </summary>
		public enum blocksToolTipMode
		{
			/// <summary>
			/// The mode decides what a right-click does: nothing, Axis production or Allied
			/// production.
			/// </summary>
			normal = 0,
			axisproduction = 1,
			alliedproduction = 2
		}
	}
}
