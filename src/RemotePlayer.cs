#region Using
using System;
using System.Collections.Generic;
using System.Windows.Forms;
#endregion
namespace EuropeEngulfed.NET
{
    /// <summary>
    /// Stands in for a player on the other end of a TCP connection. Each decision method packs its
    /// arguments into a server message and hands it to the shared TCPServer. It then blocks in
    /// WaitForRemoteResponse until the matching client reply arrives, and unpacks that reply's
    /// typed payload. The notification methods (DisplayCalculatingSupply, InformPlayerOfConquest,
    /// InformPlayer, InformPlayerOfVictory) only queue a message and return at once. Every waiting
    /// method reads the single ClientMessageReceived property after its own wait, so requests are
    /// made one after another on the calling thread.
    /// </summary>
    class RemotePlayer : IPlayer
    {
        /// <summary>
        /// The connection shared by every method. It takes each outgoing request through
        /// SetServerMessageToSend, reports through ClientResponded whether the awaited reply has
        /// come, and exposes that reply as ClientMessageReceived. It stays null until the
        /// constructor assigns it.
        /// </summary>
        TCPServer tcpServer = null;
        /// <summary>
        /// The player type handed in at construction. It is stored next to the connection.
        /// </summary>
        GameController.playerType remotePlayerType;

        /// <summary>
        /// Only stores the connection and the player type. Nothing is sent here, so the connection
        /// is first used by whichever IPlayer method the game calls first.
        /// </summary>
        public RemotePlayer(TCPServer tcpServer, GameController.playerType remotePlayerType)
        {
            this.remotePlayerType = remotePlayerType;
            this.tcpServer = tcpServer;
        }

        #region UI Control Helper methods
        /// <summary>
        /// Turns the reply type the host is waiting for into a status phrase for the main form's
        /// tool strip. Ten reply types have their own phrase, and any other value falls to the
        /// default. For example, MovesReturn gives "Waiting for Player to complete moves", and an
        /// unlisted value gives "Waiting For Remote Player".
        /// </summary>
        private string GetWindowTitleStringAccordingToClientMessage(TCPServer.ServerRequestMessage expectedServerMessage)
        {
            // Switches on the expected reply rather than the request sent, because
            // WaitForRemoteResponse passes in the ServerMessageExpected of the outgoing message.
            // Several requests that share a reply type, such as the various move requests
            // returning MovesReturn, therefore show the same phrase.
            switch (expectedServerMessage)
            { 
                case TCPServer.ServerRequestMessage.AskForBreakThroughOptionReturn:
                    return "Waiting for Player Breakthrough Option";
                case TCPServer.ServerRequestMessage.AskForDefenderOptionsReturn:
                    return "Waiting for Defender Combat Options";
                case TCPServer.ServerRequestMessage.AskForGSUCombatCasualtiesReturn:
                    return "Waiting for GSU Combat Casualties";
                case TCPServer.ServerRequestMessage.AssignLossesReturn:
                    return "Waiting for Player to Assign losses";
                case TCPServer.ServerRequestMessage.CounterAttackReturn:
                    return "Waiting for CounterAttack Option";
                case TCPServer.ServerRequestMessage.DoDefenderCombatReturn:
                    return "Waiting for Defender to Complete Combat";
                case TCPServer.ServerRequestMessage.DoStrategicUBoatWarfareReturn:
                    return "Waiting for U-boat Warfare To Complete";
                case TCPServer.ServerRequestMessage.MovesReturn:
                    return "Waiting for Player to complete moves";
                case TCPServer.ServerRequestMessage.ProductionMovesReturn:
                    return "Waiting for Player to complete Production Moves";
                case TCPServer.ServerRequestMessage.StratWarfareReturn:
                    return "Waiting for Player to choose Strat Warfare Options";
                // Reached by every expected reply not listed above, so a newly added reply type
                // still shows a generic phrase instead of failing.
                default:
                    return "Waiting For Remote Player";
            }
        }
        #endregion

        #region Private Helper Methods
        /// <summary>
        /// Blocks the calling method until the client has sent the expected reply type, while
        /// keeping the Windows Forms UI running. It saves the tool strip text and switches the form
        /// into waiting mode with ToggleUIMode(true). It then appends a status phrase and polls,
        /// and afterwards restores the text and turns waiting mode off again.
        /// </summary>
        private void WaitForRemoteResponse(TCPServer.ServerRequestMessage clientMessageExpected)
        {
            // Saved before it is overwritten so the exact earlier text can be put back once the
            // reply arrives. For example, a strip reading "Turn 3" shows "Turn 3 - Waiting for
            // Player to complete moves" during a MovesReturn wait and "Turn 3" again afterward.
            string currentTitleBarText = EuropeEngulfedNETForm.MainForm.ToolStripText;
            EuropeEngulfedNETForm.MainForm.ToggleUIMode(true);
            EuropeEngulfedNETForm.MainForm.ToolStripText = currentTitleBarText + " - " + this.GetWindowTitleStringAccordingToClientMessage(clientMessageExpected);
            // Control leaves this loop only when ClientResponded returns true for this expected
            // reply type. The 50 ms sleep keeps the poll from spinning the CPU. DoEvents pumps
            // pending window messages so the form keeps repainting and responding while the host
            // waits. Those messages can also run other event handlers inside this wait.
            while(!tcpServer.ClientResponded(clientMessageExpected))
            {
                System.Threading.Thread.Sleep(50);
                System.Windows.Forms.Application.DoEvents();
            }
            // Restores the saved text before leaving waiting mode, reversing the two steps taken
            // at the start.
            EuropeEngulfedNETForm.MainForm.ToolStripText = currentTitleBarText;
            EuropeEngulfedNETForm.MainForm.ToggleUIMode(false);
        }
        #endregion

