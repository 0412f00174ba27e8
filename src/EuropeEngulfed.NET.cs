/*
 * Sets up the main game window (map view, scroll bars, move lists, sounds, cursor image) and turns
 * keyboard, wheel, scroll and hover input into map-control updates and UI-mode changes. The pair
 * currentUIMode/savedUIMode decides which tooltip, cancel and status-text behaviour applies. Each
 * mouse move to a new point re-arms Win32 hover tracking. The hover that follows may open a
 * BlocksToolTip over a stack of blocks. The next real move closes that tooltip if it is unpinned
 * and, in production modes, moves its new production moves into productionMoves and the outgoing
 * network queue.
 */
using System;
using System.IO;
using System.Xml.Schema;
using System.Collections.Generic;
using System.Reflection;
using System.Resources;
using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.Windows.Forms;
using System.Media;
using System.Runtime.InteropServices;

namespace EuropeEngulfed.NET
{
	internal partial class EuropeEngulfedNETForm : Form, IPlayer, IGameStateInfoProvider
	{
		#region UserInterfaceGeneratedCode

		private System.ComponentModel.IContainer components = null;

		#endregion

		#region UIWithControllerFields

		/// <summary>
		/// Stays null until a game is attached, so code that calls the controller, such as the exit
		/// handler, must check for null first.
		/// </summary>
		private GameController europeEngulfedGame = null;
		private bool weatherDeterminationPhaseDisplayed = false;
		private bool nextPhase = false;
		private bool exit = false;
		/// <summary>
		/// Chooses the "AXIS" or "ALLIES" prefix on chat messages sent with the C key.
		/// </summary>
		private GameController.playerType currentPlayer = GameController.playerType.AxisPlayer;
		/// <summary>
		/// When true, both sides share this window, so the chat dialog is not offered.
		/// </summary>
		private bool hotSeat = false;
		private bool surrenderHasBeenInformed = false;
		private int germanInitialWERPS = 0;
		private int ItalianInitialWERPS = 0;
		private int strategicWarfareLosses = 0;
		private int germanFleetMaintenance = 0;
		private int italianFleetMaintenance = 0;
		private int startingGermanSpecialActions = 0;
		private int maxGermanSpecialActions = 0;
		private int startingItalianSpecialActions = 0;
		private int maxItalianSpecialActions = 0;
		private bool germanFleetBuildAvailable = false;
		private bool italianFleetBuildAvailable = false;
		private bool FlakBuildable = false;
		private bool V1BuildAvailable = false;
		private bool V2BuildAvailable = false;
		private bool PloestiRestrictionsInEffect = true;
		private int UKInitialWERPS = 0;
		private int frenchInitialWERPS = 0;
		private int USSRInitialWERPS = 0;
		private int USAInitialWERPS = 0;
		private int UKFleetMaintenance = 0;
		private int frenchFleetMaintenance = 0;
		private int USSRFleetMaintenance = 0;
		private int startingUKSpecialActions = 0;
		private int startingFrenchSpecialActions = 0;
		private int startingUSSRSpecialActions = 0;
		private int maxUSSRSpecialActions = 0;
		private int startingUSASpecialActions = 0;
		private int maxUSASpecialActions = 0;
		private bool UKFleetBuildAvailable = false;
		private bool frenchFleetBuildAvailable = false;
		private bool USAFleetBuildAvailable = false;
		private bool USSRFleetBuildAvailable = false;
		private bool ASWBuildAvailable = false;
		private FleetPoint fleetPointBeingDragged = null;
		/// <summary>
		/// Holds the mode to return to when ToggleUIMode(false) is called; currentUIMode is the
		/// mode that the hover, key and cancel logic reads.
		/// </summary>
		private UIMode savedUIMode = UIMode.Normal;
		private UIMode currentUIMode = UIMode.Normal;

		#endregion		
		
