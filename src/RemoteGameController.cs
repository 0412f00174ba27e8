/*
 * Acts as a game controller whose decisions are made by a remote server. Each overridden question,
 * such as loss assignment, interception or defender options, is wrapped in a client message and
 * sent through the TCP client with the expected reply type and the local player, and the reply's
 * payload is returned. The game state lives in the inherited state field: it is loaded from the
 * server on connection and reloaded by Start39CampaignGame. PollRemoteServer works in the other
 * direction: when the server asks this side to act, it first pulls and merges the latest state,
 * then lets the player answer and sends any reply back.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;

namespace EuropeEngulfed.NET
{
    class RemoteGameController : GameController
    {
        /// <summary>
        /// Every remote call, state fetch and poll in this class goes through this one connection.
        /// </summary>
        private TCPClient clientConnection;
        /// <summary>
        /// Set by the constructor's first attempt and by Connect; nothing here sets it back to
        /// false, even if a later call fails.
        /// </summary>
        private bool connected;
        /// <summary>
        /// Sent along with every SendClientMessage call made by the overrides below.
        /// </summary>
        private IPlayer localPlayer;

        public bool Connected
        {
            get{return connected;}
        }

        /// <summary>
        /// Tries to connect at once. On success the state is fetched from the server; otherwise an
        /// empty GameState is used, so the state field is set either way and Connect can retry
        /// later.
        /// </summary>
        public RemoteGameController(TCPClient clientConnection, IPlayer localPlayer)
        {
            this.clientConnection = clientConnection;
            connected = clientConnection.Connect();
            if (connected)
            {
                // Passes UNKNOWN_GAME_DATE, whereas PollRemoteServer passes the name of the
                // current turn's date taken from local state, which does not exist yet at this
                // point.
                currentEuropeEngulfedGameState = this.clientConnection.GetLatestGameState(TCPClient.UNKNOWN_GAME_DATE);
            }
            else
                currentEuropeEngulfedGameState = new GameState();
            this.localPlayer = localPlayer;
        }

        /// <summary>
        /// Tries to connect only when the constructor's attempt failed, and on success fetches the
        /// server's game state as the constructor does.
        /// </summary>
        public bool Connect()
        {
            // After a success, a second call makes no new attempt and keeps the state already
            // loaded; it just reports true.
            if (!connected)
            {
                connected = clientConnection.Connect();
                if (connected)
                    currentEuropeEngulfedGameState = this.clientConnection.GetLatestGameState(TCPClient.UNKNOWN_GAME_DATE);
            }
            return connected;
        }

        /// <summary>
        /// Replaces the reference to local state with the server's copy without merging, unlike
        /// PollRemoteServer and MergeUpdatedGameState, which merge local moves in first.
        /// </summary>
        public override void Start39CampaignGame()
        {
            //don't set these as we have already read in the initial game state from the 
            //server.
            currentEuropeEngulfedGameState = clientConnection.GetLatestGameState(TCPClient.UNKNOWN_GAME_DATE);
        }

        public override Dictionary<PlayingPiece, int> AskAttackerToAssignLosses(playerType attackingPlayer, MapInfo.RegionID battleRegionID,
            bool assault, Dictionary<MapInfo.CountryID, int> defendingGSUSelections, Dictionary<MapInfo.CountryID, int> attackingGSUSelections,
            int numInfantryLosses, int numArmorLosses, bool counterAttack, List<MapInfo.CountryID> countriesSpendingSAInBattle, List<CombatMove> combatMovesAlreadyTaken)
        {
            // The remote calls below share this pattern: build the request message, name the reply
            // type to wait for, cast the reply to the matching server message class and return its
            // payload. Any exception is rethrown as an ApplicationException, including an
            // InvalidCastException when the reply is of another class.
            try
            {
                ServerMessageAssignLossesReturn returnMessage = 
                    (ServerMessageAssignLossesReturn)(clientConnection.SendClientMessage(
                    new ClientMessageAskAttackerToAssignLosses(attackingPlayer, 
                    battleRegionID, assault, defendingGSUSelections, attackingGSUSelections, numInfantryLosses,
                        numArmorLosses, counterAttack, countriesSpendingSAInBattle, combatMovesAlreadyTaken),
                    TCPClient.ClientMessageType.AssignLossesReturn,localPlayer));
                return returnMessage.losses;
            }
            catch (System.Exception e)
            {
                // The original exception's text, stack trace included, is appended to the message
                // string and is not attached as an inner exception, so callers catch only
                // ApplicationException.
                throw new System.ApplicationException("Error Communicating with the EE.NET server." + e.ToString());
            }
        }

        /// <summary>
        /// Overload without the SA list: forwards to the version above with null for
        /// countriesSpendingSAInBattle, so the request carries no list of countries spending SA.
        /// </summary>
        public override Dictionary<PlayingPiece, int> AskAttackerToAssignLosses(playerType attackingPlayer, MapInfo.RegionID regionID,
            bool assault, Dictionary<MapInfo.CountryID, int> defendingGSUSelections, Dictionary<MapInfo.CountryID, int> attackingGSUSelections,
            int numInfantryLosses, int numArmorLosses, bool counterAttack, List<CombatMove> combatMovesAlreadyTaken)
        {
            return AskAttackerToAssignLosses(attackingPlayer, regionID, assault, defendingGSUSelections, attackingGSUSelections, numInfantryLosses, numArmorLosses,
                counterAttack, null, combatMovesAlreadyTaken);
        }

        /// <summary>
        /// Expects a boolReturn reply. AskForNavalInterception and ReportNavalInterception use the
        /// same reply type, so only the request message tells the three apart.
        /// </summary>
        public override bool DetermineStrategicWarInterception(playerType player)
        {
            try
            {
                ServerMessageAssignBoolReturn returnMessage =
                    (ServerMessageAssignBoolReturn)(clientConnection.SendClientMessage(
                    new ClientMessageDetermineStrategicWarInterception(player),
                    TCPClient.ClientMessageType.boolReturn, localPlayer));
                return returnMessage.returnValue;
            }
            catch (System.Exception e)
            {
                throw new System.ApplicationException("Error Communicating with the EE.NET server." + e.ToString());
            }
        }

        /// <summary>
        /// Returns the list of deployment moves carried in the server's reply for the given player
        /// and country.
        /// </summary>
        public override List<DeploymentMove> AskForNewCountryDeployment(playerType player,
            MapInfo.CountryID country)
        {
            try
            {
                ServerMessageDeploymentMovesReturn returnMessage =
                    (ServerMessageDeploymentMovesReturn)(clientConnection.SendClientMessage(
                    new ClientMessageAskForNewCountryDeployment(player, country),
                    TCPClient.ClientMessageType.DeploymentMovesReturn, localPlayer));
                return returnMessage.returnValue;
            }
            catch (System.Exception e)
            {
                throw new System.ApplicationException("Error Communicating with the EE.NET server." + e.ToString());
            }
        }

        public override bool AskForNavalInterception(playerType player,
            SeaMoveOperationalMove seaMove)
        {
            try
            {
                ServerMessageAssignBoolReturn returnMessage =
                    (ServerMessageAssignBoolReturn)(clientConnection.SendClientMessage(
                    new ClientMessageAskForNavalInterception(player, seaMove),
                    TCPClient.ClientMessageType.boolReturn, localPlayer));
                return returnMessage.returnValue;
            }
            catch (System.Exception e)
            {
                throw new System.ApplicationException("Error Communicating with the EE.NET server." + e.ToString());
            }
        }

        /// <summary>
        /// Passes the hit counts and both piece lists unchanged into the report message; the
        /// returned bool is the reply's returnValue.
        /// </summary>
        public override bool ReportNavalInterception(
            GameController.playerType player,
            MapInfo.RegionID regionID,
            int numFriendlyHitsOn6,
            int numFriendlyHitsOn56,
            int numEnemyHitsOn6,
            int numEnemyHitsOn56,
            List<PlayingPiece> piecesTransported,
            List<PlayingPiece> piecesLost)
        {
            try
            {
                ServerMessageAssignBoolReturn returnMessage =
                    (ServerMessageAssignBoolReturn)(clientConnection.SendClientMessage(
                    new ClientMessageReportForNavalInterception(player,regionID,numFriendlyHitsOn6,numFriendlyHitsOn56,
                    numEnemyHitsOn6,numEnemyHitsOn56,piecesTransported,piecesLost),
                    TCPClient.ClientMessageType.boolReturn, localPlayer));
                return returnMessage.returnValue;
            }
            catch (System.Exception e)
            {
                throw new System.ApplicationException("Error Communicating with the EE.NET server." + e.ToString());
            }
        }

        /// <summary>
        /// selectGSUs, breakThroughCombat and assault travel unchanged in the request; the result
        /// is the defenderOptions value from the AskForDefenderOptionsReturn reply.
        /// </summary>
        public override defenderOptions AskDefenderForDefenderOptions(playerType defendingPlayer,
            MapInfo.RegionID regionID, bool selectGSUs, bool breakThroughCombat, bool assault,
            List<MapInfo.CountryID> countriesSpendingSA, List<CombatMove> combatMovesAlreadyTaken)
        {
            try
            {
                ServerMessageAskForDefenderOptionsReturn returnMessage =
                    (ServerMessageAskForDefenderOptionsReturn)(clientConnection.SendClientMessage(
                    new ClientMessageAskDefenderForDefenderOptions(defendingPlayer, regionID,
                    selectGSUs, breakThroughCombat, assault, countriesSpendingSA, combatMovesAlreadyTaken),
                    TCPClient.ClientMessageType.AskForDefenderOptionsReturn,localPlayer));
                return returnMessage.defenderOptions;
            }
            catch (System.Exception e)
            {
                throw new System.ApplicationException("Error Communicating with the EE.NET server." + e.ToString());
            }
        }

        /// <summary>
        /// The returned list holds the operational moves from the server's reply, read from its
        /// listOfOpMoves.
        /// </summary>
        public override List<OperationalMove> AskDefenderForRetreatBeforeCombatMoves(playerType defendingPlayer, MapInfo.RegionID regionID,
            List<CombatMove> combatMovesAlreadyTaken)
        {
            try
            {
                ServerMessageAskDefenderForRetreatBeforeCombatMovesReturn returnMessage =
                    (ServerMessageAskDefenderForRetreatBeforeCombatMovesReturn)(clientConnection.SendClientMessage(
                    new ClientMessageAskDefenderForRetreatBeforeCombatMoves(defendingPlayer, regionID, combatMovesAlreadyTaken),
                    TCPClient.ClientMessageType.AskDefenderForRetreatBeforeCombatMovesReturn,localPlayer));
                return returnMessage.listOfOpMoves;
            }
            catch (System.Exception e)
            {
                throw new System.ApplicationException("Error Communicating with the EE.NET server." + e.ToString());
            }
        }

        /// <summary>
        /// Sends both GSU selections and both die roll lists. The returned dictionary is the
        /// reply's listOfGSUCombatCasualties, keyed by country.
        /// </summary>
        public override Dictionary<MapInfo.CountryID, int> AskForGSUCombatCasualties(
          playerType playerAssigningCasualties, playerType defendingPlayer, MapInfo.RegionID regionID,
          Dictionary<MapInfo.CountryID, int> defendingGSUSelections,
          Dictionary<MapInfo.CountryID, int> attackingGSUSelections,
          List<int> defendingDieRolls, List<int> attackingDieRolls, bool breakThrough,
          List<MapInfo.CountryID> countriesSpendingSA)
        {
            try
            {
                ServerMessageAskForGSUCombatCasualtiesReturn returnMessage =
                    (ServerMessageAskForGSUCombatCasualtiesReturn)(clientConnection.SendClientMessage(
                    new ClientMessageAskForGSUCombatCasualties(playerAssigningCasualties, defendingPlayer,
                    regionID, defendingGSUSelections, attackingGSUSelections, defendingDieRolls,
                    attackingDieRolls, breakThrough, countriesSpendingSA),
                    TCPClient.ClientMessageType.AskForGSUCombatCasualtiesReturn, localPlayer));
                return returnMessage.listOfGSUCombatCasualties;
            }
            catch (System.Exception e)
            {
                throw new System.ApplicationException("Error Communicating with the EE.NET server." + e.ToString());
            }
        }

        /// <summary>
        /// Uses the AssignLossesReturn reply type, as both AssignLosses calls and the breakthrough
        /// version do, so all four return the losses dictionary from the same message class.
        /// </summary>
        public override Dictionary<PlayingPiece, int> DoDefenderCombat(playerType defendingPlayer, MapInfo.RegionID battleRegionID,
            bool assault, Dictionary<MapInfo.CountryID, int> defendingGSUSelections, Dictionary<MapInfo.CountryID, int> attackingGSUSelections,
            bool counterAttack, List<CombatMove> combatMovesAlreadyTaken)
        {
            try
            {
                ServerMessageAssignLossesReturn returnMessage =
                    (ServerMessageAssignLossesReturn)(clientConnection.SendClientMessage(
                    new ClientMessageDoDefenderCombat(defendingPlayer, battleRegionID,
                    assault, defendingGSUSelections, attackingGSUSelections, counterAttack,combatMovesAlreadyTaken),
                    TCPClient.ClientMessageType.AssignLossesReturn,localPlayer));
                return returnMessage.losses;
            }
            catch (System.Exception e)
            {
                throw new System.ApplicationException("Error Communicating with the EE.NET server." + e.ToString());
            }
        }

        /// <summary>
        /// Differs from DoDefenderCombat only in the request message class and in also carrying the
        /// countries spending SA for the breakthrough combat.
        /// </summary>
        public override Dictionary<PlayingPiece, int> DoDefenderBreakThroughCombat(playerType defendingPlayer,
            MapInfo.RegionID regionID, bool assault,
            Dictionary<MapInfo.CountryID, int> defendingGSUSelections, Dictionary<MapInfo.CountryID, int> attackingGSUSelections, bool counterAttack,
            List<MapInfo.CountryID> countriesSpendingSAForBreakThroughCombat,
            List<CombatMove> combatMovesAlreadyTaken)
        {
            try
            {
                ServerMessageAssignLossesReturn returnMessage =
                    (ServerMessageAssignLossesReturn)(clientConnection.SendClientMessage(
                    new ClientMessageDoDefenderBreakThroughCombat(defendingPlayer, regionID,
                    assault, defendingGSUSelections, attackingGSUSelections, counterAttack,countriesSpendingSAForBreakThroughCombat,combatMovesAlreadyTaken),
                    TCPClient.ClientMessageType.AssignLossesReturn, localPlayer));
                return returnMessage.losses;
            }
            catch (System.Exception e)
            {
                throw new System.ApplicationException("Error Communicating with the EE.NET server." + e.ToString());
            }
        }

        /// <summary>
        /// Like the attacker's version, but without the SA list; the numbers of infantry and armor
        /// losses go to the server unchanged.
        /// </summary>
        public override Dictionary<PlayingPiece, int> AskDefenderToAssignLosses(playerType defendingPlayer, MapInfo.RegionID battleRegionID,
            bool assault, Dictionary<MapInfo.CountryID, int> defendingGSUSelections, Dictionary<MapInfo.CountryID, int> attackingGSUSelections,
            int numInfantryLosses, int numArmorLosses, bool counterAttack, List<CombatMove> combatMovesAlreadyTaken)
        {
            try
            {
                ServerMessageAssignLossesReturn returnMessage =
                    (ServerMessageAssignLossesReturn)(clientConnection.SendClientMessage(
                    new ClientMessageAskDefenderToAssignLosses(defendingPlayer, battleRegionID,
                        assault, defendingGSUSelections, attackingGSUSelections,
                         numInfantryLosses, numArmorLosses, counterAttack, combatMovesAlreadyTaken),
                    TCPClient.ClientMessageType.AssignLossesReturn,localPlayer));
                return returnMessage.losses;
            }
            catch (System.Exception e)
            {
                throw new System.ApplicationException("Error Communicating with the EE.NET server." + e.ToString());
            }
        }

        /// <summary>
        /// The counterAttackOptions value comes back in an AskDefenderForCounterAttackReturn reply.
        /// </summary>
        public override defenderCounterAttackOptions AskDefenderForCounterAttack(playerType defendingPlayer,
            MapInfo.RegionID battleRegion, List<CombatMove> combatMovesAlreadyTaken)
        {
            try
            {
                ServerMessageAskDefenderForCounterAttackReturn returnMessage =
                    (ServerMessageAskDefenderForCounterAttackReturn)(clientConnection.SendClientMessage(
                    new ClientMessageAskDefenderForCounterAttack(defendingPlayer,
                        battleRegion, combatMovesAlreadyTaken),
                    TCPClient.ClientMessageType.AskDefenderForCounterAttackReturn, localPlayer));
                return returnMessage.counterAttackOptions;
            }
            catch (System.Exception e)
            {
                throw new System.ApplicationException("Error Communicating with the EE.NET server." + e.ToString());
            }
        }

        /// <summary>
        /// Polls the server once per call; nothing in this class calls it, so the caller decides
        /// how often it runs. The player argument, not localPlayer, is the one asked to answer a
        /// request.
        /// </summary>
        public void PollRemoteServer(IPlayer player)
        {
            // Receives the request's XML text through the ref argument; it is parsed only for the
            // message types listed below.
            string xmlNodeString = "";

            TCPClient.ClientMessageType messageType = clientConnection.PollTCPServer(ref xmlNodeString);

            // OK and any type not listed leave the state untouched and send nothing back.
            switch (messageType)
            {
                case TCPClient.ClientMessageType.OK:
                    {
                        break; // nothing
                    }
                // Every listed type takes the same path. messageType only decides whether the
                // message is handled; the concrete message is recovered from the XML by
                // ServerMessage.Deserialise.
                case TCPClient.ClientMessageType.DisplayWeather:
                case TCPClient.ClientMessageType.DisplayCalculatingSupply:
                case TCPClient.ClientMessageType.AskForDefenderOptions:
                case TCPClient.ClientMessageType.DoDefenderCombat:
                case TCPClient.ClientMessageType.AskDefenderToAssignLosses:
                case TCPClient.ClientMessageType.AskAttackerToAssignLosses:
                case TCPClient.ClientMessageType.AskDefenderForCounterAttack:
                case TCPClient.ClientMessageType.DoStrategicBombingWarfare:
                case TCPClient.ClientMessageType.ReportStrategicBombingWarfare:
                case TCPClient.ClientMessageType.DoStrategicUBoatWarfare:
                case TCPClient.ClientMessageType.ReportStrategicUBoatWarfare:
                case TCPClient.ClientMessageType.DoStrategicVWeaponWarfare:
                case TCPClient.ClientMessageType.ReportStrategicVWeaponWarfare:
                case TCPClient.ClientMessageType.DoAxisProductionPhase:
                case TCPClient.ClientMessageType.DoAlliedProductionPhase:
                case TCPClient.ClientMessageType.AskForStrategicWarfareInterception:
                case TCPClient.ClientMessageType.DoSupplySelection:
                case TCPClient.ClientMessageType.DoInitialOps:
                case TCPClient.ClientMessageType.DoBreakThroughOps:
                case TCPClient.ClientMessageType.DoInitialStrategicMovement:
                case TCPClient.ClientMessageType.DoNewCountryDeployment:
                case TCPClient.ClientMessageType.AskForNavalInterception:
                case TCPClient.ClientMessageType.ReportForNavalInterception:
                case TCPClient.ClientMessageType.DoBreakThroughCombat:
                case TCPClient.ClientMessageType.DoInitialCombatPhase:
                case TCPClient.ClientMessageType.AskForGSUCombatCasualties:
                case TCPClient.ClientMessageType.AskDefenderForRetreatBeforeCombatMoves:
                case TCPClient.ClientMessageType.AskForBreakThroughOption:
                case TCPClient.ClientMessageType.DoBreakThroughStrategicMovement:
                case TCPClient.ClientMessageType.InformPlayerOfConquest:
                case TCPClient.ClientMessageType.DoFleetPointTransfers:
                case TCPClient.ClientMessageType.DoFortressOverStackMoves:
                case TCPClient.ClientMessageType.AskAxisPlayerForVichy:
                case TCPClient.ClientMessageType.InformPlayer:
                case TCPClient.ClientMessageType.DoAxisRedeploymentOfSovietUpFrontDefenses:
                case TCPClient.ClientMessageType.InformPlayerOfVictory:
                case TCPClient.ClientMessageType.InformPlayerOfChangeOfPhase:
                    {
                        // The state is swapped before CallPlayer, so the player answers against
                        // the server's state with the local moves merged in.
                        GameState newGameState = null;
                        ClientMessage returnMessage = null;
                        XmlDocument messageAsXmlDoc = new XmlDocument();
                        // Parsing comes before the state refresh, so malformed XML throws before
                        // any network call or state change.
                        messageAsXmlDoc.Load(XmlReader.Create(new StringReader(xmlNodeString)));

                        //we need to grab the latest game state from the server - it may have more information in it
                        //than we currently have locally.
                        newGameState = clientConnection.GetLatestGameState(Enum.GetName(typeof(GameTurn.GameDate),
                            currentEuropeEngulfedGameState.CurrentGameTurn.CurrentGameDate));
                        //merge the gamestates
                        newGameState.MergeGameStateMoves(currentEuropeEngulfedGameState);
                        //set the current gamestate
                        currentEuropeEngulfedGameState = newGameState;

                        // The cast expects each listed type to deserialise to a
                        // ServerMessagePlayerCall. If CallPlayer returns null nothing is sent
                        // back; otherwise the reply goes out through ReturnClientMessage. Unlike
                        // the Ask methods, exceptions here are not wrapped.
                        if ((returnMessage =
                            ((ServerMessagePlayerCall)(ServerMessage.Deserialise(messageAsXmlDoc.FirstChild))).CallPlayer(player)) != null)
                            clientConnection.ReturnClientMessage(returnMessage);
                        break;
                    }

            }
        }

        /// <summary>
        /// Performs the same merge-then-replace step as PollRemoteServer, but for a state supplied
        /// by the caller rather than fetched. The passed object itself becomes the current state,
        /// so later changes through either reference affect both.
        /// </summary>
        public void MergeUpdatedGameState(GameState currentGameState)
        {
            //we need to merge the data we have locally with the incoming data first
            currentGameState.MergeGameStateMoves(this.currentEuropeEngulfedGameState);

            //now replace our current game state with the incoming one
            this.currentEuropeEngulfedGameState = currentGameState;
        }
    }
}