        /// <summary>
        /// Sends the new date, sub-phase and game state to the remote side, waits, and returns the
        /// bool the client sent back. Any other reply type throws InvalidOperationException, the
        /// same rule every waiting method below follows for its own reply type.
        /// </summary>
        public bool InformPlayerOfChangeOfPhase(GameController.playerType player, GameTurn.GameDate gameDate, GameTurn.GameSubPhase gameSubPhase, GameState gameStateToUpdate)
        {
            ServerMessage serverMessageToSend = new ServerMessageInformPlayerOfChangeOfPhase(player, gameDate, gameSubPhase, gameStateToUpdate);
            // The request must be set before waiting, because the wait is keyed to this message's
            // ServerMessageExpected and the reply is read from the same connection afterward.
            tcpServer.SetServerMessageToSend(serverMessageToSend);
            this.WaitForRemoteResponse(serverMessageToSend.ServerMessageExpected);
            // The reply is read only after the wait returns. The `is` test comes first because
            // `as` alone would yield null for a wrong reply type, and reading returnValue from
            // null would throw NullReferenceException instead of the clearer
            // InvalidOperationException.
            if (tcpServer.ClientMessageReceived is ClientMessageBoolReturn)
                return (tcpServer.ClientMessageReceived as ClientMessageBoolReturn).returnValue;
            else
                throw new InvalidOperationException();
        }

        /// <summary>
        /// Sends the weather for the southern, western and eastern fronts, the weather type and
        /// both die rolls so the remote side can show them. Returns the client's bool
        /// acknowledgment.
        /// </summary>
        public bool DisplayWeatherDetermination(GameController.playerType player, GameState.Weather southernWeather, GameState.Weather westernWeather, GameState.Weather easternWeather, MapInfo.gameDateWeatherType weatherType, uint axisDieRoll, uint alliedDieRoll)
        {
            ServerMessage serverMessageToSend = new DisplayWeather(player, southernWeather, westernWeather, easternWeather, weatherType, axisDieRoll, alliedDieRoll);
            tcpServer.SetServerMessageToSend(serverMessageToSend);
            this.WaitForRemoteResponse(serverMessageToSend.ServerMessageExpected);
            if (tcpServer.ClientMessageReceived is ClientMessageBoolReturn)
                return (tcpServer.ClientMessageReceived as ClientMessageBoolReturn).returnValue;
            else
                throw new InvalidOperationException();
        }

        /// <summary>
        /// Queues the message and returns without calling WaitForRemoteResponse. No reply is read,
        /// no UI waiting mode is set and nothing is returned.
        /// </summary>
        public void DisplayCalculatingSupply(GameController.playerType player)
        {
            tcpServer.SetServerMessageToSend(new ServerMessageDisplayCalculatingSupply(player));
        }

        /// <summary>
        /// Sends every input of a strategic bombing round, including air and flak strengths,
        /// targeted production, weather, date, phase and the two upgrade flags. The client answers
        /// with ClientMessageDoStrategicBombingWarfareReturn, and its stratWarfareMoves list is
        /// handed back as the result.
        /// </summary>
        public List<StratWarfareMove> DoStrategicBombingWarfare(GameController.playerType player, uint originalWesternAlliedBombers, uint originalWesternAlliedFighters, uint WesternAlliedFlak, uint originalGermanBombers, uint originalGermanFighters, uint GermanFlak, uint targetedWERPProduction, GameState.Weather currentWesternWeather, GameTurn.GameDate currentGameDate, GameTurn.GamePhase currentGamePhase, bool upgradedEscorts, bool upgradeBombers)
        {
            ServerMessage serverMessageToSend = new ServerMessageDoStrategicBombingWarfare(player, originalWesternAlliedBombers, originalWesternAlliedFighters, WesternAlliedFlak, originalGermanBombers, originalGermanFighters, GermanFlak, targetedWERPProduction, currentWesternWeather, currentGameDate, currentGamePhase, upgradedEscorts, upgradeBombers);
            tcpServer.SetServerMessageToSend(serverMessageToSend);
            this.WaitForRemoteResponse(serverMessageToSend.ServerMessageExpected);
            if(tcpServer.ClientMessageReceived is ClientMessageDoStrategicBombingWarfareReturn)
                return (tcpServer.ClientMessageReceived as ClientMessageDoStrategicBombingWarfareReturn).stratWarfareMoves;
            else
                throw new InvalidOperationException();
        }

        /// <summary>
        /// Sends the inputs of a finished bombing round together with its outcome counts (escorts,
        /// interceptors and bombers shot down, and bomb hits) so the remote side can display them.
        /// Returns the client's bool acknowledgment.
        /// </summary>
        public bool ReportStrategicBombingWarfare(GameController.playerType player, uint originalWesternAlliedBombers, uint originalWesternAlliedFighters, uint WesternAlliedFlak, uint originalGermanBombers, uint originalGermanFighters, uint GermanFlak, uint targetedWERPProduction, GameState.Weather currentWesternWeather, GameTurn.GameDate currentGameDate, GameTurn.GamePhase currentGamePhase, bool upgradedEscorts, bool upgradeBombers, bool operationOverlord, int numEscortsShotDown, int numInterceptorsShotDownByEscorts, int numInterceptorsShotDownByBombers, int numBombersShotDownByInterceptors, int numBombersShotDownByFlak, int numStrategicBombHits)
        {
            ServerMessage serverMessageToSend = new ServerMessageReportStrategicBombingWarfare(player, originalWesternAlliedBombers, originalWesternAlliedFighters, WesternAlliedFlak, originalGermanBombers, originalGermanFighters, GermanFlak, targetedWERPProduction, currentWesternWeather, currentGameDate, currentGamePhase, upgradedEscorts, upgradeBombers, operationOverlord, numEscortsShotDown, numInterceptorsShotDownByEscorts, numInterceptorsShotDownByBombers, numBombersShotDownByInterceptors, numBombersShotDownByFlak, numStrategicBombHits);
            tcpServer.SetServerMessageToSend(serverMessageToSend);
            this.WaitForRemoteResponse(serverMessageToSend.ServerMessageExpected);
            if (tcpServer.ClientMessageReceived is ClientMessageBoolReturn)
                return (tcpServer.ClientMessageReceived as ClientMessageBoolReturn).returnValue;
            else
                throw new InvalidOperationException();
        }