		public EuropeEngulfedNETForm()
		{
			MainForm = this;

			Stream historicStream; 
			Assembly assembly = Assembly.GetExecutingAssembly();
			
			//
			// Required for Windows Form Designer support
			//
			
			InitializeComponent();
			// Both queues start empty; chat text and production moves are queued on
			// networkMessagesToSend as plain strings.
			networkMessagesToDisplay = new Queue<string>();
			networkMessagesToSend = new Queue<string>();
			
			random = new Random();
			// Next(2) returns 0 or 1, so each of the two embedded WAV resources is picked about
			// half the time and played once at startup.
			if(random.Next(2) == 0)
			{
				historicStream = assembly.GetManifestResourceStream("EuropeEngulfed.NET.Resources.chamberlaindeclarationofwar.wav");
				historicPlayer = new System.Media.SoundPlayer(historicStream);
			}
			else
			{
				historicStream = assembly.GetManifestResourceStream("EuropeEngulfed.NET.Resources.hitlersdeclarationofwar.wav");
				historicPlayer = new System.Media.SoundPlayer(historicStream);
			}
			historicPlayer.Play();			

			Text = Text + " "  + assembly.GetName().Version; // add version to window text

			// The scroll bars mirror the map control's HScroll/VScroll offsets, so both start at
			// the top-left corner.
			europeEngulfedMapControl.HScroll = 0;
			europeEngulfedMapControl.VScroll = 0;
			zoomInButton.Enabled = !europeEngulfedMapControl.MaxZoomInLevel;
			zoomOutButton.Enabled = !europeEngulfedMapControl.MaxZoomOutLevel;
			vMainScrollBar.Minimum = 0;
			vMainScrollBar.SmallChange = SMALL_SCROLL_CHANGE;
			vMainScrollBar.LargeChange = LARGE_SCROLL_CHANGE;
			hMainScrollBar.Minimum = 0;
			hMainScrollBar.SmallChange = SMALL_SCROLL_CHANGE;
			hMainScrollBar.LargeChange = LARGE_SCROLL_CHANGE;
			// Wheel input is handled on the form, so the map scrolls wherever the form has focus.
			this.MouseWheel += new MouseEventHandler(EuropeEngulfedNETForm_MouseWheel);
			this.KeyUp += new KeyEventHandler(EuropeEngulfedNETForm_KeyUp);
			// Lets the form see key presses before the focused child control does, so the
			// shortcuts in the KeyUp handler work everywhere.
			KeyPreview = true;
			europeEngulfedMapControl.MouseClick += new MouseEventHandler(europeEngulfedMapControl_MouseClick);
			lastMouseMovePoint = new Point(0,0);
			// Every move list is created empty here, so later Clear, AddRange and foreach calls
			// never meet a null list.
			productionMoves = new List<ProductionMove>();
			listOfCountriesThatCanBuyFortificattion = new List<MapInfo.CountryID>();
			OperationalMoves = new List<OperationalMove>();
			listOfStrategicMoves = new List<StrategicMove>();
			combatMoves = new List<CombatMove>();
			listOfRetreats = new List<OperationalMove>();
			listOfSAsToSpendForRetreats = new List<MapInfo.CountryID>();
			listOfCombatMovesTakenInCombatPhase = new List<CombatMove>();
			listOfReinforcements = new List<OperationalMove>();
			deployMoves = new List<DeploymentMove>();
			playingPiecesToDeploy = new List<PlayingPiece>();
			fleetTransfers = new List<FleetTransferMove>();
			listOfUpFrontDefenceRedeployments = new List<SovietUpFrontDefenseRedeploymentMove>();
			EEContextMenu = new ContextMenu();
			UnlimitedReplacementRegions = new Dictionary<MapInfo.RegionID,SASpentForUnlimitedReplacements>();
			seaMoveInProgress = null;

			Stream resourceStream = assembly.GetManifestResourceStream("EuropeEngulfed.NET.Resources.airbornelogo.bmp") as Stream;
			airborneCursorImage = (Bitmap)Image.FromStream( resourceStream );
			// White pixels become transparent so the logo keeps its shape when it is turned into
			// the drop-zone cursor during hover.
			airborneCursorImage.MakeTransparent( Color.White );
			resourceStream.Dispose();
						
			// Both warning and dialog switches come from the stored user settings rather than
			// starting with fixed values.
			hotSeatTransitionDialogOn = EuropeEngulfed.NET.Resources.EENet.Default.HotSeatDialogOn;
			axisMinorStepWarningOn = EuropeEngulfed.NET.Resources.EENet.Default.AxisMinorStepWarning;		
		}

