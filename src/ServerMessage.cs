/*
 * Base for every message the server sends to a player. Each subclass records which client message
 * type it maps to and which reply kind the server waits for, and writes itself to XML through
 * Serialise. The static Deserialise is the single entry point for turning a received XML node back
 * into a concrete message, choosing the subclass by the ServerMessageType attribute string.
 * Because of that, each subclass's Serialise tag and its case here must stay identical. Subclasses
 * assign the two protected fields in their constructors, and the public properties only read them.
 */
using System;
using System.Xml;

namespace EuropeEngulfed.NET
{
    abstract class ServerMessage
    {
        /// <summary>
        /// Assigned by each subclass constructor; a constructor that does not assign it leaves the
        /// enum's default value.
        /// </summary>
        protected TCPClient.ClientMessageType clientMessageToReturn;
        /// <summary>
        /// Reply kind the server waits for after sending. For example, DisplayWeather sets
        /// boolReturn to pair with the ClientMessageBoolReturn that its CallPlayer builds.
        /// </summary>
        protected TCPServer.ServerRequestMessage serverMessageExpected;

        public TCPClient.ClientMessageType ClientMessageToReturn
        {
            get { return clientMessageToReturn; }
        }

        public TCPServer.ServerRequestMessage ServerMessageExpected
        {
            get { return serverMessageExpected; }
        }

        /// <summary>
        /// The shown implementations create a "ServerMessage" element carrying a ServerMessageType
        /// attribute and return it without attaching it to the document, so the caller decides
        /// where it goes.
        /// </summary>
        public abstract XmlNode Serialise(XmlDocument xml);