        /// <summary>
        /// Sends the U-boat count, the ASW level and the UK production figure, and returns the
        /// single StratWarfareMove the client chose, rather than a list.
        /// </summary>
        public StratWarfareMove DoStrategicUBoatWarfare(int numGermanUBoats, int numBritishASWLevel, int UKWERPProduction)
        {
            ServerMessage serverMessageToSend = new ServerMessageDoStrategicUBoatWarfare(numGermanUBoats, numBritishASWLevel, UKWERPProduction);
            tcpServer.SetServerMessageToSend(serverMessageToSend);
            this.WaitForRemoteResponse(serverMessageToSend.ServerMessageExpected);
            if (tcpServer.ClientMessageReceived is ClientMessageDoStrategicUBoatWarfareReturn)
                return (tcpServer.ClientMessageReceived as ClientMessageDoStrategicUBoatWarfareReturn).stratWarfareMove;
            else
                throw new InvalidOperationException();

        }

        /// <summary>
        /// Reports the U-boat round's inputs with the resulting ASW hits and production hits, and
        /// returns the client's bool acknowledgment.
        /// </summary>
        public bool ReportStrategicUBoatWarfare(int numGermanUBoats, int numBritishASWLevel, int UKWERPProduction, int numASWHits, int numWERPHits)
        {
            ServerMessage serverMessageToSend = new ServerMessageReportStrategicUBoatWarfare(numGermanUBoats, numBritishASWLevel, UKWERPProduction, numASWHits, numWERPHits);
            tcpServer.SetServerMessageToSend(serverMessageToSend);
            this.WaitForRemoteResponse(serverMessageToSend.ServerMessageExpected);
            if (tcpServer.ClientMessageReceived is ClientMessageBoolReturn)
                return (tcpServer.ClientMessageReceived as ClientMessageBoolReturn).returnValue;
            else
                throw new InvalidOperationException();
        }

        /// <summary>
        /// Sends the V1 and V2 counts, the fighter and flak levels and the production figure. It
        /// accepts the same reply type as DoStrategicBombingWarfare, returning its
        /// stratWarfareMoves list.
        /// </summary>
        public List<StratWarfareMove> DoStrategicVWeaponWarfare(int numV1s, int numV2s, int numFigthers, int flakLevel, int WERPs)
        {
            ServerMessage serverMessageToSend = new ServerMessageDoStrategicVWeaponWarfare(numV1s, numV2s, numFigthers, flakLevel, WERPs);
            tcpServer.SetServerMessageToSend(serverMessageToSend);
            this.WaitForRemoteResponse(serverMessageToSend.ServerMessageExpected);
            if(tcpServer.ClientMessageReceived is ClientMessageDoStrategicBombingWarfareReturn)
                return (tcpServer.ClientMessageReceived as ClientMessageDoStrategicBombingWarfareReturn).stratWarfareMoves;
            else
                throw new InvalidOperationException();
        }

        /// <summary>
        /// Reports a V-weapon round, including launches, shoot-downs by fighters and flak, and
        /// production lost to each weapon. Returns the client's bool acknowledgment.
        /// </summary>
        public bool ReportStrategicVWeaponWarfare(int numV1s, int numV2s, int numFigthers, int flakLevel, int WERPs, int numV1sLaunched, int numV2sLaunched, int NumV1sShotDownByFighters, int NumV1sShotDownByFlak, int numWERPsShotDownByV1s, int numWERPsShotDownByV2s)
        {
            ServerMessage serverMessageToSend = new ServerMessageReportStrategicVWeaponWarfare(numV1s, numV2s, numFigthers, flakLevel, WERPs, numV1sLaunched, numV2sLaunched, NumV1sShotDownByFighters, NumV1sShotDownByFlak, numWERPsShotDownByV1s, numWERPsShotDownByV2s);
            tcpServer.SetServerMessageToSend(serverMessageToSend);
            this.WaitForRemoteResponse(serverMessageToSend.ServerMessageExpected);
            if (tcpServer.ClientMessageReceived is ClientMessageBoolReturn)
                return (tcpServer.ClientMessageReceived as ClientMessageBoolReturn).returnValue;
            else
                throw new InvalidOperationException();
        }

        /// <summary>
        /// Sends everything the Axis side needs to plan production: supply sources per country,
        /// starting production, losses, fleet upkeep, special action limits, build flags and force
        /// pool adjustments. Returns the client's list of production moves from
        /// ClientMessageProductionMovesReturn.
        /// </summary>
        public List<ProductionMove> DoAxisProductionPhase(Dictionary<MapInfo.CountryID, List<Region>> countryValidSupplySources, int germanInitialWERPS, int ItalianInitialWERPS, int strategicWarfareLosses, int germanFleetMaintenance, int italianFleetMaintenance, int startingGermanSpecialActions, int maxGermanSpecialActions, int startingItalianSpecialActions, int maxItalianSpecialActions, bool germanFleetBuildAvailable, bool italianFleetBuildAvailable, bool FlakBuildable, bool V1BuildAvailable, bool V2BuildAvailable, bool PloestiRestrictionsInEffect, List<GameState.ForcePoolAdjustment> listOfForcePoolAdjustments)
        {
            ServerMessage serverMessageToSend = new ServerMessageDoAxisProductionPhase(countryValidSupplySources, germanInitialWERPS, ItalianInitialWERPS, strategicWarfareLosses, germanFleetMaintenance, italianFleetMaintenance, startingGermanSpecialActions, maxGermanSpecialActions, startingItalianSpecialActions, maxItalianSpecialActions, germanFleetBuildAvailable, italianFleetBuildAvailable, FlakBuildable, V1BuildAvailable, V2BuildAvailable, PloestiRestrictionsInEffect, listOfForcePoolAdjustments);
            tcpServer.SetServerMessageToSend(serverMessageToSend);
            this.WaitForRemoteResponse(serverMessageToSend.ServerMessageExpected);
            if(tcpServer.ClientMessageReceived is ClientMessageProductionMovesReturn)
                return (tcpServer.ClientMessageReceived as ClientMessageProductionMovesReturn).listOfProductionMoves;
            else
                throw new InvalidOperationException();
        }