		#region UISetup

		public string ToolStripText
		{
			get
			{
				return toolStripCurrentStatusLabel.Text;
			}
			set
			{
				toolStripCurrentStatusLabel.Text = value;
			}
		}

		/// <summary>
		/// True saves the current mode and enters a passive mode; false restores the saved mode and
		/// resets it to Normal. For example, from AxisInitialCombatPhase, true snapshots
		/// combatMoves and switches to CombatModePassive, and false returns to
		/// AxisInitialCombatPhase. Calling true twice in a row saves the already-switched mode.
		/// </summary>
		public void ToggleUIMode(bool normalOn)
		{
			if(normalOn)
			{
				savedUIMode = currentUIMode;
				if(savedUIMode == UIMode.AlliedInitialCombatPhase || savedUIMode == UIMode.AxisInitialCombatPhase)
				{
					// The snapshot is cleared first so that moves from an earlier toggle are not
					// counted twice.
					listOfCombatMovesTakenInCombatPhase.Clear();
					listOfCombatMovesTakenInCombatPhase.AddRange( combatMoves );
					currentUIMode = UIMode.CombatModePassive;
				}
				else
					currentUIMode = UIMode.Normal;
			}
			else
			{
				currentUIMode = savedUIMode;
				savedUIMode = UIMode.Normal;
			}
		}

		/// <summary>
		/// Retreat modes track their own pending sea move separately from normal operations, so
		/// each kind is cleared from its own field. The map is repainted only when something was
		/// actually cancelled.
		/// </summary>
		private void CancelCurrentSeaMove()
		{
			if(currentUIMode == UIMode.AlliedRetreatBeforeCombat || currentUIMode == UIMode.AxisRetreatBeforeCombat)
			{
				if(retreatSeaMoveInProgress != null)
				{
					retreatSeaMoveInProgress = null;
					// An Allied retreat happens during the Axis combat phase and the other way
					// round, so the restored status text names the opposing side.
					if(currentUIMode == UIMode.AlliedRetreatBeforeCombat)
						toolStripCurrentStatusLabel.Text = GameTurn.GameDateToString(GetCurrentGameDate()) + " AXIS COMBAT PHASE";
					else
						toolStripCurrentStatusLabel.Text = GameTurn.GameDateToString(GetCurrentGameDate()) + " ALLIED COMBAT PHASE";
					europeEngulfedMapControl.Invalidate();
				}				
			}
			else
			{
				if(seaMoveInProgress != null)
				{
					seaMoveInProgress = null;
					// Only the four operations modes reset the status text; in any other mode the
					// move is dropped and the text is left as it is.
					switch ( currentUIMode )
					{
						case UIMode.AlliedBreakthroughOpsMovement:
							toolStripCurrentStatusLabel.Text = GameTurn.GameDateToString(GetCurrentGameDate()) + " ALLIED BREAKTHROUGH OPERATIONS";
							break;
						case UIMode.AlliedInitialOps:
							toolStripCurrentStatusLabel.Text = GameTurn.GameDateToString(GetCurrentGameDate()) + " ALLIED INITIAL OPERATIONS";
							break;
						case UIMode.AxisBreakthroughOpsMovement:
							toolStripCurrentStatusLabel.Text = GameTurn.GameDateToString(GetCurrentGameDate()) + " AXIS BREAKTHROUGH OPERATIONS";
							break;
						case UIMode.AxisInitialOps:
							toolStripCurrentStatusLabel.Text = GameTurn.GameDateToString(GetCurrentGameDate()) + " AXIS INITIAL OPERATIONS";
							break;
					}
					europeEngulfedMapControl.Invalidate();
				}				
			}
		}