        /// <summary>
        /// Only a node named "ServerMessage" whose attribute matches one of the cases below yields
        /// a message. Any other element name, or an unknown tag, falls through to the exception. If
        /// the element has no ServerMessageType attribute, the indexer returns null and reading
        /// Value throws a NullReferenceException before the switch is reached.
        /// </summary>
        public static ServerMessage Deserialise(XmlNode node)
        {
            if (node.Name == "ServerMessage")
            {
                String serverMessageType = node.Attributes["ServerMessageType"].Value;

                // Matching is exact and case-sensitive. The tags are not uniform: some cases use a
                // short form such as "DisplayWeather" or "AskForDefenderOptions", while others
                // keep the "ServerMessage" prefix. A new subclass must therefore use exactly the
                // string its own Serialise writes.
                switch (serverMessageType)
                {
                    // Each subclass Deserialise receives the whole ServerMessage node and reads
                    // its parameters from that node's children.
                    case "DisplayWeather": return DisplayWeather.Deserialise(node);
                    case "AskForDefenderOptions": return ServerMessageAskForDefenderOptions.Deserialise(node);
                    case "DoDefenderCombat": return ServerMessageDoDefenderCombat.Deserialise(node);
                    case "AskAttackerToAssignLossesReturn": return ServerMessageAssignLossesReturn.Deserialise(node);
                    case "AskDefenderToAssignLosses": return ServerMessageAskDefenderToAssignLosses.Deserialise(node);
                    case "ServerMessageAskDefenderForCounterAttack": return ServerMessageAskDefenderForCounterAttack.Deserialise(node);
                    case "ServerMessageDisplayCalculatingSupply": return ServerMessageDisplayCalculatingSupply.Deserialise(node);
                    case "ServerMessageDoStrategicBombingWarfare": return ServerMessageDoStrategicBombingWarfare.Deserialise(node);
                    case "ServerMessageReportStrategicBombingWarfare": return ServerMessageReportStrategicBombingWarfare.Deserialise(node);
                    case "ServerMessageDoStrategicUBoatWarfare": return ServerMessageDoStrategicUBoatWarfare.Deserialise(node);
                    case "ServerMessageReportStrategicUBoatWarfare": return ServerMessageReportStrategicUBoatWarfare.Deserialise(node);
                    case "ServerMessageDoStrategicVWeaponWarfare": return ServerMessageDoStrategicVWeaponWarfare.Deserialise(node);
                    case "ServerMessageReportStrategicVWeaponWarfare": return ServerMessageReportStrategicVWeaponWarfare.Deserialise(node);
                    case "ServerMessageDoAxisProductionPhase": return ServerMessageDoAxisProductionPhase.Deserialise(node);
                    case "ServerMessageDoAlliedProductionPhase": return ServerMessageDoAlliedProductionPhase.Deserialise(node);
                    case "ServerMessageAskForStrategicWarfareInterception": return ServerMessageAskForStrategicWarfareInterception.Deserialise(node);
                    case "ServerMessageDoSupplySelection": return ServerMessageDoSupplySelection.Deserialise(node);
                    case "ServerMessageDoInitialOps": return ServerMessageDoInitialOps.Deserialise(node);
                    case "ServerMessageDoBreakThroughOps": return ServerMessageDoBreakThroughOps.Deserialise(node);
                    case "ServerMessageDoInitialStrategicMovement": return ServerMessageDoInitialStrategicMovement.Deserialise(node);
                    case "ServerMessageDoNewCountryDeployment": return ServerMessageDoNewCountryDeployment.Deserialise(node);
                    case "ServerMessageAskForNavalInterception": return ServerMessageAskForNavalInterception.Deserialise(node);
                    case "ServerMessageReportForNavalInterception": return ServerMessageReportForNavalInterception.Deserialise(node);
                    case "ServerMessageDoBreakThroughCombat": return ServerMessageDoBreakThroughCombat.Deserialise(node);
                    case "ServerMessageDoInitialCombatPhase": return ServerMessageDoInitialCombatPhase.Deserialise(node);
                    case "ServerMessageAskForGSUCombatCasualties": return ServerMessageAskForGSUCombatCasualties.Deserialise(node);
                    case "ServerMessageAskAttackerToAssignLosses": return ServerMessageAskAttackerToAssignLosses.Deserialise(node);
                    case "ServerMessageAskDefenderForRetreatBeforeCombatMoves": return ServerMessageAskDefenderForRetreatBeforeCombatMoves.Deserialise(node);
                    case "ServerMessageAskForBreakThroughOption": return ServerMessageAskForBreakThroughOption.Deserialise(node);
                    case "ServerMessageDoBreakThroughStrategicMovement": return ServerMessageDoBreakThroughStrategicMovement.Deserialise(node);
                    case "ServerMessageInformPlayerOfConquest": return ServerMessageInformPlayerOfConquest.Deserialise(node);
                    case "ServerMessageDoFleetPointTransfers": return ServerMessageDoFleetPointTransfers.Deserialise(node);
                    case "ServerMessageDoFortressOverStackMoves": return ServerMessageDoFortressOverStackMoves.Deserialise(node);
                    case "ServerMessageAskAxisPlayerForVichy": return ServerMessageAskAxisPlayerForVichy.Deserialise(node);
                    case "ServerMessageInformPlayer": return ServerMessageInformPlayer.Deserialise(node);
                    case "ServerMessageDoAxisRedeploymentOfSovietUpFrontDefenses": return ServerMessageDoAxisRedeploymentOfSovietUpFrontDefenses.Deserialise(node);
                    case "ServerMessageInformPlayerOfVictory": return ServerMessageInformPlayerOfVictory.Deserialise(node);

                    // These cases use the same dispatch: the tag picks the type and the full node
                    // is handed to its Deserialise.
                    case "ServerMessageAssignBoolReturn": return ServerMessageAssignBoolReturn.Deserialise(node);
                    case "ServerMessageDeploymentMovesReturn": return ServerMessageDeploymentMovesReturn.Deserialise(node);
                    case "ServerMessageAskForDefenderOptionsReturn": return ServerMessageAskForDefenderOptionsReturn.Deserialise(node);
                    case "ServerMessageAskDefenderForRetreatBeforeCombatMovesReturn": return ServerMessageAskDefenderForRetreatBeforeCombatMovesReturn.Deserialise(node);
                    case "ServerMessageAskForGSUCombatCasualtiesReturn": return ServerMessageAskForGSUCombatCasualtiesReturn.Deserialise(node);
                    case "ServerMessageAskDefenderForCounterAttackReturn": return ServerMessageAskDefenderForCounterAttackReturn.Deserialise(node);

                    case "ServerMessageInformPlayerOfChangeOfPhase": return ServerMessageInformPlayerOfChangeOfPhase.Deserialise(node);
                }
            }

            // Reached both for a wrong element name and for an unmatched type string, so the error
            // text does not say which of the two failed.
            throw new InvalidOperationException("Could not parse server message");
        }
    }
}