        /// <summary>
        /// Allied counterpart of DoAxisProductionPhase, with figures for four countries plus
        /// lend-lease, war-entry flags and Soviet and British modifiers. It expects the same
        /// ClientMessageProductionMovesReturn reply type and returns its listOfProductionMoves.
        /// </summary>
        public List<ProductionMove> DoAlliedProductionPhase(Dictionary<MapInfo.CountryID, List<Region>> countryValidSupplySources, int UKInitialWERPS, int frenchInitialWERPS, int USSRInitialWERPS, int USAInitialWERPS, int strategicWarfareLosses, int UKFleetMaintenance, int frenchFleetMaintenance, int USSRFleetMaintenance, int startingUKSpecialActions, int startingFrenchSpecialActions, int startingUSSRSpecialActions, int maxUSSRSpecialActions, int startingUSASpecialActions, int maxUSASpecialActions, bool UKFleetBuildAvailable, bool frenchFleetBuildAvailable, bool USAFleetBuildAvailable, bool USSRFleetBuildAvailable, bool FlakBuildable, bool ASWBuildAvailable, bool USAtWar, bool USSRAtWar, int lendLeaseFromUSAForUK, int lendLeaseFromUSAForUSSR, int maxBritishWERPsToUSSR, bool britishLendLeaseToUSSRHalved, int russianEmergencyConscriptionSteps, bool russianCadreBonusInEffect, bool russianProductionPenalty, bool britishProductionPenalty, bool russianEliteInfantryReinforcements, List<GameState.ForcePoolAdjustment> listOfForcePoolAdjustments, GameController.UKLendLease ukLendLease)
        {
            ServerMessage serverMessageToSend = new ServerMessageDoAlliedProductionPhase(countryValidSupplySources, UKInitialWERPS, frenchInitialWERPS, USSRInitialWERPS, USAInitialWERPS, strategicWarfareLosses, UKFleetMaintenance, frenchFleetMaintenance, USSRFleetMaintenance, startingUKSpecialActions, startingFrenchSpecialActions, startingUSSRSpecialActions, maxUSSRSpecialActions, startingUSASpecialActions, maxUSASpecialActions, UKFleetBuildAvailable, frenchFleetBuildAvailable, USAFleetBuildAvailable, USSRFleetBuildAvailable, FlakBuildable, ASWBuildAvailable, USAtWar, USSRAtWar, lendLeaseFromUSAForUK, lendLeaseFromUSAForUSSR, maxBritishWERPsToUSSR, britishLendLeaseToUSSRHalved, russianEmergencyConscriptionSteps, russianCadreBonusInEffect, russianProductionPenalty, britishProductionPenalty, russianEliteInfantryReinforcements, listOfForcePoolAdjustments, ukLendLease);
            tcpServer.SetServerMessageToSend(serverMessageToSend);
            this.WaitForRemoteResponse(serverMessageToSend.ServerMessageExpected);
            if(tcpServer.ClientMessageReceived is ClientMessageProductionMovesReturn)
                return (tcpServer.ClientMessageReceived as ClientMessageProductionMovesReturn).listOfProductionMoves;
            else
                throw new InvalidOperationException();
        }

        /// <summary>
        /// Asks the remote side a yes or no question about strategic warfare interception and
        /// returns its bool answer.
        /// </summary>
        public bool AskForStrategicWarfareInterception(GameController.playerType player)
        {
            ServerMessage serverMessageToSend = new ServerMessageAskForStrategicWarfareInterception(player);
            tcpServer.SetServerMessageToSend(serverMessageToSend);
            this.WaitForRemoteResponse(serverMessageToSend.ServerMessageExpected);
            if (tcpServer.ClientMessageReceived is ClientMessageBoolReturn)
                return (tcpServer.ClientMessageReceived as ClientMessageBoolReturn).returnValue;
            else
                throw new InvalidOperationException();
        }

        /// <summary>
        /// The client answers with a general list of Move objects, and each one is converted with
        /// `as`, so the result keeps the reply's count and order. An entry that is not a
        /// SupplySelectionMove becomes null in the result instead of throwing. For example, a reply
        /// of three supply moves yields a three-entry list of SupplySelectionMove.
        /// </summary>
        public List<SupplySelectionMove> DoSupplySelection(GameController.playerType player, bool finalSupply, Dictionary<MapInfo.RegionID, Dictionary<MapInfo.CountryID, List<GameController.SeaSupplySolution>>> regionsCountryOOSorUSingSeaToReturn, Dictionary<MapInfo.RegionID, int> seaSupplyPoints)
        {
            ServerMessage serverMessageToSend = new ServerMessageDoSupplySelection(player, finalSupply, regionsCountryOOSorUSingSeaToReturn, seaSupplyPoints);
            tcpServer.SetServerMessageToSend(serverMessageToSend);
            this.WaitForRemoteResponse(serverMessageToSend.ServerMessageExpected);
            if (tcpServer.ClientMessageReceived is ClientMessageMovesReturn)
            {
                // A new typed list is built because List<Move> cannot be returned as
                // List<SupplySelectionMove>. Generic lists are not covariant in C#.
                List<SupplySelectionMove> retList = new List<SupplySelectionMove>();
                List<Move> listOfSSelections = (tcpServer.ClientMessageReceived as ClientMessageMovesReturn).listOfMoves;
                foreach (Move move in listOfSSelections)
                {
                    retList.Add(move as SupplySelectionMove);
                }
                return retList;
            }
            else
                throw new InvalidOperationException();
        }