		/// <summary>
		/// Besides clearing the pending move and the status text, this restores the default cursor,
		/// because hover may have swapped in the airborne logo cursor.
		/// </summary>
		private void CancelCurrentAirborneAssaultMove()
		{
			if(airborneMoveInProgress != null)
			{
				airborneMoveInProgress = null;
				switch(currentUIMode)
				{
					case UIMode.AlliedBreakthroughOpsMovement:
						toolStripCurrentStatusLabel.Text = GameTurn.GameDateToString(GetCurrentGameDate()) + " ALLIED BREAKTHROUGH OPERATIONS";
						break;
					case UIMode.AlliedInitialOps:
						toolStripCurrentStatusLabel.Text = GameTurn.GameDateToString(GetCurrentGameDate()) + " ALLIED INITIAL OPERATIONS";
						break;
					case UIMode.AxisBreakthroughOpsMovement:
						toolStripCurrentStatusLabel.Text = GameTurn.GameDateToString(GetCurrentGameDate()) + " AXIS BREAKTHROUGH OPERATIONS";
						break;
					case UIMode.AxisInitialOps:
						toolStripCurrentStatusLabel.Text = GameTurn.GameDateToString(GetCurrentGameDate()) + " AXIS INITIAL OPERATIONS";
						break;
				}
				Cursor = Cursors.Default;
				europeEngulfedMapControl.Invalidate();
			}
		}

		private void EuropeEngulfedNETForm_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
			{
				// Escape acts only in the modes where a sea move can be pending, either
				// operations, breakthrough movement or retreat before combat.
				if(currentUIMode == UIMode.AlliedInitialOps || currentUIMode == UIMode.AxisInitialOps || currentUIMode == UIMode.AxisRetreatBeforeCombat || currentUIMode == UIMode.AlliedRetreatBeforeCombat || currentUIMode == UIMode.AxisBreakthroughOpsMovement || currentUIMode == UIMode.AlliedBreakthroughOpsMovement )
				{
					CancelCurrentSeaMove();
				}
			}	
			else if (e.KeyCode == Keys.C)
			{
				if(!hotSeat)
				{
					// A chat message is only queued for the network here, never shown locally.
					SendChatDialog scd = new SendChatDialog();
					if(scd.ShowDialog() == DialogResult.OK)
					{
						if(currentPlayer == GameController.playerType.AxisPlayer)
							networkMessagesToSend.Enqueue( "MESSAGE FROM AXIS: " + scd.ChatMessage);
						else
							networkMessagesToSend.Enqueue( "MESSAGE FROM ALLIES: " + scd.ChatMessage );
					}
				}
			}	
			else if (e.KeyCode == Keys.Z && e.Control)
			{
				// Ctrl+Z follows the enabled state of the undo button, so the key can never undo
				// more than the button allows.
				if(undoToolStripButton.Enabled)
				{
					DoUndo();
				}
			}				
			else if (e.KeyCode == Keys.Add)
			{
				// Add and Subtract zoom one step, guarded by the control's limit flags so a step
				// past the deepest or widest zoom is never requested.
				if(!europeEngulfedMapControl.MaxZoomInLevel)
					this.zoomInMapControl();
			}
			else if (e.KeyCode == Keys.Subtract)
			{
				if(!europeEngulfedMapControl.MaxZoomOutLevel)
					this.zoomOutMapControl();
			}
			else if (e.KeyCode == Keys.Space || e.KeyCode == Keys.Return)
			{
				// Space and Return advance the phase with no mode check here.
				DoNextPhase();
			}
			
		}

