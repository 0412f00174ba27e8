/*
 * Defines the abstract base for messages a client exchanges as XML. Each subclass writes itself
 * through Serialise. The static Deserialise reads the ClientMessageType attribute and hands the
 * node to the matching subclass's own Deserialise. Subclasses may assign serverMessageToReturn,
 * and callers read it through ServerMessageToReturn. The protected delegates describe callbacks
 * that take a GameController and return one kind of answer.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace EuropeEngulfed.NET
{
    /// <summary>
    /// Summary description for ClientMessage.
    /// </summary>
    internal abstract class ClientMessage
    {
		#region Delegates
		/// <summary>
		/// Each delegate takes the GameController and returns one answer: loss assignments per
		/// piece, a yes/no, a counter-attack or defender option, deployment moves, GSU casualties
		/// per country, or operational moves.
		/// </summary>
		protected delegate Dictionary<PlayingPiece, int>
				GameControllerAssignLossesCallback(GameController server);
		protected delegate bool GameControllerBoolCallback(GameController server);
		protected delegate GameController.defenderCounterAttackOptions
				GameControllerDefenderCounterAttackCallback(GameController server);
		protected delegate GameController.defenderOptions
				GameControllerDefenderOptionsCallback(GameController server);
		protected delegate List<DeploymentMove> GameControllerDeploymentMovesCallback(GameController server);
		protected delegate Dictionary<MapInfo.CountryID, int> GameControllerGSUCombatCasualtiesCallback(GameController server);
		protected delegate List<OperationalMove> GameControllerListOpMovesCallback(GameController server);
		#endregion

		/// <summary>
		/// Stays at its default (Polling) until a subclass assigns a request to send back to the server.
		/// </summary>
		protected TCPServer.ServerRequestMessage serverMessageToReturn;

		#region Properties
		public TCPServer.ServerRequestMessage ServerMessageToReturn
		{
			get
			{
				return serverMessageToReturn;
			}
		}
		#endregion

		/// <summary>
		/// A subclass's node must be an element named ClientMessage whose ClientMessageType
		/// attribute matches one of the case labels in Deserialise, or it cannot be read back.
		/// </summary>
		public abstract XmlNode Serialise( XmlDocument xml );

		#region Deserisalisation
		/// <summary>
		/// Reading needs both the element name and the attribute to match. A wrong element name or
		/// an unknown type value falls through to the exception below. A node without a
		/// ClientMessageType attribute fails earlier, because the attribute lookup returns null
		/// before Value is read.
		/// </summary>
		public static ClientMessage Deserialise(XmlNode node)
		{
			if (node.Name == "ClientMessage")
			{
				// The comparison is an exact, case-sensitive string match. Some labels carry the
				// ClientMessage prefix and others do not, for example
				// "AskForDefenderOptionsReturn" against "ClientMessageBoolReturn". A new subclass
				// therefore needs a case here spelled exactly as it writes the attribute.
				switch (node.Attributes["ClientMessageType"].Value)
				{
					case "AskForDefenderOptionsReturn":
						return ClientMessageAskForDefenderOptionsReturn.Deserialise(node);
					case "DoDefenderCombatReturn":
						return ClientMessageDoDefenderCombatReturn.Deserialise(node);
					case "AskAttackerToAssignLosses":
						return ClientMessageAskAttackerToAssignLosses.Deserialise(node);
					case "ClientMessageAssignLossesReturn":
						return ClientMessageAssignLossesReturn.Deserialise(node);
					case "ClientMessageDefenderCounterAttackOptionsReturn":
						return ClientMessageDefenderCounterAttackOptionsReturn.Deserialise(node);
					case "ClientMessageDoStrategicBombingWarfareReturn":
						return ClientMessageDoStrategicBombingWarfareReturn.Deserialise(node);
					case "ClientMessageDoStrategicUBoatWarfareReturn":
						return ClientMessageDoStrategicUBoatWarfareReturn.Deserialise(node);
					case "ClientMessageProductionMovesReturn":
						return ClientMessageProductionMovesReturn.Deserialise(node);
					case "ClientMessageBoolReturn":
						return ClientMessageBoolReturn.Deserialise(node);
					case "ClientMessageMovesReturn":
						return ClientMessageMovesReturn.Deserialise(node);
					case "ClientMessageAskForGSUCombatCasualtiesReturn":
						return ClientMessageAskForGSUCombatCasualtiesReturn.Deserialise(node);
					case "ClientMessageAskForBreakThroughOptionReturn":
						return ClientMessageAskForBreakThroughOptionReturn.Deserialise(node);
					case "ClientMessageDetermineStrategicWarInterception":
						return ClientMessageDetermineStrategicWarInterception.Deserialise(node);
					case "ClientMessageAskForNewCountryDeployment":
						return ClientMessageAskForNewCountryDeployment.Deserialise(node);
					case "ClientMessageAskForNavalInterception":
						return ClientMessageAskForNavalInterception.Deserialise(node);
					case "ClientMessageReportForNavalInterception":
						return ClientMessageReportForNavalInterception.Deserialise(node);
					case "ClientMessageAskDefenderForDefenderOptions":
						return ClientMessageAskDefenderForDefenderOptions.Deserialise(node);
					case "ClientMessageAskDefenderForRetreatBeforeCombatMoves":
						return ClientMessageAskDefenderForRetreatBeforeCombatMoves.Deserialise(node);
					case "ClientMessageAskForGSUCombatCasualties":
						return ClientMessageAskForGSUCombatCasualties.Deserialise(node);
					case "ClientMessageDoDefenderCombat":
						return ClientMessageDoDefenderCombat.Deserialise(node);
					case "ClientMessageDoDefenderBreakThroughCombat":
						return ClientMessageDoDefenderBreakThroughCombat.Deserialise(node);
					case "ClientMessageAskDefenderToAssignLosses":
						return ClientMessageAskDefenderToAssignLosses.Deserialise(node);
					case "ClientMessageAskDefenderForCounterAttack":
						return ClientMessageAskDefenderForCounterAttack.Deserialise(node);
				}
			}
			// Reached for any node that is not a ClientMessage element or whose type string has no
			// case above.
			throw new InvalidOperationException("Could not parse server message");
		}
		#endregion

	}
}