        /// <summary>
        /// Requests the opening operational moves and converts the generic reply entry by entry to
        /// OperationalMove, with the same null-on-mismatch behaviour as DoSupplySelection.
        /// </summary>
        public List<OperationalMove> DoInitialOps(GameController.playerType player)
        {
            ServerMessage serverMessageToSend = new ServerMessageDoInitialOps(player);
            tcpServer.SetServerMessageToSend(serverMessageToSend);
            this.WaitForRemoteResponse(serverMessageToSend.ServerMessageExpected);
            if (tcpServer.ClientMessageReceived is ClientMessageMovesReturn)
            {
                List<OperationalMove> retList = new List<OperationalMove>();
                List<Move> listOfMoves = (tcpServer.ClientMessageReceived as ClientMessageMovesReturn).listOfMoves;
                foreach (Move move in listOfMoves)
                {
                    retList.Add(move as OperationalMove);
                }
                return retList;
            }
            else
                throw new InvalidOperationException();

        }

        /// <summary>
        /// Requests breakthrough operational moves, passing the countries spending special actions.
        /// The reply is converted to OperationalMove entry by entry, and any other entry type
        /// becomes null.
        /// </summary>
        public List<OperationalMove> DoBreakThroughOps(GameController.playerType player, List<MapInfo.CountryID> countriesSpendingSA)
        {
            ServerMessage serverMessageToSend = new ServerMessageDoBreakThroughOps(player, countriesSpendingSA);
            tcpServer.SetServerMessageToSend(serverMessageToSend);
            this.WaitForRemoteResponse(serverMessageToSend.ServerMessageExpected);
            if (tcpServer.ClientMessageReceived is ClientMessageMovesReturn)
            {
                List<OperationalMove> retList = new List<OperationalMove>();
                List<Move> listOfMoves = (tcpServer.ClientMessageReceived as ClientMessageMovesReturn).listOfMoves;
                foreach (Move move in listOfMoves)
                {
                    retList.Add(move as OperationalMove);
                }
                return retList;
            }
            else
                throw new InvalidOperationException();
        }

        /// <summary>
        /// Requests initial strategic movement and converts each reply entry to StrategicMove.
        /// Order is kept, and mismatched entries become null.
        /// </summary>
        public List<StrategicMove> DoInitialStrategicMovement(GameController.playerType player)
        {
            ServerMessage serverMessageToSend = new ServerMessageDoInitialStrategicMovement(player);
            tcpServer.SetServerMessageToSend(serverMessageToSend);
            this.WaitForRemoteResponse(serverMessageToSend.ServerMessageExpected);
            if (tcpServer.ClientMessageReceived is ClientMessageMovesReturn)
            {
                List<StrategicMove> retList = new List<StrategicMove>();
                List<Move> listOfSMoves = (tcpServer.ClientMessageReceived as ClientMessageMovesReturn).listOfMoves;
                foreach (Move move in listOfSMoves)
                {
                    retList.Add(move as StrategicMove);
                }
                return retList;
            }
            else
                throw new InvalidOperationException();
        }

        /// <summary>
        /// Requests deployment moves for the given country and converts each reply entry to
        /// DeploymentMove, keeping the reply's count.
        /// </summary>
        public List<DeploymentMove> DoNewCountryDeployment(GameController.playerType player, MapInfo.CountryID country)
        {
            ServerMessage serverMessageToSend = new ServerMessageDoNewCountryDeployment(player, country);
            tcpServer.SetServerMessageToSend(serverMessageToSend);
            this.WaitForRemoteResponse(serverMessageToSend.ServerMessageExpected);
            if (tcpServer.ClientMessageReceived is ClientMessageMovesReturn)
            {
                List<DeploymentMove> retList = new List<DeploymentMove>();
                List<Move> listOfMoves = (tcpServer.ClientMessageReceived as ClientMessageMovesReturn).listOfMoves;
                foreach (Move move in listOfMoves)
                {
                    retList.Add(move as DeploymentMove);
                }
                return retList;
            }
            else
                throw new InvalidOperationException();
        }

        /// <summary>
        /// Sends the sea move being made and asks whether the remote side intercepts it. Returns
        /// the client's bool answer.
        /// </summary>
        public bool AskForNavalInterception(GameController.playerType player, SeaMoveOperationalMove seaMove)
        {
            ServerMessage serverMessageToSend = new ServerMessageAskForNavalInterception(player, seaMove);
            tcpServer.SetServerMessageToSend(serverMessageToSend);
            this.WaitForRemoteResponse(serverMessageToSend.ServerMessageExpected);
            if (tcpServer.ClientMessageReceived is ClientMessageBoolReturn)
                return (tcpServer.ClientMessageReceived as ClientMessageBoolReturn).returnValue;
            else
                throw new InvalidOperationException();
        }

        /// <summary>
        /// Reports a naval interception's hit counts for both sides and the transported and lost
        /// pieces. Returns the client's bool acknowledgment.
        /// </summary>
        public bool ReportNavalInterception(GameController.playerType player, MapInfo.RegionID regionID, int numFriendlyHitsOn6, int numFriendlyHitsOn56, int numEnemyHitsOn6, int numEnemyHitsOn56, List<PlayingPiece> piecesTransported, List<PlayingPiece> piecesLost)
        {
            ServerMessage serverMessageToSend = new ServerMessageReportForNavalInterception(player, regionID, numFriendlyHitsOn6, numFriendlyHitsOn56, numEnemyHitsOn6, numEnemyHitsOn56, piecesTransported, piecesLost);
            tcpServer.SetServerMessageToSend(serverMessageToSend);
            this.WaitForRemoteResponse(serverMessageToSend.ServerMessageExpected);
            if (tcpServer.ClientMessageReceived is ClientMessageBoolReturn)
                return (tcpServer.ClientMessageReceived as ClientMessageBoolReturn).returnValue;
            else
                throw new InvalidOperationException();
        }