		private void EuropeEngulfedNETForm_MouseWheel(object sender, MouseEventArgs e)
		{
			// Alt turns the wheel into horizontal scrolling. A positive delta (wheel pushed away)
			// scrolls up or left by one large step, a negative one scrolls down or right, and zero
			// changes nothing but still repaints.
			if(Control.ModifierKeys == Keys.Alt)
			{
				if(e.Delta > 0)
				{
					europeEngulfedMapControl.HScroll -= LARGE_SCROLL_CHANGE;
					// The scroll bar is set from the control's resulting offset so the two stay in
					// step.
					hMainScrollBar.Value = europeEngulfedMapControl.HScroll;
				}
				else if(e.Delta < 0)
				{
					europeEngulfedMapControl.HScroll += LARGE_SCROLL_CHANGE;
					hMainScrollBar.Value = europeEngulfedMapControl.HScroll;
				}
			}
			else
			{
				if(e.Delta > 0)
				{
					europeEngulfedMapControl.VScroll -= LARGE_SCROLL_CHANGE;
					vMainScrollBar.Value = europeEngulfedMapControl.VScroll;
				}
				else if(e.Delta < 0)
				{
					europeEngulfedMapControl.VScroll += LARGE_SCROLL_CHANGE;
					vMainScrollBar.Value = europeEngulfedMapControl.VScroll;
				}
			}			
			europeEngulfedMapControl.Invalidate();
		}	

		public void windowExitMenu_Click(object sender, System.EventArgs e)
		{
			// The exit flag is set and the controller is told to end after Close; the null check
			// covers closing before any game exists.
			Close();
			exit = true;
			if(europeEngulfedGame != null)
				europeEngulfedGame.EndGame();
		}
	
		private void vMainScrollBar_Scroll(object sender, ScrollEventArgs e)
		{
			europeEngulfedMapControl.VScroll = e.NewValue;
			europeEngulfedMapControl.Invalidate();
		}

		private void hMainScrollBar_Scroll(object sender, ScrollEventArgs e)
		{
			europeEngulfedMapControl.HScroll = e.NewValue;
			europeEngulfedMapControl.Invalidate();
		}

		private void EuropeEngulfedNETForm_SizeChanged(object sender, EventArgs e)
		{
			// A WinForms scroll bar can only be dragged to Maximum - LargeChange + 1, so adding
			// LargeChange - 1 makes the highest reachable value exactly map size minus view size.
			// For example, with a 2000 px map, a 600 px view and a LargeChange of 100, Maximum is
			// 1499 and the top value 1400 puts the map's bottom edge at the view's bottom.
			vMainScrollBar.Maximum = europeEngulfedMapControl.EuropeEngulfedMapHeight - europeEngulfedMapControl.Height + LARGE_SCROLL_CHANGE - 1;
			hMainScrollBar.Maximum = europeEngulfedMapControl.EuropeEngulfedMapWidth - europeEngulfedMapControl.Width + LARGE_SCROLL_CHANGE - 1;
		}

		/// <summary>
		/// Re-reads the blocks at the point stored during hover, which is already in transformed
		/// map coordinates. The region flag, block count and region ID are discarded; Albania only
		/// gives the ref argument its required initial value.
		/// </summary>
		public List<Block> GetBlockToolTipUpdatedBlockList()
		{
			bool regionFound = false;
			int numGroundFormationBlocksInRegion = 0;
			MapInfo.RegionID regionID = MapInfo.RegionID.Albania;
			return europeEngulfedMapControl.GetBlockListAtTransformedMousePoint( blockToolTipPoint, ref regionFound, ref numGroundFormationBlocksInRegion, ref regionID );
		}

