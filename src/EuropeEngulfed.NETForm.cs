/*
 * Holds the form's phase-advance logic and the callbacks the game controller uses to run
 * player-facing phases through modal dialogs. DoNextPhase checks the rules for the current UIMode
 * and, only when they are met, sets the shared nextPhase flag. The supply, bombing and V-weapon
 * methods set nextPhase to false, show their dialog, then pump the message loop with
 * Application.DoEvents until the Next Phase button sets nextPhase or exit is set, reopening the
 * dialog if it was not closed with OK. Hot-seat games hide the map between players through
 * DoChangeOfPhaseForHotSeatPlay. SetAxisRemaingWERPSAndSpecialActions recomputes the Axis totals
 * the map control displays.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace EuropeEngulfed.NET
{
	partial class EuropeEngulfedNETForm : Form, IPlayer, IGameStateInfoProvider
	{
		#region Private Members
		#endregion
		#region Form Events


		#region Regular Buttons
		/// <summary>
		/// Never advances the game itself: each branch either sets nextPhase, shows a message, or
		/// returns early. Any mode not named below, apart from CombatModePassive and Normal,
		/// advances unconditionally. WaitingForNextPhase is one of these, and it is the mode the
		/// waiting loops further down rely on.
		/// </summary>
		private void DoNextPhase ()
		{
			if (currentUIMode == UIMode.AxisProduction)
			{
				#region AxisProduction
				// These counters start from the turn's starting special actions and lose one per
				// unlimited-replacement move, so the dialog gets what is left. For example, 3
				// starting German actions with one such German move pass 2.
				int germanSpecialActions = startingGermanSpecialActions;
				int italianSpecialActions = startingItalianSpecialActions;
				int germanWERPUsedInProduction = 0;
				int italianWERPUsedInProduction = 0;
				bool foundAtLeastOneMinor = false;
				// Trace for a German armor move costing 4, then a Hungarian infantry move and then
				// a Rumanian infantry move, with neither minor being
				// LastAxisMinorToReceiveFreeStep: the armor adds 4, the Hungarian step is free and
				// sets the flag, and the Rumanian step is charged to Germany.
				foreach (ProductionMove productionMove in productionMoves)
				{
					if (productionMove.Country == MapInfo.CountryID.Germany || MapInfo.IsAxisMinorPower(productionMove.Country))
					{
						// Germany pays for its own moves and for those of the Axis minors. The
						// only exception is the first infantry move of a minor other than the one
						// LastAxisMinorToReceiveFreeStep returns. That move is free, and
						// foundAtLeastOneMinor makes sure only one move per phase gets this
						// discount.
						if (productionMove.Country == europeEngulfedGame.LastAxisMinorToReceiveFreeStep() || productionMove.ProductionBlockType != Block.BlockType.infantry || foundAtLeastOneMinor || !MapInfo.IsAxisMinorPower(productionMove.Country))
							germanWERPUsedInProduction += productionMove.GetProductionMoveCost();
						else
							foundAtLeastOneMinor = true;
					}
					else if (productionMove.Country == MapInfo.CountryID.Italy)
					{
						italianWERPUsedInProduction += productionMove.GetProductionMoveCost();
					}
					// Only Germany and Italy have counters here, so an unlimited replacement by
					// any other Axis country decrements nothing.
					if (productionMove.MoveType == ProductionMove.ProductionMoveType.specialActionUnlimitedReplacement)
					{
						switch (productionMove.Country)
						{
						case MapInfo.CountryID.Germany:
							germanSpecialActions--;
							break;
						case MapInfo.CountryID.Italy:
							italianSpecialActions--;
							break;
						}
					}
				}
				// axisProduction is passed in and then replaced by frm.dialogInfo whatever button
				// closed the dialog. Edits made in the dialog are therefore kept even when the
				// phase does not advance.
				AxisProductionDialog frm = new AxisProductionDialog (
					germanInitialWERPS, germanFleetMaintenance, strategicWarfareLosses, germanWERPUsedInProduction, ItalianInitialWERPS, italianFleetMaintenance, italianWERPUsedInProduction,
					germanSpecialActions, maxGermanSpecialActions, italianSpecialActions, maxItalianSpecialActions, germanFleetBuildAvailable, italianFleetBuildAvailable,
					FlakBuildable, V1BuildAvailable, V2BuildAvailable, (int)europeEngulfedGame.GetGermanUBoatPoints (), axisProduction);
				frm.ShowDialog ();
				axisProduction = frm.dialogInfo;
				// Must run after axisProduction is replaced so the map shows totals from the new
				// production choices before it repaints.
				SetAxisRemaingWERPSAndSpecialActions ();
				europeEngulfedMapControl.Invalidate ();

				// nextPhase is set before the minor-step warning so that the warning can cancel it
				// again.
				if (frm.DialogResult == DialogResult.Yes)
				{
					nextPhase = true;
					if (axisMinorStepWarningOn)
					{
						// The warning is considered when at least one of the four minors is at war
						// and at least one of them is unconquered. These need not be the same
						// country.
						if (IsNationAtWar (MapInfo.CountryID.Bulgaria) || IsNationAtWar (MapInfo.CountryID.Hungary) || IsNationAtWar (MapInfo.CountryID.Rumania) || IsNationAtWar (MapInfo.CountryID.Finland))
						{
							if (!IsNationConquered (MapInfo.CountryID.Bulgaria) || !IsNationConquered (MapInfo.CountryID.Hungary) || !IsNationConquered (MapInfo.CountryID.Rumania) || !IsNationConquered (MapInfo.CountryID.Finland))
							{
								bool foundAxisMinorStep = false;
								foreach (ProductionMove productionMove in productionMoves)
								{
									// This condition is the reverse of the free-step test above.
									// It looks for an infantry step of a minor other than
									// LastAxisMinorToReceiveFreeStep. The warning compares against
									// the same country as the cost loop
									// does. Keep the two conditions in sync when changing either
									// one.
									if (MapInfo.IsAxisMinorPower (productionMove.Country) && productionMove.Country != europeEngulfedGame.LastAxisMinorToReceiveFreeStep() && productionMove.ProductionBlockType == Block.BlockType.infantry)
									{
										foundAxisMinorStep = true;
										break;
									}
								}
								// Any answer other than Yes clears the nextPhase set above, which
								// leaves the player in the production phase.
								if (!foundAxisMinorStep)
								{
									if (MessageBox.Show (this, "Axis Free Minor Step Not Taken, Continue?",
										"Axis Production", MessageBoxButtons.YesNo) != DialogResult.Yes)
										nextPhase = false;
								}
							}
						}
					}
				}
				#endregion
			}
			else if (currentUIMode == UIMode.AlliedProduction)
			{
				#region Allied Production
				// Each major ally has its own WERP and special-action tally. Free France moves are
				// charged to the USA tallies.
				int UKWERPUsedInProduction = 0;
				int francWERPUsedInProduction = 0;
				int USSRWERPUsedInProduction = 0;
				int USAWERPUsedInProduction = 0;
				int frenchSpecialActions = startingFrenchSpecialActions;
				int UKSpecialActions = startingUKSpecialActions;
				int USSRSpecialActions = startingUSSRSpecialActions;
				int USASpecialActions = startingUSASpecialActions;
				foreach (ProductionMove productionMove in productionMoves)
				{
					if (productionMove.Country == MapInfo.CountryID.GreatBritain)
					{
						UKWERPUsedInProduction += productionMove.GetProductionMoveCost();
						if (productionMove.MoveType == ProductionMove.ProductionMoveType.specialActionUnlimitedReplacement)
							UKSpecialActions--;
					}
					else if (productionMove.Country == MapInfo.CountryID.France)
					{
						francWERPUsedInProduction += productionMove.GetProductionMoveCost();
						if (productionMove.MoveType == ProductionMove.ProductionMoveType.specialActionUnlimitedReplacement)
							frenchSpecialActions--;
					}
					else if (productionMove.Country == MapInfo.CountryID.USSR)
					{
						USSRWERPUsedInProduction += productionMove.GetProductionMoveCost();
						if (productionMove.MoveType == ProductionMove.ProductionMoveType.specialActionUnlimitedReplacement)
							USSRSpecialActions--;
					}
					else if (productionMove.Country == MapInfo.CountryID.USA || productionMove.Country == MapInfo.CountryID.FreeFrance)
					{
						USAWERPUsedInProduction += productionMove.GetProductionMoveCost();
						if (productionMove.MoveType == ProductionMove.ProductionMoveType.specialActionUnlimitedReplacement)
							USASpecialActions--;
					}
				}
				// The argument after USAWERPUsedInProduction offers emergency conscription only
				// when the USSR is at war and unconquered, the game has not recorded it as taken,
				// the current production has not instituted it, and no conscription steps are
				// pending. The next argument tells the dialog that steps are still pending.
				AlliedProductionDialog frm = new AlliedProductionDialog (UKInitialWERPS, frenchInitialWERPS, USSRInitialWERPS, USAInitialWERPS, strategicWarfareLosses, UKFleetMaintenance, frenchFleetMaintenance, USSRFleetMaintenance,
					UKSpecialActions, frenchSpecialActions, USSRSpecialActions, maxUSSRSpecialActions, USASpecialActions, maxUSASpecialActions,
					UKFleetBuildAvailable, frenchFleetBuildAvailable, USAFleetBuildAvailable, USSRFleetBuildAvailable, FlakBuildable, ASWBuildAvailable,
					USAtWar, USSRAtWar, lendLeaseFromUSAForUK, lendLeaseFromUSAForUSSR, IsNationAtWar (MapInfo.CountryID.GreatBritain),
					maxBritishWERPsToUSSR, britishLendLeaseToUSSRHalved, alliedProduction, UKWERPUsedInProduction, francWERPUsedInProduction,
					USSRWERPUsedInProduction, USAWERPUsedInProduction, (IsNationAtWar (MapInfo.CountryID.USSR) && !IsNationConquered (MapInfo.CountryID.USSR) && !europeEngulfedGame.HasRussianEmergencyConscriptionBeenTaken() && !alliedProduction.instituteRussianEmergency && russianEmergencyConscriptionSteps == 0), (russianEmergencyConscriptionSteps > 0), ukLendLease);
				frm.ShowDialog ();
				AlliedProductionDialog.AlliedProductionDialogInfo productionInfo = frm.productionInfo;
				// This comparison must run before alliedProduction is overwritten below. Only a
				// change from not instituted to instituted starts the step counter, so reopening
				// the dialog with conscription already chosen does not reset it.
				if (productionInfo.instituteRussianEmergency && !alliedProduction.instituteRussianEmergency)
				{
					russianEmergencyConscriptionSteps = ProductionMove.RUSSIAN_EMERGENCYCONSCRIPTION_TURN1;
				}
				alliedProduction = frm.productionInfo;
				SetAlliedRemaingWERPSAndSpecialActions ();
				europeEngulfedMapControl.Invalidate ();

				// Counts russianEliteInfantryReinforcement moves. Fewer than 4 triggers a warning,
				// and answering No returns before nextPhase is set, although alliedProduction has
				// already been saved. Answering Yes still needs the dialog to have returned Yes
				// below.
				if (russianEliteInfantryReinforcements)
				{
					int elitesDone = 0;
					foreach (ProductionMove productionMove in productionMoves)
					{
						if (productionMove.MoveType == ProductionMove.ProductionMoveType.russianEliteInfantryReinforcement)
							elitesDone++;

					}
					if (elitesDone < 4)
						if (MessageBox.Show (this, "Not All Russian Elite Reinforcements Taken, Continue?",
							"Jan/Feb 42 Russian Elite Infantry Reinforcements", MessageBoxButtons.YesNo) == DialogResult.No)
							return;
				}


				if (frm.DialogResult == DialogResult.Yes)
					nextPhase = true;
				#endregion
			}
			else if (currentUIMode == UIMode.DeployMode)
			{
				// Every piece in playingPiecesToDeploy must be placed before deployment ends.
				if (playingPiecesToDeploy.Count > 0)
				{
					MessageBox.Show ("There are still units to deploy");
				}
				else
					nextPhase = true;
			}
			else if (currentUIMode == UIMode.AxisInitialOps ||
				currentUIMode == UIMode.AlliedInitialOps ||
				currentUIMode == UIMode.AlliedBreakthroughOpsMovement ||
				currentUIMode == UIMode.AxisBreakthroughOpsMovement)
			{
				// An unfinished sea move must be discarded before the phase can end. Answering No
				// returns and keeps the move.
				if (seaMoveInProgress != null)
				{
					if (MessageBox.Show ("Discard current Sea Move?", "Sea Move In Progress",
						MessageBoxButtons.YesNo) == DialogResult.Yes)
						seaMoveInProgress = null;
					else
						return;
				}
				String errorMessage = "";
				// This check runs only in AlliedInitialOps. Its failure is shown as a fading rules
				// message on the map rather than a dialog, and the phase does not advance.
				if (currentUIMode == UIMode.AlliedInitialOps && !OperationalMove.CheckRussianRequirementToOccupyRegionsAfterBrestLitovskTreaty (this, ref errorMessage, MapInfo.RegionID.Albania, false))
					europeEngulfedMapControl.AddFadingMessage (errorMessage, MapControl.fadingMessageType.rules);
				else
					nextPhase = true;
			}
			else if (currentUIMode == UIMode.AxisInitialCombatPhase ||
				currentUIMode == UIMode.AlliedInitialCombatPhase)
			{
				// Walks every RegionID value and keeps the land regions where IsNewBattle is true,
				// that is, battles not yet resolved.
				List<MapInfo.RegionID> remainingBattles = new List<MapInfo.RegionID> ();
				foreach (MapInfo.RegionID regionID in Enum.GetValues (typeof (MapInfo.RegionID)))
				{
					if (MapInfo.IsLandRegion (regionID))
					{
						if (IsNewBattle (regionID))
							remainingBattles.Add (regionID);
					}
				}
				if (remainingBattles.Count > 0)
				{
					String outputString = "";
					foreach (MapInfo.RegionID regionID in remainingBattles)
					{
						// Each unresolved region name goes on its own line of the message.
						outputString += "\n" + Enum.GetName (regionID.GetType (), regionID);
					}
					MessageBox.Show ("These remaining battles must be fought:" + outputString, 
						"Combat Phase", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
				else
					nextPhase = true;
			}
			else if (currentUIMode == UIMode.AxisRetreatBeforeCombat ||
				currentUIMode == UIMode.AlliedRetreatBeforeCombat)
			{
				// This initial value is never displayed: the message appears only when allChosen
				// is false, and every place that clears allChosen also sets offendingCountry.
				MapInfo.CountryID offendingCountry = MapInfo.CountryID.BalticStates;
				bool allChosen = true;
				// The phasing side's blocks and GSUs still standing in retreatBattleRegion.
				List<Block> blocks = (currentUIMode == UIMode.AxisRetreatBeforeCombat) ? GetRegionsAxisBlockList (retreatBattleRegion) : GetRegionsAlliedBlockList (retreatBattleRegion);
				List<GroundSupportUnit> GSUs = (currentUIMode == UIMode.AxisRetreatBeforeCombat) ? GetRegionsAxisGSUList (retreatBattleRegion) : GetRegionsAlliedGSUList (retreatBattleRegion);
				foreach (Block block in blocks)
				{
					// listOfSAsToSpendForRetreats holds support countries. A unit whose
					// GetEquivalentSupportCountry is in the list is still in the region, which
					// blocks the phase. The break stops at the first such unit.
					foreach (MapInfo.CountryID supportCountry in listOfSAsToSpendForRetreats)
					{
						if (MapInfo.GetEquivalentSupportCountry (block.CountryOwner) == supportCountry)
						{
							allChosen = false;
							offendingCountry = block.CountryOwner;
							break;
						}
					}
					if (!allChosen)
					{
						break;
					}
				}
				// GSUs are checked in the same way. If a block already failed, this loop stops
				// after its first GSU, whose owner replaces the block's owner in the message only
				// if that GSU also matches.
				foreach (GroundSupportUnit GSU in GSUs)
				{
					foreach (MapInfo.CountryID supportCountry in listOfSAsToSpendForRetreats)
					{
						if (MapInfo.GetEquivalentSupportCountry (GSU.CountryOwner) == supportCountry)
						{
							allChosen = false;
							offendingCountry = GSU.CountryOwner;
							break;
						}
					}
					if (!allChosen)
					{
						break;
					}
				}
				if (!allChosen)
				{
					MessageBox.Show ("All units from " + Enum.GetName (offendingCountry.GetType(), offendingCountry) + " must be removed from the battle region in " + Enum.GetName (retreatBattleRegion.GetType (), retreatBattleRegion), "Combat Phase", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
				else
					nextPhase = true;
			}
			else if (currentUIMode == UIMode.AxisReinforceBeforeCombat ||
				currentUIMode == UIMode.AlliedReinforceBeforeCombat)
			{
				// Reinforcement is optional, so this phase always advances.
				nextPhase = true;
			}
			else if (currentUIMode == UIMode.AlliedCounterAttack ||
				currentUIMode == UIMode.AxisCounterAttack)
			{
				nextPhase = true;
			}
			else if (currentUIMode == UIMode.AxisBreakthroughCombat ||
				currentUIMode == UIMode.AlliedBreakthroughCombat)
			{
				// breakThroughCombatMove stays null until a breakthrough battle has been fought,
				// so a phase with no battle cannot end.
				if (breakThroughCombatMove != null)
					nextPhase = true;
				else
					MessageBox.Show ("At least one battle must fought in the breakthrough combat phase", 
						"Breakthrough Combat Phase", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			else if (currentUIMode == UIMode.AlliedInitialStrat)
			{
				// When the Soviet requirement is unmet, the player can still continue after
				// confirming. Any other answer keeps the phase.
				if (ShouldWarnAboutRussianUpFrontDefenseRequirement ())
				{
					if (MessageBox.Show (this, "Soviet Up Front Defense Requirement not met. Axis Player will be given the opportunity to redeploy soviet units, Continue?", 
						"Soviet Up Front Defenses", MessageBoxButtons.YesNo) == DialogResult.Yes)
						nextPhase = true;
				}
				else
					nextPhase = true;

			}
			else if (currentUIMode != UIMode.CombatModePassive && currentUIMode != UIMode.Normal)
				nextPhase = true;
		}

		/// <summary>
		/// The button only delegates. The waiting loops detect the click through the nextPhase flag
		/// that DoNextPhase sets.
		/// </summary>
		private void nextPhaseButton_Click ( object sender, EventArgs e )
		{
			DoNextPhase ();
		}
		#endregion

		#endregion

		#region Form Private Methods
		/// <summary>
		/// The block that blanks the map and shows the transition dialog runs only when the active
		/// player changes. In hot seat, the map is hidden and repainted first so the previous
		/// player's view is not visible behind the dialog. The tail always runs, revealing the map
		/// filtered for player and updating the status label.
		/// </summary>
		private void DoChangeOfPhaseForHotSeatPlay (GameController.playerType player, String toolstripLabel)
		{
			if (currentPlayer != player)
			{
				currentPlayer = player;
				{
					if (hotSeat)
						europeEngulfedMapControl.HideMap = true;

					europeEngulfedMapControl.Invalidate ();

					// Display a transition Dialog
					if (hotSeatTransitionDialogOn && hotSeat)
					{
						PhaseChangeDialog transitionDialog = new PhaseChangeDialog (player, GetCurrentGameDate(), GetCurrentGamePhase(), europeEngulfedGame.GetCurrentGameSubPhase());
						transitionDialog.ShowDialog (this);
					}
				}
			}
			HideMapAccordingToPlayer (player);
			europeEngulfedMapControl.CalculatingSupply = false;
			europeEngulfedMapControl.HideMap = false;
			// toolstripLabel is appended without a separator, so callers that want a gap pass a
			// leading space, as the V-weapon methods do.
			this.toolStripCurrentStatusLabel.Text = GameTurn.GameDateToString (GetCurrentGameDate()) + " " + GameTurn.GameSubPhaseToString (europeEngulfedGame.GetCurrentGameSubPhase()) + toolstripLabel;
			europeEngulfedMapControl.Invalidate ();
		}

		// Should only be called if we're not in a hotseat game
		public bool InformPlayerOfChangeOfPhase (GameController.playerType player, GameTurn.GameDate gameDate, GameTurn.GameSubPhase gameSubPhase, GameState gameStateToUpdate)
		{
			// In hot seat this does nothing and returns true. Otherwise it queues a message naming
			// the side opposite to player, since networkMessagesToDisplay is only enqueued here.
			if (!hotSeat)
			{
				String network_messageToDisplay = (player == GameController.playerType.AlliedPlayer) ? "Axis Player" : "Allied Player";
				network_messageToDisplay += " is now playing through their ";
				network_messageToDisplay += GameTurn.GameSubPhaseToString (gameSubPhase);
				networkMessagesToDisplay.Enqueue (network_messageToDisplay);

				// Only a remote controller receives gameStateToUpdate. For other controllers the
				// state argument is ignored.
				if (europeEngulfedGame is RemoteGameController)
				{
					((RemoteGameController) europeEngulfedGame).MergeUpdatedGameState (gameStateToUpdate);
				}

				this.toolStripCurrentStatusLabel.Text = GameTurn.GameDateToString (GetCurrentGameDate()) + " " + GameTurn.GameSubPhaseToString (gameSubPhase);

				HideMapAccordingToPlayer (player);

				currentPlayer = player;
				europeEngulfedMapControl.HideMap = false;
				
				europeEngulfedMapControl.CalculatingSupply = false;
			}
			return true;
		}

		// Should only be called if we're not in a Hotseat game
		public void DisplayCalculatingSupply (GameController.playerType player)
		{
			// Clearing this flag lets the next DisplayWeatherDetermination show its dialog.
			// DoEvents lets the invalidated map repaint with the calculating-supply display before
			// this method returns.
			weatherDeterminationPhaseDisplayed = false;
			europeEngulfedMapControl.HideMap = false;
			HideMapAccordingToPlayer (player);
			europeEngulfedMapControl.CalculatingSupply = true;
			europeEngulfedMapControl.Invalidate ();
			Application.DoEvents ();
		}

		// Should only be called if we're not in a Hotseat game
		public bool DisplayWeatherDetermination (GameController.playerType player, GameState.Weather southernWeather, GameState.Weather westernWeather, GameState.Weather easternWeather, MapInfo.gameDateWeatherType weatherType, uint axisDieRoll, uint alliedDieRoll)
		{
			// Shows the weather dialog at most once between calls to DisplayCalculatingSupply, and
			// returns true either way.
			if (!weatherDeterminationPhaseDisplayed)
			{
				weatherDeterminationPhaseDisplayed = true;
				WeatherDeterminationDialog weatherDialog = new WeatherDeterminationDialog (europeEngulfedGame.GetCurrentGameDate(), southernWeather, westernWeather, easternWeather, weatherType, axisDieRoll, alliedDieRoll);
				weatherDialog.ShowDialog ();
				europeEngulfedMapControl.HideMap = false;
				HideMapAccordingToPlayer (player);
				europeEngulfedMapControl.Invalidate ();
			}
			return true;
		}

		// Send over the SupplySolutions for the respective player
		public List<SupplySelectionMove> DoSupplySelection (GameController.playerType player, bool finalSupply, Dictionary<MapInfo.RegionID, Dictionary<MapInfo.CountryID, List<GameController.SeaSupplySolution>>> regionsCountryOOSorUSingSeaToReturn, Dictionary<MapInfo.RegionID, int> seaSupplyPoints)
		{
			// The dialog receives the current special-action count of each country on player's
			// side only: two for Axis and four for Allied.
			DoChangeOfPhaseForHotSeatPlay (player, "Supply Selection");
			undoToolStripButton.Enabled = false;
			// Normal makes DoNextPhase ignore the button while the dialog is set up.
			// WaitingForNextPhase, set after the first ShowDialog, falls to the final branch of
			// DoNextPhase, which sets nextPhase.
			currentUIMode = UIMode.Normal;
			List<SupplySelectionMove> listOfMoves = new List<SupplySelectionMove> ();
			Dictionary<MapInfo.CountryID, int> SAsForCountry = new Dictionary<MapInfo.CountryID, int> ();
			if (player == GameController.playerType.AxisPlayer)
			{
				SAsForCountry.Add (MapInfo.CountryID.Italy, GetNumSpecialActions (MapInfo.CountryID.Italy));
				SAsForCountry.Add (MapInfo.CountryID.Germany, GetNumSpecialActions (MapInfo.CountryID.Germany));
			}
			else
			{
				SAsForCountry.Add (MapInfo.CountryID.France, GetNumSpecialActions (MapInfo.CountryID.France));
				SAsForCountry.Add (MapInfo.CountryID.GreatBritain, GetNumSpecialActions (MapInfo.CountryID.GreatBritain));
				SAsForCountry.Add (MapInfo.CountryID.USSR, GetNumSpecialActions (MapInfo.CountryID.USSR));
				SAsForCountry.Add (MapInfo.CountryID.USA, GetNumSpecialActions (MapInfo.CountryID.USA));
			}
			// Create a SupplySelectionDialog to determine the supply plan
			SupplySelectionDialog dlg = new SupplySelectionDialog (listOfMoves, europeEngulfedGame, finalSupply, regionsCountryOOSorUSingSeaToReturn, seaSupplyPoints, SAsForCountry);
			dlg.ShowDialog ();
			currentUIMode = UIMode.WaitingForNextPhase;
			// Until the dialog closes with OK, nextPhase is cleared so that a stale true cannot
			// skip the wait. The loop then pumps UI messages until the button sets nextPhase or
			// exit is set, and reopens the dialog. The same listOfMoves instance handed to the
			// dialog is the one returned.
			while (dlg.DialogResult != DialogResult.OK)
			{
				nextPhase = false;
				// wait for next Phase to be activated
				while (!nextPhase && !exit)
				{
					Application.DoEvents ();
				}
				// On exit the list is returned as it stands rather than waiting for OK.
				if (exit)
					return listOfMoves;
				// Reopen the dialog if the user clicked next too early
				dlg.ShowDialog ();
			}
			return listOfMoves;
		}

		// Used by Allied and Axis Strategic Bombing Warfare Phase
		public List<StratWarfareMove> DoStrategicBombingWarfare (GameController.playerType player, uint originalWesternAlliedBombers, uint originalWesternAlliedFighters, uint WesternAlliedFlak, uint originalGermanBombers, uint originalGermanFighters, uint GermanFlak, uint targetedWERPProduction, GameState.Weather currentWesternWeather, GameTurn.GameDate currentGameDate, GameTurn.GamePhase currentGamePhase, bool upgradedEscorts, bool upgradeBombers)
		{
			DoChangeOfPhaseForHotSeatPlay (player, "Strategic Bombing");
			StrategicBombingWarfareDialog dlg = new StrategicBombingWarfareDialog (player, europeEngulfedGame, originalWesternAlliedBombers, originalWesternAlliedFighters, WesternAlliedFlak, originalGermanBombers, originalGermanFighters, GermanFlak, targetedWERPProduction, currentWesternWeather, currentGameDate, currentGamePhase, upgradedEscorts, upgradeBombers, europeEngulfedGame.LastTurnOperationOverlordLaunched(), random);
			dlg.ShowDialog ();
			undoToolStripButton.Enabled = false;
			// Same wait-and-reopen loop as DoSupplySelection. On exit an empty list is returned
			// instead of the dialog's moves.
			while (dlg.DialogResult != DialogResult.OK)
			{
				nextPhase = false;
				currentUIMode = UIMode.WaitingForNextPhase;
				// wait for next Phase to be activated
				while (!nextPhase && !exit)
				{
					Application.DoEvents ();
				}
				if (exit)
					break;
				// Reopen the dialog if the user clicked next too early
				dlg.ShowDialog ();
			}
			if (!exit)
			{
				return dlg.GetListOfMoves ();
			}
			return new List<StratWarfareMove>();
		}

		// Used by Allied and Axis Strategic Bombing Warfare Reporting
		public bool ReportStrategicBombingWarfare (GameController.playerType player, uint originalWesternAlliedBombers, uint originalWesternAlliedFighters, uint WesternAlliedFlak, uint originalGermanBombers, uint originalGermanFighters, uint GermanFlak, uint targetedWERPProduction, GameState.Weather currentWesternWeather, GameTurn.GameDate currentGameDate, GameTurn.GamePhase currentGamePhase, bool upgradedEscorts, bool upgradeBombers, bool operationOverlord,
			int numEscortsShotDown, int numInterceptorsShotDownByEscorts, int numInterceptorsShotDownByBombers, int numBombersShotDownByInterceptors, int numBombersShotDownByFlak, int numStrategicBombHits)
		{
			// In non-hot-seat games the results dialog is built for the player opposite to player.
			// Both branches return true.
			if (!hotSeat)
			{
				europeEngulfedMapControl.CalculatingSupply = false;
				undoToolStripButton.Enabled = false;
				currentUIMode = UIMode.WaitingForNextPhase;
				StrategicBombingWarfareDialog dlg = new StrategicBombingWarfareDialog (
					GameController.GetOppositePlayer (player), europeEngulfedGame, originalWesternAlliedBombers, originalWesternAlliedFighters, WesternAlliedFlak,
					originalGermanBombers, originalGermanFighters, GermanFlak, targetedWERPProduction, currentWesternWeather,
					currentGameDate, currentGamePhase, upgradedEscorts, upgradeBombers, operationOverlord,
					numEscortsShotDown, numInterceptorsShotDownByEscorts, numInterceptorsShotDownByBombers,
					numBombersShotDownByInterceptors, numBombersShotDownByFlak, numStrategicBombHits);
				dlg.ShowDialog ();
				return true;
			}
			else
				return true;
		}

		public StratWarfareMove DoStrategicUBoatWarfare (int numGermanUBoats, int numBritishASWLevel, int UKWERPProduction)
		{
			// There is no wait loop here: the move is built from the dialog's UBoatLosses and
			// WERPLosses however the dialog was closed.
			europeEngulfedMapControl.CalculatingSupply = false;
			if (hotSeat)
				europeEngulfedMapControl.HideMap = true;
			europeEngulfedMapControl.Invalidate ();
			this.toolStripCurrentStatusLabel.Text = GameTurn.GameDateToString (GetCurrentGameDate()) + " U-BOAT WARFARE";
			StrategicUBoatWarfareDialog dlg = new StrategicUBoatWarfareDialog (numGermanUBoats, numBritishASWLevel, UKWERPProduction, random);
			dlg.ShowDialog ();
			StratWarfareMove move = StratWarfareMove.CreateNewSubWarfareResultsMove (europeEngulfedGame.GetCurrentGameDate(), numGermanUBoats, dlg.UBoatLosses, dlg.WERPLosses);
			return move;
		}

		public bool ReportStrategicUBoatWarfare (int numGermanUBoats, int numBritishASWLevel, int UKWERPProduction,int numASWHits, int numWERPHits)
		{
			// Shows the U-boat results only in non-hot-seat games. It returns true in both cases.
			if (!hotSeat)
			{
				europeEngulfedMapControl.Invalidate ();
				this.toolStripCurrentStatusLabel.Text = GameTurn.GameDateToString (GetCurrentGameDate()) + " U-BOAT WARFARE";
				StrategicUBoatWarfareDialog dlg = new StrategicUBoatWarfareDialog (numGermanUBoats, numBritishASWLevel, UKWERPProduction, numASWHits, numWERPHits);
				dlg.ShowDialog ();
			}
			return true;
		}

		/// <summary>
		/// Runs as the Axis player with the same wait-and-reopen loop. A result move is added only
		/// for weapon types with a nonzero count, so 2 V1s and 0 V2s give one move.
		/// </summary>
		public List<StratWarfareMove> DoStrategicVWeaponWarfare (int numV1s, int numV2s, int numFigthers, int flakLevel, int WERPs)
		{
			DoChangeOfPhaseForHotSeatPlay (GameController.playerType.AxisPlayer, " V-WEAPON WARFARE");
			undoToolStripButton.Enabled = false;
			List<StratWarfareMove> listOfMoves = new List<StratWarfareMove>();
			VWeaponStrategicWarfareDialog dlg = new VWeaponStrategicWarfareDialog (numV1s, numV2s, numFigthers, flakLevel, WERPs, random);
			dlg.ShowDialog ();
			while (dlg.DialogResult != DialogResult.OK)
			{
				nextPhase = false;
				currentUIMode = UIMode.WaitingForNextPhase;
				while (!nextPhase && !exit)
				{
					Application.DoEvents ();
				}
				if (exit)
					return listOfMoves;
				// Reopen the dialog if the user clicked next too early
				dlg.ShowDialog ();
			}
			if (numV1s > 0)
			{
				listOfMoves.Add (StratWarfareMove.CreateNewV1RocketResultsMove (europeEngulfedGame.GetCurrentGameDate(), dlg.V1sLaunched, dlg.V1sDestroyed, dlg.V1WERPHits, dlg.NumV1sShotDownByFlak, dlg.NumV1sShotDownByFighters));
			}
			if (numV2s > 0)
			{
				listOfMoves.Add (StratWarfareMove.CreateNewV2RocketResultsMove (europeEngulfedGame.GetCurrentGameDate(), dlg.V2sLaunched, dlg.V2sDestroyed, dlg.V2WERPHits));
			}
			return listOfMoves;
		}

		/// <summary>
		/// The Allied player sees the V-weapon results in the same wait-and-reopen loop, and the
		/// method always returns true.
		/// </summary>
		public bool ReportStrategicVWeaponWarfare (int numV1s, int numV2s, int numFigthers, int flakLevel, int WERPs, int numV1sLaunched, int numV2sLaunched, int NumV1sShotDownByFighters, int NumV1sShotDownByFlak, int numWERPsShotDownByV1s, int numWERPsShotDownByV2s)
		{
			DoChangeOfPhaseForHotSeatPlay (GameController.playerType.AlliedPlayer, " V-WEAPON WARFARE");
			undoToolStripButton.Enabled = false;
			VWeaponStrategicWarfareDialog dlg = new VWeaponStrategicWarfareDialog (numV1s, numV2s, numFigthers, flakLevel, WERPs, numV1sLaunched, numV2sLaunched, 
				NumV1sShotDownByFighters, NumV1sShotDownByFlak, numWERPsShotDownByV1s, numWERPsShotDownByV2s);
			dlg.ShowDialog ();
			while (dlg.DialogResult != DialogResult.OK)
			{
				nextPhase = false;
				currentUIMode = UIMode.WaitingForNextPhase;
				while (!nextPhase && !exit)
				{
					Application.DoEvents ();
				}
				if (exit)
					return true;
				// Reopen the dialog if the user clicked next too early
				dlg.ShowDialog ();
			}
			return true;
		}
		#endregion

		#region Non-Event Methods
		/// <summary>
		/// German WERPs subtract 5 per bomber, 3 per fighter, 10 per fleet or flak build, 5 per
		/// special action, the Italian loan, U-boats, V1/2 by integer division and V2. For example,
		/// 120 initial WERPs with 2 bombers, 1 fighter, a fleet build and 3 V1s give 120-10-3-10-1
		/// = 96 before the remaining terms. The loan is subtracted from Germany and added to Italy.
		/// </summary>
		void SetAxisRemaingWERPSAndSpecialActions ()
		{
			bool foundFreeAxisMinor = false;
			int remainingGermanSpecialActions = startingGermanSpecialActions + axisProduction.germanSpecialActions;
			int remainingItalianSpecialActions = startingItalianSpecialActions + axisProduction.italianSpecialActions;
			int remainingGermanWERPS = 
				germanInitialWERPS - (axisProduction.bombers * 5) - (axisProduction.fighters * 3) - (axisProduction.germanFleetBuild ? 10 : 0) - 
				(axisProduction.germanSpecialActions * 5) - axisProduction.italyLoan - axisProduction.UBoats - (axisProduction.V1 / 2) - axisProduction.V2 - strategicWarfareLosses -
				germanFleetMaintenance - (axisProduction.germanFlakBuild ? 10 : 0);
			int remainingItalianWERPS = 
				ItalianInitialWERPS - (axisProduction.italianFleetBuild ? 10 : 0) - (axisProduction.italianSpecialActions * 5) + axisProduction.italyLoan - italianFleetMaintenance;

			foreach (ProductionMove productionMove in productionMoves)
			{
				if (productionMove.Country == MapInfo.CountryID.Italy)
				{
					if (productionMove.MoveType == ProductionMove.ProductionMoveType.specialActionUnlimitedReplacement)
						remainingItalianSpecialActions--;
					remainingItalianWERPS -= productionMove.GetProductionMoveCost();
				}
				else if (productionMove.Country == MapInfo.CountryID.Germany || MapInfo.IsAxisMinorPower(productionMove.Country))
				{
					// The first infantry move of a qualifying minor is free: it is charged neither
					// WERPs nor a special action. Each later move falls into the else branch.
					if (MapInfo.IsAxisMinorPower (productionMove.Country) && productionMove.Country != europeEngulfedGame.LastAxisMinorToReceiveFreeStep() && productionMove.ProductionBlockType == Block.BlockType.infantry && !foundFreeAxisMinor)
					{
						foundFreeAxisMinor = true;
					}
					else
					{
						if (productionMove.MoveType == ProductionMove.ProductionMoveType.specialActionUnlimitedReplacement)
							remainingGermanSpecialActions--;
						remainingGermanWERPS -= productionMove.GetProductionMoveCost();
					}
				}
			}

			// Only the map control's values are set here. Repainting is left to the caller, as
			// DoNextPhase does by invalidating afterwards.
			europeEngulfedMapControl.CurrentGermanWERPs = remainingGermanWERPS;
			europeEngulfedMapControl.CurrentItalianWERPs = remainingItalianWERPS;
			europeEngulfedMapControl.CurrentGermanSA = remainingGermanSpecialActions;
			europeEngulfedMapControl.CurrentItalianSA = remainingItalianSpecialActions;
		}
		#endregion


	}
}