        /// <summary>
        /// Only the first element of the reply is used. An empty list makes the indexer throw
        /// ArgumentOutOfRangeException, entries after the first are ignored, and a first entry that
        /// is not a CombatMove gives null.
        /// </summary>
        public CombatMove DoBreakThroughCombat(GameController.playerType player, List<MapInfo.CountryID> countriesSpendingSA, bool followingFromBreakThroughOps, MapInfo.RegionID breakThroughOpsRegion)
        {
            ServerMessage serverMessageToSend = new ServerMessageDoBreakThroughCombat(player, countriesSpendingSA, followingFromBreakThroughOps, breakThroughOpsRegion);
            tcpServer.SetServerMessageToSend(serverMessageToSend);
            this.WaitForRemoteResponse(serverMessageToSend.ServerMessageExpected);
            if (tcpServer.ClientMessageReceived is ClientMessageMovesReturn)
            {
                List<Move> listOfMoves = (tcpServer.ClientMessageReceived as ClientMessageMovesReturn).listOfMoves;
                return listOfMoves[0] as CombatMove;
            }
            else
                throw new InvalidOperationException();
        }

        /// <summary>
        /// Requests the full set of initial combat moves and converts every reply entry to
        /// CombatMove, unlike DoBreakThroughCombat, which takes just one.
        /// </summary>
        public List<CombatMove> DoInitialCombatPhase(GameController.playerType player)
        {
            ServerMessage serverMessageToSend = new ServerMessageDoInitialCombatPhase(player);
            tcpServer.SetServerMessageToSend(serverMessageToSend);
            this.WaitForRemoteResponse(serverMessageToSend.ServerMessageExpected);
            if (tcpServer.ClientMessageReceived is ClientMessageMovesReturn)
            {
                List<CombatMove> retList = new List<CombatMove>();
                List<Move> listOfMoves = (tcpServer.ClientMessageReceived as ClientMessageMovesReturn).listOfMoves;
                foreach (Move move in listOfMoves)
                {
                    retList.Add(move as CombatMove);
                }
                return retList;
            }
            else
                throw new InvalidOperationException();
        }

        /// <summary>
        /// Sends the battle region, flags and moves already made, and returns the defender options
        /// enum carried by ClientMessageAskForDefenderOptionsReturn.
        /// </summary>
        public GameController.defenderOptions AskDefenderForDefenderOptions(GameController.playerType defendingPlayer, MapInfo.RegionID regionID, bool selectGSUs, bool breakThroughCombat, bool assault, List<MapInfo.CountryID> countriesSpendingSA, List<CombatMove> combatMovesAlreadyTaken)
        {                                                                                                                                                                                                                     
            ServerMessage serverMessageToSend = new ServerMessageAskForDefenderOptions(defendingPlayer, regionID, selectGSUs, breakThroughCombat, assault, countriesSpendingSA, combatMovesAlreadyTaken);
            tcpServer.SetServerMessageToSend(serverMessageToSend);
            this.WaitForRemoteResponse(serverMessageToSend.ServerMessageExpected);
            if (tcpServer.ClientMessageReceived is ClientMessageAskForDefenderOptionsReturn)
                return (tcpServer.ClientMessageReceived as ClientMessageAskForDefenderOptionsReturn).defenderOptions;
            else
                throw new InvalidOperationException();
        }

        /// <summary>
        /// Sends both sides' GSU selections and die rolls. Returns the client's casualties as a
        /// country-to-count dictionary taken from listOfGSUCombatCasualties.
        /// </summary>
        public Dictionary<MapInfo.CountryID, int> AskForGSUCombatCasualties(GameController.playerType playerAssigningCasualties, GameController.playerType defendingPlayer, MapInfo.RegionID regionID, Dictionary<MapInfo.CountryID, int> defendingGSUSelections, Dictionary<MapInfo.CountryID, int> attackingGSUSelections, List<int> defendingDieRolls, List<int> attackingDieRolls, bool breakThrough, List<MapInfo.CountryID> countriesSpendingSA)
        {
            ServerMessage serverMessageToSend = new ServerMessageAskForGSUCombatCasualties(playerAssigningCasualties, defendingPlayer, regionID, defendingGSUSelections, attackingGSUSelections, defendingDieRolls, attackingDieRolls, breakThrough, countriesSpendingSA);
            tcpServer.SetServerMessageToSend(serverMessageToSend);
            this.WaitForRemoteResponse(serverMessageToSend.ServerMessageExpected);
            if (tcpServer.ClientMessageReceived is ClientMessageAskForGSUCombatCasualtiesReturn)
                return (tcpServer.ClientMessageReceived as ClientMessageAskForGSUCombatCasualtiesReturn).listOfGSUCombatCasualties;
            else
                throw new InvalidOperationException();
        }

        /// <summary>
        /// Asks the defender to fight its side of the battle and returns the client's
        /// piece-to-number dictionary from ClientMessageDoDefenderCombatReturn.
        /// </summary>
        public Dictionary<PlayingPiece, int> DoDefenderCombat(GameController.playerType defendingPlayer, MapInfo.RegionID regionID, bool assault, Dictionary<MapInfo.CountryID, int> defendingGSUSelections, Dictionary<MapInfo.CountryID, int> attackingGSUSelections, bool counterAttack, List<MapInfo.CountryID> countriesSpendingSAForBreakThroughCombat, List<CombatMove> combatMovesAlreadyTaken)
        {
            ServerMessage serverMessageToSend = new ServerMessageDoDefenderCombat(defendingPlayer, regionID, assault, defendingGSUSelections, attackingGSUSelections, counterAttack, countriesSpendingSAForBreakThroughCombat, combatMovesAlreadyTaken);
            tcpServer.SetServerMessageToSend(serverMessageToSend);
            this.WaitForRemoteResponse(serverMessageToSend.ServerMessageExpected);
            if (tcpServer.ClientMessageReceived is ClientMessageDoDefenderCombatReturn)
                return (tcpServer.ClientMessageReceived as ClientMessageDoDefenderCombatReturn).defenderCombatReturn;
            else
                throw new InvalidOperationException();
        }