		private void europeEngulfedMapControl_MouseHover(object sender, EventArgs e)
		{
			Point mousePoint = Control.MousePosition;
			// Screen position minus form location, then minus map control location, and then a
			// further fixed 29 pixels vertically gives the point that the map control's hit tests
			// take.
			mousePoint.X = mousePoint.X - this.Location.X;
			mousePoint.Y = mousePoint.Y - this.Location.Y;
			mousePoint.X = mousePoint.X - europeEngulfedMapControl.Location.X;
			mousePoint.Y = mousePoint.Y - europeEngulfedMapControl.Location.Y;
			mousePoint.Y -= 29;
			

			int numGroundFormationBlocksInRegion;
			bool regionFound;
			MapInfo.RegionID regionID;
			List<Block> blockList;
			List<MapInfo.CountryID> countriesListedInProduction;
			// A new block tooltip is only built while none is open; an open one is left until a
			// mouse move closes it.
			if(blockToolTip == null)
			{
				numGroundFormationBlocksInRegion = 0;
				regionFound = false;
				regionID = MapInfo.RegionID.Albania;
				blockList = europeEngulfedMapControl.GetBlockListAtMousePoint(mousePoint, ref regionFound, ref numGroundFormationBlocksInRegion, ref regionID);
				if(blockList != null)
				{
					// A single block gets no tooltip; only stacks of two or more do.
					if(blockList.Count > 1)
					{
						// Gathers each minor country that already has queued infantry production,
						// once per country, so the tooltip can take those purchases into account.
						countriesListedInProduction = new List<MapInfo.CountryID>();
						foreach(ProductionMove pm in productionMoves)
						{
							if(!MapInfo.IsMajorPower(pm.Country) && pm.ProductionBlockType == Block.BlockType.infantry)
							{
								if(!countriesListedInProduction.Contains(pm.Country))
									countriesListedInProduction.Add(pm.Country);
							}
						}
						
						// Production tooltips receive the current WERP totals for the side being
						// built. The Allied tooltip also gets the Soviet emergency-conscription
						// value and the British and Russian production penalties.
						if(currentUIMode == UIMode.AxisProduction)
						{
							blockToolTip = new BlocksToolTip(this, blockList, regionFound, europeEngulfedMapControl.CurrentGermanWERPs, europeEngulfedMapControl.CurrentItalianWERPs, regionID, false, countriesListedInProduction, europeEngulfedGame.LastAxisMinorToReceiveFreeStep());
						}
						else if(currentUIMode == UIMode.AlliedProduction)
						{
							blockToolTip = new BlocksToolTip(this, blockList, regionFound, europeEngulfedMapControl.CurrentUKWERPs, europeEngulfedMapControl.CurrentFrenchWERPs, europeEngulfedMapControl.CurrentUSSRWERPs, europeEngulfedMapControl.CurrentUSWERPs, regionID, false, countriesListedInProduction, europeEngulfedMapControl.CurrentUSSREmergencyConscription, britishProductionPenalty, russianProductionPenalty);
						}
						else if(currentUIMode == UIMode.AlliedInitialOps || currentUIMode == UIMode.AxisInitialOps ||  currentUIMode == UIMode.AxisInitialStrat || currentUIMode == UIMode.AlliedInitialStrat || currentUIMode == UIMode.AlliedBreakthroughOpsMovement || currentUIMode == UIMode.AxisBreakthroughOpsMovement || currentUIMode == UIMode.AlliedBreakthroughStrat || currentUIMode == UIMode.AxisBreakthroughStrat || currentUIMode == UIMode.AlliedReinforceBeforeCombat || currentUIMode == UIMode.AxisReinforceBeforeCombat || currentUIMode == UIMode.AlliedRetreatBeforeCombat || currentUIMode == UIMode.AxisRetreatBeforeCombat || currentUIMode == UIMode.AxisCounterAttack || currentUIMode == UIMode.AlliedCounterAttack || currentUIMode == UIMode.AxisRedeploymentOfSovietUpFrontDefences )
						{
							// Movement, retreat, counter-attack and redeployment modes open the
							// tooltip with its extra flag set and record the transformed point for
							// GetBlockToolTipUpdatedBlockList.
							blockToolTip = new BlocksToolTip(this, blockList, regionFound, regionID, true);
							blockToolTipPoint = europeEngulfedMapControl.GetTransformedPoint(mousePoint);
						}
						else
						{
							blockToolTip = new BlocksToolTip(this, blockList, regionFound, regionID);
						}
						blockToolTip.StartPosition = FormStartPosition.Manual;
						blockToolTip.Location = Control.MousePosition;
						blockToolTip.SizeGripStyle = SizeGripStyle.Hide;
						// An owned, non-modal tool window placed at the cursor, so input keeps
						// reaching this form and the mouse-move handler can close it.
						blockToolTip.Owner = this;
						blockToolTip.FormBorderStyle = FormBorderStyle.FixedToolWindow;
						blockToolTip.Show();
					}
				}
			}

			// The game-date tooltip appears only when no block tooltip is showing, and it
			// disappears after 2000 ms.
			if(blockToolTip == null)
			{
				string gameDateInfoString = europeEngulfedMapControl.GetGameDateInfoAtPoint(mousePoint);
				if(gameDateInfoString != "")
				{
					System.Windows.Forms.ToolTip toolTip = new System.Windows.Forms.ToolTip();
					toolTip.Show(gameDateInfoString, this, mousePoint, 2000);
				}
			}

			// While an airborne assault is pending and no piece is being dragged, the cursor
			// becomes the logo only over the drop-zone region and the default everywhere else.
			if(airborneMoveInProgress != null && playingPieceBeingDragged == null)
			{
				UIRegion regionClicked = europeEngulfedMapControl.GetUIRegionClicked(mousePoint.X, mousePoint.Y);

				if(regionClicked != null)
				{
					if(regionClicked.RegionID == (uint)airborneMoveInProgress.DropZone)
					{
						IntPtr curIntPtr = airborneCursorImage.GetHicon();
						this.Cursor = new Cursor(curIntPtr);
					}
					else
						this.Cursor = Cursors.Default;
				}
				else
					this.Cursor = Cursors.Default;								
			}
		}

		private void europeEngulfedMapControl_MouseMove(object sender, MouseEventArgs e)
		{					
			// Move events that repeat the previous location are ignored, so a tooltip is not
			// closed without real movement.
			if(e.Location != lastMouseMovePoint)
			{
				TRACKMOUSEEVENT tme;

				tme = new TRACKMOUSEEVENT();
				tme.hwndTrack = ((Control) sender).Handle;
				// WinForms raises MouseHover only once per entry into a control; re-arming hover
				// tracking with a 1000 ms delay after each move makes hover fire again after the
				// mouse next rests.
				tme.dwFlags = (uint)TME_HOVER;
				tme.dwHoverTime = 1000;
				// Win32 needs cbSize set to the structure's marshalled size before the call.
				tme.cbSize = (uint) Marshal.SizeOf(tme);						

				TrackMouseEvent( ref tme );	
				
				if(blockToolTip != null)
				{
					// Pinned tooltips survive movement; unpinned ones are closed, harvested and
					// disposed.
					if(!blockToolTip.IsPinned())
					{
						blockToolTip.Close();
						if(currentUIMode == UIMode.AxisProduction || currentUIMode == UIMode.AlliedProduction)
						{
							// Each new production move is added to the shared list and queued as
							// one network message. Undo is enabled whenever the shared list is not
							// empty, even if this tooltip added nothing.
							productionMoves.AddRange(blockToolTip.NewProductionMoves);
							foreach(ProductionMove pm in blockToolTip.NewProductionMoves)
							{
								networkMessagesToSend.Enqueue(pm.GetStringForNetworkMessage());
							}
							if(productionMoves.Count > 0)
								undoToolStripButton.Enabled = true;
							if(currentUIMode == UIMode.AxisProduction)
								SetAxisRemaingWERPSAndSpecialActions();
							else
								SetAlliedRemaingWERPSAndSpecialActions();
							europeEngulfedMapControl.Invalidate();
						}
						
						blockToolTip.Dispose();
						// Clearing the reference lets the next hover build a fresh tooltip.
						blockToolTip = null;						
					}
				}
			}					
			lastMouseMovePoint = e.Location;
		}

		/// <summary>
		/// Has the shape of a Predicate&lt;GroundSupportUnit&gt;, so it can be passed to list
		/// searches to pick out units that are out of supply.
		/// </summary>
		private static bool OOSGroundSupportUnit( GroundSupportUnit GSU )
		{
			return GSU.OutOfSupply;
		}
		
		/// <summary>
		/// Drops the reference without closing or disposing the tooltip. Afterwards hover may open
		/// a new one, and mouse moves no longer close this one.
		/// </summary>
		public void ClearBlockToolTipRef()
		{
			blockToolTip = null;
		}
		#endregion		
	}
}