        /// <summary>
        /// Sends the infantry and armor loss counts the attacker must take. Returns the client's
        /// piece-to-number assignment; the counts are not checked against the request here.
        /// </summary>
        public Dictionary<PlayingPiece, int> AskAttackerToAssignLosses(GameController.playerType attackingPlayer, MapInfo.RegionID regionID, bool assault, Dictionary<MapInfo.CountryID, int> defendingGSUSelections, Dictionary<MapInfo.CountryID, int> attackingGSUSelections, int numInfantryLosses, int numArmorLosses, bool counterAttack, List<MapInfo.CountryID> countriesSpendingSAInBattle, List<CombatMove> combatMovesAlreadyTaken)
        {
            ServerMessage serverMessageToSend = new ServerMessageAskAttackerToAssignLosses(attackingPlayer, regionID, assault, defendingGSUSelections, attackingGSUSelections, numInfantryLosses, numArmorLosses, counterAttack, countriesSpendingSAInBattle, combatMovesAlreadyTaken);
            tcpServer.SetServerMessageToSend(serverMessageToSend);
            this.WaitForRemoteResponse(serverMessageToSend.ServerMessageExpected);
            if (tcpServer.ClientMessageReceived is ClientMessageAssignLossesReturn)
                return (tcpServer.ClientMessageReceived as ClientMessageAssignLossesReturn).losses;
            else
                throw new InvalidOperationException();
        }

        /// <summary>
        /// Defender counterpart of AskAttackerToAssignLosses. It uses the same
        /// ClientMessageAssignLossesReturn reply type but does not pass countries spending special
        /// actions.
        /// </summary>
        public Dictionary<PlayingPiece, int> AskDefenderToAssignLosses(GameController.playerType defendingPlayer, MapInfo.RegionID battleRegionID, bool assault, Dictionary<MapInfo.CountryID, int> defendingGSUSelections, Dictionary<MapInfo.CountryID, int> attackingGSUSelections, int numInfantryLosses, int numArmorLosses, bool counterAttack, List<CombatMove> combatMovesAlreadyTaken)
        {
            ServerMessage serverMessageToSend = new ServerMessageAskDefenderToAssignLosses(defendingPlayer, battleRegionID, assault, defendingGSUSelections, attackingGSUSelections, numInfantryLosses, numArmorLosses, counterAttack, combatMovesAlreadyTaken);
            tcpServer.SetServerMessageToSend(serverMessageToSend);
            this.WaitForRemoteResponse(serverMessageToSend.ServerMessageExpected);
            if (tcpServer.ClientMessageReceived is ClientMessageAssignLossesReturn)
                return (tcpServer.ClientMessageReceived as ClientMessageAssignLossesReturn).losses;
            else
                throw new InvalidOperationException();
        }

        /// <summary>
        /// Requests any retreat moves the defender makes before combat, converting each reply entry
        /// to OperationalMove. An empty reply yields an empty list.
        /// </summary>
        public List<OperationalMove> AskDefenderForRetreatBeforeCombatMoves(GameController.playerType defendingPlayer, MapInfo.RegionID regionID, List<CombatMove> combatMovesAlreadyTaken)
        {
            ServerMessage serverMessageToSend = new ServerMessageAskDefenderForRetreatBeforeCombatMoves(defendingPlayer, regionID, combatMovesAlreadyTaken);
            tcpServer.SetServerMessageToSend(serverMessageToSend);
            this.WaitForRemoteResponse(serverMessageToSend.ServerMessageExpected);
            if (tcpServer.ClientMessageReceived is ClientMessageMovesReturn)
            {
                List<OperationalMove> retList = new List<OperationalMove>();
                List<Move> listOfMoves = (tcpServer.ClientMessageReceived as ClientMessageMovesReturn).listOfMoves;
                foreach (Move move in listOfMoves)
                {
                    retList.Add(move as OperationalMove);
                }
                return retList;
            }
            else
                throw new InvalidOperationException();
        }

        /// <summary>
        /// Returns the counter-attack option enum the defender chose, taken from
        /// ClientMessageDefenderCounterAttackOptionsReturn.
        /// </summary>
        public GameController.defenderCounterAttackOptions AskDefenderForCounterAttack(GameController.playerType defendingPlayer, MapInfo.RegionID battleRegion, List<CombatMove> combatMovesAlreadyTaken)
        {
            ServerMessage serverMessageToSend = new ServerMessageAskDefenderForCounterAttack(defendingPlayer, battleRegion, combatMovesAlreadyTaken);
            tcpServer.SetServerMessageToSend(serverMessageToSend);
            this.WaitForRemoteResponse(serverMessageToSend.ServerMessageExpected);
            if (tcpServer.ClientMessageReceived is ClientMessageDefenderCounterAttackOptionsReturn)
                return (tcpServer.ClientMessageReceived as ClientMessageDefenderCounterAttackOptionsReturn).counterAttackOptions;
            else
                throw new InvalidOperationException();
        }

        /// <summary>
        /// Passes whether breakthrough combat is possible, and returns the breakthrough selection
        /// enum from the client's reply.
        /// </summary>
        public GameController.breakThroughSelection AskForBreakThroughOption(GameController.playerType player, bool canBreakthroughCombat)
        {
            ServerMessage serverMessageToSend = new ServerMessageAskForBreakThroughOption(player, canBreakthroughCombat);
            tcpServer.SetServerMessageToSend(serverMessageToSend);
            this.WaitForRemoteResponse(serverMessageToSend.ServerMessageExpected);
            if (tcpServer.ClientMessageReceived is ClientMessageAskForBreakThroughOptionReturn)
                return (tcpServer.ClientMessageReceived as ClientMessageAskForBreakThroughOptionReturn).breakThroughSelection;
            else
                throw new InvalidOperationException();
        }

        /// <summary>
        /// Requests breakthrough strategic movement and converts each reply entry to StrategicMove,
        /// the same conversion DoInitialStrategicMovement uses.
        /// </summary>
        public List<StrategicMove> DoBreakThroughStrategicMovement(GameController.playerType player)
        {
            ServerMessage serverMessageToSend = new ServerMessageDoBreakThroughStrategicMovement(player);
            tcpServer.SetServerMessageToSend(serverMessageToSend);
            this.WaitForRemoteResponse(serverMessageToSend.ServerMessageExpected);
            if (tcpServer.ClientMessageReceived is ClientMessageMovesReturn)
            {
                List<StrategicMove> listToReturn = new List<StrategicMove>();
                List<Move> stratMoves = (tcpServer.ClientMessageReceived as ClientMessageMovesReturn).listOfMoves;
                foreach (Move move in stratMoves)
                {
                    listToReturn.Add(move as StrategicMove);
                }
                return listToReturn;
            }
            else
                throw new InvalidOperationException();
        }

        /// <summary>
        /// Queues the conquest notice and returns without waiting, so no reply is read.
        /// </summary>
        public void InformPlayerOfConquest(GameController.playerType player, MapInfo.CountryID country)
        {
            tcpServer.SetServerMessageToSend(new ServerMessageInformPlayerOfConquest(player, country));
        }

        /// <summary>
        /// Requests fleet point transfers and converts each reply entry to FleetTransferMove,
        /// keeping the reply's count.
        /// </summary>
        public List<FleetTransferMove> DoFleetPointTransfers(GameController.playerType player)
        {
            ServerMessage serverMessageToSend = new ServerMessageDoFleetPointTransfers(player);
            tcpServer.SetServerMessageToSend(serverMessageToSend);
            this.WaitForRemoteResponse(serverMessageToSend.ServerMessageExpected);
            if (tcpServer.ClientMessageReceived is ClientMessageMovesReturn)
            {
                List<FleetTransferMove> retList = new List<FleetTransferMove>();
                List<Move> listOfMoves = (tcpServer.ClientMessageReceived as ClientMessageMovesReturn).listOfMoves;
                foreach (Move move in listOfMoves)
                {
                    retList.Add(move as FleetTransferMove);
                }
                return retList;
            }
            else
                throw new InvalidOperationException();
        }

        /// <summary>
        /// Passes the region and the number of blocks that must leave it. Each reply entry is
        /// converted to MovePieceOperationalMove, and how many come back is not compared with
        /// numBlocksToMove here.
        /// </summary>
        public List<MovePieceOperationalMove> DoFortressOverStackMoves(GameController.playerType player, MapInfo.RegionID regionID, int numBlocksToMove)
        {
            ServerMessage serverMessageToSend = new ServerMessageDoFortressOverStackMoves(player, regionID, numBlocksToMove);
            tcpServer.SetServerMessageToSend(serverMessageToSend);
            this.WaitForRemoteResponse(serverMessageToSend.ServerMessageExpected);
            if (tcpServer.ClientMessageReceived is ClientMessageMovesReturn)
            {
                List<MovePieceOperationalMove> retList = new List<MovePieceOperationalMove>();
                List<Move> listOfMoves = (tcpServer.ClientMessageReceived as ClientMessageMovesReturn).listOfMoves;
                foreach (Move move in listOfMoves)
                {
                    retList.Add(move as MovePieceOperationalMove);
                }
                return retList;
            }
            else
                throw new InvalidOperationException();
        }

        /// <summary>
        /// Takes no arguments and builds its request with none. Returns the client's bool answer to
        /// the Vichy question.
        /// </summary>
        public bool AskAxisPlayerForVichy()
        {
            ServerMessage serverMessageToSend = new ServerMessageAskAxisPlayerForVichy();
            tcpServer.SetServerMessageToSend(serverMessageToSend);
            this.WaitForRemoteResponse(serverMessageToSend.ServerMessageExpected);
            if (tcpServer.ClientMessageReceived is ClientMessageBoolReturn)
                return (tcpServer.ClientMessageReceived as ClientMessageBoolReturn).returnValue;
            else
                throw new InvalidOperationException();
        }

        /// <summary>
        /// Queues the text notice for the given player and returns at once, without waiting or
        /// reading a reply.
        /// </summary>
        public void InformPlayer(GameController.playerType player, string information)
        {
            tcpServer.SetServerMessageToSend(new ServerMessageInformPlayer(player, information));
        }

        /// <summary>
        /// Requests the Axis redeployment of Soviet up-front defenses and converts each reply entry
        /// to SovietUpFrontDefenseRedeploymentMove.
        /// </summary>
        public List<SovietUpFrontDefenseRedeploymentMove> DoAxisRedeploymentOfSovietUpFrontDefenses()
        {
            ServerMessage serverMessageToSend = new ServerMessageDoAxisRedeploymentOfSovietUpFrontDefenses();
            tcpServer.SetServerMessageToSend(serverMessageToSend);
            this.WaitForRemoteResponse(serverMessageToSend.ServerMessageExpected);
            if (tcpServer.ClientMessageReceived is ClientMessageMovesReturn)
            {
                List<SovietUpFrontDefenseRedeploymentMove> retList = new List<SovietUpFrontDefenseRedeploymentMove>();
                List<Move> listOfMoves = (tcpServer.ClientMessageReceived as ClientMessageMovesReturn).listOfMoves;
                foreach (Move move in listOfMoves)
                {
                    retList.Add(move as SovietUpFrontDefenseRedeploymentMove);
                }
                return retList;
            }
            else
                throw new InvalidOperationException();

        }

        /// <summary>
        /// Queues the victory notice and returns without waiting, so the method ends before the
        /// client has seen it.
        /// </summary>
        public void InformPlayerOfVictory(GameController.playerType player, GameController.Victory victory)
        {
            tcpServer.SetServerMessageToSend(new ServerMessageInformPlayerOfVictory(player, victory));
        }
    }
}
